/*
 * Code-behind that only loads the XAML layout; it holds no logic of its own.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFBOManageLogisticQueries.xaml
    /// </summary>
    public partial class UCFBOManageLogisticQueries : UserControl
    {
        public UCFBOManageLogisticQueries()
        {
            InitializeComponent();
        }
    }
}
