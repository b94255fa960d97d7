/*
 * Code-behind for a user control whose constructor only calls InitializeComponent to build the
 * layout declared in its markup, adding no logic.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCRegularRouteReferenceFlight.xaml
    /// </summary>
    public partial class UCRegularRouteReferenceFlight : System.Windows.Controls.UserControl
    {
        public UCRegularRouteReferenceFlight()
        {
            InitializeComponent();
        }
    }
}
