/*
 * Loads one aircraft and everything at its current airport from the server: the airport, its fuel
 * stations, the cargo and charter payloads, and the staff. The user picks fuel, payloads and crew,
 * and the code derives weights, range, fuel price and whether a flight may start. Setters raise
 * OnPropertyChanged, and the override of that method chains the recalculations: fuel unit sync,
 * weight totals, route lookup and fly-button checks. Changes to fuel and payload go to the server
 * as apron work through ValidateFuelAndPayload. A one-second timer polls their progress, and only
 * then can StartFlight create a player or AI flight. Nested row view models for stations, cargo,
 * charters and people keep a reference back to this view model and call into it when their
 * selection changes.
 */
using Microsoft.Win32;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.ServiceModel;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using Telerik.Windows.Controls;
using System.ComponentModel;
using System.Globalization;

namespace BrariTec.Client
{
    /// <summary>
    /// State flows one way here: setters raise OnPropertyChanged, the override reacts to each
    /// property name, and the Compute methods write the display and validity properties. Most of
    /// those methods read Aircraft and Aircraft.AircraftType without null checks, so they need Load
    /// to have set Aircraft first.
    /// </summary>
    public class VMAircraftPrepare2 : BaseViewModel
    {
        /// <summary>
        /// Only the FlightOffset branch of OnPropertyChanged writes the five OffsetHelp values, and
        /// only while Airport is set. They show the current UTC clock, the airport-local clock, and
        /// both of them shifted by FlightOffset hours.
        /// </summary>
        private string _offsetHelpLocalTime;
        public string OffsetHelpLocalTime { get => _offsetHelpLocalTime; set { _offsetHelpLocalTime = value; OnPropertyChanged("OffsetHelpLocalTime"); } }
        private string _offsetHelpUTCTime;
        public string OffsetHelpUTCTime { get => _offsetHelpUTCTime; set { _offsetHelpUTCTime = value; OnPropertyChanged("OffsetHelpUTCTime"); } }
        private string _offsetHelpLocalTimeSim;
        public string OffsetHelpLocalTimeSim { get => _offsetHelpLocalTimeSim; set { _offsetHelpLocalTimeSim = value; OnPropertyChanged("OffsetHelpLocalTimeSim"); } }
        private TimeSpan _offsetHelpUTCSimTimeSpan;
        public TimeSpan OffsetHelpUTCSimTimeSpan { get => _offsetHelpUTCSimTimeSpan; set { _offsetHelpUTCSimTimeSpan = value; OnPropertyChanged("OffsetHelpUTCSimTimeSpan"); } }
        private string _offsetHelpUTCTimeSim;
        public string OffsetHelpUTCTimeSim { get => _offsetHelpUTCTimeSim; set { _offsetHelpUTCTimeSim = value; OnPropertyChanged("OffsetHelpUTCTimeSim"); } }
        /// <summary>
        /// There are three views of the fuel to load: gallons here, pounds below, and percent of
        /// tank capacity further down. OnPropertyChanged keeps them in step, so setting any one of
        /// them recomputes the other two.
        /// </summary>
        private double _fuelGallonsToLoad;
        public double FuelGallonsToLoad { get => _fuelGallonsToLoad; set { _fuelGallonsToLoad = value; OnPropertyChanged("FuelGallonsToLoad"); } }
        private double _fuelLbsToLoad;
        public double FuelLbsToLoad { get => _fuelLbsToLoad; set { _fuelLbsToLoad = value; OnPropertyChanged("FuelLbsToLoad"); } }
        /// <summary>
        /// FuelUpdated is the only writer of both range values. It derives them from the fuel
        /// weight, the cruise fuel flow and the design cruise speed, and the cast to int drops any
        /// fraction.
        /// </summary>
        private int _rangeNM;
        public int RangeNM { get => _rangeNM; set { _rangeNM = value; OnPropertyChanged("RangeNM"); } }
        private int _rangeNMWithReserve;
        public int RangeNMWithReserve { get => _rangeNMWithReserve; set { _rangeNMWithReserve = value; OnPropertyChanged("RangeNMWithReserve"); } }

        private Aircraft _aircraft;
        public Aircraft Aircraft { get => _aircraft; set { _aircraft = value; OnPropertyChanged("Aircraft"); } }

        private Airport _airport;
        public Airport Airport { get => _airport; set { _airport = value; OnPropertyChanged("Airport"); } }

        /// <summary>
        /// Read from GlobalData once, in the constructor. ComputeDisplayedCargosAndCharters ignores
        /// HideVAJobs unless this is true.
        /// </summary>
        public bool CanHideVAJobs { get; set; }

        public bool EnableAIFlight { get; set; }
        public string LoadFlightPlanTooltip { get; set; }
        private string _bannerTitle;
        public string BannerTitle { get => _bannerTitle; set { _bannerTitle = value; OnPropertyChanged("BannerTitle"); } }
        private bool _showCargosList;
        public bool ShowCargosList { get => _showCargosList; set { _showCargosList = value; OnPropertyChanged("ShowCargosList"); } }
        private bool _showChartersList;
        public bool ShowChartersList { get => _showChartersList; set { _showChartersList = value; OnPropertyChanged("ShowChartersList"); } }

        private string _payloadsTitle;
        public string PayloadsTitle { get => _payloadsTitle; set { _payloadsTitle = value; OnPropertyChanged("PayloadsTitle"); } }

        private VMFBO _selectedFBO;
        public VMFBO SelectedFBO { get => _selectedFBO; set { _selectedFBO = value; OnPropertyChanged("SelectedFBO"); } }

        private bool _showRefuelUsingFuelContainer;
        public bool ShowRefuelUsingFuelContainer { get => _showRefuelUsingFuelContainer; set { _showRefuelUsingFuelContainer = value; OnPropertyChanged("ShowRefuelUsingFuelContainer"); } }

        /// <summary>
        /// Gallons to add (positive) or remove (negative) compared with the tanks now.
        /// ComputeDeltaFuel sets it as FuelGallonsToLoad minus Aircraft.fuelTotalGallons.
        /// </summary>
        private double _deltaFuel;
        public double DeltaFuel { get => _deltaFuel; set { _deltaFuel = value; OnPropertyChanged("DeltaFuel"); } }

        private decimal _fuelPrice;
        public decimal FuelPrice { get => _fuelPrice; set { _fuelPrice = value; OnPropertyChanged("FuelPrice"); } }

        private bool _showDiscardFuel;
        public bool ShowDiscardFuel { get => _showDiscardFuel; set { _showDiscardFuel = value; OnPropertyChanged("ShowDiscardFuel"); } }

        /// <summary>
        /// True when the fuel change can be paid for or needs no purchase: a station is selected,
        /// the aircraft is a freelance one, or DeltaFuel is zero or below.
        /// </summary>
        private bool _fuelBuyIsValid;
        public bool FuelBuyIsValid { get => _fuelBuyIsValid; set { _fuelBuyIsValid = value; OnPropertyChanged("FuelBuyIsValid"); } }

        private double _fuelPercentToLoad;
        public double FuelPercentToLoad { get => _fuelPercentToLoad; set { _fuelPercentToLoad = value; OnPropertyChanged("FuelPercentToLoad"); } }

        private VMPeople _selectedPilot;
        public VMPeople SelectedPilot { get => _selectedPilot; set { _selectedPilot = value; OnPropertyChanged("SelectedPilot"); } }

        private VMPeople _selectedCopilot;
        public VMPeople SelectedCopilot { get => _selectedCopilot; set { _selectedCopilot = value; OnPropertyChanged("SelectedCopilot"); } }

        /// <summary>
        /// ComputeNeededAttendants derives this from the passenger total. A change to it, or to the
        /// counts of selected attendants or passengers, recomputes the weights and
        /// AttendantsWarning.
        /// </summary>
        private int _neededAttendants;
        public int NeededAttendants { get => _neededAttendants; set { _neededAttendants = value; OnPropertyChanged("NeededAttendants"); } }

        private int _selectedAttendantsCount;
        public int SelectedAttendantsCount { get => _selectedAttendantsCount; set { _selectedAttendantsCount = value; OnPropertyChanged("SelectedAttendantsCount"); } }

        private int _selectedPassengersCount;
        public int SelectedPassengersCount { get => _selectedPassengersCount; set { _selectedPassengersCount = value; OnPropertyChanged("SelectedPassengersCount"); } }

        private string _attendantsWarning;
        public string AttendantsWarning { get => _attendantsWarning; set { _attendantsWarning = value; OnPropertyChanged("AttendantsWarning"); } }

        private Airport _destinationAirport;
        public Airport DestinationAirport { get => _destinationAirport; set { _destinationAirport = value; OnPropertyChanged("DestinationAirport"); } }

        private Airport _alternateAirport;
        public Airport AlternateAirport { get => _alternateAirport; set { _alternateAirport = value; OnPropertyChanged("AlternateAirport"); } }

        private double _distanceToDestinationAirport;
        public double DistanceToDestinationAirport { get => _distanceToDestinationAirport; set { _distanceToDestinationAirport = value; OnPropertyChanged("DistanceToDestinationAirport"); } }

        private bool _showFindRefuelStopButton;
        public bool ShowFindRefuelStopButton { get => _showFindRefuelStopButton; set { _showFindRefuelStopButton = value; OnPropertyChanged("ShowFindRefuelStopButton"); } }

        private double _distanceFromDestinationToAlternate;
        public double DistanceFromDestinationToAlternate { get => _distanceFromDestinationToAlternate; set { _distanceFromDestinationToAlternate = value; OnPropertyChanged("DistanceFromDestinationToAlternate"); } }

        /// <summary>
        /// Server snapshot of the apron work in progress: start, middle and end quantities with
        /// their times. UpdateStatus refreshes it, and UpdateApronWorkProgressBars does nothing
        /// while it is null.
        /// </summary>
        private AircraftLoadingStatus _loadingStatus;
        public AircraftLoadingStatus LoadingStatus { get => _loadingStatus; set { _loadingStatus = value; OnPropertyChanged("LoadingStatus"); } }

        private string _flyButtonText;
        public string FlyButtonText { get => _flyButtonText; set { _flyButtonText = value; OnPropertyChanged("FlyButtonText"); } }
        private bool _flyButtonEnabled;
        public bool FlyButtonEnabled { get => _flyButtonEnabled; set { _flyButtonEnabled = value; OnPropertyChanged("FlyButtonEnabled"); } }
        private bool _flyButtonVisible;
        public bool FlyButtonVisible { get => _flyButtonVisible; set { _flyButtonVisible = value; OnPropertyChanged("FlyButtonVisible"); } }

        private bool _aiFlyButtonEnabled;
        public bool AIFlyButtonEnabled { get => _aiFlyButtonEnabled; set { _aiFlyButtonEnabled = value; OnPropertyChanged("AIFlyButtonEnabled"); } }
        private bool _aiFlyButtonVisible;
        public bool AIFlyButtonVisible { get => _aiFlyButtonVisible; set { _aiFlyButtonVisible = value; OnPropertyChanged("AIFlyButtonVisible"); } }
        private string _aiFlyButtonTooltip;
        public string AIFlyButtonTooltip { get => _aiFlyButtonTooltip; set { _aiFlyButtonTooltip = value; OnPropertyChanged("AIFlyButtonTooltip"); } }

        /// <summary>
        /// Enables the validate command. ComputeCanValidateFuelAndPayload sets it true only when
        /// the weights are valid, something changed since the last validation, and the fuel
        /// purchase is allowed.
        /// </summary>
        private bool _canValidateFuelAndPayload;
        public bool CanValidateFuelAndPayload { get => _canValidateFuelAndPayload; set { _canValidateFuelAndPayload = value; OnPropertyChanged("CanValidateFuelAndPayload"); } }

        /// <summary>
        /// Mirrors GlobalAircraft.AircraftStatus. Its branch in OnPropertyChanged allows editing
        /// only while the status is Idle, and it reloads the apron status from the server on every
        /// change.
        /// </summary>
        private AircraftStatus _aircraftStatus;
        public AircraftStatus AircraftStatus
        {
            get => _aircraftStatus;
            set
            {
                _aircraftStatus = value;
                OnPropertyChanged("AircraftStatus");
            }
        }

        private bool _canEditFuelAndPayload;
        public bool CanEditFuelAndPayload { get => _canEditFuelAndPayload; set { _canEditFuelAndPayload = value; OnPropertyChanged("CanEditFuelAndPayload"); } }

        /// <summary>
        /// SetupPeopleLists fills these on the UI thread. They stay empty for freelance aircraft,
        /// and Copilots also stays empty when the aircraft type needs no copilot.
        /// </summary>
        public ObservableRangeCollection<VMPeople> Copilots { get; set; }
        public ObservableRangeCollection<VMPeople> Pilots { get; set; }
        public ObservableRangeCollection<VMPeople> Attendants { get; set; }
        public ObservableRangeCollection<VMPeople> Passengers { get; set; }

        public ObservableRangeCollection<VMFBO> FBOs { get; set; }
        /// <summary>
        /// These hold only the rows that pass the hide filters in
        /// ComputeDisplayedCargosAndCharters. The full lists from the server are kept in _allCargos
        /// and _allCharters.
        /// </summary>
        public ObservableRangeCollection<VMPrepareCargo> Cargos { get; set; }
        public ObservableRangeCollection<VMPrepareCharter> Charters { get; set; }
        public BaseCommand RefuelWithFuelContainerCommand { get; set; }
        public BaseCommand ValidateFuelAndPayloadCommand { get; set; }
        public BaseCommand StartFlightCommand { get; set; }
        public BaseCommand StartAIFlightCommand { get; set; }
        public BaseCommand ShowCompatibleAddonsCommand { get; set; }
        public BaseCommand HireCommand { get; set; }
        public BaseCommand ImportSimbriefDataCommand { get; set; }

        public BaseCommand DetachFlightPlanFileCommand { get; set; }

        public BaseCommand SimBriefDispatchCommand { get; set; }
        public BaseCommand FindRefuelStopCommand { get; set; }
        public BaseCommand ImportFlightPlanCommand { get; set; }
        public BaseCommand NavigateToAircraftDetailsCommand { get; set; }

        public BaseCommand PlayLocalRadioCommand { get; set; }

        /// <summary>
        /// Each progress value runs from 0 to 1 and comes from start and end times, not from
        /// quantities. A missing time pair reads as fully done.
        /// </summary>
        private double _fuelLoadingProgress;
        public double FuelLoadingProgress { get => _fuelLoadingProgress; set { _fuelLoadingProgress = value; OnPropertyChanged("FuelLoadingProgress"); } }

        private double _cargosLoadingProgress;
        public double CargosLoadingProgress { get => _cargosLoadingProgress; set { _cargosLoadingProgress = value; OnPropertyChanged("CargosLoadingProgress"); } }

        private double _chartersLoadingProgress;
        public double ChartersLoadingProgress { get => _chartersLoadingProgress; set { _chartersLoadingProgress = value; OnPropertyChanged("ChartersLoadingProgress"); } }


        private bool _showFuelLoadingStatus;
        public bool ShowFuelLoadingStatus { get => _showFuelLoadingStatus; set { _showFuelLoadingStatus = value; OnPropertyChanged("ShowFuelLoadingStatus"); } }
        private bool _showCargosLoadingStatus;
        public bool ShowCargosLoadingStatus { get => _showCargosLoadingStatus; set { _showCargosLoadingStatus = value; OnPropertyChanged("ShowCargosLoadingStatus"); } }
        private bool _showChartersLoadingStatus;
        public bool ShowChartersLoadingStatus { get => _showChartersLoadingStatus; set { _showChartersLoadingStatus = value; OnPropertyChanged("ShowChartersLoadingStatus"); } }


        private string _remainingLoadingTimeStr;
        public string RemainingLoadingTimeStr { get => _remainingLoadingTimeStr; set { _remainingLoadingTimeStr = value; OnPropertyChanged("RemainingLoadingTimeStr"); } }
        private string _fuelLoadingProgressToolTip;
        public string FuelLoadingProgressToolTip { get => _fuelLoadingProgressToolTip; set { _fuelLoadingProgressToolTip = value; OnPropertyChanged("FuelLoadingProgressToolTip"); } }
        private string _chartersLoadingProgressToolTip;
        public string ChartersLoadingProgressToolTip { get => _chartersLoadingProgressToolTip; set { _chartersLoadingProgressToolTip = value; OnPropertyChanged("ChartersLoadingProgressToolTip"); } }
        private string _cargosLoadingProgressToolTip;
        public string CargosLoadingProgressToolTip { get => _cargosLoadingProgressToolTip; set { _cargosLoadingProgressToolTip = value; OnPropertyChanged("CargosLoadingProgressToolTip"); } }

        /// <summary>
        /// Set when the fuel or payload on screen differs from what was last validated or recorded
        /// on the aircraft. While it is true, ComputeFlyButton blocks the flight and asks for
        /// validation.
        /// </summary>
        private bool _weightsChanged;
        public bool WeightsChanged { get => _weightsChanged; set { _weightsChanged = value; OnPropertyChanged("WeightsChanged"); } }

        /// <summary>
        /// Newline-separated reasons why the flight cannot start. Every ComputeFlyButton call
        /// rebuilds it from scratch, and it is empty when all checks pass.
        /// </summary>
        private string _startFlyDisabledDisplay;
        public string StartFlyDisabledDisplay { get => _startFlyDisabledDisplay; set { _startFlyDisabledDisplay = value; OnPropertyChanged("StartFlyDisabledDisplay"); } }

        private bool _weightsIsValid;
        public bool WeightsIsValid { get => _weightsIsValid; set { _weightsIsValid = value; OnPropertyChanged("WeightsIsValid"); } }

        /// <summary>
        /// True when the company runs without a simulator, or when the selected pilot's person has
        /// no UserID. It switches the screen to the AI-flight button layout.
        /// </summary>
        private bool _isAIPilotSelected;
        public bool IsAIPilotSelected { get => _isAIPilotSelected; set { _isAIPilotSelected = value; OnPropertyChanged("IsAIPilotSelected"); } }

