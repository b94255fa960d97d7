/*
 * Code-behind for the aircraft permissions dialog: binds the given view model, gives it this
 * window so Save can close it, and copies the search box text into SearchStr on every change.
 */
using System.Windows.Controls;


namespace BrariTec.Client
{
    public partial class WVAManageAircraftPermissions : WindowBase
	{
        public WVAManageAircraftPermissions(VMVAManageAircraftPermissions vm)
        {
            InitializeComponent();
            DataContext = vm;

            vm.Window= this;
        }

        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            (this.DataContext as VMVAManageAircraftPermissions).SearchStr = SearchTextBox.Text;
        }
    }
}
