/*
 * Binds the page to its view model and hands it the named EmployeesGridView, so view-model code
 * can work on the grid directly.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGHumanResources : PGBase
    {
        public PGHumanResources(VMHumanResources vm)
        {
            InitializeComponent();
            this.DataContext = vm;
            vm.EmployeesGridView = EmployeesGridView;
        }
    }
}
