/*
 * Code-behind for the demand grid; it only loads its XAML, and the map control scrolls its
 * RadGridView.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCTradingHallDemand.xaml
    /// </summary>
    public partial class UCTradingHallDemand : UserControl
    {
        public UCTradingHallDemand()
        {
            InitializeComponent();
        }
    }
}
