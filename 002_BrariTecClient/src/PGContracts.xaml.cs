/*
 * Code-behind for a page showing contract groups and airports on a Telerik map, bound to a
 * VMMyContracts view model that also receives this map control. Clicks on either map layer become
 * the view model's selected airport or contract group.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Lógica de interacción para PGMyContracts.xaml
    /// </summary>
    public partial class PGContracts : PGBase
    {
        private VMMyContracts _vm;
        public PGContracts(VMMyContracts vm)
        {
            InitializeComponent();
            DataContext = vm;
            _vm = vm;
            _vm.VMMapData.SetMap(Map);
            Helper.SetupMap(Map);
        }

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {

        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                AirportMapVM ap = e.AddedItems[0] as AirportMapVM;
                _vm.SelectedAirport = ap;
                // Clearing the selection lets the same marker be clicked again; the event raised
                // by this clear has no added items, so the guard ignores it.
                AirportsLayer.SelectedItems.Clear();
            }
        }

        private void ContractsMapGroupsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                VMContractsGroup vmContractsGroup = e.AddedItems[0] as VMContractsGroup;
                _vm.SelectedContractsGroup = vmContractsGroup;
                // The page, not the view model, recenters the map on the clicked contract group's
                // location.
                _vm.VMMapData.MapCenter = new Telerik.Windows.Controls.Map.Location(vmContractsGroup.Location.Latitude, vmContractsGroup.Location.Longitude);
                ContractsMapGroupsLayer.SelectedItems.Clear();
            }
        }
    }
}
