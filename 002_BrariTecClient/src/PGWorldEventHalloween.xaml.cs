/*
 * Code-behind for the Halloween world event page. It builds the XAML content and binds it to the
 * view model passed to the constructor.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGWorldEventHalloween : Page
    {
        public PGWorldEventHalloween(VMWorldEventHalloween vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;
        }
    }
}