        /// <summary>
        /// The parsed plan from the last successful import. Its raw text is kept apart in
        /// _flightPlanRawContent and zipped into the player flight request.
        /// </summary>
        private ImportedFlightPlan _importedFlightPlan;
        public ImportedFlightPlan ImportedFlightPlan { get => _importedFlightPlan; set { _importedFlightPlan = value; OnPropertyChanged("ImportedFlightPlan"); } }
        public VMAircraftWeights VMAircraftWeights { get; set; }

        private double _fuelTotalCapacityInLbs;
        public double FuelTotalCapacityInLbs { get => _fuelTotalCapacityInLbs; set { _fuelTotalCapacityInLbs = value; OnPropertyChanged("FuelTotalCapacityInLbs"); } }

        /// <summary>
        /// Hours added to real time to get the flight's clock. Load seeds it from the company UTC
        /// offset, and it is sent as UTCOffsetHours when a player flight is created.
        /// </summary>
        private double _flightOffset;
        public double FlightOffset { get => _flightOffset; set { _flightOffset = value; OnPropertyChanged("FlightOffset"); } }

        /// <summary>
        /// Toggling either flag sets every enabled visible row to the same state; disabled rows
        /// keep theirs.
        /// </summary>
        private bool _checkAllCargos;
        public bool CheckAllCargos { get => _checkAllCargos; set { _checkAllCargos = value; OnPropertyChanged("CheckAllCargos"); } }

        private bool _checkAllCharters;
        public bool CheckAllCharters { get => _checkAllCharters; set { _checkAllCharters = value; OnPropertyChanged("CheckAllCharters"); } }

        /// <summary>
        /// App-wide view model of this aircraft, found through GlobalData. Its PropertyChanged is
        /// watched for status changes while the screen is shown, and OnDisappear detaches the
        /// handler.
        /// </summary>
        private VMGlobalAircraft _globalAircraft;
        public VMGlobalAircraft GlobalAircraft { get => _globalAircraft; set { _globalAircraft = value; OnPropertyChanged("GlobalAircraft"); } }

        /// <summary>
        /// Ticks every 1000 ms to advance the apron progress bars. Load starts it and OnDisappear
        /// stops it. Because it is a System.Timers.Timer, Elapsed runs on a thread-pool thread, not
        /// the UI thread.
        /// </summary>
        private Timer _loadingStatusTimer;
        /// <summary>
        /// Time of the last status reload triggered by the timer. MinValue lets the first reload
        /// happen at once, and the check against it limits reloads to one per five seconds.
        /// </summary>
        private DateTime _lastLoadingStatusRefresh = DateTime.MinValue;

        public VMRadio VMRadio { get; set; }

        /// <summary>
        /// SimBrief type code for this aircraft type. Load restores it from LocalConf, and
        /// SimBriefDispatch saves it back there, keyed by aircraft type id.
        /// </summary>
        private string _simbriefAircraftType;
        public string SimbriefAircraftType { get => _simbriefAircraftType; set { _simbriefAircraftType = value; OnPropertyChanged("SimbriefAircraftType"); } }

        private string _simbriefAlias;
        public string SimbriefAlias { get => _simbriefAlias; set { _simbriefAlias = value; OnPropertyChanged("SimbriefAlias"); } }

        /// <summary>
        /// Whether the user may edit FlightOffset. It is false when selected payloads are tied to a
        /// scheduled route whose timing must hold; ComputeEnableUTCOffset decides.
        /// </summary>
        private bool _enableUTCOffset;
        public bool EnableUTCOffset { get => _enableUTCOffset; set { _enableUTCOffset = value; OnPropertyChanged("EnableUTCOffset"); } }


        private bool _hideLevelMissions;
        public bool HideLevelMissions { get => _hideLevelMissions; set { _hideLevelMissions = value; OnPropertyChanged("HideLevelMissions"); } }

        private bool _hideTourJobs;
        public bool HideTourJobs { get => _hideTourJobs; set { _hideTourJobs = value; OnPropertyChanged("HideTourJobs"); } }

        private bool _hideVAJobs;
        public bool HideVAJobs { get => _hideVAJobs; set { _hideVAJobs = value; OnPropertyChanged("HideVAJobs"); } }

        /// <summary>
        /// ComputeCurrentRouteFlight fills these three from the selected payloads.
        /// RegularRouteFlight can be set without VMRegularRoute when its route is missing from
        /// _allRegularRoutes.
        /// </summary>
        private VMFreelanceRouteFlight _freelanceRouteFlight;
        public VMFreelanceRouteFlight FreelanceRouteFlight { get => _freelanceRouteFlight; set { _freelanceRouteFlight = value; OnPropertyChanged("FreelanceRouteFlight"); } }

        private VMRegularRoute _vmRegularRoute;
        public VMRegularRoute VMRegularRoute { get => _vmRegularRoute; set { _vmRegularRoute = value; OnPropertyChanged("VMRegularRoute"); } }

        private RegularRouteFlight _regularRouteFlight;
        public RegularRouteFlight RegularRouteFlight { get => _regularRouteFlight; set { _regularRouteFlight = value; OnPropertyChanged("RegularRouteFlight"); } }

        private bool _useFreelanceRouteSchedule;
        public bool UseFreelanceRouteSchedule { get => _useFreelanceRouteSchedule; set { _useFreelanceRouteSchedule = value; OnPropertyChanged("UseFreelanceRouteSchedule"); } }

        private string _routeDisplay;
        public string RouteDisplay { get => _routeDisplay; set { _routeDisplay = value; OnPropertyChanged("RouteDisplay"); } }
        public bool ShowAircraftDetailsButton { get; set; }

        /// <summary>
        /// Null when the departure METAR lacks a decoded temperature or QNH.
        /// </summary>
        private double? _departureDensityAltitude;
        public double? DepartureDensityAltitude { get => _departureDensityAltitude; set { _departureDensityAltitude = value; OnPropertyChanged("DepartureDensityAltitude"); } }

        /// <summary>
        /// Inputs kept from the constructor for Load: the aircraft to prepare, the payloads and
        /// crew to preselect (each may be null), and an optional destination id.
        /// </summary>
        private Guid _aircraftId;
        /// <summary>
        /// Raw text of the imported SimBrief XML or PLN file, or null when no plan is attached.
        /// StartFlight zips it into the flight request.
        /// </summary>
        private string _flightPlanRawContent;
        /// <summary>
        /// Rows for every cargo and charter at the airport, built in Load; the hide filters copy a
        /// subset into Cargos and Charters. They are null until the first Load, so
        /// ComputeDisplayedCargosAndCharters returns early before then.
        /// </summary>
        private List<VMPrepareCargo> _allCargos;
        private List<VMPrepareCharter> _allCharters;
        private List<RegularRoute> _allRegularRoutes;
        private List<Cargo> _selectedCargos;
        private List<Charter> _selectedCharters;
        private List<FlightCrew> _selectedCrew;
        private Guid? _destinationAirportId;
        /// <summary>
        /// Guards the fuel sync in OnPropertyChanged. While one of gallons, pounds or percent is
        /// being converted, the nested setter calls skip their own conversion branch, so the three
        /// values do not keep resetting each other.
        /// </summary>
        private bool _fuelUpdating;
        /// <summary>
        /// Wires up collections, commands, the timer and the saved filter flags. No server call
        /// happens here: Load fetches the data from Init or Refresh.
        /// </summary>
        public VMAircraftPrepare2(Guid aircraftId, List<Cargo> selectedCargos, List<Charter> selectedCharters, List<FlightCrew> selectedCrew, Guid? destinationAirportId = null, bool forceShowTourJobs = false)
        {
            _aircraftId = aircraftId;
            _selectedCargos = selectedCargos;
            _selectedCharters = selectedCharters;
            _selectedCrew = selectedCrew;
            _destinationAirportId = destinationAirportId;
            VMRadio = VMNavigation.Instance.VMRadio;
            VMAircraftWeights = new VMAircraftWeights();
            FBOs = new ObservableRangeCollection<VMFBO>();
            Cargos = new ObservableRangeCollection<VMPrepareCargo>();
            Charters = new ObservableRangeCollection<VMPrepareCharter>();
            Copilots = new ObservableRangeCollection<VMPeople>();
            Pilots = new ObservableRangeCollection<VMPeople>();
            Attendants = new ObservableRangeCollection<VMPeople>();
            Passengers = new ObservableRangeCollection<VMPeople>();
            RefuelWithFuelContainerCommand = new BaseCommand(RefuelWithFuelContainer);
            ValidateFuelAndPayloadCommand = new BaseCommand(ValidateFuelAndPayload);
            StartFlightCommand = new BaseCommand(() => StartFlight(false));
            StartAIFlightCommand = new BaseCommand(() => StartFlight(true));
            ShowCompatibleAddonsCommand = new BaseCommand(ShowCompatibleAddons);
            HireCommand = new BaseCommand(Hire);
            ImportSimbriefDataCommand = new BaseCommand(CMDImportSimbriefData);
            DetachFlightPlanFileCommand = new BaseCommand(DetachFlightPlanFile);
            SimBriefDispatchCommand = new BaseCommand(SimBriefDispatch);
            FindRefuelStopCommand = new BaseCommand(FindRefuelStop);
            ImportFlightPlanCommand = new BaseCommand(CMDImportFlightPlan);
            // The lambda captures the constructor argument, so this command always opens the
            // aircraft the view model was built for.
            NavigateToAircraftDetailsCommand = new BaseCommand(() => Navigation.NavigateToAircraft(aircraftId));
            PlayLocalRadioCommand = new BaseCommand(() =>
            {
                if (Airport != null)
                {
                    VMNavigation.Instance.VMRadio.PlayFromAirport(Airport);
                }
            });
            // The timer is only started by Load, so no tick happens before data exists.
            _loadingStatusTimer = new Timer(1000);
            _loadingStatusTimer.Elapsed += _loadingStatusTimer_Elapsed;
            LoadFlightPlanTooltip = "BrariTec reads these directories and takes the most recent file if several are presents.\r\nSimBrief XML Datafile: " + FilesBusiness.GetSimbriefDir() + "\r\nMSFS .FLT: " + FilesBusiness.GetFLTDir();
            CanHideVAJobs = GlobalData.Instance.CurrentVA != null;
            // Setting these three runs their OnPropertyChanged branches. Those branches write each
            // value back to LocalConf and call ComputeDisplayedCargosAndCharters, which returns at
            // once here because _allCargos is still null. With forceShowTourJobs, false is written
            // to LocalConf.Current.HideTourJobs.
            HideLevelMissions = LocalConf.Current.DoNotShowMainQuests;
            HideTourJobs = (!forceShowTourJobs && LocalConf.Current.HideTourJobs);
            HideVAJobs = LocalConf.Current.HideVAJobs;
            ShowAircraftDetailsButton = GlobalData.Instance.CurrentCompany.ManagementMode == ManagementMode.Advanced;
        }

        /// <summary>
        /// Fetches the user's latest SimBrief plan as XML and hands it to AttachFlightPlanFile. A
        /// blank alias, or the untouched placeholder text, stops with a prompt before any request
        /// is made.
        /// </summary>
        private void CMDImportSimbriefData()
        {
            if (SimbriefAlias == "simbrief alias" || string.IsNullOrWhiteSpace(SimbriefAlias))
            {
                MessageBox.Show(Application.Current.MainWindow, "Please type in your SimBrief alias so we can fetch your data from SimBrief.");
                return;
            }
            AttachFlightPlanFile(() =>
            {
                string simbriefImportUrl = null;
                int simbriefAlias;
                // An alias that parses as an int is sent as a user id and anything else as a user
                // name. For example, 123456 uses the userid parameter and abc uses the username
                // parameter.
                if (int.TryParse(SimbriefAlias, out simbriefAlias))
                {
                    simbriefImportUrl = "https://www.simbrief.com/api/xml.fetcher.php?userid=" + SimbriefAlias;
                }
                else
                {
                    simbriefImportUrl = "https://www.simbrief.com/api/xml.fetcher.php?username=" + SimbriefAlias;
                }
                string xml = null;
                // The download runs inside the function given to AttachFlightPlanFile. Network
                // errors therefore land in its catch block, which logs them and detaches any plan.
                using (WebClient webClient = new WebClient())
                {
                    xml = webClient.DownloadString(simbriefImportUrl);
                }
                return xml;
            },
                "Fetching SimBrief data...",
                "Cannot access SimBrief. Please check your SimBrief alias.");
        }

        /// <summary>
        /// Lets the user pick a .pln file with the WinForms dialog and then parses it along the
        /// same AttachFlightPlanFile path as SimBrief data. Cancelling the dialog, or a path that
        /// no longer exists, ends without a message.
        /// </summary>
        private void CMDImportFlightPlan()
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog()
            {
                Filter = "PLN files (*.pln)|*.pln"
            };
            if (openFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            string filePath = openFileDialog.FileName;
            if (!File.Exists(filePath))
            {
                return;
            }
            // The read happens inside the function, so file errors are caught and reported like
            // parse errors.
            AttachFlightPlanFile(() =>
            {
                return File.ReadAllText(filePath);
            },
                "Fetching flight plan data...",
                "Cannot parse the specified file.");
        }

        /// <summary>
        /// Both the first display and every refresh run the full Load, so all server fetches and
        /// rebuilds happen again. Load carries over the selections already present in Cargos and
        /// Charters.
        /// </summary>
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

        /// <summary>
        /// Both overrides return true with no condition, so the base class's auto-refresh and
        /// can-refresh queries always agree for this screen.
        /// </summary>
        public override bool ShouldAutoRefresh()
        {
            return true;
        }

        public override bool CanRefresh()
        {
            return true;
        }

        /// <summary>
        /// Central reaction point: after bindings are notified, each property name starts the
        /// recalculations that depend on it. Several independent if chains run one after another,
        /// so one name can hit more than one of them; DestinationAirport, for example, reaches both
        /// the destination branch and the route-text branch. Property sets made inside a branch
        /// come back through this method recursively.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Each hide flag filters the visible rows again and saves the new value to LocalConf
            // at once.
            if (propertyName == "HideLevelMissions")
            {
                ComputeDisplayedCargosAndCharters();
                LocalConf.Current.DoNotShowMainQuests = HideLevelMissions;
            }
            else if (propertyName == "HideTourJobs")
            {
                ComputeDisplayedCargosAndCharters();
                LocalConf.Current.HideTourJobs = HideTourJobs;
            }
            else if (propertyName == "HideVAJobs")
            {
                ComputeDisplayedCargosAndCharters();
                LocalConf.Current.HideVAJobs = HideVAJobs;
            }
            else if (propertyName == "RegularRouteFlight")
            {
                ComputeFlyButton();
            }
            // Example: an airport offset of 7200 s gives 2 h. At 14:00 UTC with FlightOffset -3,
            // local time shows 16:00, local flight time 13:00 and UTC flight time 11:00. An
            // airport without an offset is treated as UTC.
            if (propertyName == "FlightOffset" && Airport != null)
            {
                double airportTimeOffsetHours = 0;
                if (Airport.TimeOffsetInSec.HasValue)
                {
                    airportTimeOffsetHours = Airport.TimeOffsetInSec.Value / 3600d;
                }
                var utcDate = DateTime.UtcNow;
                var localDate = utcDate.AddHours(airportTimeOffsetHours);
                var localSimDate = localDate.AddHours(FlightOffset);
                var utcSimDate = utcDate.AddHours(FlightOffset);
                OffsetHelpUTCSimTimeSpan = utcSimDate.TimeOfDay;
                OffsetHelpLocalTime = localDate.ToShortTimeString();
                OffsetHelpUTCTime = utcDate.ToShortTimeString();
                OffsetHelpLocalTimeSim = localSimDate.ToShortTimeString();
                OffsetHelpUTCTimeSim = utcSimDate.ToShortTimeString();
            }
            // Gallons entered: derive pounds, and derive percent unless the capacity is zero,
            // which would divide by zero. For a 50 gal tank, 20 gal gives 40 percent.
            if (propertyName == "FuelGallonsToLoad" && !_fuelUpdating)
            {
                _fuelUpdating = true;
                if (Aircraft.AircraftType.FuelTotalCapacityInGallons > 0)
                {
                    FuelPercentToLoad = FuelGallonsToLoad / Aircraft.AircraftType.FuelTotalCapacityInGallons * 100d;
                }
                FuelLbsToLoad = SharedFormulae.FuelGallonsToLbs(Aircraft.AircraftType.fuelType, FuelGallonsToLoad);
                FuelUpdated();
                // The guard is cleared before ResetMaxFuelIfNoFBO runs. If that method puts the
                // gallons back to the tank level, this method runs again and derives pounds and
                // percent for the reset value.
                _fuelUpdating = false;
                ResetMaxFuelIfNoFBO();
            }
            // Pounds entered: convert to gallons first, then take the percent from those gallons.
            if (propertyName == "FuelLbsToLoad" && !_fuelUpdating)
            {
                _fuelUpdating = true;
                FuelGallonsToLoad = SharedFormulae.FuelLbsToGallons(Aircraft.AircraftType.fuelType, FuelLbsToLoad);
                if (Aircraft.AircraftType.FuelTotalCapacityInGallons > 0)
                {
                    FuelPercentToLoad = FuelGallonsToLoad / Aircraft.AircraftType.FuelTotalCapacityInGallons * 100d;
                }
                FuelUpdated();
                _fuelUpdating = false;
                ResetMaxFuelIfNoFBO();
            }
            // Percent entered: gallons = capacity × percent / 100, so 60 percent of a 50 gal tank
            // gives 30 gal, and the pounds follow from the gallons.
            if (propertyName == "FuelPercentToLoad" && !_fuelUpdating)
            {
                _fuelUpdating = true;
                FuelGallonsToLoad = Aircraft.AircraftType.FuelTotalCapacityInGallons * FuelPercentToLoad / 100d;
                FuelLbsToLoad = SharedFormulae.FuelGallonsToLbs(Aircraft.AircraftType.fuelType, FuelGallonsToLoad);
                FuelUpdated();
                _fuelUpdating = false;
                ResetMaxFuelIfNoFBO();
            }
            // A different station changes the price and whether the purchase is valid, so
            // DeltaFuel, price, weights and range are recomputed.
            if (propertyName == "SelectedFBO")
            {
                FuelUpdated();
            }
            // A pilot or copilot change refreshes passenger availability and then handles the case
            // where one person holds both seats. Only the seat that was not just changed is
            // reassigned, which keeps the two from swapping back and forth.
            if (propertyName == "SelectedPilot")
            {
                UpdatePassengers();
                UpdateSelectedCopilot();
                ComputeWeights();
            }
            else if (propertyName == "SelectedCopilot")
            {
                UpdatePassengers();
                UpdateSelectedPilot();
                ComputeWeights();
            }
            else if (propertyName == "SelectedAttendantsCount" || propertyName == "SelectedPassengersCount" || propertyName == "NeededAttendants")
            {
                ComputeWeights();
                // Example: 2 attendants needed and 0 selected gives "(2 more needed)". Once the
                // count meets or exceeds the need, the warning clears.
                if (SelectedAttendantsCount < NeededAttendants)
                {
                    AttendantsWarning = string.Format("({0} more needed)", NeededAttendants - SelectedAttendantsCount);
                }
                else
                {
                    AttendantsWarning = string.Empty;
                }
            }
            else if (propertyName == "SelectedPassengersCount")
            {
                ComputeWeights();
            }
            else if (propertyName == "DestinationAirport")
            {
                // A new destination takes its distance from the aircraft's airport through
                // ComputeDistance and asks the airport cache for an alternate. The alternate's own
                // branch then computes the distance from destination to alternate. Clearing the
                // destination sets the distance to 0 but keeps the alternate.
                if (DestinationAirport != null)
                {
                    DistanceToDestinationAirport = SharedFormulae.ComputeDistance(DestinationAirport.Latitude, DestinationAirport.Longitude, Aircraft.CurrentAirport.Latitude, Aircraft.CurrentAirport.Longitude);
                    AlternateAirport = LocalAirportsCache.Instance.GetAlternateAirport(DestinationAirport, Aircraft);
                }
                else
                {
                    DistanceToDestinationAirport = 0;
                }
                ComputeFlyButton();
            }
            else if (propertyName == "AlternateAirport")
            {
                // The alternate is stored in LocalConf as the favorite for this destination on
                // every change, even when either airport is null.
                if (DestinationAirport != null && AlternateAirport != null)
                {
                    DistanceFromDestinationToAlternate = SharedFormulae.ComputeDistance(DestinationAirport.Latitude, DestinationAirport.Longitude, AlternateAirport.Latitude, AlternateAirport.Longitude);
                }
                LocalConf.Current.SetFavoriteAlternate(DestinationAirport, AlternateAirport);
                ComputeFlyButton();
            }
            else if (propertyName == "AircraftStatus")
            {
                // Fuel and payload can only be edited while no apron work is running (Idle), and
                // each status change reloads the apron status from the server.
                CanEditFuelAndPayload = AircraftStatus == AircraftStatus.Idle;
                ComputeCanValidateFuelAndPayload();
                ComputeFlyButton();
                UpdateStatus();
            }
            else if (propertyName == "CheckAllCargos")
            {
                // Each IsSelected set here triggers that row's own recalculation of weights, UTC
                // offset lock and route.
                foreach (VMPrepareCargo cargo in Cargos.Where(c => c.IsEnabled))
                {
                    cargo.IsSelected = CheckAllCargos;
                }
            }
            else if (propertyName == "CheckAllCharters")
            {
                foreach (VMPrepareCharter cargo in Charters.Where(c => c.IsEnabled))
                {
                    cargo.IsSelected = CheckAllCharters;
                }
            }
            else if (propertyName == "DistanceToDestinationAirport" || propertyName == "RangeNMWithReserve")
            {
                // A change in reserve range or in distance decides whether the refuel-stop search
                // is offered.
                ComputeShowFindRefuelStopButton();
            }
            else if (propertyName == "UseFreelanceRouteSchedule")
            {
                // Toggling the freelance schedule rechecks whether FlightOffset may be edited and
                // saves the choice.
                ComputeEnableUTCOffset();
                LocalConf.Current.UseFreelanceRouteSchedule = this.UseFreelanceRouteSchedule;
            }
            // The route text depends on the departure, the imported nav log and the destination,
            // so a change to any of them rebuilds it.
            if (propertyName == "Airport" || propertyName == "ImportedFlightPlan" || propertyName == "DestinationAirport")
            {
                ComputeRouteDisplay();
            }
        }

