/*
 * Code-behind for the full machine view; the constructor only builds the component tree declared
 * in XAML.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCMachine : UserControl
    {
        public UCMachine()
        {
            InitializeComponent();
        }
    }
}
