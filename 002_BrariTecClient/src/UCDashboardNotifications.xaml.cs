using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDashboardNotifications.xaml
    /// </summary>
    public partial class UCDashboardNotifications : UserControl
    {
        /// <summary>
        /// Notifications panel; behaviour is defined entirely in XAML and its data context.
        /// </summary>
        public UCDashboardNotifications()
        {
            InitializeComponent();
        }
    }
}
