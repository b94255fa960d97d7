/*
 * Binds a new VMTabCompanyMode as data context and toggles its InverseColors flag as the mouse
 * enters or leaves a color button.
 */
using System.Windows.Input;

namespace BrariTec.Client
{
    public partial class UCTabCompanyMode
    {
        public UCTabCompanyMode()
        {
            InitializeComponent();

            DataContext = new VMTabCompanyMode();
        }

        private void UCColorButton_MouseEnter(object sender, MouseEventArgs e)
        {
            VMTabCompanyMode vm = DataContext as VMTabCompanyMode;
            // The view model sets this flag while a mode switch is pending, so hovering cannot
            // undo the colors it is holding.
            if (vm.DisableInverseColorsOnMouse)
                return;

            vm.InverseColors = true;
        }

        private void UCColorButton_MouseLeave(object sender, MouseEventArgs e)
        {
            VMTabCompanyMode vm = DataContext as VMTabCompanyMode;
            if (vm.DisableInverseColorsOnMouse)
                return;

            vm.InverseColors = false;
        }
    }
}
