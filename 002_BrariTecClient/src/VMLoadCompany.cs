/*
 * Drives the loading of a chosen company after login. LoadDataAsync checks the subscription and
 * server maintenance on a worker thread, may switch an Advanced company to Freelance mode, then
 * calls LoadCompany on the UI thread. LoadCompany starts its own worker task that restarts the
 * simulator link, sets the current company and world, logs in to the world server, fills the local
 * caches, updates extra packages and finally initialises the menu and opens the first page.
 * StatusMessage reports each stage. Cancel sets a volatile flag that LoadCompany checks between
 * stages and inside its final UI delegate, and failures route the user to the authentication page
 * or the lobby.
 */
using BrariTec.Api;
using BrariTec.Api.Auth;
using BrariTec.SharedBusiness;
using System;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Telerik.Windows.Controls;
using static BrariTec.Client.ExtraPackagesBusiness;

namespace BrariTec.Client
{
    public class VMLoadCompany : BaseViewModel
    {


        private String _statusMessage;
        public String StatusMessage
        {
            get { return _statusMessage; }
            set { _statusMessage = value; OnPropertyChanged("StatusMessage"); }
        }
        /// <summary>
        /// Set once in the constructor and never raised as a property change.
        /// </summary>
        public String TitleMessage { get; set; }


        private Company _company;
        /// <summary>
        /// True skips the world-server login and the last-connection-date update in LoadCompany.
        /// </summary>
        private bool _logAs = false;
        /// <summary>
        /// LoadDataAsync may also turn this on when the subscription has lapsed but freelance
        /// credits remain.
        /// </summary>
        private bool _switchToFreelance = false;

        /// <summary>
        /// Reassigned by every constructor call, so it refers to the most recently created
        /// instance.
        /// </summary>
        public static VMLoadCompany Current { get; private set; }

        /// <summary>
        /// Volatile because Cancel writes it on one thread while the LoadCompany task reads it on
        /// another.
        /// </summary>
        private volatile bool _cancelled;

        public void Cancel()
        {
            _cancelled = true;
            Trace.TraceInformation("****CANCELED*****");
        }
        public VMLoadCompany(Company company, bool logAs, bool switchToFreelance)
        {
            Current = this;

            this._logAs = logAs;
            this._company = company;
            this._switchToFreelance = switchToFreelance;
            TitleMessage = "Loading " + company.Name + "...";
        }

