/*
 * Code-behind for the heat-map user control; its constructor only builds the markup-declared
 * layout and adds no behaviour.
 */
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCRegularRouteHeatMaps.xaml
    /// </summary>
    public partial class UCRegularRouteHeatMaps : System.Windows.Controls.UserControl
    {
        public UCRegularRouteHeatMaps()
        {
            InitializeComponent();
        }
    }
}
