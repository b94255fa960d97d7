/*
 * Page that displays a caller-supplied VMVAMembers, set as data context once the XAML components
 * are loaded.
 */
using Telerik.Windows.Controls.GridView;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGVAMembers.xaml
    /// </summary>
    public partial class PGVAMembers : PGBase
    {
        #region Constructor
        public PGVAMembers(VMVAMembers vm)
        {
            InitializeComponent();

            this.DataContext = vm;
        }
        #endregion
    }
}
