/*
 * Before flight tracking starts, shows a warning that add-ons changing the simulator time are not
 * supported. When the SimConnector setting equals 1, it adds an X-Plane hint, and it lets the user
 * turn the warning off for good.
 */
using System.Windows;

namespace BrariTec.Client
{
    public static class FlightTrackWarning
    {
        public static void DisplayWarningDialog()
        {
            bool isXPlane = LocalConf.Current.SimConnector == 1;

            if (LocalConf.Current.DisplayFlightTrackingWarning)
            {
                string message;

                // Only the SimConnector == 1 case gets the extra sentence about the TIME OF DAY
                // panel; every other connector value gets the short text.
                if (isXPlane)
                {
                    message = "We don't support any add-on that change the time during the flight tracking.\n" +
                        "Be sure also to uncheck \"Track real-world date and time\" in the TIME OF DAY panel of the X-Plane flight configuration screen.";
                }
                else
                {
                    message = "We don't support any add-on that change the time during the flight tracking";
                }

                message += "\n\n" +
                    "Do you want this warning to be displayed again next time you start a flight tracking ?";

                var result = MessageBox.Show(
                    Application.Current.MainWindow,
                    message,
                    "BrariTec Company",
                    MessageBoxButton.YesNo);

                // Answering No clears the flag and saves the configuration, so later calls skip
                // the dialog entirely. Yes changes nothing, and the dialog shows again next time.
                if (result == MessageBoxResult.No)
                {
                    LocalConf.Current.DisplayFlightTrackingWarning = false;
                    LocalConf.Current.Save(false);
                }
            }
        }
    }
}
