/*
 * Drives the login screen: it holds credentials and status for binding, restores and stores the
 * remembered email and password, and runs the login against the authentication service. The
 * constructor loads the email and remember flag from local settings and clears the current world
 * id. SetPasswordBox fills the password box from an encrypted file if one exists. Login runs on a
 * worker thread: it checks for maintenance, calls the service, and on success writes the access
 * parameters to disk, saves or removes the password file, then opens the lobby. On failure it
 * shows the error and clears the password.
 */
namespace BrariTec.Client;

using BrariTec.Api;
using BrariTec.Api.Auth;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Velopack;
using Telerik.Windows.Persistence;
using Telerik.Windows.Controls;

public class VMAuthentication : BaseViewModel
{
    private string _email;
    private string _password;
    private string _status;
    private SolidColorBrush _statusColor;
    private Visibility _showLoader;
    private Visibility _showLogin;
    private AccountInfos _accountInfos;
    private bool _rememberPassword;

    /// <summary>
    /// Every assignment, including the one in the constructor, writes the email to local settings
    /// and saves them.
    /// </summary>
    public string Email
    {
        get => _email;
        set
        {
            _email = value;
            LocalConf.Current.LoginEmail = _email;
            LocalConf.Current.Save();
            this.OnPropertyChanged(nameof(Email));
        }
    }

    public string Password
    {
        get => _password;
        set
        {
            _password = value;
            OnPropertyChanged(nameof(Password));
        }
    }

    public string Status
    {
        get => _status;
        set
        {
            _status = value;
            OnPropertyChanged(nameof(Status));
        }
    }

    public SolidColorBrush StatusColor
    {
        get => _statusColor;
        set
        {
            _statusColor = value;
            this.OnPropertyChanged(nameof(StatusColor));
        }
    }

    public Visibility ShowLoader
    {
        get => _showLoader;
        set
        {
            _showLoader = value;
            OnPropertyChanged(nameof(ShowLoader));
        }
    }
    public Visibility ShowLogin
    {
        get => _showLogin;
        set
        {
            _showLogin = value;
            OnPropertyChanged(nameof(ShowLogin));
        }
    }

    public AccountInfos AccountInfos
    {
        get => _accountInfos;
        set
        {
            _accountInfos = value;
            OnPropertyChanged(nameof(AccountInfos));
        }
    }

    public bool RememberPassword
    {
        get => _rememberPassword;
        set
        {
            _rememberPassword = value;
            OnPropertyChanged(nameof(RememberPassword));
        }
    }

    public string EmailPlaceHolder { get; set; }
    public string PasswordPlaceHolder { get; set; }
    public BaseCommand LoginCommand { get; set; }
    public BaseCommand LogoutCommand { get; set; }
    public BaseCommand SettingsCommand { get; set; }
    public BaseCommand RegisterCommand { get; set; }
    public BaseCommand RetrievePasswordCommand { get; set; }
    public string Message { get; set; }

    public VMAuthentication()
    {
        this.ShowLogin = Visibility.Visible;
        this.EmailPlaceHolder = "Email:";
        this.Email = LocalConf.Current.LoginEmail;
        this.RememberPassword = LocalConf.Current.LoginRememberPassword;
        this.PasswordPlaceHolder = "Password:";
        this.ShowLoader = Visibility.Collapsed;
        this.LoginCommand = new BaseCommand(this.Login);
        this.RegisterCommand = new BaseCommand(() => Process.Start("https://flightsim-portal.example/Account/Register"));
        this.LogoutCommand = new BaseCommand(() => { });
        this.RetrievePasswordCommand = new BaseCommand(() => Process.Start("https://flightsim-portal.example/Account/ForgetPassword"));

        // Each time the login screen is built, the stored world selection is reset, so no previous
        // world carries over into the new session.
        LocalConf.Current.CurrentWorldId = Guid.Empty;
        LocalConf.Current.Save();
    }

