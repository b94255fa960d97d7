/*
 * Holds shell-wide state for the single navigation view model: title, loader, current world and
 * world event, menu flags and the VA display, plus commands for back, forward, detach, refresh and
 * chat. After a company is chosen, InitCompany sets the world and airline code and
 * NavigateToFirstPage opens the start dashboard. UpdateCurrentWorldEventProgression is throttled
 * and fetches the world event on a worker. SetShowLoader and SetHideLoader share a counter so
 * nested loads keep the loader up. ChangeCompany closes live connections and returns to the lobby,
 * and Reset drops the instance.
 */
using System;
using System.Windows;
using BrariTec.Client;
using BrariTec.Api;
using BrariTec.Environment;

namespace BrariTec.Client
{
    public class VMNavigation : BaseViewModel
    {

        private static VMNavigation _instance;

        public static VMNavigation Instance
        {
            get
            {
                // Created on first access; after Reset, the next access builds a fresh instance
                // with its own radio model and commands.
                if (_instance == null)
                {
                    _instance = new VMNavigation();
                }
                return _instance;
            }
        }

        private string _navigationTitle;
        public string NavigationTitle
        {
            get { return _navigationTitle; }
            set
            {
                _navigationTitle = value;
                OnPropertyChanged("NavigationTitle");
            }
        }

       
        private bool _showLoader = false;
        public bool ShowLoader
        {
            get { return _showLoader; }
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }

        private bool _worldRestarting;
        public bool WorldRestarting
        {
            get { return _worldRestarting; }
            set
            {
                _worldRestarting = value;
                OnPropertyChanged("WorldRestarting");
            }
        }

        private World _currentWorld;
        public World CurrentWorld
        {
            get { return _currentWorld; }
            set
            {
                _currentWorld = value;
                OnPropertyChanged("CurrentWorld");
            }
        }

        private bool _enableHomeButton;
        public bool EnableHomeButton
        {
            get { return _enableHomeButton; }
            set
            {
                _enableHomeButton = value;
                OnPropertyChanged("EnableHomeButton");
            }
        }

        private bool _enableIndustriesButton;
        public bool EnableIndustriesButton
        {
            get { return _enableIndustriesButton; }
            set
            {
                _enableIndustriesButton = value;
                OnPropertyChanged("EnableIndustriesButton");
            }
        }

        private bool _enableFreelanceDashoardButton;
        public bool EnableFreelanceDashoardButton
        {
            get { return _enableFreelanceDashoardButton; }
            set
            {
                _enableFreelanceDashoardButton = value;
                OnPropertyChanged("EnableFreelanceDashoardButton");
            }
        }

        private bool _enableRegularRoutesButton;
        public bool EnableRegularRoutesButton
        {
            get { return _enableRegularRoutesButton; }
            set
            {
                _enableRegularRoutesButton = value;
                OnPropertyChanged("EnableRegularRoutesButton");
            }
        }

