/*
 * Airport picker control that matches typed ICAO codes against the locally cached airport list and
 * shows the match's name, size, closed marker and boosts. Typing drives TextBox_TextChanged, which
 * sets SelectedAirport. The property-change override then keeps SelectedAirportId in step and
 * refreshes the description and boosts. An Id set from outside flows back the other way through
 * the cache. The _shouldReset flag lets text-driven changes avoid clearing the box the user is
 * typing in. The plus button opens WAirportICAO, which writes its choice straight into
 * SelectedAirport, and the fuel button navigates to FBO services for the selected airport.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Linq;
using System.Collections.Generic;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCAirportICAO.xaml
    /// </summary>
    public partial class UCAirportICAO : UserControl
    {
        public Airport SelectedAirport
        {
            get { return (Airport)GetValue(SelectedAirportProperty); }
            set { SetValue(SelectedAirportProperty, value); }
        }
        /// <summary>
        /// Registered without a change callback; changes to this and the other properties are
        /// handled by name in the OnPropertyChanged override.
        /// </summary>
        public static readonly DependencyProperty SelectedAirportProperty =
        DependencyProperty.Register("SelectedAirport", typeof(Airport), typeof(UCAirportICAO));

        public System.Guid? SelectedAirportId
        {
            get { return (System.Guid?)GetValue(SelectedAirportIdProperty); }
            set { SetValue(SelectedAirportIdProperty, value); }
        }
        /// <summary>
        /// Nullable so that no selection maps to null; setting it from outside loads the matching
        /// airport from the cache.
        /// </summary>
        public static readonly DependencyProperty SelectedAirportIdProperty =
        DependencyProperty.Register("SelectedAirportId", typeof(System.Guid?), typeof(UCAirportICAO));

        public bool ShowFuelButton
        {
            get { return (bool)GetValue(ShowFuelButtonProperty); }
            set { SetValue(ShowFuelButtonProperty, value); }
        }
        public static readonly DependencyProperty ShowFuelButtonProperty =
        DependencyProperty.Register("ShowFuelButton", typeof(bool), typeof(UCAirportICAO));

        public bool DisableEdition
        {
            get { return (bool)GetValue(DisableEditionProperty); }
            set { SetValue(DisableEditionProperty, value); }
        }
        public static readonly DependencyProperty DisableEditionProperty =
        DependencyProperty.Register("DisableEdition", typeof(bool), typeof(UCAirportICAO));

        public bool HideDescription
        {
            get { return (bool)GetValue(HideDescriptionProperty); }
            set { SetValue(HideDescriptionProperty, value); }
        }
        public static readonly DependencyProperty HideDescriptionProperty =
        DependencyProperty.Register("HideDescription", typeof(bool), typeof(UCAirportICAO));

        /// <summary>
        /// Filled once from the shared cache in the constructor; the text lookup searches this
        /// list.
        /// </summary>
        public List<Airport> Airports { get; set; }

        /// <summary>
        /// While false, setting SelectedAirport to null leaves the typed text in place instead of
        /// clearing the text box.
        /// </summary>
        private bool _shouldReset = true;

        public UCAirportICAO()
        {
            Airports = LocalAirportsCache.Instance.AllAirports;
            InitializeComponent();
            // Starts hidden; TextBox_TextChanged shows it only once an airport is selected and
            // ShowFuelButton is true.
            FuelButton.Visibility = Visibility.Collapsed;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            string value = ICAOTextBox.Text;
            // Input is capped at six characters, e.g. pasting "ABCDEFGH" rewrites the box to
            // "ABCDEF", which raises this handler again with the shortened text.
            if (value.Length > 6)
            {
                ICAOTextBox.Text = value.Substring(0, 6);
                value = ICAOTextBox.Text;
            }
            // Lookup starts at three characters and compares case-insensitively, preferring an
            // open airport and falling back to a closed one with the same code; a miss leaves
            // SelectedAirport null but keeps the text, because _shouldReset is off.
            if (value.Length >= 3)
            {
                _shouldReset = false;
                SelectedAirport = Airports.FirstOrDefault(a => a.ICAO.ToLower() == value.ToLower() && a.IsClosed == false);
                if(SelectedAirport == null)
                {
                    SelectedAirport = Airports.FirstOrDefault(a => a.ICAO.ToLower() == value.ToLower());
                }
                _shouldReset = true;
            }
            else
            {
                // Fewer than three characters clears the selection without clearing what the user
                // typed.
                _shouldReset = false;
                ICAOTextBox.Foreground = new SolidColorBrush(ConstPalette.MainForegroundColor);
                SelectedAirport = null;
            }

            if (ShowFuelButton == false || SelectedAirport == null)
            {
                FuelButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                FuelButton.Visibility = Visibility.Visible;
            }
            UpdateDescription();
        }

        /// <summary>
        /// Branches match dependency properties by their registered name string, so renaming a
        /// registered property means updating these comparisons.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == "SelectedAirport")
            {
                // Only assignments made while _shouldReset is true clear the text; text-driven
                // ones turn it off first.
                if (_shouldReset && SelectedAirport == null)
                {
                    ICAOTextBox.Text = "";
                }
                UpdateDescription();
                // The resulting SelectedAirportId change finds matching Ids and does not reload
                // the airport.
                SelectedAirportId = SelectedAirport?.Id;
                ComputeBoosts();
            }
            else if (e.Property.Name == "SelectedAirportId")
            {
                // Skips the reload when the Id came from SelectedAirport itself; otherwise the
                // airport is fetched from the cache, which re-enters the branch above.
                if (SelectedAirport?.Id != SelectedAirportId)
                {
                    SelectedAirport = LocalAirportsCache.Instance.GetAirport(SelectedAirportId);
                }
            }
            else if (e.Property.Name == "DisableEdition")
            {
                ICAOTextBox.IsEnabled = !DisableEdition;
                PlusButton.IsEnabled = !DisableEdition;
            }
        }

        /// <summary>
        /// The boost list is shown only for a selected airport with a non-empty boost collection;
        /// otherwise its source is cleared and it is collapsed.
        /// </summary>
        private void ComputeBoosts()
        {
            if (SelectedAirport == null)
            {
                BoostsItemsControl.ItemsSource = null;
                BoostsItemsControl.Visibility = Visibility.Collapsed;
                return;
            }
            var boosts = LocalAirportsCache.Instance.GetBoosts(SelectedAirport.Id);
            if (boosts == null || boosts.Count == 0)
            {
                BoostsItemsControl.ItemsSource = null;
                BoostsItemsControl.Visibility = Visibility.Collapsed;
                return;
            }
            else
            {
                BoostsItemsControl.ItemsSource = boosts;
                BoostsItemsControl.Visibility = Visibility.Visible;
            }
        }

        private void UpdateDescription()
        {
            // Red marks an unmatched code of exactly four characters; three, five or six unmatched
            // characters stay in the normal color.
            if (SelectedAirport == null && ICAOTextBox.Text.Length == 4)
            {
                ICAOTextBox.Foreground = new SolidColorBrush(Colors.Red);
            }
            else
            {
                ICAOTextBox.Foreground = new SolidColorBrush(ConstPalette.MainForegroundColor);
            }
            
            if (HideDescription)
            {
                txtName.Text = null;
                txtSize.Text = null;
                txtName.ToolTip = null;
            }
            else if (SelectedAirport == null)
            {
                txtName.Text = "No Airport Selected";
                txtSize.Text = "NA";
                txtName.ToolTip = null;
            }
            else
            {
                txtName.Text = Helper.ToTitleCase(SelectedAirport.Name);
                txtSize.Text = SelectedAirport.Size.ToString();
                txtName.ToolTip = txtName.Text;
            }

            // Rewrites the box to the airport's stored ICAO casing, e.g. typed "abcd" becomes the
            // stored "ABCD"; this raises TextChanged again, which finds the same airport.
            if (SelectedAirport != null && ICAOTextBox.Text != SelectedAirport.ICAO)
            {
                ICAOTextBox.Text = SelectedAirport.ICAO;
            }

            if (SelectedAirport != null)
            {
                if (SelectedAirport.IsClosed)
                {
                    ClosedAirportImage.Visibility = Visibility.Visible;
                }
                else
                {
                    ClosedAirportImage.Visibility = Visibility.Collapsed;
                }
            }
            else
            {
                ClosedAirportImage.Visibility = Visibility.Collapsed;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Modal search window; its grid selection writes into this control's SelectedAirport
            // directly.
            new WAirportICAO(this) { WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner }.ShowDialog();
        }

        private void FuelButton_Click(object sender, RoutedEventArgs e)
        {
            Navigation.NavigateToFBOServicesAvailability(SelectedAirport);
        }
    }
}
