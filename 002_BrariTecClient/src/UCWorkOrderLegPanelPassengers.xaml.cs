/*
 * Code-behind whose constructor only loads this user control's XAML markup; the class declares no
 * other members.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCWorkOrderLegPanelPassengers.xaml
    /// </summary>
    public partial class UCWorkOrderLegPanelPassengers : UserControl
    {
        public UCWorkOrderLegPanelPassengers()
        {
            InitializeComponent();
        }
    }
}
