/*
 * Code-behind for the main dashboard: it binds the given VMDashboard, records Main as the last
 * dashboard, and overrides the refresh loading message.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGDashboard.xaml
    /// </summary>
    public partial class PGDashboard : PGBase
    {
        public PGDashboard(VMDashboard vm)
        {
            InitializeComponent();
            this.DataContext = vm;
            LocalConf.Current.SetLastDashboard(LocalConf.DashboardEnum.Main);
        }

        public override string GetRefreshLoadingMessage()
        {
            return "Building Company Dashboard...";
        }

        /// <summary>
        /// A badge click runs the view model's badge command; if DataContext is not a VMDashboard,
        /// the cast yields null and the call throws.
        /// </summary>
        private void Badge_MouseUp(object sender, MouseButtonEventArgs e)
        {
            (this.DataContext as VMDashboard).GoToSelectBadgeCommand.Execute(null);
        }
    }
}
