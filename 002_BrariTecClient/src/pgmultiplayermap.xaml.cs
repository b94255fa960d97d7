/*
 * Multiplayer map page that gives its VMMultiplayerMap the map control and copies the map's
 * geographic bounds into MapBounds on every resize. Airport selections on the map layer are
 * mirrored into the view model's SelectedAirport.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public partial class PGMultiplayerMap : PGBase
    {
        private VMMultiplayerMap _vm;
        public PGMultiplayerMap(VMMultiplayerMap vm)
        {
            InitializeComponent();
            _vm = vm;
            this.DataContext = vm;
            // The view model reads the visible area from the map when it loads airports and METARs.
            vm.Map = this.map;
        }

        private void map_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            _vm.MapBounds = this.map.GeographicalBounds;
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                // The previous airport is deselected in the layer so only the newest pick stays
                // marked; the first added item becomes SelectedAirport, or null if it is not an
                // AirportMapVM.
                if (_vm.SelectedAirport != null)
                {
                    this.AirportsLayer.SelectedItems.Remove(_vm.SelectedAirport);
                }
                AirportMapVM airportVM = e.AddedItems[0] as AirportMapVM;
                _vm.SelectedAirport = airportVM;
            }
        }

        private void AircraftsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
