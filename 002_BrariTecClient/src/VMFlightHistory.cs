/*
 * Loads one recorded flight by id and turns it into bindable state for a history screen: a
 * description line, event lists, an altitude chart, coloured track paths, a nav log route, related
 * jobs, crew, a flight score and two stat tables. Init must run first; it fetches the flight and
 * its compressed event points and caches the points in _events, which every Compute helper and the
 * track colouring then read. Collection changes are pushed through ViewModelBase.InvokeOnUIThread.
 * The overridden OnPropertyChanged turns some setter calls into actions: saving map settings,
 * recolouring tracks, or reloading nearby airports and METAR bounds on a background thread that
 * waits until requests stop arriving.
 */
using BrariTec.Api;
using BrariTec.Environment;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// View model for one past flight, keyed by the Guid passed to the constructor; nothing is
    /// fetched until Init is called.
    /// </summary>
    public class VMFlightHistory : BaseViewModel
    {

        /// <summary>
        /// Setting this saves the choice to LocalConf and reloads airports right away (see
        /// OnPropertyChanged), because the airstrip choice changes the minimum airport size used at
        /// high zoom.
        /// </summary>
        public bool ShowAirstrips {
            get { return _showAirstrips; }
            set {
                _showAirstrips = value;
                OnPropertyChanged("ShowAirstrips");
            }
        }
        public bool ShowAirports {
            get { return _showAirports; }
            set {
                _showAirports = value;
                OnPropertyChanged("ShowAirports");
            }
        }

        /// <summary>
        /// Saved to LocalConf on every change; LoadAirportsAndMetars reads it to pick which airport
        /// size classes to show.
        /// </summary>
        public int ZoomLevel {
            get { return _zoomLevel; }
            set {
                _zoomLevel = value;
                OnPropertyChanged("ZoomLevel");
            }
        }
        /// <summary>
        /// Only when true does an airport reload also push the new bounds and minimum size to
        /// VMMetars.
        /// </summary>
        public bool ShowMetars {
            get { return _showMetars; }
            set {
                _showMetars = value;
                OnPropertyChanged("ShowMetars");
            }
        }

        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        /// <summary>
        /// The four ShowAirportsSize flags are written by LoadAirportsAndMetars from the zoom
        /// level, often from its worker thread, rather than by the user.
        /// </summary>
        public bool ShowAirportsSize5 {
            get { return _showAirportsSize5; }
            set {
                _showAirportsSize5 = value;
                OnPropertyChanged("ShowAirportsSize5");
            }
        }
        public bool ShowAirportsSize4 {
            get { return _showAirportsSize4; }
            set {
                _showAirportsSize4 = value;
                OnPropertyChanged("ShowAirportsSize4");
            }
        }
        public bool ShowAirportsSize321 {
            get { return _showAirportsSize321; }
            set {
                _showAirportsSize321 = value;
                OnPropertyChanged("ShowAirportsSize321");
            }
        }
        public bool ShowAirportsSize0 {
            get { return _showAirportsSize0; }
            set {
                _showAirportsSize0 = value;
                OnPropertyChanged("ShowAirportsSize0");
            }
        }
        /// <summary>
        /// Kept across airport reloads by matching ICAO; it becomes null when the airport is not in
        /// the newly loaded list.
        /// </summary>
        public AirportMapVM SelectedAirport {
            get { return _selectedAirport; }
            set {
                _selectedAirport = value;
                OnPropertyChanged("SelectedAirport");
            }
        }

        private bool _showAirstrips;
        private bool _showAirports;
        private int _zoomLevel;
        private bool _showMetars;
        private bool _showAirportsSize5;
        private bool _showAirportsSize4;
        private bool _showAirportsSize321;
        private bool _showAirportsSize0;
        private AirportMapVM _selectedAirport;
        private Location _mapCenter;
        private Rect _mapBounds;

        /// <summary>
        /// Any change starts an airport reload on a pool task; Init sets it to the departure
        /// airport's coordinates.
        /// </summary>
        public Location MapCenter {
            get { return _mapCenter; }
            set {
                _mapCenter = value;
                OnPropertyChanged("MapCenter");
            }
        }
        public Rect MapBounds {
            get { return _mapBounds; }
            set {
                _mapBounds = value;
                OnPropertyChanged("MapBounds");
            }
        }

        public Airport DepartureAirport { get; set; }
        public Airport ArrivalAirport { get; set; }

        /// <summary>
        /// The map control itself; LoadAirportsAndMetars does nothing while it is null and reads
        /// its LocationRect for the visible area.
        /// </summary>
        public RadMap Map { get; set; }

        public string BannerTitle {
            get { return _bannerTitle; }
            set {
                _bannerTitle = value;
                OnPropertyChanged("BannerTitle");
            }
        }

        public string Description {
            get { return _description; }
            set {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        public ObservableRangeCollection<PathData> FlightTracks { get; set; }
        public ObservableRangeCollection<VMGroupedFlightEvent> DisplayedEvents { get; set; }
        public ObservableRangeCollection<VMFlightEvent> DisplayedListEvents { get; set; }

        public bool DisplayNavLogs {
            get {
                return _displayNavLogs;
            }
            set {
                _displayNavLogs = value;
                OnPropertyChanged("DisplayNavLogs");
            }
        }

        public bool CanDisplayNavLogs
        {
            get { return _canDisplayNavLogs; }
            set {
                _canDisplayNavLogs = value;
                OnPropertyChanged("CanDisplayNavLogs");
            }
        }

        public string NavLogsDisplay
        {
            get { return _navLogsDisplay; }
            set {
                _navLogsDisplay = value;
                OnPropertyChanged("NavLogsDisplay");
            }

        }

        public string OnlyShowPartnersDisplay { get; set; }

        public ObservableRangeCollection<VMNavLog> NavLogs { get; set; }
        public ObservableRangeCollection<PathData> NavLogsPath { get; set; }
        public VMMetars Metars { get; set; }

        /// <summary>
        /// Also raises change notices for the two arrival flags, since both are computed from the
        /// flight and have no setters.
        /// </summary>
        public Flight Flight {
            get { return _flight; }
            set {
                _flight = value;
                OnPropertyChanged("Flight");
                OnPropertyChanged("IsArrivalDiverted");
                OnPropertyChanged("IsArrivalAsPlanned");
            }
        }

        /// <summary>
        /// True only when an actual arrival airport is recorded and differs from the intended one;
        /// with no actual arrival both this and IsArrivalAsPlanned are false.
        /// </summary>
        public bool IsArrivalDiverted {
            get {
                if (Flight != null && Flight.ArrivalActualAirportId.HasValue)
                    return Flight.ArrivalIntendedAirportId != Flight.ArrivalActualAirportId.Value;
                return false;
            }
        }

        public bool IsArrivalAsPlanned {
            get {
                if (Flight != null && Flight.ArrivalActualAirportId.HasValue)
                    return Flight.ArrivalIntendedAirportId == Flight.ArrivalActualAirportId.Value;
                return false;
            }
        }

        public bool ShowMapEvents {
            get { return _showMapEvents; }
            set {
                _showMapEvents = value;
                OnPropertyChanged("ShowMapEvents");
            }
        }

        public Aircraft Aircraft {
            get { return _aircraft; }
            set {
                _aircraft = value;
                OnPropertyChanged("Aircraft");
            }
        }

        public AircraftType AircraftType {
            get { return _aircraftType; }
            set {
                _aircraftType = value;
                OnPropertyChanged("AircraftType");
            }
        }

        public ObservableRangeCollection<PeopleVM> Crew { get; set; }
        public ObservableRangeCollection<VMStat> Stats { get; set; }
        public ObservableRangeCollection<VMStat> LandingStats { get; set; }
        public ObservableRangeCollection<Mission> Missions { get; set; }
        public bool HasRelatedJobs {
            get { return _hasRelatedJobs; }
            set {
                _hasRelatedJobs = value;
                OnPropertyChanged("HasRelatedJobs");
            }
        }

        public FlightRating FlightRating {
            get { return _flightRating; }
            set {
                _flightRating = value;
                OnPropertyChanged("FlightRating");
            }
        }

        /// <summary>
        /// Order matters: Init picks First() (AGL altitude) by default and Last() (vertical speed)
        /// for an aircraft class whose ShortName is "GLD".
        /// </summary>
        public List<FlightTracksColorer> FlightTracksColorers { get; set; }
        /// <summary>
        /// Changing the colorer rebuilds FlightTracks from the cached events through
        /// OnPropertyChanged.
        /// </summary>
        public FlightTracksColorer SelectedFlightTracksColorer {
            get { return _selectedFlightTracksColorer; }
            set {
                _selectedFlightTracksColorer = value;
                OnPropertyChanged("SelectedFlightTracksColorer");
            }
        }

        public VMFlightScore VMFlightScore {
            get { return _vmFlightScore; }
            set {
                _vmFlightScore = value;
                OnPropertyChanged("VMFlightScore");
            }
        }
        public VMFlightEventsAltitudeChart VMFlightEventsAltitudeChart { get; set; }



        Flight _flight;
        bool _showMapEvents;
        Aircraft _aircraft;
        AircraftType _aircraftType;
        bool _hasRelatedJobs;
        FlightRating _flightRating;
        FlightTracksColorer _selectedFlightTracksColorer;
        VMFlightScore _vmFlightScore;
        string _bannerTitle;
        string _description;
        bool _displayNavLogs;
        bool _canDisplayNavLogs;
        string _navLogsDisplay;


        /// <summary>
        /// Only prepares empty collections, the three colorers and the altitude chart; the flight
        /// itself is loaded later by Init.
        /// </summary>
        public VMFlightHistory(Guid flightId)
        {
            _flightId = flightId;

            Airports = new ObservableRangeCollection<AirportMapVM>();
            FlightTracks = new ObservableRangeCollection<PathData>();
            DisplayedEvents = new ObservableRangeCollection<VMGroupedFlightEvent>();
            DisplayedListEvents = new ObservableRangeCollection<VMFlightEvent>();
            NavLogs = new ObservableRangeCollection<VMNavLog>();
            NavLogsPath = new ObservableRangeCollection<PathData>();
            Missions = new ObservableRangeCollection<Mission>();
            Crew = new ObservableRangeCollection<PeopleVM>();
            Stats = new ObservableRangeCollection<VMStat>();
            LandingStats = new ObservableRangeCollection<VMStat>();

            FlightTracksColorers = new List<FlightTracksColorer>();
            FlightTracksColorers.Add(new FlightTracksAltitudeAGLColorer());
            FlightTracksColorers.Add(new FlightTracksAltitudeMSLColorer());
            // The order of these three adds is what First() and Last() in Init rely on.
            FlightTracksColorers.Add(new FlightTracksVSpeedColorer());

            VMFlightEventsAltitudeChart = new VMFlightEventsAltitudeChart();

            // Starts from the saved preference; later toggles write back to LocalConf through
            // OnPropertyChanged.
            ShowMapEvents = LocalConf.Current.EnableTrackingMapEvents;

            DisplayNavLogs = true;

            // Shares the app-wide METAR instance, so the reload here and the bounds set later
            // affect that one object.
            Metars = VMMetars.Instance;
            Metars.Reload(false, null);
        }

        /// <summary>
        /// Fetches the flight and everything shown with it in a fixed order: flight and
        /// description, event points and event lists, track colorer, nav logs, related jobs, flight
        /// score, then stats. The colorer must be set after _events is filled, because setting it
        /// is what draws the tracks.
        /// </summary>
        public override void Init()
        {
            base.Init();

            // Setting ZoomLevel here also saves 10 as the last map zoom in LocalConf.
            ZoomLevel = 10;
            BannerTitle = "Flight Track History";

            Flight = GlobalData.Instance.SoapClient.GetFlightById(GlobalData.Instance.AccessParams, _flightId, GlobalData.Instance.CurrentCompany.Id).Content;

            // The description has three shapes depending on where the aircraft type comes from: a
            // registered aircraft (type name and identifier), an addon (type name only), or
            // neither (no aircraft part). Without an actual arrival airport the text ends in "to
            // ... (Canceled)".
            if (Flight != null) {
                DepartureAirport = Flight.DepartureAirport;
                ArrivalAirport = Flight.ArrivalActualAirport;

                if (Flight.AircraftId != null)
                {
                    Aircraft = GlobalData.Instance.SoapClient.GetAircraftByID(Flight.AircraftId.Value);
                    AircraftType = Aircraft.AircraftType;
                    if (ArrivalAirport != null)
                        Description = string.Format("UTC {0:d} {0:HH:mm} - {1} ({2}), From {3} to {4}",
                        Flight.StartTime, Aircraft.AircraftType.DisplayName, Aircraft.Identifier,
                        Flight.DepartureAirport.ICAO, Flight.ArrivalActualAirport.ICAO);
                    else
                        Description = string.Format("UTC {0:d} {0:HH:mm} - {1} ({2}), From {3} to ... (Canceled)",
                        Flight.StartTime, Aircraft.AircraftType.DisplayName, Aircraft.Identifier,
                        Flight.DepartureAirport.ICAO);
                }
                else if(Flight.AircraftAddon != null) {
                    Aircraft = null;
                    AircraftType = Flight.AircraftAddon.AircraftType;
                    if (ArrivalAirport != null)
                        Description = string.Format("UTC {0:d} {0:HH:mm} - {1}, From {2} to {3}",
                        Flight.StartTime, Flight.AircraftAddon.AircraftType.DisplayName,
                        Flight.DepartureAirport.ICAO, Flight.ArrivalActualAirport.ICAO);
                    else
                        Description = string.Format("UTC {0:d} {0:HH:mm} - {1}, From {2} to ... (Canceled)",
                        Flight.StartTime, Flight.AircraftAddon.AircraftType.DisplayName,
                        Flight.DepartureAirport.ICAO);
                }
                else {
                    Aircraft = null;
                    AircraftType = null;
                    if (ArrivalAirport != null)
                        Description = string.Format("UTC {0:d} {0:HH:mm}, From {1} to {2}",
                        Flight.StartTime,
                        Flight.DepartureAirport.ICAO, Flight.ArrivalActualAirport.ICAO);
                    else
                        Description = string.Format("UTC {0:d} {0:HH:mm}, From {1} to ... (Canceled)",
                        Flight.StartTime,
                        Flight.DepartureAirport.ICAO);
                }

                // Centering the map also starts an airport reload, which returns at once if Map is
                // not yet set.
                MapCenter = new Location(DepartureAirport.Latitude, DepartureAirport.Longitude);
            }
            else
            {
                // With no flight the method stops here, so _events stays null and no events, nav
                // logs, jobs, score or stats are loaded.
                Description = "Corrupted flight data.";
                return;
            }

            // The flight's event points arrive zipped; they are unzipped to JSON and deserialized
            // into the list every Compute method reads.
            var data = GlobalData.Instance.SoapClient.GetFlightData(GlobalData.Instance.AccessParams, _flightId);
            if (data.IsOk)
            {
                var json = ZipHelper.Unzip(data.Content);
                _events = Newtonsoft.Json.JsonConvert.DeserializeObject<List<FlightEventPoint>>(json);

                // Writes the unzipped JSON to a new temporary file on each load.
                System.IO.File.WriteAllText(FilesBusiness.NewTmpFile(null), json);

                // The list events and the grouped map events are both derived from the same
                // points; the altitude chart also gets the addon aircraft class when there is one.
                if (_events.Count > 0)
                {
                    var listEvents = VMFlightEvent.Compute(_events, false);
                    var displayedMapEvents = VMGroupedFlightEvent.ComputeGroupedEvents(_events, Flight.AircraftAddon);

                    VMFlightEventsAltitudeChart.Compute(_events, Flight.AircraftAddon?.AircraftType?.AircraftClass, null);

                    // The results are computed first and then swapped into the bound collections
                    // in one UI-thread step.
                    ViewModelBase.InvokeOnUIThread(() => {
                        DisplayedEvents.Clear();
                        DisplayedEvents.AddRange(displayedMapEvents);

                        DisplayedListEvents.Clear();
                        DisplayedListEvents.AddRange(listEvents);
                    });
                }
            }
            else
            {
                // On a failed fetch the server message is shown in a box over the main window and
                // loading goes on without events, so later stats show their fallback values.
                ViewModelBase.InvokeOnUIThread(() => {
                    MessageBox.Show(Application.Current.MainWindow, data.Message);
                });
            }

            // Assigning the colorer raises OnPropertyChanged, which calls ComputeFlightTracks;
            // with no events no track is drawn.
            if (AircraftType?.AircraftClass?.ShortName == "GLD")
                SelectedFlightTracksColorer = FlightTracksColorers.Last();
            else
                SelectedFlightTracksColorer = FlightTracksColorers.First();

            // Compute navlog
            var navLogs = VMNavLog.LoadFromServer(_flight.Id);
            // The route path is built from the departure airport, the nav log entries and the
            // intended, not actual, arrival airport.
            var navLogsPath = VMNavLog.ComputePath(_flight.DepartureAirport, navLogs, _flight.ArrivalIntendedAirport);
            if (navLogs != null)
            {
                // The nav log summary is the identifiers joined by single spaces, for example
                // three entries give "A B C".
                NavLogsDisplay = string.Join(" ", navLogs.Select(l => l.Identifier));
            }

            // Related jobs are read for the current company and this flight id; HasRelatedJobs
            // below follows their count.
            var missions = SoapClient.GetFlightRelatedJobs(AccessParams, CurrentCompany.Id, _flightId).Content;

            LoadFlightScore();

            // Nav logs, missions and crew are applied together on the UI thread; crew is sorted by
            // role before being wrapped in PeopleVM.
            ViewModelBase.InvokeOnUIThread(() => {

                if (navLogs != null)
                {
                    CanDisplayNavLogs = true;
                    NavLogs.AddRange(navLogs);
                    NavLogsPath.Add(navLogsPath);
                }
                else
                {
                    CanDisplayNavLogs = false;
                }

                Missions.Clear();
                Missions.AddRange(missions);
                HasRelatedJobs = missions.Count > 0;

                Crew.Clear();
                Crew.AddRange(Flight.FlightCrews.OrderBy(c => c.Role).Select(c => new PeopleVM(c.People, c.Role)));
            });

            // Runs last so the landing rating and stats can use both Flight and the loaded
            // _events.
            ComputeStats();
        }

        /// <summary>
        /// Any failure leaves VMFlightScore unchanged: a failed server call or a null result
        /// returns quietly, and a JSON error is logged first.
        /// </summary>
        void LoadFlightScore()
        {
            var flightScoreResult = SoapClient.GetFlightScoreBytes(AccessParams, CurrentCompany.Id, _flightId);
            if (!flightScoreResult.IsOk)
                return;

            var json = ZipHelper.Unzip(flightScoreResult.Content);
            FlightScore flightScore = null;
            try
            {
                flightScore = Newtonsoft.Json.JsonConvert.DeserializeObject<FlightScore>(json);
            }
            catch(Exception e)
            {
                App.LogException(e, null, null);
            }

            if (flightScore == null)
                return;

            
            // The score is handed the Map as it stands at this moment, and its title uses the
            // departure and actual arrival ICAO codes, left empty when an airport is missing.
            VMFlightScore = new VMFlightScore(flightScore);
            VMFlightScore.SetMap(Map);
            VMFlightScore.Title = $"Flight Score - {Flight.DepartureAirport?.ICAO} to {Flight.ArrivalActualAirport?.ICAO}";
        }

        /// <summary>
        /// Builds coloured path segments from the cached events with the current colorer, all on
        /// the UI thread; with no events the existing tracks stay as they are.
        /// </summary>
        void ComputeFlightTracks()
        {
            if (_events != null && _events.Count > 0)
            {
                ViewModelBase.InvokeOnUIThread(() => {
                    var flightTracks = VMGroupedFlightEvent.ComputePathWithAltitudeColors(_events, null, SelectedFlightTracksColorer);
                    FlightTracks.Clear();
                    FlightTracks.AddRange(flightTracks);
                });
            }
        }

        /// <summary>
        /// Each helper appends rows to a local list in a fixed order that sets the order of the
        /// displayed rows; both bound collections are then replaced in one UI-thread step.
        /// </summary>
        void ComputeStats() {
            var stats = new List<VMStat>();
            var landingStats = new List<VMStat>();

            // The landing rating is computed from the flight and its events; _events may be null
            // here if the flight data fetch failed.
            FlightRating = FlightRatingBusiness.ComputeLandingResult(Flight, _events);

            ComputeBlockTime(stats);
            ComputeFlightTime(stats);
            ComputeWeights(stats);
            ComputeMaxGBankPitch(stats);
            ComputeFuel(stats);
            ComputeDistance(stats);
            ComputeLandings(landingStats);

            ViewModelBase.InvokeOnUIThread(() => {
                Stats.Clear();
                Stats.AddRange(stats);
                LandingStats.Clear();
                LandingStats.AddRange(landingStats);
            });

        }

        /// <summary>
        /// Block time is engine-off minus engine-on in whole minutes, for example on at 10:00 and
        /// off at 11:25 gives "85 min". Engine times are left blank for the "GLD" aircraft class.
        /// </summary>
        void ComputeBlockTime(List<VMStat> stats)
        {
            string block = null;
            if (Flight.EngineOnTime != null && Flight.EngineOffTime != null) {
                var blockDuration = Flight.EngineOffTime.Value - Flight.EngineOnTime.Value;
                block = $"{blockDuration.TotalMinutes:N0} min";
            }
            else
                block = "N/A";
            stats.Add(new VMStat("Block time", block, null, null));

            string engineOn = null;
            if (Flight.EngineOnTime != null && (AircraftType == null || AircraftType.AircraftClass.ShortName != "GLD"))
                engineOn = Flight.EngineOnTime.Value.ToString("HH:mm");
            else
                engineOn = "";

            stats.Add(new VMStat("Engines On", engineOn, null, null));

            string engineOff = null;
            if (Flight.EngineOffTime != null && (AircraftType == null || AircraftType.AircraftClass.ShortName != "GLD"))
                engineOff = Flight.EngineOffTime.Value.ToString("HH:mm");
            else
                engineOff = "";

            stats.Add(new VMStat("Engines Off", engineOff, null, null));
        }

        /// <summary>
        /// Flight time is landed minus airborne in whole minutes; if either time is missing the
        /// value is blank, not "N/A".
        /// </summary>
        void ComputeFlightTime(List<VMStat> stats)
        {
            string flightTime = null;
            if (_flight.AirborneTime != null && _flight.LandedTime != null) {
                var duration = _flight.LandedTime.Value - _flight.AirborneTime.Value;
                flightTime = $"{duration.TotalMinutes:N0} min";
            }
            else
                flightTime = "";
            stats.Add(new VMStat("Flight Time", flightTime, null, null));

            string airborneTime = null;
            if (Flight.AirborneTime != null)
                airborneTime = Flight.AirborneTime.Value.ToString("HH:mm");
            else
                airborneTime = "";

            stats.Add(new VMStat("Airborne", airborneTime, null, null));

            string landedTime = null;
            if (Flight.LandedTime != null)
                landedTime = Flight.LandedTime.Value.ToString("HH:mm");
            else
                landedTime = "";

            stats.Add(new VMStat("Landed", landedTime, null, null));
        }

        /// <summary>
        /// The total adds 190 per passenger to the cargo weight before conversion: 2 PAX and 500
        /// cargo give 500 + 2 × 190 = 880. A null conversion result is shown as blank.
        /// </summary>
        void ComputeWeights(List<VMStat> stats) {
            stats.Add(new VMStat("Total Weight", WeightConverter.Convert(Flight.CargosTotalWeight + Flight.PAXCount * 190d) ?? "", null, null));
            stats.Add(new VMStat("PAX", string.Format("{0}", Flight.PAXCount), null, null));
            stats.Add(new VMStat("Cargos", WeightConverter.Convert(Flight.CargosTotalWeight) ?? "", null, null));
        }

        /// <summary>
        /// Uses the last Landed event, so after several touchdowns the final one is rated. Without
        /// one, all three values read "N/A" and the rating helpers get a null aircraft.
        /// </summary>
        void ComputeLandings(List<VMStat> stats) {

            string landingRate = null;
            string gLanding = null;
            string landingSpeed = null;

            var landedEvent = _events?.LastOrDefault(e => e.Event == FlightEventType.Landed);
            if (landedEvent != null)
            {
                landingRate = $"{SharedFormulae.MpSToFpM(landedEvent.Aircraft.VerticalSpeedAtTouchdown):N0} ft/m";
                gLanding = $"{landedEvent.Aircraft.GForce:N2}";
                landingSpeed = $"{landedEvent.Aircraft.TotalVelocity:N0} kts";
            }
            else
            {
                landingRate = "N/A";
                gLanding = "N/A";
                landingSpeed = "N/A";
            }

            var ac = landedEvent?.Aircraft;
            VMStat stat1 = new VMStat("Landing Rate", landingRate, null, FlightRatingBusiness.GetLandingRateRating(ac));
            VMStat stat2 = new VMStat("Landing G", gLanding, null, FlightRatingBusiness.GetLandingGForceRating(ac));
            VMStat stat3 = new VMStat("Landing Speed", landingSpeed, null, FlightRatingBusiness.GetLandingSpeedRating(ac, Flight));

            stats.Add(stat1);
            stats.Add(stat2);
            stats.Add(stat3);
        }

        /// <summary>
        /// Casting to double? makes Max and Min return null on an empty list instead of throwing,
        /// and a null list yields null too; a null formats as an empty string.
        /// </summary>
        void ComputeMaxGBankPitch(List<VMStat> stats)
        {
            var maxGForce = _events?.Max(e => (double?)e.Aircraft.GForce);
            var minGForce = _events?.Min(e => (double?)e.Aircraft.GForce);
            var maxBank = _events?.Max(e => (double?)Math.Abs(e.Aircraft.Bank));
            var maxPitch = _events?.Max(e => (double?)Math.Abs(e.Aircraft.Pitch));

            string maxG = $"{maxGForce:N2}";
            // A negative minimum is appended after the maximum, for example 2.31 and -0.5 show as
            // "2.31/-0.50".
            if (minGForce < 0)
                maxG += $"/{minGForce:N2}";
            string maxGInfo = null;
            string maxBankInfo = null;
            string maxPitchInfo = null;

            // The info text for each row comes from the first matching excess event, not from the
            // point where the maximum occurred.
            var maxGEvent = _events?.FirstOrDefault(e => e.Event == FlightEventType.GForceExcess);
            if (maxGEvent != null)
                maxGInfo = maxGEvent.GetEventDisplay();

            var maxBankEvent = _events?.FirstOrDefault(e => e.Event == FlightEventType.BankExcess);
            if (maxBankEvent != null)
                maxBankInfo = maxBankEvent.GetEventDisplay();

            var maxPitchEvent = _events?.FirstOrDefault(e => e.Event == FlightEventType.PitchExcess);
            if (maxPitchEvent != null)
                maxPitchInfo = maxPitchEvent.GetEventDisplay();

            stats.Add(new VMStat("Max G", maxG, maxGInfo, null));
            stats.Add(new VMStat("Max Bank", $"{maxBank:N0}°", maxBankInfo, null));
            stats.Add(new VMStat("Max Pitch", $"{maxPitch:N0}°", maxPitchInfo, null));
        }

        /// <summary>
        /// Burned fuel needs a known aircraft type and positive consumption; the same amount is
        /// added twice, once in gallons for the type's fuel and once as converted weight.
        /// </summary>
        void ComputeFuel(List<VMStat> stats)
        {
            string burnedFuelGals, burnedFuelWeight;

            if (AircraftType != null && _flight.ActualTotalFuelConsumptionInLbs > 0)
            {
                burnedFuelGals = $"{SharedFormulae.FuelLbsToGallons(AircraftType.fuelType, _flight.ActualTotalFuelConsumptionInLbs):N1} gals";
                burnedFuelWeight = WeightConverter.Convert(_flight.ActualTotalFuelConsumptionInLbs) ?? "";
            }
            else
            {
                burnedFuelGals = "N/A";
                burnedFuelWeight = "N/A";
            }

            stats.Add(new VMStat("Burned Fuel", burnedFuelGals, null, null));
            stats.Add(new VMStat("Burned Fuel", burnedFuelWeight, null, null));

            string fuelTimeLeft;
            var lastEvent = _events?.LastOrDefault();
            // Time left converts the last point's fuel gallons to pounds and divides by the type's
            // estimated cruise flow: 300 lb at 60 per hour gives 5 hours, shown as "300 min". A
            // flow of zero or less gives "N/A", which keeps the division away from zero.
            if (lastEvent != null && AircraftType != null && AircraftType.estimatedCruiseFF > 0)
            {
                var fuelLbLeft = SharedFormulae.FuelGallonsToLbs(AircraftType.fuelType, lastEvent.Aircraft.FuelTotalGallons);
                var hoursLeft = fuelLbLeft / AircraftType.estimatedCruiseFF;
                fuelTimeLeft = $"{hoursLeft * 60:N0} min";
            }
            else
                fuelTimeLeft = "N/A";

            var safetyFuelEvent = _events?.FirstOrDefault(e => e.Event == FlightEventType.LandWithoutSafetyFuelReserve);
            string safetyFuelInfo = null;
            if (safetyFuelEvent != null)
                safetyFuelInfo = safetyFuelEvent.GetEventDisplay();

            stats.Add(new VMStat("Fuel Left", fuelTimeLeft, safetyFuelInfo, null));
        }

        /// <summary>
        /// Travelled distance adds the legs between consecutive points, so zero or one point gives
        /// "0 NM". Direct distance uses the two airports only. Taxi speed reports the value of the
        /// first over-limit event.
        /// </summary>
        void ComputeDistance(List<VMStat> stats)
        {
            // Travelled distance
            string travelledDist;
            if(_events != null)
            {
                double flightDistance = 0;
                for (int i = 1; i < _events.Count; ++i)
                {
                    var prevEvent = _events[i - 1];
                    var curEvent = _events[i];

                    flightDistance += Formulae.ComputeDistance(prevEvent.Aircraft.Latitude, prevEvent.Aircraft.Longitude,
                    curEvent.Aircraft.Latitude, curEvent.Aircraft.Longitude);
                }

                travelledDist = $"{flightDistance:N0} NM";
            }
            else
                travelledDist = "N/A";
            stats.Add(new VMStat("Travelled Dist.", travelledDist, null, null));

            // Direct distance
            string directDist;
            if (Flight.ArrivalActualAirport != null && Flight.DepartureAirport != null)
            {
                var distToFlyDirect = Formulae.ComputeDistance(Flight.DepartureAirport.Latitude, Flight.DepartureAirport.Longitude, Flight.ArrivalActualAirport.Latitude, Flight.ArrivalActualAirport.Longitude);
                directDist = $"{distToFlyDirect:N0} NM";
            }
            else
                directDist = "N/A";
            stats.Add(new VMStat("Direct Dist.", directDist, null, null));

            // Taxi speed
            string taxiSpeed;
            var taxiEvent = _events?.FirstOrDefault(e => e.Event == FlightEventType.TaxiSpeedLimitationExceeded);
            if (taxiEvent == null)
                taxiSpeed = "Not exceeded";
            else
                taxiSpeed = $"Exceeded: {taxiEvent.EventValue:N0}kts";
            stats.Add(new VMStat("Taxi speed", taxiSpeed, null, null));
        }

        /// <summary>
        /// Runs the base notification first, then gives side effects to some properties.
        /// ShowAirstrips reloads airports right away, while map bounds and centre reload on a pool
        /// task. Zoom and map-event changes are only saved, and a colorer change redraws the
        /// tracks.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "ShowAirstrips")
            {
                LocalConf.Current.LastMapShowAirstrips = ShowAirstrips;
                LocalConf.Current.Save(false);

                LoadAirportsAndMetars();
            }
            else if(propertyName == "ZoomLevel") {
                LocalConf.Current.LastMapZoomLevel = ZoomLevel;
                LocalConf.Current.Save(false);
            }
            else if(propertyName == "MapBounds" || propertyName == "MapCenter" ) {
                Task.Run(() => {
                        LoadAirportsAndMetars();
                });
            }
            else if(propertyName == "ShowMapEvents") {
                LocalConf.Current.EnableTrackingMapEvents = ShowMapEvents;
                LocalConf.Current.Save(false);
            }
            else if(propertyName == "SelectedFlightTracksColorer") {
                ComputeFlightTracks();
            }
        }

        /// <summary>
        /// Loading state shared between LoadAirportsAndMetars calls and its worker thread, along
        /// with the cached events and the flight id.
        /// </summary>
        bool _isLoadingAirports;
        DateTime _lastAirportsLoading;
        List<FlightEventPoint> _events;
        bool _waitForLoadingAirports;
        Guid _flightId;

        /// <summary>
        /// Refreshes the airports shown for the visible map area. While a load is running, later
        /// calls only raise _waitForLoadingAirports and return. The worker sleeps in 150 ms steps
        /// until one step passes with no new request, then loads once for the bounds it finds.
        /// </summary>
        public void LoadAirportsAndMetars()
        {
            if (Map == null)
                return;

            if (_isLoadingAirports)
            {
                _waitForLoadingAirports = true;
                return;
            }

            // Both flags are set before the thread starts; the wait loop clears
            // _waitForLoadingAirports each round, so a call arriving during a sleep adds another
            // 150 ms round.
            _isLoadingAirports = true;
            _waitForLoadingAirports = true;
            new ThreadCatch(() => {
                try
                {

                    while(_waitForLoadingAirports)
                    {
                        _waitForLoadingAirports = false;
                        System.Threading.Thread.Sleep(150);
                    }

                    var bounds = Map.LocationRect;
                    // An empty or NaN-height rect means the map has no usable area yet; the busy
                    // flag is cleared so a later call can try again.
                    if (bounds.IsEmpty || double.IsNaN(bounds.Height))
                    {
                        _isLoadingAirports = false;
                        return;
                    }

                    List<AirportMapVM> airportVMs = new List<AirportMapVM>();
                    int minimumSize;
                    int s5 = 0;
                    // s5 is the minimum size used at the closest zooms: 1 when airstrips are
                    // hidden, 0 when they are shown.
                    if (!ShowAirstrips)
                        s5 = 1;
                    // Zoom bands: 5 or less shows nothing; 6 uses minimum size 5; 7 and 8 use 4; 9
                    // and above use s5. For example zoom 8 loads sizes 4 and up and sets only the
                    // size 5 and size 4 flags.
                    if (ZoomLevel > 5)
                    {
                        ShowAirportsSize5 = true;

                        if (ZoomLevel < 7)
                        {
                            minimumSize = 5;
                            ShowAirportsSize4 = false;
                            ShowAirportsSize321 = false;
                            ShowAirportsSize0 = false;
                        }
                        else if (ZoomLevel < 9)
                        {
                            minimumSize = 4;
                            ShowAirportsSize4 = true;
                            ShowAirportsSize321 = false;
                            ShowAirportsSize0 = false;
                        }
                        else
                        {
                            minimumSize = s5;
                            ShowAirportsSize4 = true;
                            ShowAirportsSize321 = true;
                            ShowAirportsSize0 = ShowAirstrips;
                        }


                        // Airports come from the local cache for the current bounds and minimum
                        // size; METAR bounds are updated only when METARs are shown.
                        var airports = LocalAirportsCache.Instance.GetSystemAirportsInBounds(bounds, minimumSize, true);
                        var airportVMsTemp = airports.Select(a => new AirportMapVM(a)).ToList();
                        airportVMs.AddRange(airportVMsTemp);

                        if (ShowMetars)
                        {
                            VMMetars.Instance.SetMinSizeAndBounds(minimumSize, bounds, false);
                        }
                    }
                    else
                    {
                        ShowAirportsSize5 = false;
                        ShowAirportsSize4 = false;
                        ShowAirportsSize321 = false;
                        ShowAirportsSize0 = false;
                    }

                    // Keeps the selection pointing at the new AirportMapVM with the same ICAO; at
                    // zoom 5 or less the list is empty, so the selection becomes null.
                    if (SelectedAirport != null)
                    {
                        SelectedAirport = airportVMs.FirstOrDefault(a => a.ICAO == SelectedAirport.ICAO);
                    }

                    // The busy flag is cleared only after the UI-thread swap, so requests during
                    // the swap still just set the wait flag.
                    ViewModelBase.InvokeOnUIThread(() => {

                        Airports.Clear();
                        Airports.AddRange(airportVMs);

                        _isLoadingAirports = false;
                        _lastAirportsLoading = DateTime.UtcNow;
                    });
                }
                catch
                {
                    // Clears the busy flag before rethrowing so later calls are not blocked.
                    _isLoadingAirports = false;
                    throw;
                }
            }){ Thread = { Priority = System.Threading.ThreadPriority.BelowNormal } }.Start();
        }
    }
}
