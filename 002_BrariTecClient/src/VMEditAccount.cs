/*
 * Loads the signed-in user's name and email into bindable properties and saves edits back. The
 * constructor wires SaveCommand, which captures the hosting window. It then starts LoadAsync
 * without awaiting it, so the fields fill in later on the UI thread. Saving checks the inputs,
 * awaits the update and then closes the window.
 */
using BrariTec.Api;
using System;
using System.Windows;

namespace BrariTec.Client
{
    public class VMEditAccount : BaseViewModel
    {
        private string _email;
        private string _firstName;
        private string _lastName;
        private string _password;
        private string _passwordConfirmed;

        public string Email
        {
            get { return _email; }
            set { _email = value; OnPropertyChanged("Email"); }
        }

        public string FirstName
        {
            get { return _firstName; }
            set { _firstName = value; OnPropertyChanged("FirstName"); }
        }

        public string LastName
        {
            get { return _lastName; }
            set { _lastName = value; OnPropertyChanged("LastName"); }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; OnPropertyChanged("Password"); }
        }

        public string PasswordConfirmed
        {
            get { return _passwordConfirmed; }
            set { _passwordConfirmed = value; OnPropertyChanged("PasswordConfirmed"); }
        }

        public BaseCommand SaveCommand { get; set; }

        public VMEditAccount(Window window )
        {
            this.SaveCommand = new BaseCommand(async () =>
            {
                // Both password fields must match, and the email and both names must be non-blank.
                // Otherwise the command does nothing and gives no feedback. The password is never
                // loaded, so when neither password field is touched both are null, compare equal,
                // and null is passed as the password.
                if (this.Password == this.PasswordConfirmed && !string.IsNullOrWhiteSpace(this.Email) && !string.IsNullOrWhiteSpace(this.FirstName) && !string.IsNullOrWhiteSpace(this.LastName))
                {
                    await AuthenticationBusiness.UpdateUserAsync(Email, Password, FirstName, LastName);
                    // The window closes only after the awaited update has completed.
                    window.Close();
                }
            });

            LoadAsync();
        }

        public async void LoadAsync()
        {
            // Only the three text fields are filled; the password fields keep whatever they hold.
            var userInfos = await AuthenticationBusiness.GetAccountInfosAsync();

            InvokeOnUIThread(() =>
            {
                FirstName = userInfos.FirstName;
                LastName = userInfos.LastName;
                Email = userInfos.Email;
            });
        }
    }
}
