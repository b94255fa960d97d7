/*
 * Hosts the confirmation dialog and connects it to its view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WXmasValidation.xaml
    /// </summary>
    public partial class WXmasValidation : Window
    {
        public WXmasValidation(VMXmasValidation vm)
        {
            InitializeComponent();
            // The view model needs this reference before any command runs, because its commands
            // set DialogResult and close this window.
            vm.Window = this;
            this.DataContext = vm;
        }



    }
}
