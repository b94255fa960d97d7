/*
 * Window for the add-on fuel and balance view. It hands itself to the view model as Window before
 * binding, so the view model can close it.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Navigation;
using Telerik.Windows.Controls.Primitives;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaktionslogik für WAddonFuelAndBalance.xaml
    /// </summary>
    public partial class WAddonFuelAndBalance : WindowBase
    {
        public WAddonFuelAndBalance(VMAddonFuelAndBalance vm)
        {
            InitializeComponent();
            vm.Window = this;
            this.DataContext = vm;
        }
    }
}
