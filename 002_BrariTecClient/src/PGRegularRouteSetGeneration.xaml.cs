/*
 * Code-behind for a page that hands its map control to the view model and binds to it. When the
 * map is first sized with a non-zero width, it recentres the map on the favourite airports if that
 * option is on.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGRegularRouteSetGeneration.xaml
    /// </summary>
    public partial class PGRegularRouteSetGeneration : PGBase
    {
        public PGRegularRouteSetGeneration(VMRegularRouteSetGeneration vm)
        {
            InitializeComponent();
            vm.SetMap(this.map);
            DataContext = vm;
        }

        private void map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (map.Width == 0)
            {
                return;
            }

            VMRegularRouteSetGeneration vm = DataContext as VMRegularRouteSetGeneration;

            if (vm.UseFavAirports)
            {
                vm.CenterMapOnFavAirports();
            }

            // Unsubscribing makes the centering run only once; the early return on zero width
            // leaves the handler attached until the map has a real width.
            map.SizeChanged -= map_SizeChanged;
        }
    }
}
