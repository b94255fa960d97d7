/*
 * Runs a small HTTP server on a fixed loopback prefix. It answers a health probe, proxies map
 * tiles from the OpenStreetMap tile servers, and otherwise serves files from the Content/EFB
 * folder. A single lazily created instance owns one HttpListener. Start opens it and launches a
 * background loop that accepts each request and hands it to the thread pool. HandleRequest routes
 * by raw URL to one of three handlers, and each handler closes the response in a finally block.
 * Stop clears the loop flag and stops the listener, which breaks the blocking accept call so the
 * loop can end.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace BrariTec.Client
{
    public class IntegratedHttpServer
    {
        private static IntegratedHttpServer _instance;
        /// <summary>
        /// Created on first access and shared after that.
        /// </summary>
        public static IntegratedHttpServer Instance
        {
            get
            {
                if (_instance is null)
                {
                    _instance = new IntegratedHttpServer();
                }

                return _instance;
            }
        }

        private HttpListener _listener;
        private ThreadCatch _thread;
        /// <summary>
        /// Loop condition for the accept thread. Stop clears it before stopping the listener so the
        /// resulting exception is not logged.
        /// </summary>
        private bool _listen;

        // Tile proxy with a shared HttpClient
        private static readonly HttpClient _tileClient;
        /// <summary>
        /// Matches only /tiles/{z}/{x}/{y}.png with all three parts numeric; groups 1 to 3 hold
        /// zoom, x and y. A query string or any other suffix makes the match fail, so such requests
        /// fall through to static files.
        /// </summary>
        private static readonly Regex _tileRegex = new Regex(@"^/tiles/(\d+)/(\d+)/(\d+)\.png$", RegexOptions.Compiled);
        private static readonly string[] _tileSubdomains = { "a", "b", "c" };
        /// <summary>
        /// Shared counter advanced with Interlocked, so concurrent tile requests each read their
        /// own value.
        /// </summary>
        private static int _subdomainIndex = 0;

        /// <summary>
        /// Configures the shared client once: User-Agent and Referer headers sent on every tile
        /// request, and a ten-second timeout.
        /// </summary>
        static IntegratedHttpServer()
        {
            _tileClient = new HttpClient();
            _tileClient.DefaultRequestHeaders.Add("User-Agent", "BrariTec Company/1.0 (https://sim-career.example/)");
            _tileClient.DefaultRequestHeaders.Add("Referer", "https://sim-career.example/");
            _tileClient.Timeout = TimeSpan.FromSeconds(10);
        }

        public IntegratedHttpServer()
        {
        }

        public void Start()
        {
            // Returns without starting when App.VA_EXE is set, when the platform lacks
            // HttpListener, or when a listener already exists, so a second call does nothing.
            if (App.VA_EXE) return;
            if (!HttpListener.IsSupported) return;
            if (_listener != null) return;

            _listener = new HttpListener();
            _listener.Prefixes.Add("http://127.0.0.1:11002/");
            _listener.Start();
            StartListenThread();
            Trace.TraceInformation("IntegratedHttpServer started on http://127.0.0.1:11002/");
        }

        public void Stop()
        {
            // Cleared first so the accept loop treats the exception from the stopped listener as
            // shutdown rather than as an error.
            _listen = false;
            if (_listener != null)
            {
                _listener.Stop();
                _listener = null;
            }
        }

        private void StartListenThread()
        {
            _listen = true;
            _thread = new ThreadCatch(() =>
            {
                while (_listen)
                {
                    try
                    {
                        // GetContext blocks until a request arrives. Handling moves to the thread
                        // pool so a slow tile fetch does not hold up the next accept.
                        HttpListenerContext context = _listener.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => HandleRequest(context));
                    }
                    catch (Exception ex)
                    {
                        // While _listen is still true, exceptions are logged and the loop
                        // continues; after Stop they stay silent and the loop ends.
                        if (_listen)
                        {
                            Trace.TraceInformation("IntegratedHttpServer ex: " + ex.Message);
                        }
                    }
                }
            });
            _thread.Start();
        }

        private void HandleRequest(HttpListenerContext context)
        {
            try
            {
                var response = context.Response;
                // The raw URL keeps any query string, so the routing below compares the full
                // path-plus-query text.
                string rawUrl = context.Request.RawUrl;

                // CORS headers
                response.AddHeader("Access-Control-Allow-Origin", "*");

                // Health check
                if (rawUrl == "/health")
                {
                    HandleHealthRequest(response);
                    return;
                }

                // Tile proxy
                var tileMatch = _tileRegex.Match(rawUrl);
                if (tileMatch.Success)
                {
                    HandleTileRequest(response, tileMatch);
                    return;
                }

                // Static files
                HandleStaticFile(response, rawUrl);
            }
            catch (Exception ex)
            {
                Trace.TraceInformation("IntegratedHttpServer HandleRequest ex: " + ex.Message);
                // Closing inside its own try keeps a failure to close from escaping the
                // thread-pool callback.
                try { context.Response.Close(); } catch { }
            }
        }

        private void HandleHealthRequest(HttpListenerResponse response)
        {
            try
            {
                string responseString = "ok";
                byte[] buffer = Encoding.UTF8.GetBytes(responseString);
                response.StatusCode = 200;
                response.ContentType = "text/plain; charset=utf-8";
                response.ContentLength64 = buffer.Length;
                response.OutputStream.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                try { response.Close(); } catch { }
            }
        }

        private void HandleTileRequest(HttpListenerResponse response, Match tileMatch)
        {
            // The values come straight from the regex digit groups, so they are always numeric
            // text.
            string z = tileMatch.Groups[1].Value;
            string x = tileMatch.Groups[2].Value;
            string y = tileMatch.Groups[3].Value;

            // Rotate subdomains: a.tile, b.tile, c.tile
            int idx = Interlocked.Increment(ref _subdomainIndex);
            // The counter is incremented before use and then taken modulo 3, so returned values 1,
            // 2, 3, 4 pick b, c, a, b.
            string subdomain = _tileSubdomains[idx % _tileSubdomains.Length];
            string osmUrl = $"https://{subdomain}.tile.openstreetmap.org/{z}/{x}/{y}.png";

            try
            {
                // .Result blocks this pool thread until the upstream reply arrives or the
                // ten-second client timeout ends the wait.
                var osmResponse = _tileClient.GetAsync(osmUrl).Result;
                if (osmResponse.IsSuccessStatusCode)
                {
                    byte[] buffer = osmResponse.Content.ReadAsByteArrayAsync().Result;
                    response.StatusCode = 200;
                    response.ContentType = "image/png";
                    // Tiles relayed from upstream are marked cacheable for one day (86400
                    // seconds).
                    response.AddHeader("Cache-Control", "public, max-age=86400");
                    response.ContentLength64 = buffer.Length;
                    response.OutputStream.Write(buffer, 0, buffer.Length);
                }
                else
                {
                    // An upstream failure status such as 404 is passed through with an empty body.
                    response.StatusCode = (int)osmResponse.StatusCode;
                }
            }
            catch (Exception ex)
            {
                // Network errors, timeouts and any other exceptions during the fetch become 502
                // Bad Gateway.
                response.StatusCode = 502;
                Trace.TraceInformation("IntegratedHttpServer tile proxy ex: " + ex.Message);
            }
            finally
            {
                try { response.Close(); } catch { }
            }
        }

        private void HandleStaticFile(HttpListenerResponse response, string rawUrl)
        {
            try
            {
                // Example: /css/app.css becomes css/app.css, which is resolved under ./Content/EFB
                // relative to the current working directory.
                string relativePath = rawUrl.TrimStart('/');
                string contentRoot = Path.GetFullPath(Path.Combine(".", "Content", "EFB"));
                string filePath = Path.Combine(".", "Content", "EFB", relativePath);
                byte[] buffer;

                // Serves a file only when it exists and its full path starts with the content root
                // plus a separator. Paths that resolve outside the folder, for example through ..,
                // get the 404 branch.
                if (File.Exists(filePath)
                    && Path.GetFullPath(filePath).StartsWith(contentRoot + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
                {
                    buffer = File.ReadAllBytes(filePath);
                    // The extension match is case-sensitive, so anything unlisted, including
                    // upper-case extensions, is sent as application/octet-stream.
                    switch (Path.GetExtension(filePath))
                    {
                        case ".html": response.ContentType = "text/html; charset=utf-8"; break;
                        case ".css": response.ContentType = "text/css; charset=utf-8"; break;
                        case ".js": response.ContentType = "text/javascript; charset=utf-8"; break;
                        case ".png": response.ContentType = "image/png"; break;
                        case ".jpg":
                        case ".jpeg": response.ContentType = "image/jpeg"; break;
                        default: response.ContentType = "application/octet-stream"; break;
                    }
                    response.StatusCode = 200;
                }
                else
                {
                    // The 404 body echoes the requested relative path as plain text.
                    string notFound = "404 Not Found: " + relativePath;
                    buffer = Encoding.UTF8.GetBytes(notFound);
                    response.StatusCode = 404;
                    response.ContentType = "text/plain";
                }
                response.ContentLength64 = buffer.Length;
                response.OutputStream.Write(buffer, 0, buffer.Length);
            }
            finally
            {
                try { response.Close(); } catch { }
            }
        }
    }
}
