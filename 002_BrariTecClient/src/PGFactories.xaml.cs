/*
 * Code-behind for the factories page. The page sets the view model as its DataContext and prepares
 * the map. The view model receives the map and a default zoom only once the map has a nonzero
 * width. A clicked airport is forwarded to the view model.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public partial class PGFactories : PGBase
    {
        private VMFactories _vm;
        /// <summary>
        /// Set after the first successful map hand-off so that later size changes do not reset the
        /// zoom.
        /// </summary>
        private bool _inited;
        public PGFactories(VMFactories vm)
        {
            _vm = vm;
            InitializeComponent();
            this.DataContext = vm;
            Helper.SetupMap(Map);
        }

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Waits for a real width, since a default zoom computed at width 0 would not fit the
            // visible area.
            if(_inited || Map.Width==0)
            {
                return;
            }
            _vm.VMMapData.SetMap(Map);
            _vm.ComputeMapDefaultZoom();
            _inited = true;
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                // Only the first added item is used; an item of another type becomes null.
                AirportMapVM airport = e.AddedItems[0] as AirportMapVM;
                _vm.SelectedAirport = airport;
                // Clearing the selection leaves the layer with nothing selected, so clicking the
                // same airport again raises a fresh selection. The resulting SelectionChanged has
                // no added items and falls through.
                AirportsLayer.SelectedItems.Clear();
            }
        }

        private void FactoriesLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
    }
}
