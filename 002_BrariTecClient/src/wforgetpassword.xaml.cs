/*
 * Forgotten-password window that loads its XAML and uses a VMForgetPassword, given this window, as
 * its data context.
 */
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WForgetPassword.xaml
    /// </summary>
    public partial class WForgetPassword : WindowBase
    {
        public WForgetPassword()
        {
            InitializeComponent();

            this.DataContext = new VMForgetPassword(this);
        }
    }
}
