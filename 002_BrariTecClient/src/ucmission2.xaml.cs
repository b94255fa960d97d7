/*
 * Code-behind that only loads its XAML.
 */
using System.Windows.Controls;

namespace BrariTec.Client;

public partial class UCMission2 : UserControl
{
    public UCMission2()
    {
        InitializeComponent();
    }
}