        private string _status;
        public string Status
        {
            get{ return _status; }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        private bool _isClassicWorld;

        public bool IsClassicWorld
        {
            get { return _isClassicWorld; }
            set { _isClassicWorld = value; OnPropertyChanged("IsClassicWorld"); }
        }

        private WorldEvent _currentWorldEvent;
        public WorldEvent CurrentWorldEvent
        {
            get { return _currentWorldEvent; }
            set
            {
                _currentWorldEvent = value;
                OnPropertyChanged("CurrentWorldEvent");
            }
        }

        private bool _canDetachCurrentPage;
        public bool CanDetachCurrentPage
        {
            get { return _canDetachCurrentPage; }
            set { _canDetachCurrentPage = value; OnPropertyChanged("CanDetachCurrentPage"); }
        }

        private bool _canRefreshCurrentPage;

        public bool CanRefreshCurrentPage
        {
            get { return _canRefreshCurrentPage; }
            set { _canRefreshCurrentPage = value; OnPropertyChanged("CanRefreshCurrentPage"); }
        }

        public bool ShowRegularRoutes { get; set; }

        private bool _showCurrentWorldEvent;
        public bool ShowCurrentWorldEvent
        {
            get { return _showCurrentWorldEvent; }
            set { _showCurrentWorldEvent = value; OnPropertyChanged("ShowCurrentWorldEvent"); }
        }

        private string _companyAirlineCode;
        public string CompanyAirlineCode
        {
            get { return _companyAirlineCode; }
            set { _companyAirlineCode = value; OnPropertyChanged("CompanyAirlineCode"); }
        }

        public UCWorldEventXmasProgress UCWorldEventXmasProgress { get; set; }

        /// <summary>
        /// Shortcut to the shared global data for bindings.
        /// </summary>
        public GlobalData GlobalData => Client.GlobalData.Instance;

        private bool _showMenu;
        public bool ShowMenu
        {
            get { return _showMenu; }
            set
            {
                _showMenu = value;
                OnPropertyChanged("ShowMenu");
                // ShowLightUpChristmasButton depends on this flag, so its change is raised as
                // well.
                OnPropertyChanged("ShowLightUpChristmasButton");
            }
        }

        private bool _showAdvancedMenu;
        public bool ShowAdvancedMenu
        {
            get { return _showAdvancedMenu; }
            set { _showAdvancedMenu = value; OnPropertyChanged("ShowAdvancedMenu"); OnPropertyChanged("ShowLightUpChristmasButton"); }
        }

        private bool _isVAManager;

        public bool IsVAManager
        {
            get { return _isVAManager; }
            set
            {
                _isVAManager = value;
                OnPropertyChanged("IsVAManager");
                OnPropertyChanged("ShowLightUpChristmasButton");
            }
        }

        /// <summary>
        /// Re-read only when ShowMenu, ShowAdvancedMenu or IsVAManager raise its change; a change
        /// of IsRunning alone is not announced here.
        /// </summary>
        public bool ShowLightUpChristmasButton => ShowMenu && ShowAdvancedMenu && !IsVAManager && WLightUpChristmas.IsRunning;

        private BaseCommand _openLightUpChristmasCommand;
        public BaseCommand OpenLightUpChristmasCommand
        {
            get
            {
                // Built on the first read and reused after that.
                return _openLightUpChristmasCommand ?? (_openLightUpChristmasCommand = new BaseCommand(() => WLightUpChristmas.OpenFromMenu()));
            }
        }

        private string _vaManagerDisplay;

        public string VAManagerDisplay
        {
            get { return _vaManagerDisplay; }
            set { _vaManagerDisplay = value; OnPropertyChanged("VAManagerDisplay"); }
        }

        public VMRadio VMRadio { get; set; }
        public VMChat VMChat { get; set; }

        public BaseCommand GoBackCommand { get; set; }
        public BaseCommand GoForwardCommand { get; set; }
        public BaseCommand OpenChatCommand { get; set; }

        public BaseCommand DetachCurrentPageCommand { get; set; }
        public BaseCommand RefreshCurrentPageCommand { get; set; }

        private VMNavigation()
        {
            // Chat comes from its own shared instance, while a new radio model is created for each
            // navigation instance.
            this.VMChat = Client.VMChat.Instance;
            this.VMRadio = new VMRadio();

            this.OpenChatCommand = new BaseCommand(() =>
            {
                this.VMChat.IsVisible = true;
            });

            this.GoBackCommand = new BaseCommand(() =>
            {
                Navigation.NavigateBack();

            });

            this.GoForwardCommand = new BaseCommand(() =>
            {
                Navigation.NavigateForward();
            });

            this.DetachCurrentPageCommand = new BaseCommand(() =>
            {
                Navigation.DetachCurrentPage();
            });

            this.RefreshCurrentPageCommand = new BaseCommand(() =>
            {
                // Only pages whose DataContext is a BaseViewModel are refreshed; the refresh runs
                // in the background with that model's own wait message.
                var vm = Navigation.CurrentPage.DataContext as BaseViewModel;
                if (vm != null)
                {
                    Async.Run(vm.Refresh, vm.GetRefreshMessage());
                }
            });
        }

        public void InitCompany()
        {
            // Survival worlds are the non-classic ones.
            IsClassicWorld = !GlobalData.Instance.CurrentWorld.IsSurvival;

            NavigationTitle = "";
            CurrentWorld = GlobalData.Instance.CurrentWorld;

            if (this.CurrentCompany != null)
            {
                CompanyAirlineCode = CurrentCompany.AirlineCode;
                // Any code starting with "Tuto" is shown as plain "Tuto", so "Tuto4821" becomes
                // "Tuto". With no current company, the previous code stays.
                if (CompanyAirlineCode.Length > 0 && CompanyAirlineCode.StartsWith("Tuto"))
                    CompanyAirlineCode = "Tuto";
            }

            // Help: Maj les mails non-lus
            VMAdvancedRadMenu.Instance.UpdateUnreadMailsCount();
        }

        

        public void NavigateToFirstPage()
        {
            // Advanced-mode companies open the last dashboard saved for this company, or home if
            // none; other modes always open the freelance dashboard with the simple menu.
            if (CurrentCompany.ManagementMode == ManagementMode.Advanced)
            {
                ShowAdvancedMenu = true;

                if (LocalConf.Current.LastDashboardDic.ContainsKey(GlobalData.Instance.CurrentCompany.Id))
                {
                    var dashboard = LocalConf.Current.LastDashboardDic[GlobalData.Instance.CurrentCompany.Id];
                    // A saved value outside the four cases below navigates nowhere.
                    switch (dashboard)
                    {
                        case LocalConf.DashboardEnum.Main:
                            Navigation.NavigateToHome();
                            break;
                        case LocalConf.DashboardEnum.Routes:
                            Navigation.NavigateToRegularRoutes(false);
                            break;
                        case LocalConf.DashboardEnum.Industries:
                            Navigation.NavigateToIndustryDashboard();
                            break;
                        case LocalConf.DashboardEnum.Freelance:
                            Navigation.NavigateToFreelanceDashboard(false);
                            break;
                    }
                }
                else
                {
                    Navigation.NavigateToHome();
                }
            }
            else
            {
                ShowAdvancedMenu = false;
                // Menus are computed before navigating, so the dashboard opens with them already
                // in place.
                VMNavigationMenuFreelance.Instance.ComputeMenus();

                Navigation.NavigateToFreelanceDashboard(false);
            }
        }

        /// <summary>
        /// Starts at DateTime.MinValue, so the first call always passes the throttle.
        /// </summary>
        DateTime _worldEventLastUpdate;


        public void UpdateCurrentWorldEventProgression()
        {
            // Throttled to one pass per 10 minutes; the time is stamped before the call, so
            // a failed call also waits the full interval. An Advanced company needs the
            // subscription, so it is re-checked here (CheckSub logs out when it has lapsed); like
            // AutoKill, not while a flight is tracked.
            if(DateTime.UtcNow - _worldEventLastUpdate >TimeSpan.FromMinutes(10))
            {
                _worldEventLastUpdate = DateTime.UtcNow;
                var thread = new ThreadCatch(() =>
                {
                    try
                    {
                        var result = GlobalData.Instance.SoapClient.GetCurrentWorldEvent(
                        GlobalData.Instance.AccessParams,
                        GlobalData.Instance.CurrentCompany.Id,
                        GlobalData.Instance.CurrentWorld.Id);

                        if (result.IsOk && result.Content != null)
                        {
                            // Setting this goes through OnPropertyChanged, which recomputes
                            // ShowCurrentWorldEvent. A failed or empty result keeps the previous
                            // event.
                            CurrentWorldEvent = result.Content;

                            // Only the HALLOWEEN tag has a progress view reloaded here.
                            if (CurrentWorldEvent.Tag == "HALLOWEEN")
                            {
                                VMWorldEventHalloweenProgress.Instance.Reload();
                            }
                        }
                        if (GlobalData.Instance.CurrentCompany.ManagementMode == ManagementMode.Advanced && !VMFlightTracking2.Instance.TrackingStarted)
                        {
                            AuthenticationBusiness.CheckSub();
                        }
                    }
                    catch(Exception e)
                    {
                        // Errors are logged and not rethrown, so the worker ends and the next
                        // attempt waits for the interval.
                        App.LogException(e);
                    }
                });
                thread.Start();
            }
        }

        public void UpdateVA()
        {
            IsVAManager = GlobalData.Instance.CurrentCompany.IsVA;
            if (IsVAManager)
            {
                // When the company is not a VA, the display text is left as it was.
                VAManagerDisplay = GlobalData.Instance.CurrentCompany.Name;
            }
            // The VA menu group is refreshed in both cases.
            VMAdvancedRadMenu.Instance.UpdateVAMenuGroup();
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "CurrentWorldEvent")
            {
                // The event is shown only when it is non-null and flagged active.
                ShowCurrentWorldEvent = CurrentWorldEvent != null && CurrentWorldEvent.IsActive;
            }
        }

