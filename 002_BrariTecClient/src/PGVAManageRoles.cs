/*
 * Page for managing roles, which binds its layout to the view model supplied by whoever creates
 * it.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGVAManageRoles : Page
    {
        public PGVAManageRoles(VMVAManageRoles vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
