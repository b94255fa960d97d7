/*
 * Page code that binds a VMFavAirports and hands it the map control once the map first has a
 * positive size, so the view model can center and fit markers on a sized map.
 */
using BrariTec.SharedBusiness;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGFavAirports : Page
    {
        public PGFavAirports(VMFavAirports vm)
        {
            InitializeComponent();
            this.DataContext = vm;
            Helper.SetupMap(Map);
        }

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var map = (sender as Telerik.Windows.Controls.RadMap);
            if (map.Width <= 0 || map.Height <= 0) return;

            var vm = this.DataContext as VMFavAirports;
            vm.SetMap(map);

            // Unsubscribing makes this handoff happen only once per page.
            map.SizeChanged -= Map_SizeChanged;
        }
    }
}
