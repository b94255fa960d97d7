/*
 * Code-behind for the work order properties control, which only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCWorkOrderProperties : UserControl
    {
        public UCWorkOrderProperties()
        {
            InitializeComponent();
        }

    }
}
