/*
 * Backs a password-reset window. The user types an email, and ForgetPasswordCommand checks it
 * loosely and sends the reset request on a background ThreadCatch. The observable Status,
 * ShowLoader and ShowOKButton properties report progress, and once a result or error is shown,
 * OKCommand closes the window passed to the constructor.
 */
using System;
using System.Windows;

namespace BrariTec.Client
{
    public class VMForgetPassword : BaseViewModel
    {
        private bool _showLoader;
        public bool ShowLoader
        {
            get { return this._showLoader; }
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }

        private bool _showOKButton;
        public bool ShowOKButton
        {
            get { return this._showOKButton; }
            set
            {
                _showOKButton = value;
                OnPropertyChanged("ShowOKButton");
            }
        }

        private string _status;
        public string Status
        {
            get { return this._status; }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        private string _email;
        public string Email
        {
            get { return this._email; }
            set
            {
                _email = value;
                OnPropertyChanged("Email");
            }
        }

        public BaseCommand ForgetPasswordCommand { get; set; }
        public BaseCommand OKCommand { get; set; }
        /// <summary>
        /// The window is captured by OKCommand so the view model can close its own dialog.
        /// </summary>
        public VMForgetPassword(Window w)
        {
            this.Email = "";
            Status = "";
            ShowLoader = false;
            ShowOKButton = false;

            this.OKCommand = new BaseCommand(() =>
            {
                w.Close();
            });

            this.ForgetPasswordCommand = new BaseCommand(() =>
            {
                // Loose check only: non-blank, contains @, and longer than 3 characters; "a@b" has
                // length 3 and is rejected, while "a@bc" passes.
                if (!string.IsNullOrWhiteSpace(Email) && Email.Contains("@") && Email.Length > 3)
                {
                    // The loader shows and the OK button hides before the thread starts, so
                    // progress is visible while the call is outstanding.
                    ShowLoader = true;
                    ShowOKButton = false;
                    ThreadCatch t = new ThreadCatch(() =>
                    {
                        try
                        {
                            // Runs off the UI thread, so the setters below raise their change
                            // notifications from this background thread.
                            WSConf.AuthWSClient().ForgetPassword(new Api.Auth.ForgetPasswordParams
                            {
                                DirectoryId = AuthenticationBusiness.DirectoryId,
                                Email = Email
                            });
                            // Email is read again at this point, so the message uses the field's
                            // current value.
                            Status = "An email has been sent to " + Email + " to reset your password";
                            ShowLoader = false;
                            ShowOKButton = true;
                        }
                        catch (Exception ex)
                        {
                            // On failure the message is shown, the loader is hidden and the
                            // OK button is shown.
                            Status = ex.Message;
                            ShowLoader = false;
                            ShowOKButton = true;
                        }
                    });
                    // The command returns right after starting the thread; the result arrives
                    // later through the properties.
                    t.Start();
                }
                else
                {
                    // Invalid input sets only the status text; the loader and OK button keep their
                    // current state.
                    Status = "Please fill your email";
                }         
            });
        }
    }
}
