/*
 * Code-behind for the work order status icon control; it only loads the control's XAML layout.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaktionslogik für UCWorkOrderStatusIcon.xaml
    /// </summary>
    public partial class UCWorkOrderStatusIcon : UserControl
    {
        public UCWorkOrderStatusIcon()
        {
            InitializeComponent();
        }
    }
}
