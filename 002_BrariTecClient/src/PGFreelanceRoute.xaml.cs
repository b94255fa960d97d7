/*
 * Page code-behind that lends its map control to the route view model, binds to it, fits the map
 * to the schedule's flights once the map has loaded, and copies airport selections made on the map
 * into the schedule view model's selected airport.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public partial class PGFreelanceRoute : PGBase
    {
        public PGFreelanceRoute(VMFreelanceRoute vm)
        {
            InitializeComponent();
            // The map is handed over before binding so that SetMapBestView, from map_Loaded or
            // from the view model's Load, has a map to pass to Helper.SetBestView.
            vm.Map = map;
            this.DataContext = vm;
        }

        private void map_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            var vm = (this.DataContext as VMFreelanceRoute);
            vm.SetMapBestView();
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var vm = (this.DataContext as VMFreelanceRoute);                
                // The previous airport is first taken out of the layer's selection, so only the
                // newly added airport stays selected.
                if(vm.VMFreelanceRouteSchedule != null)
                    this.VMFreelanceRouteScheduleAirports.SelectedItems.Remove(vm.VMFreelanceRouteSchedule.SelectedAirport);
                var dataItem = e.AddedItems[0] as AirportMapVM;
                // Only stored when a schedule exists, like the removal above.
                if (vm.VMFreelanceRouteSchedule != null)
                    vm.VMFreelanceRouteSchedule.SelectedAirport = dataItem;
            }

        }
    }
}
