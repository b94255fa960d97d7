/*
 * WPF user control code-behind; the constructor just builds the markup-declared visual tree.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCFreelanceRouteLeaderboardRanks : UserControl
    {
        public UCFreelanceRouteLeaderboardRanks()
        {
            InitializeComponent();
        }
    }
}
