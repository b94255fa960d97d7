using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDashboardShortcuts.xaml
    /// </summary>
    public partial class UCDashboardShortcuts : UserControl
    {
        /// <summary>
        /// Container for the shortcut tiles, laid out in XAML.
        /// </summary>
        public UCDashboardShortcuts()
        {
            InitializeComponent();
        }
    }
}
