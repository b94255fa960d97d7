/*
 * Code-behind for the simple input connector point control; the constructor only loads its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCConnectorPointIn : UserControl
    {
        public UCConnectorPointIn()
        {  
            InitializeComponent();
        }
    }
}
