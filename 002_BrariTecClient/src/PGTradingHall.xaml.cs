/*
 * Builds the page's visual tree, then hands the view model the merchandise-types control and the
 * map control before binding the view model as data context.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGTradingHall : Page
    {
        readonly VMTradingHall _vm;

        public PGTradingHall(VMTradingHall vm)
        {
            // Must run first, because the named controls used below exist only after the markup
            // has been loaded.
            InitializeComponent();
            _vm = vm;
            _vm.UCMerchandiseTypes = UCMerchandiseTypes;
            DataContext = vm;
            _vm.VMMapData.SetMap(UCTradingHallMap.Map);
            Helper.SetupMap(UCTradingHallMap.Map);
        }
    }
}
