/*
 * Code-behind for a production-line input badge; it only loads its XAML.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCProdLineInput : UserControl
    {
        public UCProdLineInput()
        {
            InitializeComponent();
        }
    }
}
