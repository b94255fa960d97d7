/*
 * Page code-behind for route generation. It gives the map to the view model through SetMap and
 * binds to it. On the first size change with a non-zero width it centres the map on favourite
 * airports when UseFavAirports is set, and then stops listening. Airport selections on the map
 * replace the view model's selected airport.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public partial class PGFreelanceRouteGeneration : PGBase
    {
        public PGFreelanceRouteGeneration(VMFreelanceRouteGeneration vm)
        {
            InitializeComponent();
            vm.SetMap(map);
            this.DataContext = vm;
        }

        private void map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (map.Width == 0)
                return;//Don't try to set best view with this case.

            var vm = (this.DataContext as VMFreelanceRouteGeneration);

            if (vm.UseFavAirports)
                vm.CenterMapOnFavAirports();

            // The handler unsubscribes only after a non-zero width has been seen, so the centring
            // runs at most once, on the first real layout. It unsubscribes even when
            // UseFavAirports is false, so enabling it later does not recentre on resize.
            map.SizeChanged -= map_SizeChanged;
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var vm = (this.DataContext as VMFreelanceRouteGeneration);
                if (vm != null)
                {
                    // The previous airport is removed from the layer's selection, leaving the
                    // newly added one as the only selected item.
                    this.VMFreelanceRouteScheduleAirports.SelectedItems.Remove(vm.SelectedAirport);
                    var dataItem = e.AddedItems[0] as AirportMapVM;
                    vm.SelectedAirport = dataItem;
                }
            }

        }
    }

}
