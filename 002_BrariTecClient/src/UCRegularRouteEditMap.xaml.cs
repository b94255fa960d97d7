/*
 * Hosts a RadMap prepared by Helper.SetupMap and hands it to the VMRegularRouteEdit data context
 * once the map first reports a positive size.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCRegularRouteEditMap.xaml
    /// </summary>
    public partial class UCRegularRouteEditMap : UserControl
    {
        public UCRegularRouteEditMap()
        {
            InitializeComponent();

            Helper.SetupMap(Map);
        }

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            var map = sender as RadMap;

            if (map.Width <= 0 || map.Height <= 0)
            {
                return;
            }

            (DataContext as VMRegularRouteEdit).SetMap(map);
            // Unsubscribing makes SetMap run only once per control.
            map.SizeChanged -= Map_SizeChanged;
        }
    }
}
