/*
 * Code-behind that only loads its XAML.
 */
using BrariTec.Api;
using System.Windows.Controls;


namespace BrariTec.Client;

public partial class UCMenuShortcut : UserControl
{
    public UCMenuShortcut()
    {
        InitializeComponent();
    }
}
