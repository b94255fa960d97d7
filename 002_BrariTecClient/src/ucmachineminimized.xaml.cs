/*
 * Code-behind that only loads its XAML.
 */
using System.Windows.Controls;

namespace BrariTec.Client;

public partial class UCMachineMinimized : UserControl
{
    public UCMachineMinimized()
    {
        InitializeComponent();
    }
}
