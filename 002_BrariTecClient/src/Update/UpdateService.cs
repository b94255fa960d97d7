using System;
using System.Diagnostics;
using System.Threading.Tasks;
using BrariTec.Environment;
using Velopack;

namespace BrariTec.Client.Update
{
    /// <summary>
    /// Update check run by Program before the App exists. When the feed offers a newer release it
    /// is downloaded, applied and the program restarts on it; in every other case (not installed by
    /// Velopack, offline, feed error) the failure is logged and start-up goes on.
    /// </summary>
    public static class UpdateService
    {
        public static async Task EnsureUpToDateOrExitAsync()
        {
            try
            {
                var manager = new UpdateManager(Env.UPDATE_FEED_URL);
                if (!manager.IsInstalled)
                {
                    Trace.WriteLine("UpdateService: not installed by Velopack, no update check");
                    return;
                }

                // ConfigureAwait(false): Program blocks on this task on the STA thread, which has
                // no dispatcher to come back to.
                var update = await manager.CheckForUpdatesAsync().ConfigureAwait(false);
                if (update == null)
                {
                    Trace.WriteLine($"UpdateService: {manager.CurrentVersion} is up to date");
                    return;
                }

                Trace.WriteLine($"UpdateService: downloading {update.TargetFullRelease.Version}");
                await manager.DownloadUpdatesAsync(update).ConfigureAwait(false);
                // Ends this process; Velopack starts the updated one.
                manager.ApplyUpdatesAndRestart(update.TargetFullRelease);
            }
            catch (Exception ex)
            {
                App.LogException(ex, "UpdateService");
            }
        }
    }
}
