/*
 * Code-behind for the industry leaderboard user control; its constructor only loads the XAML
 * layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls.ChartView;
using Telerik.Windows.Controls;
using BrariTec.Api;
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCIndustryLeaderboard.xaml
    /// </summary>
    public partial class UCIndustryLeaderboard : UserControl
    {
        public UCIndustryLeaderboard()
        {
            InitializeComponent();
        }
    }
}
