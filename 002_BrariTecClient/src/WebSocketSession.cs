/*
 * Serves one WebSocket client over an accepted TCP connection. Start spawns a background thread
 * running Run, which performs the opening handshake, raises HandshakeCompleted, then reads frames
 * until a close or a failure and raises Disconnected once. Outgoing text goes through SendMessage
 * and WriteFrame. These share one write lock with the handshake reply and with the control replies
 * sent from the reading thread, so frames written from different threads never interleave on the
 * stream.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BrariTec.Client
{
    /// <summary>
    /// Server side of one WebSocket connection (RFC 6455) over an accepted TcpClient: the opening
    /// handshake, then text frames out. Incoming frames are read to answer pings and closes;
    /// their data is not used.
    /// </summary>
    public class WebSocketSession : IDisposable
    {
        /// <summary>
        /// The fixed string the WebSocket standard appends to the client's key before hashing; any
        /// other value makes clients reject the handshake.
        /// </summary>
        private const string ACCEPT_GUID = "258EAFA5-E914-47DA-95CA-C5AB0DC85B11";
        private const byte OPCODE_TEXT = 0x1;
        private const byte OPCODE_CLOSE = 0x8;
        private const byte OPCODE_PING = 0x9;
        private const byte OPCODE_PONG = 0xA;

        private readonly TcpClient _client;
        private readonly NetworkStream _stream;
        private readonly object _writeLock = new object();
        /// <summary>
        /// Holds 0 until OnDisconnected first runs and 1 after; it is an int so
        /// Interlocked.Exchange can swap it.
        /// </summary>
        private int _disconnected;

        /// <summary>
        /// Both events are raised on the session's background thread, not on the thread that called
        /// Start.
        /// </summary>
        public event EventHandler HandshakeCompleted;
        public event EventHandler Disconnected;

        public WebSocketSession(TcpClient client)
        {
            _client = client;
            _stream = client.GetStream();
        }

        /// <summary>
        /// Runs the handshake and then reads frames on a background thread, so it returns at once.
        /// </summary>
        public void Start()
        {
            Thread thread = new Thread(Run) { IsBackground = true, Name = "WebSocketSession" };
            thread.Start();
        }

        public void SendMessage(string message)
        {
            // Sends the text as UTF-8 in a single text frame from any thread; a write on a broken
            // connection throws to the caller.
            WriteFrame(OPCODE_TEXT, Encoding.UTF8.GetBytes(message));
        }

        public void Dispose()
        {
            try
            {
                // Errors from closing are swallowed, so Dispose also works on a session whose
                // connection has already failed.
                _client.Close();
            }
            catch
            {
            }
        }

        private void Run()
        {
            try
            {
                if (!Handshake())
                {
                    return;
                }
                HandshakeCompleted?.Invoke(this, EventArgs.Empty);

                // The loop ends when ReadFrame answers a close with false; a read error leaves
                // through the catch instead.
                while (ReadFrame())
                {
                }
            }
            catch (Exception)
            {
                // A broken connection ends the session like a close.
            }
            finally
            {
                // The finally block runs on every exit path, including a failed handshake, so
                // Disconnected is raised even when HandshakeCompleted never was.
                OnDisconnected();
            }
        }

        private bool Handshake()
        {
            StringBuilder request = new StringBuilder();
            // Bytes are read one at a time so nothing after the blank line that ends the headers
            // is consumed. A closed stream, or a request longer than 16384 characters, fails the
            // handshake.
            while (!request.ToString().EndsWith("\r\n\r\n"))
            {
                int b = _stream.ReadByte();
                if (b < 0 || request.Length > 16384)
                {
                    return false;
                }
                request.Append((char)b);
            }

            // With Multiline, ^ and $ match at each header line, and the trailing \s* absorbs the
            // \r before the line's \n.
            Match key = Regex.Match(request.ToString(), @"^Sec-WebSocket-Key:\s*(\S+)\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase);
            if (!key.Success)
            {
                return false;
            }

            string accept;
            using (SHA1 sha1 = SHA1.Create())
            {
                // The accept value is the Base64 of the SHA-1 hash of the key text followed by
                // ACCEPT_GUID.
                accept = Convert.ToBase64String(sha1.ComputeHash(Encoding.ASCII.GetBytes(key.Groups[1].Value + ACCEPT_GUID)));
            }

            byte[] response = Encoding.ASCII.GetBytes(
                "HTTP/1.1 101 Switching Protocols\r\n" +
                "Upgrade: websocket\r\n" +
                "Connection: Upgrade\r\n" +
                "Sec-WebSocket-Accept: " + accept + "\r\n\r\n");
            lock (_writeLock)
            {
                _stream.Write(response, 0, response.Length);
            }
            return true;
        }

        /// <summary>
        /// Reads one frame; false when the connection is closed.
        /// </summary>
        private bool ReadFrame()
        {
            byte[] header = ReadExactly(2);
            int opcode = header[0] & 0x0F;
            bool masked = (header[1] & 0x80) != 0;
            // The low 7 bits hold the length or say where to find it: 0 to 125 is the length
            // itself, 126 means a 16-bit big-endian length follows, and 127 a 64-bit one. Example:
            // a second byte of 0xFE means masked with 126, so next bytes 0x01 0x2C give a length
            // of 300.
            long length = header[1] & 0x7F;
            if (length == 126)
            {
                byte[] ext = ReadExactly(2);
                length = (ext[0] << 8) | ext[1];
            }
            else if (length == 127)
            {
                byte[] ext = ReadExactly(8);
                length = 0;
                for (int i = 0; i < 8; i++)
                {
                    length = (length << 8) | ext[i];
                }
            }

            byte[] mask = masked ? ReadExactly(4) : null;
            // A length above int.MaxValue throws OverflowException here, which Run treats like a
            // broken connection.
            byte[] payload = ReadExactly(checked((int)length));
            if (masked)
            {
                for (int i = 0; i < payload.Length; i++)
                {
                    // The 4-byte mask is applied in turn, byte i using mask[i % 4], so XOR-ing
                    // again restores the payload.
                    payload[i] ^= mask[i % 4];
                }
            }

            // A close is echoed with its payload and ends the loop. A ping gets a pong with the
            // same payload. Text, pong and all other frames are read and dropped, and the FIN bit
            // is never examined.
            switch (opcode)
            {
                case OPCODE_CLOSE:
                    WriteFrame(OPCODE_CLOSE, payload);
                    return false;
                case OPCODE_PING:
                    WriteFrame(OPCODE_PONG, payload);
                    return true;
                default:
                    return true;
            }
        }

        private byte[] ReadExactly(int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                // Read may return fewer bytes than asked, hence the loop; a return of 0 means the
                // peer closed and becomes EndOfStreamException.
                int n = _stream.Read(buffer, read, count - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// One final, unmasked frame (a server never masks).
        /// </summary>
        private void WriteFrame(byte opcode, byte[] payload)
        {
            using (MemoryStream frame = new MemoryStream())
            {
                // 0x80 sets the final-frame bit, and lengths take the same three forms ReadFrame
                // decodes. For example, a 300-byte text payload starts 0x81, 126, 0x01, 0x2C.
                frame.WriteByte((byte)(0x80 | opcode));
                if (payload.Length < 126)
                {
                    frame.WriteByte((byte)payload.Length);
                }
                else if (payload.Length <= ushort.MaxValue)
                {
                    frame.WriteByte(126);
                    frame.WriteByte((byte)(payload.Length >> 8));
                    frame.WriteByte((byte)payload.Length);
                }
                else
                {
                    frame.WriteByte(127);
                    long length = payload.Length;
                    for (int i = 7; i >= 0; i--)
                    {
                        frame.WriteByte((byte)(length >> (8 * i)));
                    }
                }
                frame.Write(payload, 0, payload.Length);

                // The whole frame is built before writing so it goes out in one Write under the
                // lock.
                byte[] bytes = frame.ToArray();
                lock (_writeLock)
                {
                    _stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        private void OnDisconnected()
        {
            // Only the first caller sees 0, so Disconnected is raised at most once.
            if (Interlocked.Exchange(ref _disconnected, 1) == 0)
            {
                Disconnected?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
