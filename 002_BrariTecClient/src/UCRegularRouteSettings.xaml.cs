/*
 * Code-behind for a settings user control; the constructor only builds the markup-declared layout
 * via InitializeComponent and adds no logic.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCRegularRouteSettings.xaml
    /// </summary>
    public partial class UCRegularRouteSettings : System.Windows.Controls.UserControl
    {
        public UCRegularRouteSettings()
        {
            InitializeComponent();
        }
    }
}
