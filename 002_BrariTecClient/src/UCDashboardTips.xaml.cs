using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDashboardTips.xaml
    /// </summary>
    public partial class UCDashboardTips : UserControl
    {
        /// <summary>
        /// Tips panel; content is supplied by XAML and its bindings.
        /// </summary>
        public UCDashboardTips()
        {
            InitializeComponent();
        }
    }
}
