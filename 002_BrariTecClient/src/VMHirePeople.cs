/*
 * View model for a page that either evaluates a job-market candidate, offering a weekly hire or a
 * day-based freelance contract, or manages a person already working for the company. The
 * constructor sets up the commands and can preselect both airports from the local airport cache.
 * Init must run before the commands are used: it finds the person, sorts their class
 * certifications and builds the banner and contract texts. Hire and Freelance send their request
 * off the UI thread through Async.Run. On failure they show the server's message; on success they
 * drop the person from the job market list and navigate back, and in both cases they reload the
 * employees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMHirePeople : BaseViewModel
    {
        /// <summary>
        /// Kept from the constructor so Init can look the person up later.
        /// </summary>
        private Guid _peopleID;
        private PeopleVM _peopleVM;
        private WSPeople _wsPeople;
        private Airport _selectedHomeAirport;
        private Airport _selectedFreelanceAirport;
        private List<Airport> _airports;
        /// <summary>
        /// Freelance contract length in days, starting at 1; Freelance sends it to the server as
        /// hours, so 3 days become 72.
        /// </summary>
        private int _days;
        private string _hireContractDisplay;
        private string _freelanceContractDisplay;
        private string _fireContractDisplay;
        private string _resultDisplay;
        private string _bannerTitle;

        public PeopleVM PeopleVM { get => _peopleVM; set { _peopleVM = value; OnPropertyChanged(nameof(PeopleVM)); } }
        public WSPeople WSPeople { get => _wsPeople; set { _wsPeople = value; OnPropertyChanged(nameof(WSPeople)); } }
        public Airport SelectedHomeAirport { get => _selectedHomeAirport; set { _selectedHomeAirport = value; OnPropertyChanged(nameof(SelectedHomeAirport)); } }
        public Airport SelectedFreelanceAirport { get => _selectedFreelanceAirport; set { _selectedFreelanceAirport = value; OnPropertyChanged(nameof(SelectedFreelanceAirport)); } }
        public List<Airport> Airports { get => _airports; set { _airports = value; OnPropertyChanged(nameof(Airports)); } }
        public int Days { get => _days; set { _days = value; OnPropertyChanged(nameof(Days)); } }
        public string HireContractDisplay { get => _hireContractDisplay; set { _hireContractDisplay = value; OnPropertyChanged(nameof(HireContractDisplay)); } }
        public string FreelanceContractDisplay { get => _freelanceContractDisplay; set { _freelanceContractDisplay = value; OnPropertyChanged(nameof(FreelanceContractDisplay)); } }
        public string FireContractDisplay { get => _fireContractDisplay; set { _fireContractDisplay = value; OnPropertyChanged(nameof(FireContractDisplay)); } }
        public string ResultDisplay { get => _resultDisplay; set { _resultDisplay = value; OnPropertyChanged(nameof(ResultDisplay)); } }
        public string BannerTitle { get => _bannerTitle; set { _bannerTitle = value; OnPropertyChanged(nameof(BannerTitle)); } }

        public BaseCommand HireCommand { get; set; }
        public BaseCommand FreelanceCommand { get; set; }
        public BaseCommand GoBackCommand { get; set; }


        /// <summary>
        /// When airportId is given, both pickers start on the same cached airport; otherwise both
        /// stay unset until the user picks one.
        /// </summary>
        public VMHirePeople(Guid peopleID, Guid? airportId)
        {
            _peopleID = peopleID;
            HireCommand = new BaseCommand(() => { Hire(); });
            FreelanceCommand = new BaseCommand(() => { Freelance(); });
            Days = 1;
            GoBackCommand = new BaseCommand(() => { Navigation.NavigateToHumanRessources(false, false); });
            Airports = LocalAirportsCache.Instance.AllAirports;
            ResultDisplay = "";

            if (airportId != null)
            {
                SelectedHomeAirport = LocalAirportsCache.Instance.GetAirport(airportId);
                SelectedFreelanceAirport = LocalAirportsCache.Instance.GetAirport(airportId);
            }
        }

        /// <summary>
        /// Uses the already loaded employee if one matches the id; otherwise it fetches the person
        /// from the server by id and wraps them in a new PeopleVM, so WSPeople and PeopleVM
        /// describe the same person in both branches.
        /// </summary>
        public override void Init()
        {
            PeopleVM = GlobalData.Instance.Employees.FirstOrDefault(p => p.WSPeople.People.Id == _peopleID);
            if (PeopleVM == null)
            {
                WSPeople = GlobalData.Instance.SoapClient.GetPeopleByID(_peopleID);
                PeopleVM = new PeopleVM(WSPeople);
            }
            else
                WSPeople = PeopleVM.WSPeople;

            if (WSPeople?.People?.ClassCertifications != null)
            {
                // The sorted list is assigned back onto WSPeople.People, so anything reading
                // ClassCertifications afterwards sees it in aircraft class Order.
                WSPeople.People.ClassCertifications = WSPeople.People.ClassCertifications.OrderBy(c => c.AircraftClass.Order).ToList();
            }

            if (PeopleVM.IsJobMarket)
            {
                BannerTitle = $"Evaluate {WSPeople.People.Pseudo} ({AirportBusiness.GetJobName(WSPeople.People.Category)})";

                // Mechanics get a flat daily freelance rate of three times PerFlightHourWages, so
                // wages of 20 show as 60.00 Cr. per day. Other categories show the hourly wage,
                // with that same triple as the daily minimum.
                if (WSPeople.People.Category == PeopleCategory.Mechanic)
                {
                    FreelanceContractDisplay = $"Pay {WSPeople.People.PerFlightHourWages * 3:N2} Cr. per day";
                    HireContractDisplay = $"Hire for {WSPeople.People.WeeklyGarantedSalary:N2} Cr. per week";
                }
                else
                {
                    FreelanceContractDisplay = $"Pay {WSPeople.People.PerFlightHourWages:N2} Cr. wages per flight hour, with a guaranteed minimum of {WSPeople.People.PerFlightHourWages * 3:N2} Cr. per day";
                    HireContractDisplay = $"Hire for {WSPeople.People.PerFlightHourSalary:N2} Cr. per flight hour, with a guaranteed minimum of {WSPeople.People.WeeklyGarantedSalary:N2} Cr. per week";
                }
            }
            else
            {
                BannerTitle = $"Manage {WSPeople.People.Pseudo} ({AirportBusiness.GetJobName(WSPeople.People.Category)})";

                // The return notice appears only for people with no HiredSince date, and never for
                // the person held in GlobalData.Instance.People.
                if (!WSPeople.People.HiredSince.HasValue && WSPeople.People.Id != GlobalData.Instance.People.Id)
                {
                    FireContractDisplay = $"Freelances need to be returned at the departure Airport {WSPeople.People.HomeAirport.ICAO} ({WSPeople.People.HomeAirport.Name}) for {WSPeople.People.FreelanceUntil}";
                }
            }

            System.Threading.Thread.Sleep(300);
        }

        /// <summary>
        /// Plays the signature sound, then requests a freelance contract at the chosen freelance
        /// airport for Days * 24 hours on a worker thread.
        /// </summary>
        private void Freelance()
        {
            Helper.PlaySound("Resources\\Sounds\\Signature.mp3");

            Async.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.FreelanceStart(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _wsPeople.People.Id, SelectedFreelanceAirport.Id, Days * 24);

                if (!result.IsOk)
                {
                    // On failure the page stays open and shows the server's message.
                    ResultDisplay = result.Message;
                }
                else
                {
                    // Removes the person from the open human resources view's job market list, if
                    // that view exists, so it is not offered again.
                    VMHumanResources.CurrentInstance?.RemovePeopleJobMarket(_wsPeople.People.Id);
                    GoBack();
                }

                // Employees are reloaded after both success and failure.
                GlobalData.Instance.LoadEmployeesInUIThread();
            }, $"Hiring {_wsPeople.People.Pseudo} as Freelance...");
        }

        /// <summary>
        /// Only the busy message depends on IsFreelance; the hire request itself is the same, with
        /// SelectedHomeAirport as the base.
        /// </summary>
        public void Hire()
        {
            Helper.PlaySound("Resources\\Sounds\\Signature.mp3");

            string syncMessage;

            if (PeopleVM.IsFreelance)
                syncMessage = "Freelance Hiring...";
            else
                syncMessage = $"Hiring {_wsPeople.People.Pseudo}...";

            Async.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.HirePeople(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _wsPeople.People.Id, SelectedHomeAirport.Id);
                if (!result.IsOk)
                    ResultDisplay = result.Message;
                else
                {
                    VMHumanResources.CurrentInstance?.RemovePeopleJobMarket(_wsPeople.People.Id);
                    GoBack();
                }

                GlobalData.Instance.LoadEmployeesInUIThread();
            }, syncMessage);
        }

        /// <summary>
        /// Hire and Freelance call this from their worker thread, so the navigation is sent to the
        /// UI thread.
        /// </summary>
        private void GoBack()
        {
            InvokeOnUIThread(() => { Navigation.NavigateBack(); });
        }
    }
}
