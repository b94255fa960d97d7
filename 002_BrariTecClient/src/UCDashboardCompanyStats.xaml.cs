using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDashboardCompanyStats.xaml
    /// </summary>
    public partial class UCDashboardCompanyStats : UserControl
    {
        /// <summary>
        /// Company statistics panel; all content comes from XAML bindings.
        /// </summary>
        public UCDashboardCompanyStats()
        {
            InitializeComponent();
        }
    }
}
