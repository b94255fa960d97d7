using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGFriends.xaml
    /// </summary>
    public partial class PGFriends : PGBase
    {
        /// <summary>
        /// Inherits PGBase, so all three grids get layout persistence.
        /// </summary>
        public PGFriends(VMFriends vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
