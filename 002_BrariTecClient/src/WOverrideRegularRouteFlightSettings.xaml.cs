/*
 * WPF window whose constructor loads its XAML, binds a new view model built from the window and
 * given flight, then calls Init.
 */
using System.Windows;

namespace BrariTec.Client
{
    public partial class WOverrideRegularRouteFlightSettings : Window
    {
        public WOverrideRegularRouteFlightSettings(VMRegularRouteFlight vmRouteFlight)
        {
            InitializeComponent();
            var viewModel = new VMOverrideRegularRouteFlightSettings(this, vmRouteFlight);
            DataContext = viewModel;
            viewModel.Init();
        }
    }
}
