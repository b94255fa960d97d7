using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client;

/// <summary>
/// Interaction logic for UCFactoriesRadGridView.xaml
/// </summary>
public partial class UCFactoriesRadGridView : UserControl
{
    /// <summary>
    /// Display only; the grid is defined in the XAML.
    /// </summary>
    public UCFactoriesRadGridView()
    {
        InitializeComponent();
    }
}
