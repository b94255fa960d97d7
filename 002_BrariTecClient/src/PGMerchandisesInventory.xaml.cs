/*
 * Code-behind for the merchandise inventory page: wires the Telerik map control into
 * VMMerchandisesInventory and turns marker clicks into view-model selections. An airport click
 * sets SelectedAirport; a group click sets SelectedMerchandisesMapGroup and recenters the map on
 * that group. The view model then reacts to each of these selections.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Lógica de interacción para PGMerchandisesInventory.xaml
    /// </summary>
    public partial class PGMerchandisesInventory : PGBase
    {
        private VMMerchandisesInventory _vm;

        public PGMerchandisesInventory(VMMerchandisesInventory vm)
        {
            InitializeComponent();
            _vm = vm;
            _vm.VMMapData.SetMap(Map);
            DataContext = vm;
            Helper.SetupMap(Map);
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                AirportMapVM ap = e.AddedItems[0] as AirportMapVM;
                _vm.SelectedAirport = ap;
                AirportsLayer.SelectedItems.Clear();
            }
        }

        private void MerchandisesMapGroupsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                VMMerchandisesGroup vmMerchandisesGroup = e.AddedItems[0] as VMMerchandisesGroup;
                _vm.SelectedMerchandisesMapGroup = vmMerchandisesGroup;
                _vm.VMMapData.MapCenter = new Telerik.Windows.Controls.Map.Location(vmMerchandisesGroup.Location.Latitude, vmMerchandisesGroup.Location.Longitude);
                // Clearing the selection lets the same group be clicked again; the event raised by
                // the clear carries no added items and is skipped.
                MerchandisesMapGroupsLayer.SelectedItems.Clear();
            }
        }
        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
        }


    }
}
