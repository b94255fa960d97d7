/*
 * Builds the route-editing page from its XAML and binds it to the given VMRegularRouteEdit view
 * model.
 */
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGRegularRouteEdit : PGBase
    {
        public PGRegularRouteEdit(VMRegularRouteEdit vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;
        }
    }
}
