/*
 * Page that displays a caller-supplied VMVAMember, set as data context once the XAML components
 * are loaded.
 */
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGVAMember.xaml
    /// </summary>
    public partial class PGVAMember : PGBase
    {
        #region Constructor
        public PGVAMember(VMVAMember vm)
        {
            InitializeComponent();

            this.DataContext = vm;
        }
        #endregion
    }
}
