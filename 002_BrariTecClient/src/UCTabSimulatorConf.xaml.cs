/*
 * User control for the simulator configuration tab; beyond loading its XAML, its only behaviour is
 * opening the online setup manual through Navigation.NavigateToExternalUrl on mouse-up.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCTabSimulatorConf.xaml
    /// </summary>
    public partial class UCTabSimulatorConf : UserControl
    {
        public UCTabSimulatorConf()
        {
            InitializeComponent();
        }

        private void OnlineManual_Run_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://manual.example/manuals/reference/setup.html", false);
        }
    }
}
