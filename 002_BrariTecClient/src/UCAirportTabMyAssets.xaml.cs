/*
 * Code-behind limited to InitializeComponent, which creates the control's elements from its XAML
 * definition.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    public partial class UCAirportTabMyAssets : UserControl
    {
        public UCAirportTabMyAssets()
        {
            InitializeComponent();
        }
    }
}
