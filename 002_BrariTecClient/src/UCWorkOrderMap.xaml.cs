/*
 * Code-behind for the work order map. It forwards the map's size and visibility changes to the
 * VMWorkOrder data context, which then recomputes its path data and map center.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCWorkOrderMap : UserControl
    {
        public UCWorkOrderMap()
        {
            InitializeComponent();
        }

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            RadMap map = sender as RadMap;

            // The data is skipped while the map has no positive size. This keeps path and center
            // work from running against an empty area.
            if (map.Width <= 0 || map.Height <= 0)
                return;

            VMWorkOrder vm = DataContext as VMWorkOrder;

            vm.MapIsVisible = true;
            vm.ComputePathData();
            vm.ComputeMapCenter();
            // The handler unsubscribes itself after the first real size, so the center is computed
            // once. Later resizes leave the view untouched.
            map.SizeChanged -= new SizeChangedEventHandler(Map_SizeChanged);
        }

        private void Map_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            VMWorkOrder vm = DataContext as VMWorkOrder;

            vm.MapIsVisible = (bool)e.NewValue;

            // The path is recomputed only when the map becomes visible; the center is not
            // recalculated.
            if (vm.MapIsVisible)
                vm.ComputePathData();
        }
    }
}
