/*
 * Checks the world link client against a server played by hand on a loopback socket. xUnit builds
 * a new instance per test, so the constructor gives each test its own connected pair, and Dispose
 * tears it down. ReadRequest decodes what the client sent, and Frame builds replies and broadcasts
 * in the layout the client reads. A reply reuses its request's id so the client can match it to
 * the pending call, while broadcasts carry TCPParams.BROADCAST_ID.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using BrariTec.SharedBusiness;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BrariTec.Tests
{
    /// <summary>
    /// The world link's frames over a loopback socket: the test plays the world server on
    /// 127.0.0.1, reading [length:2][id:16][command:1][deflate] and answering
    /// [length:2][id:16][deflate].
    /// </summary>
    public class WorldLinkTests : IDisposable
    {
        /// <summary>
        /// Port 0 lets the OS choose a free port, which the constructor reads back to connect the
        /// client.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly BrariTecTCPClient _client = new BrariTecTCPClient();
        private TcpClient _server;

        public WorldLinkTests()
        {
            _listener.Start();
            _client.RequestTimeout = TimeSpan.FromSeconds(10);
            // Connect is called first, and the listener's backlog holds the connection until
            // AcceptTcpClient takes it on the same thread.
            _client.Connect("127.0.0.1", ((IPEndPoint)_listener.LocalEndpoint).Port);
            _server = _listener.AcceptTcpClient();
            // A server-side read throws after 10 s with no data, so a request the client never
            // sends fails the test instead of blocking it.
            _server.ReceiveTimeout = 10000;
        }

        public void Dispose()
        {
            _client.Disconnect();
            _server.Close();
            _listener.Stop();
        }

        private (Guid Id, byte Command, string Json) ReadRequest()
        {
            NetworkStream stream = _server.GetStream();
            byte[] header = ReadExactly(stream, 2);
            // The 2-byte length, in machine byte order, counts the whole frame including itself,
            // so length - 2 bytes remain. Those are 16 bytes of id, 1 command byte, then the
            // deflate body from offset 17.
            int length = BitConverter.ToInt16(header, 0);
            byte[] rest = ReadExactly(stream, length - 2);
            byte[] id = new byte[16];
            Array.Copy(rest, 0, id, 0, 16);
            using (var input = new DeflateStream(new MemoryStream(rest, 17, rest.Length - 17), CompressionMode.Decompress))
            using (var output = new MemoryStream())
            {
                input.CopyTo(output);
                return (new Guid(id), rest[16], Encoding.UTF8.GetString(output.ToArray()));
            }
        }

        /// <summary>
        /// Builds a frame with no command byte. For example, a 30-byte compressed body gives an 18
        /// + 30 = 48-byte frame whose first two bytes hold 48.
        /// </summary>
        private static byte[] Frame(Guid id, byte[] payload)
        {
            var compressed = new MemoryStream();
            // The deflate stream must be disposed before ToArray so its final block is written
            // into compressed.
            using (var deflate = new DeflateStream(compressed, CompressionMode.Compress))
                deflate.Write(payload, 0, payload.Length);
            byte[] body = compressed.ToArray();
            byte[] frame = new byte[18 + body.Length];
            BitConverter.GetBytes((short)frame.Length).CopyTo(frame, 0);
            id.ToByteArray().CopyTo(frame, 2);
            body.CopyTo(frame, 18);
            return frame;
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) throw new IOException("closed");
                read += n;
            }
            return buffer;
        }

        [Fact]
        public async Task Login_SendsCompanyAndCheckSum_ReadsTheReply_ThenABroadcastSplitAcrossReads()
        {
            Guid companyId = Guid.NewGuid();
            // The check sum comes from the client's own helper, and the test checks it reaches the
            // request JSON unchanged.
            Task<LoginResult> login = _client.LoginAsync(new LoginParams { CompanyId = companyId, Token = "tok", CheckSum = TCPClient.ComputeCheckSum(companyId) });

            var request = ReadRequest();
            Assert.Equal((byte)CommandType.Login, request.Command);
            JObject json = JObject.Parse(request.Json);
            Assert.Equal(companyId, (Guid)json["CompanyId"]);
            Assert.Equal(TCPClient.ComputeCheckSum(companyId), (string)json["CheckSum"]);

            NetworkStream stream = _server.GetStream();
            // Answering with the request's id completes the pending login task.
            byte[] reply = Frame(request.Id, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(new LoginResult { Logged = true, QueueLength = 3 })));
            stream.Write(reply, 0, reply.Length);
            LoginResult result = await login;
            Assert.True(result.Logged);
            Assert.Equal(3, result.QueueLength);

            var received = new TaskCompletionSource<byte[]>();
            _client.BroadcastReceived += (s, bytes) => received.TrySetResult(bytes);
            byte[] push = Frame(TCPParams.BROADCAST_ID, Encoding.UTF8.GetBytes("{\"Type\":\"Push\"}"));
            // Only 10 bytes go first, covering the length and part of the id. The pause lets the
            // client read them alone, so it must hold the partial frame until the rest arrives.
            stream.Write(push, 0, 10);
            stream.Flush();
            Thread.Sleep(200);
            stream.Write(push, 10, push.Length - 10);
            Assert.Same(received.Task, await Task.WhenAny(received.Task, Task.Delay(5000)));
            Assert.Equal("{\"Type\":\"Push\"}", Encoding.UTF8.GetString(received.Task.Result));
        }

        [Fact]
        public async Task NackReply_Throws_AndServerClose_FailsPendingAndDisconnects()
        {
            Task<LoginResult> login = _client.LoginAsync(new LoginParams { CompanyId = Guid.NewGuid() });
            var request = ReadRequest();
            // A payload starting with NACK is a refusal, and the text after those four letters
            // becomes the exception message.
            byte[] nack = Frame(request.Id, Encoding.UTF8.GetBytes("NACKAlready connected"));
            _server.GetStream().Write(nack, 0, nack.Length);

            Exception refused = await Assert.ThrowsAnyAsync<Exception>(() => login);
            Assert.Equal("Already connected", refused.Message);

            var disconnected = new TaskCompletionSource<Exception>();
            _client.Disconnected += (s, e) => disconnected.TrySetResult(e);
            Task<byte[]> ping = _client.SendCommandAsync(CommandType.Ping, TCPParams.ACK);
            ReadRequest();
            // Closing the server after reading the ping request leaves it unanswered, so the
            // pending ping must fail and Disconnected must fire.
            _server.Close();

            await Assert.ThrowsAnyAsync<Exception>(() => ping);
            Assert.Same(disconnected.Task, await Task.WhenAny(disconnected.Task, Task.Delay(5000)));
        }

        [Fact]
        public async Task Ping_AnsweredWithNack_Throws()
        {
            // Ping returns a plain long, so it runs on another thread to leave this one free to
            // read and answer its request.
            Task<long> ping = Task.Run(() => _client.Ping());
            var request = ReadRequest();
            byte[] nack = Frame(request.Id, Encoding.UTF8.GetBytes("NACKNot logged"));
            _server.GetStream().Write(nack, 0, nack.Length);

            Exception refused = await Assert.ThrowsAnyAsync<Exception>(() => ping);
            Assert.Equal("Not logged", refused.Message);
        }

        [Fact]
        public async Task BroadcastHandlerThrows_FailsPendingAndDisconnects()
        {
            var disconnected = new TaskCompletionSource<Exception>();
            _client.Disconnected += (s, e) => disconnected.TrySetResult(e);
            // An exception thrown by a broadcast handler is passed to Disconnected, and it also
            // fails the ping still waiting for its reply.
            _client.BroadcastReceived += (s, bytes) => throw new InvalidOperationException("handler");
            Task<byte[]> ping = _client.SendCommandAsync(CommandType.Ping, TCPParams.ACK);
            ReadRequest();
            byte[] push = Frame(TCPParams.BROADCAST_ID, Encoding.UTF8.GetBytes("{\"Type\":\"Push\"}"));
            _server.GetStream().Write(push, 0, push.Length);

            Assert.Same(disconnected.Task, await Task.WhenAny(disconnected.Task, Task.Delay(5000)));
            Assert.Equal("handler", (await disconnected.Task).Message);
            await Assert.ThrowsAnyAsync<Exception>(() => ping);
        }

        [Fact]
        public void CheckSum_SumsIdBytes3_4_5_7And12()
        {
            // Only bytes 3, 4, 5, 7 and 12 count: 10 + 20 + 30 + 40 + 250 = 350. The 99s elsewhere
            // must be ignored, and 350 shows the sum is not cut to a byte.
            byte[] bytes = new byte[16];
            bytes[3] = 10; bytes[4] = 20; bytes[5] = 30; bytes[7] = 40; bytes[12] = 250;
            bytes[0] = 99; bytes[6] = 99; bytes[15] = 99;

            Assert.Equal("350", TCPClient.ComputeCheckSum(new Guid(bytes)));
        }
    }
}
