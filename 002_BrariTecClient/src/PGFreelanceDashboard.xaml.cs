/*
 * Hosts the freelance dashboard page: it binds the given view model, gives that view model a
 * back-reference to the page, and records Freelance as the last dashboard in local settings.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGFreelanceDashboard.xaml
    /// </summary>
    public partial class PGFreelanceDashboard : PGBase
    {

        public PGFreelanceDashboard(VMFreelanceDashboard vm)
        {
            InitializeComponent();

            this.DataContext = vm;
            vm.FrameworkElement = this;

            LocalConf.Current.SetLastDashboard(LocalConf.DashboardEnum.Freelance);
        }
    }
}
