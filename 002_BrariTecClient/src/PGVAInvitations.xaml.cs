/*
 * Unlike the PGBase pages, this derives from WPF Page; it loads its XAML, then sets the given
 * VMVAInvitations as DataContext.
 */
using Telerik.Windows.Controls;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGVAInvitations.xaml
    /// </summary>
    public partial class PGVAInvitations : Page
    {
        public PGVAInvitations(VMVAInvitations vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
