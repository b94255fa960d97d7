/*
 * Window for the unlock dialog. It hands itself to the view model so the commands can close it,
 * and sets DataContext before Init so bindings see the loader and the quotation.
 */
using System.Windows;

namespace BrariTec.Client
{
    public partial class WUnlockAdvancedManagementMode : Window
    {
        public WUnlockAdvancedManagementMode()
        {
            InitializeComponent();

            VMUnlockAdvancedManagementMode viewModel = new VMUnlockAdvancedManagementMode(this);
            DataContext = viewModel;
            viewModel.Init();
        }
    }
}
