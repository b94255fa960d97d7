/*
 * WPF user control code-behind whose constructor only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCFreelanceRouteFlightFromTo : UserControl
    {
        public UCFreelanceRouteFlightFromTo()
        {
            InitializeComponent();
        }
    }
}
