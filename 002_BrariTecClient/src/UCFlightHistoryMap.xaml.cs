/*
 * Flight-history map view whose handlers push state into the VMFlightHistory held as DataContext.
 * The selection handler keeps at most one airport selected on the airports layer. The size handler
 * keeps the view model's MapBounds in step with the visible map area.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightHistoryMap.xaml
    /// </summary>
    public partial class UCFlightHistoryMap : UserControl
    {
        public UCFlightHistoryMap()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the named RadMap element does not exist
            // until the XAML has loaded.
            Helper.SetupMap(RadMap);
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = this.DataContext as VMFlightHistory;
            // Pure deselection events carry no added items and are ignored, so vm.SelectedAirport
            // is not cleared by them.
            if (e.AddedItems.Count > 0)
            {
                if (vm.SelectedAirport != null)
                {
                    // Taking the old airport out of the layer's selection keeps a single selected
                    // item; only the first added item is then used.
                    AirportsLayer.SelectedItems.Remove(vm.SelectedAirport);
                }
                // Any item that is not an AirportMapVM becomes null here and clears the selection
                // in the view model.
                var ap = e.AddedItems[0] as AirportMapVM;
                vm.SelectedAirport = ap;
            }
        }

        /// <summary>
        /// The DataContext must already be a VMFlightHistory, since a null result from the cast
        /// throws here.
        /// </summary>
        private void map_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            (this.DataContext as VMFlightHistory).MapBounds = RadMap.GeographicalBounds;
        }
    }
}
