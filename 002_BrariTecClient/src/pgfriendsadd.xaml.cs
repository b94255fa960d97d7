/*
 * Binds the add-friend page to the given view model; as a plain Page it skips PGBase refresh and
 * layout handling.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGFriendsAdd.xaml
    /// </summary>
    public partial class PGFriendsAdd : Page
    {
        public PGFriendsAdd(VMFriendsAdd vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
