using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFBOManageFuelOrder.xaml
    /// </summary>
    public partial class UCFBOManageFuelOrder : UserControl
    {
        /// <summary>
        /// Fuel order screen; all logic lives in XAML and its view model.
        /// </summary>
        public UCFBOManageFuelOrder()
        {
            InitializeComponent();
        }
    }
}
