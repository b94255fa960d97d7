/*
 * Code-behind for a user control whose constructor only loads its XAML markup; it adds no logic.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCWorkOrderLegPanelDestination.xaml
    /// </summary>
    public partial class UCWorkOrderLegPanelDestination : UserControl
    {
        public UCWorkOrderLegPanelDestination()
        {
            InitializeComponent();
        }
    }
}
