/*
 * Code-behind for the routes leaderboard page: it binds the supplied view model and records the
 * routes dashboard as the last one shown in the local configuration.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGRoutesLeaderboard.xaml
    /// </summary>
    public partial class PGRoutesLeaderboard : Page
    {
        public PGRoutesLeaderboard(VMRoutesLeaderboard vm)
        {
            InitializeComponent();
            DataContext = vm;

            LocalConf.Current.SetLastDashboard(LocalConf.DashboardEnum.Routes);

        }

    }
}
