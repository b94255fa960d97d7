/*
 * Shows one company's profile: owner pilot, dashboard figures, aircraft and badges, plus commands
 * for flights, ranks, chat, mail and credit transfers. A constructor picks the lookup key, either
 * a company id or an airline code. Init resolves that key to a Company, stops with a message when
 * none is found or the company is deleted, and otherwise fills the display properties.
 * SearchCompanyCommand reruns Init through Async.Run, which is how a newly typed AirlineCode gets
 * looked up. Collections are replaced on the UI thread after the service calls finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

using BrariTec.Api;
using BrariTec.Api.Auth;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMCompanyDetail : BaseViewModel
    {
        private Company _company;
        public Company Company
        {
            get { return _company; }
            set
            {
                _company = value;
                OnPropertyChanged("Company");
            }
        }

        private WSCompanyData _currentCompanyData;
        public WSCompanyData CurrentCompanyData
        {
            get { return _currentCompanyData; }
            set
            {
                _currentCompanyData = value;
                OnPropertyChanged("CurrentCompanyData");
            }
        }

        public ObservableRangeCollection<VMGlobalAircraft> CompanyAircrafts { get; set; }
        public ObservableRangeCollection<VMCompanyBadge> CompanyBadges { get; set; }

        private string _airlineCode;
        public string AirlineCode
        {
            get { return _airlineCode; }
            set
            {
                _airlineCode = value;
                OnPropertyChanged("AirlineCode");
            }
        }

        private PeopleVM _peopleVM;
        public PeopleVM PeopleVM
        {
            get { return _peopleVM; }
            set
            {
                _peopleVM = value;
                OnPropertyChanged("PeopleVM");
            }
        }

        private string _fbosDisplay;
        public string FBOsDisplay
        {
            get { return _fbosDisplay; }
            set
            {
                _fbosDisplay = value;
                OnPropertyChanged("FBOsDisplay");
            }
        }

        private string _payBonusFactorDisplay;
        public string PayBonusFactorDisplay
        {
            get { return _payBonusFactorDisplay; }
            set
            {
                _payBonusFactorDisplay = value;
                OnPropertyChanged("PayBonusFactorDisplay");
            }
        }

        private string _aircraftsDisplay;
        public string AircraftsDisplay
        {
            get { return _aircraftsDisplay; }
            set
            {
                _aircraftsDisplay = value;
                OnPropertyChanged("AircraftsDisplay");
            }
        }

        private string _activeAircraftsDisplay;
        public string ActiveAircraftsDisplay
        {
            get { return _activeAircraftsDisplay; }
            set
            {
                _activeAircraftsDisplay = value;
                OnPropertyChanged("ActiveAircraftsDisplay");
            }
        }

        private string _employeesDisplay;
        public string EmployeesDisplay
        {
            get { return _employeesDisplay; }
            set
            {
                _employeesDisplay = value;
                OnPropertyChanged("EmployeesDisplay");
            }
        }

        private string _vABackgroundColor;
        public string VABackgroundColor
        {
            get { return _vABackgroundColor; }
            set
            {
                _vABackgroundColor = value;
                OnPropertyChanged("VABackgroundColor");
            }
        }

        private bool _showNoBadge;
        public bool ShowNoBadge
        {
            get { return _showNoBadge; }
            set
            {
                _showNoBadge = value;
                OnPropertyChanged("ShowNoBadge");
            }
        }

        private bool _inSameWorld;
        public bool InSameWorld
        {
            get { return _inSameWorld; }
            set
            {
                _inSameWorld = value;
                OnPropertyChanged("InSameWorld");
            }
        }

        public BaseCommand SearchCompanyCommand { get; set; }

        public BaseCommand DisplayFlightsCommand { get; set; }

        public BaseCommand ChatCommand { get; set; }
        public BaseCommand MailCommand { get; set; }
        public BaseCommand SendCreditsCommand { get; set; }
        public BaseCommand ShowRanksCommand { get; set; }
        /// <summary>
        /// Shared setup for every constructor: empty collections, the commands, and a white
        /// background until a company is loaded.
        /// </summary>
        public VMCompanyDetail()
        {
            CompanyAircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            CompanyBadges = new ObservableRangeCollection<VMCompanyBadge>();
            SearchCompanyCommand = new BaseCommand(() => SearchCompany());
            DisplayFlightsCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToFlights(null, null, Company, null, null, null, false);
            });
            ChatCommand = new BaseCommand(Chat);
            MailCommand = new BaseCommand(Mail);
            SendCreditsCommand = new BaseCommand(SendCredits);
            ShowRanksCommand = new BaseCommand(ShowRanks);
            VABackgroundColor = "White";
        }

        /// <summary>
        /// Lookup by airline code; Init searches for that code in the current world.
        /// </summary>
        public VMCompanyDetail(string airlineCode) : this()
        {
            AirlineCode = airlineCode;
        }

        /// <summary>
        /// Company id given at construction; the next Init uses it once and then clears it.
        /// </summary>
        Guid? _initCompanyId = null;
        public VMCompanyDetail(Guid companyId) : this()
        {
            _initCompanyId = companyId;
        }

        public override void Init()
        {
            base.Init();

            // load from company id or airline code
            if (_initCompanyId != null)
            {
                // The id path also fills AirlineCode from the loaded company. Clearing
                // _initCompanyId makes later Init calls, such as from SearchCompany, look up by
                // AirlineCode instead.
                Company = GlobalData.Instance.SoapClient.GetCompanyById(_initCompanyId.Value);
                AirlineCode = Company.AirlineCode;
                _initCompanyId = null;
            }
            else if (AirlineCode != null)
            {
                // The code lookup is scoped to the current world's id.
                Company = GlobalData.Instance.SoapClient.GetCompanyByCode(AirlineCode, GlobalData.Instance.CurrentWorld.Id);
            }

            // When a code has no match, a message is shown and the display properties from any
            // earlier load are left unchanged.
            if (AirlineCode != null && Company == null)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "No company with this Arline Code has been found.");
                });
                return;
            }

            if (Company != null && Company.IsDeleted)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, "This company is not active anymore.");
                });
                return;
            }

            // When neither an id nor a code was given, Company stays null and Init does nothing
            // more.
            if (Company != null)
            {
                // Virtual airlines get the green background from VABusiness; all other companies
                // get white.
                if (Company.IsVA)
                    VABackgroundColor = VABusiness.GetVABackgroundGreenColor();
                else
                    VABackgroundColor = "White";

                // InSameWorld compares the shown company's world with the user's own company's
                // world.
                InSameWorld = Company.WorldId == CurrentCompany.WorldId;
                var pilot = GlobalData.Instance.SoapClient.GetCompanyOwnerPilot(Company.Id);
                PeopleVM = new PeopleVM(pilot);

                // Dashboard figures are loaded before the aircraft and badge requests.
                LoadCompanyDasboard();

                // load aircrafts and badges
                var aircrafts = GlobalData.Instance.SoapClient.GetAircraftsByCompanyID(GlobalData.Instance.AccessParams, Company.Id, false).OrderBy(a => a.Aircraft.AircraftType.DisplayName).Select(a => new VMGlobalAircraft(a)).ToList();

                // Aircraft are sorted by type display name before wrapping. Badges come from the
                // auth service for the company owner, and ShowNoBadge is true when that list is
                // empty.
                var badges = WSConf.AuthWSClient().GetUserBadges(AuthenticationBusiness.GetAccessToken(), Company.OwnerId).Content;
                ShowNoBadge = badges.Length == 0;

                // must be done in UI thread
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    // Both collections are cleared and refilled, so a new search replaces the
                    // previous company's items.
                    CompanyBadges.Clear();
                    CompanyBadges.AddRange(badges.Select(b => new VMCompanyBadge(b)));

                    CompanyAircrafts.Clear();
                    CompanyAircrafts.AddRange(aircrafts);
                });
            }
        }

        /// <summary>
        /// Does nothing until a company is loaded, like Chat and Mail.
        /// </summary>
        private void ShowRanks()
        {
            if (Company != null)
                Navigation.NavigateToRanks(Company.Id);
        }

        /// <summary>
        /// Opens the send-credits dialog for the displayed company.
        /// </summary>
        private void SendCredits()
        {
            Navigation.LaunchSendCreditsDialog(Company);
        }

        /// <summary>
        /// Chat and Mail do nothing until a company is loaded; Mail addresses the company's airline
        /// code within its own world.
        /// </summary>
        void Chat()
        {
            if (Company != null)
                VMChat.Instance.TellCompany(Company);
        }

        void Mail()
        {
            if (Company != null)
                Navigation.NavigateToMails(Company.AirlineCode, null, Company.WorldId);
        }

        /// <summary>
        /// Reruns the full lookup, using the current AirlineCode, through Async.Run with a wait
        /// message.
        /// </summary>
        void SearchCompany()
        {
            Async.Run(() =>
            {
                Init();
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Fetches the computed company figures, then builds the dashboard labels from them.
        /// </summary>
        void LoadCompanyDasboard()
        {
            this.CurrentCompanyData = GlobalData.Instance.SoapClient.ComputeCompanyData(Company.Id);

            // The bonus factor is shown only when it is positive, formatted as a whole percent by
            // P0; for example, 0.15 shows as 15 percent.
            if (Company.PayBonusFactor > 0)
                PayBonusFactorDisplay = $"Bonus Factor : {Company.PayBonusFactor:P0}";
            else
                PayBonusFactorDisplay = string.Empty;

            AircraftsDisplay = CurrentCompanyData.NumberOfAircrafts == 1 ? $"Aircraft" : $"Aircraft";
            ActiveAircraftsDisplay = CurrentCompanyData.NumberOfActiveAircrafts == 1 ? $"Flying Aircraft" : $"Flying Aircraft";
            // The FBO and employee labels use the plural form for any count other than 1,
            // including 0.
            FBOsDisplay = CurrentCompanyData.NumberOfFBOs == 1 ? $"FBO" : $"FBOs";
            EmployeesDisplay = CurrentCompanyData.NumberOfEmployees == 1 ? $"Employee" : $"Employees";
        }
    }

    /// <summary>
    /// Wraps a badge for display, with a tooltip made of its name and its creation date in short
    /// date form.
    /// </summary>
    public class VMCompanyBadge : BaseViewModel
    {
        public string Tooltip { get; set; }
        public Badge Badge { get; set; }

        public VMCompanyBadge(Badge b)
        {
            Badge = b;
            Tooltip = $"{b.Name} {b.CreationDate.ToShortDateString()}";
        }
    }
}
