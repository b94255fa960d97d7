/*
 * Page code-behind that hands its map control to the route view model and, at the first size
 * change with a map width other than zero, centers the map on all routes once.
 */
using BrariTec.SharedBusiness;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  public partial class PGRegularRoutes : PGBase
  {
    private bool _inited;

    public PGRegularRoutes(VMRegularRoutes vm)
    {
      InitializeComponent();
      DataContext = vm;

      vm.Map = map;
      vm.VMMapData.SetMap(map);
    }

    private void map_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      if (this._inited || map.Width == 0)
        return;

      var vm = DataContext as VMRegularRoutes;
      vm.CenterMapOnAllRoutes();
      _inited = true;
    }
  }
}
