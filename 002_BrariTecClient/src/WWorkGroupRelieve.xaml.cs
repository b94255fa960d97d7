/*
 * Relief dialog bound to a work group view model, which keeps it as RelieveWindow and closes it
 * after a successful relief.
 */
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for WWorkGroupRelieve.xaml
    /// </summary>
    public partial class WWorkGroupRelieve : Window
    {
        public WWorkGroupRelieve(VMDRWorkGroup vm)
        {
            InitializeComponent();
            vm.RelieveWindow = this;
            DataContext = vm;
        }
    }
}
