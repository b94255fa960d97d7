/*
 * Binds the given view model as the data context and gives it the page's grid, so the view model
 * can act on the grid directly.
 */
namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGAccountCashFlow.xaml
    /// </summary>
    public partial class PGAccountCashFlow : PGBase
    {
        public PGAccountCashFlow(VMAccountCashFlow vm)
        {
            InitializeComponent();

            DataContext = vm;

            vm.GridView = RadGridView1;
        }
    }
}