        public void LoadDataAsync()
        {
            Task.Run(() =>
            {
                try
                {
                    // A failed status call shows the server's error, logs out and returns to the
                    // authentication page without loading anything.
                    var subStatusResult = WSConf.AuthWSClient().GetSubscriptionStatus(new WSParams() { AccessParams = AuthenticationBusiness.GetAccessToken() });
                    if (!subStatusResult.IsSuccess)
                    {
                        Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                        {
                            MessageBox.Show(Application.Current.MainWindow, subStatusResult.Error?.Message, "BrariTec Company", MessageBoxButton.OK);
                            AuthenticationBusiness.Logout();
                            GlobalData.Instance.MainWindow.Frame.Navigate(new PGAuthentication());
                        });
                        return;
                    }
                    var subStatus = subStatusResult.Content;
                    // Blocks only when there is neither an active subscription nor any freelance
                    // credit. A Yes answer opens the subscription page before the logout, and both
                    // answers end at authentication.
                    if (!subStatus.SubscriptionActive && subStatus.FreelanceCredits <= 0)
                    {
                        Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                        {
                            if (MessageBox.Show(Application.Current.MainWindow, "Your subscription has expired. Go to Account Management ?", "Subscription expired", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                Navigation.NavigateToExtendSubscriptionWeb();
                            }
                            AuthenticationBusiness.Logout();
                            GlobalData.Instance.MainWindow.Frame.Navigate(new PGAuthentication());
                        });
                        return;
                    }
                    // Reaching here means the subscription is active or credits are above zero. So
                    // an Advanced company with credits but no active subscription is switched to
                    // Freelance, e.g. SubscriptionActive false and FreelanceCredits 3.
                    if (!_switchToFreelance
                        && _company.ManagementMode == ManagementMode.Advanced
                        && subStatus.FreelanceCredits > 0 && !subStatus.SubscriptionActive)
                    {
                        _switchToFreelance = true;
                    }

                    bool underMaintenance = false;
                    underMaintenance = WSConf.AuthWSClient().IsUnderMaintenance().Content;
                    // Under maintenance the process is killed inside the UI delegate once the
                    // message box is closed, so loading never continues.
                    if (underMaintenance)
                    {
                        Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                        {
                            StatusMessage = "Maintenance";
                            MessageBox.Show(Application.Current.MainWindow, "The server is under scheduled maintenance. It will come back soon.");
                            Process.GetCurrentProcess().Kill();
                        });
                        return;
                    }
                    StatusMessage = "Loading Company...";
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                    {


                        // LoadCompany is entered on the UI thread but does its own work in a
                        // separate Task.Run.
                        LoadCompany(_company);
                    });

                }
                catch (Exception ex)
                {
                    // Any exception from the checks above is logged and reported as a connection
                    // problem, then the user returns to the lobby.
                    App.LogException(ex);
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Cannot connect to BrariTec server. Please check your internet connection", "Network", MessageBoxButton.OK);
                        Navigation.NavigateToLobby();
                    });
                }

            });
            // Runs as soon as the task is queued, not after it finishes, so it does not wait for
            // the checks to complete.
            StatusMessage = "";
        }

        /// <summary>
        /// The order matters. The company and world must be set before logging in to the world
        /// server, and the caches must be filled before the menu and navigation are initialised.
        /// Any exception ends on the UI thread back in the lobby.
        /// </summary>
        public void LoadCompany(Company c)
        {
            // The async lambda lets the world-server login be awaited without blocking the UI
            // thread; everything outside the InvokeOnUIThread delegates runs on a worker thread.
            Task.Run(async () =>
            {
                try
                {
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                    {
                        // The simulator link is stopped, switched to the connector saved in
                        // LocalConf and restarted, all on the UI thread.
                        GlobalData.Instance.SimLinkManager.StopConnectToSim();
                        SimConnectorEnum selectedSimConnector = (SimConnectorEnum)LocalConf.Current.SimConnector;
                        GlobalData.Instance.SimLinkManager.SelectSimConnector(selectedSimConnector);
                        GlobalData.Instance.SimLinkManager.StartConnectToSim();
                    });
                    if (_switchToFreelance)
                    {
                        var result = SoapClient.UpdateCompanyManagementMode(AccessParams, c.Id, ManagementMode.Freelance);
                        // The local company's mode changes only when the call succeeds and the
                        // server returns true; otherwise it stays as loaded.
                        if (result.IsOk && result.Content)
                        {
                            c.ManagementMode = ManagementMode.Freelance;
                            App.UpdateTitle(CurrentCompany, GlobalData.Instance.CurrentWorld);
                        }
                    }
                    GlobalData.Instance.CurrentCompany = c;
                    var worlds = SoapClient.GetWorlds(AccessParams);
                    // First throws when no world has the company's WorldId, and the outer catch
                    // turns that into a return to the lobby.
                    GlobalData.Instance.CurrentWorld = worlds.First(w => w.Id == c.WorldId);
                    App.UpdateTitle(GlobalData.Instance.CurrentCompany, GlobalData.Instance.CurrentWorld);
                    StatusMessage = "Connecting to World Server...";

                    if (_logAs == false)
                    {

                        SharedBusiness.LoginResult result = await GlobalData.Instance.TCPWorld.Login(c.Id);

                        // Checked right after the await because Cancel may have been called while
                        // the login was pending.
                        if (_cancelled == true) return;

                        if (result.Logged == false)
                        {
                            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                            {
                                MessageBox.Show(result.Message);
                                Navigation.NavigateToLobby();
                            });
                            return;
                        }
                        // A missing pong only warns about TCP port 11000, and loading continues.
                        if (result.PongReceived == false)
                        {
                            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                            {
                                MessageBox.Show(Application.Current.MainWindow, "BrariTec servers send live updates to your system through TCP port 11000. These communication appears to be faulty.\r\n" +
                                                                            "Your antivirus, firewall or VPN may be preventing these updates to reach BrariTec client.\r\n\r\n" +
                                                                            "Adding a rule to allow TCP port 11000 on your system or temporarily deactivate your antivirus, firewall and VPN may solve the issue.", "Faulty communication");
                            });
                        }
                    }
                    var worldEventResult = GlobalData.Instance.SoapClient.GetCurrentWorldEvent(GlobalData.Instance.AccessParams, c.Id, GlobalData.Instance.CurrentWorld.Id);
                    // A failed lookup clears any world event VMNavigation already holds.
                    if (worldEventResult.IsOk)
                        VMNavigation.Instance.CurrentWorldEvent = worldEventResult.Content;
                    else
                        VMNavigation.Instance.CurrentWorldEvent = null;

                    if (_logAs == false)
                    {
                        GlobalData.Instance.SoapClient.SetCompanyLastConnectionDate(GlobalData.Instance.AccessParams, c.Id, ClientType.Wpf);
                    }

                    GlobalData.Instance.RefreshCompanyData();

                    if (_cancelled) return;

                    // Basecamps, airports and ownerships are loaded in this order, well before
                    // FBOs are attached at a later stage.
                    StatusMessage = "Checking Airports...";

                    LocalAirportsCache.Instance.LoadBasecamps();
                    LocalAirportsCache.Instance.LoadAirports();
                    LocalAirportsCache.Instance.LoadOwnerships();

                    StatusMessage = "Checking Employees...";
                    GlobalData.Instance.LoadEmployeesInUIThread();
                    StatusMessage = "Checking Aircraft...";
                    GlobalData.Instance.LoadGlobalAircrafts();

                    StatusMessage = "Checking FBOs...";
                    LocalAirportsCache.Instance.AttachMyFBOS();
                    VMNavigation.Instance.UpdateVA();
                    if (_cancelled) return;


                    StatusMessage = "Checking extra packages...";
                    try
                    {
                        // The progress handler is attached only around the update, so package
                        // downloads report through StatusMessage during this stage.
                        ExtraPackagesBusiness.DownloadProgressionChanged += ExtraPackagesBusiness_DownloadProgressionChanged;
                        ExtraPackagesBusiness.UpdatePackagesIfNeeded();
                        ExtraPackagesBusiness.DownloadProgressionChanged -= ExtraPackagesBusiness_DownloadProgressionChanged;
                    }
                    catch (Exception ex)
                    {
                        //If fail one time, never redo it
                        LocalConf.Current.AutomaticallyInstallMSFSAssets = false;
                        LocalConf.Current.Save(true);
                        App.LogException(ex);
                    }

                    IndustryBusiness.LoadMerchandiseTypesIfNeeded();

                    if (_cancelled) return;


                    if (_cancelled) return;

                    // A null People is raised as an exception so the catch below reports it and
                    // returns to the lobby.
                    if (GlobalData.Instance.People != null)
                    {

                        Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                        {
                            // Cancellation is rechecked inside the delegate because it may run
                            // after Cancel. The second check stops navigation even once the menu
                            // and company are initialised.
                            if (_cancelled) { return; }
                            VMAdvancedRadMenu.Instance.Update();
                            VMNavigation.Instance.InitCompany();
                            Trace.TraceInformation("Cancelled: " + _cancelled);
                            if (_cancelled) { return; }
                            VMNavigation.Instance.NavigateToFirstPage();
                        });
                    }
                    else
                    {
                        throw new Exception("Current Company Owner is invalid. CompanyId: " + c.Id);

                    }
                }
                catch (Exception ex)
                {
                    // Errors are handled on the UI thread through App.HandleException before going
                    // back to the lobby.
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate
                    {
                        App.HandleException(ex);
                        Navigation.NavigateToLobby();
                    });
                }
            });
        }

        private void ExtraPackagesBusiness_DownloadProgressionChanged(object sender, DownloadEventArgs e)
        {
            // Sizes use decimal megabytes: 2,500,000 bytes give 2.5, shown as "2.5" by the N1
            // format.
            var totalMB = e.TotalBytes / 1000.0 / 1000.0;
            var downloadedMB = e.DownloadedBytes / 1000.0 / 1000.0;
            // P0 multiplies Progress by 100 with no decimals, so 0.42 shows as 42 percent.
            StatusMessage = String.Format("Downloading {0} - {1:P0} ({2:N1} / {3:N1} MB)", e.Package.Name, e.Progress, downloadedMB, totalMB);
        }

        /// <summary>
        /// Removes the previous journal entry and then unsubscribes itself, so it acts on a single
        /// navigation only.
        /// </summary>
        private void NavigationService_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            GlobalData.Instance.MainWindow.Frame.NavigationService.RemoveBackEntry();
            GlobalData.Instance.MainWindow.Frame.NavigationService.Navigated -= NavigationService_Navigated;
        }
    }
}
