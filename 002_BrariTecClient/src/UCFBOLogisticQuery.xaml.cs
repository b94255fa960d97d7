/*
 * Code-behind for a view defined in XAML that adds no logic of its own; the constructor only
 * builds the component tree from the markup.
 */
using BrariTec.Api;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Chart;
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFBOLogisticQuery.xaml
    /// </summary>
    public partial class UCFBOLogisticQuery : UserControl
    {
        public UCFBOLogisticQuery()
        {
            InitializeComponent();
        }
    }
}
