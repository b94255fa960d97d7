/*
 * Code-behind for a page that binds itself to the given balance-sheet view model and hands that
 * view model its two grid view controls.
 */
using BrariTec.Api;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGAccountBalanceSheet.xaml
    /// </summary>
    public partial class PGAccountBalanceSheet
    {
        public PGAccountBalanceSheet(VMAccountBalanceSheet vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;

            vm.AssetsGridView = this.assetsGridView;
            vm.OwershipGridView = this.owershipGridView;
        }
    }
}
