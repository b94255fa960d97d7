using System.Windows.Controls;

namespace BrariTec.Client;
/// <summary>
/// Interaction logic for UCRegularRouteHeatMap.xaml
/// </summary>
public partial class UCRegularRouteHeatMap : UserControl
{
    public UCRegularRouteHeatMap()
    {
        InitializeComponent();
    }
}
