/*
 * Page that creates its own VMAuthentication as data context, hands it the password box, and
 * forwards each password edit into the view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour PGAuthentication.xaml
    /// </summary>
    public partial class PGAuthentication : PGBase
    {
        public PGAuthentication()
        {
            InitializeComponent();

            this.DataContext = new VMAuthentication();
            (this.DataContext as VMAuthentication).SetPasswordBox(passwordBox);
        }

        #region PasswordBox
        /// <summary>
        /// PasswordBox.Password is not a dependency property, so each change is copied into the
        /// view model by hand.
        /// </summary>
        private void passwordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            (this.DataContext as VMAuthentication).Password = passwordBox.Password;
        }
        #endregion
    }
}
