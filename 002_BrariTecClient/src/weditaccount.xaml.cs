/*
 * Account-editing window that builds a VMEditAccount with a reference to itself. It copies each
 * password box edit into the view model, since PasswordBox.Password cannot be bound.
 */
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WEditAccount.xaml
    /// </summary>
    public partial class WEditAccount : WindowBase
    {
        #region Constructor
        public WEditAccount()
        {
            InitializeComponent();

            this.DataContext = new VMEditAccount(this);
        }
        #endregion

        #region PasswordBox EVENTS
        private void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            (this.DataContext as VMEditAccount).Password = passwordBox.Password;
        }
        /// <summary>
        /// The confirmation box feeds PasswordConfirmed separately, so the view model receives both
        /// entries.
        /// </summary>
        private void confirmPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            (this.DataContext as VMEditAccount).PasswordConfirmed = confirmPasswordBox.Password;
        }
        #endregion
    }
}
