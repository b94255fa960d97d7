/*
 * Modal airport search window for UCAirportICAO. Text of three or more characters filters open
 * cached airports by display name, case-insensitively, into a grid. Selecting a row writes it
 * straight into the owning control's SelectedAirport, so the OK button only closes the window.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WAirportICAO.xaml
    /// </summary>
    public partial class WAirportICAO : Window
    {
        private UCAirportICAO _main;

        public ObservableRangeCollection<Airport> Airports { get; set; }

        public WAirportICAO(UCAirportICAO main)
        {
            _main = main;
            InitializeComponent();
            Airports = new ObservableRangeCollection<Airport>();
            // Airports is a plain property, so it is created before the window becomes its own
            // DataContext, letting the bindings see it.
            this.DataContext = this;
            OKButton.IsEnabled = false;
        }

        private void SearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var value = SearchTextBox.Text.ToLower();
            // Two characters or fewer empty the results, e.g. "pa" shows nothing while "par"
            // searches.
            if (value.Length > 2)
            {
                var selected = LocalAirportsCache.Instance.AllAirports.Where(a =>
                    a.IsClosed == false && a.DisplayName.ToLower().Contains(value)).ToList();
                Airports.Clear();
                Airports.AddRange(selected);
            }
            else
            {
                Airports.Clear();
            }
        }

        private void RadGridView1_SelectionChanged(object sender, SelectionChangeEventArgs e)
        {
            OKButton.IsEnabled = RadGridView1.SelectedItem != null;
            if (RadGridView1.SelectedItem != null)
            {
                var ap = RadGridView1.SelectedItem as Airport;
                _main.SelectedAirport = ap;
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
