/*
 * Code-behind for a row of dashboard link buttons. Each left-click handler, wired up in the XAML,
 * opens one fixed external address through Navigation.NavigateToExternalUrl with the flag true. No
 * state is kept between clicks.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDashboardButtons.xaml
    /// </summary>
    public partial class UCDashboardButtons : UserControl
    {
        public UCDashboardButtons()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Every handler follows the same one-call pattern, so changing a destination means editing
        /// only its string here.
        /// </summary>
        private void Website_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://website.example", true);
        }

        private void Manual_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://manual.example", true);
        }

        private void Support_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://support.example", true);
        }

        private void Discord_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://community.example/invite/placeholder", true);
        }

        private void Server_MouseLeftButtonClick(object sender, MouseButtonEventArgs e)
        {
            Navigation.NavigateToExternalUrl("https://status.example", true);
        }
    }
}
