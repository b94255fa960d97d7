using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFBOManageNoAccess.xaml
    /// </summary>
    public partial class UCFBOManageNoAccess : UserControl
    {
        /// <summary>
        /// Screen shown when the user may not manage this FBO.
        /// </summary>
        public UCFBOManageNoAccess()
        {
            InitializeComponent();
        }
    }
}
