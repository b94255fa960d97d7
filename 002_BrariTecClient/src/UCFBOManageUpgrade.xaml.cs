using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFBOManageUpgrade.xaml
    /// </summary>
    public partial class UCFBOManageUpgrade : UserControl
    {
        /// <summary>
        /// Upgrade screen; no logic beyond XAML initialization.
        /// </summary>
        public UCFBOManageUpgrade()
        {
            InitializeComponent();
        }
    }
}
