/*
 * Edits one scheduled route of the current company. Load fetches the route, crew candidates,
 * aircraft and other routes from the server and copies each route field into a bindable property.
 * GenerateRoute turns those properties back into a route for saving, activation and forecast
 * requests. The overridden OnPropertyChanged links them: each change triggers dependent work such
 * as seat limits, slot visibility, distances, heat maps, fee quotation, map drawing and a
 * debounced background forecast that calls the server, then fills the forecast table on the UI
 * thread. Simulator events, subscribed in Load and removed in OnDisappear, track the sim's
 * aircraft type and nearest airport.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Holds the editable state of one route as individual properties, so the view binds to plain
    /// values. The server object in Route is read only in Load and rebuilt by GenerateRoute, and
    /// anything changed here reaches the server only through SaveSync.
    /// </summary>
    public class VMRegularRouteEdit : BaseViewModel
    {
        #region properties
        /// <summary>
        /// Company aircraft offered for the route, filled in Load with every aircraft in GlobalData
        /// except freelance ones, ordered by identifier.
        /// </summary>
        public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }
        /// <summary>
        /// Pilot candidates: pilot employees not tied to a user account, plus either the virtual
        /// airline members' people or the company's own user-linked employee, ordered by pseudo in
        /// Load.
        /// </summary>
        public ObservableRangeCollection<VMSelectablePeople> Pilots { get; set; }
        /// <summary>
        /// Copilot candidates are every pilot employee, including the one linked to a user, so the
        /// same person can appear here and in Pilots.
        /// </summary>
        public ObservableRangeCollection<VMSelectablePeople> Copilots { get; set; }
        /// <summary>
        /// Cabin crew employees; selection is held per entry in VMSelectablePeople.IsSelected
        /// rather than in a selected-item property, because several attendants can be picked.
        /// </summary>
        public ObservableRangeCollection<VMSelectablePeople> Attendants { get; set; }
        public ObservableRangeCollection<FlightVM> RefFlights { get; set; }
        /// <summary>
        /// Rows for the forecast table, rebuilt as a whole on the UI thread at the end of each
        /// forecast run; empty when the fill rate call failed.
        /// </summary>
        public ObservableRangeCollection<VMForecastDataLine> ForecastDataLines { get; set; }
        private int _flightNumber; public int FlightNumber { get { return _flightNumber; } set { _flightNumber = value; OnPropertyChanged("FlightNumber"); } }
        /// <summary>
        /// Route colour; Load parses it from the server string, GenerateRoute writes
        /// Color.ToString() back, and the map path stroke uses it.
        /// </summary>
        private Color _color; public Color Color { get { return _color; } set { _color = value; OnPropertyChanged("Color"); } }
        private String _routeSetName; public String RouteSetName { get { return _routeSetName; } set { _routeSetName = value; OnPropertyChanged("RouteSetName"); } }
        /// <summary>
        /// Changing DepartureAirport or ArrivalAirport triggers the largest cascade in
        /// OnPropertyChanged. The two are kept distinct: choosing the same airport for one clears
        /// the other.
        /// </summary>
        private Airport _departureAirport; public Airport DepartureAirport { get { return _departureAirport; } set { _departureAirport = value; OnPropertyChanged("DepartureAirport"); } }
        private Airport _arrivalAirport; public Airport ArrivalAirport { get { return _arrivalAirport; } set { _arrivalAirport = value; OnPropertyChanged("ArrivalAirport"); } }
        /// <summary>
        /// Set automatically from ArrivalAirport whenever the arrival changes, and each change is
        /// stored as the favourite alternate for that arrival in the local configuration.
        /// </summary>
        private Airport _alternateAirport; public Airport AlternateAirport { get { return _alternateAirport; } set { _alternateAirport = value; OnPropertyChanged("AlternateAirport"); } }
        private VAMember _assignedVAMember; public VAMember AssignedVAMember { get { return _assignedVAMember; } set { _assignedVAMember = value; OnPropertyChanged("AssignedVAMember"); } }
        /// <summary>
        /// Departure and arrival times are a time of day in UTC; Load and GenerateRoute wrap them
        /// with SharedMath.Modulo and a divisor of 24 hours. An arrival earlier than the departure
        /// is read as the next day by ComputeScheduleWarning.
        /// </summary>
        private TimeSpan _departureTime; public TimeSpan DepartureTime { get { return _departureTime; } set { _departureTime = value; OnPropertyChanged("DepartureTime"); } }
        private TimeSpan _arrivalTime; public TimeSpan ArrivalTime { get { return _arrivalTime; } set { _arrivalTime = value; OnPropertyChanged("ArrivalTime"); } }
        /// <summary>
        /// Slot start times follow the schedule: DepartureSlotStartTime copies DepartureTime, and
        /// ArrivalSlotStartTime is derived by ComputeArrivalSlotStart whenever the matching time
        /// changes.
        /// </summary>
        private TimeSpan _departureSlotStartTime; public TimeSpan DepartureSlotStartTime { get { return _departureSlotStartTime; } set { _departureSlotStartTime = value; OnPropertyChanged("DepartureSlotStartTime"); } }
        /// <summary>
        /// Slot durations are reset whenever the airport changes, to one hour at airports whose
        /// Size is above 1 and to zero otherwise; they feed the slot fee quotation.
        /// </summary>
        private TimeSpan _departureSlotDuration; public TimeSpan DepartureSlotDuration { get { return _departureSlotDuration; } set { _departureSlotDuration = value; OnPropertyChanged("DepartureSlotDuration"); } }
        private TimeSpan _arrivalSlotStartTime; public TimeSpan ArrivalSlotStartTime { get { return _arrivalSlotStartTime; } set { _arrivalSlotStartTime = value; OnPropertyChanged("ArrivalSlotStartTime"); } }
        private TimeSpan _arrivalSlotDuration; public TimeSpan ArrivalSlotDuration { get { return _arrivalSlotDuration; } set { _arrivalSlotDuration = value; OnPropertyChanged("ArrivalSlotDuration"); } }
        /// <summary>
        /// Forecast demand per cabin and cargo for the selected day, produced by the worker in
        /// UpdateForecast; null when airports, day or aircraft are missing or a server call fails.
        /// </summary>
        private RegularRouteForecast _forecast; public RegularRouteForecast Forecast { get { return _forecast; } set { _forecast = value; OnPropertyChanged("Forecast"); } }
        /// <summary>
        /// Offered capacity; each value is clamped to the matching Max value by
        /// ComputeMaxSeatsAndCargoLbs and drives the forecast, the attendants count and the fee
        /// quotation.
        /// </summary>
        private int _ecoSeats; public int EcoSeats { get { return _ecoSeats; } set { _ecoSeats = value; OnPropertyChanged("EcoSeats"); } }
        private int _busSeats; public int BusSeats { get { return _busSeats; } set { _busSeats = value; OnPropertyChanged("BusSeats"); } }
        private int _fcSeats; public int FCSeats { get { return _fcSeats; } set { _fcSeats = value; OnPropertyChanged("FCSeats"); } }
        private int _cargoLbs; public int CargoLbs { get { return _cargoLbs; } set { _cargoLbs = value; OnPropertyChanged("CargoLbs"); } }
        /// <summary>
        /// Capacity limits of the selected aircraft, all zero when no aircraft is selected.
        /// </summary>
        private int _maxEcoSeats; public int MaxEcoSeats { get { return _maxEcoSeats; } set { _maxEcoSeats = value; OnPropertyChanged("MaxEcoSeats"); } }
        private int _maxBusSeats; public int MaxBusSeats { get { return _maxBusSeats; } set { _maxBusSeats = value; OnPropertyChanged("MaxBusSeats"); } }
        private int _maxFcSeats; public int MaxFCSeats { get { return _maxFcSeats; } set { _maxFcSeats = value; OnPropertyChanged("MaxFCSeats"); } }
        private int _maxCargoLbs; public int MaxCargoLbs { get { return _maxCargoLbs; } set { _maxCargoLbs = value; OnPropertyChanged("MaxCargoLbs"); } }
        /// <summary>
        /// Prices per seat for each cabin and per 1000 lbs of cargo. They can be overwritten by
        /// reference prices when a new RefPrices value arrives.
        /// </summary>
        private decimal _ecoTicketPrice; public decimal EcoTicketPrice { get { return _ecoTicketPrice; } set { _ecoTicketPrice = value; OnPropertyChanged("EcoTicketPrice"); } }
        private decimal _busTicketPrice; public decimal BusTicketPrice { get { return _busTicketPrice; } set { _busTicketPrice = value; OnPropertyChanged("BusTicketPrice"); } }
        private decimal _fcTicketPrice; public decimal FCTicketPrice { get { return _fcTicketPrice; } set { _fcTicketPrice = value; OnPropertyChanged("FCTicketPrice"); } }
        private decimal _cargo1000LbsPrice; public decimal Cargo1000LbsPrice { get { return _cargo1000LbsPrice; } set { _cargo1000LbsPrice = value; OnPropertyChanged("Cargo1000LbsPrice"); } }
        /// <summary>
        /// Server reference prices for the generated route. Setting this copies each reference
        /// price into any ticket price that is zero, or into all four when
        /// AutomaticallySetOptimalPrices is on.
        /// </summary>
        private RegularRouteRefPrices _refPrices; public RegularRouteRefPrices RefPrices { get { return _refPrices; } set { _refPrices = value; OnPropertyChanged("RefPrices"); } }
        /// <summary>
        /// Two heat maps share the same inputs, but one is built with the cargo flag true and one
        /// for passengers. Both receive this view model and get the departure airport through
        /// SetAirport.
        /// </summary>
        private VMRegularRouteHeatMap _heatMapPAX; public VMRegularRouteHeatMap HeatMapPAX { get { return _heatMapPAX; } set { _heatMapPAX = value; OnPropertyChanged("HeatMapPAX"); } }
        private VMRegularRouteHeatMap _heatMapCargos; public VMRegularRouteHeatMap HeatMapCargos { get { return _heatMapCargos; } set { _heatMapCargos = value; OnPropertyChanged("HeatMapCargos"); } }
        /// <summary>
        /// Slot editor visibility: a slot editor shows when the airport Size is above 1, the "no
        /// slot needed" note when it is 1 or less, and neither when no airport is chosen.
        /// </summary>
        private bool _showDepartureSlot; public bool ShowDepartureSlot { get { return _showDepartureSlot; } set { _showDepartureSlot = value; OnPropertyChanged("ShowDepartureSlot"); } }
        private string _departureSlotWarning; public string DepartureSlotWarning { get { return _departureSlotWarning; } set { _departureSlotWarning = value; OnPropertyChanged("DepartureSlotWarning"); } }
        private bool _showArrivalSlot; public bool ShowArrivalSlot { get { return _showArrivalSlot; } set { _showArrivalSlot = value; OnPropertyChanged("ShowArrivalSlot"); } }
        private bool _showNoDepartureSlotNeeded; public bool ShowNoDepartureSlotNeeded { get { return _showNoDepartureSlotNeeded; } set { _showNoDepartureSlotNeeded = value; OnPropertyChanged("ShowNoDepartureSlotNeeded"); } }
        private bool _showNoArrivalSlotNeeded; public bool ShowNoArrivalSlotNeeded { get { return _showNoArrivalSlotNeeded; } set { _showNoArrivalSlotNeeded = value; OnPropertyChanged("ShowNoArrivalSlotNeeded"); } }
        private string _arrivalSlotWarning; public string ArrivalSlotWarning { get { return _arrivalSlotWarning; } set { _arrivalSlotWarning = value; OnPropertyChanged("ArrivalSlotWarning"); } }
        /// <summary>
        /// The Can* flags come from ComputeButtons. An active route can only be deactivated, while
        /// editing and activation are allowed only while it is inactive.
        /// </summary>
        private bool _canDelete; public bool CanDelete { get { return _canDelete; } set { _canDelete = value; OnPropertyChanged("CanDelete"); } }
        private bool _hasNoCorrespondingRefFlight; public bool HasNoCorrespondingRefFlight { get { return _hasNoCorrespondingRefFlight; } set { _hasNoCorrespondingRefFlight = value; OnPropertyChanged("HasNoCorrespondingRefFlight"); } }
        /// <summary>
        /// Heat map cells returned by the last Update call for the current departure hour and day;
        /// null while either airport is missing.
        /// </summary>
        private VMRegularRouteHeatMap.VMHourCell _heatMapCargoCell; public VMRegularRouteHeatMap.VMHourCell HeatMapCargoCell { get { return _heatMapCargoCell; } set { _heatMapCargoCell = value; OnPropertyChanged("HeatMapCargoCell"); } }
        private VMRegularRouteHeatMap.VMHourCell _heatMapPAXCell; public VMRegularRouteHeatMap.VMHourCell HeatMapPAXCell { get { return _heatMapPAXCell; } set { _heatMapPAXCell = value; OnPropertyChanged("HeatMapPAXCell"); } }
        private bool _canActivate; public bool CanActivate { get { return _canActivate; } set { _canActivate = value; OnPropertyChanged("CanActivate"); } }
        private bool _canDeactivate; public bool CanDeactivate { get { return _canDeactivate; } set { _canDeactivate = value; OnPropertyChanged("CanDeactivate"); } }
        private bool _canEditRoute; public bool CanEditRoute { get { return _canEditRoute; } set { _canEditRoute = value; OnPropertyChanged("CanEditRoute"); } }
        private bool _showRefFlightsLoader; public bool ShowRefFlightsLoader { get { return _showRefFlightsLoader; } set { _showRefFlightsLoader = value; OnPropertyChanged("ShowRefFlightsLoader"); } }
        /// <summary>
        /// Selected crew. ComputeCrewAvailability clears either one when the person lacks
        /// certification for the selected aircraft, and clears the copilot also when the aircraft
        /// needs none.
        /// </summary>
        private VMSelectablePeople _selectedPilot; public VMSelectablePeople SelectedPilot { get { return _selectedPilot; } set { _selectedPilot = value; OnPropertyChanged("SelectedPilot"); } }
        private VMSelectablePeople _selectedCopilot; public VMSelectablePeople SelectedCopilot { get { return _selectedCopilot; } set { _selectedCopilot = value; OnPropertyChanged("SelectedCopilot"); } }
        private VMGlobalAircraft _selectedAircraft; public VMGlobalAircraft SelectedAircraft { get { return _selectedAircraft; } set { _selectedAircraft = value; OnPropertyChanged("SelectedAircraft"); } }
        /// <summary>
        /// ShowCopilots mirrors needsCopilot of the selected aircraft type, and GenerateRoute saves
        /// a copilot only while it is true.
        /// </summary>
        private bool _showCopilots; public bool ShowCopilots { get { return _showCopilots; } set { _showCopilots = value; OnPropertyChanged("ShowCopilots"); } }
        /// <summary>
        /// ShowAttendants is true when the seat count needs at least one attendant; GenerateRoute
        /// saves attendants only while it is true.
        /// </summary>
        private bool _showAttendants; public bool ShowAttendants { get { return _showAttendants; } set { _showAttendants = value; OnPropertyChanged("ShowAttendants"); } }
        private String _attendantsCountText; public String AttendantsCountText { get { return _attendantsCountText; } set { _attendantsCountText = value; OnPropertyChanged("AttendantsCountText"); } }
        private String _attendantsCountColor; public String AttendantsCountColor { get { return _attendantsCountColor; } set { _attendantsCountColor = value; OnPropertyChanged("AttendantsCountColor"); } }
        /// <summary>
        /// Attendant count demanded by SharedFlightBusiness.GetNeededCrew for the total seat count.
        /// AttendantsCountText shows the selected count against the needed count, and the colour
        /// turns red on any mismatch.
        /// </summary>
        private int _neededAttendants; public int NeededAttendants { get { return _neededAttendants; } set { _neededAttendants = value; OnPropertyChanged("NeededAttendants"); } }
        /// <summary>
        /// FlyInSim is forced true in human-only worlds during Load. ShowFlyInSim offers the choice
        /// only for a selected pilot without a user account.
        /// </summary>
        private bool _flyInSim; public bool FlyInSim { get { return _flyInSim; } set { _flyInSim = value; OnPropertyChanged("FlyInSim"); } }
        private bool _showFlyInSim; public bool ShowFlyInSim { get { return _showFlyInSim; } set { _showFlyInSim = value; OnPropertyChanged("ShowFlyInSim"); } }
        /// <summary>
        /// Forecast pay divided by a weighted payload and by the route distance, computed in
        /// UpdatePays; the tooltip shows it multiplied by 1000.
        /// </summary>
        private double _valuePerLbsPerNM; public double ValuePerLbsPerNM { get { return _valuePerLbsPerNM; } set { _valuePerLbsPerNM = value; OnPropertyChanged("ValuePerLbsPerNM"); } }
        private String _valuePerLbsPerNMToolTip; public String ValuePerLbsPerNMToolTip { get { return _valuePerLbsPerNMToolTip; } set { _valuePerLbsPerNMToolTip = value; OnPropertyChanged("ValuePerLbsPerNMToolTip"); } }
        /// <summary>
        /// Pay for the forecast load, with each cabin capped by demand, and pay for a full offered
        /// load; both are set by UpdatePays.
        /// </summary>
        private decimal _payForCurrentFillRate; public decimal PayForCurrentFillRate { get { return _payForCurrentFillRate; } set { _payForCurrentFillRate = value; OnPropertyChanged("PayForCurrentFillRate"); } }
        private decimal _payForMaxFillRate; public decimal PayForMaxFillRate { get { return _payForMaxFillRate; } set { _payForMaxFillRate = value; OnPropertyChanged("PayForMaxFillRate"); } }
        /// <summary>
        /// When on, every new RefPrices value overwrites all four prices, and manual price edits no
        /// longer start a new forecast.
        /// </summary>
        private bool _automaticallySetOptimalPrices; public bool AutomaticallySetOptimalPrices { get { return _automaticallySetOptimalPrices; } set { _automaticallySetOptimalPrices = value; OnPropertyChanged("AutomaticallySetOptimalPrices"); } }
        /// <summary>
        /// True while the forecast worker runs; UpdateForecast starts no second worker while it is
        /// set.
        /// </summary>
        private bool _forecastIsLoading; public bool ForecastIsLoading { get { return _forecastIsLoading; } set { _forecastIsLoading = value; OnPropertyChanged("ForecastIsLoading"); } }
        /// <summary>
        /// Slot fee quotation from SharedRegularRoutesBusiness, refreshed by
        /// UpdateWeeklyPriceQuotation on price, capacity and slot duration changes.
        /// </summary>
        private RegularRouteSlotsFeeQuotation _weeklyPriceQuotation; public RegularRouteSlotsFeeQuotation RegularRouteSlotsFeeQuotation { get { return _weeklyPriceQuotation; } set { _weeklyPriceQuotation = value; OnPropertyChanged("RegularRouteSlotsFeeQuotation"); } }
        /// <summary>
        /// Aircraft type and nearest airport reported by the flight simulator, both cleared on
        /// disconnect.
        /// </summary>
        private AircraftType _inSimAircraftType; public AircraftType InSimAircraftType { get { return _inSimAircraftType; } set { _inSimAircraftType = value; OnPropertyChanged("InSimAircraftType"); } }
        private Airport _inSimAirport; public Airport InSimAirport { get { return _inSimAirport; } set { _inSimAirport = value; OnPropertyChanged("InSimAirport"); } }
        private bool _simConnected; public bool SimConnected { get { return _simConnected; } set { _simConnected = value; OnPropertyChanged("SimConnected"); } }
        /// <summary>
        /// "Green" when the simulator's nearest airport is the departure airport, otherwise "Red";
        /// it stays "Transparent" until either airport changes.
        /// </summary>
        private String _generateFreelanceJobButtonColor; public String GenerateFreelanceJobButtonColor { get { return _generateFreelanceJobButtonColor; } set { _generateFreelanceJobButtonColor = value; OnPropertyChanged("GenerateFreelanceJobButtonColor"); } }
        /// <summary>
        /// Great-circle values from ComputeRouteDistance, all zero while the needed airports are
        /// missing.
        /// </summary>
        private double _routeDistanceNM; public double RouteDistanceNM { get { return _routeDistanceNM; } set { _routeDistanceNM = value; OnPropertyChanged("RouteDistanceNM"); } }
        private double _routeHeading; public double RouteHeading { get { return _routeHeading; } set { _routeHeading = value; OnPropertyChanged("RouteHeading"); } }
        private double _distanceToAlternateNM; public double DistanceToAlternateNM { get { return _distanceToAlternateNM; } set { _distanceToAlternateNM = value; OnPropertyChanged("DistanceToAlternateNM"); } }
        private double _headingToAlternate; public double HeadingToAlternate { get { return _headingToAlternate; } set { _headingToAlternate = value; OnPropertyChanged("HeadingToAlternate"); } }
        /// <summary>
        /// Text set by ComputeScheduleWarning when the scheduled duration strays from the standard
        /// duration, otherwise null.
        /// </summary>
        private string _scheduleWarning; public string ScheduleWarning { get { return _scheduleWarning; } set { _scheduleWarning = value; OnPropertyChanged("ScheduleWarning"); } }
        private bool _forceRestCrew; public bool ForceRestCrew { get { return _forceRestCrew; } set { _forceRestCrew = value; OnPropertyChanged("ForceRestCrew"); } }
        /// <summary>
        /// Best airport boost of the RegularRoute kind for the departure and arrival, taken from
        /// the local airports cache.
        /// </summary>
        private AirportBoost _activeBoost; public AirportBoost ActiveBoost { get { return _activeBoost; } set { _activeBoost = value; OnPropertyChanged("ActiveBoost"); } }
        /// <summary>
        /// Operating days; each toggle moves SelectedDay and refreshes the forecast and heat maps.
        /// </summary>
        private bool _dayMonday; public bool DayMonday { get { return _dayMonday; } set { _dayMonday = value; OnPropertyChanged("DayMonday"); } }
        private bool _dayTuesday; public bool DayTuesday { get { return _dayTuesday; } set { _dayTuesday = value; OnPropertyChanged("DayTuesday"); } }
        private bool _dayWednesday; public bool DayWednesday { get { return _dayWednesday; } set { _dayWednesday = value; OnPropertyChanged("DayWednesday"); } }
        private bool _dayThursday; public bool DayThursday { get { return _dayThursday; } set { _dayThursday = value; OnPropertyChanged("DayThursday"); } }
        private bool _dayFriday; public bool DayFriday { get { return _dayFriday; } set { _dayFriday = value; OnPropertyChanged("DayFriday"); } }
        private bool _daySaturday; public bool DaySaturday { get { return _daySaturday; } set { _daySaturday = value; OnPropertyChanged("DaySaturday"); } }
        private bool _daySunday; public bool DaySunday { get { return _daySunday; } set { _daySunday = value; OnPropertyChanged("DaySunday"); } }
        /// <summary>
        /// The day used for the forecast and heat maps. It is null when no operating day is ticked,
        /// which makes the forecast worker clear Forecast.
        /// </summary>
        private DayOfWeek? _selectedDay; public DayOfWeek? SelectedDay { get { return _selectedDay; } set { _selectedDay = value; OnPropertyChanged("SelectedDay"); } }
        /// <summary>
        /// Server fill rate for the generated route; its FillRate feeds the local forecast
        /// computation.
        /// </summary>
        private RegularRouteFillRateComputation _fillRateComputation; public RegularRouteFillRateComputation FillRateComputation { get { return _fillRateComputation; } set { _fillRateComputation = value; OnPropertyChanged("FillRateComputation"); } }
        /// <summary>
        /// Current world from GlobalData; Load reads IsHumanOnly from it to force FlyInSim.
        /// </summary>
        public BrariTec.Api.World World { get; set; }
        /// <summary>
        /// Server copy of the route as last loaded or saved. SaveSync replaces it with the route
        /// built from the current properties before sending.
        /// </summary>
        private BrariTec.Api.RegularRoute _route; public BrariTec.Api.RegularRoute Route { get { return _route; } set { _route = value; OnPropertyChanged("Route"); } }
        /// <summary>
        /// Route whose crew CMDCopyCrew copies; Load defaults it to the first of OtherRoutes.
        /// </summary>
        private BrariTec.Api.RegularRoute _selectedRouteCopyCrew; public BrariTec.Api.RegularRoute SelectedRouteCopyCrew { get { return _selectedRouteCopyCrew; } set { _selectedRouteCopyCrew = value; OnPropertyChanged("SelectedRouteCopyCrew"); } }
        private bool _canCopyCrew; public bool CanCopyCrew { get { return _canCopyCrew; } set { _canCopyCrew = value; OnPropertyChanged("CanCopyCrew"); } }
        /// <summary>
        /// Map layers: PathData holds the single route curve and MapAirports the markers, both
        /// rebuilt by ComputeMapAirportsAndPathData.
        /// </summary>
        public ObservableRangeCollection<Telerik.Windows.Controls.Map.PathData> PathData { get; set; }
        public ObservableRangeCollection<AirportMapVM> MapAirports { get; set; }
        /// <summary>
        /// All other company routes ordered by flight number, excluding the one being edited.
        /// </summary>
        public ObservableRangeCollection<BrariTec.Api.RegularRoute> OtherRoutes { get; set; }
        /// <summary>
        /// Id sent with every server call for this route; SaveSync replaces it with the id the
        /// server returns.
        /// </summary>
        private Guid _routeId;
        /// <summary>
        /// Weight breakdowns for two loads, the forecast load capped by demand and the full offered
        /// load, both filled by ComputeAircraftWeights.
        /// </summary>
        public VMAircraftWeights VMAircraftWeightsForecast { get; set; }
        public VMAircraftWeights VMAircraftWeightsOffered { get; set; }
        /// <summary>
        /// Commands bound by the view; each wraps one of the CMD methods wired in the constructor.
        /// </summary>
        public BaseCommand SaveCommand { get; set; }
        public BaseCommand DeleteCommand { get; set; }
        public BaseCommand ActivateRouteCommand { get; set; }
        public BaseCommand DeactivateRouteCommand { get; set; }
        public BaseCommand GenerateFreelanceFlightCommand { get; set; }
        public BaseCommand AdjustScheduleBasedOnStandardFlightDurationCommand { get; set; }
        public BaseCommand HireCrewCommand { get; set; }
        public BaseCommand CopyCrewCommand { get; set; }
        public VMMapData VMMapData { get; set; }
        /// <summary>
        /// Last status from the simulator, used to skip repeated aircraft lookups while the same
        /// aircraft name keeps being reported.
        /// </summary>
        private SimAircraftStatus _lastSimAircraftStatus;
        /// <summary>
        /// Debounce flag. Every UpdateForecast call sets it, and the worker keeps sleeping in 500
        /// ms steps until a step passes with no new call. After the server calls, the worker reruns
        /// once more if the flag was set again in the meantime.
        /// </summary>
        private bool _shouldWaitBeforeLoadingForecast = false;
        /// <summary>
        /// Fixed text built in the constructor from the reliability percentages.
        /// </summary>
        public String ReliabilityTooltip { get; set; }
        #endregion

        /// <summary>
        /// Builds empty collections, commands and heat maps only; server data arrives later through
        /// Load. The heat maps must exist before any DepartureAirport, day or CanEditRoute change,
        /// since OnPropertyChanged calls into them.
        /// </summary>
        public VMRegularRouteEdit(Guid routeId)
        {
            _routeId = routeId;

            World = GlobalData.Instance.CurrentWorld;
            CanDelete = true;
            RefFlights = new ObservableRangeCollection<FlightVM>();
            Pilots = new ObservableRangeCollection<VMSelectablePeople>();
            Copilots = new ObservableRangeCollection<VMSelectablePeople>();
            Attendants = new ObservableRangeCollection<VMSelectablePeople>();
            Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            ForecastDataLines = new ObservableRangeCollection<VMForecastDataLine>();
            OtherRoutes = new ObservableRangeCollection<BrariTec.Api.RegularRoute>();
            
            PathData = new ObservableRangeCollection<Telerik.Windows.Controls.Map.PathData>();
            MapAirports = new ObservableRangeCollection<AirportMapVM>();

            VMAircraftWeightsForecast = new VMAircraftWeights();
            VMAircraftWeightsOffered = new VMAircraftWeights();

            // Map airports are hidden here; ComputeMapAirportsAndPathData draws markers for this
            // route's airports instead.
            VMMapData = new VMMapData(false, false, false, true);
            VMMapData.ShowAirports = false;

            SaveCommand = new BaseCommand(CMDSave);
            DeleteCommand = new BaseCommand(CMDDelete);
            ActivateRouteCommand = new BaseCommand(CMDActivateRoute);
            DeactivateRouteCommand = new BaseCommand(CMDDeactivateRoute);
            GenerateFreelanceFlightCommand = new BaseCommand(CMDGenerateFreelanceFlight);
            AdjustScheduleBasedOnStandardFlightDurationCommand = new BaseCommand(CMDAdjustScheduleBasedOnStandardFlightDuration);
            HireCrewCommand = new BaseCommand(CMDHireCrew);
            CopyCrewCommand = new BaseCommand(CMDCopyCrew);

            HeatMapPAX = new VMRegularRouteHeatMap(this, false);
            HeatMapCargos = new VMRegularRouteHeatMap(this, true);

            // With no aircraft selected yet, this zeroes every Max value and hides the copilot
            // selector.
            ComputeMaxSeatsAndCargoLbs();

            // Initial connection state; later changes come through the sim connector events that
            // Load subscribes.
            SimConnected = GlobalData.Instance.SimLinkManager.SimConnector.IsConnected();

            GenerateFreelanceJobButtonColor = "Transparent";
            AttendantsCountColor = "Transparent";

            // The percentages use the P0 format, so 0.05 shows as 5 % and 0.01 as 1 %, laid out by
            // the current culture.
            ReliabilityTooltip = String.Format("Reliability is increased by {0:P0} when your flight arrives on schedule." + "\r\n" +
                                            "Reliability is decreased by -{1:P0} when you skip a flight." + "\r\n" +
                                            "Reliability is decreased by {2:P0} when your flight arrives late.", 0.05, 0.05, 0.01);
        }

        /// <summary>
        /// Sets ArrivalTime to departure plus the standard flight duration for the route distance
        /// at the aircraft design speed. The result is rounded up to the next 5 minutes and wrapped
        /// past midnight. Example: departure 23:00 and duration 1:37 give 24:37, or 1477 minutes;
        /// 1477/5 = 295.4, ceiling 296, times 5 gives 1480 minutes (24:40), which wraps to 00:40.
        /// </summary>
        private void CMDAdjustScheduleBasedOnStandardFlightDuration()
        {
            // Does nothing until the aircraft and both airports are chosen, since the duration
            // needs the distance and speed.
            if (SelectedAircraft == null || DepartureAirport == null || ArrivalAirport == null) return;
            TimeSpan standardFlightDuration = SharedRegularRoutesBusiness.GetStandardFlightDuration(Formulae.ComputeDistance(DepartureAirport.Latitude, DepartureAirport.Longitude, ArrivalAirport.Latitude, ArrivalAirport.Longitude), SelectedAircraft.AircraftType.designSpeedVC);
            TimeSpan newArrivalTime = DepartureTime.Add(standardFlightDuration);
            newArrivalTime = TimeSpan.FromMinutes(Math.Ceiling(newArrivalTime.TotalMinutes / 5) * 5);
            if (newArrivalTime > TimeSpan.FromHours(24)) newArrivalTime = newArrivalTime.Subtract(TimeSpan.FromHours(24));
            // Setting ArrivalTime also moves ArrivalSlotStartTime and reruns the forecast and
            // schedule warning through OnPropertyChanged.
            ArrivalTime = newArrivalTime;
        }

        /// <summary>
        /// Raised by the sim connector with the latest aircraft status, or with null when the sim
        /// stops reporting. The nearest airport is refreshed on every call, while the aircraft type
        /// lookup runs only when the aircraft name differs from the last status.
        /// </summary>
        private void SimConnector_AircraftUpdated(object sender, SimAircraftStatus e)
        {
            if (e != null)
            {
                Airport airport = LocalAirportsCache.Instance.NearestAirport(e.Latitude, e.Longitude);
                InSimAirport = airport;
            }

            #region process
            if (_lastSimAircraftStatus != null)
            {
                // The null-conditional read handles a null status: after a real status, a null
                // gives a null name, which differs, so the code falls through and clears the sim
                // values.
                if (e?.AircraftName == _lastSimAircraftStatus.AircraftName)
                {
                    return;
                }
            }

            // Stored before the lookup, so later updates for the same aircraft return early even
            // while the lookup is still running.
            _lastSimAircraftStatus = e;

            InSimAircraftType = null;
            InSimAirport = null;
            if (e == null)
            {
                // not connected/disabled
                return;
            }

            // The addon lookup runs on a background ThreadCatch because it reads the sim and calls
            // the server. It stops without setting a type when the sim gives no addon, the server
            // knows none, or the sim has stopped reporting a status in the meantime.
            ThreadCatch tc = new ThreadCatch(() =>
            {
                AircraftAddon addonFromSim = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim();
                if (addonFromSim == null)
                {
                    return;
                }
                AircraftAddon aircraftAddon = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, addonFromSim, GlobalData.Instance.People.UserID.Value).Content;
                if (aircraftAddon == null)
                {
                    return;
                }
                if (GlobalData.Instance.SimLinkManager.SimConnector.GetLastAircraftStatus() == null)
                {
                    return;
                }
                InSimAircraftType = aircraftAddon.AircraftType;
            });
            tc.Start();
            #endregion
        }

        /// <summary>
        /// Clearing InSimAirport also turns the freelance button red through OnPropertyChanged.
        /// </summary>
        private void SimConnector_SimDisonnected(object sender, EventArgs e)
        {
            SimConnected = false;
            InSimAirport = null;
            InSimAircraftType = null;
        }

        /// <summary>
        /// Reads the connection state again rather than assuming the sim is connected.
        /// </summary>
        private void SimConnector_SimConnected(object sender, EventArgs e)
        {
            SimConnected = GlobalData.Instance.SimLinkManager.SimConnector.IsConnected();
        }

        /// <summary>
        /// Init and Refresh both reload everything through Load.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Load();
        }

        /// <summary>
        /// Unsubscribes the sim handlers so a hidden screen stops receiving updates; Load
        /// subscribes them again.
        /// </summary>
        public override void OnDisappear()
        {
            base.OnDisappear();
            if (GlobalData.Instance.SimLinkManager?.SimConnector != null)
            {
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected -= SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;
            }
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        /// <summary>
        /// Manual refresh is allowed and automatic refresh is off, so server data reloads only on
        /// Init or a user refresh.
        /// </summary>
        public override bool CanRefresh() { return true; }
        public override bool ShouldAutoRefresh() { return false; }

        /// <summary>
        /// Fetches the route, crew candidates and other routes from the server on the calling
        /// thread, then fills collections and properties on the UI thread. Each property set runs
        /// the OnPropertyChanged cascade, so order matters. Airports and times come before slot
        /// values, the aircraft before seat counts, and the arrival before the alternate, so the
        /// saved values replace the defaults those cascades write.
        /// </summary>
        public void Load()
        {
            VMMapData.Init();
        
            // Each handler is removed before it is added, so repeated Load calls never register it
            // twice.
            if (GlobalData.Instance.SimLinkManager?.SimConnector != null)
            {
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected -= SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;

                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated += SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected += SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected += SimConnector_SimDisonnected;
            }

            // If the route comes back null, the editor keeps empty fields and ComputeButtons
            // changes nothing.
            Route = SoapClient.GetRegularRoute(AccessParams, CurrentCompany.Id, _routeId).Content;
            ComputeButtons();

            // Pilots linked to a user are left out here and added back through the branch below.
            List<PeopleVM> pilots = GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.Pilot && !e.People.UserID.HasValue).ToList();

            if (CurrentCompany.IsVA)
            {
                // For a virtual airline, the members' people are added as pilots, wrapped as
                // PeopleVM with the pilot role.
                List<People> members = SoapClient.VAGetMembersPeoples(AccessParams, CurrentCompany.Id).Content;
                pilots.AddRange(members.Select(m => new PeopleVM(m, FlightCrewRole.Pilot)));
            }
            else
            {
                // Otherwise the company's own user-linked employee is added as the only user
                // pilot.
                pilots.Add(GlobalData.Instance.Employees.First(e => e.People.UserID.HasValue));
            }

            // Route?.Id keeps the filter working when the route failed to load.
            List<BrariTec.Api.RegularRoute> otherRoutes = SoapClient.GetRegularRoutes(AccessParams, CurrentCompany.Id).Content.Where(r => r.Id != Route?.Id).OrderBy(r => r.FlightNumber).ToList();

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate ()
            {
                OtherRoutes.Clear();
                OtherRoutes.AddRange(otherRoutes);

                // Copying crew needs a source route, so the command is enabled only when another
                // route exists.
                SelectedRouteCopyCrew = OtherRoutes.FirstOrDefault();
                CanCopyCrew = OtherRoutes.Count > 0;

                Pilots.Clear();
                Pilots.AddRange(pilots.OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));

                Copilots.Clear();
                Copilots.AddRange(GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.Pilot).OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));

                Attendants.Clear();
                Attendants.AddRange(GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.CabinCrew).OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));

                Aircrafts.Clear();
                IOrderedEnumerable<VMGlobalAircraft> orderedAircrafts = GlobalData.Instance.Aircrafts.Where(a => !a.Aircraft.IsFreelanceAircraft).OrderBy(a => a.Aircraft.Identifier);
                Aircrafts.AddRange(orderedAircrafts);

                if (Route != null)
                {
                    FlightNumber = Route.FlightNumber;
                    // WPF ColorConverter parses the stored string, the inverse of Color.ToString()
                    // in GenerateRoute.
                    Color = (Color)ColorConverter.ConvertFromString(Route.Color);
                    RouteSetName = Route.RouteSetName;
                    // Setting DepartureAirport here resets DepartureSlotDuration to its default
                    // and starts a forecast; the slot values loaded further down replace that
                    // default.
                    DepartureAirport = LocalAirportsCache.Instance.GetAirport(Route.DepartureAirportId);
                    ArrivalAirport = LocalAirportsCache.Instance.GetAirport(Route.ArrivalAirportId);
                    // Assigned after ArrivalAirport so the saved alternate replaces the one
                    // computed by the arrival change.
                    AlternateAirport = LocalAirportsCache.Instance.GetAirport(Route.AlternateAirportId);
                    // Setting DepartureTime and ArrivalTime also overwrites the slot start times,
                    // which the slot assignments below then restore from the route.
                    DepartureTime = TimeSpan.FromHours(SharedMath.Modulo(Route.DepartureTimeUTC, 24));
                    ArrivalTime = TimeSpan.FromHours(SharedMath.Modulo(Route.ArrivalTimeUTC, 24));
                    // Prices are set before RefPrices arrives, so saved non-zero prices survive
                    // unless AutomaticallySetOptimalPrices is on.
                    EcoTicketPrice = Route.EcoSeatTicketPrice;
                    BusTicketPrice = Route.BusSeatTicketPrice;
                    FCTicketPrice = Route.FCSeatTicketPrice;
                    Cargo1000LbsPrice = Route.Cargo1000LbsPrice;
                    DepartureSlotStartTime = TimeSpan.FromHours(SharedMath.Modulo(Route.DepartureSlotStartTimeUTC, 24));
                    DepartureSlotDuration = TimeSpan.FromHours(Route.DepartureSlotDuration);
                    ArrivalSlotStartTime = TimeSpan.FromHours(SharedMath.Modulo(Route.ArrivalSlotStartTimeUTC, 24));
                    ArrivalSlotDuration = TimeSpan.FromHours(Route.ArrivalSlotDuration);
                    AutomaticallySetOptimalPrices = Route.AutomaticallySetOptimalPrices;
                    ForceRestCrew = Route.ForceRestCrew;

                    // DaySunday is assigned last, and its handler either selects Sunday or calls
                    // SelectFirstAvailableDay. As a result, SelectedDay ends on the first ticked
                    // day in Sunday-to-Saturday order, or null when none is ticked.
                    DayMonday = Route.DayMonday;
                    DayTuesday = Route.DayTuesday;
                    DayWednesday = Route.DayWednesday;
                    DayThursday = Route.DayThursday;
                    DayFriday = Route.DayFriday;
                    DaySaturday = Route.DaySaturday;
                    DaySunday = Route.DaySunday;

                    // Setting SelectedAircraft fills the seats to the aircraft maximum; the saved
                    // counts below replace that. If the route's aircraft is not in Aircrafts,
                    // SelectedAircraft becomes null.
                    if (Route.AircraftId != null)
                    {
                        SelectedAircraft = Aircrafts.FirstOrDefault(a => a.Aircraft.Id == Route.AircraftId.Value);
                    }
                    // Min keeps saved capacity within the aircraft configuration; for example, 180
                    // saved eco seats on an aircraft configured for 150 load as 150.
                    EcoSeats = Math.Min(MaxEcoSeats, Route.EcoSeats);
                    BusSeats = Math.Min(MaxBusSeats, Route.BusSeats);
                    FCSeats = Math.Min(MaxFCSeats, Route.FCSeats);
                    CargoLbs = Math.Min(MaxCargoLbs, Route.CargoLbs);
                    if (World.IsHumanOnly)
                    {
                        FlyInSim = true;
                    }
                    else
                    {
                        FlyInSim = Route.FlyInSim;
                    }

                    // Crew is matched by PeopleId against the freshly built lists, and a person
                    // missing from a list leaves that selection null. Attendant flags are
                    // rewritten for every entry, so earlier selections are cleared too.
                    if (Route.CrewMembers != null)
                    {
                        RegularRouteCrew pilotCM = Route.CrewMembers.FirstOrDefault(c => c.Role == FlightCrewRole.Pilot);
                        if (pilotCM != null)
                        {
                            SelectedPilot = Pilots.FirstOrDefault(p => p.People.Id == pilotCM.PeopleId);
                        }

                        RegularRouteCrew copilotCM = Route.CrewMembers.FirstOrDefault(c => c.Role == FlightCrewRole.Copilot);
                        if (copilotCM != null)
                        {
                            SelectedCopilot = Copilots.FirstOrDefault(p => p.People.Id == copilotCM.PeopleId);
                        }

                        foreach (VMSelectablePeople attendant in Attendants)
                        {
                            attendant.IsSelected = Route.CrewMembers.Any(c => c.Role == FlightCrewRole.FlightAttendant && c.PeopleId == attendant.People.Id);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Central dependency handler: the base raises the change, then each property name triggers
        /// the recalculations that depend on it. Handlers set further properties, which re-enter
        /// this method, so one user change can cascade through several branches. Some of these sets
        /// come from the forecast worker thread, such as RefPrices and Forecast.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // The freelance button colour depends on both the sim's nearest airport and the
            // departure, so it is recomputed when either changes; if either is missing, the colour
            // is "Red".
            if (propertyName == "InSimAirport" || propertyName == "DepartureAirport")
            {
                bool ok = InSimAirport != null && DepartureAirport != null && InSimAirport.Id == DepartureAirport.Id;
                GenerateFreelanceJobButtonColor = ok ? "Green" : "Red";
            }

            if (propertyName == "DepartureAirport")
            {
                HeatMapPAX.SetAirport(DepartureAirport);
                HeatMapCargos.SetAirport(DepartureAirport);

                if (DepartureAirport == null)
                {
                    ShowDepartureSlot = false;
                    ShowNoDepartureSlotNeeded = false;
                }
                else
                {
                    // An airport with Size above 1 needs a slot, defaulting to one hour; smaller
                    // airports get a zero duration, so no slot time is quoted for them.
                    ShowDepartureSlot = DepartureAirport.Size > 1;
                    ShowNoDepartureSlotNeeded = DepartureAirport.Size <= 1;

                    if (ShowNoDepartureSlotNeeded)
                    {
                        DepartureSlotDuration = TimeSpan.Zero;
                    }
                    else
                    {
                        DepartureSlotDuration = TimeSpan.FromHours(1);
                    }

                    // Departure and arrival must differ: picking the arrival airport as departure
                    // clears the arrival, which re-enters this method through the ArrivalAirport
                    // branch.
                    var id = DepartureAirport.Id;
                    if (id == ArrivalAirport?.Id)
                    {
                        ArrivalAirport = null;
                    }
                }

                // Distance comes first, then the heat map cells, the debounced forecast, the boost
                // and the map.
                ComputeRouteDistance();
                UpdateHeatMapCells();
                UpdateForecast();
                ComputeBoost();
                ComputeMapAirportsAndPathData();
            }
            else if (propertyName == "ArrivalAirport")
            {
                if (ArrivalAirport == null)
                {
                    ShowArrivalSlot = false;
                    ShowNoArrivalSlotNeeded = false;
                }
                else
                {
                    ShowArrivalSlot = ArrivalAirport.Size > 1;
                    ShowNoArrivalSlotNeeded = ArrivalAirport.Size <= 1;

                    if (ShowNoArrivalSlotNeeded)
                    {
                        ArrivalSlotDuration = TimeSpan.Zero;
                    }
                    else
                    {
                        ArrivalSlotDuration = TimeSpan.FromHours(1);
                    }

                    var id = ArrivalAirport.Id;
                    if (id == DepartureAirport?.Id)
                    {
                        DepartureAirport = null;
                    }

                    // The alternate is recomputed from the new arrival and the selected aircraft;
                    // its own branch then redraws the map and records it as the favourite.
                    AlternateAirport = LocalAirportsCache.Instance.GetAlternateAirport(ArrivalAirport, SelectedAircraft?.Aircraft);
                }

                ComputeRouteDistance();
                UpdateHeatMapCells();
                UpdateForecast();
                ComputeBoost();
                ComputeMapAirportsAndPathData();
            }
            else if (propertyName == "AlternateAirport")
            {
                ComputeRouteDistance();
                ComputeMapAirportsAndPathData();

                // Runs on every alternate change, including the automatic one after an arrival
                // change and the one in Load.
                Client.LocalConf.Current.SetFavoriteAlternate(ArrivalAirport, AlternateAirport);
            }
            else if (propertyName == "DayMonday" || propertyName == "DayTuesday" || propertyName == "DayWednesday" || propertyName == "DayThursday" || propertyName == "DayFriday" || propertyName == "DaySaturday" || propertyName == "DaySunday")
            {
                // Each day's handler either selects that day or, when it was unticked, falls back
                // to the first ticked day in Sunday-to-Saturday order.
                if (propertyName == "DayMonday")
                {
                    UpdateSelectedDay(DayOfWeek.Monday, DayMonday);
                }
                else if (propertyName == "DayTuesday")
                {
                    UpdateSelectedDay(DayOfWeek.Tuesday, DayTuesday);
                }
                else if (propertyName == "DayWednesday")
                {
                    UpdateSelectedDay(DayOfWeek.Wednesday, DayWednesday);
                }
                else if (propertyName == "DayThursday")
                {
                    UpdateSelectedDay(DayOfWeek.Thursday, DayThursday);
                }
                else if (propertyName == "DayFriday")
                {
                    UpdateSelectedDay(DayOfWeek.Friday, DayFriday);
                }
                else if (propertyName == "DaySaturday")
                {
                    UpdateSelectedDay(DayOfWeek.Saturday, DaySaturday);
                }
                else if (propertyName == "DaySunday")
                {
                    UpdateSelectedDay(DayOfWeek.Sunday, DaySunday);
                }

                UpdateForecast();
                UpdateHeatMapCells();
            }
            else if (propertyName == "DepartureTime" || propertyName == "ArrivalTime")
            {
                UpdateForecast();
                UpdateHeatMapCells();
                ComputeScheduleWarning();

                // The departure slot starts exactly at the departure time, while the arrival slot
                // starts on a half-hour mark computed by ComputeArrivalSlotStart.
                if (propertyName == "DepartureTime")
                {
                    DepartureSlotStartTime = DepartureTime;
                }
                else if (propertyName == "ArrivalTime")
                {
                    ArrivalSlotStartTime = ComputeArrivalSlotStart(ArrivalTime);
                }
            }
            else if (propertyName == "RefPrices")
            {
                // A null RefPrices, from a failed or cleared forecast, leaves prices untouched. A
                // zero price counts as unset and takes the reference value even when automatic
                // pricing is off.
                if (RefPrices != null)
                {
                    if (EcoTicketPrice == 0 || AutomaticallySetOptimalPrices)
                    {
                        EcoTicketPrice = RefPrices.EcoSeatRefPrice;
                    }

                    if (BusTicketPrice == 0 || AutomaticallySetOptimalPrices)
                    {
                        BusTicketPrice = RefPrices.BusSeatRefPrice;
                    }

                    if (FCTicketPrice == 0 || AutomaticallySetOptimalPrices)
                    {
                        FCTicketPrice = RefPrices.FCSeatRefPrice;
                    }

                    if (Cargo1000LbsPrice == 0 || AutomaticallySetOptimalPrices)
                    {
                        Cargo1000LbsPrice = RefPrices.Cargo1000LbsRefPrice;
                    }
                }
            }
            else if (propertyName == "EcoTicketPrice" || propertyName == "BusTicketPrice" || propertyName == "FCTicketPrice" || propertyName == "Cargo1000LbsPrice")
            {
                // With automatic pricing, prices are outputs of the forecast run, so skipping
                // UpdateForecast here keeps a price change from starting another run. The fee
                // quotation is still refreshed.
                if (!AutomaticallySetOptimalPrices)
                {
                    UpdateForecast();
                }

                UpdateWeeklyPriceQuotation();
            }
            else if (propertyName == "EcoSeats" || propertyName == "BusSeats" || propertyName == "FCSeats" || propertyName == "CargoLbs")
            {
                UpdateForecast();
                UpdateAttendants();
                UpdateWeeklyPriceQuotation();
            }
            else if (propertyName == "SelectedAircraft")
            {
                // Limits are recomputed first, so the seat assignments below use the new aircraft
                // maximums.
                ComputeMaxSeatsAndCargoLbs();

                if (SelectedAircraft == null)
                {
                    ShowCopilots = false;
                }
                else
                {
                    ShowCopilots = SelectedAircraft.AircraftType.needsCopilot;

                    // Seats fill to the new configuration, while cargo keeps its current value
                    // unless it exceeds the new maximum.
                    EcoSeats = MaxEcoSeats;
                    BusSeats = MaxBusSeats;
                    FCSeats = MaxFCSeats;
                    CargoLbs = Math.Min(CargoLbs, MaxCargoLbs);
                }

                // Crew certifications are rechecked for the new aircraft before the forecast
                // reruns.
                ComputeCrewAvailability();
                UpdateForecast();
            }
            else if (propertyName == "SelectedPilot")
            {
                // Only a pilot without a user account gets the fly-in-sim choice.
                ShowFlyInSim = SelectedPilot != null && SelectedPilot.People.UserID == null;
            }
            else if (propertyName == "SelectedDay")
            {
                UpdateHeatMapCells();
                UpdateForecast();
            }
            else if (propertyName == "CanEditRoute")
            {
                // The heat maps are refreshed when editability changes.
                UpdateHeatMapCells();
            }

            // These checks sit outside the else-if chain, so they run in addition to any branch
            // above.
            if (propertyName == "DepartureSlotDuration" || propertyName == "ArrivalSlotDuration")
            {
                UpdateWeeklyPriceQuotation();
            }

            // Turning automatic pricing on starts a forecast so reference prices apply at once;
            // turning it off changes nothing until the next input change.
            if (propertyName == "AutomaticallySetOptimalPrices")
            {
                if (AutomaticallySetOptimalPrices)
                {
                    UpdateForecast();
                }
            }

            // The schedule warning needs the aircraft and both airports, so it reruns when any of
            // them changes, besides the time branch above.
            if (propertyName == "DepartureAirport" || propertyName == "ArrivalAirport" || propertyName == "SelectedAircraft")
            {
                ComputeScheduleWarning();
            }
        }

        /// <summary>
        /// Either id may be null; the cache picks the best boost of the regular route kind among
        /// them.
        /// </summary>
        private void ComputeBoost()
        {
            ActiveBoost = LocalAirportsCache.Instance.GetBestBoost(new List<Guid?>()
            {
                DepartureAirport?.Id,
                ArrivalAirport?.Id,
            }, AirportBoostShortId.RegularRoute);
        }

        /// <summary>
        /// Compares the scheduled duration with the standard duration for the distance and aircraft
        /// design speed. It warns when they differ by more than 5 minutes and by more than 20 % of
        /// the standard. Example: standard 2:00 and scheduled 1:30 differ by 30 minutes, a ratio of
        /// 0.25, so the warning shows; a 1:50 schedule differs by 10 minutes, a ratio of about
        /// 0.083, so it does not.
        /// </summary>
        private void ComputeScheduleWarning()
        {
            if (SelectedAircraft == null || DepartureAirport == null || ArrivalAirport == null)
            {
                ScheduleWarning = null;
                return;
            }

            TimeSpan scheduleDeparture = DepartureTime;
            TimeSpan scheduleArrival = ArrivalTime;
            // An arrival earlier than the departure is treated as next day: 22:00 to 01:00 becomes
            // 22:00 to 25:00, three hours.
            if (scheduleArrival < scheduleDeparture) scheduleArrival = scheduleArrival.Add(TimeSpan.FromDays(1));

            TimeSpan scheduledFlightDuration = scheduleArrival - scheduleDeparture;
            TimeSpan standardFlightDuration = SharedRegularRoutesBusiness.GetStandardFlightDuration(Formulae.ComputeDistance(DepartureAirport.Latitude, DepartureAirport.Longitude, ArrivalAirport.Latitude, ArrivalAirport.Longitude), SelectedAircraft.AircraftType.designSpeedVC);
            // A zero standard duration would divide by zero in the ratio below, so no warning is
            // given.
            if (standardFlightDuration.TotalHours == 0)
            {
                ScheduleWarning = null;
                return;
            }

            TimeSpan goodFlightDuration = standardFlightDuration - scheduledFlightDuration;
            double relativeGood = Math.Abs(goodFlightDuration.TotalHours) / standardFlightDuration.TotalHours;

            if (Math.Abs(goodFlightDuration.TotalMinutes) > 5 && relativeGood > 0.2)
            {
                ScheduleWarning = "Discrepancy between scheduled arrival time and reference flight.";
                return;
            }

            ScheduleWarning = null;
        }

        /// <summary>
        /// Route and alternate legs are computed independently, so the alternate distance is set
        /// even without a departure.
        /// </summary>
        private void ComputeRouteDistance()
        {
            if (ArrivalAirport != null && DepartureAirport != null)
            {
                RouteDistanceNM = SharedFormulae.ComputeDistance(DepartureAirport.Latitude, DepartureAirport.Longitude, ArrivalAirport.Latitude, ArrivalAirport.Longitude);
                RouteHeading = SharedFormulae.ComputeHeading(DepartureAirport.Latitude, DepartureAirport.Longitude, ArrivalAirport.Latitude, ArrivalAirport.Longitude);
            }
            else
            {
                RouteDistanceNM = 0;
                RouteHeading = 0;
            }

            if (ArrivalAirport != null && AlternateAirport != null)
            {
                DistanceToAlternateNM = SharedFormulae.ComputeDistance(ArrivalAirport.Latitude, ArrivalAirport.Longitude, AlternateAirport.Latitude, AlternateAirport.Longitude);
                HeadingToAlternate = SharedFormulae.ComputeHeading(ArrivalAirport.Latitude, ArrivalAirport.Longitude, AlternateAirport.Latitude, AlternateAirport.Longitude);
            }
            else
            {
                DistanceToAlternateNM = 0;
                HeadingToAlternate = 0;
            }
        }

        /// <summary>
        /// Max cargo is the aircraft's extra weight capacity, cast to int, plus the type's maximum
        /// cargo weight; for example, 500.7 extra and 10000 type capacity give 10500. Current
        /// values above a new maximum are lowered, and values below it are kept.
        /// </summary>
        private void ComputeMaxSeatsAndCargoLbs()
        {
            // With no aircraft, all limits become zero, but the current seat values are not
            // touched here.
            if (SelectedAircraft == null)
            {
                ShowCopilots = false;
                MaxEcoSeats = 0;
                MaxBusSeats = 0;
                MaxFCSeats = 0;
                MaxCargoLbs = 0;
            }
            else
            {
                ShowCopilots = SelectedAircraft.AircraftType.needsCopilot;
                MaxEcoSeats = SelectedAircraft.Aircraft.ConfigEcoSeats;
                MaxBusSeats = SelectedAircraft.Aircraft.ConfigBusSeats;
                MaxFCSeats = SelectedAircraft.Aircraft.ConfigFirstSeats;
                MaxCargoLbs = (int)SelectedAircraft.Aircraft.ExtraWeightCapacity + SelectedAircraft.AircraftType.maximumCargoWeight;

                if (EcoSeats > MaxEcoSeats) EcoSeats = MaxEcoSeats;
                if (BusSeats > MaxBusSeats) BusSeats = MaxBusSeats;
                if (FCSeats > MaxFCSeats) FCSeats = MaxFCSeats;
                if (CargoLbs > MaxCargoLbs) CargoLbs = MaxCargoLbs;
            }
        }

        /// <summary>
        /// Saves first so activation applies to the current edits; a failed save, including missing
        /// airports, stops before the activation call. Runs on a background task behind a wait
        /// message, and the result handling moves to the UI thread.
        /// </summary>
        private void CMDActivateRoute()
        {
            Async.Run(() =>
            {
                if (!SaveSync(false)) return;
                WSBrariTecResult<bool> result = SoapClient.RegularRouteActivate(AccessParams, CurrentCompany.Id, _routeId);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate ()
                {
                    if (result.IsOk)
                    {
                        // Only the local copy is flagged active, and the editor then closes by
                        // navigating back.
                        Route.Active = true;
                        ComputeButtons();
                        Navigation.NavigateBack();
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, result.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        private void CMDDeactivateRoute()
        {
            // Asks for confirmation first; the text states the reset to 50 %, formatted from 0.5
            // with P0. Deactivation does not save pending edits.
            if (MessageBox.Show(Application.Current.MainWindow, "Are you sure you want to deactivate this Regular Route? The route reliability will be reset to " + (0.5).ToString("P0") + ".", "Deactivate", MessageBoxButton.OKCancel) != MessageBoxResult.OK) return;
            Async.Run(() =>
            {
                WSBrariTecResult<bool> result = SoapClient.RegularRouteDeactivate(AccessParams, CurrentCompany.Id, _routeId);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate ()
                {
                    if (result.IsOk)
                    {
                        // Updating Route.Active and calling ComputeButtons re-enables editing and
                        // activation without a reload.
                        Route.Active = false;
                        ComputeButtons();
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, result.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Success is not reported; failures show a message from SaveSync.
        /// </summary>
        private void CMDSave()
        {
            Async.Run(() =>
            {
                SaveSync(false);
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Opens human resources with filters from the current aircraft class and departure
        /// airport, either of which may be null.
        /// </summary>
        private void CMDHireCrew()
        {
            Navigation.NavigateToHumanRessources(true, false, 
                1, SelectedAircraft?.AircraftType?.AircraftClassId,
                DepartureAirport?.Id,
                null);
        }

        /// <summary>
        /// Applies each crew member of the chosen route by role. Pilot and copilot are looked up in
        /// the current lists and become null when not found. Attendants are only added, never
        /// cleared, and only when available for the selected aircraft.
        /// </summary>
        private void CMDCopyCrew()
        {
            if (SelectedRouteCopyCrew == null) return;

            foreach (RegularRouteCrew crewMember in SelectedRouteCopyCrew.CrewMembers)
            {
                if (crewMember.Role == FlightCrewRole.Pilot)
                {
                    SelectedPilot = Pilots.FirstOrDefault(p => p.People.Id == crewMember.PeopleId);
                }
                else if (crewMember.Role == FlightCrewRole.Copilot)
                {
                    SelectedCopilot = Copilots.FirstOrDefault(p => p.People.Id == crewMember.PeopleId);
                }
                else if (crewMember.Role == FlightCrewRole.FlightAttendant)
                {
                    VMSelectablePeople attendant = Attendants.FirstOrDefault(a => a.People.Id == crewMember.PeopleId);
                    if (attendant != null && attendant.IsAvailable) attendant.IsSelected = true;
                }
            }
        }

        /// <summary>
        /// Validates the airports, rebuilds Route from the current properties and sends it. With
        /// silent true, the missing-airport message and the id update are both skipped. Returns
        /// false on a validation or server failure; a server failure message is shown on the UI
        /// thread, since this runs inside background tasks.
        /// </summary>
        private bool SaveSync(bool silent)
        {
            if (!EnsureRoute(silent)) return false;
            Route = GenerateRoute();

            WSBrariTecResult<Guid> result = GlobalData.Instance.SoapClient.RegularRouteSave(AccessParams, GlobalData.Instance.CurrentCompany.Id, Route);
            if (result.IsOk)
            {
                if (!silent)
                {
                    // The server returns the saved route's id, which later server calls use.
                    _routeId = result.Content;
                    ComputeButtons();
                }
                return true;
            }
            else
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate ()
                {
                    MessageBox.Show(Application.Current.MainWindow, result.Message);
                });
                return false;
            }
        }

        /// <summary>
        /// Deletion needs confirmation; on success the editor closes, otherwise the server message
        /// is shown.
        /// </summary>
        private void CMDDelete()
        {
            if (MessageBox.Show(Application.Current.MainWindow, "Are you sure you want to delete this Regular Route?", "Delete", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Async.Run(() =>
                {
                    WSBrariTecResult<bool> result = SoapClient.RegularRouteDelete(AccessParams, CurrentCompany.Id, _routeId);

                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate ()
                    {
                        if (result.IsOk)
                        {
                            Navigation.NavigateBack();
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, result.Message);
                        }
                    });
                }, "Gathering data, please wait...");
            }
        }

        /// <summary>
        /// Current pay counts each cabin at the smaller of offered and forecast demand, and max pay
        /// counts the full offer. Example: eco price 100 with 150 offered and 120 forecast gives
        /// 12000 current and 15000 max. Cargo of 2000 lbs at 50 per 1000 adds 100 to both when
        /// forecast cargo is at least 2000, and the decimal division does not truncate.
        /// </summary>
        private void UpdatePays()
        {
            if (Forecast != null)
            {
                PayForCurrentFillRate = EcoTicketPrice * Math.Min(EcoSeats, Forecast.EcoSeats) + BusTicketPrice * Math.Min(BusSeats, Forecast.BusSeats) + FCTicketPrice * Math.Min(FCSeats, Forecast.FCSeats) + Cargo1000LbsPrice * Math.Min(CargoLbs, Forecast.CargoLbs) / 1000;
                PayForMaxFillRate = EcoTicketPrice * EcoSeats + BusTicketPrice * BusSeats + FCTicketPrice * FCSeats + Cargo1000LbsPrice * CargoLbs / 1000;
            }

            if (DepartureAirport != null && ArrivalAirport != null)
            {
                // Seats are weighted by 190 each and summed with cargo pounds, so 150 seats and
                // 2000 lbs give 30500. Current pay is then divided by this total and by the route
                // distance.
                double pax = (EcoSeats + BusSeats + FCSeats) * 190 + CargoLbs;
                double distance = SharedFormulae.ComputeDistance(DepartureAirport.Latitude, DepartureAirport.Longitude, ArrivalAirport.Latitude, ArrivalAirport.Longitude);

                // Zero payload or zero distance gives 0 instead of dividing by zero.
                if (pax == 0 || distance == 0)
                {
                    ValuePerLbsPerNM = 0;
                }
                else
                {
                    ValuePerLbsPerNM = Convert.ToDouble(PayForCurrentFillRate) / pax / distance;
                }

                // The tooltip is refreshed even without a forecast, using the last pay values.
                ValuePerLbsPerNMToolTip = "Total pay per 1000lbs per nm forecast: " + (ValuePerLbsPerNM * 1000).ToString("N2");
            }
        }

        /// <summary>
        /// Starts or extends a debounced background forecast; without both airports, it clears
        /// Forecast and RefPrices at once. Otherwise it raises the flag and starts a worker unless
        /// one is already running. The worker waits for 500 ms of quiet, snapshots the inputs,
        /// fetches reference prices and fill rate from the server and computes the forecast
        /// locally. It reruns itself when new calls arrived during the fetch.
        /// </summary>
        private void UpdateForecast()
        {
            if (!EnsureRoute(true))
            {
                Forecast = null;
                RefPrices = null;
                return;
            }

            // Raised before the loading test, so a worker that is already running picks up this
            // call.
            _shouldWaitBeforeLoadingForecast = true;

            if (ForecastIsLoading)
            {
                return;
            }

            ForecastIsLoading = true;

            ThreadCatch t = new ThreadCatch(() =>
            {
                try
                {
                    // Each pass clears the flag and sleeps, and a call during the sleep sets it
                    // again, so the loop ends only after 500 ms with no call. Three calls 200 ms
                    // apart end the wait about 500 ms after the last one.
                    while (_shouldWaitBeforeLoadingForecast)
                    {
                        _shouldWaitBeforeLoadingForecast = false;
                        Thread.Sleep(500);
                    }
                    // Snapshot so the checks and the forecast use one consistent set even if the
                    // user changes these values meanwhile.
                    Airport departureAirport = DepartureAirport;
                    Airport arrivalAirport = ArrivalAirport;
                    DayOfWeek? selectedDay = SelectedDay;
                    VMGlobalAircraft selectedAircraft = SelectedAircraft;

                    // A missing day or aircraft clears only Forecast; RefPrices keeps its last
                    // value.
                    if (departureAirport == null || arrivalAirport == null || selectedDay == null || selectedAircraft == null)
                    {
                        Forecast = null;
                        ForecastIsLoading = false;
                        return;
                    }

                    // GenerateRoute reads the current properties, which may be newer than the
                    // snapshot above.
                    BrariTec.Api.RegularRoute route = GenerateRoute();
                    WSBrariTecResult<RegularRouteRefPrices> refPricesResult = SoapClient.GetRegularRouteRefPrices(AccessParams, CurrentCompany.Id, route);
                    if (refPricesResult.IsOk)
                    {
                        // Setting RefPrices can overwrite ticket prices through OnPropertyChanged,
                        // and that runs on this worker thread.
                        RefPrices = refPricesResult.Content;
                    }
                    else
                    {
                        RefPrices = null;
                        Forecast = null;
                        ForecastIsLoading = false;
                        return;
                    }

                    List<VMForecastDataLine> dataLines = new List<VMForecastDataLine>();

                    WSBrariTecResult<RegularRouteFillRateComputation> getFillRateComputationResult = SoapClient.GetRegularRouteFillRateComputation(AccessParams, CurrentCompany.Id, route);
                    if (getFillRateComputationResult.IsOk)
                    {
                        FillRateComputation = getFillRateComputationResult.Content;

                        // The forecast combines the server fill rate with the departure time, the
                        // airport's time offset, the day and the aircraft configuration.
                        RegularRouteForecast forecast = SharedRegularRoutesBusiness.GetForecast(new GetForecastParameters()
                        {
                            RouteFillRate = FillRateComputation.FillRate,
                            DepartureTimeUTC = route.DepartureTimeUTC,
                            DepartureAirportTimeOffsetInSec = departureAirport.TimeOffsetInSec,
                            DepartureAirportId = departureAirport.Id,
                            Day = (int)selectedDay.Value,
                            AircraftEcoSeats = selectedAircraft.Aircraft.ConfigEcoSeats,
                            AircraftBusSeats = selectedAircraft.Aircraft.ConfigBusSeats,
                            AircraftFCSeats = selectedAircraft.Aircraft.ConfigFirstSeats,
                            AircraftExtraWeightCapacity = selectedAircraft.Aircraft.ExtraWeightCapacity,
                            AircraftMaximumCargoWeight = selectedAircraft.AircraftType.maximumCargoWeight,
                        });

                        Forecast = forecast;

                        // Table rows compare forecast demand with offered capacity; cargo is
                        // converted to the display weight unit and cast to int.
                        if (Forecast != null)
                        {
                            dataLines.Add(new VMForecastDataLine()
                            {
                                Name = "Eco Seats",
                                ForecastValue = Forecast.EcoSeats,
                                DemandedValue = EcoSeats
                            });
                            dataLines.Add(new VMForecastDataLine()
                            {
                                Name = "Business Seats",
                                ForecastValue = Forecast.BusSeats,
                                DemandedValue = BusSeats
                            });
                            dataLines.Add(new VMForecastDataLine()
                            {
                                Name = "First Class Seats",
                                ForecastValue = Forecast.FCSeats,
                                DemandedValue = FCSeats
                            });
                            dataLines.Add(new VMForecastDataLine()
                            {
                                Name = "Cargo (" + WeightConverterOnlyUnit.Convert().Trim() + ")",
                                ForecastValue = (int)WeightConverterNoUnit.Convert(Forecast.CargoLbs),
                                DemandedValue = (int)WeightConverterNoUnit.Convert(CargoLbs)
                            });

                            int neededCrewMembers = 0;
                            if (SelectedPilot != null) neededCrewMembers++;
                            if (SelectedCopilot != null) neededCrewMembers++;
                            neededCrewMembers += Attendants.Count(a => a.IsSelected);

                            // Weights need the new Forecast, so they are computed only after it is
                            // set.
                            ComputeAircraftWeights();
                        }
                    }
                    else
                    {
                        Forecast = null;
                    }

                    // Collection changes go to the UI thread; an empty list is pushed when the
                    // fill rate call failed.
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate ()
                    {
                        ForecastDataLines.Clear();
                        ForecastDataLines.AddRange(dataLines);
                    });

                    // Loading is cleared before the rerun check, so the UpdateForecast call below
                    // can start a new worker.
                    ForecastIsLoading = false;
                    UpdatePays();

                    // A call that arrived during the server round trips set the flag again; this
                    // reruns the forecast so those inputs are not lost.
                    if (_shouldWaitBeforeLoadingForecast)
                    {
                        UpdateForecast();
                    }
                }
                catch (Exception e)
                {
                    // Any exception clears the loading flag so later calls can start a new worker,
                    // then goes to the application handler.
                    ForecastIsLoading = false;
                    App.HandleException(e);
                }
            });
            t.Start();
        }

        /// <summary>
        /// Passes the selected day, all day flags and the departure hour as a fraction (14:30 is
        /// 14.5) to both heat maps and keeps the returned cells. Without both airports, the cells
        /// are cleared and the heat maps drop their selection.
        /// </summary>
        private void UpdateHeatMapCells()
        {
            if (DepartureAirport != null && ArrivalAirport != null)
            {
                HeatMapPAXCell = HeatMapPAX.Update(SelectedDay, DayMonday, DayTuesday, DayWednesday, DayThursday, DayFriday, DaySaturday, DaySunday, DepartureTime.TotalHours);
                HeatMapCargoCell = HeatMapCargos.Update(SelectedDay, DayMonday, DayTuesday, DayWednesday, DayThursday, DayFriday, DaySaturday, DaySunday, DepartureTime.TotalHours);
            }
            else
            {
                HeatMapPAXCell = null;
                HeatMapCargoCell = null;
                
                HeatMapPAX.UnselectHourCell();
                HeatMapCargos.UnselectHourCell();
            }
        }

        /// <summary>
        /// Ticking a day selects it. Unticking any day, even one that is not selected, re-picks the
        /// first ticked day.
        /// </summary>
        private void UpdateSelectedDay(DayOfWeek day, bool selected)
        {
            if (selected)
            {
                SelectedDay = day;
            }
            else
            {
                SelectFirstAvailableDay();
            }
        }

        /// <summary>
        /// The order starts at Sunday, matching DayOfWeek numbering; the result is null when no day
        /// is ticked.
        /// </summary>
        private void SelectFirstAvailableDay()
        {
            if (DaySunday)
            {
                SelectedDay = DayOfWeek.Sunday;
            }
            else if (DayMonday)
            {
                SelectedDay = DayOfWeek.Monday;
            }
            else if (DayTuesday)
            {
                SelectedDay = DayOfWeek.Tuesday;
            }
            else if (DayWednesday)
            {
                SelectedDay = DayOfWeek.Wednesday;
            }
            else if (DayThursday)
            {
                SelectedDay = DayOfWeek.Thursday;
            }
            else if (DayFriday)
            {
                SelectedDay = DayOfWeek.Friday;
            }
            else if (DaySaturday)
            {
                SelectedDay = DayOfWeek.Saturday;
            }
            else
            {
                SelectedDay = null;
            }
        }

        /// <summary>
        /// Public because VMSelectablePeople calls it on every IsSelected change. The needed count
        /// comes from the total seat count, and the text reads like "(1/2)" for selected over
        /// needed. The colour is the palette foreground when the counts are equal and red on any
        /// mismatch.
        /// </summary>
        public void UpdateAttendants()
        {
            int paxCount = EcoSeats + BusSeats + FCSeats;
            NeededAttendants = SharedFlightBusiness.GetNeededCrew(paxCount);
            ShowAttendants = NeededAttendants > 0;

            int actualCount = Attendants.Count(a => a.IsSelected);
            AttendantsCountText = "(" + actualCount + "/" + NeededAttendants + ")";

            if (actualCount == NeededAttendants)
            {
                AttendantsCountColor = ConstPalette.MainForegroundColor.ToString();
            }
            else
            {
                AttendantsCountColor = "Red";
            }
        }

        /// <summary>
        /// Only departure and arrival are required, and both messages are collected so the user
        /// sees every missing field at once. The message box goes through the UI thread because
        /// callers run on background threads.
        /// </summary>
        private bool EnsureRoute(bool silent)
        {
            bool res = true;
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
            if (DepartureAirport == null)
            {
                res = false;
                strBuilder.AppendLine("You need to select a departure.");
            }
            if (ArrivalAirport == null)
            {
                res = false;
                strBuilder.AppendLine("You need to select an arrival.");
            }
            if (!res && !silent)
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(delegate ()
                {
                    MessageBox.Show(Application.Current.MainWindow, strBuilder.ToString());
                });
            }
            return res;
        }

        /// <summary>
        /// Returns the start of the half-hour interval that ends at the first half-hour mark at or
        /// after the arrival. Example: 14:10 is 14.17 h, doubled 28.33, ceiling 29, minus 1 gives
        /// 28, halved 14.0, so 14:00. 14:30 gives 29, 28 and 14:00, while 14:31 gives 30, 29 and
        /// 14:30. Arrival 00:00 gives -0:30, which wraps to 23:30.
        /// </summary>
        public static TimeSpan ComputeArrivalSlotStart(TimeSpan arrivalTime)
        {
            TimeSpan newStart = TimeSpan.FromHours((Math.Ceiling(arrivalTime.TotalHours * 2) - 1) / 2);
            if (newStart < TimeSpan.Zero) newStart = newStart.Add(TimeSpan.FromHours(24));
            return newStart;
        }

        /// <summary>
        /// The flags depend only on Route.Active.
        /// </summary>
        private void ComputeButtons()
        {
            if (Route == null) return;

            CanDelete = true;
            CanDeactivate = Route.Active;
            CanActivate = !Route.Active;
            CanEditRoute = !Route.Active;
        }

        /// <summary>
        /// Builds the fee quotation from the full offered revenue, the slot durations in hours, and
        /// whether the company owns each airport according to the local ownership cache. Example:
        /// 100 eco seats at 80 plus 1000 lbs at 60 per 1000 give 8060.
        /// </summary>
        private void UpdateWeeklyPriceQuotation()
        {
            // PAX and cargo
            decimal ticketPrices = EcoSeats * EcoTicketPrice + BusSeats * BusTicketPrice + FCSeats * FCTicketPrice + CargoLbs * Cargo1000LbsPrice / 1000;

            // A missing airport counts as not owned.
            bool originOwnedByCompany = false;
            if (DepartureAirport != null)
            {
                AirportOwnership ownership = LocalAirportsCache.Instance.GetOwnershipByAirportId(DepartureAirport.Id);
                originOwnedByCompany = ownership != null && ownership.CompanyId == CurrentCompany.Id;
            }

            bool destinationOwnedByCompany = false;
            if (ArrivalAirport != null)
            {
                AirportOwnership ownership = LocalAirportsCache.Instance.GetOwnershipByAirportId(ArrivalAirport.Id);
                destinationOwnedByCompany = ownership != null && ownership.CompanyId == CurrentCompany.Id;
            }

            RegularRouteSlotsFeeQuotation = SharedRegularRoutesBusiness.GetSlotsFeeQuotation(ticketPrices, DepartureSlotDuration.TotalHours, ArrivalSlotDuration.TotalHours, originOwnedByCompany, destinationOwnedByCompany);
        }

        /// <summary>
        /// Computes two weight breakdowns for the selected aircraft, one for the forecast load and
        /// one for the offered load. Both use the same fuel, attendant count and pilot flags; only
        /// cargo and passenger counts differ. Returns without change when the aircraft, the
        /// forecast or either airport is missing.
        /// </summary>
        private void ComputeAircraftWeights()
        {
            if (SelectedAircraft == null || Forecast == null || DepartureAirport == null || ArrivalAirport == null)
            {
                return;
            }

            Aircraft aircraft = SelectedAircraft.Aircraft;
            Airport departure = DepartureAirport;
            Airport arrival = ArrivalAirport;
            Airport alternate = AlternateAirport;
            // Falls back to the cache's alternate for this arrival and aircraft when none is
            // chosen.
            if (alternate == null) alternate = LocalAirportsCache.Instance.GetAlternateAirport(arrival, aircraft);

            double distanceNM = Formulae.ComputeDistance(departure.Latitude, departure.Longitude, arrival.Latitude, arrival.Longitude);
            double distanceToAlternateNM = Formulae.ComputeDistance(alternate.Latitude, alternate.Longitude, arrival.Latitude, arrival.Longitude);
            AircraftType aircraftType = aircraft.AircraftType;
            // Fuel covers the route plus the leg to the alternate, at the type's design speed and
            // estimated cruise fuel flow.
            double neededFuelGallons = SharedRegularRoutesBusiness.GetNeededFuelGallons(distanceNM, distanceToAlternateNM, aircraftType.designSpeedVC, aircraftType.estimatedCruiseFF, aircraftType.fuelType);

            // This counts the attendants actually selected, not the number needed.
            int neededAttendants = Attendants.Count(a => a.IsSelected);
            int freePAXSeats = 0;
            bool isPilotSelected = SelectedPilot != null;
            // A copilot counts only when one is selected and the type needs one.
            bool isCopilotSelected = SelectedCopilot != null && aircraftType.needsCopilot;

            // The forecast load caps each class at the smaller of offer and demand; 150 eco
            // offered and 120 forecast give 120 passengers.
            List<Cargo> forecastCargos = new List<Cargo>()
            {
                new Cargo()
                {
                    Weight = Math.Min(CargoLbs, Forecast.CargoLbs),
                }
            };

            List<Charter> forecastCharters = new List<Charter>()
            {
                new Charter()
                {
                    PassengersNumber = Math.Min(EcoSeats, Forecast.EcoSeats),
                    MinPAXSeatConf = PAXSeatConf.Eco
                },
                new Charter()
                {
                    PassengersNumber = Math.Min(BusSeats, Forecast.BusSeats),
                    MinPAXSeatConf = PAXSeatConf.Business
                },
                new Charter()
                {
                    PassengersNumber = Math.Min(FCSeats, Forecast.FCSeats),
                    MinPAXSeatConf = PAXSeatConf.First
                },
            };

            // The offered load uses the full capacity.
            List<Cargo> offeredCargos = new List<Cargo>()
            {
                new Cargo()
                {
                   Weight = CargoLbs,
                }
            };

            List<Charter> offeredCharters = new List<Charter>()
            {
                new Charter()
                {
                    PassengersNumber = EcoSeats,
                    MinPAXSeatConf = PAXSeatConf.Eco
                },
                new Charter()
                {
                    PassengersNumber = BusSeats,
                    MinPAXSeatConf = PAXSeatConf.Business
                },
                new Charter()
                {
                    PassengersNumber = FCSeats,
                    MinPAXSeatConf = PAXSeatConf.First
                },
            };

            VMAircraftWeightsForecast.ComputeWeights(SelectedAircraft.Aircraft, forecastCargos, forecastCharters, neededFuelGallons, neededAttendants, freePAXSeats, isPilotSelected, isCopilotSelected);
            VMAircraftWeightsOffered.ComputeWeights(SelectedAircraft.Aircraft, offeredCargos, offeredCharters, neededFuelGallons, neededAttendants, freePAXSeats, isPilotSelected, isCopilotSelected);
        }

        /// <summary>
        /// Builds a fresh route object from the current properties with _routeId. Active and
        /// Reliability are kept from the loaded Route, or set to false and 0.5 when none was
        /// loaded. Requires both airports, which callers check with EnsureRoute. Used both for
        /// saving and as the forecast request.
        /// </summary>
        private BrariTec.Api.RegularRoute GenerateRoute()
        {
            BrariTec.Api.RegularRoute newRoute = new BrariTec.Api.RegularRoute()
            {
                Id = _routeId,
            };

            newRoute.Active = Route != null ? Route.Active : false;
            newRoute.AlternateAirportId = AlternateAirport?.Id;
            newRoute.ArrivalAirportId = ArrivalAirport.Id;
            newRoute.ArrivalTimeUTC = SharedMath.Modulo(ArrivalTime.TotalHours, 24);
            newRoute.BusSeats = BusSeats;
            newRoute.BusSeatTicketPrice = BusTicketPrice;
            newRoute.Cargo1000LbsPrice = Cargo1000LbsPrice;
            newRoute.CargoLbs = CargoLbs;
            // Color.ToString gives the #AARRGGBB form that Load parses back.
            newRoute.Color = Color.ToString();
            newRoute.CompanyId = CurrentCompany.Id;
            newRoute.DepartureAirportId = DepartureAirport.Id;
            newRoute.DepartureTimeUTC = SharedMath.Modulo(DepartureTime.TotalHours, 24);
            newRoute.EcoSeats = EcoSeats;
            newRoute.EcoSeatTicketPrice = EcoTicketPrice;
            newRoute.FCSeats = FCSeats;
            newRoute.FCSeatTicketPrice = FCTicketPrice;
            newRoute.FlightNumber = FlightNumber;
            newRoute.RouteSetName = RouteSetName;
            newRoute.ArrivalSlotDuration = ArrivalSlotDuration.TotalHours;
            newRoute.ArrivalSlotStartTimeUTC = SharedMath.Modulo(ArrivalSlotStartTime.TotalHours, 24);
            newRoute.DepartureSlotDuration = SharedMath.Modulo(DepartureSlotDuration.TotalHours, 24);
            newRoute.DepartureSlotStartTimeUTC = DepartureSlotStartTime.TotalHours;
            newRoute.Reliability = (Route != null ? Route.Reliability : 0.5);
            newRoute.AircraftId = SelectedAircraft?.Aircraft?.Id;
            newRoute.FlyInSim = FlyInSim;
            newRoute.AutomaticallySetOptimalPrices = AutomaticallySetOptimalPrices;
            newRoute.ForceRestCrew = ForceRestCrew;
            newRoute.DayMonday = DayMonday;
            newRoute.DayTuesday = DayTuesday;
            newRoute.DayWednesday = DayWednesday;
            newRoute.DayThursday = DayThursday;
            newRoute.DayFriday = DayFriday;
            newRoute.DaySaturday = DaySaturday;
            newRoute.DaySunday = DaySunday;

            // Crew is built by role: the pilot when selected, the copilot only while the aircraft
            // needs one, and the selected attendants only while attendants are needed.
            List<RegularRouteCrew> crewMembers = new List<RegularRouteCrew>();
            if (SelectedPilot != null)
            {
                crewMembers.Add(new RegularRouteCrew()
                {
                    PeopleId = SelectedPilot.People.Id,
                    Role = FlightCrewRole.Pilot
                });
            }

            if (SelectedCopilot != null && ShowCopilots)
            {
                crewMembers.Add(new RegularRouteCrew()
                {
                    PeopleId = SelectedCopilot.People.Id,
                    Role = FlightCrewRole.Copilot
                });
            }

            if (ShowAttendants)
            {
                crewMembers.AddRange(Attendants.Where(a => a.IsSelected).Select(a => new RegularRouteCrew()
                {
                    PeopleId = a.People.Id,
                    Role = FlightCrewRole.FlightAttendant,
                }));
            }

            newRoute.CrewMembers = crewMembers;

            return newRoute;
        }

        private void CMDGenerateFreelanceFlight()
        {
        }

        /// <summary>
        /// Rechecks certification of every candidate for the selected aircraft, making everyone
        /// available when none is selected. It then drops a pilot or copilot who became
        /// unavailable, and drops the copilot whenever copilots are hidden. Uncertified attendants
        /// are deselected inside ComputeAvailability.
        /// </summary>
        private void ComputeCrewAvailability()
        {
            foreach (VMSelectablePeople pilot in Pilots)
            {
                pilot.ComputeAvailability(SelectedAircraft?.Aircraft);
            }

            foreach (VMSelectablePeople copilot in Copilots)
            {
                copilot.ComputeAvailability(SelectedAircraft?.Aircraft);
            }

            foreach (VMSelectablePeople attendant in Attendants)
            {
                attendant.ComputeAvailability(SelectedAircraft?.Aircraft);
            }

            if (SelectedPilot != null && !SelectedPilot.IsAvailable) SelectedPilot = null;
            if (!ShowCopilots || (SelectedCopilot != null && !SelectedCopilot.IsAvailable)) SelectedCopilot = null;
        }

        /// <summary>
        /// Sets the time, then the day. Both start the forecast, and the debounce merges them into
        /// one run.
        /// </summary>
        public void SelectDepartureTimeFromHeatMap(DayOfWeek day, int hour)
        {
            DepartureTime = TimeSpan.FromHours(hour);
            SelectedDay = day;
        }

        /// <summary>
        /// Redraws on the UI thread: a marker for each chosen airport, a curved path when both ends
        /// exist, and the view fitted to all marker locations.
        /// </summary>
        private void ComputeMapAirportsAndPathData()
        {
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                List<Telerik.Windows.Controls.Map.Location> locations = new List<Telerik.Windows.Controls.Map.Location>();

                MapAirports.Clear();

                if (DepartureAirport != null)
                {
                    MapAirports.Add(new AirportMapVM(DepartureAirport));
                    locations.Add(new Telerik.Windows.Controls.Map.Location(DepartureAirport.Latitude, DepartureAirport.Longitude));
                }
                if (ArrivalAirport != null)
                {
                    MapAirports.Add(new AirportMapVM(ArrivalAirport));
                    locations.Add(new Telerik.Windows.Controls.Map.Location(ArrivalAirport.Latitude, ArrivalAirport.Longitude));
                }
                if (AlternateAirport != null)
                {
                    MapAirports.Add(new AirportMapVM(AlternateAirport));
                    locations.Add(new Telerik.Windows.Controls.Map.Location(AlternateAirport.Latitude, AlternateAirport.Longitude));
                }

                if (DepartureAirport == null || ArrivalAirport == null)
                {
                    PathData.Clear();
                }
                else
                {
                    Airport departureAirport = DepartureAirport;
                    Airport arrivalAirport = ArrivalAirport;

                    List<Telerik.Windows.Controls.Map.PathData> pathData = new List<Telerik.Windows.Controls.Map.PathData>();

                    Telerik.Windows.Controls.Map.PathData newPathData = new Telerik.Windows.Controls.Map.PathData();
                    Telerik.Windows.Controls.Map.PathGeometryData newPathGeomData = new Telerik.Windows.Controls.Map.PathGeometryData();

                    // The path is a quadratic Bezier from departure to arrival whose control point
                    // is the middle location of a TripPartModel2 built for the two ends.
                    TripPartModel2 part = new TripPartModel2(new Telerik.Windows.Controls.Map.Location(departureAirport.Latitude, departureAirport.Longitude), new Telerik.Windows.Controls.Map.Location(arrivalAirport.Latitude, arrivalAirport.Longitude), 8);
                    Telerik.Windows.Controls.Map.QuadraticBezierSegmentData qud = new Telerik.Windows.Controls.Map.QuadraticBezierSegmentData() { Point1 = part.MiddleLocation, Point2 = new Telerik.Windows.Controls.Map.Location(arrivalAirport.Latitude, arrivalAirport.Longitude) };

                    Telerik.Windows.Controls.Map.PathFigureData fig = new Telerik.Windows.Controls.Map.PathFigureData() { StartPoint = new Telerik.Windows.Controls.Map.Location(departureAirport.Latitude, departureAirport.Longitude) };
                    fig.Segments.Add(qud);
                    newPathGeomData.Figures.Add(fig);

                    newPathData.Data = newPathGeomData;
                    // The stroke takes the route colour at drawing time, with thickness 3 and no
                    // fill.
                    System.Windows.Media.SolidColorBrush sodsb = new System.Windows.Media.SolidColorBrush(this.Color);
                    newPathData.ShapeFill = new Telerik.Windows.Controls.Map.MapShapeFill() { Fill = null, Stroke = sodsb, StrokeThickness = 3, };
                    pathData.Add(newPathData);

                    PathData.Clear();
                    PathData.AddRange(pathData);
                }

                // set view here
                Helper.SetBestView(VMMapData.Map, locations);
            });
        }

        /// <summary>
        /// Called by the view once its map exists; it draws at once because the airports may
        /// already be set.
        /// </summary>
        public void SetMap(Telerik.Windows.Controls.RadMap map)
        {
            VMMapData.SetMap(map);
            ComputeMapAirportsAndPathData();
        }

        #region subclasses

        /// <summary>
        /// Wraps one person for the pilot, copilot and attendant lists with selection and
        /// availability state. Any IsSelected change, in any list, asks the parent to recount
        /// attendants.
        /// </summary>
        public class VMSelectablePeople : BaseViewModel
        {
            private bool _isSelected; public bool IsSelected { get { return _isSelected; } set { _isSelected = value; OnPropertyChanged("IsSelected"); } }
            private bool _isAvailable; public bool IsAvailable { get { return _isAvailable; } set { _isAvailable = value; OnPropertyChanged("IsAvailable"); } }
            private String _isAvailableTooltip; public String IsAvailableTooltip { get { return _isAvailableTooltip; } set { _isAvailableTooltip = value; OnPropertyChanged("IsAvailableTooltip"); } }
            /// <summary>
            /// Parent link used for the attendant recount.
            /// </summary>
            private VMRegularRouteEdit _parent;

            public People People { get; set; }
            public String DisplayName { get; set; }

            /// <summary>
            /// The display name is the pseudo plus the current aircraft identifier, or else the
            /// current airport's ICAO code. Setting IsSelected here already calls the parent's
            /// UpdateAttendants, so the parent must be assigned first.
            /// </summary>
            public VMSelectablePeople(VMRegularRouteEdit parent, PeopleVM p)
            {
                _parent = parent;
                People = p.People;
                IsSelected = false;
                DisplayName = (People.Pseudo ?? "");
                if (People.CurrentAircraft != null)
                {
                    DisplayName += " - " + People.CurrentAircraft.Identifier;
                }
                else if (People.CurrentAirportId != null)
                {
                    DisplayName += " - " + LocalAirportsCache.Instance.GetAirportQuick(People.CurrentAirportId.Value).ICAO;
                }
            }

            /// <summary>
            /// A null aircraft makes the person available. Otherwise availability needs a class
            /// certification matching the aircraft type's class. An uncertified person is also
            /// deselected and gets a tooltip with the class short name and type name.
            /// </summary>
            public void ComputeAvailability(Aircraft aircraft)
            {
                if (aircraft == null)
                {
                    IsAvailable = true;
                    IsAvailableTooltip = null;
                    return;
                }

                bool certified = People.ClassCertifications.Any(c => c.AircraftClassId == aircraft.AircraftType.AircraftClassId);

                if (certified)
                {
                    IsAvailable = true;
                    IsAvailableTooltip = null;
                }
                else
                {
                    IsAvailable = false;
                    IsSelected = false;
                    IsAvailableTooltip = "Not certified for the selected aircraft type. (" + aircraft.AircraftType.AircraftClass.ShortName + " " + aircraft.AircraftType.DisplayName + ")";
                }
            }

            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);

                if (propertyName == "IsSelected")
                {
                    _parent.UpdateAttendants();
                }
            }
        }

        /// <summary>
        /// Plain row holding a forecast value next to the offered value for one cabin or for cargo.
        /// </summary>
        public class VMForecastDataLine
        {
            public String Name { get; set; }
            public int ForecastValue { get; set; }
            public int DemandedValue { get; set; }
            public String ForecastTooltip { get; set; }
            public String DemandedTooltip { get; set; }
        }

        #endregion
    }
}
