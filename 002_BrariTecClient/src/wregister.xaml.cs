/*
 * Registration window whose VMRegister receives this window. The change handlers copy both
 * password boxes into it because PasswordBox.Password is not bindable.
 */
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WRegister.xaml
    /// </summary>
    public partial class WRegister : WindowBase
    {
        public WRegister()
        {
            InitializeComponent();

            this.DataContext = new VMRegister(this);
        }

        #region PasswordBox EVENTS
        private void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            (this.DataContext as VMRegister).Password = passwordBox.Password;
        }
        /// <summary>
        /// The confirmation text goes to PasswordConfirmed and is kept apart from Password.
        /// </summary>
        private void confirmPasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            (this.DataContext as VMRegister).PasswordConfirmed = confirmPasswordBox.Password;
        }
        #endregion
    }
}
