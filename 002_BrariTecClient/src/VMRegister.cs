/*
 * Backs a registration window. Bound string properties collect the email, names, passwords and
 * activation key, and each setter raises a change notification so the view refreshes.
 * RegisterCommand validates the input and then awaits AuthenticationBusiness.RegisterAsync.
 * ShowLoader stays on for the whole attempt. Validation and server errors appear in message boxes
 * owned by the window given to the constructor, and that window closes only when registration
 * completes without throwing.
 */
using System;
using System.Windows;

namespace BrariTec.Client
{
    public class VMRegister : BaseViewModel
    {
        #region ViewModel Properties ...
        /// <summary>
        /// All fields start null and stay null until the view writes them, so the checks in
        /// RegisterCommand must cope with null as well as blank text.
        /// </summary>
        string _email, _firstName, _lastName, _password, _passwordConfirmed, _activationKey;
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                OnPropertyChanged("Email");
            }
        }
        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
                OnPropertyChanged("FirstName");
            }
        }
        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                _lastName = value;
                OnPropertyChanged("LastName");
            }
        }
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                _password = value;
                OnPropertyChanged("Password");
            }
        }
        public string PasswordConfirmed
        {
            get
            {
                return _passwordConfirmed;
            }
            set
            {
                _passwordConfirmed = value;
                OnPropertyChanged("PasswordConfirmed");
            }
        }
        public string ActivationKey
        {
            get
            {
                return _activationKey;
            }
            set
            {
                _activationKey = value;
                OnPropertyChanged("ActivationKey");
            }
        }
        bool _showLoader;
        public bool ShowLoader
        {
            get
            {
                return _showLoader;
            }
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }
        #endregion
        public BaseCommand RegisterCommand { get; set; }

        /// <summary>
        /// The window is captured by the command lambda. It owns every message box and is closed
        /// after a successful registration.
        /// </summary>
        public VMRegister(Window window)
        {           
            RegisterCommand = new BaseCommand(async () =>
            {
                ShowLoader = true;
                try
                {
                    // The match is checked before emptiness. Two null passwords compare equal, so
                    // they pass here and are then rejected below as "All fields are required".
                    if (Password == PasswordConfirmed)
                    {
                        // LastName and ActivationKey are not checked, so they can reach
                        // RegisterAsync as null or blank.
                        if (!string.IsNullOrWhiteSpace(Password) &&
                            !string.IsNullOrWhiteSpace(Email) &&
                            !string.IsNullOrWhiteSpace(FirstName))
                        {
                            await AuthenticationBusiness.RegisterAsync(Email, Password, FirstName, LastName, ActivationKey);
                            // Reached only if RegisterAsync returns without throwing. On failure
                            // control jumps to the catch and the window stays open for another
                            // try.
                            window.Close();
                        }
                        else
                        {
                            MessageBox.Show(window, "All fields are required", "Register", MessageBoxButton.OK);                            
                        }
                    }
                    else
                    {
                        MessageBox.Show(window, "Password does not match the confirm password.", "Register", MessageBoxButton.OK);                        
                    }
                }
                catch (Exception ex)
                {
                    // The server or network exception text is appended directly to the fixed
                    // prefix.
                    MessageBox.Show(window, "An error occured "+ex.Message, "Register", MessageBoxButton.OK);
                }
                // Placed after the try/catch so the loader is cleared on the success, validation
                // and exception paths alike.
                ShowLoader = false;
            });
        }
    }
}
