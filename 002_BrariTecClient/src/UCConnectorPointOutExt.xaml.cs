/*
 * Code-behind for the extended output connector point control; the constructor only loads its XAML
 * layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCConnectorPointOutExt : UserControl
    {
        public UCConnectorPointOutExt()
        {
            InitializeComponent();
        }
    }
}
