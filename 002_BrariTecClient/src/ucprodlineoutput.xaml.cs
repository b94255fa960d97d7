/*
 * Code-behind that only loads its XAML.
 */
using System.Windows.Controls;

namespace BrariTec.Client;

public partial class UCProdLineOutput : UserControl
{
    public UCProdLineOutput()
    {
        InitializeComponent();
    }
}
