/*
 * Map view for missions that turns picks on three Telerik map layers into selections on the
 * VMMissions2 data context. Picking an airport, or an aircraft standing at an airport, makes that
 * airport the view model's SelectedAirport, first dropping the previous one from the airports
 * layer's selection. Picking an incident finds its mission through the cargo or charter it refers
 * to and selects that mission.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls.Navigation;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCMissions2Map.xaml
    /// </summary>
    public partial class UCMissions2Map : UserControl
    {
        #region Constructor
        public UCMissions2Map()
        {
            InitializeComponent();
        }
        #endregion

        #region Events
        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Removals also raise this event; only additions change the selection.
            if (e.AddedItems.Count > 0)
            {
                VMMissions2 vm = this.DataContext as VMMissions2;
                if (vm.SelectedAirport != null)
                {
                    AirportsLayer.SelectedItems.Remove(vm.SelectedAirport);
                }

                // When several items arrive together, only the first counts.
                var airport = e.AddedItems[0] as AirportMapVM;
                vm.SelectedAirport = airport;
            }
        }
        private void AircraftsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                VMMissions2 vm = this.DataContext as VMMissions2;
                if (vm.SelectedAirport != null)
                {
                    AirportsLayer.SelectedItems.Remove(vm.SelectedAirport);
                }

                var airport = e.AddedItems[0] as VMGlobalAircraft;
                if (airport.CurrentAirport != null)
                {
                    //try to get existing projection
                    var airportVM = vm.SelectedMissionAirports.FirstOrDefault(a => a.Airport.Id == airport.CurrentAirport.Id);
                    // An airport with no projection yet in SelectedMissionAirports gets one
                    // created and added, so later picks of it reuse that projection.
                    if (airportVM == null)
                    {
                        airportVM = new AirportMapVM(airport.CurrentAirport);
                        vm.SelectedMissionAirports.Add(airportVM);
                    }
                    vm.SelectedAirport = airportVM;
                }
            }
        }
        private void AllIncidents_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count == 0)
                return;

            var addedItem = e.AddedItems[0] as VMIncident;
            // The incident selection is cleared at once, so an incident acts as a one-shot click
            // rather than staying selected.
            this.AllIncidentsLayer.SelectedItems.Clear();

            Guid? missionId = null;
            // Cargo wins over Charter when both are set; with neither, no mission is selected.
            if (addedItem.Cargo != null)
                missionId = addedItem.Cargo.MissionId;
            else if (addedItem.Charter != null)
                missionId = addedItem.Charter.MissionId;

            if (missionId is null)
                return;

            VMMissions2 vm = this.DataContext as VMMissions2;
            var mission = vm.Missions.FirstOrDefault(m => m.Id == missionId);
            if (mission != null)
                vm.SelectedMission = mission;
        }
        #endregion
    }
}
