using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDashboardPartners.xaml
    /// </summary>
    public partial class UCDashboardPartners : UserControl
    {
        /// <summary>
        /// Partners panel; no code-behind logic beyond initialization.
        /// </summary>
        public UCDashboardPartners()
        {
            InitializeComponent();
        }
    }
}
