/*
 * Code-behind for a user control whose constructor only loads its XAML layout.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCRegularRouteFlightFromTo.xaml
    /// </summary>
    public partial class UCRegularRouteFlightFromTo : UserControl
    {
        public UCRegularRouteFlightFromTo()
        {
            InitializeComponent();
        }
    }
}
