/*
 * Code-behind for an airport list: releasing the mouse on an airport element takes its data
 * context as VMAirportData and makes that airport the selected one in the shared tracking view
 * model's compass data.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCFlightTrackingAirportData.xaml
    /// </summary>
    public partial class UCFlightTrackingAirportData : UserControl
    {
        private VMFlightTracking2 _vm;

        public UCFlightTrackingAirportData()
        {
            InitializeComponent();

            // The shared singleton is used, so the selection reaches every view bound to it.
            _vm = VMFlightTracking2.Instance;
        }

        private void Airport_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var airport = (sender as FrameworkElement).DataContext as VMFlightTrackingAirportData.VMAirportData;

            _vm.CompassAirportData.SelectedAirport = airport.Airport;
        }
    }
}
