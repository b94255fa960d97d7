/*
 * Shows a flight plan configuration window. It takes an already built view model, binds it as
 * DataContext and hands it a reference back to the window.
 */
using System.Windows;
using System.Windows.Controls;
using BrariTec.Api;
using BrariTec.Client;
using Telerik.Windows.Controls.GridView;


namespace BrariTec.Client {
    /// <summary>
    /// Logique d'interaction pour WConfigureFlightPlan.xaml
    /// </summary>
    public partial class WConfigureFlightPlan : WindowBase {
        
        public WConfigureFlightPlan(VMConfigureFlightPlan vm) {
            InitializeComponent();
            DataContext = vm;
            vm.Window = this;
        }
    }
}
