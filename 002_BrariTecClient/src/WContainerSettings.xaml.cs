/*
 * Container settings dialog that binds to the given view model and registers itself as that view
 * model's SettingsWindow.
 */
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for WContainerSettings.xaml
    /// </summary>
    public partial class WContainerSettings : Window
    {
        public WContainerSettings(VMDRContainer vm)
        {
            InitializeComponent();
            vm.SettingsWindow = this;
            DataContext = vm;
        }
    }
}
