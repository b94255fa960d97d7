/*
 * Code-behind for a user control; its constructor just loads the XAML markup, nothing more.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCWorkOrderLegPanelFuel.xaml
    /// </summary>
    public partial class UCWorkOrderLegPanelFuel : UserControl
    {
        public UCWorkOrderLegPanelFuel()
        {
            InitializeComponent();
        }
    }
}
