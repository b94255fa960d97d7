/*
 * Freelance dashboard view model. Init and Refresh both run Load. Load first checks for a human
 * flight in progress and, if there is one, jumps to its flight tracking and does nothing else.
 * Otherwise it fetches missions once for three panels, refreshes global and menu company data, and
 * reads the subscription to work out the 24H-pass state and credit session. ComputeShowTexts then
 * turns company mode, advanced unlock and that pass flag into the visibility flags the view binds
 * to.
 */
using System.Windows;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMFreelanceDashboard : BaseViewModel
    {
        bool _showStartAdvancedButton = false;
        bool _showSwitchToAdvancedButton = false;
        bool _showGetSubscriptionInFreelanceCareer = false;
        bool _showGetSubscriptionInOnboarding = false;
        bool _showOnboardingSection = false;
        bool _showFreelanceSection = false;
        bool _showPassInfoBox = false;
        bool _showSidePanel = false;

        /// <summary>
        /// Has no property and is written only when the subscription lookup in Load succeeds. After
        /// a failed lookup it keeps its last value, false on the first load, and ComputeShowTexts
        /// still uses it.
        /// </summary>
        bool _freelance24HPassOnly = false;
        int _freelance24HPassCount = 0;
        /// <summary>
        /// Stays null until a subscription lookup succeeds, because Load sets it only in the
        /// success branch.
        /// </summary>
        string _freelanceCreditSessionStatus;
        bool _freelanceCreditSessionActive = false;

        bool _showBanner = false;

        string _companyModeIcon;
        string _companyModeDisplay;

        public bool ShowStartAdvancedButton
        {
            get { return _showStartAdvancedButton; }
            set
            {
                _showStartAdvancedButton = value;
                OnPropertyChanged("ShowStartAdvancedButton");
            }
        }

        public bool ShowSwitchToAdvancedButton
        {
            get { return _showSwitchToAdvancedButton; }
            set
            {
                _showSwitchToAdvancedButton = value;
                OnPropertyChanged("ShowSwitchToAdvancedButton");
            }
        }

        public bool ShowGetSubscriptionInFreelanceCareer
        {
            get { return _showGetSubscriptionInFreelanceCareer; }
            set
            {
                _showGetSubscriptionInFreelanceCareer = value;
                OnPropertyChanged("ShowGetSubscriptionInFreelanceCareer");
            }
        }

        public bool ShowGetSubscriptionInOnboarding
        {
            get { return _showGetSubscriptionInOnboarding; }
            set
            {
                _showGetSubscriptionInOnboarding = value;
                OnPropertyChanged("ShowGetSubscriptionInOnboarding");
            }
        }

        public bool ShowOnboardingSection
        {
            get { return _showOnboardingSection; }
            set
            {
                _showOnboardingSection = value;
                OnPropertyChanged("ShowOnboardingSection");
            }
        }

        public bool ShowFreelanceSection
        {
            get { return _showFreelanceSection; }
            set
            {
                _showFreelanceSection = value;
                OnPropertyChanged("ShowFreelanceSection");
            }
        }

        // True for 24H-pass freelancers without an active subscription
        public bool ShowPassInfoBox
        {
            get { return _showPassInfoBox; }
            set
            {
                _showPassInfoBox = value;
                OnPropertyChanged("ShowPassInfoBox");
            }
        }

        // Hidden for full-access users outside Advanced mode.
        public bool ShowSidePanel
        {
            get { return _showSidePanel; }
            set
            {
                _showSidePanel = value;
                OnPropertyChanged("ShowSidePanel");
            }
        }

        public int Freelance24HPassCount
        {
            get { return _freelance24HPassCount; }
            set { _freelance24HPassCount = value; OnPropertyChanged("Freelance24HPassCount"); }
        }

        public string FreelanceCreditSessionStatus
        {
            get { return _freelanceCreditSessionStatus; }
            set { _freelanceCreditSessionStatus = value; OnPropertyChanged("FreelanceCreditSessionStatus"); }
        }

        public bool FreelanceCreditSessionActive
        {
            get { return _freelanceCreditSessionActive; }
            set { _freelanceCreditSessionActive = value; OnPropertyChanged("FreelanceCreditSessionActive"); }
        }

        public bool ShowBanner
        {
            get { return _showBanner; }
            set
            {
                _showBanner = value;
                OnPropertyChanged("ShowBanner");
            }
        }

        public string CompanyModeIcon
        {
            get { return _companyModeIcon; }
            set
            {
                _companyModeIcon = value;
                OnPropertyChanged("CompanyModeIcon");
            }
        }

        public string CompanyModeDisplay
        {
            get { return _companyModeDisplay; }
            set
            {
                _companyModeDisplay = value;
                OnPropertyChanged("CompanyModeDisplay");
            }
        }

        public VMFreelanceDashboardPanelCharter VMFreelanceDashboardPanelCharter { get; set; }
        public VMFreelanceDashboardPanelRoute VMFreelanceDashboardPanelRoute { get; set; }
        public VMFreelanceDashboardPanelVA VMFreelanceDashboardPanelVA { get; set; }
        public VMFreelanceDashboardPanelTours VMFreelanceDashboardPanelTours { get; set; }

        public BaseCommand NavigateToManualCommand { get; set; }

        public BaseCommand SwitchModeCommand { get; set; }

        public BaseCommand NavigateToPricingCommand { get; set; }

        public FrameworkElement FrameworkElement { get; set; }

        /// <summary>
        /// The four panel view models are created here, so the bound panel properties are never
        /// null before Init runs; Load only fills them.
        /// </summary>
        public VMFreelanceDashboard()
        {
            VMFreelanceDashboardPanelCharter = new VMFreelanceDashboardPanelCharter();
            VMFreelanceDashboardPanelRoute = new VMFreelanceDashboardPanelRoute();
            VMFreelanceDashboardPanelVA = new VMFreelanceDashboardPanelVA();
            VMFreelanceDashboardPanelTours = new VMFreelanceDashboardPanelTours();

            NavigateToManualCommand = new BaseCommand(() => Navigation.NavigateToExternalUrl("https://manual.example/en/freelancedashboard", false));

            SwitchModeCommand = new BaseCommand(() => Navigation.NavigateToPreferences(3));
            NavigateToPricingCommand = new BaseCommand(() => Navigation.NavigateToExtendSubscriptionWeb());
        }

        void Load()
        {
            // A null Content and a flight without an aircraft both fall through to the normal
            // dashboard load.
            Flight f = SoapClient.GetCurrenHumanFlight(AccessParams, CurrentCompany.Id).Content;
            if (f != null && f.AircraftId != null)
            {
                // Navigation is sent through InvokeOnUIThread, and the return skips every panel
                // load, the subscription lookup and ComputeShowTexts.
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => Navigation.NavigateToFlightTracking(f.AircraftId.Value, true)); //Navigate to the flight tracking of the currently flown aircraft, no need to go further of the dashboard
                return;
            }
            // A single missions result is passed to the charter, VA and tours panels; the route
            // panel's Load takes no argument.
            var vm_missions = SoapClient.GetMissionsByCompanyID(AccessParams, CurrentCompany.Id);
            GlobalData.Instance.RefreshPeople();
            GlobalData.Instance.RefreshCompanyData();//Because we need the current balance, and aircrafts for the rules comtrol
            VMNavigationMenuFreelance.Instance.RefreshCompanyData();
            this.VMFreelanceDashboardPanelCharter.Load(vm_missions);
            this.VMFreelanceDashboardPanelRoute.Load();
            this.VMFreelanceDashboardPanelVA.Load(vm_missions);
            this.VMFreelanceDashboardPanelTours.Load(vm_missions);

            // Load subscription status so we know if the user has a 24H pass to use
            var subResult = WSConf.AuthWSClient().GetSubscriptionStatus(new BrariTec.Api.Auth.WSParams { AccessParams = AuthenticationBusiness.GetAccessToken() });
            // When the lookup fails, the pass count, session flag and status text keep their
            // previous values.
            if (subResult.IsSuccess)
            {
                var sub = subResult.Content;
                // For example, 2 credits with no active subscription gives true. 2 credits with an
                // active subscription gives false, and 0 credits gives false whatever the
                // subscription state.
                _freelance24HPassOnly = sub.FreelanceCredits > 0 && !sub.SubscriptionActive;
                Freelance24HPassCount = sub.FreelanceCredits;
                var sessionEnd = sub.FreelanceCreditCurrentSessionEnd;
                // A session counts as active only if an end time exists and is later than the
                // current UTC time. A missing or past end gives the "No active session" text.
                FreelanceCreditSessionActive = sessionEnd.HasValue && sessionEnd.Value > System.DateTime.UtcNow;
                // The end time is formatted as abbreviated month, day and 24-hour time, with the
                // month name taken from the current culture.
                FreelanceCreditSessionStatus = FreelanceCreditSessionActive
                    ? $"Session active until {sessionEnd.Value:MMM d, HH:mm} UTC"
                    : "No active session";
            }

            // Runs whether or not the subscription lookup succeeded, so the flags reflect the
            // latest company data and the last known pass flag.
            ComputeShowTexts();
        }

        public override void Init()
        {
            base.Init();
            Load();
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        public override bool ShouldAutoRefresh()
        {
            return true;
        }

        /// <summary>
        /// For example, with no advanced unlock and no pass-only state, the start-advanced button,
        /// onboarding section and side panel show. With the unlock, Advanced mode and pass-only
        /// state, the career subscription prompt, freelance section, pass info box and side panel
        /// show. With the unlock in Freelance mode, the banner shows and both sections and the side
        /// panel are hidden.
        /// </summary>
        public void ComputeShowTexts()
        {
            bool inAdvancedMode = CurrentCompany.ManagementMode == ManagementMode.Advanced;
            bool hasFullAccess = CurrentCompany.IsAdvancedManagementModeUnlocked;

            ShowBanner = CurrentCompany.ManagementMode == ManagementMode.Freelance;
            //Show the "Start advanced career" button when the user
            //hasn't unlocked Advanced yet. Hidden for 24H-pass freelancers.
            ShowStartAdvancedButton = !hasFullAccess && !_freelance24HPassOnly;
            // This flag and ShowStartAdvancedButton share the !hasFullAccess condition and differ
            // only on the pass flag, so at most one of them is true.
            ShowGetSubscriptionInOnboarding = !hasFullAccess && _freelance24HPassOnly;

            //"Freelance switch mode" button on the right panel
            ShowSwitchToAdvancedButton = hasFullAccess && inAdvancedMode && !_freelance24HPassOnly;
            // This flag is the pass-only counterpart of ShowSwitchToAdvancedButton under the same
            // unlock-and-Advanced condition, so the two never show together.
            ShowGetSubscriptionInFreelanceCareer = hasFullAccess && inAdvancedMode && _freelance24HPassOnly;

            //If we haven't full access, then we're in onboarding career
            //remember IsAdvancedManagementModeUnlocked function is true if is user has 'Freelance' and we removed that role at onboarding.
            //therefore when playing onboarding we dont have that role.
            ShowOnboardingSection = !hasFullAccess;

            //If we have full access AND we're in advanced management mode, then we're in freelance career
            ShowFreelanceSection = hasFullAccess && inAdvancedMode;

            ShowPassInfoBox = _freelance24HPassOnly;

            // Without the unlock the panel always shows, whatever the mode; with it, the panel
            // depends only on being in Advanced mode.
            ShowSidePanel = !hasFullAccess || inAdvancedMode;

            ComputeCompanyModeIcon();
        }

        void ComputeCompanyModeIcon()
        {
            CompanyModeIcon = Helper.GetCompanyCurrentModeIcon(CurrentCompany);
            // The icon is recomputed on every call, but the display text is set only for Advanced
            // mode while still locked. In every other case CompanyModeDisplay keeps its earlier
            // value, which is null until this branch runs.
            if (CurrentCompany.ManagementMode == ManagementMode.Advanced && !CurrentCompany.IsAdvancedManagementModeUnlocked)
            {
                CompanyModeDisplay = "You're in Onboarding Mode, the best way to begin your BrariTec journey.\r\n\r\nYou start as a freelance pilot, with no company to manage yet.\r\nEvery job you fly in Onboarding mode earns you money. Aircraft and crew are provided, maintenance and fuel fully covered.\r\nFocus only on flying and building up credits and experience.\r\n\r\nThe more you fly in Onboarding Mode, the more credits you'll get when you start your company in Advanced Career Mode later.\r\nOnboarding mode is only available once, it's in your best interest to stay here and grow your balance before switching to full management.";
            }
        }
    }

}
