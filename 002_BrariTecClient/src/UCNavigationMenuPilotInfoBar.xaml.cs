/*
 * Code-behind for the pilot info bar. It binds to the same shared VMNavigationMenuFreelance
 * instance as the freelance menu, so both show one state.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCNavigationMenuPilotInfoBar.xaml
    /// </summary>
    public partial class UCNavigationMenuPilotInfoBar : UserControl
    {
        public UCNavigationMenuPilotInfoBar()
        {
            InitializeComponent();
            this.DataContext = VMNavigationMenuFreelance.Instance;
        }
    }
}
