/*
 * Custom entry point that lets Velopack handle its startup hooks before any WPF code runs. Main
 * logs its arguments, runs VelopackApp, returns at once when an install, update, uninstall or
 * obsolete hook argument was passed, otherwise waits for UpdateService.EnsureUpToDateOrExitAsync
 * and then creates and runs the App. Every step is traced to a log file, and a failure is logged
 * as FATAL and rethrown.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using Velopack;
using BrariTec.Client.Update;

namespace BrariTec.Client
{
    public static class Program
    {
        /// <summary>
        /// Resolves to the user's Documents folder, then BrariTec Company, the machine name, debug
        /// and hook-debug.log, so each machine writes its own log.
        /// </summary>
        private static readonly string LogFile = Path.Combine(
            System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal),
            "BrariTec Company",
            System.Environment.MachineName,
            "debug",
            "hook-debug.log");

        private static void Log(string msg)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                File.AppendAllText(LogFile,
                    $"[{DateTime.Now:HH:mm:ss.fff}] [PID {Process.GetCurrentProcess().Id}] {msg}{System.Environment.NewLine}");
            }
            catch { /* ne JAMAIS bloquer le start pour un log */ }
        }

        /// <summary>
        /// WPF requires its UI thread to be a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            try
            {
                Log($"=== START === args=[{(args == null ? "<null>" : string.Join(" | ", args))}] cmdline=[{System.Environment.CommandLine}]");

                // Matched with StartsWith, so an argument carrying extra text after the flag name
                // still counts as a hook.
                bool isVelopackHook = args != null && System.Linq.Enumerable.Any(args, a =>
                    a.StartsWith("--veloapp-install") ||
                    a.StartsWith("--veloapp-updated") ||
                    a.StartsWith("--veloapp-uninstall") ||
                    a.StartsWith("--veloapp-obsolete"));

                Log($"isVelopackHook = {isVelopackHook}");

                Log("Calling VelopackApp.Build().SetArgs(args).Run()...");
                VelopackApp.Build().SetArgs(args).Run();
                Log("VelopackApp.Run() returned (didn't exit process)");

                if (isVelopackHook)
                {
                    Log("isVelopackHook=true -> return early, no UI, no UpdateService");
                    return;
                }

                Log(string.Format("DeployClickOnce={0} IS_PROD={1}", false, true));

                Log("Calling UpdateService.EnsureUpToDateOrExitAsync()...");
                // GetAwaiter().GetResult() blocks Main until the check ends and rethrows its
                // exception unwrapped, which the catch below logs.
                UpdateService.EnsureUpToDateOrExitAsync().GetAwaiter().GetResult();
                Log("UpdateService returned (no update or no exception)");

                Log("Starting WPF App...");
                App app = new App();
                app.InitializeComponent();
                app.Run();
                Log("App.Run() returned (normal exit)");
            }
            catch (Exception ex)
            {
                Log($"FATAL: {ex.GetType().Name}: {ex.Message}\n{ex.StackTrace}");
                throw;
            }
        }
    }
}
