/*
 * Code-behind that only loads its XAML.
 */
using System.Windows.Controls;

namespace BrariTec.Client;

public partial class UCContainerMinimized : UserControl
{
    public UCContainerMinimized()
    {
        InitializeComponent();
    }
}
