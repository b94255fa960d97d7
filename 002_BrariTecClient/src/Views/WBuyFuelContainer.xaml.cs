/*
 * Loads its XAML, gives the VMBuyFuelContainer a reference to this window, then binds it as
 * DataContext.
 */
using BrariTec.Api;
using System.Windows;

namespace BrariTec.Client.Views
{
    public partial class WBuyFuelContainer : WindowBase
    {
        public WBuyFuelContainer(VMBuyFuelContainer vm)
        {
            InitializeComponent();
            vm.Window = this;
            DataContext = vm;
        }
    }
}
