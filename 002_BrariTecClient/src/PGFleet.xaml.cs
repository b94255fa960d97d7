/*
 * Shows the fleet on a map with aircraft and airport layers. The constructor binds the view model,
 * applies shared map setup and hands the map to the map data view model. A pick in either layer
 * becomes that layer's only selection and clears the other layer's selection in the view model.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public partial class PGFleet : PGBase
    {
        public PGFleet(VMFleet vm)
        {
            InitializeComponent();
            DataContext = vm;

            Helper.SetupMap(map);
            vm.VMMapData.SetMap(map);
        }

        public override void Clean()
        {
            base.Clean();
        }
        
        private void AircraftsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first added item is used. The previously selected aircraft is removed from
            // the layer first, so one aircraft stays selected, and the selected airport is
            // cleared.
            if (e.AddedItems.Count > 0)
            {
                var vm = this.DataContext as VMFleet;
                if (vm.SelectedFleetAircraftMapVM != null)
                    AircraftsLayer.SelectedItems.Remove(vm.SelectedFleetAircraftMapVM);

                var item = e.AddedItems[0] as VMGlobalAircraft;
                vm.SelectedFleetAircraftMapVM = item;
                vm.SelectedFleetAirportVM = null;
            }
        }
        
        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Mirrors the aircraft handler, and also clears SelectedAircraft, so picking an
            // airport leaves no aircraft selected.
            if (e.AddedItems.Count > 0)
            {
                var vm = this.DataContext as VMFleet;
                if (vm.SelectedFleetAirportVM != null)
                    AirportsLayer.SelectedItems.Remove(vm.SelectedFleetAirportVM);

                var item = e.AddedItems[0] as AirportMapVM;
                vm.SelectedFleetAirportVM = item;
                vm.SelectedFleetAircraftMapVM = null;
                vm.SelectedAircraft = null;
            }
        }

        /// <summary>
        /// Runs on every resize and stores the map's current geographical bounds in the view
        /// model's MapBounds.
        /// </summary>
        private void map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            (this.DataContext as VMFleet).MapBounds = this.map.GeographicalBounds;
        }
    }

    /// <summary>
    /// Chooses a map item style from the aircraft class short name. MEP, SEP, SET and MET match on
    /// the first three characters, while JET, HEAVYJET and HELO must match whole; anything else
    /// gets UnknownClassStyle.
    /// </summary>
    public class TileStyleSelector : StyleSelector
    {
        public Style UnknownClassStyle { get; set; }
        public Style MultiEnginePistonClassStyle { get; set; }
        public Style SingleEnginePistonClassStyle { get; set; }
        public Style TurboPropClassStyle { get; set; }
        public Style JetClassStyle { get; set; }
        public Style HeavyJetClassStyle { get; set; }
        public Style HeloClassStyle { get; set; }

        public override Style SelectStyle(object item, DependencyObject container)
        {
            var aircraftClass = (item as VMGlobalAircraft).Aircraft.AircraftType.AircraftClass.ShortName;
            // Short names under three characters make Substring throw. For example, MEP1 gives the
            // prefix MEP and the multi-engine piston style.
            if (aircraftClass.Substring(0,3) == "MEP")
                return MultiEnginePistonClassStyle;
            else if (aircraftClass.Substring(0, 3) == "SEP")
                return SingleEnginePistonClassStyle;
            else if (aircraftClass.Substring(0, 3) == "SET" || aircraftClass.Substring(0, 3) == "MET")
                return TurboPropClassStyle;
            else if (aircraftClass == "JET")
                return JetClassStyle;
            else if (aircraftClass == "HEAVYJET")
                return HeavyJetClassStyle;
            else if (aircraftClass == "HELO")
                return HeloClassStyle;
            else
                return UnknownClassStyle;
        }
    }
}
