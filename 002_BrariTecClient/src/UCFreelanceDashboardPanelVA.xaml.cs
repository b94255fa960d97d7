/*
 * Code-behind for the freelance VA dashboard panel; it only loads its XAML layout.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCFreelanceDashboardPanelVA : UserControl
    {
        public UCFreelanceDashboardPanelVA()
        {
            InitializeComponent();
        }
    }
}
