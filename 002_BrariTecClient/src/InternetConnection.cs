/*
 * Reacts to a lost server connection on the UI thread. During active flight tracking it keeps the
 * user on the tracking page and shows an offline-mode notice. Otherwise it opens the
 * retry-connection page with the message.
 */
using System.Windows;

namespace BrariTec.Client;

public static class InternetConnection
{
    public static void Losted(string message, string tag)
    {
        Application.Current.Dispatcher.Invoke(() =>
        {
            if(VMFlightTracking2.Instance.TrackingStarted)
            {
                if(Navigation.NavigationService.Content is not PGFlightTracking2)
                    Navigation.NavigateToFlightTracking(VMFlightTracking2.Instance.Tracker.GlobalAircraft.Aircraft.Id, true);

                MessageBox.Show(Application.Current.MainWindow,
                    "We were unable to reach BrariTec World during your flight. The tracking is now in offline mode and you cannot quit the tracking page before the end of the flight. When finished, you will be able to register it. No data will be lost.",
                    "Offline tracking mode " + tag,
                    MessageBoxButton.OK);
                // Ends here so the retry page never replaces an active tracking session.
                return;
            }

            Navigation.NavigateToRetryConnection(message);
        });
    }
}