        /// <summary>
        /// Fetches all data for the screen and rebuilds state in a fixed order. It loads the
        /// aircraft and airport, then the station list, then the payload rows with their
        /// carried-over selections, then the fuel percent, staff and apron status. The station
        /// choice, weights, validation baseline and fly button follow inside a UI-thread block. The
        /// bound collections it fills are changed inside InvokeOnUIThread blocks.
        /// </summary>
        private void Load()
        {
            // The timer is started before the airport check below, so it is running even when the
            // method returns early.
            _loadingStatusTimer.Start();

            Aircraft = GlobalData.Instance.SoapClient.GetAircraftByID(_aircraftId);
            // An aircraft without a current airport cannot be prepared, so the screen navigates
            // back.
            if (!Aircraft.CurrentAirportId.HasValue)
            {
                ViewModelBase.InvokeOnUIThread(() => Navigation.NavigateBack());
                return;
            }
            if (LocalConf.Current.SimbriefAircraftTypesDic.ContainsKey(Aircraft.AircraftTypeId))
            {
                SimbriefAircraftType = LocalConf.Current.SimbriefAircraftTypesDic[Aircraft.AircraftTypeId];
            }
            SimbriefAlias = LocalConf.Current.SimbriefAlias;
            Airport = GlobalData.Instance.SoapClient.GetAirportByID(GlobalData.Instance.CurrentCompany.Id, Aircraft.CurrentAirportId.Value);
            // Every Load resets FlightOffset to the company offset, so a value the user entered is
            // replaced on each refresh.
            FlightOffset = CurrentCompany.UTCOffsetinHours;
            FuelTotalCapacityInLbs = SharedFormulae.FuelGallonsToLbs(Aircraft.AircraftType.fuelType, Aircraft.AircraftType.FuelTotalCapacityInGallons);
            PayloadsTitle = string.Format("Payloads at {0}", Airport.ICAO);
            BannerTitle = string.Format("Prepare {0} ({1}) at {2} - {3}", Aircraft.AircraftType.DisplayName, Aircraft.Identifier, Airport.ICAO, Airport.Name);
            List<VMFBO> vmFBOs = null;
            // Freelance aircraft get no station list, so vmFBOs stays null and is never added. For
            // other aircraft, only stations that can supply this aircraft's fuel are kept,
            // cheapest first, so the FirstOrDefault in the UI block picks the lowest price.
            if (!Aircraft.IsFreelanceAircraft)
            {
                vmFBOs = Airport.FBOs.Select(f => new VMFBO(f, Aircraft)).Where(f => f.HasFuelForMyAircraft).OrderBy(f => f.FuelPricePerGalForMyAircraft).ToList();
            }

            var result = SoapClient.GetCargosAndChartersCurrentlyAtAirport2(GlobalData.Instance.CurrentCompany.Id, Airport.Id);
            var missions = result.Missions;
            var allCargos = result.Cargos;
            var allCharters = result.Charters;
            // Rows are rebuilt from server data on every Load. Each row constructor already
            // preselects itself when its payload is on this aircraft.
            _allCargos = allCargos.Select(c => new VMPrepareCargo(this, c, missions)).ToList();
            _allCharters = allCharters.Select(c => new VMPrepareCharter(this, c, missions)).ToList();
            _allRegularRoutes = result.RegularRoutes;
            // Selections are restored in two passes: first the payloads passed to the constructor,
            // then the IsSelected state of the rows from the previous Load, matched by id. The
            // second pass wins, and both passes skip rows that are not enabled.
            if (_selectedCargos != null)
            {
                foreach (var cargo in _selectedCargos)
                {
                    var vmCargo = _allCargos.FirstOrDefault(c => c.Cargo.Id == cargo.Id);
                    if (vmCargo != null && vmCargo.IsEnabled)
                    {
                        vmCargo.IsSelected = true;
                    }
                }
            }
            if (Cargos.Count > 0)
            {
                foreach (var cargo in Cargos)
                {
                    var vmCargo = _allCargos.FirstOrDefault(c => c.Cargo.Id == cargo.Cargo.Id);
                    if (vmCargo != null && vmCargo.IsEnabled)
                    {
                        vmCargo.IsSelected = cargo.IsSelected;
                    }
                }
            }
            if (_selectedCharters != null)
            {
                foreach (var charter in _selectedCharters)
                {
                    var vmCharter = _allCharters.FirstOrDefault(c => c.Charter.Id == charter.Id);
                    if (vmCharter != null && vmCharter.IsEnabled)
                    {
                        vmCharter.IsSelected = true;
                    }
                }
            }
            if (Charters.Count > 0)
            {
                foreach (var charter in Charters)
                {
                    var vmCharter = _allCharters.FirstOrDefault(c => c.Charter.Id == charter.Charter.Id);
                    if (vmCharter != null && vmCharter.IsEnabled)
                    {
                        vmCharter.IsSelected = charter.IsSelected;
                    }
                }
            }
            // The fuel-container command is offered only when some cargo here is a container of
            // the aircraft's own fuel type, 100LL or jet. Any other fuel type never gets it.
            ShowCargosList = allCargos.Count > 0;
            ShowChartersList = allCharters.Count > 0;
            if (Aircraft.AircraftType.fuelType == FuelType.Fuel100LL)
            {
                if (allCargos.Any(c => c.CargoTypeId == BrariTec.SharedBusiness.Constants.CARGO_TYPE_FUEL_CONTAINER_100LL_ID))
                {
                    ShowRefuelUsingFuelContainer = true;
                }
                else
                {
                    ShowRefuelUsingFuelContainer = false;
                }
            }
            else if (Aircraft.AircraftType.fuelType == FuelType.Jet)
            {
                if (allCargos.Any(c => c.CargoTypeId == BrariTec.SharedBusiness.Constants.CARGO_TYPE_FUEL_CONTAINER_JET_ID))
                {
                    ShowRefuelUsingFuelContainer = true;
                }
                else
                {
                    ShowRefuelUsingFuelContainer = false;
                }
            }
            else
            {
                ShowRefuelUsingFuelContainer = false;
            }

            // Seeding the percent from the current tank level runs the percent branch of
            // OnPropertyChanged, which sets gallons and pounds to match, so DeltaFuel starts at
            // about zero. Any fuel change not yet validated is therefore dropped on refresh. With
            // zero capacity this is skipped and the previous values remain.
            if (Aircraft.AircraftType.FuelTotalCapacityInGallons > 0)
            {
                FuelPercentToLoad = Aircraft.fuelTotalGallons / Aircraft.AircraftType.FuelTotalCapacityInGallons * 100d;
            }
            SetupPeopleLists();
            UpdateStatus();
            // Removing the handler before adding it keeps a single subscription when Load runs
            // again on refresh.
            GlobalAircraft = GlobalData.Instance.FindGlobalAircraft(_aircraftId);
            if (GlobalAircraft != null)
            {
                AircraftStatus = GlobalAircraft.AircraftStatus;
                GlobalAircraft.PropertyChanged -= GlobalAircraft_PropertyChanged;
                GlobalAircraft.PropertyChanged += GlobalAircraft_PropertyChanged;
            }
            // The apron bars are drawn once now; the timer redraws them after that.
            UpdateApronWorkProgressBars();
            ComputeDisplayedCargosAndCharters();
            // A destination passed to the constructor is applied after the rows exist. Setting it
            // also looks up an alternate.
            if (_destinationAirportId.HasValue)
            {
                DestinationAirport = LocalAirportsCache.Instance.GetAirport(_destinationAirportId);
            }
            ComputeDensityAltitude();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                FBOs.Clear();
                if (!Aircraft.IsFreelanceAircraft)
                {
                    FBOs.AddRange(vmFBOs);
                    // Selecting the first station, which is the cheapest, runs FuelUpdated through
                    // OnPropertyChanged.
                    SelectedFBO = FBOs.FirstOrDefault();
                }
                ComputeWeights();
                ComputeNeededAttendants();
                // Baseline for ComputeWeightsChanged: the fuel, charter and cargo weight as
                // loaded. WeightsChanged turns true once the user moves away from it.
                _loadedWeightFuelAndPayload = VMAircraftWeights.WeightFuel + VMAircraftWeights.WeightCharters + VMAircraftWeights.WeightCargos;
                ComputeWeightsChanged();
                ComputeCanValidateFuelAndPayload();
                ComputeFlyButton();
                ComputeEnableUTCOffset();
                ComputeCurrentRouteFlight();
                // While a work order is running, its in-progress action sets the destination and
                // alternate, replacing any earlier choice made in this Load.
                if (Aircraft.CurrentWorkOrder != null && Aircraft.CurrentWorkOrder.Status == WorkOrderStatus.InProgress)
                {
                    var currentAction = Aircraft.CurrentWorkOrder.Actions.FirstOrDefault(a => a.Status == WorkOrderActionStatus.InProgress);
                    if (currentAction != null)
                    {
                        DestinationAirport = LocalAirportsCache.Instance.GetAirport(currentAction.FlyDestinationAirportId);
                        AlternateAirport = LocalAirportsCache.Instance.GetAirport(currentAction.FlyAlternateAirportId);
                    }
                }
                // Restored last, so its OnPropertyChanged branch sees the FreelanceRouteFlight
                // computed just above.
                UseFreelanceRouteSchedule = LocalConf.Current.UseFreelanceRouteSchedule;
            });
        }

        /// <summary>
        /// Starts at null and stays null unless the departure METAR has both a temperature and a
        /// QNH. The value then comes from the airport elevation and those two readings.
        /// </summary>
        private void ComputeDensityAltitude()
        {
            DepartureDensityAltitude = null;
            if (Airport == null) return;
            var metar = VMMetars.Instance.GetByAirportICAO(Airport.ICAO)?.Model;
            if (metar == null) return;
            if (!metar.DecodedTemperature.HasValue || !metar.DecodedQNH.HasValue) return;
            DepartureDensityAltitude = SharedFormulae.ComptueDensityAltitude(Airport.Elevation, metar.DecodedTemperature.Value, metar.DecodedQNH.Value);
        }

        /// <summary>
        /// Rebuilds the visible rows from the full lists by applying up to three filters in order:
        /// main-quest missions, tour missions and, when allowed, jobs of the current VA. Payloads
        /// without a mission always pass the first two filters. Weights, manifests and flight
        /// checks read only Cargos and Charters, so a row hidden here drops out of them even while
        /// its IsSelected is still true.
        /// </summary>
        private void ComputeDisplayedCargosAndCharters()
        {
            if (_allCargos == null || _allCharters == null) return;
            var cargos = _allCargos;
            var charters = _allCharters;
            if (HideLevelMissions)
            {
                cargos = cargos.Where(c => c.Mission == null || (c.Mission != null && c.Mission.Category != MissionCategory.MainQuest)).ToList();
                charters = charters.Where(c => c.Mission == null || (c.Mission != null && c.Mission.Category != MissionCategory.MainQuest)).ToList();
            }
            if (HideTourJobs)
            {
                cargos = cargos.Where(c => c.Mission == null || (c.Mission != null && !c.Mission.TourId.HasValue)).ToList();
                charters = charters.Where(c => c.Mission == null || (c.Mission != null && !c.Mission.TourId.HasValue)).ToList();
            }
            if (CanHideVAJobs && HideVAJobs)
            {
                // The VA filter also drops any row whose Cargo or Charter is null.
                var vaId = GlobalData.Instance.CurrentVA?.Id;
                cargos = cargos.Where(c => c.Cargo != null && c.Cargo.CompanyId != vaId).ToList();
                charters = charters.Where(c => c.Charter != null && c.Charter.CompanyId != vaId).ToList();
            }
            // The visible collections are replaced as a whole on the UI thread, and each row keeps
            // its own IsSelected state.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Cargos.Clear();
                Cargos.AddRange(cargos);
                Charters.Clear();
                Charters.AddRange(charters);
            });
        }

        /// <summary>
        /// Opens the refuel-stop search with the current airport, the destination, the reserve
        /// range and the aircraft type. A chosen airport becomes the destination, which recomputes
        /// distance, alternate and the fly button. Closing without a choice changes nothing.
        /// </summary>
        private void FindRefuelStop()
        {
            var refuelAirport = Navigation.NavigateToFindRefuelStopWindow(Aircraft.CurrentAirport, DestinationAirport, RangeNMWithReserve, Aircraft.AircraftType);
            if (refuelAirport != null)
            {
                DestinationAirport = refuelAirport;
            }
        }
        /// <summary>
        /// Opens SimBrief's custom dispatch page with the origin, registration, passenger count, a
        /// departure 30 minutes from now in UTC, and, when known, destination, alternate, aircraft
        /// type, cargo and airline. The SimBrief type for this aircraft type is then saved to
        /// LocalConf.
        /// </summary>
        private void SimBriefDispatch()
        {
            string url = "https://dispatch.simbrief.com/options/custom?";
            string content = string.Format("orig={0}&reg={1}&pax={2}&fl=AUTO",
                Airport.ICAO,
                Aircraft.Identifier,
                VMAircraftWeights.NumberPAXs);
            var date = DateTime.UtcNow.AddMinutes(30);
            content += string.Format("&deph={0}&depm={1}", date.Hour, date.Minute);
            if (DestinationAirport != null)
            {
                content += "&dest=" + DestinationAirport.ICAO;
            }
            // Cargo is sent in thousands of the user's unit, with three decimals and invariant
            // formatting: 2,500 lbs becomes 2.500 with units LBS. In kg mode the pounds are
            // converted to kilograms first.
            if (LocalConf.Current.WeightUnits == LocalConf.WeightUnitsEnum.Kg)
            {
                string cargoStr = (SharedFormulae.LbsToKg(VMAircraftWeights.WeightCargos) / 1000d).ToString("N3", CultureInfo.InvariantCulture);
                content += "&cargo=" + cargoStr + "&units=KGS";
            }
            else
            {
                string cargoStr = ((VMAircraftWeights.WeightCargos) / 1000d).ToString("N3", CultureInfo.InvariantCulture);
                content += "&cargo=" + cargoStr + "&units=LBS";
            }
            if (AlternateAirport != null)
            {
                content += "&altn=" + AlternateAirport.ICAO;
            }
            if (!string.IsNullOrWhiteSpace(SimbriefAircraftType))
            {
                content += "&type=" + SimbriefAircraftType;
            }
            // A non-ferry freelance route flight sends its airline ICAO and the flight number with
            // that code removed, so code ABC and flight ABC123 give airline ABC and flight number
            // 123. Otherwise the configured SimBrief airline code is used, or failing that the
            // company code.
            var flight = FreelanceRouteFlight?.Flight;
            if (flight != null && !flight.IsFerry && flight.FR24Route != null)
            {
                string airlineIcao = flight.FR24Route.FR24Airline.icao_code;
                string flightNumber = flight.FlightNumber.Replace(airlineIcao, "");
                content += "&airline=" + airlineIcao + "&fltnum=" + flightNumber;
            }
            else
            {
                if (LocalConf.Current.SimBriefAirlineCode != null)
                {
                    content += "&airline=" + LocalConf.Current.SimBriefAirlineCode;
                }
                else
                {
                    content += "&airline=" + CurrentCompany.AirlineCode;
                }
            }
            Navigation.NavigateToExternalUrl(url + content);
            LocalConf.Current.SimbriefAircraftTypesDic[Aircraft.AircraftTypeId] = SimbriefAircraftType;
            LocalConf.Current.Save();
        }

        /// <summary>
        /// Finds the scheduled flight that the selected visible payloads belong to. It checks in
        /// priority order: charters on a freelance route, cargo on a freelance route, charters on a
        /// regular route, then cargo on a regular route, and the first match wins. A regular-route
        /// match whose route is missing from _allRegularRoutes leaves RegularRouteFlight set and
        /// the search goes on.
        /// </summary>
        public void ComputeCurrentRouteFlight()
        {
            // All three are cleared first. Setting RegularRouteFlight, here and below, reruns
            // ComputeFlyButton through OnPropertyChanged.
            this.VMRegularRoute = null;
            this.FreelanceRouteFlight = null;
            this.RegularRouteFlight = null;
            var charters = Charters.Where(c => c.IsSelected && c.Mission != null && c.Mission.FreelanceRouteFlight != null).ToList();
            if (charters.Count > 0)
            {
                var flight = charters.First().Mission.FreelanceRouteFlight;
                this.FreelanceRouteFlight = new VMFreelanceRouteFlight(null, flight);
                return;
            }
            var cargos = Cargos.Where(c => c.IsSelected && c.Mission != null && c.Mission.FreelanceRouteFlight != null).ToList();
            if (cargos.Count > 0)
            {
                var flight = cargos.First().Mission.FreelanceRouteFlight;
                this.FreelanceRouteFlight = new VMFreelanceRouteFlight(null, flight);
                return;
            }
            var charters2 = Charters.Where(c => c.IsSelected && c.Mission != null && c.Mission.RegularRouteFlight != null).ToList();
            if (charters2.Count > 0)
            {
                this.RegularRouteFlight = charters2.First().Mission.RegularRouteFlight;
                var regularRoute = _allRegularRoutes.FirstOrDefault(r => r.Id == RegularRouteFlight.RegularRouteId);
                if (regularRoute != null)
                {
                    this.VMRegularRoute = new VMRegularRoute(null, regularRoute);
                    return;
                }
            }
            var cargos2 = Cargos.Where(c => c.IsSelected && c.Mission != null && c.Mission.RegularRouteFlight != null).ToList();
            if (cargos2.Count > 0)
            {
                this.RegularRouteFlight = cargos2.First().Mission.RegularRouteFlight;
                var regularRoute = _allRegularRoutes.FirstOrDefault(r => r.Id == RegularRouteFlight.RegularRouteId);
                if (regularRoute != null)
                {
                    this.VMRegularRoute = new VMRegularRoute(null, regularRoute);
                    return;
                }
            }
        }

        /// <summary>
        /// Stops polling and detaches from the shared aircraft, so a hidden screen stops reacting.
        /// Load starts both again.
        /// </summary>
        public override void OnDisappear()
        {
            base.OnDisappear();
            _loadingStatusTimer.Stop();
            if (GlobalAircraft != null)
            {
                GlobalAircraft.PropertyChanged -= GlobalAircraft_PropertyChanged;
            }
        }

        /// <summary>
        /// Forgets the imported plan and clears the destination and alternate, which through
        /// OnPropertyChanged recomputes distances, route text and the fly button. Fuel already set
        /// from the plan stays as it is.
        /// </summary>
        private void DetachFlightPlanFile()
        {
            _flightPlanRawContent = null;
            ImportedFlightPlan = null;
            DestinationAirport = null;
            AlternateAirport = null;
        }

        /// <summary>
        /// Shared import path. It runs the content function inside Async.Run with the loading
        /// message, parses the text against this aircraft, applies destination, alternate and fuel,
        /// and then shows a summary. The raw text is stored before parsing. Any exception is logged
        /// and detaches the plan.
        /// </summary>
        private void AttachFlightPlanFile(System.Func<string> fileContentFunc, string loadingMessage, string errorMessage)
        {
            Async.Run(() =>
            {
                try
                {
                    _flightPlanRawContent = fileContentFunc.Invoke();
                    var flightPlan = FlightPlanImportBusiness.ParseFile(_flightPlanRawContent, Aircraft);
                    if (flightPlan == null)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Cannot parse the specified file.");
                        return;
                    }
                    var departureAirport = flightPlan.DepartureAirport;
                    var destinationAirport = flightPlan.DestinationAirport;
                    var alternateAirport = flightPlan.AlternateAirport;
                    // Destination and alternate are applied before the fuel step, so their
                    // OnPropertyChanged work is already done by then.
                    DestinationAirport = destinationAirport;
                    AlternateAirport = alternateAirport;
                    var strBuilder = new System.Text.StringBuilder();
                    strBuilder.AppendLine("Departure: " + departureAirport.ICAO);
                    strBuilder.AppendLine("Destination: " + destinationAirport.ICAO);
                    strBuilder.AppendLine("Alternate: " + alternateAirport.ICAO);
                    // Fuel from the plan can only raise the load, capped by tank capacity and by
                    // the margin left under the maximum gross weight. Example: a max gross of
                    // 5,000 lbs and a current gross of 4,800 lbs leave 199 lbs of margin. That
                    // margin is converted to gallons and added to the current load, then limited
                    // by the capacity and by the plan's figure.
                    if (flightPlan.FuelGallons > 0)
                    {
                        if (flightPlan.FuelGallons > FuelGallonsToLoad)
                        {
                            var fuelLbsNeededStr = WeightConverter.Convert(SharedFormulae.FuelGallonsToLbs(Aircraft.AircraftType.fuelType, flightPlan.FuelGallons));
                            // One pound is held back so the gross weight stays strictly below the
                            // maximum, which the strict check in ComputeCanValidateFuelAndPayload
                            // requires.
                            var availableWeightOverTMGW = VMAircraftWeights.WeightMaxGrossWeight - VMAircraftWeights.WeightGrossWeight - 1;
                            var availableGallonsOverTMGW = availableWeightOverTMGW <= 0 ? 0 : SharedFormulae.FuelLbsToGallons(Aircraft.AircraftType.fuelType, availableWeightOverTMGW);
                            var maxFuelLoadable = Math.Min(Aircraft.AircraftType.FuelTotalCapacityInGallons, FuelGallonsToLoad + availableGallonsOverTMGW);
                            var gallonsToSet = Math.Min(flightPlan.FuelGallons, maxFuelLoadable);
                            // Setting the gallons runs the fuel sync, so pounds, percent, weights
                            // and range follow.
                            FuelGallonsToLoad = gallonsToSet;
                            strBuilder.AppendLine(string.Format("Fuel: {0:N0} gals / {1} needed.", flightPlan.FuelGallons, fuelLbsNeededStr));
                            if (gallonsToSet < flightPlan.FuelGallons)
                            {
                                strBuilder.AppendLine(string.Format("Warning: only {0:N0} gals loaded. More fuel would exceed the maximum takeoff weight of this aircraft. Remove some payload to carry the rest.", gallonsToSet));
                            }
                        }
                        else
                        {
                            strBuilder.AppendLine("Fuel: Enough Fuel in tanks.");
                        }
                    }
                    strBuilder.AppendLine("Nav log: " + string.Join(" > ", flightPlan.NavLogs.Select(l => l.Name)));
                    // A departure that differs from the aircraft's airport only adds a warning to
                    // the summary; the plan is still attached.
                    if (departureAirport.ICAO != Aircraft.CurrentAirport.ICAO)
                    {
                        strBuilder.AppendLine();
                        strBuilder.AppendLine("Warning: the departure airport specified in the Flight Plan file (" + departureAirport.ICAO + ") does not correspond to your aircraft current location (" + Aircraft.CurrentAirport.ICAO + ").");
                    }
                    ImportedFlightPlan = flightPlan;
                    // The alias is stored only after a successful parse, for both SimBrief and
                    // file imports.
                    LocalConf.Current.SimbriefAlias = SimbriefAlias;
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, strBuilder.ToString(), "Flight Plan Import");
                    });
                }
                catch (Exception ex)
                {
                    // Failures from fetching, reading or parsing all end here. The plan is
                    // detached, which also clears the stored raw text, so none of it goes out with
                    // a flight.
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        App.LogException(ex);
                        DetachFlightPlanFile();
                        MessageBox.Show(Application.Current.MainWindow, "Cannot parse the specified file");
                    });
                }
            }, loadingMessage);
        }

        /// <summary>
        /// Joins the departure ICAO, the nav log point names and the destination ICAO with " &gt;
        /// ", for example AAAA &gt; WPT1 &gt; BBBB. The result is null when none of them is known.
        /// </summary>
        private void ComputeRouteDisplay()
        {
            List<string> icaos = new List<string>();
            if (Airport != null)
            {
                icaos.Add(Airport.ICAO);
            }
            if (ImportedFlightPlan != null)
            {
                icaos.AddRange(ImportedFlightPlan.NavLogs.Select(l => l.Name));
            }
            if (DestinationAirport != null)
            {
                icaos.Add(DestinationAirport.ICAO);
            }
            if (icaos.Count == 0)
            {
                RouteDisplay = null;
                return;
            }
            RouteDisplay = string.Join(" > ", icaos);
        }

        /// <summary>
        /// Opens human resources with this aircraft's class and the current airport id.
        /// </summary>
        private void Hire()
        {
            Navigation.NavigateToHumanRessources(true, false, 1, Aircraft.AircraftType.AircraftClassId, Airport.Id);
        }

        private void ShowCompatibleAddons()
        {
            AircraftsBusiness.ShowCompatibleAddons(Aircraft.AircraftType);
        }

        /// <summary>
        /// Runs on a timer thread once a second.
        /// </summary>
        private void _loadingStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateApronWorkProgressBars();
        }

        /// <summary>
        /// Turns LoadingStatus into three progress values, visibility flags, tooltips and a
        /// remaining-time text. The remaining time counts down to the latest of the fuel, cargo and
        /// passenger end times.
        /// </summary>
        private void UpdateApronWorkProgressBars()
        {
            if (LoadingStatus != null)
            {
                FuelLoadingProgress = ComputeProgress(LoadingStatus.FuelStartTime, LoadingStatus.FuelEndTime);
                CargosLoadingProgress = ComputeProgress(LoadingStatus.CargoStartTime, LoadingStatus.CargoEndTime);
                ChartersLoadingProgress = ComputeProgress(LoadingStatus.PAXStartTime, LoadingStatus.PAXEndTime);
                ShowFuelLoadingStatus = LoadingStatus.FuelEndTime.HasValue && LoadingStatus.FuelStartTime.HasValue;
                ShowCargosLoadingStatus = LoadingStatus.CargoEndTime.HasValue && LoadingStatus.CargoStartTime.HasValue;
                ShowChartersLoadingStatus = LoadingStatus.PAXEndTime.HasValue && LoadingStatus.PAXStartTime.HasValue;
                if (ShowFuelLoadingStatus)
                {
                    var fuelMinutes = (LoadingStatus.FuelEndTime.Value - LoadingStatus.FuelStartTime.Value).TotalMinutes;
                    // The sign of the fuel change chooses the wording: +300 gives "Loading 300
                    // gals" and -300 gives "Dumping 300 gals". A change of zero reads as dumping.
                    var fuelGals = LoadingStatus.FuelEnd - LoadingStatus.FuelStart;
                    if (fuelGals > 0)
                    {
                        FuelLoadingProgressToolTip = string.Format("Loading {0:N0} gals, {1:N1} minutes", fuelGals, fuelMinutes);
                    }
                    else
                    {
                        FuelLoadingProgressToolTip = string.Format("Dumping {0:N0} gals, {1:N1} minutes", fuelGals * -1, fuelMinutes);
                    }
                }
                if (ShowCargosLoadingStatus)
                {
                    var cargosMinutes = (LoadingStatus.CargoEndTime.Value - LoadingStatus.CargoStartTime.Value).TotalMinutes;
                    // Cargo passes through a middle value: loaded = end - middle and unloaded =
                    // start - middle. For example, start 1,000, middle 600 and end 1,400 lbs show
                    // Loading 800 lbs and Unloading 400 lbs.
                    var cargosLoadedLbs = LoadingStatus.CargoEnd - LoadingStatus.CargoMiddle;
                    var cargosUnloadedLbs = (LoadingStatus.CargoMiddle - LoadingStatus.CargoStart) * -1;
                    CargosLoadingProgressToolTip = string.Format("Loading {0:N0} lbs, Unloading {1:N0} lbs, {2:N1} minutes", cargosLoadedLbs, cargosUnloadedLbs, cargosMinutes);
                }
                if (ShowChartersLoadingStatus)
                {
                    var paxMinutes = (LoadingStatus.PAXEndTime.Value - LoadingStatus.PAXStartTime.Value).TotalMinutes;
                    // Passenger counts use the same start, middle and end arithmetic as cargo.
                    var paxLoadedLbs = LoadingStatus.PAXEnd - LoadingStatus.PAXMiddle;
                    var paxUnloadedLbs = (LoadingStatus.PAXMiddle - LoadingStatus.PAXStart) * -1;
                    ChartersLoadingProgressToolTip = string.Format("Loading {0:N0} PAX, Unloading {1:N0} PAX, {2:N1} minutes", paxLoadedLbs, paxUnloadedLbs, paxMinutes);
                }
                // Picks the latest of the end times that are set. If none is set, the
                // remaining-time text keeps its old value.
                DateTime? endtime = null;
                if (LoadingStatus.FuelEndTime.HasValue)
                {
                    endtime = LoadingStatus.FuelEndTime;
                }
                if (LoadingStatus.CargoEndTime.HasValue)
                {
                    if (!endtime.HasValue || LoadingStatus.CargoEndTime.Value > endtime.Value)
                    {
                        endtime = LoadingStatus.CargoEndTime;
                    }
                }
                if (LoadingStatus.PAXEndTime.HasValue)
                {
                    if (!endtime.HasValue || LoadingStatus.PAXEndTime.Value > endtime.Value)
                    {
                        endtime = LoadingStatus.PAXEndTime;
                    }
                }
                if (endtime.HasValue)
                {
                    var remainingMin = (endtime.Value - DateTime.UtcNow).TotalMinutes;
                    // Once the end time has passed, the display clamps to 0. While the time stays
                    // in the past, the server status is reloaded at most once every five seconds.
                    if (remainingMin < 0)
                    {
                        remainingMin = 0;
                        if (DateTime.UtcNow - _lastLoadingStatusRefresh > TimeSpan.FromSeconds(5))
                        {
                            _lastLoadingStatusRefresh = DateTime.UtcNow;
                            UpdateStatus();
                        }
                    }
                    RemainingLoadingTimeStr = string.Format("Remaining time: {0:N1} minutes", remainingMin);
                }
            }
        }

        /// <summary>
        /// Fraction of the work time that has elapsed, capped at 1. Example: start 10:00, end
        /// 10:20, now 10:05 gives 5 / 20 = 0.25. A missing start or end counts as complete. The
        /// times are compared against DateTime.UtcNow.
        /// </summary>
        private double ComputeProgress(DateTime? startTime, DateTime? endTime)
        {
            double progress = 0;
            if (startTime.HasValue && endTime.HasValue)
            {
                var workDuration = endTime.Value - startTime.Value;
                progress = (DateTime.UtcNow - startTime.Value).TotalMinutes / workDuration.TotalMinutes;
                if (progress > 1)
                {
                    progress = 1;
                }
            }
            else
            {
                progress = 1;
            }
            return progress;
        }

        /// <summary>
        /// The test reads this.AircraftStatus before it is overwritten. Local fuel and payload
        /// state is therefore updated when a status change arrives while the old status was Idle.
        /// The new status is then copied, which runs the AircraftStatus branch of
        /// OnPropertyChanged.
        /// </summary>
        private void GlobalAircraft_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AircraftStatus")
            {
                if (AircraftStatus == AircraftStatus.Idle)
                {
                    UpdateLocalCargosChartersAndFuel();
                }
                this.AircraftStatus = GlobalAircraft.AircraftStatus;
            }
        }

        /// <summary>
        /// Copies the requested load into the local aircraft and payload objects without asking the
        /// server. The tank level becomes the chosen gallons. Each visible row's CurrentAircraftId
        /// becomes this aircraft when the row is selected, and is cleared when it pointed here but
        /// the row is not selected. DeltaFuel thus drops to zero and the rows match their recorded
        /// aircraft, which clears those parts of WeightsChanged.
        /// </summary>
        private void UpdateLocalCargosChartersAndFuel()
        {
            Aircraft.fuelTotalGallons = FuelGallonsToLoad;
            foreach (var cargo in Cargos)
            {
                if (cargo.IsSelected && (!cargo.Cargo.CurrentAircraftId.HasValue || cargo.Cargo.CurrentAircraftId != Aircraft.Id))
                {
                    cargo.Cargo.CurrentAircraftId = Aircraft.Id;
                }
                else if (!cargo.IsSelected && cargo.Cargo.CurrentAircraftId.HasValue && cargo.Cargo.CurrentAircraftId == Aircraft.Id)
                {
                    cargo.Cargo.CurrentAircraftId = null;
                }
            }
            foreach (var charter in Charters)
            {
                if (charter.IsSelected && (!charter.Charter.CurrentAircraftId.HasValue || charter.Charter.CurrentAircraftId != Aircraft.Id))
                {
                    charter.Charter.CurrentAircraftId = Aircraft.Id;
                }
                else if (!charter.IsSelected && charter.Charter.CurrentAircraftId.HasValue && charter.Charter.CurrentAircraftId == Aircraft.Id)
                {
                    charter.Charter.CurrentAircraftId = null;
                }
            }
            ComputeDeltaFuel();
            ComputeWeightsChanged();
            ComputeCanValidateFuelAndPayload();
            ComputeFlyButton();
        }

        /// <summary>
        /// Example: tanks at 50 gal, 80 gal chosen, price 5 Cr/gal gives DeltaFuel 30 and FuelPrice
        /// 150. Removing fuel costs nothing, since the price is clamped at 0, and the discard
        /// option shows once more than 0.2 gal is removed. With no station or a freelance aircraft
        /// the price is 0.
        /// </summary>
        private void ComputeDeltaFuel()
        {
            DeltaFuel = FuelGallonsToLoad - Aircraft.fuelTotalGallons;
            ShowDiscardFuel = DeltaFuel < -0.2;
            FuelBuyIsValid = SelectedFBO != null || Aircraft.IsFreelanceAircraft || DeltaFuel <= 0;
            if (SelectedFBO != null && !Aircraft.IsFreelanceAircraft)
            {
                FuelPrice = Math.Max(0, Convert.ToDecimal(DeltaFuel) * SelectedFBO.FuelPricePerGalForMyAircraft);
            }
            else
            {
                FuelPrice = 0;
            }
        }

        /// <summary>
        /// Example: a reserve range of 400 NM and a destination 550 NM away show the button. With
        /// no destination the distance is 0, so the button stays hidden for any range of 0 or more.
        /// </summary>
        private void ComputeShowFindRefuelStopButton()
        {
            ShowFindRefuelStopButton = RangeNMWithReserve < DistanceToDestinationAirport;
        }

        /// <summary>
        /// Without a station a non-freelance aircraft cannot buy fuel, so any increase is reverted
        /// to the current tank level. Lowering the fuel is still allowed.
        /// </summary>
        private void ResetMaxFuelIfNoFBO()
        {
            if (SelectedFBO != null || Aircraft.IsFreelanceAircraft) return;
            if (DeltaFuel > 0d)
            {
                FuelGallonsToLoad = Aircraft.fuelTotalGallons;
            }
        }

        /// <summary>
        /// Refreshes DeltaFuel, weights and range after any fuel input. Range = fuel weight /
        /// cruise fuel flow × design speed, and the reserve range subtracts 0.5 from that quotient
        /// first. Fuel weight 600, flow 100 and speed 150 give 6 × 150 = 900 NM and a reserve range
        /// of 5.5 × 150 = 825 NM. A zero fuel flow gives 0 for both instead of dividing.
        /// </summary>
        private void FuelUpdated()
        {
            ComputeDeltaFuel();
            ComputeWeights();
            if (Aircraft.AircraftType.estimatedCruiseFF == 0)
            {
                RangeNM = 0;
                RangeNMWithReserve = 0;
            }
            else
            {
                double estimatedFlightDuration = VMAircraftWeights.WeightFuel / Aircraft.AircraftType.estimatedCruiseFF;
                RangeNM = (int)(estimatedFlightDuration * Aircraft.AircraftType.designSpeedVC);
                var estimatedFlightDurationWithReserve = estimatedFlightDuration - 0.5;
                RangeNMWithReserve = (int)(estimatedFlightDurationWithReserve * Aircraft.AircraftType.designSpeedVC);
            }
        }

        /// <summary>
        /// True when any of four things differ: the combined fuel, charter and cargo weight differs
        /// from the baseline (exact comparison), DeltaFuel exceeds 0.0001 gal either way, or some
        /// visible cargo or charter row's selection disagrees with whether it is recorded on this
        /// aircraft.
        /// </summary>
        private void ComputeWeightsChanged()
        {
            bool loadedWeightDiffers = _loadedWeightFuelAndPayload != (VMAircraftWeights.WeightFuel + VMAircraftWeights.WeightCharters + VMAircraftWeights.WeightCargos);
            bool fuelChanged = Math.Abs(DeltaFuel) > 0.0001;
            bool cargosChanged = Cargos.Any(c => c.IsSelected && c.Cargo.CurrentAircraftId != Aircraft.Id ||
                (!c.IsSelected && c.Cargo.CurrentAircraftId == Aircraft.Id)
            );
            bool chartersChanged = Charters.Any(c => (c.IsSelected && c.Charter.CurrentAircraftId != Aircraft.Id) ||
                (!c.IsSelected && c.Charter.CurrentAircraftId == Aircraft.Id)
            );
            WeightsChanged = loadedWeightDiffers || fuelChanged || cargosChanged || chartersChanged;
        }

        /// <summary>
        /// Blocks a second start while one is in progress. It is cleared when the user declines the
        /// ferry confirmation, and in the finally block after the server call.
        /// </summary>
        private bool _isStartingFlight = false;
        /// <summary>
        /// An AI flight navigates to the fleet on success. A player flight sends crew, airports,
        /// category, time offset and the zipped plan, then opens flight tracking. The AI path
        /// dereferences the pilot id, destination and alternate without checks, and the player path
        /// the destination and alternate. ComputeFlyButton enables the matching button only when
        /// those are set.
        /// </summary>
        private void StartFlight(bool aiFlight)
        {
            if (_isStartingFlight) return;
            _isStartingFlight = true;
            if (!CheckEmptyCargosAndCharters())
            {
                _isStartingFlight = false;
                return;
            }
            Async.Run(() =>
            {
                try
                {
                    var selectedPilotID = SelectedPilot?.Id;
                    var selectedCopilotID = SelectedCopilot?.Id;
                    // Attendant and passenger ids come from the rows checked in each list.
                    var selectedAttendantsIds = new List<System.Guid>();
                    selectedAttendantsIds.AddRange(Attendants.Where(c => c.IsSelected).Select(c => c.Id));
                    var selectedPassengersIds = new List<System.Guid>();
                    selectedPassengersIds.AddRange(Passengers.Where(c => c.IsSelected).Select(c => c.Id));
                    if (aiFlight)
                    {
                        var result = GlobalData.Instance.SoapClient.LaunchAIAircraftWithSimplePlan(
                            GlobalData.Instance.AccessParams,
                            selectedPilotID.Value,
                            selectedCopilotID,
                            selectedAttendantsIds,
                            selectedPassengersIds,
                                    _aircraftId,
                            DestinationAirport.ICAO,
                            AlternateAirport.ICAO,
                            GlobalData.Instance.CurrentCompany.Id);
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            if (result.IsOk)
                            {
                                Navigation.NavigateToFleet();
                            }
                            else
                            {
                                MessageBox.Show(Application.Current.MainWindow, result.Message);
                            }
                        });
                    }
                    else
                    {
                        byte[] compressed = null;
                        if (_flightPlanRawContent != null)
                        {
                            compressed = ZipHelper.Zip(_flightPlanRawContent);
                        }
                        // Freelance aircraft create flights in the freelance category; all others
                        // use the standard category.
                        FlightCategory flightCategory = Aircraft.IsFreelanceAircraft ? FlightCategory.Freelance : FlightCategory.Standard;
                        var result = GlobalData.Instance.SoapClient.CreateFlight(AccessParams, CurrentCompany.Id,
                            new WSCreateFlightParameters()
                            {
                                AircraftID = Aircraft.Id,
                                AlternateAirportId = AlternateAirport.Id,
                                ArrivalAirportId = DestinationAirport.Id,
                                Category = flightCategory,
                                CompanyID = GlobalData.Instance.CurrentCompany.Id,
                                CopilotID = selectedCopilotID,
                                AttendantsIds = selectedAttendantsIds,
                                IsAI = false,
                                PassengersIds = selectedPassengersIds,
                                PilotID = selectedPilotID,
                                UTCOffsetHours = (double)FlightOffset,
                                UseFreelanceRouteSchedule = UseFreelanceRouteSchedule
                            }, compressed);
                        if (result.IsOk)
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                var passResult = result.Content;
                                // When the server reports a consumed freelance pass, the user sees
                                // the remaining count and, if given, the session end before flight
                                // tracking opens.
                                if (passResult?.PassConsumed == true)
                                {
                                    int remaining = passResult.FreelanceRemainingPasses;
                                    DateTime? expiry = passResult.FreelanceSessionEnd;
                                    string msg = "A 24-Hour Freelance Pass has been consumed.";
                                    msg += string.Format("\n\nRemaining passes: {0}", remaining);
                                    if (expiry.HasValue)
                                    {
                                        msg += string.Format("\nSession active until: {0:MMM d, HH:mm} UTC", expiry.Value);
                                    }
                                    MessageBox.Show(Application.Current.MainWindow, msg, "Freelance Pass consumed", MessageBoxButton.OK);
                                }
                                Navigation.NavigateToFlightTracking(_aircraftId, true);
                            });
                        }
                        else
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(result.Message);
                            });
                        }
                    }
                }
                finally
                {
                    _isStartingFlight = false;
                }
            }, message: "Starting flight...");
        }

        /// <summary>
        /// Asks for confirmation only when no visible cargo, no visible charter and no passenger is
        /// selected. Any answer other than Yes cancels. Attendants do not count as passengers here.
        /// </summary>
        private bool CheckEmptyCargosAndCharters()
        {
            var canContinue = true;
            if (Cargos.Count(c => c.IsSelected) == 0)
            {
                if (Charters.Count(c => c.IsSelected) == 0 && SelectedPassengersCount == 0)
                {
                    var result = MessageBox.Show(Application.Current.MainWindow, "You are about to start a ferry flight without any cargo or passengers.\nConfirm?", "BrariTec Company", MessageBoxButton.YesNo);
                    if (result != MessageBoxResult.Yes)
                    {
                        canContinue = false;
                    }
                }
            }
            return canContinue;
        }

        /// <summary>
        /// Rebuilds the AI button state, the fly button text and the list of blocking reasons. VA
        /// management mode blocks everything. Otherwise each failed check adds one line and clears
        /// enabled. FlyButtonVisible follows enabled, while with an AI pilot FlyButtonEnabled has
        /// its own, shorter condition.
        /// </summary>
        private void ComputeFlyButton()
        {
            IsAIPilotSelected = GlobalData.Instance.CurrentCompany.NoSimulator || (SelectedPilot != null && SelectedPilot.PeopleVM.People.UserID == null);
            bool enabled = true;
            var errors = new StringBuilder();
            if (GlobalData.Instance.CurrentCompany.IsVA)
            {
                enabled = false;
                errors.AppendLine("Cannot start a flight from the VA management mode.");
            }
            else
            {
                // The AI button conditions are checked in order, and the first one that fails sets
                // the tooltip. A regular route flight keeps the AI button disabled until 30
                // minutes before departure, so a 12:00 UTC departure enables it at 11:30.
                if (IsAIPilotSelected)
                {
                    AIFlyButtonVisible = true;
                    if (GlobalData.Instance.CurrentWorld.IsHumanOnly)
                    {
                        // Disable only for AI flights, not AI-pilot player flights
                        AIFlyButtonEnabled = false;
                        AIFlyButtonTooltip = "AI flights are not allowed in this world.";
                    }
                    else if (Aircraft.AircraftType.IsFighter)
                    {
                        AIFlyButtonEnabled = false;
                        AIFlyButtonTooltip = "AI cannot fly Fighters.";
                    }
                    else if (Aircraft.IsFreelanceAircraft)
                    {
                        AIFlyButtonEnabled = false;
                        AIFlyButtonTooltip = "AI cannot fly freelance jobs.";
                    }
                    else if (RegularRouteFlight != null && DateTime.UtcNow < RegularRouteFlight.DepartureDate.AddMinutes(-30))
                    {
                        AIFlyButtonEnabled = false;
                        AIFlyButtonTooltip = string.Format("AI Flight scheduled at {0}", RegularRouteFlight.DepartureDate);
                    }
                    else if (SelectedPilot == null || DestinationAirport == null || AlternateAirport == null)
                    {
                        AIFlyButtonEnabled = false;
                        AIFlyButtonTooltip = "Select a Pilot, a Destination and an Alternate Airport.";
                    }
                    else
                    {
                        AIFlyButtonEnabled = true;
                        AIFlyButtonTooltip = null;
                    }
                    FlyButtonText = "Fly in Sim now";
                }
                else
                {
                    AIFlyButtonEnabled = false;
                    AIFlyButtonVisible = false;
                    AIFlyButtonTooltip = null;
                    FlyButtonText = "Fly now";
                }
                // Freelance aircraft skip the pilot, copilot and attendant checks.
                if (SelectedPilot == null && !Aircraft.IsFreelanceAircraft)
                {
                    errors.AppendLine("Select a Pilot.");
                    enabled = false;
                }
                else if (GlobalData.Instance.CurrentVA != null && !Aircraft.IsFreelanceAircraft)
                {
                    // With a VA present, a VA pilot may not fly an aircraft that the current
                    // company owns or rents. The renting company counts when one is set.
                    if ((Aircraft.RentCompany ?? Aircraft.Company).Id == GlobalData.Instance.CurrentCompany.Id)
                    {
                        if (SelectedPilot.PeopleVM.People.CompanyId == GlobalData.Instance.CurrentVA.Id)
                        {
                            errors.AppendLine("A pilot of your VA cannot fly your aircraft.");
                            enabled = false;
                        }
                    }
                }
                if (Aircraft.AircraftType.needsCopilot && SelectedCopilot == null && !Aircraft.IsFreelanceAircraft)
                {
                    errors.AppendLine("Select a Copilot in the Crew panel.");
                    enabled = false;
                }
                // Example: 2 attendants needed and 1 selected adds "Select 2 attendants." The
                // message gives the total needed, not the number missing.
                if (SelectedAttendantsCount < NeededAttendants && !Aircraft.IsFreelanceAircraft)
                {
                    if (NeededAttendants == 1)
                    {
                        errors.AppendLine("Select 1 attendant.");
                    }
                    else
                    {
                        errors.AppendLine(string.Format("Select {0} attendants.", NeededAttendants));
                    }
                    enabled = false;
                }
                if (Charters.Any(c => c.IsSelected && c.Mission?.MissionType?.ShortName == "FIGHTER_TOUR") && !Aircraft.AircraftType.IsFighter)
                {
                    errors.AppendLine("You need to use a Fighter Aircraft for this job.");
                    enabled = false;
                }
                if (DestinationAirport == null)
                {
                    errors.AppendLine("Select a Destination Airport.");
                    enabled = false;
                }
                if (AlternateAirport == null)
                {
                    errors.AppendLine("Select an Alternate Airport.");
                    enabled = false;
                }
                if (!WeightsIsValid)
                {
                    errors.AppendLine("Weight is not valid.");
                    enabled = false;
                }
                // Apron work blocks only non-AI flights here. For an AI pilot, FlyButtonEnabled
                // further down checks for Idle itself.
                if (!IsAIPilotSelected && AircraftStatus != AircraftStatus.Idle)
                {
                    errors.AppendLine("Apron Work is in progress...");
                    enabled = false;
                }
                // Flags a flight to the airport where the aircraft already is, unless one of these
                // exceptions holds. The exceptions are a selected POI charter, a race cargo whose
                // departure equals its destination, a rescue, a glider mission, merchandise, a
                // payload destined for this airport, or a glider aircraft class.
                if (!Charters.Any(c => c.IsSelected && c.Charter.CharterPOIMappings != null && c.Charter.CharterPOIMappings.Count > 0)
                        && !Cargos.Any(c => c.IsSelected && c.Cargo.Race != null && c.Cargo.DepartureAirportId == c.Cargo.DestinationAirportId)
                        && !Charters.Any(c => c.IsSelected && c.Charter.IncidentId.HasValue)
                        && !Cargos.Any(c => c.IsSelected && c.Cargo.IncidentId.HasValue)
                        && !Charters.Any(c => c.IsSelected && c.Charter.Mission?.GliderMissionInfoId != null)
                        && !Cargos.Any(c => c.IsSelected && c.Cargo.Mission?.GliderMissionInfoId != null)

                        && !Charters.Any(c => c.IsSelected && c.Charter.Merchandise != null)
                        && !Cargos.Any(c => c.IsSelected && c.Cargo.Merchandise != null)

                        && !Charters.Any(c => c.IsSelected && c.Charter.DestinationAirportId == Aircraft.CurrentAirportId)
                        && !Cargos.Any(c => c.IsSelected && c.Cargo.DestinationAirportId == Aircraft.CurrentAirportId)

                        && Aircraft.AircraftType.AircraftClass.ShortName != "GLD"
                        && DestinationAirport != null && DestinationAirport.Id == Aircraft.CurrentAirportId)
                {
                    errors.AppendLine(string.Format("Aircraft is already at {0}.", Aircraft.CurrentAirport.ICAO));
                    enabled = false;
                }
                // Changes to fuel or payload that are not yet validated must go through
                // ValidateFuelAndPayload first.
                if (WeightsChanged)
                {
                    errors.AppendLine("You need to Validate Fuel and Payload.");
                    enabled = false;
                }
            }
            StartFlyDisabledDisplay = errors.ToString();
            if (IsAIPilotSelected)
            {
                // With an AI pilot the main button only needs Idle status and both airports. It
                // can therefore be enabled while FlyButtonVisible is false and
                // StartFlyDisabledDisplay lists reasons.
                FlyButtonEnabled = AircraftStatus == AircraftStatus.Idle && DestinationAirport != null && AlternateAirport != null;
            }
            else
            {
                FlyButtonEnabled = enabled;
            }
            FlyButtonVisible = enabled;
        }

        /// <summary>
        /// Calls the server synchronously for the apron status and redraws the bars. It is also
        /// reached from the timer path, so it can run off the UI thread.
        /// </summary>
        private void UpdateStatus()
        {
            LoadingStatus = GlobalData.Instance.SoapClient.GetAircraftLoadingStatus(_aircraftId);
            UpdateApronWorkProgressBars();
        }

        /// <summary>
        /// Builds new Cargo and Charter objects from the selected visible rows, carrying only each
        /// row's slider weight, passenger count and minimum seat class. It passes them, with fuel,
        /// crew counts and pilot flags, to VMAircraftWeights. A freelance aircraft counts as having
        /// a pilot. Every weight change then ends with fresh validity and fly button state.
        /// </summary>
        public void ComputeWeights()
        {
            var selectedCargos = Cargos.Where(c => c.IsSelected).Select(c => new Cargo()
            {
                Weight = c.Weight
            }).ToList();
            var selectedCharters = Charters.Where(c => c.IsSelected).Select(c => new Charter()
            {
                PassengersNumber = c.NbPassengers,
                MinPAXSeatConf = c.Charter.MinPAXSeatConf
            }).ToList();
            bool copilotIsSelected = SelectedCopilot != null;
            bool pilotIsSelected = SelectedPilot != null || Aircraft != null && Aircraft.IsFreelanceAircraft;
            VMAircraftWeights.ComputeWeights(Aircraft, selectedCargos, selectedCharters, FuelGallonsToLoad, SelectedAttendantsCount, SelectedPassengersCount, pilotIsSelected, copilotIsSelected);
            ComputeWeightsChanged();
            ComputeCanValidateFuelAndPayload();
            ComputeFlyButton();
        }

        /// <summary>
        /// Passenger and attendant rows call these when IsSelected changes. Each method recounts
        /// the checked rows, and the count setters then update weights and the attendant warning.
        /// An attendant change also refreshes which people may still ride as passengers.
        /// </summary>
        public void PassengerSelected(VMPeople pilot)
        {
            SelectedPassengersCount = Passengers.Count(a => a.IsSelected);
        }
        public void AttendantSelected(VMPeople pilot)
        {
            SelectedAttendantsCount = Attendants.Count(a => a.IsSelected);
            UpdatePassengers();
        }

        /// <summary>
        /// The requirement follows the passenger total that VMAircraftWeights derived in the last
        /// ComputeWeights, so this must run after that call.
        /// </summary>
        public void ComputeNeededAttendants()
        {
            NeededAttendants = SharedFlightBusiness.GetNeededCrew(VMAircraftWeights.NumberPAXs);
        }

        /// <summary>
        /// Editing the offset is allowed when the user turned off time synchronization for routes.
        /// It is also allowed when no selected visible row is tied to a regular route flight and,
        /// if the freelance schedule option is on, no freelance route flight is active. With the
        /// option off, freelance route flights never lock the offset.
        /// </summary>
        public void ComputeEnableUTCOffset()
        {
            if (LocalConf.Current.DisableTimeSynchronizationForRoutes
                                || (Charters.Where(c => c.IsSelected).All(c => !c.Charter.RegularRouteFlightId.HasValue)
                                    && Cargos.Where(c => c.IsSelected).All(c => !c.Cargo.RegularRouteFlightId.HasValue)
                                        && (UseFreelanceRouteSchedule ? FreelanceRouteFlight == null : true)))
            {
                EnableUTCOffset = true;
            }
            else
            {
                EnableUTCOffset = false;
            }
        }

        /// <summary>
        /// Anyone chosen as pilot, copilot or attendant is unchecked and made unavailable in the
        /// passenger list, and everyone else has availability recomputed. Unchecking a passenger
        /// here fires PassengerSelected, which keeps the count right.
        /// </summary>
        private void UpdatePassengers()
        {
            var selected = new List<Guid>();
            if (SelectedPilot != null)
            {
                selected.Add(SelectedPilot.Id);
            }
            if (SelectedCopilot != null)
            {
                selected.Add(SelectedCopilot.Id);
            }
            selected.AddRange(Attendants.Where(a => a.IsSelected).Select(a => a.Id));
            foreach (var passenger in Passengers)
            {
                if (selected.Contains(passenger.Id))
                {
                    passenger.IsSelected = false;
                    passenger.IsAvailable = false;
                }
                else
                {
                    passenger.ComputeIsAvailable();
                }
            }
        }

        /// <summary>
        /// When pilot and copilot are the same person, these reassign the seat that was not just
        /// changed to the first available other person, or to null when no one is left.
        /// </summary>
        private void UpdateSelectedPilot()
        {
            if (SelectedPilot != null && SelectedCopilot != null && SelectedPilot.Id == SelectedCopilot.Id)
            {
                SelectedPilot = Pilots.FirstOrDefault(c => c.IsAvailable && c.Id != SelectedCopilot.Id);
            }
        }

        private void UpdateSelectedCopilot()
        {
            if (SelectedPilot != null && SelectedCopilot != null && SelectedCopilot.Id == SelectedPilot.Id)
            {
                SelectedCopilot = Copilots.FirstOrDefault(c => c.IsAvailable && c.Id != SelectedPilot.Id);
            }
        }

        /// <summary>
        /// The weights are valid when the payload is at or under its maximum, the gross weight is
        /// strictly under its maximum and the seat configuration fits. Validation is offered only
        /// when the weights are valid, something changed and the fuel purchase is possible.
        /// </summary>
        private void ComputeCanValidateFuelAndPayload()
        {
            WeightsIsValid = VMAircraftWeights.WeightPayload <= VMAircraftWeights.WeightMaxPayload
                && VMAircraftWeights.WeightGrossWeight < VMAircraftWeights.WeightMaxGrossWeight
                && VMAircraftWeights.SeatsConfigurationIsValid;
            CanValidateFuelAndPayload = WeightsIsValid && WeightsChanged && FuelBuyIsValid;
        }

        /// <summary>
        /// Combined fuel, charter and cargo weight at the last Load or validation request;
        /// ComputeWeightsChanged compares against it.
        /// </summary>
        private double _loadedWeightFuelAndPayload;
        /// <summary>
        /// Sends the fuel change and the payload manifests to the server as apron agents from a
        /// Task, with a loader shown meanwhile. The baseline weight is updated before the call,
        /// even if the server rejects it. On success the local objects are updated to match, which
        /// clears the change flags.
        /// </summary>
        private void ValidateFuelAndPayload()
        {
            if (!CanValidateFuelAndPayload) return;
            VMNavigation.Instance.SetShowLoader("Transferring work order to apron agents...");
            _loadedWeightFuelAndPayload = VMAircraftWeights.WeightFuel + VMAircraftWeights.WeightCharters + VMAircraftWeights.WeightCargos;
            Task.Run(() =>
            {
                try
                {
                    List<AddAircraftAgentParams> agents = new List<AddAircraftAgentParams>();
                    // Fuel work is requested only for a change of at least 0.01 gal in either
                    // direction. Cargo and passenger agents are always included, even with empty
                    // manifests.
                    if (Math.Abs(DeltaFuel) >= 0.01)
                    {
                        agents.Add(CreateFuelAgent());
                    }
                    agents.AddRange(CreateCargoAndChartersAgents());
                    agents = agents.Where(a => a != null).ToList();
                    var result = GlobalData.Instance.SoapClient.LaunchAircraftAgents(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Id, agents);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (result.IsOk)
                        {
                            UpdateLocalCargosChartersAndFuel();
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, result.Message);
                        }
                    });
                    VMNavigation.Instance.SetHideLoader();
                }
                catch (Exception ex)
                {
                    VMNavigation.Instance.SetHideLoader();
                    ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(Application.Current.MainWindow, ex.Message));
                }
            });
        }

        /// <summary>
        /// Fuel work at the current airport, requested for the player's own person. DeltaFuelGal
        /// keeps the sign of DeltaFuel, and FBOId is null when no station is selected.
        /// </summary>
        private AddAircraftAgentParams CreateFuelAgent()
        {
            return new AddAircraftAgentParams()
            {
                Type = AircraftAgentType.FuelLoading,
                AircraftId = Aircraft.Id,
                AirportId = Aircraft.CurrentAirportId.Value,
                PeopleId = GlobalData.Instance.People.Id,
                FBOId = SelectedFBO?.FBO?.Id,
                DeltaFuelGal = DeltaFuel,
                CompanyId = GlobalData.Instance.CurrentCompany.Id
            };
        }

        /// <summary>
        /// Makes one manifest line for each selected visible cargo (with its slider weight) and
        /// each selected charter (with its passenger count). The lines are split between one cargo
        /// loading agent and one passenger loading agent. Payloads that are not selected do not
        /// appear.
        /// </summary>
        private List<AddAircraftAgentParams> CreateCargoAndChartersAgents()
        {
            var agents = new List<AddAircraftAgentParams>();
            var manifest = new List<OnBoardManifest>();
            foreach (var cargo in Cargos)
            {
                if (cargo.IsSelected)
                {
                    manifest.Add(new OnBoardManifest()
                    {
                        CargoID = cargo.Cargo.Id,
                        CharterID = null,
                        Weight = cargo.Weight
                    });
                }
            }
            foreach (var charter in Charters)
            {
                if (charter.IsSelected)
                {
                    manifest.Add(new OnBoardManifest()
                    {
                        CharterID = charter.Charter.Id,
                        CargoID = null,
                        PassengersNumber = charter.NbPassengers
                    });
                }
            }
            var cargos = manifest.Where(m => m.CargoID.HasValue).ToList();
            agents.Add(new AddAircraftAgentParams()
            {
                Type = AircraftAgentType.CargoLoading,
                AircraftId = Aircraft.Id,
                AirportId = Aircraft.CurrentAirportId.Value,
                PeopleId = GlobalData.Instance.People.Id,
                CompanyId = GlobalData.Instance.CurrentCompany.Id,
                Manifest = cargos
            });
            var charters = manifest.Where(m => m.CharterID.HasValue).ToList();
            agents.Add(new AddAircraftAgentParams()
            {
                Type = AircraftAgentType.PAXLoading,
                AircraftId = Aircraft.Id,
                AirportId = Aircraft.CurrentAirportId.Value,
                PeopleId = GlobalData.Instance.People.Id,
                CompanyId = GlobalData.Instance.CurrentCompany.Id,
                Manifest = charters
            });
            return agents;
        }

        /// <summary>
        /// Asks the server to refuel this aircraft from a fuel container and shows its message. On
        /// success it opens the prepare screen for the aircraft again, so all values are reloaded.
        /// </summary>
        private void RefuelWithFuelContainer()
        {
            Async.Run(() =>
            {
                var result = GlobalData.Instance.SoapClient.UseFuelContainer(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Id);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, result.Message);
                    if (result.IsOk)
                    {
                        Navigation.NavigateToAircraftPrepare(Aircraft.Id, true);
                    }
                });
            }, message: "Gathering data, please wait...");
        }
        /// <summary>
        /// Builds the pilot, passenger, attendant and copilot rows from the employees at the
        /// aircraft's airport, each list sorted by pseudo, and applies any preselected crew.
        /// Freelance aircraft get no lists. Pilots are those without a UserID, plus the person that
        /// has a UserID placed first when at this airport. Copilots are any pilots here and are
        /// listed only for types that need one.
        /// </summary>
        private void SetupPeopleLists()
        {
            if (Aircraft.IsFreelanceAircraft)
            {
                return;
            }
            var employees = GlobalData.Instance.LoadEmployeesInUIThread();
            var pilots = employees.OrderBy(e => e.WSPeople.People.Pseudo).Where(pvm => pvm.People.UserID == null && pvm.WSPeople.People.CurrentAirportId == _aircraft.CurrentAirportId && pvm.WSPeople.People.Category == PeopleCategory.Pilot).Select(c => new VMPeople(this, c, false)).ToList();
            var userPeopleVM = employees.FirstOrDefault(e => e.People.UserID.HasValue);
            if (userPeopleVM != null)
            {
                if (userPeopleVM.People.CurrentAirportId == Airport.Id)
                {
                    pilots.Insert(0, new VMPeople(this, userPeopleVM, false));
                }
            }
            // Every employee at this airport can ride as a passenger, whatever their category.
            // These rows are passenger rows, so they need no class certification.
            var passengers = employees.OrderBy(e => e.WSPeople.People.Pseudo).Where(pvm => pvm.WSPeople.People.CurrentAirportId == _aircraft.CurrentAirportId).Select(c => new VMPeople(this, c, true)).ToList();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Pilots.Clear();
                Pilots.AddRange(pilots);
                Passengers.Clear();
                Passengers.AddRange(passengers);
                // A preselected pilot is used only if available; otherwise the first available
                // pilot is chosen.
                if (_selectedCrew != null)
                {
                    var selectedPilotCrew = _selectedCrew.FirstOrDefault(c => c.Role == FlightCrewRole.Pilot);
                    if (selectedPilotCrew != null)
                    {
                        SelectedPilot = Pilots.FirstOrDefault(p => p.IsAvailable && p.Id == selectedPilotCrew.PeopleId);
                    }
                }
                if (SelectedPilot == null)
                {
                    SelectedPilot = Pilots.FirstOrDefault(p => p.IsAvailable);
                }
            });
            var attendants = employees.OrderBy(e => e.WSPeople.People.Pseudo).Where(pvm => pvm.WSPeople.People.CurrentAirportId == _aircraft.CurrentAirportId && pvm.WSPeople.People.Category == PeopleCategory.CabinCrew).Select(c => new VMPeople(this, c, false)).ToList();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Attendants.Clear();
                Attendants.AddRange(attendants);
                if (_selectedCrew != null)
                {
                    foreach (var attendant in _selectedCrew.Where(c => c.Role == FlightCrewRole.FlightAttendant))
                    {
                        var vm = Attendants.FirstOrDefault(a => a.Id == attendant.PeopleId);
                        if (vm != null && vm.IsAvailable)
                        {
                            vm.IsSelected = true;
                        }
                    }
                }
            });
            if (Aircraft.AircraftType.needsCopilot)
            {
                // Copilots use the same preselection rule, and the default copilot avoids the
                // selected pilot when there is one.
                var copilots = employees.OrderBy(e => e.WSPeople.People.Pseudo).Where(pvm => pvm.WSPeople.People.CurrentAirportId == _aircraft.CurrentAirportId && pvm.WSPeople.People.Category == PeopleCategory.Pilot).Select(c => new VMPeople(this, c, false)).ToList();
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    Copilots.Clear();
                    Copilots.AddRange(copilots);
                    if (_selectedCrew != null)
                    {
                        var selectedCoPilotCrew = _selectedCrew.FirstOrDefault(c => c.Role == FlightCrewRole.Copilot);
                        if (selectedCoPilotCrew != null)
                        {
                            SelectedCopilot = Copilots.FirstOrDefault(p => p.IsAvailable && p.Id == selectedCoPilotCrew.PeopleId);
                        }
                    }
                    if (SelectedCopilot == null)
                    {
                        if (SelectedPilot == null)
                        {
                            SelectedCopilot = Copilots.FirstOrDefault(p => p.IsAvailable);
                        }
                        else
                        {
                            SelectedCopilot = Copilots.FirstOrDefault(p => p.IsAvailable && p.Id != SelectedPilot.Id);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Called when a race or rescue cargo is chosen: every other cargo and every charter is
        /// unchecked. DisablePropChanged is raised around each change. It only suppresses the
        /// glider grouping, so each uncheck still recomputes weights and route.
        /// </summary>
        public void UnselectAllOther(VMPrepareCargo raceCargo)
        {
            foreach (VMPrepareCargo cargo in Cargos)
            {
                cargo.DisablePropChanged = true;
                if (cargo != raceCargo)
                {
                    cargo.IsSelected = false;
                }
                cargo.DisablePropChanged = false;
            }
            foreach (VMPrepareCharter charter in Charters)
            {
                charter.DisablePropChanged = true;
                charter.IsSelected = false;
                charter.DisablePropChanged = false;
            }
        }

        /// <summary>
        /// Unchecks every visible race or rescue cargo, so these stay apart from ordinary payloads.
        /// </summary>
        public void UnselectAllRacesAndRescues()
        {
            foreach (VMPrepareCargo cargo in Cargos)
            {
                if (!cargo.Cargo.RaceId.HasValue && !cargo.Cargo.IncidentId.HasValue) continue;
                cargo.DisablePropChanged = true;
                cargo.IsSelected = false;
                cargo.DisablePropChanged = false;
            }
        }

        /// <summary>
        /// Sets every visible payload of the given glider mission to isSelected and unchecks all
        /// the others, so glider payloads move together and alone. DisablePropChanged keeps each
        /// changed row from starting this grouping again.
        /// </summary>
        public void SelectGliderPayloads(Guid gliderMissionInfoId, bool isSelected)
        {
            foreach (VMPrepareCargo cargo in Cargos)
            {
                cargo.DisablePropChanged = true;
                if (cargo.Mission?.GliderMissionInfoId == gliderMissionInfoId)
                {
                    cargo.IsSelected = isSelected;
                }
                else
                {
                    cargo.IsSelected = false;
                }
                cargo.DisablePropChanged = false;
            }
            foreach (VMPrepareCharter charter in Charters)
            {
                charter.DisablePropChanged = true;
                if (charter.Mission?.GliderMissionInfoId == gliderMissionInfoId)
                {
                    charter.IsSelected = isSelected;
                }
                else
                {
                    charter.IsSelected = false;
                }
                charter.DisablePropChanged = false;
            }
        }

        /// <summary>
        /// Station row: works out whether the station can supply this aircraft's fuel and at what
        /// price per gallon. Stations of the current company, or of the VA when the VA owns or
        /// rents the aircraft, only need stock. Other stations must also allow selling. Any
        /// aircraft not using 100LL is matched against jet fuel.
        /// </summary>
        public class VMFBO : BaseViewModel
        {
            private Aircraft _aircraft;
            public FBO FBO { get; set; }

            public string FuelForMyAircraftQuantityDisplay { get; set; }
            public bool HasFuelForMyAircraft { get; set; }
            public decimal FuelPricePerGalForMyAircraft { get; set; }

            public VMFBO(FBO fbo, Aircraft aircraft)
            {
                _aircraft = aircraft;
                FBO = fbo;
                HasFuelForMyAircraft = false;
                bool vaHasRentedAircraft = false;
                if (GlobalData.Instance.CurrentVA != null)
                {
                    vaHasRentedAircraft = (aircraft.RentCompanyId == GlobalData.Instance.CurrentVA.Id) || (aircraft.RentCompanyId == null && aircraft.CompanyId == GlobalData.Instance.CurrentVA.Id);
                }
                if (fbo.CompanyId == GlobalData.Instance.CurrentCompany.Id || (GlobalData.Instance.CurrentVA != null && vaHasRentedAircraft && fbo.CompanyId == GlobalData.Instance.CurrentVA.Id))
                {
                    HasFuelForMyAircraft = aircraft.AircraftType.fuelType == FuelType.Fuel100LL && fbo.Fuel100LLQuantity > 0 || aircraft.AircraftType.fuelType != FuelType.Fuel100LL && fbo.FuelJetQuantity > 0;
                }
                else
                {
                    HasFuelForMyAircraft = aircraft.AircraftType.fuelType == FuelType.Fuel100LL && fbo.AllowFuel100LLSelling && fbo.Fuel100LLQuantity > 0 || aircraft.AircraftType.fuelType != FuelType.Fuel100LL && fbo.AllowFuelJetSelling && fbo.FuelJetQuantity > 0;
                }
                // The price is set even when no fuel is available, while the quantity text is only
                // filled when fuel is.
                FuelPricePerGalForMyAircraft = aircraft.AircraftType.fuelType == FuelType.Fuel100LL ? fbo.Fuel100LLSellPrice : fbo.FuelJetSellPrice;
                if (HasFuelForMyAircraft)
                {
                    double quantity = aircraft.AircraftType.fuelType == FuelType.Fuel100LL ? fbo.Fuel100LLQuantity : fbo.FuelJetQuantity;
                    // For example: "1,200gal @ 5.50Cr/gal".
                    FuelForMyAircraftQuantityDisplay = string.Format("{0:N0}gal @ {1:N2}Cr/gal", quantity, FuelPricePerGalForMyAircraft);
                }
            }
        }

        /// <summary>
        /// Cargo row. The constructor works out its mission, display texts, distance and heading,
        /// whether it has arrived, whether it starts selected and whether it may be selected at
        /// all. Selection and weight changes are sent on to the main view model.
        /// </summary>
        public class VMPrepareCargo : BaseViewModel
        {
            private Cargo _cargo;
            public Cargo Cargo { get => _cargo; set { _cargo = value; OnPropertyChanged("Cargo"); } }

            private Mission _mission;
            public Mission Mission { get => _mission; set { _mission = value; OnPropertyChanged("Mission"); } }

            private string _destinationDescription;
            public string DestinationDescription { get => _destinationDescription; set { _destinationDescription = value; OnPropertyChanged("DestinationDescription"); } }

            private double _heading;
            public double Heading { get => _heading; set { _heading = value; OnPropertyChanged("Heading"); } }

            private double _distance;
            public double Distance { get => _distance; set { _distance = value; OnPropertyChanged("Distance"); } }

            private string _distanceHeadingDisplay;
            public string DistanceHeadingDisplay { get => _distanceHeadingDisplay; set { _distanceHeadingDisplay = value; OnPropertyChanged("DistanceHeadingDisplay"); } }

            public string DistanceHeadingDisplayColor { get; set; }
            public string Description { get; set; }

            public bool IsSliderEnabled { get; set; }

            public string Tooltip { get; set; }
            public bool IsEnabled { get; set; }

            private bool _isSelected;
            public bool IsSelected { get => _isSelected; set { _isSelected = value; OnPropertyChanged("IsSelected"); } }

            private int _weight;
            public int Weight { get => _weight; set { _weight = value; OnPropertyChanged("Weight"); } }
            private int _merchandiseQuantity;
            public int MerchandiseQuantity { get => _merchandiseQuantity; set { _merchandiseQuantity = value; OnPropertyChanged("MerchandiseQuantity"); } }

            public int MaxWeight { get; set; }

            public bool DisplaySimilarJobsButton { get; set; }



            /// <summary>
            /// Computed on every read from the mission expiry and the current UTC time.
            /// </summary>
            public string RemainingTimeDisplay
            {
                get
                {
                    if (_mission?.ExpirationDate != null)
                    {
                        return "Expiration: " + Helper.ToReadableString(_mission.ExpirationDate.Value - DateTime.UtcNow);
                    }
                    return "Never expires";
                }
            }
            public string AvailableTimeDisplay { get; set; }
            public bool CanDisplayPOIs { get; set; }

            public string ContainsATimeConstrainedImageSource { get; set; }

            public string VABackgroundColor { get; set; }
            public string VAAircraftBackgroundColor { get; set; }

            public string RemaintingTimeColor { get; set; }

            /// <summary>
            /// The main view model's bulk selection methods set this; in this class it is read only
            /// by the glider branch of OnPropertyChanged.
            /// </summary>
            public bool DisablePropChanged { get; set; }

            public string RescueCoordinates { get; set; }
            public BaseCommand DisplayPOIsCommand { get; set; }
            public BaseCommand GoToPendingJobsCommand { get; set; }
            public BaseCommand FindSimilarJobsCommand { get; set; }

            private VMAircraftPrepare2 _mainVM;
            public VMPrepareCargo(VMAircraftPrepare2 vm, Cargo cargo, List<Mission> missions)
            {
                _mainVM = vm;
                Cargo = cargo;
                GoToPendingJobsCommand = new BaseCommand(GoToPendingJobs);
                FindSimilarJobsCommand = new BaseCommand(FindSimilarJobs);
                DisplayPOIsCommand = new BaseCommand(() => Navigation.NavigateToPOIsWindow(null, cargo));
                ContainsATimeConstrainedImageSource = "/Views/Images/empty.png";
                Description = cargo.Description;
                if (cargo.Condition != null)
                {
                    Description += string.Format(" ({0:P0})", cargo.Condition);
                }
                AvailableTimeDisplay = VMMissionLeg.GetAvailableTimeDisplay(cargo.CargoAvailableTime);
                VABackgroundColor = VABusiness.GetColor(cargo.CompanyId);
                if (cargo.Merchandise != null)
                {
                    this.MerchandiseQuantity = cargo.Merchandise.Quantity;
                }
                if (cargo.CurrentAircraft?.RentCompanyId != null)
                {
                    VAAircraftBackgroundColor = VABusiness.GetColor(cargo.CurrentAircraft.RentCompanyId);
                }
                else if (cargo.CurrentAircraft?.CompanyId != null)
                {
                    VAAircraftBackgroundColor = VABusiness.GetColor(cargo.CurrentAircraft.CompanyId);
                }
                else
                {
                    VAAircraftBackgroundColor = "Transparent";
                }
                if (cargo.MissionId != null)
                {
                    Mission = missions.FirstOrDefault(m => m.Id == cargo.MissionId);
                }
                // The slider starts at the full cargo weight, which is also its maximum. It is
                // disabled for a weight of 1 or less and for race, rescue, glider, world event and
                // freelance payloads.
                Weight = (int)cargo.Weight;
                MaxWeight = Weight;
                IsSliderEnabled = Weight > 1 && Cargo.IncidentId == null && Cargo.RaceId == null && Mission?.GliderMissionInfoId == null && Mission?.WorldEventId == null && Mission?.FreelanceRouteFlightId == null && Mission?.Category != MissionCategory.Freelance;
                int distance = 0;
                int dir = 0;
                Airport departureAirport;
                // Cargo on board an aircraft has no airport of its own, so distance is measured
                // from the aircraft's airport.
                if (cargo.CurrentAirportId == null)//On board
                {
                    departureAirport = cargo.CurrentAircraft.CurrentAirport;
                }
                else
                {
                    departureAirport = cargo.CurrentAirport;
                }
                // isLocal means the cargo has arrived. A POI job has arrived when every POI is
                // validated and the cargo is at its destination. Plain cargo has arrived when it
                // is at its destination and has been unloaded there. Races, rescues and glider
                // missions never count as arrived.
                bool isLocal = false;
                if (cargo.CharterPOIMappings != null && cargo.CharterPOIMappings.Count > 0)
                {
                    isLocal = cargo.CharterPOIMappings.All(p => p.POIValidated && cargo.CurrentAirportId == cargo.DestinationAirportId);
                    CanDisplayPOIs = true;
                }
                else if (cargo.RaceId != null)
                {
                }
                else if (cargo.IncidentId != null)
                {
                    isLocal = false;
                    CanDisplayPOIs = false;
                }
                else if (Mission?.GliderMissionInfoId != null)
                {
                    isLocal = false;
                    CanDisplayPOIs = false;
                }
                else if (cargo.DestinationAirportId.HasValue && cargo.CurrentAirportId == cargo.DestinationAirportId && cargo.LastUnloadDate.HasValue)
                {
                    isLocal = true;
                }
                // Preselects rows already on this aircraft. On a freelance aircraft it also
                // preselects its own mission's payloads that have neither arrived nor are on the
                // road.
                if (Cargo.CurrentAircraftId == vm.Aircraft.Id || (vm.Aircraft.IsFreelanceAircraft && Mission != null && Mission.FreelanceAircraftId == vm.Aircraft.Id && !isLocal && !cargo.RoadTransportArrivalDate.HasValue))
                {
                    IsSelected = true;
                }
                if (cargo.DestinationAirportId != null)
                {
                    // ComputeDistanceHeading fills distance and dir by ref. With no destination
                    // both stay 0, and the distance text below is empty.
                    Formulae.ComputeDistanceHeading(departureAirport.Latitude, departureAirport.Longitude, cargo.DestinationAirport.Latitude, cargo.DestinationAirport.Longitude, ref distance, ref dir);
                }
                var cargoAirportId = cargo.CurrentAirportId;
                if (cargo.CurrentAircraft != null)
                {
                    cargoAirportId = cargo.CurrentAircraft.CurrentAirportId;
                }
                // Similar jobs are offered only when the cargo's location and destination are both
                // known and differ.
                DisplaySimilarJobsButton = cargo.DestinationAirportId != null && cargoAirportId != null && cargoAirportId != cargo.DestinationAirportId;
                Distance = distance;
                Heading = dir;
                if (isLocal)
                {
                    DistanceHeadingDisplay = "Arrived";
                    DistanceHeadingDisplayColor = "#08a045";
                }
                else
                {
                    if (distance == 0)
                    {
                        DistanceHeadingDisplay = string.Format("", distance, dir);
                    }
                    else
                    {
                        DistanceHeadingDisplay = string.Format("{0}NM/{1:N0}°", distance, dir);
                    }
                    DistanceHeadingDisplayColor = "Transparent";
                }
                if (cargo.DestinationAirportId != null)
                {
                    DestinationDescription = Helper.ToTitleCase(cargo.DestinationAirport.Name) + ", Size " + cargo.DestinationAirport.Size;
                }
                // The first rule that applies decides IsEnabled. The order is: arrived, on the
                // road, assigned to another VA member, outsourced, not yet available, the two VA
                // loading restrictions, aircraft type not allowed, freelance aircraft limited to
                // its own job, and freelance payload limited to its own aircraft. If none applies,
                // the row is enabled.
                if (isLocal)
                {
                    IsEnabled = false;
                }
                else if (cargo.RoadTransportArrivalDate != null)
                {
                    IsEnabled = false;
                    Tooltip = String.Format("This cargo is on the road to its destination, arriving at {0:d} {0:HH:mm} UTC", cargo.RoadTransportArrivalDate.Value);
                }
                else if (cargo.AssignedToVAMemberId != null && cargo.AssignedToVAMemberId != GlobalData.Instance.CurrentVAMember?.Id && (cargo.AssignedWorkId == null || (cargo.AssignedWorkId != null && cargo.AssignedWork.AssignedToCompanyId != GlobalData.Instance.CurrentCompany.Id)))
                {
                    IsEnabled = false;
                    Tooltip = "This cargo is assigned to company " + cargo.AssignedToVAMember.Company.AirlineCode;
                }
                else if (cargo.AssignedWorkId != null && (cargo.AssignedWork.AssignedToCompanyId != GlobalData.Instance.CurrentCompany.Id && cargo.AssignedWork.AssignedToCompanyId != GlobalData.Instance.CurrentVA?.Id))
                {
                    IsEnabled = false;
                    Tooltip = "You have outsourced this cargo";
                }
                else
                {
                    if (cargo.CargoAvailableTime != null)
                    {
                        ContainsATimeConstrainedImageSource = VMMissionLeg.GetAvailableTimeImageSource(cargo.CargoAvailableTime);
                        // Cargo with an available time becomes selectable once that time is in the
                        // past, in UTC.
                        IsEnabled = cargo.CargoAvailableTime.Value < DateTime.UtcNow;
                        if (!IsEnabled)
                        {
                            Tooltip = String.Format("This cargo will be available at {0:d} {0:HH:mm}", cargo.CargoAvailableTime.Value);
                        }
                    }
                    else
                    {
                        if (GlobalData.Instance.CurrentVA != null
                            && GlobalData.Instance.CurrentVAMember.VARole.RestrictLoadingNonVAJobsIntoVAAircraft
                            && (_mainVM.Aircraft.CompanyId == GlobalData.Instance.CurrentVA.Id
                            || _mainVM.Aircraft.RentCompanyId == GlobalData.Instance.CurrentVA.Id)
                            && (_mainVM.Aircraft.RentCompanyId != CurrentCompany.Id && cargo.CompanyId != GlobalData.Instance.CurrentVA.Id
                            && (cargo.AssignedWork == null || (cargo.AssignedWork != null && cargo.AssignedWork.AssignedToCompanyId != GlobalData.Instance.CurrentVA.Id))))
                        {
                            IsEnabled = false;
                            Tooltip = "You cannot load your cargo into an Aircraft owned by your VA.";
                        }
                        else if (GlobalData.Instance.CurrentVA != null
                            && GlobalData.Instance.CurrentVAMember.VARole.RestrictLoadingVAJobsIntoNonVAAircraft
                            && (_mainVM.Aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id
                            || _mainVM.Aircraft.RentCompanyId == GlobalData.Instance.CurrentCompany.Id)
                            && cargo.CompanyId == GlobalData.Instance.CurrentVA.Id
                            && (cargo.AssignedWork == null || (cargo.AssignedWork != null && cargo.AssignedWork.AssignedToCompanyId == GlobalData.Instance.CurrentVA.Id)))
                        {
                            IsEnabled = false;
                            Tooltip = "You cannot load a VA cargo into one of your Aircraft.";
                        }
                        else if (!SharedFlightBusiness.CheckAllowedAircraft(Cargo.AllowedAircraft, _mainVM.Aircraft.AircraftType.AircraftClass.ShortName, _mainVM.Aircraft.AircraftType.IsFighter, _mainVM.Aircraft.AircraftType.emptyWeight))
                        {
                            IsEnabled = false;
                            Tooltip = SharedFlightBusiness.ComputeDisallowedString(Cargo.AllowedAircraft, _mainVM.Aircraft.AircraftType.AircraftClass.ShortName, _mainVM.Aircraft.AircraftType.IsFighter, _mainVM.Aircraft.AircraftType.emptyWeight);
                        }
                        else if (_mainVM.Aircraft.IsFreelanceAircraft && (Mission == null || Mission.FreelanceAircraftId != _mainVM.Aircraft.Id))
                        {
                            IsEnabled = false;
                            Tooltip = "This aircraft can only load the payloads of its related Freelance Job";
                        }
                        else if (!_mainVM.Aircraft.IsFreelanceAircraft && Cargo.CurrentAircraftId != _mainVM.Aircraft.Id && Mission?.FreelanceAircraftId != null && (Mission.Category == MissionCategory.Freelance || Mission.WorldEventId != null))
                        {
                            IsEnabled = false;
                            Tooltip = "This payload can only be loaded in the aircraft provided for its Freelance Job";
                        }
                        else
                        {
                            IsEnabled = true;
                            Tooltip = null;
                        }
                    }
                }
                RemaintingTimeColor = Helper.RemaintingTimeColor(Mission?.ExpirationDate, false);
                if (cargo.Incident != null)
                {
                    var incident = cargo.Incident;
                    RescueCoordinates = string.Format("{0:N4};{1:N4}", incident.Latitude, incident.Longitude);
                }
            }

            /// <summary>
            /// A selection change recomputes weights, the UTC offset lock and the current route.
            /// Selecting a race or rescue cargo clears all other selections and makes its
            /// destination the flight destination. Selecting any other cargo clears race and rescue
            /// selections. An empty destination is prefilled from the cargo when that option is on,
            /// and glider payloads follow as a group.
            /// </summary>
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);
                if (propertyName == "IsSelected")
                {
                    _mainVM.ComputeWeights();
                    _mainVM.ComputeEnableUTCOffset();
                    _mainVM.ComputeCurrentRouteFlight();
                    if (Cargo.Incident != null)
                    {
                        _mainVM.ComputeWeights();
                    }
                    if (IsSelected && (Cargo.RaceId != null || Cargo.IncidentId != null))
                    {
                        _mainVM.UnselectAllOther(this);
                        _mainVM.DestinationAirport = LocalAirportsCache.Instance.GetAirport(_cargo.DestinationAirportId);
                    }
                    else if (IsSelected && (Cargo.RaceId == null || Cargo.IncidentId == null))
                    {
                        _mainVM.UnselectAllRacesAndRescues();
                    }
                    if (IsSelected && _mainVM.DestinationAirport == null)
                    {
                        if (_cargo.DestinationAirportId != null && LocalConf.Current.EnableDestinationPrefill)
                        {
                            _mainVM.DestinationAirport = LocalAirportsCache.Instance.GetAirport(_cargo.DestinationAirportId);
                        }
                    }
                    if (Mission?.GliderMissionInfoId != null && !DisablePropChanged)
                    {
                        _mainVM.SelectGliderPayloads(Mission.GliderMissionInfoId.Value, IsSelected);
                    }
                }
                else if (propertyName == "Weight")
                {
                    _mainVM.ComputeWeights();
                    if (Cargo.Incident != null)
                    {
                        _mainVM.ComputeWeights();
                    }
                }
                else if (propertyName == "MerchandiseQuantity")
                {
                    // Weight = quantity × weight per unit, so 10 units of 25 give 250. Setting
                    // Weight then runs the Weight branch and the weight totals.
                    this.Weight = this.MerchandiseQuantity * this.Cargo.Merchandise.MerchandiseType.WeightPerUnit;
                }
            }

            /// <summary>
            /// Takes the cargo's airport, or else the airport of the aircraft carrying it, as the
            /// origin. Nothing happens if the origin or the destination is unknown.
            /// </summary>
            private void FindSimilarJobs()
            {
                var currentAirportId = Cargo.CurrentAirportId;
                if (currentAirportId == null)
                {
                    currentAirportId = Cargo.CurrentAircraft?.CurrentAirportId;
                }
                if (currentAirportId != null)
                {
                    if (Cargo.DestinationAirportId != null)
                    {
                        Navigation.NavigateToSimilarMissions(currentAirportId.Value, Cargo.DestinationAirportId.Value);
                    }
                }
            }

            private void GoToPendingJobs()
            {
                Navigation.NavigateToMyMissions(_cargo.MissionId);
            }
        }

        /// <summary>
        /// Charter row with the same structure as the cargo row, but with a passenger count instead
        /// of a weight, a short label for the minimum seat class, and no race branch.
        /// </summary>
        public class VMPrepareCharter : BaseViewModel
        {
            private Charter _charter;
            public Charter Charter { get => _charter; set { _charter = value; OnPropertyChanged("Charter"); } }

            private Mission _mission;
            public Mission Mission { get => _mission; set { _mission = value; OnPropertyChanged("Mission"); } }

            private double _heading;
            public double Heading { get => _heading; set { _heading = value; OnPropertyChanged("Heading"); } }

            private double _distance;
            public double Distance { get => _distance; set { _distance = value; OnPropertyChanged("Distance"); } }


            private string _destinationDescription;
            public string DestinationDescription { get => _destinationDescription; set { _destinationDescription = value; OnPropertyChanged("DestinationDescription"); } }

            public string RemainingTimeDisplay { get; set; }
            public bool CanDisplayPOIs { get; set; }

            private string _distanceHeadingDisplay;
            public string DistanceHeadingDisplay
            {
                get => _distanceHeadingDisplay;
                set
                {
                    _distanceHeadingDisplay = value; OnPropertyChanged("DistanceHeadingDisplay");
                }
            }

            public string Tooltip { get; set; }
            public bool IsEnabled { get; set; }

            public string Description { get; set; }

            public string AvailableTimeDisplay { get; set; }

            public bool IsSliderEnabled { get; set; }

            public string ContainsATimeConstrainedImageSource { get; set; }

            public string VABackgroundColor { get; set; }
            public string VAAircraftBackgroundColor { get; set; }

            public string RemaintingTimeColor { get; set; }

            public string NeededSeatConf { get; set; }


            public string DistanceHeadingDisplayColor { get; set; }

            public bool DisplaySimilarJobsButton { get; set; }

            private bool _isSelected;
            public bool IsSelected { get => _isSelected; set { _isSelected = value; OnPropertyChanged("IsSelected"); } }

            private int _nbPassengers;
            public int NbPassengers { get => _nbPassengers; set { _nbPassengers = value; OnPropertyChanged("NbPassengers"); } }

            public bool DisablePropChanged { get; set; }

            public BaseCommand DisplayPOIsCommand { get; set; }
            public BaseCommand GoToPendingJobsCommand { get; set; }
            public BaseCommand FindSimilarJobsCommand { get; set; }

            private VMAircraftPrepare2 _mainVM;
            public VMPrepareCharter(VMAircraftPrepare2 vm, Charter charter, List<Mission> missions)
            {
                _mainVM = vm;
                Charter = charter;
                ContainsATimeConstrainedImageSource = "/Views/Images/empty.png";
                void displayPOIsCommand()
                {
                    Navigation.NavigateToPOIsWindow(charter, null);
                }

                DisplayPOIsCommand = new BaseCommand(displayPOIsCommand);
                GoToPendingJobsCommand = new BaseCommand(GoToPendingJobs);
                FindSimilarJobsCommand = new BaseCommand(FindSimilarJobs);
                var charterAirportId = charter.CurrentAirportId;
                if (charter.CurrentAircraft != null)
                {
                    charterAirportId = charter.CurrentAircraft.CurrentAirportId;
                }
                DisplaySimilarJobsButton = charter.DestinationAirportId != null && charterAirportId != null && charterAirportId != charter.DestinationAirportId;
                // Other seat classes leave the label null.
                if (charter.MinPAXSeatConf == PAXSeatConf.Eco)
                {
                    this.NeededSeatConf = "Eco";
                }
                else if (charter.MinPAXSeatConf == PAXSeatConf.Business)
                {
                    this.NeededSeatConf = "Bus";
                }
                else if (charter.MinPAXSeatConf == PAXSeatConf.First)
                {
                    this.NeededSeatConf = "1st";
                }
                Description = charter.Description;
                if (charter.Condition != null)
                {
                    Description += string.Format(" ({0:P0})", charter.Condition);
                }
                VABackgroundColor = VABusiness.GetColor(charter.CompanyId);
                AvailableTimeDisplay = VMMissionLeg.GetAvailableTimeDisplay(charter.CharterAvailableTime);
                if (charter.CurrentAircraft?.RentCompanyId != null)
                {
                    VAAircraftBackgroundColor = VABusiness.GetColor(charter.CurrentAircraft.RentCompanyId);
                }
                else if (charter.CurrentAircraft?.CompanyId != null)
                {
                    VAAircraftBackgroundColor = VABusiness.GetColor(charter.CurrentAircraft.CompanyId);
                }
                else
                {
                    VAAircraftBackgroundColor = "Transparent";
                }
                if (charter.MissionId != null)
                {
                    Mission = missions.FirstOrDefault(m => m.Id == charter.MissionId);
                }
                NbPassengers = charter.PassengersNumber;
                // The passenger slider needs more than one passenger and is disabled for glider,
                // world event and freelance missions.
                IsSliderEnabled = NbPassengers > 1 && Mission?.GliderMissionInfoId == null && Mission?.WorldEventId == null && Mission?.FreelanceRouteFlightId == null && Mission?.Category != MissionCategory.Freelance;
                int distance = 0;
                int dir = 0;
                Airport departureAirport;
                if (charter.CurrentAirportId == null)//On board
                {
                    departureAirport = charter.CurrentAircraft.CurrentAirport;
                }
                else
                {
                    departureAirport = charter.CurrentAirport;
                }
                // Charters count as arrived by the same rules as cargo; rescues and glider
                // missions never do.
                bool isLocal = false;
                if (charter.CharterPOIMappings != null && charter.CharterPOIMappings.Count > 0)
                {
                    isLocal = charter.CharterPOIMappings.All(p => p.POIValidated && charter.CurrentAirportId == charter.DestinationAirportId);
                    CanDisplayPOIs = true;
                }
                else if (charter.IncidentId != null || Mission?.GliderMissionInfoId != null)
                {
                    isLocal = false;
                    CanDisplayPOIs = false;
                }
                else if (charter.DestinationAirportId != null && charter.CurrentAirportId == charter.DestinationAirportId && charter.LastUnloadDate != null)
                {
                    isLocal = true;
                }
                if (Charter.CurrentAircraftId == vm.Aircraft.Id || (vm.Aircraft.IsFreelanceAircraft && Mission != null && Mission.FreelanceAircraftId == vm.Aircraft.Id && !isLocal && charter.RoadTransportArrivalDate == null))
                {
                    IsSelected = true;
                }
                if (charter.DestinationAirportId != null)
                {
                    Formulae.ComputeDistanceHeading(departureAirport.Latitude, departureAirport.Longitude, charter.DestinationAirport.Latitude, charter.DestinationAirport.Longitude, ref distance, ref dir);
                }
                Distance = distance;
                Heading = dir;
                if (isLocal)
                {
                    DistanceHeadingDisplay = "Arrived";
                    DistanceHeadingDisplayColor = "#08a045";
                }
                else
                {
                    if (distance == 0)
                    {
                        DistanceHeadingDisplay = string.Format("", distance, dir);
                    }
                    else
                    {
                        DistanceHeadingDisplay = string.Format("{0}NM/{1:N0}°", distance, dir);
                    }
                    DistanceHeadingDisplayColor = "Transparent";
                }
                if (charter.DestinationAirportId != null)
                {
                    DestinationDescription = Helper.ToTitleCase(charter.DestinationAirport.Name) + ", Size " + charter.DestinationAirport.Size;
                }
                if (isLocal)
                {
                    IsEnabled = false;
                }
                else if (charter.RoadTransportArrivalDate != null)
                {
                    IsEnabled = false;
                    Tooltip = String.Format("These passengers are on the road to their destination, arriving at {0:d} {0:HH:mm} UTC", charter.RoadTransportArrivalDate.Value);
                }
                else if (charter.AssignedToVAMemberId != null && charter.AssignedToVAMemberId != GlobalData.Instance.CurrentVAMember?.Id && (charter.AssignedWorkId == null || (charter.AssignedWorkId != null && charter.AssignedWork.AssignedToCompanyId != GlobalData.Instance.CurrentCompany.Id)))
                {
                    IsEnabled = false;
                    Tooltip = "This PAX is assigned to company " + charter.AssignedToVAMember.Company.AirlineCode;
                }
                else if (charter.AssignedWorkId != null && (charter.AssignedWork.AssignedToCompanyId != GlobalData.Instance.CurrentCompany.Id && charter.AssignedWork.AssignedToCompanyId != GlobalData.Instance.CurrentVA?.Id))
                {
                    IsEnabled = false;
                    Tooltip = "You have outsourced this PAX";
                }
                else
                {
                    if (charter.CharterAvailableTime != null)
                    {
                        ContainsATimeConstrainedImageSource = VMMissionLeg.GetAvailableTimeImageSource(charter.CharterAvailableTime);
                        IsEnabled = charter.CharterAvailableTime.Value < DateTime.UtcNow;
                        if (!IsEnabled)
                        {
                            Tooltip = String.Format("The passengers will be available at {0:d} {0:HH:mm}", charter.CharterAvailableTime.Value);
                        }
                    }
                    else
                    {
                        // Uses the same rule order and the same VA restriction tests as the cargo
                        // row, with wording for passengers.
                        if (GlobalData.Instance.CurrentVA != null
                            && (_mainVM.Aircraft.CompanyId == GlobalData.Instance.CurrentVA.Id
                            || _mainVM.Aircraft.RentCompanyId == GlobalData.Instance.CurrentVA.Id)
                            && (_mainVM.Aircraft.RentCompanyId != CurrentCompany.Id
                            && GlobalData.Instance.CurrentVAMember.VARole.RestrictLoadingNonVAJobsIntoVAAircraft
                            && charter.CompanyId != GlobalData.Instance.CurrentVA.Id
                            && (charter.AssignedWork == null || (charter.AssignedWork != null && charter.AssignedWork.AssignedToCompanyId != GlobalData.Instance.CurrentVA.Id))))
                        {
                            IsEnabled = false;
                            Tooltip = "You cannot board your PAX into an Aircraft owned by your VA.";
                        }
                        else if (GlobalData.Instance.CurrentVA != null
                            && GlobalData.Instance.CurrentVAMember.VARole.RestrictLoadingVAJobsIntoNonVAAircraft
                            && (_mainVM.Aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id
                            || _mainVM.Aircraft.RentCompanyId == GlobalData.Instance.CurrentCompany.Id)
                            && charter.CompanyId == GlobalData.Instance.CurrentVA.Id
                            && (charter.AssignedWork == null || (charter.AssignedWork != null && charter.AssignedWork.AssignedToCompanyId == GlobalData.Instance.CurrentVA.Id)))
                        {
                            IsEnabled = false;
                            Tooltip = "You cannot load VA PAX into one of your Aircraft.";
                        }
                        else if (!SharedFlightBusiness.CheckAllowedAircraft(Charter.AllowedAircraft, _mainVM.Aircraft.AircraftType.AircraftClass.ShortName, _mainVM.Aircraft.AircraftType.IsFighter, _mainVM.Aircraft.AircraftType.emptyWeight))
                        {
                            IsEnabled = false;
                            Tooltip = SharedFlightBusiness.ComputeDisallowedString(Charter.AllowedAircraft, _mainVM.Aircraft.AircraftType.AircraftClass.ShortName, _mainVM.Aircraft.AircraftType.IsFighter, _mainVM.Aircraft.AircraftType.emptyWeight);
                        }
                        else if (_mainVM.Aircraft.IsFreelanceAircraft && (Mission == null || Mission.FreelanceAircraftId != _mainVM.Aircraft.Id))
                        {
                            IsEnabled = false;
                            Tooltip = "This aircraft can only load the payloads of its related Freelance Job";
                        }
                        else if (!_mainVM.Aircraft.IsFreelanceAircraft && Charter.CurrentAircraftId != _mainVM.Aircraft.Id && Mission?.FreelanceAircraftId != null && (Mission.Category == MissionCategory.Freelance || Mission.WorldEventId != null))
                        {
                            IsEnabled = false;
                            Tooltip = "This payload can only be loaded in the aircraft provided for its Freelance Job";
                        }
                        else
                        {
                            IsEnabled = true;
                            Tooltip = null;
                        }
                    }
                }
                // The remaining-time text is fixed at construction here, not computed on each
                // read.
                if (_mission?.ExpirationDate != null)
                {
                    RemainingTimeDisplay = "Expiration: " + Helper.ToReadableString(_mission.ExpirationDate.Value - DateTime.UtcNow);
                }
                else
                {
                    RemainingTimeDisplay = "Never expires";
                }
                RemaintingTimeColor = Helper.RemaintingTimeColor(_mission?.ExpirationDate, false);
            }

            /// <summary>
            /// A selection or passenger count change updates the weights, then the attendants
            /// needed (which use the passenger total just computed), the UTC offset lock and the
            /// route. Selecting a charter clears race and rescue cargo. Destination prefill and
            /// glider grouping work as for cargo.
            /// </summary>
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);
                if (propertyName == "IsSelected" || propertyName == "NbPassengers")
                {
                    _mainVM.ComputeWeights();
                    _mainVM.ComputeNeededAttendants();
                    _mainVM.ComputeEnableUTCOffset();
                    _mainVM.ComputeCurrentRouteFlight();
                    if (IsSelected)
                    {
                        _mainVM.UnselectAllRacesAndRescues();
                    }
                    if (IsSelected && _mainVM.DestinationAirport == null)
                    {
                        if (_charter.DestinationAirportId != null && LocalConf.Current.EnableDestinationPrefill)
                        {
                            _mainVM.DestinationAirport = LocalAirportsCache.Instance.GetAirport(_charter.DestinationAirportId);
                        }
                    }
                    if (Mission?.GliderMissionInfoId != null && !DisablePropChanged)
                    {
                        _mainVM.SelectGliderPayloads(Mission.GliderMissionInfoId.Value, IsSelected);
                    }
                }
            }

            private void GoToPendingJobs()
            {
                Navigation.NavigateToMyMissions(_charter.MissionId);
            }

            private void FindSimilarJobs()
            {
                var currentAirportId = Charter.CurrentAirportId;
                if (currentAirportId == null)
                {
                    currentAirportId = Charter.CurrentAircraft?.CurrentAirportId;
                }
                if (currentAirportId != null)
                {
                    if (Charter.DestinationAirportId != null)
                    {
                        Navigation.NavigateToSimilarMissions(currentAirportId.Value, Charter.DestinationAirportId.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Row for one employee in a crew or passenger list; the same person can have a row in
        /// several lists. Being available needs Idle or Ready status and, for crew rows, a
        /// certification for the aircraft class, unless the aircraft is a glider.
        /// </summary>
        public class VMPeople : BaseViewModel
        {
            private bool _isSelected;
            public bool IsSelected { get => _isSelected; set { _isSelected = value; OnPropertyChanged("IsSelected"); } }

            public Guid Id { get; set; }

            private PeopleVM _peopleVM;
            public PeopleVM PeopleVM { get => _peopleVM; set { _peopleVM = value; OnPropertyChanged("PeopleVM"); } }

            private bool _isAvailable;
            public bool IsAvailable { get => _isAvailable; set { _isAvailable = value; OnPropertyChanged("IsAvailable"); } }

            public string AvailabilityTooltip { get; set; }
            public string PseudoWithFlightDuty { get; set; }

            private VMAircraftPrepare2 _mainVM;
            private bool _isPassenger;
            public VMPeople(VMAircraftPrepare2 mainVM, PeopleVM peopleVM, bool isPassenger)
            {
                _mainVM = mainVM;
                _isPassenger = isPassenger;
                this.PeopleVM = peopleVM;
                IsSelected = false;
                Id = peopleVM.WSPeople.People.Id;
                ComputeIsAvailable();
                // Appends the end of the flight duty period as a date and a time.
                PseudoWithFlightDuty = this.PeopleVM.WSPeople.People.Pseudo ?? "";
                if (this.PeopleVM.WSPeople.People.FlightDutyEnd.HasValue)
                {
                    PseudoWithFlightDuty += string.Format(" {0:d} {1:HH:mm}", this.PeopleVM.WSPeople.People.FlightDutyEnd, this.PeopleVM.WSPeople.People.FlightDutyEnd);
                }
            }

            public void ComputeIsAvailable()
            {
                var status = _peopleVM.WSPeople.People.Status;
                bool isIdleOrReady = (status == PeopleStatus.Idle || status == PeopleStatus.Ready);
                // Passenger rows and glider aircraft skip the class certification.
                bool isCertified = _isPassenger || _mainVM.Aircraft.AircraftType.AircraftClass.ShortName == "GLD" || _peopleVM.WSPeople.People.ClassCertifications.Any(c => c.AircraftClassId == _mainVM.Aircraft.AircraftType.AircraftClassId);
                IsAvailable = isIdleOrReady && isCertified;
                // The tooltip gives the first failing reason, checking status before
                // certification.
                if (IsAvailable)
                {
                    AvailabilityTooltip = "Available";
                }
                else if (!isIdleOrReady)
                {
                    AvailabilityTooltip = "Currently " + PeopleBusiness.GetStatusText(_peopleVM.WSPeople.People);
                }
                else if (!isCertified)
                {
                    AvailabilityTooltip = "Not certified for this aircraft";
                }
            }

            /// <summary>
            /// Only passenger rows and cabin crew rows report selection back. Pilot and copilot
            /// choices go through SelectedPilot and SelectedCopilot instead.
            /// </summary>
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);
                if (propertyName == "IsSelected")
                {
                    if (_isPassenger)
                    {
                        _mainVM.PassengerSelected(this);
                    }
                    else if (!_isPassenger && this.PeopleVM.People.Category == PeopleCategory.CabinCrew)
                    {
                        _mainVM.AttendantSelected(this);
                    }
                }
            }
        }
    }
}
