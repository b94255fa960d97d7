/*
 * WPF user control whose code-behind only initializes its XAML-declared content.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCRegularRoutesRadGrid : UserControl
    {
        public UCRegularRoutesRadGrid()
        {
            InitializeComponent();
        }
    }
}
