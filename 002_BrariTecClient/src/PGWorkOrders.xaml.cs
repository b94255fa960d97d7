/*
 * Page code-behind where InitializeComponent builds the XAML tree first, then the supplied
 * VMWorkOrders becomes the DataContext that all its bindings read from.
 */
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGWorkOrders.xaml
    /// </summary>
    public partial class PGWorkOrders : PGBase
    {
        #region Constructors

        public PGWorkOrders(VMWorkOrders vm)
        {
            InitializeComponent();
            DataContext = vm;
        }

        #endregion

    }
}
