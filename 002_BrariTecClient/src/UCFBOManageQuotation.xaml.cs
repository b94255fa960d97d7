using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFBOManageQuotation.xaml
    /// </summary>
    public partial class UCFBOManageQuotation : UserControl
    {
        /// <summary>
        /// Quotation screen; code-behind only initializes the XAML.
        /// </summary>
        public UCFBOManageQuotation()
        {
            InitializeComponent();
        }
    }
}
