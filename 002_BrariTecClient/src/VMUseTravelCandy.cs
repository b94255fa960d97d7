/*
 * View model for the dialog that offers a Travel Candy to move an aircraft and pilot to a pending
 * job's departure airport. Construction fills the list of eligible aircraft, preselects the first
 * one, resolves the job's departure and destination airports from the local cache and builds the
 * description text. Using a candy hands the chosen aircraft and airport to the Halloween event
 * logic. Its callback then opens either the aircraft prepare page or My Missions, and either way
 * the dialog closes through the Window property.
 */
using BrariTec.Api;
using Telerik.Windows.Controls.Primitives;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMUseTravelCandy : BaseViewModel
    {
        private bool _showLoader;
        public bool ShowLoader
        {
            get { return _showLoader; }
            set { _showLoader = value; OnPropertyChanged(nameof(ShowLoader)); }
        }

        private BrariTec.Api.Airport _travelTokenAirport;
        public BrariTec.Api.Airport TravelTokenAirport
        {
            get { return _travelTokenAirport; }
            set { _travelTokenAirport = value; OnPropertyChanged(nameof(TravelTokenAirport)); }
        }

        private VMGlobalAircraft _travelTokenAircraft;
        public VMGlobalAircraft TravelTokenAircraft
        {
            get { return _travelTokenAircraft; }
            set { _travelTokenAircraft = value; OnPropertyChanged(nameof(TravelTokenAircraft)); }
        }

        private bool _noAircraftAvailable;
        public bool NoAircraftAvailable
        {
            get { return _noAircraftAvailable; }
            set { _noAircraftAvailable = value; OnPropertyChanged(nameof(NoAircraftAvailable)); }
        }

        private bool _canUseTravelToken;
        public bool CanUseTravelToken
        {
            get { return _canUseTravelToken; }
            set { _canUseTravelToken = value; OnPropertyChanged(nameof(CanUseTravelToken)); }
        }

        private string _noAircraftAvailableText;
        public string NoAircraftAvailableText
        {
            get { return _noAircraftAvailableText; }
            set { _noAircraftAvailableText = value; OnPropertyChanged(nameof(NoAircraftAvailableText)); }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; OnPropertyChanged(nameof(Description)); }
        }

        public ObservableRangeCollection<VMGlobalAircraft> TravelTokenAircrafts { get; set; }

        public BaseCommand UseTravelTokenCommand { get; set; }
        public BaseCommand CancelCommand { get; set; }

        /// <summary>
        /// Set by whoever opens the dialog; when it is left null, the commands still navigate but
        /// nothing is closed.
        /// </summary>
        public Window Window { get; set; }
        private BrariTec.Api.Mission _mission;

        public VMUseTravelCandy(BrariTec.Api.Mission mission)
        {
            _mission = mission;
            InitIntern();
        }

        private void InitIntern()
        {
            this.TravelTokenAircrafts = new ObservableRangeCollection<VMGlobalAircraft>();

            // Eligible aircraft exclude the JET and HEAVYJET classes and freelance aircraft,
            // sorted by Identifier so the preselected first entry is predictable.
            List<VMGlobalAircraft> aircrafts = (from a in GlobalData.Instance.Aircrafts
                                                where a.AircraftType.AircraftClass.ShortName != "JET"
                                                where a.AircraftType.AircraftClass.ShortName != "HEAVYJET"
                                                where a.Aircraft.IsFreelanceAircraft == false
                                                orderby a.Aircraft.Identifier
                                                select a).ToList();
            NoAircraftAvailable = aircrafts.Count == 0;
            this.TravelTokenAircrafts.AddRange(aircrafts);
            NoAircraftAvailableText = "No aircraft available";
            // TravelTokenAirport is still null at this point, so CanUseTravelToken becomes false
            // here and turns true only once the airport below is set, provided an aircraft was
            // found.
            TravelTokenAircraft = TravelTokenAircrafts.FirstOrDefault();
            UseTravelTokenCommand = new BaseCommand(() => CMDUseTravelToken());
            CancelCommand = new BaseCommand(() => CMDCancel());

            // The job's base airport is the departure the candy travels to. Both lookups are
            // dereferenced for the description, so both airports must resolve from the cache.
            TravelTokenAirport = LocalAirportsCache.Instance.GetAirport(_mission.BaseAirportId);
            var destinationAirport = LocalAirportsCache.Instance.GetAirport(_mission.MainAirportId);

            int count = VMWorldEventHalloween.GetTravelCandiesCount();
            Description = string.Format("The {0} job from {1} to {2} is in your Pending Jobs.\r\n\r\nYou can use one of your Travel Candy ({3} remaining) to transport your aircraft and pilot to the job's departure ({4}).",
                _mission.Description, TravelTokenAirport.ICAO, destinationAirport.ICAO, count, TravelTokenAirport.ICAO);
        }

        private void CMDCancel()
        {
            Navigation.NavigateToMyMissions(selectedMissionId: _mission.Id);
            this.Window?.Close();
        }

        private void CMDUseTravelToken()
        {
            // An empty aircraft list leaves the selection null, and then nothing is sent and the
            // dialog stays open.
            if (TravelTokenAircraft == null) return;
            var a = TravelTokenAircraft.Aircraft;
            // The callback receives whether the candy was actually used.
            VMWorldEventHalloween.CandyTravel(TravelTokenAirport, a, (used) => CandyTravelCallback(used));
        }

        private void CandyTravelCallback(bool used)
        {
            if (used)
            {
                // On success the mission's cargo and charters are passed to the prepare page.
                Navigation.NavigateToAircraftPrepare(TravelTokenAircraft.Aircraft.Id,
                    cargos: _mission.Cargos, charters: _mission.Charters);
            }
            else
            {
                // When no candy was used, the user returns to My Missions with this job selected,
                // the same as Cancel.
                Navigation.NavigateToMyMissions(selectedMissionId: _mission.Id);
            }
            this.Window?.Close();
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Recomputes CanUseTravelToken whenever either input changes. Its own change
            // notification also passes through here but matches neither name, so the override does
            // not recurse.
            if (propertyName == nameof(TravelTokenAircraft) || propertyName == nameof(TravelTokenAirport))
            {
                CanUseTravelToken = (TravelTokenAirport != null && TravelTokenAircraft != null);
            }
        }
    }
}