        public static void Reset()
        {
            // The next Instance read builds a new instance; references already held to the old one
            // are unaffected.
            _instance = null;
        }

        /// <summary>
        /// Number of SetShowLoader calls not yet matched by SetHideLoader.
        /// </summary>
        int _loaderCount;

        public void SetShowLoader(string message = null)
        {
            // Each call raises the count and replaces the status text with its own message, which
            // may be null.
            _loaderCount++;
            ShowLoader = true;
            Status = message;
        }

        public void SetHideLoader()
        {
            _loaderCount--;
            // Hides only when every show is matched. Two shows and one hide leave the loader up
            // with count 1; the second hide reaches 0 and clears the status. An unmatched hide
            // leaves the count negative, so the next show brings it only to 0.
            if (_loaderCount <= 0)
            {
                ShowLoader = false;
                Status = null;
            }
        }

        public void ChangeCompany()
        {
            // A company load still in progress is cancelled first, so it cannot finish after the
            // switch.
            if(VMLoadCompany.Current!=null)
            {
                VMLoadCompany.Current.Cancel();
            }

            // Sim and world connections are closed and flight tracking is reset before the lobby
            // opens.
            GlobalData.Instance.SimLinkManager.StopConnectToSim();
            GlobalData.Instance.TCPWorld.Disconnect();

            VMFlightTracking2.Instance.Reset();
            Navigation.NavigateToLobby(false);
        }
    }
}
