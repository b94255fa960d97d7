/*
 * Code-behind for the extended input connector point control; the constructor only loads its XAML
 * layout.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCConnectorPointInExt : UserControl
    {
        public UCConnectorPointInExt()
        {
            InitializeComponent();
        }
    }
}
