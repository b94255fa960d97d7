/*
 * Checks that the two service clients turn each call into an HTTP POST to /api/<method name> with
 * a JSON body, and that they read the JSON reply back into a result. Each test starts a
 * OneShotServer and points a client at its URL. It makes one blocking call, then awaits the
 * server's Request task to inspect the path and body that arrived. The server answers on a
 * thread-pool task, so the synchronous call can finish while the test thread waits in it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using BrariTec.Api;
using BrariTec.Api.Auth;
using Newtonsoft.Json.Linq;
using Xunit;

namespace BrariTec.Tests
{
    public class ApiClientTests
    {
        /// <summary>
        /// Plays the server for one request on 127.0.0.1: records the path and body, answers with
        /// the given status and JSON.
        /// </summary>
        private sealed class OneShotServer : IDisposable
        {
            /// <summary>
            /// Owned by this server and closed in Dispose, which also runs when an assertion fails
            /// inside the using block.
            /// </summary>
            private readonly HttpListener _listener = new HttpListener();
            public string Url { get; }
            /// <summary>
            /// Completes only after the reply has been sent, so awaiting it after the client call
            /// never races the response.
            /// </summary>
            public Task<(string Path, string Body)> Request { get; }

            public OneShotServer(int status, string reply)
            {
                // A listener on port 0 gets a free port from the OS; it is stopped at once so
                // HttpListener can take that port.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                int port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
                // HttpListener prefixes must end with a slash, so Url already carries one and
                // tests append paths without a leading slash.
                Url = "http://127.0.0.1:" + port + "/";
                _listener.Prefixes.Add(Url);
                _listener.Start();
                // Runs off the test thread and serves a single request; a second request would get
                // no answer.
                Request = Task.Run(async () =>
                {
                    var ctx = await _listener.GetContextAsync();
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    ctx.Response.StatusCode = status;
                    ctx.Response.ContentType = "application/json";
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    // Closing the response sends it and ends the exchange; without it the client
                    // would keep waiting.
                    ctx.Response.Close();
                    return (ctx.Request.Url.AbsolutePath, body);
                });
            }

            public void Dispose() => _listener.Close();
        }

        [Fact]
        public async Task SoapClientCall_PostsArgumentsAsJsonToApiMethod_AndReturnsTheReply()
        {
            using (var server = new OneShotServer(200, "{\"Content\":true,\"IsOk\":true,\"Message\":\"abandoned\"}"))
            {
                var client = new WSBrariTecSoapClient("", new EndpointAddress(server.Url + "WS/BrariTecWS.svc"));
                Guid companyId = Guid.NewGuid(), scheduleId = Guid.NewGuid();

                WSBrariTecResult<bool> result = client.AbandonFreelanceRouteSchedule(new AccessParams(), companyId, scheduleId);

                var (path, body) = await server.Request;
                Assert.Equal("/api/AbandonFreelanceRouteSchedule", path);
                var json = JObject.Parse(body);
                // Each argument appears as a JSON property named after its parameter.
                Assert.Equal(companyId, (Guid)json["companyId"]);
                Assert.Equal(scheduleId, (Guid)json["scheduleId"]);
                Assert.True(result.IsOk);
                Assert.True(result.Content);
                Assert.Equal("abandoned", result.Message);
            }
        }

        [Fact]
        public async Task SoapClientCall_ErrorStatus_Throws()
        {
            using (var server = new OneShotServer(500, "{}"))
            {
                var client = new WSBrariTecSoapClient("", new EndpointAddress(server.Url));

                // A 500 status surfaces as HttpRequestException rather than as a result with IsOk
                // false.
                Assert.Throws<HttpRequestException>(() => client.AbandonFreelanceRouteSchedule(new AccessParams(), Guid.NewGuid(), Guid.NewGuid()));
                Assert.Equal("/api/AbandonFreelanceRouteSchedule", (await server.Request).Path);
            }
        }

        [Fact]
        public async Task AuthClientCall_PostsToItsOwnEndpoint_AndReturnsTheServiceAnswer()
        {
            using (var server = new OneShotServer(200, "{\"IsSuccess\":true,\"Content\":{\"SubscriptionActive\":false,\"FreelanceCredits\":2}}"))
            {
                var client = new BrariTecAuthenticationWSClient("", new EndpointAddress(server.Url + "WS/AuthenticationWS.svc"));
                var access = new AccessParams { BrariTecParams = new BrariTecParams { AccessToken = "token-1" } };

                var result = client.GetSubscriptionStatus(new WSParams { AccessParams = access });

                var (path, body) = await server.Request;
                Assert.Equal("/api/GetSubscriptionStatus", path);
                // Unlike the route-schedule call, this single argument is wrapped in a property
                // named p.
                Assert.Equal("token-1", (string)JObject.Parse(body)["p"]["AccessParams"]["BrariTecParams"]["AccessToken"]);
                Assert.True(result.IsSuccess);
                Assert.False(result.Content.SubscriptionActive);
                Assert.Equal(2, result.Content.FreelanceCredits);
            }
        }
    }
}
