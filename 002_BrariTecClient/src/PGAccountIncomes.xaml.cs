/*
 * Page that binds to the given view model and hands it the revenue and expense grids;
 * InitializeComponent must run first so those named grids exist.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logica di interazione per PGAccountIncomes.xaml
    /// </summary>
    public partial class PGAccountIncomes : Page
    {
        public PGAccountIncomes(VMAccountIncomes vm)
        {
            InitializeComponent();
            DataContext = vm;
            vm.RevenuesGridView = revenuesGridView;
            vm.ExpensesGridView = expensesGridView;
        }
    }
}
