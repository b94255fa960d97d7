/*
 * Holds build-wide settings as constants and static fields (feature flags, world identifiers,
 * service endpoints, many set to "NA") and provides timestamped logging to both the console and a
 * file. The log file path is resolved once, when the class is first initialized, by probing for a
 * writable directory. Each write method formats a line, prints it, then appends it to that file,
 * and file errors are swallowed. The stopwatch and progress counter are static state shared by all
 * callers, so StartStopwatch must run before WriteLineStopwatch, and ResetCount restarts the
 * progress numbering.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;

namespace BrariTec.Environment
{
    public static class Env
    {
        public const bool X64 = true;
        public const bool X86 = false;

        public const bool IGNORE_MAINTENANCE = false;

        public const bool WORLD_AI_FLIGHTS_ACCELERATED = false;
        public const bool ACTIVATE_SIM_WARP_IN_DEBUG = true;
        public const bool ACCELERATE_INDUSRTIES_PROD_IN_DEBUG = false;



        public static Guid WORLD_CUMULUS_ID     = new Guid    ("AD3EC8A4-246E-4ABB-84A9-9DBC43BB6AE6");
        public static Guid WORLD_STRATUS_ID     = new Guid    ("BE6AB20F-809F-4C57-AAA6-9E78A3022BA8");
        public static Guid WORLD_THUNDER_ID     = new Guid    ("C83EB5D5-9DC5-452F-B261-69B45CB0951B");
        public static Guid WORLD_CLEAR_SKY_ID   = new Guid    ("D72139D8-C66E-49A6-8AF1-D259081B0E7C");

        public static Guid WORLD_PILOT_CAREER_ID = new Guid ("e98c7cad-9703-41c0-8c76-36a415ac2271");

       





        public const bool DeployClickOnce = false;

        public const string WORLD_PROXY_SOCKET = "/run/braritec/world.sock";

        public const string NAME    = "PROD_CLIENT";
        public const bool IS_PROD   = true;



        public const string AUTH_CONNECTION_STRING = "NA";
        public const string AUTH_SCHEME = "https";
        public const string AUTH_HOSTNAME = "auth.braritec.example";
        public static string WS_CLIENT_SERVER_ENDPOINT = "https://server1.braritec.example/WS/WSBrariTec.asmx";
        /// <summary>
        /// Evaluated at compile time: because AUTH_SCHEME is "https", the port segment is empty and
        /// the value is scheme, "://", host and service path; any other scheme would insert a colon
        /// and a fixed port before the path.
        /// </summary>
        public const string WS_AUTH_ENDPOINT = (AUTH_SCHEME  + "://" + AUTH_HOSTNAME + (((AUTH_SCHEME == "https") ? "" : (":" + "1543")) + "/WS/BrariTecAuthenticationWS.svc"));
        public const string WS_SERVER_ENDPOINT = "NA";
        public const int WEBSOCKET_LOCAL_PORT = 11003;
        public const string SERVER_CONNECTION_STRING = "NA";
        public const string WORLD_LOG_FILE_PATH = "NA";
        public const string SERVER_DATA_DIR = "NA";
        public const string SERVER_SCHEME = "https";
        public const string SERVER_HOSTNAME = "server1.braritec.example";
        public const string UPDATE_FEED_URL = "https://updates.braritec.example/client";
     
        public const string SITE_HOSTNAME = "NA";
        public const string CRON_LOGS_DIR_PATH = "NA";
        public static string TCP_SERVER_IP_LOCAL = "NA";
        public static string TCP_SERVER_IP_EXTERN = "world1.braritec.example";

        public const string SUPPORT_CONNECTION_STRING = "NA";
        public const string SUPPORT_SCHEME = "https";
        public const string SUPPORT_HOSTNAME = "support.braritec.example";
        public const string SUPPORT_ATTACHMENTS_ROOT = "NA";
        public const string SUPPORT_MANUALS_ROOT = "NA";


        public const string TOKEN_WORLD     = "NA";
        public const string TOKEN_SUPPORT   = "NA";
        public const string TOKEN_SENDGRID  = "NA";
        public const string TOKEN_INBOUND   = "NA";

        public const string SUPPORT_INBOUND_DOMAIN = "reply.braritec.example";

        public const string TOKEN_CONTRACTS     = "NA";
        public const string TOKEN_AUTH_SUPPORT  = "NA";

        public const string DISCORD_MAIL_ALERTS_WEBHOOK = "NA";

        #region Write to Console + File
        /// <summary>
        /// Set by ResolveLogPath during type initialization, so each process writes to its own
        /// Guid-named file; being a public static field, it can be reassigned before later writes.
        /// </summary>
        public static string FilePath = ResolveLogPath();

        /// <summary>
        /// Stays null until StartStopwatch runs, so WriteLineStopwatch depends on that call
        /// happening first.
        /// </summary>
        static private Stopwatch _sw;
        static private int _count = 0;

        static string RepoPath(string relative)
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // This walks up from the base directory to the first folder holding BrariTec.sln. If
            // none is found, the path is relative to the base directory.
            while (dir != null && !File.Exists(Path.Combine(dir.FullName, "BrariTec.sln")))
                dir = dir.Parent;
            return Path.Combine(dir != null ? dir.FullName : AppDomain.CurrentDomain.BaseDirectory, relative);
        }

        static string ResolveLogPath()
        {
            var logFileName  = "log_" + Guid.NewGuid() + ".txt";

                var candidates = new List<string>();
                candidates.Add(Directory.GetCurrentDirectory());
                candidates.Add(Path.GetTempPath());

            // Tries the current directory first, then the temp directory; the first one where the
            // probe append succeeds is used.
            foreach (var dir in candidates)
            {
                try
                {
                    Directory.CreateDirectory(dir);
                    var full = Path.Combine(dir, logFileName);
                    // Appending an empty string creates the file if it is missing and leaves any
                    // content unchanged, so success proves the directory is writable.
                    File.AppendAllText(full, String.Empty); // probe write
                    return full;
                }
                catch { }
            }
            // When both candidates fail, the bare file name is returned and later writes resolve
            // it against whatever the current directory is then.
            return logFileName;
        }


        /// <summary>
        /// Errors are ignored so a failed file write never reaches the caller; the console line has
        /// already been written by then.
        /// </summary>
        static void AppendSafe(string line)
        {
            try { File.AppendAllLines(FilePath, new List<string>() { line }); }
            catch { }
        }

        public static void WriteLine()
        {
            Console.WriteLine();
            AppendSafe("");
        }

        public static void StartStopwatch()
        {
            // A running stopwatch is discarded rather than reset, and a new one is always started,
            // so elapsed time restarts at zero.
            if(_sw != null && _sw.IsRunning)
            {
                _sw.Stop(); _sw = null;
            }

            _sw = new Stopwatch();
            _sw.Start();
        }

        public static void WriteLineStopwatch(string message)
        {
            // Doubled braces print literal braces, so 250 ms and "done" become "{250 ms} done";
            // the line then goes through WriteLine, which adds the timestamp.
            WriteLine(String.Format("{{{0} ms}} {1}", _sw.ElapsedMilliseconds, message));
        }

        public static void ResetCount()
        {
            _count = 0;
        }

        /// <summary>
        /// The count goes up on every call, even when output is suppressed; with mod 10 only calls
        /// 10, 20, 30 and so on print, and 25 of 100 gives progress 0.25, shown as a percentage
        /// with no decimals.
        /// </summary>
        public static void WriteLineCount(string message, int total, int mod = -1)
        {
            _count++;
            if (mod != -1 && _count % mod != 0) return;

            var progress = ((double)_count / total);
            message = String.Format("[{0}] {1}/{2} {3:P00} {4}", DateTime.UtcNow, _count, total, progress, message);

            System.Console.WriteLine(message);
            AppendSafe(message);
        }

        public static void WriteLine(string message)
        {
            // The message is passed as an argument rather than as the format, so braces inside it
            // are printed as they are.
            message = String.Format("[{0}] {1}", DateTime.UtcNow, message);

            System.Console.WriteLine(message);
            AppendSafe(message);
        }

        public static void WriteLine(string format, params object[] args)
        {
            // Caller arguments are formatted first; the result is then wrapped with the UTC
            // timestamp prefix, like the single-string overload.
            string message = String.Format(format, args);
            message = String.Format("[{0}] {1}", DateTime.UtcNow, message);

            System.Console.WriteLine(message);
            AppendSafe(message);
        }
        #endregion
    }
}
