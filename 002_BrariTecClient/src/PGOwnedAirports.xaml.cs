/*
 * Binds the owned-airports page to its view model, hands it the map control, sets the default zoom
 * once the map has a width, and forwards map picks to the view model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public partial class PGOwnedAirports : PGBase
    {
        VMOwnedAirports _vm;

        bool _inited = false;

        #region Constructor

        public PGOwnedAirports(VMOwnedAirports vm)
        {
            _vm = vm;
            InitializeComponent();
            this.DataContext = vm;
            _vm.VMMapData.SetMap(this.Map);
            Helper.SetupMap(this.Map);
        }

        #endregion

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Runs once, and only after the map has a nonzero width, so the zoom is computed
            // against the laid-out map.
            if (_inited || Map.Width == 0)
                return;
            _vm.ComputeMapDefaultZoom();
            _inited = true;
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                var a = e.AddedItems[0] as AirportMapVM;
                _vm.SelectedAirport = a;
                // Clearing the selection lets the same airport be picked again. The event this
                // raises has no added items and is ignored.
                AirportsLayer.SelectedItems.Clear();
            }
        }

    }
}
