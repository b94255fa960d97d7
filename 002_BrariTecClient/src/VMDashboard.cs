/*
 * Runs the main dashboard screen through a single view model that is created on first access and
 * reused. Init and Refresh both call Load. Load refreshes the shared GlobalData company records
 * first, then builds the header texts and count labels from them, then fetches notifications and
 * friends and fetches badges and the flight total from the web service. The notification and
 * friend lists are fetched on the calling thread and swapped in inside InvokeOnUIThread callbacks.
 * Almost every command only forwards to a Navigation method. VMCompany wraps one friend company so
 * each row can chat, mail, send credits or open details.
 */
using BrariTec.Api;
using BrariTec.Environment;
using Telerik.Windows.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMDashboard : BaseViewModel
    {
        /// <summary>
        /// Backing field for Instance; it stays null until the first read of Instance, which
        /// creates the single dashboard.
        /// </summary>
        private static VMDashboard _instance;

        private string _fbosDisplay;

        private string _payBonusFactorDisplay;

        private string _aircraftsDisplay;

        private string _activeAircraftsDisplay;
        
        private string _employeesDisplay;

        /// <summary>
        /// Recomputed by LoadFriends after the list is refilled, as Friends.Count &gt; 0.
        /// </summary>
        private bool _hasFriends;

        /// <summary>
        /// True only when the badge call returns a non-null, non-empty array.
        /// </summary>
        private bool _canSelectBadge;

        private string _lastFeatureUpdateDisplay;

        /// <summary>
        /// Filled at the end of Load from the service's total count of human flights.
        /// </summary>
        private int _totalFlightsCount;
        
        private string _dateDisplay;

        private string _economicModeText;

        private string _companyDisplayName;

        /// <summary>
        /// The constructor is private, so this property is the only way to obtain a dashboard, and
        /// every caller shares the same instance and its collections.
        /// </summary>
        public static VMDashboard Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VMDashboard();
                }
                return _instance;
            }
        }

        public string FBOsDisplay
        {
            get { return _fbosDisplay; }
            set
            {
                _fbosDisplay = value;
                OnPropertyChanged("FBOsDisplay");
            }
        }

        public string PayBonusFactorDisplay
        {
            get { return _payBonusFactorDisplay; }
            set
            {
                _payBonusFactorDisplay = value;
                OnPropertyChanged("PayBonusFactorDisplay");
            }
        }

        public string AircraftsDisplay
        {
            get { return _aircraftsDisplay; }
            set
            {
                _aircraftsDisplay = value;
                OnPropertyChanged("AircraftsDisplay");
            }
        }

        public string ActiveAircraftsDisplay
        {
            get { return _activeAircraftsDisplay; }
            set
            {
                _activeAircraftsDisplay = value;
                OnPropertyChanged("ActiveAircraftsDisplay");
            }
        }

        public string EmployeesDisplay
        {
            get { return _employeesDisplay; }
            set
            {
                _employeesDisplay = value;
                OnPropertyChanged("EmployeesDisplay");
            }
        }

        public bool HasFriends
        {
            get { return _hasFriends; }
            set
            {
                _hasFriends = value;
                OnPropertyChanged("HasFriends");
            }
        }

        public bool CanSelectBadge
        {
            get { return _canSelectBadge; }
            set
            {
                _canSelectBadge = value;
                OnPropertyChanged("CanSelectBadge");
            }
        }

        public string LastFeatureUpdateDisplay
        {
            get { return _lastFeatureUpdateDisplay; }
            set
            {
                _lastFeatureUpdateDisplay = value;
                OnPropertyChanged("LastFeatureUpdateDisplay");
            }
        }

        public int TotalFlightsCount
        {
            get { return _totalFlightsCount; }
            set
            {
                _totalFlightsCount = value;
                OnPropertyChanged("TotalFlightsCount");
            }
        }
        
        public string DateDisplay
        {
            get { return _dateDisplay; }
            set
            {
                _dateDisplay = value;
                OnPropertyChanged("DateDisplay");
            }
        }

        public string EconomicModeText
        {
            get { return _economicModeText; }
            set
            {
                _economicModeText = value;
                OnPropertyChanged("EconomicModeText");
            }
        }

        public string CompanyDisplayName
        {
            get { return _companyDisplayName; }
            set
            {
                _companyDisplayName = value;
                OnPropertyChanged("CompanyDisplayName");
            }
        }

        public BaseCommand MarkAllAsReadCommand { get; set; }

        public BaseCommand RefreshFriendsCommand { get; set; }

        public BaseCommand NavigateToTradingHallCommand { get; set; }

        public BaseCommand GoIndustriesDocumentation { get; set; }

        public BaseCommand InviteFriendCommand { get; set; }

        public BaseCommand GoToFriendsCommand { get; set; }

        public BaseCommand GoToCashCommand { get; set; }

        public BaseCommand GoToIncomesCommand { get; set; }

        public BaseCommand GoToValueCommand { get; set; }

        public BaseCommand GoToIncomeCommand { get; set; }

        public BaseCommand GoToMyJobsCommand { get; set; }

        public BaseCommand GoToFBOCommand { get; set; }

        public BaseCommand GoToEmployeesCommand { get; set; }

        public BaseCommand GoToAircraftsCommand { get; set; }

        public BaseCommand GoToLiveMapCommand { get; set; }

        public BaseCommand GoToMyFBOCommand { get; set; }

        public BaseCommand GoToMyEmployeesCommand { get; set; }

        public BaseCommand GoToCompanyRatiosCommand { get; set; }

        public BaseCommand GoToSkillTreeCommand { get; set; }

        public BaseCommand GoToWorldEventCommand { get; set; }

        public BaseCommand GoToSelectBadgeCommand { get; set; }

        public BaseCommand GoToActivitiesCommand { get; set; }

        public BaseCommand GoToAircraftMarketCommand { get; set; }

        public BaseCommand GoToFlightLogsCommand { get; set; }

        public BaseCommand GoToLogisticCenterCommand { get; set; }

        public BaseCommand GoToIndustryDashboardCommand { get; set; }

        public BaseCommand GoToRegularRoutesCommand { get; set; }

        public BaseCommand GoToWorkOrdersCommand { get; set; }

        public BaseCommand GoToFreelanceDashboardCommand { get; set; }
        
        public BaseCommand GoToIndustriesSurveyCommand { get; set; }

        /// <summary>
        /// Exposes the shared GlobalData singleton as an instance property so view bindings can
        /// reach it through the dashboard.
        /// </summary>
        public GlobalData GlobalData { get { return GlobalData.Instance; } }

        public ObservableRangeCollection<VMNotification> Notifications { get; set; }

        public ObservableRangeCollection<VMCompany> Friends { get; set; }

        /// <summary>
        /// The two collections are created here once. Inside this class they are afterwards only
        /// cleared and refilled, so bindings made to them stay attached. Several commands lead to
        /// the same place: InviteFriendCommand and GoToFriendsCommand both open Friends,
        /// GoToLogisticCenterCommand and GoToMyJobsCommand both open My Missions, and
        /// GoToEmployeesCommand and GoToMyEmployeesCommand both open Human Resources.
        /// </summary>
        private VMDashboard()
        {
            Notifications = new ObservableRangeCollection<VMNotification>();
            Friends = new ObservableRangeCollection<VMCompany>();

            MarkAllAsReadCommand = new BaseCommand(MarkAllAsRead);
            RefreshFriendsCommand = new BaseCommand(RefreshFriends);

            GoToWorldEventCommand = new BaseCommand(() => Navigation.NavigateToWorldEvent());
            GoToSelectBadgeCommand = new BaseCommand(() => Navigation.NavigateToSelectBadge());
            GoToAircraftMarketCommand = new BaseCommand(() => Navigation.NavigateToAircraftMarket());
            // CurrentCompany is read inside the lambda, so the flight log opens for the company
            // current when the command runs, not at construction.
            GoToFlightLogsCommand = new BaseCommand(() => Navigation.NavigateToFlights(null, null, CurrentCompany));
            GoToLogisticCenterCommand = new BaseCommand(() => Navigation.NavigateToMyMissions());
            GoToIndustryDashboardCommand = new BaseCommand(() => Navigation.NavigateToIndustryDashboard());
            GoToIndustriesSurveyCommand = new BaseCommand(() => Navigation.NavigateToExternalUrl("https://forms.gle/xupagZmSmRZXVn1u7"));
            GoToRegularRoutesCommand = new BaseCommand(() => Navigation.NavigateToRegularRoutes());
            GoToWorkOrdersCommand = new BaseCommand(() => Navigation.NavigateToWorkOrders());
            GoToFreelanceDashboardCommand = new BaseCommand(() => Navigation.NavigateToFreelanceDashboard());            
            GoToCashCommand = new BaseCommand(() => Navigation.NavigateToCashFlow());
            GoToEmployeesCommand = new BaseCommand(() => Navigation.NavigateToHumanRessources());
            GoToIncomesCommand = new BaseCommand(() => Navigation.NavigateToAccountIncomes());
            NavigateToTradingHallCommand = new BaseCommand(() => Navigation.NavigateToTradingHall());
            GoIndustriesDocumentation = new BaseCommand(() => Navigation.NavigateToExternalUrl("https://handbook.example/manuals/handbook/industries.html"));

            InviteFriendCommand = new BaseCommand(() => Navigation.NavigateToFriends());
            GoToFriendsCommand = new BaseCommand(() => Navigation.NavigateToFriends());
            GoToValueCommand = new BaseCommand(() => Navigation.NavigateToAccountBalanceSheet());
            GoToIncomeCommand = new BaseCommand(() => Navigation.NavigateToAccountIncomes());
            GoToMyJobsCommand = new BaseCommand(() => Navigation.NavigateToMyMissions());
            GoToAircraftsCommand = new BaseCommand(() => Navigation.NavigateToAircrafts());
            GoToLiveMapCommand = new BaseCommand(() => Navigation.NavigateToFleet());
            GoToFBOCommand = new BaseCommand(() => Navigation.NavigateToSearchFBOs());
            // The same search page as GoToFBOCommand, but with myFBOs set to true.
            GoToMyFBOCommand = new BaseCommand(() => Navigation.NavigateToSearchFBOs(myFBOs: true));
            GoToMyEmployeesCommand = new BaseCommand(() => Navigation.NavigateToHumanRessources());
            GoToCompanyRatiosCommand = new BaseCommand(() => Navigation.NavigateToCompanyRatios());
            GoToSkillTreeCommand = new BaseCommand(() => Navigation.NavigateToSkillsTree());
            GoToActivitiesCommand = new BaseCommand(() => Navigation.NavigateToActivities());
        }

        /// <summary>
        /// Init also reloads the shared METAR view model after Load. Refresh does not, so a refresh
        /// leaves METAR data as it was.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Load();
            VMMetars.Instance.Reload();
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        /// <summary>
        /// Clears only the four count labels and both lists. The date, mode text, company name,
        /// bonus text and flight count keep their last values until the next Load.
        /// </summary>
        public void Reset()
        {
            AircraftsDisplay = null;
            ActiveAircraftsDisplay = null;
            FBOsDisplay = null;
            EmployeesDisplay = null;
            Notifications.Clear();
            Friends.Clear();
        }

        /// <summary>
        /// The two GlobalData refresh calls must come first, because every label below reads
        /// CurrentCompany and CurrentCompanyData. All service calls here are synchronous and block
        /// whichever thread calls Load.
        /// </summary>
        private void Load()
        {
            // Uses the current culture's default date and time format, in UTC.
            DateDisplay = DateTime.UtcNow.ToString();
            GlobalData.RefreshCompanyData();
            GlobalData.RefreshCompany();
            // A mode suffix appears only for the two worlds named by these Env ids. Any other
            // world gets null, so the suffix disappears rather than keeping a previous value.
            if (CurrentCompany.WorldId == Env.WORLD_STRATUS_ID || CurrentCompany.WorldId == Env.WORLD_THUNDER_ID)
            {
                if (CurrentCompany.InChallengeMode)
                {
                    EconomicModeText = "- Challenging Mode";
                }
                else
                {
                    EconomicModeText = "- Classic Mode";
                }
            }
            else
            {
                EconomicModeText = null;
            }
            // For example, Name "Blue Sky" and AirlineCode "BSK" give "Blue Sky (BSK)".
            CompanyDisplayName = CurrentCompany.Name + " (" + CurrentCompany.AirlineCode + ")";
            // Format P0 renders the factor as a whole percentage in the current culture. For
            // example, 0.15 becomes "Bonus Factor : 15%" under en-US. A zero or negative factor
            // clears the text.
            if (GlobalData.Instance.CurrentCompany.PayBonusFactor > 0)
            {
                PayBonusFactorDisplay = string.Format("Bonus Factor : {0:P0}", GlobalData.Instance.CurrentCompany.PayBonusFactor);
            }
            else
            {
                PayBonusFactorDisplay = string.Empty;
            }
            if (GlobalData.CurrentCompanyData.NumberOfAircrafts == 1)
            {
                AircraftsDisplay = "Aircraft";
            }
            else
            {
                AircraftsDisplay = "Aircraft";
            }
            if (GlobalData.CurrentCompanyData.NumberOfActiveAircrafts == 1)
            {
                ActiveAircraftsDisplay = "Flying Aircraft";
            }
            else
            {
                ActiveAircraftsDisplay = "Flying Aircraft";
            }
            // Exactly 1 selects the singular label. Every other count, including 0, selects the
            // plural, so 0 shows "FBOs" and 0 employees shows "Employees".
            if (GlobalData.CurrentCompanyData.NumberOfFBOs == 1)
            {
                FBOsDisplay = "FBO";
            }
            else
            {
                FBOsDisplay = "FBOs";
            }
            if (GlobalData.CurrentCompanyData.NumberOfEmployees == 1)
            {
                EmployeesDisplay = "Employee";
            }
            else
            {
                EmployeesDisplay = "Employees";
            }

            // Each of these blocks on its service call and then queues the list replacement
            // through InvokeOnUIThread, so the lists may update after Load has returned.
            LoadNotifications();
            LoadFriends();

            // The badge request is authorised with the access token, while the flight count call
            // below takes no token argument.
            var result = WSConf.AuthWSClient().GetUserBadges(AuthenticationBusiness.GetAccessToken());
            CanSelectBadge = result.Content != null && result.Content.Length > 0;
            TotalFlightsCount = WSConf.AuthWSClient().GetTotalHumanFlightsCount().Content;
        }

        /// <summary>
        /// Inserting at index 0 keeps the newest added notification at the top of the list. The
        /// wrapper is returned so the caller can keep a reference to it.
        /// </summary>
        public VMNotification AddNotification(Log log)
        {
            VMNotification n = new VMNotification(log.Description, log.ZuluEventTime, log.IsRead, log);
            Notifications.Insert(0, n);
            return n;
        }

        /// <summary>
        /// Runs the same LoadFriends used by Load, but through Async.Run with a progress label.
        /// </summary>
        private void RefreshFriends()
        {
            Async.Run(() =>
            {
                LoadFriends();
            }, "Refreshing friends...");
        }

        private void LoadNotifications()
        {
            List<Log> logs = GlobalData.Instance.SoapClient.GetNotificationsForCompany(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, null);
            // The wrappers are built before the UI callback, so only the clear and refill run
            // inside it.
            List<VMNotification> notifs = logs.Select(l => new VMNotification(l.Description, l.ZuluEventTime, l.IsRead, l)).ToList();
            ViewModelBase.InvokeOnUIThread(() => 
            {
                Notifications.Clear();
                Notifications.AddRange(notifs);
            });
        }

        /// <summary>
        /// OrderByDescending on a bool puts true before false, so online friends come first. The
        /// sort is stable, so the server's order is kept within each group. HasFriends is set in
        /// the same callback, after the refill.
        /// </summary>
        private void LoadFriends()
        {
            List<Company> friends = GlobalData.Instance.SoapClient.GetMyOnlineFriends(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Friends.Clear();
                foreach (Company f in friends.OrderByDescending(f => f.IsOnline))
                {
                    Friends.Add(new VMCompany(f));
                }
                HasFriends = Friends.Count > 0;
            });
        }

        /// <summary>
        /// Runs on a thread-pool task. Only unread notification ids are sent, but afterwards every
        /// notification in the list is flagged read locally. If the server call throws, the loop is
        /// never reached and the local flags stay unchanged.
        /// </summary>
        private void MarkAllAsRead()
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                List<Guid> notifIds = Notifications
                    .Where(n => !n.IsRead)
                    .Select(n => n.Model)
                    .Select(m => m.Id)
                    .ToList();
                List<Guid> notifIds2 = new List<Guid>();
                notifIds2.AddRange(notifIds);
                GlobalData.Instance.SoapClient.SetNotificationsRead(GlobalData.Instance.AccessParams, notifIds2);
                foreach (VMNotification n in Notifications)
                {
                    n.IsRead = true;
                }
            });
        }

        /// <summary>
        /// Always reports that the dashboard can be refreshed.
        /// </summary>
        public override bool CanRefresh()
        {
            return true;
        }
    }

    /// <summary>
    /// Wraps one Company for a row in the dashboard friend list. Each command acts on that wrapped
    /// company.
    /// </summary>
    public class VMCompany : BaseViewModel
    {
        public BaseCommand StartChatCommand { get; set; }

        public BaseCommand SendCreditsCommand { get; set; }

        public BaseCommand SendMailCommand { get; set; }

        public BaseCommand CompanyDetailCommand { get; set; }

        public Company Company { get; set; }

        public VMCompany(Company company)
        {
            Company = company;
            StartChatCommand = new BaseCommand(StartChat);
            SendCreditsCommand = new BaseCommand(SendCredits);
            SendMailCommand = new BaseCommand(SendMail);
            CompanyDetailCommand = new BaseCommand(CompanyDetail);
        }

        private void StartChat()
        {
            // Chat goes through the shared VMChat instance, which receives the whole Company.
            VMChat.Instance.TellCompany(Company);
        }

        private void CompanyDetail()
        {
            // The company detail page is looked up by airline code, not by id.
            Navigation.NavigateToCompanyDetail(Company.AirlineCode);
        }

        private void SendCredits()
        {
            Navigation.LaunchSendCreditsDialog(Company);
        }

        private void SendMail()
        {
            // The mail page gets the airline code and the company's world id; the second argument
            // is passed as null.
            Navigation.NavigateToMails(Company.AirlineCode, null, Company.WorldId);
        }
    }
}
