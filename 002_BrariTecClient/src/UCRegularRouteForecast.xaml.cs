using System.Windows.Controls;

namespace BrariTec.Client;
/// <summary>
/// Interaction logic for UCRegularRouteForecast.xaml
/// </summary>
public partial class UCRegularRouteForecast : UserControl
{
    public UCRegularRouteForecast()
    {
        InitializeComponent();
    }
}
