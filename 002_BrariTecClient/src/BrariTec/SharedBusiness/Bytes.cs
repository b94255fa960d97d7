/*
 * Static byte helpers used by the TCP client. They compare a reply prefix against a marker,
 * compress and decompress raw Deflate data, and convert between byte arrays and fixed-layout
 * structs through the marshaller.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;

namespace BrariTec.SharedBusiness
{
    public static class Bytes
    {
        /// <summary>
        /// Returns true only when count equals buffer1.Length and the first count bytes match.
        /// buffer2 may be longer, so a reply of NACK plus trailing text still matches a 4-byte
        /// NACK.
        /// </summary>
        public static bool CompareBytesArray(byte[] buffer1, byte[] buffer2, int count)
        {
            bool isEqual = true;
            if (count == buffer1.Length)
            {
                for (int i = 0; i < count; i++)
                {
                    if (buffer2[i] != buffer1[i])
                    {
                        isEqual = false;

                        break;
                    }
                }
            }
            else
                isEqual = false;

            return isEqual;
        }

        public static byte[] Compress(byte[] data)
        {
            var output = new MemoryStream();
            // The stream must be disposed before output.ToArray so its final block is flushed. The
            // result is raw Deflate with no zlib or gzip header.
            using (var dstream = new DeflateStream(output, CompressionLevel.Fastest))
            {
                dstream.Write(data, 0, data.Length);
            }
            return output.ToArray();
        }

        /// <summary>
        /// Inverse of Compress; it expects raw Deflate input.
        /// </summary>
        public static byte[] Decompress(byte[] data)
        {
            var input = new MemoryStream(data);
            var output = new MemoryStream();
            using (var dstream = new DeflateStream(input, CompressionMode.Decompress))
            {
                dstream.CopyTo(output);
            }
            return output.ToArray();
        }


        public static T BytesToStruct<T>(byte[] bytes)
        {
            // Pinning keeps the array from moving while PtrToStructure reads from its address.
            GCHandle gch = GCHandle.Alloc(bytes, GCHandleType.Pinned);

            T s = (T)Marshal.PtrToStructure(gch.AddrOfPinnedObject(), typeof(T));

            gch.Free();

            return s;
        }

        /// <summary>
        /// Copies t through an unmanaged buffer of Marshal.SizeOf(t) bytes; the finally block frees
        /// that buffer even if marshalling throws.
        /// </summary>
        public static byte[] StructToBytes(object t)
        {
            int bytesSize = Marshal.SizeOf(t);
            byte[] bytes = new byte[bytesSize];
            IntPtr ptr = Marshal.AllocHGlobal(bytesSize);
            try
            {
                // fDeleteOld is false because the buffer was just allocated and holds no earlier
                // structure to release.
                Marshal.StructureToPtr(t, ptr, false);
                Marshal.Copy(ptr, bytes, 0, bytesSize);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }

            return bytes;
        }
    }
}
