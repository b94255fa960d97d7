/*
 * Code-behind that only loads this user control's XAML markup.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCWorkOrderLegPanelPayloads : UserControl
    {
        public UCWorkOrderLegPanelPayloads()
        {
            InitializeComponent();
        }
    }
}
