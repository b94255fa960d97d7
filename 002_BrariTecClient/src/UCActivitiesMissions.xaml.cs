/*
 * Code-behind for a missions map view that keeps the map's airport selection and its view model in
 * step. The map is configured when the control is built. Each time the DataContext becomes a
 * VMMissions2, the view model is given the map and initialised. Picking an airport makes it the
 * only selected airport. Picking an aircraft selects the airport where it is parked, adding that
 * airport to the mission airports first if needed.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCActivitiesMissions : UserControl
    {
        public UCActivitiesMissions()
        {
            InitializeComponent();

            Helper.SetupMap(this.map);
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // OnPropertyChanged fires for every dependency property, so only DataContext changes
            // are handled, and setup and Init run again on each new VMMissions2.
            if (e.Property.Name == "DataContext")
            {
                if (this.DataContext is VMMissions2)
                {
                    (this.DataContext as VMMissions2).SetupMap(map);
                    (this.DataContext as VMMissions2).Init();
                }
            }
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var vm = this.DataContext as VMMissions2;
                if (vm.SelectedAirport != null)
                    AirportsLayer.SelectedItems.Remove(vm.SelectedAirport);
                var airport = e.AddedItems[0] as AirportMapVM;
                vm.SelectedAirport = airport;
            }
        }

        private void AircraftsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var vm = this.DataContext as VMMissions2;
                // Selecting an aircraft also drops the previous airport from the airport layer's
                // selection.
                if (vm.SelectedAirport != null)
                    AirportsLayer.SelectedItems.Remove(vm.SelectedAirport);
                VMGlobalAircraft aircraft = e.AddedItems[0] as VMGlobalAircraft;

                if (aircraft.CurrentAirport != null)
                {
                    // Reuses the map entry whose airport id matches, and only creates and adds a
                    // new AirportMapVM when none exists, so no airport is listed twice.
                    var airport = vm.SelectedMissionAirports.FirstOrDefault(a => a.Airport.Id == aircraft.CurrentAirport.Id);
                    if (airport == null)
                    {
                        airport = new AirportMapVM(aircraft.CurrentAirport);
                        vm.SelectedMissionAirports.Add(airport);
                    }
                    vm.SelectedAirport = airport;
                }
            }
        }
    }
}