    /// <summary>
    /// The PasswordBox is passed in and set directly, so the stored password is shown in the view's
    /// control.
    /// </summary>
    public void SetPasswordBox(PasswordBox pwdBox)
    {
        try
        {
            // With no password file, the password box is left as it is.
            if (File.Exists(FilesBusiness.PwdFile))
            {
                var enryptedPwd = File.ReadAllText(FilesBusiness.PwdFile);
                this.Password = Cryptography.Decrypt(enryptedPwd, "<encryption-key>");
                pwdBox.Password = this.Password;
            }
        }
        catch (Exception ex)
        {
            // Any read or decrypt failure deletes the password file, so the next launch does not
            // try the same file again.
            App.LogException(ex);

            if (File.Exists(FilesBusiness.PwdFile))
            {
                File.Delete(FilesBusiness.PwdFile);
            }
        }
    }

    /// <summary>
    /// Every property setter calls this override, so it sees each property change.
    /// </summary>
    protected override void OnPropertyChanged(string propertyName)
    {
        base.OnPropertyChanged(propertyName);
        // Only RememberPassword is saved here; Email saves itself in its own setter.
        if (propertyName == "RememberPassword")
        {
            LocalConf.Current.LoginRememberPassword = this.RememberPassword;
            LocalConf.Current.Save();
        }
    }

    /// <summary>
    /// The loader and status are set on the caller's thread before the worker starts, so the UI
    /// shows progress at once.
    /// </summary>
    public void Login()
    {
        ShowLoader = Visibility.Visible;
        this.Status = "Loading";
        this.StatusColor = Brushes.SlateGray;

        // Everything in this delegate runs off the UI thread, which is why message boxes and
        // navigation go through InvokeOnUIThread.
        var logIn = new ThreadCatch(() =>
        {
            var client = WSConf.AuthWSClient();
            LoginResult loginResult = null;
            try
            {
                // If the maintenance check throws, its message is shown and the process is killed,
                // so login is never tried.
                AuthenticationBusiness.EnsureServerUnderMaintenance();
            }
            catch (Exception e)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, e.Message);
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                });
                return;
            }

            try
            {
                // Any exception from the login call is treated as the server being unreachable and
                // also ends the process.
                loginResult = client.Login(new LoginParams()
                {
                    AccessParams = new AccessParams()
                    {
                        BrariTecParams = new BrariTecParams()
                        {
                            Email = this.Email,
                            Password = this.Password
                        },
                        OAuth2Service = OAuth2Service.BrariTec
                    },
                    DirectoryId = AuthenticationBusiness.DirectoryId
                });
            }
            catch (Exception)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, $"Server unreachable, check maintenance status on our Discord (https://discord.com/invite/EXAMPLE)");
                    System.Diagnostics.Process.GetCurrentProcess().Kill();
                });
                return;
            }


            // The kill paths above return early, so this point is reached only when the call
            // produced a result.
            if (loginResult.IsSuccess)
            {
                // The returned access parameters are stored as JSON in the token file before the
                // password file is handled.
                File.WriteAllText(FilesBusiness.AccessTokenFile, JsonConvert.SerializeObject(loginResult.AccessParams));

                // The password is written to disk only when the remember option is set; otherwise
                // any earlier saved copy is deleted.
                if (this.RememberPassword)
                {
                    var encryptedPwd = Cryptography.Encrypt(this.Password, "<encryption-key>");
                    File.WriteAllText(FilesBusiness.PwdFile, encryptedPwd);
                }
                else
                {
                    if (File.Exists(FilesBusiness.PwdFile))
                    {
                        File.Delete(FilesBusiness.PwdFile);
                    }
                }

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.LaunchApp();
                });
            }
            else
            {
                // On failure these properties are set from the worker thread; only the message box
                // is marshalled to the UI thread.
                this.Password = null;
                this.Status = loginResult.Error.Message;
                this.StatusColor = Brushes.Red;

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(this.Status, "Authentication");
                });
            }

            // The loader is hidden after both success and failure, but not on the kill paths,
            // which return before this.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                ShowLoader = Visibility.Collapsed;
            });
        });
        logIn.Start();
    }

    /// <summary>
    /// The argument passed to the lobby navigation is always true on this path.
    /// </summary>
    private void LaunchApp()
    {
        Navigation.NavigateToLobby(true);
    }
}
