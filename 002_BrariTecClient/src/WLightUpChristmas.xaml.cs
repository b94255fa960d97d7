/*
 * Shows the Light Up Christmas event popup with the end time in UTC, the days left, any unopened
 * gifts, and links to a companion download and to the rules page. The static EndsOnUtc decides
 * whether the event is running. OpenFromMenu checks it, fetches the gift count in the background
 * and then opens the window through Navigation on the UI thread. Unless the popup was opened from
 * the menu, it offers a don't-show-again box, and if that box is ticked when the window closes,
 * the choice is saved to local configuration.
 */
using BrariTec.Api;
using System;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class WLightUpChristmas : Window
    {
        /// <summary>Companion add-on installation/download page.</summary>
        public const string COMPANION_URL = "https://simulator-hub.example/companion/";

        public const string GIFT_IMAGE = "/Views/Images/LightUpChristmas/cadeau-ferme.png";

        /// <summary>
        /// Null means no event end is known, which makes IsRunning false.
        /// </summary>
        public static DateTime? EndsOnUtc { get; set; }

        /// <summary>
        /// True while the event is still running (clock-based).
        /// </summary>
        public static bool IsRunning => EndsOnUtc.HasValue && EndsOnUtc.Value > DateTime.UtcNow;

        /// <summary>
        /// fromMenu hides the don't-show-again box and relabels the later button as Close; an
        /// unopenedGifts of zero or less leaves the gifts box in its XAML state.
        /// </summary>
        public WLightUpChristmas(DateTime endsOnUtc, bool fromMenu = false, int unopenedGifts = 0)
        {
            InitializeComponent();

            // Invariant culture keeps the month abbreviation and time format the same whatever the
            // user's locale.
            EndsText.Text = "Ends " + endsOnUtc.ToString("MMM d, HH:mm", CultureInfo.InvariantCulture) + " UTC · ";
            DaysLeftText.Text = DaysLeft(endsOnUtc, DateTime.UtcNow);

            if (fromMenu)
            {
                DontShowAgain.Visibility = Visibility.Collapsed;
                LaterButton.Content = "Close";
            }

            if (unopenedGifts > 0)
            {
                // Singular wording for exactly one gift; 3 gives "You have 3 gifts waiting.".
                GiftsText.Text = unopenedGifts == 1 ? "You have 1 gift waiting." : "You have " + unopenedGifts + " gifts waiting.";
                GiftsBox.Visibility = Visibility.Visible;
            }

            Closed += (s, e) =>
            {
                // Checked when the window closes, so the box's final state counts whichever button
                // or route closed the window.
                if (DontShowAgain.IsChecked == true)
                {
                    LocalConf.Current.LightUpChristmasPopupHidden = true;
                    LocalConf.Current.Save(true);
                }
            };
        }

        /// <summary>Ribbon click: displays the window only while the event is still running.</summary>
        public static void OpenFromMenu()
        {
            if (!IsRunning)
            {
                return;
            }

            // Refresh the gift count before opening so a gift won since the last
            // check doesn't hide the gifts box. Fire and forget, the window opens
            // regardless.
            DateTime endsOn = EndsOnUtc.Value;
            // Read on the clicking thread before Task.Run, so the worker uses the company that was
            // current at click time.
            Guid companyId = GlobalData.Instance.CurrentCompany.Id;
            Task.Run(() =>
            {
                int unopenedGifts = 0;
                try
                {
                    // On any exception the count stays 0 after logging, which only leaves the
                    // gifts box hidden.
                    ChristmasAirliftMyState myState = GlobalData.Instance.SoapClient.ChristmasAirliftGetMyState(GlobalData.Instance.AccessParams, companyId).Content;
                    unopenedGifts = myState?.UnopenedGifts ?? 0;
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                }

                // Window creation goes back to the UI thread through the dispatcher, and the
                // window is opened in its from-menu form.
                Application.Current.Dispatcher.BeginInvoke(new Action(() => Navigation.NavigateToLightUpChristmasWindow(endsOn, true, unopenedGifts)));
            });
        }

        /// <summary>"N days left" from the remaining whole UTC days.</summary>
        public static string DaysLeft(DateTime endsOnUtc, DateTime nowUtc)
        {
            // Floors the remaining time: 2.7 days gives 2 and "2 days left", 1.4 gives "1 day
            // left", and anything under a day, including an end already past, gives "last day".
            int days = (int)Math.Floor((endsOnUtc - nowUtc).TotalDays);
            if (days < 1)
            {
                return "last day";
            }

            return days == 1 ? "1 day left" : days + " days left";
        }

        private void Download_Click(object sender, RoutedEventArgs e)
        {
            // Opens the companion page and then closes the popup, whereas the rules link leaves it
            // open.
            Navigation.NavigateToExternalUrl(COMPANION_URL, false);
            Close();
        }

        /// <summary>Event rules page on the website.</summary>
        public const string RULES_URL = "https://simulator-hub.example/light-up-christmas/";

        private void Rules_Click(object sender, RoutedEventArgs e)
        {
            Navigation.NavigateToExternalUrl(RULES_URL, false);
        }

        private void Later_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
