/*
 * Extracts airport ICAO codes from scenery data in three ways: from a BGL binary file, a content
 * history JSON file, or a manifest JSON file. The binary path reads the fixed header and then the
 * section table that follows it. For each section of type 3 it reads a subsection record, follows
 * that record's offset to an airport struct and decodes the packed ICAO field. ReadBytesAt and
 * BytesToStruct together tolerate truncated files by zero-padding short reads instead of failing.
 * Each JSON path returns at most one code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;

namespace BrariTec.SharedBusiness
{
    public static class BGLParser
    {
        public static List<string> GetICAOsFromBGL(string file)
        {
            return ParseFileForAirportICAO(file);
        }

        public static List<string> GetICAOsFromContentHistoryFile(string file)
        {
            List<string> ret = new List<string>();
            var o = JsonConvert.DeserializeObject<ContentHistoryFile>(File.ReadAllText(file));
            // Only the first item whose type is exactly "Airport" (case-sensitive) is used, and
            // its content is returned unchanged, so the list holds zero or one entry.
            var chfi = o.items.FirstOrDefault(i => i.type == "Airport");
            if (chfi != null)
            {
                var title = chfi.content;
                ret.Add(title);
            }
            return ret;
        }

        public static List<string> GetICAOsFromManifestFile(string file)
        {
            List<string> ret = new List<string>();
            var o = JsonConvert.DeserializeObject<ManifestFile>(File.ReadAllText(file));
            // A null deserialization result or a non-scenery package (compared case-insensitively
            // through ToLower) yields an empty list.
            if(o == null || o.content_type== null || o.content_type.ToLower() != "scenery")
            {
                return ret;
            }
            if (o.title!= null)
            {
                // First try: the leading space-separated word, accepted only if it is 3 or 4
                // characters long, e.g. "KJFK New York" gives "KJFK".
                var chfi = o.title.Split(' ');
                if(chfi.Length>0)
                {
                    var title = chfi[0];
                    if (title.Length == 3 || title.Length == 4)
                    {
                        ret.Add(title);
                        return ret;
                    }

                }
                 // Fallback: the second dash-separated part, e.g. "Airport-LFPG-Paris" gives
                 // "LFPG". Spaces around the dash count toward the length, so "Foo - LFPG" is
                 // rejected.
                 chfi = o.title.Split('-');
                if(chfi.Length>1)
                {
                    var title = chfi[1];
                    if (title.Length == 3 || title.Length == 4)
                    {
                        ret.Add(title);
                        return ret;
                    }

                }
            }
          
            return ret;
        }

        /// <summary>
        /// Returns one code per type-3 section, in section-table order, or an empty list if there
        /// are none.
        /// </summary>
        public static List<string> ParseFileForAirportICAO(string filepath)
        {
            List<string> ret = new List<string>();
            BGLFile bglFile = new BGLFile();
            using (FileStream fs = new FileStream(filepath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // Read the header of the file
                long offset = 0;
                // The header sits at offset 0 and its size comes from the struct's marshalled
                // layout; the section table starts right after it.
                int count = Marshal.SizeOf(typeof(BGLHeader));
                byte[] bglHeaderRaw = ReadBytesAt(fs, offset, count);
                offset += count;
                BGLHeader bglHeader = BytesToStruct<BGLHeader>(bglHeaderRaw);
                bglFile.Header = bglHeader;

                // Read the sections of the file
                int bglSectionSize = Marshal.SizeOf(typeof(BGLSection));
                for (int i = 0; i < bglHeader.NumberOfSections; i++)
                {
                    BGLSection bglSection = BytesToStruct<BGLSection>(ReadBytesAt(fs, offset, bglSectionSize));
                    // Replaces the field with a byte size that is always 16 or 20. If bit 16 is
                    // set, (0x10000 | 0x40000) >> 14 = 0x14 = 20; otherwise 0x40000 >> 14 = 0x10 =
                    // 16. The subsection choice below relies on exactly these two values.
                    bglSection.SubSectionsSizes = ((bglSection.SubSectionsSizes & 0x10000) | 0x40000) >> 14;
                    offset += bglSectionSize;
                    bglFile.Sections.Add(bglSection);
                }

                // Read the airports (if any)
                foreach (BGLSection section in bglFile.Sections.Where(s => s.SectionType == 3).ToList())
                {
                    // Reads a single subsection record at the section's offset, so only the first
                    // airport of each section is reached.
                    byte[] section3Raw = ReadBytesAt(fs, section.FileOffset, section.SubSectionsSizes);

                    int itemOffset = 0;
                    int itemSize = 0;
                    if (section.SubSectionsSizes == 16)
                    {
                        BGLSubsection16 ss = BytesToStruct<BGLSubsection16>(section3Raw);
                        itemOffset = ss.FileOffset;
                        itemSize = ss.SubSectionsDataSize;
                    }
                    else
                    if (section.SubSectionsSizes == 20)
                    {
                        BGLSubsection20 ss = BytesToStruct<BGLSubsection20>(section3Raw);
                        itemOffset = ss.FileOffset;
                        itemSize = ss.SubSectionsDataSize;
                    }
                    // The subsection supplies the absolute file offset and length of the airport
                    // record; bytes beyond the struct size are ignored and missing bytes become
                    // zero.
                    BGLDataAirport apt = BytesToStruct<BGLDataAirport>(ReadBytesAt(fs, itemOffset, itemSize));
                    string icao = DecodeICAO(apt.ICAOIdent);
                    ret.Add(icao);
                }

            }
            return ret;
        }


        /// <summary>
        /// Returns up to count bytes from offset. Near the end of the file the array is shorter,
        /// and past the end it is empty, rather than throwing; only negative arguments are
        /// rejected.
        /// </summary>
        private static byte[] ReadBytesAt(FileStream fs, long offset, int count)
        {
            if (offset < 0 || count < 0)
            {
                throw new InvalidDataException("Invalid offset or size in BGL file.");
            }
            long available = Math.Max(0L, fs.Length - offset);
            int length = (int)Math.Min(count, available);
            byte[] bytes = new byte[length];
            fs.Seek(offset, SeekOrigin.Begin);
            int readTotal = 0;
            // Read may return fewer bytes than requested, so loop until the buffer is full or the
            // stream reports no more data.
            while (readTotal < length)
            {
                int readValue = fs.Read(bytes, readTotal, length - readTotal);
                if (readValue == 0) break;
                readTotal += readValue;
            }
            return bytes;
        }

        /// <summary>
        /// Short input is zero-padded to the struct size, so truncated data gives zeroed fields
        /// instead of marshalling past the array. The array is pinned while copied so the GC cannot
        /// move it, and the handle is freed even if marshalling throws.
        /// </summary>
        private static T BytesToStruct<T>(byte[] bytes)
        {
            int size = Marshal.SizeOf(typeof(T));
            if (bytes.Length < size)
            {
                byte[] padded = new byte[size];
                Buffer.BlockCopy(bytes, 0, padded, 0, bytes.Length);
                bytes = padded;
            }
            GCHandle handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            try
            {
                return (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            }
            finally
            {
                handle.Free();
            }
        }

        /// <summary>
        /// Letters for base-38 digits 12 to 37, indexed by digit minus 12.
        /// </summary>
        private static string[] LETTERS = new string[]
            {
                "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"
            };
        /// <summary>
        /// Drops the low 5 bits, then splits the rest into base-38 digits, most significant first:
        /// 0 is a space, 2 to 11 are '0' to '9', and 12 to 37 are 'A' to 'Z'. For example, a
        /// shifted value of 469 gives 469 % 38 = 13, then 456 / 38 = 12, so the digits are 12, 13
        /// and the result is "AB". A shifted value of 37 or less, including any negative input,
        /// yields an empty string.
        /// </summary>
        private static string DecodeICAO(int value)
        {
            value = value >> 5;

            List<int> retList = new List<int>();
            while (value > 37)
            {
                int lastModulo = (value % 38);
                retList.Insert(0, lastModulo);
                value = (value - lastModulo) / 38;
                // Once the quotient fits in one digit it becomes the leading digit and the loop
                // ends.
                if (value < 38)
                {
                    lastModulo = value;
                    retList.Insert(0, lastModulo);
                }
            }

            string ret = "";
            foreach (int i in retList)
            {
                if (i == 0)
                {
                    ret += " ";
                }
                else
                if ((i > 1) && (i < 12))
                {
                    ret += (i - 2).ToString();
                }
                else
                {
                    ret += LETTERS[i - 12];
                }
            }
            return ret;
        }
    }
}
