/*
 * Drives the lobby screen: Load runs on a worker thread, first doing maintenance, client-version
 * and 64-bit OS checks whose failure shows the message and kills the process, then loading
 * airports, places, subscription status, worlds, the sim connector setting and cargo types, where
 * a failure offers a retry or a return to login. The subscription step fills the status texts and
 * colors and works out the pass-only flag, which each VMWorld receives when built and again on
 * later refreshes. VMWorld turns one WorldData into a lobby card and, on entry, stores the chosen
 * world in LocalConf and GlobalData before navigating to load the company or VA.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMLobby : BaseViewModel
    {
        public bool ShowLoader { get { return _showLoader; } set { _showLoader = value; OnPropertyChanged("ShowLoader"); } }
        private bool _showLoader;

        public string LoadingMessage { get { return _loadingMessage; } set { _loadingMessage = value; OnPropertyChanged("LoadingMessage"); } }
        private string _loadingMessage;

        public string FullSubscriptionStatus { get { return _fullSubscriptionStatus; } set { _fullSubscriptionStatus = value; OnPropertyChanged("FullSubscriptionStatus"); } }
        private string _fullSubscriptionStatus;

        public string FullSubscriptionStatusColor { get { return _fullSubscriptionStatusColor; } set { _fullSubscriptionStatusColor = value; OnPropertyChanged("FullSubscriptionStatusColor"); } }
        private string _fullSubscriptionStatusColor;

        public string Freelance24HPassStatus { get { return _freelance24HPassStatus; } set { _freelance24HPassStatus = value; OnPropertyChanged("Freelance24HPassStatus"); } }
        private string _freelance24HPassStatus;

        public string Freelance24HPassStatusColor { get { return _freelance24HPassStatusColor; } set { _freelance24HPassStatusColor = value; OnPropertyChanged("Freelance24HPassStatusColor"); } }
        private string _freelance24HPassStatusColor;

        public string AccountName { get { return _accountName; } set { _accountName = value; OnPropertyChanged("AccountName"); } }
        private string _accountName;

        public string NextScheduledMaintenanceDisplay { get { return _nextScheduledMaintenanceDisplay; } set { _nextScheduledMaintenanceDisplay = value; OnPropertyChanged("NextScheduledMaintenanceDisplay"); } }
        private string _nextScheduledMaintenanceDisplay;

        public bool CanStartFreeTrial { get { return _canStartFreeTrial; } set { _canStartFreeTrial = value; OnPropertyChanged("CanStartFreeTrial"); } }
        private bool _canStartFreeTrial;

        public bool CanExtendSubscription { get { return _canExtendSubscription; } set { _canExtendSubscription = value; OnPropertyChanged("CanExtendSubscription"); } }
        private bool _canExtendSubscription;

        /// <summary>
        /// Bound to the UI and only changed on the UI thread; the worker builds the cards in
        /// _vmworlds first.
        /// </summary>
        public ObservableRangeCollection<VMWorld> Worlds { get; set; }

        public BaseCommand SignOutCommand { get; set; }

        public BaseCommand StartFreeTrialCommand { get; set; }

        public BaseCommand ExtendSubscriptionCommand { get; set; }

        public BaseCommand RefreshSubStatusCommand { get; set; }

        public VMNews VMDevUpdates { get; set; }

        public VMNews VMNews { get; set; }

        /// <summary>
        /// Worker-side list of cards, kept so LoadVA and later status refreshes can reach the same
        /// VMWorld objects the UI shows; null until the first world load.
        /// </summary>
        private List<VMWorld> _vmworlds;

        private bool _inited;

        private bool _isFirstLoad;

        /// <summary>
        /// True when the user only holds 24-hour Freelance Passes and has no full subscription.
        /// Passed to every VMWorld so entering a world can ask for the switch to Freelance Career.
        /// </summary>
        private bool _freelance24HPassOnly;

        public VMLobby(bool isFirstLoad)
        {
            _isFirstLoad = isFirstLoad;
            this.Worlds = new ObservableRangeCollection<VMWorld>();
            this.VMNews = new VMNews();
            this.SignOutCommand = new BaseCommand(CMDSignOut);
            this.StartFreeTrialCommand = new BaseCommand(CMDStartFreeTrial);
            this.ExtendSubscriptionCommand = new BaseCommand(CMDExtendSubscription);
            this.RefreshSubStatusCommand = new BaseCommand(CMDRefreshSubStatus);
        }

        public void Load()
        {
            // Set before the worker starts so the loader is up while every step below runs; each
            // step then replaces LoadingMessage with its own text.
            this.ShowLoader = true;            
            App.UpdateTitle();
            var th = new ThreadCatch(() =>
            {                          
                this.LoadingMessage = "Checking connection with BrariTec World...";
                try
                {
                    // Checks in this first block are fatal: any exception is logged, shown and
                    // ends the process, with no retry.
                    AuthenticationBusiness.EnsureServerUnderMaintenance();
                    EnsureClientVersion();
                    EnsureOSVersion();
                    
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, ex.Message);
                        Process.GetCurrentProcess().Kill();
                    });
                }

                try
                {
                    // Order matters: GetUserInfosAndSubStatus sets the pass-only flag and computes
                    // the admin state before GetWorldsAndCompanies creates the VMWorld cards,
                    // which read both in their constructors.
                    CheckAirportsVersion();
                    CheckPOIsVersion();                    
                    GetUserInfosAndSubStatus();
                    GetWorldsAndCompanies();
                    FixSelectedSimConnectorIfNeeded();
                    LoadCargoAndCharterTypes();                                        
                    LocalConf.Current.UpdateVersion();

                    // In the VA executable the stored world is entered directly and the loader is
                    // not cleared here; otherwise the lobby becomes usable.
                    if (App.VA_EXE)
                    {
                        LoadVA();
                    }
                    else
                    {
                        this.ShowLoader = false;
                        // Light-Up Christmas: once the loader has finished, show the event
                        // window over the lobby if an event is running.
                        ShowLightUpChristmasIfRunning();
                    }

                    _inited = true;

                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        // Yes calls Load again, which starts a new worker and reruns every step,
                        // the fatal checks included; No signs out and returns to login.
                        if (MessageBox.Show(Application.Current.MainWindow, "Cannot connect to BrariTec server.\nPlease check your internet connection.\nRetry ?", "Network", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Load();
                        }
                        else
                        {
                            AuthenticationBusiness.Logout();
                            Navigation.NavigateToLogin();
                        }
                    });
                }

                try
                {
                    // In its own try so old files are cleared whether the loading block above
                    // succeeded or failed, and a cleanup error never reaches the user.
                    FilesBusiness.ClearOldFiles();
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                }
            });
            th.Start();
        }

        /// <summary>Session-scope guard so the popup auto-shows at most once per launch.</summary>
        private static bool _lightUpChristmasShown;

        /// <summary>
        /// Light-Up Christmas launch flow. Queries the server for an active event and, if one
        /// is running and the pilot hasn't opted out of the auto-popup, opens the event window.
        /// A failure here is logged and never blocks the lobby.
        /// </summary>
        private void ShowLightUpChristmasIfRunning()
        {
            if (_lightUpChristmasShown) return;
            // Set before the server query, so one call per process uses up the popup even when the
            // query fails or no event runs; a retried Load does not ask again.
            _lightUpChristmasShown = true;

            try
            {
                var state = SoapClient.ChristmasAirliftGetState();
                // Leaves unless the state exists, its status is "running" and it carries an end
                // time.
                if (state == null || state.Status != "running" || !state.EndsOn.HasValue) return;

                // Publish the end time as UTC for the countdown clock.
                var endsUtc = state.EndsOn.Value.Kind == DateTimeKind.Local
                    ? state.EndsOn.Value.ToUniversalTime()
                    : state.EndsOn.Value;
                // Local times are converted to UTC; Utc and Unspecified values are used unchanged.
                // The end time is published before the opt-out check, so it is set even when the
                // popup stays hidden.
                WLightUpChristmas.EndsOnUtc = endsUtc;
                if (LocalConf.Current.LightUpChristmasPopupHidden) return;

                // The window is opened on the UI dispatcher.
                Application.Current.Dispatcher.BeginInvoke(
                    (Action)(() => Navigation.NavigateToLightUpChristmasWindow(endsUtc, false, 0)));
            }
            catch (Exception ex)
            {
                // Failures are only logged.
                App.LogException(ex);
            }
        }

        private void EnsureOSVersion()
        {
            if (System.Environment.Is64BitOperatingSystem == false) {
                // Thrown inside Load's first block, so a 32-bit OS ends the process after showing
                // this text.
                throw new Exception("64 bit OS required to start this version of BrariTec Client.");
            }
        }

        private void EnsureClientVersion()
        {
            string clientVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();

            var result = GlobalData.Instance.SoapClient.CheckVersionVPK(clientVersion, true);

            if (result.IsOk == false)
            {
                throw new Exception(result.Message);
            }
        }

        private void LoadCargoAndCharterTypes()
        {
            LoadingMessage = "Loading Cargos and PAX...";
            MissionsBusiness.LoadCargoAndCharterTypes();
        }

        private void CheckAirportsVersion()
        {
            LoadingMessage = "Checking Airports...";

            // The message is chosen before loading to say what kind of work follows; first-time
            // initialization is tested before the update check, so a first run never shows the
            // update text.
            if (LocalAirportsCache.Instance.IsFirstTimeLoadAirports())
            {
                LoadingMessage = "First Airports Database initialization.\nPlease wait...";
            }
            else if (LocalAirportsCache.Instance.NeedsUpdate())
            {
                LoadingMessage = "Airports Database update.\nPlease wait...";
            }
            else
            {
                LoadingMessage = "Loading Airports...";
            }

            // After loading, the text returned by LoadSystemAirports replaces the one chosen
            // above.
            var loadingMessage = LocalAirportsCache.Instance.LoadSystemAirports(false);
            LocalAirportsCache.Instance.LoadAirports();
            VMMetars.Instance.Reload(true, null);
            LoadingMessage = loadingMessage;

            // Pauses the worker 300 ms before the next step overwrites LoadingMessage.
            System.Threading.Thread.Sleep(300);
        }

        private void CheckPOIsVersion()
        {
            LoadingMessage = "Checking Places...";
            LocalPOIsCache.LoadPOIs();
        }

        private void GetUserInfosAndSubStatus()
        {
            // Called from Load, from the refresh command and after starting a free trial, so it
            // resets and recomputes everything it displays each time.
            LoadingMessage = "Checking subscription status...";

            var result = WSConf.AuthWSClient().GetSubscriptionStatus(new BrariTec.Api.Auth.WSParams()
            {
                AccessParams = AuthenticationBusiness.GetAccessToken()
            });
            // On an unsuccessful result every field keeps its previous value, and the admin state
            // and account name below are not updated either.
            if (result.IsSuccess == false)
                return;

            var subStatus = result.Content;
            CanStartFreeTrial = subStatus.CanStartFreeTrial;
            // Cleared first so a refresh never keeps an earlier "extend" option or status text;
            // the color is not reset and is only meaningful while a status is set.
            CanExtendSubscription = false;
            FullSubscriptionStatus = null;
            if (subStatus.SubscriptionActive)
            {
                if (subStatus.EndDate != null)
                {
                    // Example: an end date five days away with the PayPal subscription not
                    // canceled gives the "expires soon" text and enables extending; the same date
                    // on a canceled subscription, or one ten days away, gives "Active until".
                    var remainingDays = subStatus.EndDate.Value - DateTime.UtcNow;
                    var endDateStr = subStatus.EndDate.Value.ToShortDateString();
                    if (subStatus.PaypalSubStatus != BrariTec.Api.Auth.PaypalSubStatus.Canceled && remainingDays.TotalDays < 7)
                    {
                        FullSubscriptionStatus = "Full Subscription — Expires soon (" + endDateStr + "). Renew now to keep flying!";
                        FullSubscriptionStatusColor = "#fd7e14";
                        CanExtendSubscription = true;
                    }
                    else
                    {
                        FullSubscriptionStatus = "Full Subscription — Active until " + endDateStr;
                        FullSubscriptionStatusColor = "#28a745";
                    }
                }
                else
                {
                    FullSubscriptionStatus = "Full Subscription — Active";
                    FullSubscriptionStatusColor = "#28a745";
                }
            }
            else
            {
                // An inactive subscription gets a status only when both the end date and the trial
                // start date exist; if either is missing the status stays null. A trial start
                // already past shows a trial is available, a future one shows its date and enables
                // extending.
                if (subStatus.EndDate != null && subStatus.FreeTrialStartDate != null)
                {
                    if (subStatus.FreeTrialStartDate < DateTime.UtcNow)
                    {
                        FullSubscriptionStatus = "Full Subscription expired — a new free trial is available.";
                        FullSubscriptionStatusColor = "#fd7e14";
                    }
                    else
                    {
                        FullSubscriptionStatus = $"Full Subscription expired — free trial available on {subStatus.FreeTrialStartDate:d}.";
                        FullSubscriptionStatusColor = "#dc3545";
                        CanExtendSubscription = true;
                    }
                }
            }
            // 24 hour Freelance passes: shown separately from the main subscription status.
            _freelance24HPassOnly = subStatus.FreelanceCredits > 0 && !subStatus.SubscriptionActive;
            // Push the pass-only state to already-created world cards so the "Switch to
            // Freelance" prompt re-evaluates if the subscription status changes after the
            // cards are built.
            if (_vmworlds != null)
            {
                // On the first Load this loop does not run, since the cards are built afterwards
                // and get the flag through their constructor; on refreshes it updates existing
                // cards.
                foreach (var world in _vmworlds)
                {
                    world.UpdateFreelance24HPassOnly(_freelance24HPassOnly);
                }
            }
            if (subStatus.FreelanceCredits > 0)
            {
                // Example: 1 credit reads "1 pass available", 2 read "2 passes available".
                string passCountLabel = subStatus.FreelanceCredits == 1 ? "pass" : "passes";
                string sessionLabel = "";
                // The session label and its color apply only while the session end lies in the
                // future; an expired or missing end gives the plain count in the other color.
                if (subStatus.FreelanceCreditCurrentSessionEnd.HasValue
                    && subStatus.FreelanceCreditCurrentSessionEnd.Value > DateTime.UtcNow)
                {
                    sessionLabel = $" — Session active until {subStatus.FreelanceCreditCurrentSessionEnd.Value:MMM d, HH:mm} UTC";
                    Freelance24HPassStatusColor = "#28a745";
                }
                else
                {
                    Freelance24HPassStatusColor = "#17a2b8";
                }
                Freelance24HPassStatus = $"24-Hour Freelance Pass — {subStatus.FreelanceCredits} {passCountLabel} available{sessionLabel}";
            }
            else
            {
                Freelance24HPassStatus = null;
            }
            
            var maint = SoapClient.GetNextScheduledMaintenance(AccessParams).Content;
            // With no maintenance scheduled the previous display text is kept.
            if (maint != null)
            {
                var date = maint.MaintenanceDate;
                NextScheduledMaintenanceDisplay = "Next scheduled maintenance: " + date.ToShortDateString() + " " + date.ToShortTimeString();
            }
               
            try
            {
                // Only a failure here is caught locally and signs the user out; exceptions from
                // the calls above go back to the caller.
                var infos = AuthenticationBusiness.GetAccountInfos();
                this.AccountName = infos.FirstName;

                // Must run before the world cards are built, since VMWorld reads
                // GlobalData.IsAdmin to set CanLogAs.
                GlobalData.ComputeIsAdmin(infos.UserId);
            }
            catch (Exception)
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    AuthenticationBusiness.Logout();
                    Navigation.NavigateToLogin();
                });
            }
        }

        private void GetWorldsAndCompanies()
        {
            LoadingMessage = "Loading worlds and companies...";
            var result = SoapClient.GetWorldsData(AccessParams).Content;            
            this._vmworlds = new List<VMWorld>();
            // One card per world entry, each created with the pass-only flag computed by the
            // previous step.
            foreach (var data in result)
            {
                this._vmworlds.Add(new VMWorld(data, _freelance24HPassOnly));
            }
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                // Cleared before adding so a retried Load replaces the cards instead of
                // duplicating them.
                this.Worlds.Clear();
                this.Worlds.AddRange(_vmworlds);
            });
        }

        private void LoadVA()
        {
            // First throws when no world matches the stored id; as this runs inside Load's second
            // block, that leads to the retry prompt.
            var vm = _vmworlds.First(w => w.WorldData.World.Id == LocalConf.Current.CurrentWorldId);
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                vm.EnterWorld(true, false, false);
            });
        }

        private void FixSelectedSimConnectorIfNeeded()
        {
            int selectedSimConnector = LocalConf.Current.SimConnector;
            // A stored value of 0 or 4 is rewritten to 2 and saved; any other value is kept as is.
            if (selectedSimConnector == 0 || selectedSimConnector == 4)
            {
                LocalConf.Current.SimConnector = 2;
                LocalConf.Current.Save(false);
            }
        }

        private void CMDExtendSubscription()
        {
            Navigation.NavigateToExtendSubscriptionWeb();
        }

        private void CMDSignOut()
        {
            // Signs out and puts a new authentication page in the main frame.
            AuthenticationBusiness.Logout();
            var pgAuthentication = new PGAuthentication();
            GlobalData.Instance.MainWindow.Frame.Navigate(pgAuthentication);
        }

        private void CMDRefreshSubStatus()
        {
            // The loader covers the refresh, which runs on a worker so the server calls stay off
            // the UI thread.
            this.ShowLoader = true;
            var th = new ThreadCatch(() =>
            {
                GetUserInfosAndSubStatus();
                this.ShowLoader = false;
            });
            th.Start();
        }

        private void CMDStartFreeTrial()
        {
            this.ShowLoader = true;
            var th = new ThreadCatch(() =>
            {
                LoadingMessage = "Starting 7-day free trial period...";
                // The call's result is not inspected; the status read that follows decides what
                // the lobby shows.
                WSConf.AuthWSClient().StartFreeTrialPeriod(new BrariTec.Api.Auth.WSParams()
                {
                    AccessParams = AuthenticationBusiness.GetAccessToken()
                });
                GetUserInfosAndSubStatus();
                this.ShowLoader = false;
            });
            th.Start();
        }
    }

    public class VMWorld : BaseViewModel
    {
        /// <summary>
        /// Company code an admin types to enter a world as that company; read only by LogAs.
        /// </summary>
        public string LogAsCompanyCode { get { return _logAsCompanyCode; } set { _logAsCompanyCode = value; OnPropertyChanged("LogAsCompanyCode"); } }
        private string _logAsCompanyCode;

        /// <summary>
        /// Fixed at construction, so it reflects the admin state computed before the card was
        /// built.
        /// </summary>
        public bool CanLogAs { get; set; }

        public BrariTec.Api.WorldData WorldData { get; set; }

        public string EnterWorldButtonText { get; set; }
        public string WorldIcon { get; set; }
        public string WorldStartCompanyImage { get; set; }
        public string LastConnectionText { get; set; }
        public string CompanyIcon { get; set; }
        public string CompanyIconTooltip { get; set; }

        public bool ProposeToSwitchToFreelance { get; set; }

        public BaseCommand SwitchToFreelanceAndEnterWorldCommand { get; set; }
        public BaseCommand EnterWorldCommand { get; set; }
        public BaseCommand LogAsCommand { get; set; }
        public BaseCommand CreateCompanyCommand { get; set; }

        /// <summary>
        /// Guard against a second entry while EnterWorld is still running.
        /// </summary>
        private bool _isEnteringWorld;

        private bool _freelance24HPassOnly;

        /// <summary>
        /// Update the pass-only flag after construction (e.g. once subscription status has been
        /// fetched), so the "Switch to Freelance" prompt reflects the latest server data.
        /// </summary>
        public void UpdateFreelance24HPassOnly(bool value)
        {
            // Only stores the flag, which CMDEnterWorld reads at click time; no displayed property
            // is recomputed and no change is notified.
            _freelance24HPassOnly = value;
        }

        public VMWorld(BrariTec.Api.WorldData worldData, bool freelance24HPassOnly)
        {
            _isEnteringWorld = false;
            _freelance24HPassOnly = freelance24HPassOnly;
            this.CanLogAs = worldData.Company != null && GlobalData.IsAdmin;
            this.WorldData = worldData;
            // Image paths are built from the world's Name and ShortName, so each world needs
            // matching image files.
            this.WorldIcon = "/Views/Images/lobby/" + this.WorldData.World.Name + ".png";
            this.WorldStartCompanyImage = "/Views/Images/lobby/background_" + this.WorldData.World.ShortName + ".jpg";
            // True only when a company exists, its cash is negative, it is in Advanced mode and
            // the shared rule allows a mode change given its last change date; for example cash of
            // -500 in Advanced mode with a change allowed gives true.
            this.ProposeToSwitchToFreelance = worldData.Company != null && worldData.CompanyData.Cash < 0 && worldData.Company.ManagementMode == BrariTec.Api.ManagementMode.Advanced && BrariTec.SharedBusiness.SharedCompanyBusiness.CanUpdateManagementMode(worldData.Company.LastManagementModeUpdateDate, true);

            // Priority runs from the maintenance message, to no company, to a paused Advanced
            // company, to plain entry; a paused company in another mode still shows "Enter world".
            if (this.WorldData.World.IsUnderMaintenance)
            {
                this.EnterWorldButtonText = this.WorldData.World.MaintenanceMessage;
            }
            else if (this.WorldData.Company == null)
            {
                this.EnterWorldButtonText = "Create new company";
            }
            else if (this.WorldData.Company.Paused && this.WorldData.Company.ManagementMode == BrariTec.Api.ManagementMode.Advanced)
            {
                this.EnterWorldButtonText = "Resume";
            }
            else
            {
                this.EnterWorldButtonText = "Enter world";
            }

            // Without a company the connection text and icon stay null.
            if (this.WorldData.Company != null)
            {
                // A paused date in Advanced mode takes precedence over the last connection date.
                if (this.WorldData.Company.PausedDate != null && this.WorldData.Company.ManagementMode == BrariTec.Api.ManagementMode.Advanced)
                {
                    this.LastConnectionText = "Paused: " + this.WorldData.Company.PausedDate.Value.ToShortDateString();
                }
                else if (this.WorldData.Company.LastConnection != null)
                {
                    this.LastConnectionText = "Last connection: " + this.WorldData.Company.LastConnection.Value.ToShortDateString();
                }
                else
                {
                    this.LastConnectionText = "";
                }

                if (this.WorldData.Company.Paused && this.WorldData.Company.ManagementMode == BrariTec.Api.ManagementMode.Advanced)
                {
                    this.CompanyIcon = "/Views/Images/lobby/company_paused.png";
                    this.CompanyIconTooltip = "Company paused";
                }
                else
                {
                    this.CompanyIcon = Helper.GetCompanyCurrentModeIcon(this.WorldData.Company);
                    this.CompanyIconTooltip = Helper.GetCompanyCurrentModeTooltip(this.WorldData.Company);
                }
            }

            this.EnterWorldCommand = new BaseCommand(CMDEnterWorld);
            this.SwitchToFreelanceAndEnterWorldCommand = new BaseCommand(CMDSwitchToFreelanceAndEnterWorldCommand);
            this.CreateCompanyCommand = new BaseCommand(CMDCreateCompany);
            this.LogAsCommand = new BaseCommand(LogAs);
        }

        private void CMDEnterWorld()
        {
            // 24-hour Freelance Pass branch: a pass-only user whose company is in Advanced
            // Career mode is asked to confirm, then the company is switched to Freelance
            // Career on entry.
            if (this.WorldData.Company != null
                && this.WorldData.Company.ManagementMode == BrariTec.Api.ManagementMode.Advanced
                && _freelance24HPassOnly)
            {
                if (MessageBox.Show(Application.Current.MainWindow, "Your company is in Advanced Career mode, but you only have Freelance Passes available (no full subscription).\n\nIt will automatically be switched to Freelance Career mode when you enter.\n\nDo you want to continue?", "Switch to Freelance Career", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    return;
                }
                EnterWorld(false, false, switchToFreelance: true);
                return;
            }
            EnterWorld(false, false, false);
        }

        private void CMDSwitchToFreelanceAndEnterWorldCommand()
        {
            // Explicit switch path: always asks, and Cancel leaves without entering.
            if (MessageBox.Show(Application.Current.MainWindow, "Switch to Freelance Career mode? \r\nIn this mode your company is temporarily on hold, ensuring that all your progress remains intact, allowing you to take a break without financial penalties.\r\n\r\nWarning, you cannot return to Advanced Career mode before one week.", "BrariTec Company", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return;
            }
            EnterWorld(false, false, true);
        }

        public void CMDCreateCompany()
        {
            Navigation.NavigateToCreateCompany(this.WorldData.World);
        }

        public void EnterWorld(bool loadVA, bool logAs, bool switchToFreelance)
        {
            try
            {
                // The early return leaves the method before the flag is cleared below, so only the
                // first call resets it.
                if (_isEnteringWorld == true)
                    return;

                _isEnteringWorld = true;
                // The world id is saved first, so a later VA launch's LoadVA finds this world by
                // LocalConf.Current.CurrentWorldId.
                LocalConf.Current.CurrentWorldId = this.WorldData.World.Id;
                LocalConf.Current.Save(true);

                // Current world, VA and member are set in GlobalData before navigating.
                GlobalData.Instance.CurrentWorld = this.WorldData.World;
                GlobalData.Instance.CurrentVA = this.WorldData.VA;
                GlobalData.Instance.CurrentVAMember = this.WorldData.VAMember;

                // On the VA path the VA is loaded instead of the company and the switch to
                // Freelance is always passed as false.
                if (loadVA == true)
                {
                    Navigation.NavigateToLoadCompany(this.WorldData.VA, logAs, false, false);
                }
                else
                {                    
                    Navigation.NavigateToLoadCompany(this.WorldData.Company, logAs, false, switchToFreelance);
                }
                
            }
            catch (Exception ex)
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    // The error text includes the world name, the exception message and its stack
                    // trace; the guard is cleared after either outcome.
                    MessageBox.Show("An error occured while entering world " + this.WorldData?.World?.Name + ":\r\n\r\n" + ex.Message + "\r\n\r\n" + ex.StackTrace);
                });
            }

            _isEnteringWorld = false;
        }

        private void LogAs()
        {
            // Does nothing unless the card was built for an admin with a company in this world.
            if (this.CanLogAs == true)
            {
                var result = GlobalData.Instance.SoapClient.GetCompanyByCode(this.LogAsCompanyCode, this.WorldData.World.Id);
                if (result == null)
                {
                    MessageBox.Show("No company with code " + this.LogAsCompanyCode + " in " + this.WorldData.World.Name);
                    return;
                }
                // Overwrites this card's company so the entry below loads the looked-up company
                // instead of the user's own.
                this.WorldData.Company = result;
                if (result.IsVA)
                {
                    // Va
                    var vaData = SoapClient.GetVAById(AccessParams, result.Id, result.Id).Content;
                    // For a VA company, the VA is fetched by the company id and its founder is
                    // taken as the member; First throws if no member has Founder permission.
                    var member = SoapClient.VAGetMembers(vaData.Id).Content.First(m => m.VARole.Permission == VAMemberPermission.Founder);
                    this.WorldData.VA = vaData;
                    this.WorldData.VAMember = member;
                }
                else
                {
                    // Company
                    var vaData = SoapClient.VAGetVA(AccessParams, result.Id).Content;
                    var member = SoapClient.VAGetMember(AccessParams, result.Id).Content;
                    this.WorldData.VA = vaData;
                    this.WorldData.VAMember = member;
                }
                // Enters through the usual path with logAs set, never as a VA load and never
                // switching mode.
                EnterWorld(false, true, false); //logAs = true
            }
        }
    }
}
