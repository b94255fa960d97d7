/*
 * Code-behind for the simple output connector point control; the constructor only loads its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCConnectorPointOut : UserControl
    {
        public UCConnectorPointOut()
        {   
            InitializeComponent();
        }
    }
}
