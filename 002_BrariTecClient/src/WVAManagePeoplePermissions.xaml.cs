/*
 * Hosts the people-permissions dialog: binds the given view model, gives it this window through
 * vm.Window, and pushes every search box edit into its SearchStr.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for WVAManagePeoplePermissions.xaml
    /// </summary>
    public partial class WVAManagePeoplePermissions : WindowBase
    {
        public WVAManagePeoplePermissions(VMVAManagePeoplePermissions vm)
        {
            InitializeComponent();
            this.DataContext = vm;
            vm.Window = this;
        }

        /// <summary>
        /// The cast relies on DataContext still being the VMVAManagePeoplePermissions set in the
        /// constructor.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            (this.DataContext as VMVAManagePeoplePermissions).SearchStr = this.SearchTextBox.Text;
        }
    }
}
