using System.Windows.Controls;

namespace BrariTec.Client;

/// <summary>
/// Interaction logic for UCRegularRouteCrew.xaml
/// </summary>
public partial class UCRegularRouteCrew : UserControl
{
    public UCRegularRouteCrew()
    {
        InitializeComponent();
    }
}
