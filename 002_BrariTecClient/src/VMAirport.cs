/*
 * Backs an airport detail screen: it loads one airport and the data around it from the SOAP
 * service, then exposes the results as bindable properties, collections and commands. Load is the
 * hub. Init, Refresh, the display command and a successful ownership take-over all reach it. It
 * makes its service calls on the calling thread and fills the observable collections inside a
 * single UI-thread callback at the end. Assigning Airport also rebuilds the name and map layers
 * through the OnPropertyChanged override. When the current company owns the airport, Load creates
 * scenery, properties and boosts child view models, which the save command and save-button
 * validation read back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using BrariTec.Api;
using BrariTec.Client;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMAirport : BaseViewModel
    {
        /// <summary>
        /// Positions of the screen's tabs, used as values for SelectedTabIndex. Every Load selects
        /// TAB_INDEX_GENERAL first and only then applies a tab requested through the constructor.
        /// </summary>
        public const int TAB_INDEX_GENERAL = 0;
        public const int TAB_INDEX_SERVICES = 1;
        public const int TAB_INDEX_MY_ASSETS = 2;
        public const int TAB_INDEX_ACTIVITY = 3;
        public const int TAB_INDEX_MANAGE = 4;
        public const int TAB_INDEX_SCENERY = 5;
        public const int TAB_INDEX_BOOSTS = 6;

        /// <summary>
        /// Set from the airport's latitude and longitude whenever Airport changes to a non-null
        /// value.
        /// </summary>
        private Location _mapCenter;

        public Location MapCenter
        {
            get { return _mapCenter; }
            set { _mapCenter = value; OnPropertyChanged(nameof(MapCenter)); }
        }

        /// <summary>
        /// Lookup key for Load: only its Id is used to fetch the full Airport from the server.
        /// Assigning null also clears Airport through OnPropertyChanged.
        /// </summary>
        private Airport _searchAirport;
        
        public Airport SearchAirport
        {
            get
            {
                return _searchAirport; 
            }
            set
            {
                _searchAirport = value;
                OnPropertyChanged(nameof(SearchAirport));
            }
        }

        /// <summary>
        /// Full server copy of the airport that most values in Load are derived from; assigning a
        /// non-null value refreshes the name and map layers.
        /// </summary>
        private Airport _airport;

        public Airport Airport
        {
            get
            {
                return _airport; 
            }
            set
            {
                _airport = value;
                OnPropertyChanged(nameof(Airport));
            }
        }

        /// <summary>
        /// Reset to 14 in the UI-thread part of every Load, so a reload returns the map to that
        /// zoom.
        /// </summary>
        private int _zoomLevel;

        public int ZoomLevel
        {
            get
            {
                return _zoomLevel; 
            }
            set
            {
                _zoomLevel = value;
                OnPropertyChanged(nameof(ZoomLevel));
            }
        }

        private string _airportName;

        public string AirportName
        {
            get
            {
                return _airportName; 
            }
            set
            {
                _airportName = value;
                OnPropertyChanged(nameof(AirportName));
            }
        }

        /// <summary>
        /// Sum of the Weight of every cargo returned for the airport.
        /// </summary>
        private double _weightCargos;

        public double WeightCargos
        {
            get
            {
                return _weightCargos; 
            }
            set
            {
                _weightCargos = value;
                OnPropertyChanged(nameof(WeightCargos));
            }
        }

        /// <summary>
        /// Derived from PassengersCharter times 190. For example, 3 charter passengers give 570.
        /// </summary>
        private double _weightCharters;

        public double WeightCharters
        {
            get
            {
                return _weightCharters; 
            }
            set
            {
                _weightCharters = value;
                OnPropertyChanged(nameof(WeightCharters));
            }
        }

        /// <summary>
        /// Count of entries in EmployeeVMs, recomputed each time that collection is refilled.
        /// </summary>
        private int _employeesCount;

        public int EmployeesCount
        {
            get
            {
                return _employeesCount; 
            }
            set
            {
                _employeesCount = value;
                OnPropertyChanged(nameof(EmployeesCount));
            }
        }

        /// <summary>
        /// Sum of PassengersNumber over every charter returned for the airport.
        /// </summary>
        private int _passengersCharter;

        public int PassengersCharter
        {
            get
            {
                return _passengersCharter; 
            }
            set
            {
                _passengersCharter = value;
                OnPropertyChanged(nameof(PassengersCharter));
            }
        }

        private string _pionAirport;

        public string PionAirport
        {
            get
            {
                return _pionAirport; 
            }
            set
            {
                _pionAirport = value;
                OnPropertyChanged(nameof(PionAirport));
            }
        }

        private string _sizeDisplay;

        public string SizeDisplay
        {
            get
            {
                return _sizeDisplay; 
            }
            set
            {
                _sizeDisplay = value;
                OnPropertyChanged(nameof(SizeDisplay));
            }
        }

        private bool _oneFBOIsMine;

        public bool OneFBOIsMine
        {
            get
            {
                return _oneFBOIsMine; 
            }
            set
            {
                _oneFBOIsMine = value;
                OnPropertyChanged(nameof(OneFBOIsMine));
            }
        }

        /// <summary>
        /// Holds only the current airport, as a single map item. The setter raises no change
        /// notification, so the code clears and refills this collection instead of replacing it.
        /// </summary>
        private ObservableRangeCollection<AirportForMapVM> airportFormMap;

        public ObservableRangeCollection<AirportForMapVM> AirportForMap
        {
            get
            {
                return airportFormMap;
            }
            set
            {
                airportFormMap = value;
            }
        }

        /// <summary>
        /// Map markers for the airport's locations, rebuilt on the UI thread from
        /// Airport.AirportLocations each time Airport is set to a non-null value.
        /// </summary>
        private ObservableRangeCollection<AirportLocationForMapVM> airportLocationsFormMap;

        public ObservableRangeCollection<AirportLocationForMapVM> AirportLocationsForMap
        {
            get
            {
                return airportLocationsFormMap;
            }
            set
            {
                airportLocationsFormMap = value;
            }
        }

        /// <summary>
        /// These lists are created once in the constructor and then cleared and refilled at the end
        /// of each Load. Their setters raise no change notification, so bindings keep the original
        /// instances.
        /// </summary>
        public ObservableRangeCollection<CargoVM> AirportCargosVMs { get; set; }

        public ObservableRangeCollection<CharterVM> AirportCharterVMs { get; set; }

        public ObservableRangeCollection<VMAircraft> AirportAircraftVMs { get; set; }

        public ObservableRangeCollection<PeopleVM> EmployeeVMs { get; set; }

        public ObservableRangeCollection<RunwayVM> RunwayVMs { get; set; }

        public ObservableRangeCollection<VMHelipadForMap> HelipadVMs { get; set; }

        public ObservableRangeCollection<FboVM> FBOVMs { get; set; }

        /// <summary>
        /// The current company's aircraft at this airport, sorted by type display name and then by
        /// identifier.
        /// </summary>
        public ObservableRangeCollection<VMAircraft> PlayersAircrafts { get; set; }

        /// <summary>
        /// Departures are ordered by AirborneTime, newest first. FlightsArrivals is ordered by
        /// LandedTime, newest first.
        /// </summary>
        public ObservableRangeCollection<FlightVM> FlightsDepartures { get; set; }
        public ObservableRangeCollection<FlightVM> FlightsArrivals { get; set; }

        /// <summary>
        /// True when the service returns null or an empty list for the player's aircraft at the
        /// airport.
        /// </summary>
        bool _playersAircraftsEmpty;

        public bool PlayersAircraftEmpty
        {
            get
            {
                return _playersAircraftsEmpty; 
            }
            set
            {
                _playersAircraftsEmpty = value;
                OnPropertyChanged(nameof(PlayersAircraftEmpty));
            }
        }

        /// <summary>
        /// The ShowMy flags are each true when the matching list built in Load has at least one
        /// item.
        /// </summary>
        private bool _showMyAircrafts;

        public bool ShowMyAircrafts
        {
            get
            {
                return _showMyAircrafts; 
            }
            set
            {
                _showMyAircrafts = value;
                OnPropertyChanged(nameof(ShowMyAircrafts));
            }
        }

        private bool _showMyCargos;

        public bool ShowMyCargos
        {
            get
            {
                return _showMyCargos; 
            }
            set
            {
                _showMyCargos = value;
                OnPropertyChanged(nameof(ShowMyCargos));
            }
        }

        private bool _showMyCharters;

        public bool ShowMyCharters
        {
            get
            {
                return _showMyCharters; 
            }
            set
            {
                _showMyCharters = value;
                OnPropertyChanged(nameof(ShowMyCharters));
            }
        }

        private bool _showMyFBOs;

        public bool ShowMyFBOs
        {
            get
            {
                return _showMyFBOs; 
            }
            set
            {
                _showMyFBOs = value;
                OnPropertyChanged(nameof(ShowMyFBOs));
            }
        }


        /// <summary>
        /// Every command is bound in the constructor to a private or public handler further down.
        /// </summary>
        public BaseCommand DownloadAddOnCommand { get; set; }

        public BaseCommand DisplayAirportCommand { get; set; }

        public BaseCommand DisplaySimBriefMetarCommand { get; set; }

        public BaseCommand DisplayAirportDetailsExternalAirportDataCommand { get; set; }

        public BaseCommand DisplayAirportDetailsExternalSkyvectorCommand { get; set; }

        /// <summary>
        /// Asks for confirmation and then opens FBO management with no existing FBO and this
        /// airport's id.
        /// </summary>
        public BaseCommand BuyFBOCommand { get; set; }

        public BaseCommand FindFBOsCommand { get; set; }

        public BaseCommand SearchAircraftsCommand { get; set; }

        public BaseCommand FindOrdersCommand { get; set; }

        public BaseCommand DisplayLogsCommand { get; set; }

        public BaseCommand CompanyDetailCommand { get; set; }

        public BaseCommand UpdateBaseCampCommand { get; set; }

        public BaseCommand SaveAirportCommand { get; set; }

        public BaseCommand CreateFactoryCommand { get; set; }

        public BaseCommand TakeOwnershipCommand { get; set; }

        public BaseCommand ToggleFavoritedCommand { get; set; }

        /// <summary>
        /// Captured once in the constructor; Load does not update it.
        /// </summary>
        public DateTime UTCNow { get; set; }

        /// <summary>
        /// Map control handed in through SetMap and passed on to the scenery tab view model.
        /// </summary>
        public RadMap Map { get; set; }

        /// <summary>
        /// Airport offset in hours plus CompanyOffset. It is 0 when the airport has no offset.
        /// </summary>
        private double _totalTimeShift = 0;

        public double TotalTimeShift
        {
            get
            {
                return _totalTimeShift;
            }
            set
            {
                _totalTimeShift = value;
                OnPropertyChanged(nameof(TotalTimeShift));
            }
        }

        /// <summary>
        /// UTC opening time formatted as "HH:mm", or "NA" when the airport has no time offset.
        /// </summary>
        private string _utcTimeOpen;

        public string UTCTimeOpen
        {
            get
            {
                return _utcTimeOpen; 
            }
            set
            {
                _utcTimeOpen = value;
                OnPropertyChanged(nameof(UTCTimeOpen));
            }
        }

        private string _utcTimeClose;

        public string UTCTimeClose
        {
            get
            {
                return _utcTimeClose; 
            }
            set
            {
                _utcTimeClose = value;
                OnPropertyChanged(nameof(UTCTimeClose));
            }
        }

        /// <summary>
        /// Local opening time in the user's short time format. It is "NA" when the offset or either
        /// local time is missing.
        /// </summary>
        private string _localTimeOpen;

        public string LocalTimeOpen
        {
            get
            {
                return _localTimeOpen; 
            }
            set
            {
                _localTimeOpen = value;
                OnPropertyChanged(nameof(LocalTimeOpen));
            }
        }

        private string _localTimeClose;

        public string LocalTimeClose
        {
            get
            {
                return _localTimeClose; 
            }
            set
            {
                _localTimeClose = value;
                OnPropertyChanged(nameof(LocalTimeClose));
            }
        }

        /// <summary>
        /// The airport offset in hours as text, for example "-5" or "5.5", or "NA".
        /// </summary>
        private string _localTimeOffset;

        public string LocalTimeOffset
        {
            get
            {
                return _localTimeOffset;
            }
            set
            {
                _localTimeOffset = value;
                OnPropertyChanged(nameof(LocalTimeOffset));
            }
        }

        /// <summary>
        /// Either a list of the simulators that carry the airport or an empty string; built by
        /// ComputeAvailableSimsDisplay.
        /// </summary>
        private string _availableSimsDisplay;

        public string AvailableSimsDisplay
        {
            get
            {
                return _availableSimsDisplay;
            }
            set
            {
                _availableSimsDisplay = value;
                OnPropertyChanged(nameof(AvailableSimsDisplay));
            }
        }

        /// <summary>
        /// True when any ownership record of the airport belongs to the current company. It decides
        /// whether Load creates the owner-only child view models and whether CMDSaveAirport runs.
        /// </summary>
        private bool _isOwnedByMyCompany;

        public bool IsOwnedByMyCompany
        {
            get
            {
                return _isOwnedByMyCompany;
            }
            set
            {
                _isOwnedByMyCompany = value;
                OnPropertyChanged(nameof(IsOwnedByMyCompany));
            }
        }

        /// <summary>
        /// The current company's UTC offset in hours. Load refreshes it before SetTimeDisplays
        /// subtracts it from the airport's UTC hours.
        /// </summary>
        double _companyOffset;

        public double CompanyOffset
        {
            get
            {
                return _companyOffset; 
            }
            set
            {
                _companyOffset = value;
                OnPropertyChanged(nameof(CompanyOffset));
            }
        }

        /// <summary>
        /// Taken from the shared METAR cache by ICAO; it can be null when the cache has no entry.
        /// </summary>
        VMMetar _metar;

        public VMMetar Metar {
            get
            {
                return _metar;
            }
            set
            {
                _metar = value;
                OnPropertyChanged(nameof(Metar));
            }
        }

        private int _flightsDeparturesCount;

        public int FlightsDeparturesCount
        {
            get
            {
                return _flightsDeparturesCount; 
            }
            set
            {
                _flightsDeparturesCount = value;
                OnPropertyChanged(nameof(FlightsDeparturesCount));
            }
        }

        private int _flightsArrivalsCount;

        public int FlightsArrivalsCount
        {
            get
            {
                return _flightsArrivalsCount; 
            }
            set
            {
                _flightsArrivalsCount = value;
                OnPropertyChanged(nameof(FlightsArrivalsCount));
            }
        }

        /// <summary>
        /// Exists only while the current company owns the airport; Load replaces it or sets it to
        /// null on every run.
        /// </summary>
        VMAirportTabScenery _vmAirportTabScenery;

        public VMAirportTabScenery VMAirportTabScenery {
            get
            {
                return _vmAirportTabScenery;
            }
            set
            {
                _vmAirportTabScenery = value;
                OnPropertyChanged(nameof(VMAirportTabScenery));
            }
        }

        VMAirportProperties _vmAirportProperties;

        public VMAirportProperties VMAirportProperties
        {
            get
            {
                return _vmAirportProperties;
            }
            set
            {
                _vmAirportProperties = value;
                OnPropertyChanged(nameof(VMAirportProperties));
            }
        }

        VMAirportBoosts _vmAirportBoosts;

        public VMAirportBoosts VMAirportBoosts
        {
            get
            {
                return _vmAirportBoosts;
            }
            set
            {
                _vmAirportBoosts = value;
                OnPropertyChanged(nameof(VMAirportBoosts));
            }
        }

        /// <summary>
        /// Set by ComputeEnableSaveAirportButton together with EnableSaveAirportButtonDisplay,
        /// which lists the reasons saving is blocked.
        /// </summary>
        private bool _enableSaveAirportButton;

        public bool EnableSaveAirportButton
        {
            get
            {
                return _enableSaveAirportButton;
            }
            set
            {
                _enableSaveAirportButton = value;
                OnPropertyChanged(nameof(EnableSaveAirportButton));
            }
        }

        string _enableSaveAirportButtonDisplay;

        public string EnableSaveAirportButtonDisplay
        {
            get
            {
                return _enableSaveAirportButtonDisplay;
            }
            set
            {
                _enableSaveAirportButtonDisplay = value;
                OnPropertyChanged(nameof(EnableSaveAirportButtonDisplay));
            }
        }

        int _selectedTabIndex;

        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }
            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged(nameof(SelectedTabIndex));
            }
        }

        /// <summary>
        /// Company of the first ownership record in the current company's world, or null when the
        /// airport is unowned there. CompanyDetailCommand reads its Id without a null check.
        /// </summary>
        Company _ownerCompany;

        public Company OwnerCompany
        {
            get
            {
                return _ownerCompany;
            }
            set
            {
                _ownerCompany = value;
                OnPropertyChanged(nameof(OwnerCompany));
            }
        }

        /// <summary>
        /// True only when the airport has no owner and its Size is 5 or less. CMDTakeOwnership
        /// refuses to run otherwise.
        /// </summary>
        bool _enableTakeOwnershipButton;

        public bool EnableTakeOwnershipButton
        {
            get
            {
                return _enableTakeOwnershipButton;
            }
            set
            {
                _enableTakeOwnershipButton = value;
                OnPropertyChanged(nameof(EnableTakeOwnershipButton));
            }
        }

        /// <summary>
        /// True when the airport is unowned but the take-ownership button is disabled, which means
        /// the airport's Size is above 5.
        /// </summary>
        bool _showTakeOwnershipButton;

        public bool ShowTakeOwnershipTooltip
        {
            get
            {
                return _showTakeOwnershipButton;
            }
            set
            {
                _showTakeOwnershipButton = value;
                OnPropertyChanged(nameof(ShowTakeOwnershipTooltip));
            }
        }

        /// <summary>
        /// Taken from the ownership record, or set to a fixed 7 when the airport has no owner.
        /// </summary>
        decimal _landingFeeCostPer1000Lbs;

        public decimal LandingFeeCostPer1000Lbs
        {
            get
            {
                return _landingFeeCostPer1000Lbs;
            }
            set
            {
                _landingFeeCostPer1000Lbs = value;
                OnPropertyChanged(nameof(LandingFeeCostPer1000Lbs));
            }
        }

        /// <summary>
        /// Holds the daily figure: Load multiplies the hourly fixed parking cost by 24. For
        /// example, an hourly cost of 2 is shown as 48.
        /// </summary>
        decimal _parkingFeeHourlyFixedCost;

        public decimal ParkingFeeDailyFixedCost
        {
            get
            {
                return _parkingFeeHourlyFixedCost;
            }
            set
            {
                _parkingFeeHourlyFixedCost = value;
                OnPropertyChanged(nameof(ParkingFeeDailyFixedCost));
            }
        }

        /// <summary>
        /// Daily figure as well: the hourly cost per 1000 lbs over 200k times 24.
        /// </summary>
        decimal _parkingFeeHourlyCostPer1000LbsOver200k;

        public decimal ParkingFeeDailyCostPer1000LbsOver200k
        {
            get
            {
                return _parkingFeeHourlyCostPer1000LbsOver200k;
            }
            set
            {
                _parkingFeeHourlyCostPer1000LbsOver200k = value;
                OnPropertyChanged(nameof(ParkingFeeDailyCostPer1000LbsOver200k));
            }
        }

        /// <summary>
        /// Fetched from the server only on the first Load, while it is still null, and kept
        /// afterwards. CMDTakeOwnership uses its Name in both confirmation messages.
        /// </summary>
        MerchandiseType _ownershipKitMerchandiseType;

        public MerchandiseType OwnershipKitMerchandiseType
        {
            get
            {
                return _ownershipKitMerchandiseType;
            }
            set
            {
                _ownershipKitMerchandiseType = value;
                OnPropertyChanged(nameof(OwnershipKitMerchandiseType));
            }
        }

        /// <summary>
        /// Recreated for this airport on every Load with all factories shown.
        /// </summary>
        VMFactories _vmFactories;

        public VMFactories VMFactories {
            get
            {
                return _vmFactories;
            }
            set
            {
                _vmFactories = value;
                OnPropertyChanged(nameof(VMFactories));
            }
        }

        /// <summary>
        /// Read from local configuration in Load and flipped by CMDToggleFavorited after the
        /// configuration is updated.
        /// </summary>
        bool _isFavorited;

        public bool IsFavorited
        {
            get
            {
                return _isFavorited;
            }
            set
            {
                _isFavorited = value;
                OnPropertyChanged(nameof(IsFavorited));
            }
        }

        bool _showRunwaysTable = false;

        public bool ShowRunwaysTable
        {
            get
            {
                return _showRunwaysTable;
            }
            set
            {
                _showRunwaysTable = value;
                OnPropertyChanged(nameof(ShowRunwaysTable));
            }
        }

        /// <summary>
        /// True unless the airport is a heliport; controls whether the external weather link is
        /// offered.
        /// </summary>
        bool _showSimbriefAvailability = false;

        public bool ShowSimbriefAvailability
        {
            get
            {
                return _showSimbriefAvailability;
            }
            set
            {
                _showSimbriefAvailability = value;
                OnPropertyChanged(nameof(ShowSimbriefAvailability));
            }
        }

        /// <summary>
        /// Computed from airport elevation, temperature and QNH. LoadMetar assigns it only when the
        /// METAR has both values decoded.
        /// </summary>
        double? _densityAltitude;

        public double? DensityAltitude
        {
            get
            {
                return _densityAltitude;
            }
            set
            {
                _densityAltitude = value;
                OnPropertyChanged(nameof(DensityAltitude));
            }
        }

        /// <summary>
        /// Tab requested by the constructor. The first Load applies it at its end and then sets it
        /// to null, so later reloads stay on the general tab.
        /// </summary>
        private int? _tabIndex;
        /// <summary>
        /// Number of ownership kits charged per week. It is computed in Load only while
        /// take-ownership is enabled and is 0 otherwise.
        /// </summary>
        int _ownershipWeeklyKitsCost;

        /// <summary>
        /// Creates every bound collection and command before any Load, so the UI callbacks in Load
        /// always have non-null targets. The airport is resolved from the local cache; no server
        /// call happens here.
        /// </summary>
        public VMAirport(Guid? airportId, int tabIndex)
        {
            AirportCargosVMs = new ObservableRangeCollection<CargoVM>();
            AirportCharterVMs = new ObservableRangeCollection<CharterVM>();
            AirportAircraftVMs = new ObservableRangeCollection<VMAircraft>();
            EmployeeVMs = new ObservableRangeCollection<PeopleVM>();
            RunwayVMs = new ObservableRangeCollection<RunwayVM>();
            FBOVMs = new ObservableRangeCollection<FboVM>();
            AirportForMap = new ObservableRangeCollection<AirportForMapVM>();
            AirportLocationsForMap = new ObservableRangeCollection<AirportLocationForMapVM>();
            PlayersAircrafts = new ObservableRangeCollection<VMAircraft>();
            FlightsDepartures = new ObservableRangeCollection<FlightVM>();
            FlightsArrivals = new ObservableRangeCollection<FlightVM>();
            HelipadVMs = new ObservableRangeCollection<VMHelipadForMap>();

            DisplaySimBriefMetarCommand = new BaseCommand(CMDDisplaySimBriefMetar);
            DisplayAirportDetailsExternalAirportDataCommand = new BaseCommand(CMDDisplayAirportDetailsAirportDataExternal);
            DisplayAirportDetailsExternalSkyvectorCommand = new BaseCommand(CMDDisplayAirportDetailsSkyVectorExternal);
            BuyFBOCommand = new BaseCommand(CMDBuyFBO);
            FindFBOsCommand = new BaseCommand(CMDFindFBOs);
            FindOrdersCommand = new BaseCommand(CMDFindOrders);
            DisplayLogsCommand = new BaseCommand(CMDDisplayLogs);
            DownloadAddOnCommand = new BaseCommand(CMDDownloadAddOn);
            DisplayAirportCommand = new BaseCommand(CMDDisplayAirport);
            // Navigates to the owner's detail page. It needs OwnerCompany to be non-null.
            CompanyDetailCommand = new BaseCommand(() => { Navigation.NavigateToCompanyDetail(OwnerCompany.Id); });
            SearchAircraftsCommand = new BaseCommand(CMDSearchAircrafts);
            SaveAirportCommand = new BaseCommand(CMDSaveAirport);
            CreateFactoryCommand = new BaseCommand(CMDCreateFactory);
            TakeOwnershipCommand = new BaseCommand(CMDTakeOwnership);
            ToggleFavoritedCommand = new BaseCommand(CMDToggleFavorited);

            // With a null airportId, SearchAirport stays null and every later Load returns
            // straight away.
            if (airportId.HasValue)
            {
                SearchAirport = LocalAirportsCache.Instance.GetAirport(airportId);
            }

            UTCNow = DateTime.UtcNow;
            _tabIndex = tabIndex;
        }

        /// <summary>
        /// Runs Load synchronously on the calling thread after the base initialisation.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Load();
        }

        /// <summary>
        /// Reloads everything synchronously, like Init.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        public override bool CanDetach()
        {
            return true;
        }

        /// <summary>
        /// Removes the scenery preview from the simulator when the screen goes away; nothing to
        /// remove when the airport is not owned.
        /// </summary>
        public override void OnDisappear()
        {
            base.OnDisappear();
            if (VMAirportTabScenery != null)
            {
                VMAirportTabScenery.RemovePreviewFromSimulator();
            }
        }



        /// <summary>
        /// Adds two chained reactions to the base notification. A null SearchAirport clears
        /// Airport. A non-null Airport rebuilds the title-cased name, the single airport map item,
        /// the location markers and the map center on the UI thread. Setting Airport to null
        /// touches none of these, so the map layers keep their previous contents.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if(propertyName == nameof(SearchAirport))
            {
                if (_searchAirport == null)
                {
                    Airport = null;
                    return;
                }
            }
            else if(propertyName == nameof(Airport))
            {
                if (_airport != null)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        AirportName = Helper.ToTitleCase(Airport.Name);
                        AirportForMap.Clear();
                        AirportForMap.Add(new AirportForMapVM(Airport));
                        AirportLocationsForMap.Clear();
                        // Assumes Airport.AirportLocations is non-null; each location becomes one
                        // map marker.
                        var ls = Airport.AirportLocations.Select(l => new AirportLocationForMapVM(l)).ToList();
                        AirportLocationsForMap.AddRange(ls);
                        MapCenter = new Location(Airport.Latitude, Airport.Longitude);
                    });
                }
            }
        }



        /// <summary>
        /// Fetches everything for SearchAirport and rebuilds all displayed state. Service calls and
        /// view-model construction happen on the calling thread, which can be a background thread
        /// through LoadAsync. Changes to the observable collections are grouped into one UI-thread
        /// callback at the end. Later steps read values set earlier: Airport, CompanyOffset and
        /// IsOwnedByMyCompany.
        /// </summary>
        public void Load()
        {
            if (SearchAirport == null)
            {
                return;
            }

            if (OwnershipKitMerchandiseType == null)
            {
                // Loaded only once per view model, because later Loads find it already set.
                OwnershipKitMerchandiseType = SoapClient.GetMerchandiseType(AccessParams, CurrentCompany.Id, BrariTec.Api.MerchandiseTypeShortId.AirportOwnershipKit).Content;
            }

            // Reset on every load; a constructor-requested tab is applied only at the end, inside
            // the UI callback.
            SelectedTabIndex = TAB_INDEX_GENERAL;

            // Must be set before SetTimeDisplays, which subtracts it from the UTC opening hours.
            CompanyOffset = CurrentCompany.UTCOffsetinHours;

            // Assigning Airport raises OnPropertyChanged, which schedules the map and name refresh
            // on the UI thread.
            Airport = SoapClient.GetAirportByID(GlobalData.Instance.CurrentCompany.Id, SearchAirport.Id);

            IsFavorited = LocalConf.Current.IsAirportFavorited(Airport.Id);

            // Get aircrafts parked at the airport
            var parkedAircrafts = SoapClient.GetAircraftsByAirportID(CurrentCompany.Id, Airport.Id);

            // Get cargos/charter at the airport
            var cargosAndCharters = SoapClient.GetCargosAndChartersCurrentlyAtAirport2(CurrentCompany.Id, Airport.Id);

            // Get player's aircrafts parked here
            var playersAircraftsAtAirport = SoapClient.GetPlayersAircraftsAtAirport(AccessParams, CurrentCompany.Id, Airport.Id);

            // Get list of arrivals and departures
            var dummyResult = SoapClient.GetFlightsDeparturesAndArrivalsAtAirport(AccessParams, CurrentCompany.Id, Airport.Id);

            // Get Owner
            var ownership = Airport.AirportOwnerships.FirstOrDefault(o => o.Company.WorldId == CurrentCompany.WorldId);
            // Ownership is matched by world: the first record whose company has the same WorldId
            // as the current company. IsOwnedByMyCompany uses a different test, an exact CompanyId
            // match.
            OwnerCompany = ownership?.Company;

            // Unowned airports use system defaults: a landing fee of 7 and size-based hourly
            // parking constants scaled to a day by 24.
            if (ownership == null)
            {
                LandingFeeCostPer1000Lbs = 7;
                ParkingFeeDailyFixedCost = BrariTec.SharedBusiness.Constants.AIRPORT_SYSTEM_HOURLY_PARKING_FEE_FIXED(Airport.Size) * 24;
                ParkingFeeDailyCostPer1000LbsOver200k = BrariTec.SharedBusiness.Constants.AIRPORT_SYSTEM_HOURLY_PARKING_FEE_PER_1000LBS_OVER_200K(Airport.Size) * 24;
            }
            else
            {
                // Owned airports show the owner's fees, with the hourly parking costs converted to
                // daily ones.
                LandingFeeCostPer1000Lbs = ownership.LandingFeeCostPer1000Lbs;
                ParkingFeeDailyFixedCost = ownership.ParkingFeeHourlyFixedCost * 24;
                ParkingFeeDailyCostPer1000LbsOver200k = ownership.ParkingFeeHourlyCostPer1000LbsOver200k * 24;
            }

            // Worked cases: unowned Size 4 gives button enabled and tooltip hidden. Unowned Size 6
            // gives button disabled and tooltip shown. Any owned airport gives both false.
            EnableTakeOwnershipButton = OwnerCompany == null && Airport.Size <= 5;
            ShowTakeOwnershipTooltip = OwnerCompany == null && !EnableTakeOwnershipButton;

            if(EnableTakeOwnershipButton)
            {
                // The kit cost depends on size and base-camp status; CMDTakeOwnership asks for
                // twice this amount.
                _ownershipWeeklyKitsCost = BrariTec.SharedBusiness.Constants.AIRPORT_OWNERSHIP_WEEKLY_FEE_KIT_COST(Airport.Size, Airport.IsBasecamp);
            }
            else
            {
                _ownershipWeeklyKitsCost = 0;
            }
            

            PionAirport = AirportBusiness.GetPion(Airport);
            SizeDisplay = AirportBusiness.GetSizeDisplay(Airport);
            OneFBOIsMine = AirportBusiness.IsOneFBOMine(Airport);

            // Starts empty so a null Airport.Helipads still yields an empty helipad layer.
            var helipads = new List<VMHelipadForMap>();
            if (Airport.Helipads != null)
                helipads = Airport.Helipads.Select(h => new VMHelipadForMap(h)).ToList();

            ComputeAvailableSimsDisplay();

            // Decides below whether the owner-only tabs get view models, and gates saving.
            IsOwnedByMyCompany = Airport.AirportOwnerships.Any(a => a.CompanyId == CurrentCompany.Id);

            // Needs Airport to be set, since the METAR lookup and density altitude use its ICAO
            // and elevation.
            LoadMetar();

            // Aircraft view models are built and initialised here, before they are added to the
            // bound collection in the UI callback.
            var airportAircraftVMs = parkedAircrafts.Select(a => new VMAircraft(a)).ToList();
            foreach(VMAircraft vma in airportAircraftVMs)
            {
                vma.Init();
            }
            ShowMyAircrafts = airportAircraftVMs.Count > 0;

            // Cargos and charters

            var cargoVMs = cargosAndCharters.Cargos.Select(c => new CargoVM(c, this)).ToList();
            var charterVMs = cargosAndCharters.Charters.Select(c => new CharterVM(c)).ToList();

            // WeightCharters is assigned here and again inside the UI callback from the same
            // PassengersCharter, so both assignments give the same value.
            WeightCargos = cargosAndCharters.Cargos.Sum(c => c.Weight);
            PassengersCharter = cargosAndCharters.Charters.Sum(c => c.PassengersNumber);
            WeightCharters = PassengersCharter * 190;

            ShowMyCargos = cargoVMs.Count > 0;
            ShowMyCharters = charterVMs.Count > 0;

            // Player's aircrafts

            var playersAircraftsVMs = new List<VMAircraft>();
            // A null service result is treated like an empty one: no player aircraft and
            // PlayersAircraftEmpty true.
            if (playersAircraftsAtAirport != null)
            {
                playersAircraftsVMs = playersAircraftsAtAirport.OrderBy(a => a.AircraftType.DisplayName).ThenBy(a => a.Identifier).Select(a => new VMAircraft(a)).ToList();
                foreach(VMAircraft vma in playersAircraftsVMs)
                {
                    // Player aircraft use InitCurrentCompany, while the other aircraft parked at
                    // the airport use Init.
                    vma.InitCurrentCompany();
                }
                PlayersAircraftEmpty = playersAircraftsAtAirport.Count == 0;
            }
            else
            {
                PlayersAircraftEmpty = true;
            }

            // show SimBrief metar if airport is not a heliport

            ShowSimbriefAvailability = !Helper.AirportIsHeliport(Airport);

            // FBOS

            var fboVMs = Airport.FBOs.Select(fbo => new FboVM(fbo, null, null, this)).ToList();
            // Every FBO of the airport becomes a view model that holds a reference back to this
            // screen.
            ShowMyFBOs = fboVMs.Count > 0;

            // runways

            var runwayVMs = Airport.Runways.Select(runway => new RunwayVM(runway)).ToList();


            // Flights

            var flightsDepartures = dummyResult.Content.OrderByDescending(f => f.AirborneTime).Select(f => new FlightVM(f, null)).ToList();
            // Both lists come from one service call: Content holds departures and Content2 holds
            // arrivals, each mapped to view models with no extra context.
            var flightsArrivals = dummyResult.Content2.OrderByDescending(f => f.LandedTime).Select(f => new FlightVM(f, null)).ToList();

            // Load factories

            if (VMAirportTabScenery != null)
            {
                // The preview of the previous scenery view model is removed before that view model
                // is replaced or dropped below.
                VMAirportTabScenery.RemovePreviewFromSimulator();
            }

            // Rebuilt for the current airport on every load rather than refreshed in place.
            VMFactories = new VMFactories(Airport.Id)
            {
                ShowAllFactories = true //we show all of them in the own airport
            };
            VMFactories.Load();

            // My stuff

            if (IsOwnedByMyCompany)
            {
                // Load runs first, and then the map is attached. A map given later through SetMap
                // is forwarded as well, so either order reaches the scenery tab.
                VMAirportTabScenery = new VMAirportTabScenery(this, Airport);
                VMAirportTabScenery.Load();
                VMAirportTabScenery.SetMap(Map);

                // Holds the editable name, description, elevation, add-on URL, image path and fee
                // values that CMDSaveAirport sends to the server.
                VMAirportProperties = new VMAirportProperties(this, Airport);

                VMAirportBoosts = new VMAirportBoosts(this, Airport);
                VMAirportBoosts.Load();
            }
            else
            {
                // Without ownership, all three child view models are null. CMDSaveAirport returns
                // early in that case, and ComputeEnableSaveAirportButton skips its checks on them.
                VMAirportTabScenery = null;
                VMAirportProperties = null;
                VMAirportBoosts = null;
            }

            // Runs after Airport and CompanyOffset are set, because every time string depends on
            // both.
            SetTimeDisplays();

            // Every bound collection is swapped in a single UI-thread pass, from lists prepared
            // above.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                ZoomLevel = 14;
                FBOVMs.Clear();
                FBOVMs.AddRange(fboVMs);

                RunwayVMs.Clear();
                RunwayVMs.AddRange(runwayVMs);
                // The runway table is shown only when the airport has at least one runway.
                ShowRunwaysTable = RunwayVMs.Count > 0;

                HelipadVMs.Clear();
                HelipadVMs.AddRange(helipads);

                AirportAircraftVMs.Clear();
                AirportAircraftVMs.AddRange(airportAircraftVMs);
                PlayersAircrafts.Clear();
                PlayersAircrafts.AddRange(playersAircraftsVMs);

                // Employees
                EmployeeVMs.Clear();
                // Employees come from the globally cached list, filtered to people whose current
                // airport is this one; no service call.
                EmployeeVMs.AddRange(GlobalData.Instance.Employees.Where(p => p.WSPeople.People.CurrentAirportId == Airport.Id));
                EmployeesCount = EmployeeVMs.Count();

                AirportCargosVMs.Clear();
                AirportCargosVMs.AddRange(cargoVMs);
                AirportCharterVMs.Clear();
                AirportCharterVMs.AddRange(charterVMs);

                FlightsDepartures.Clear();
                FlightsDepartures.AddRange(flightsDepartures);
                FlightsDeparturesCount = FlightsDepartures.Count;

                FlightsArrivals.Clear();
                FlightsArrivals.AddRange(flightsArrivals);
                FlightsArrivalsCount = FlightsArrivals.Count;

                WeightCharters = PassengersCharter * 190;


                // The requested tab is applied once and then forgotten, so a Refresh leaves the
                // user on the general tab.
                if (_tabIndex.HasValue)
                {
                    SelectedTabIndex = _tabIndex.Value;
                    _tabIndex = null;
                }
            });
        }


        /// <summary>
        /// Hands Load to Async.Run with a wait message; Load's own UI callback publishes the
        /// results.
        /// </summary>
        public void LoadAsync()
        {
            Async.Run(() => { Load(); }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Base camps and closed airports get an empty string. Otherwise one label is added for
        /// each simulator whose "not in vanilla" flag is false.
        /// </summary>
        void ComputeAvailableSimsDisplay()
        {
            if(Airport.IsBasecamp)
            {
                AvailableSimsDisplay = string.Empty;
                return;
            }

            if(!Airport.IsClosed)
            {
                var l = new List<string>();
                if (!Airport.IsNotInVanillaFS2020)
                {
                    l.Add("MSFS 2020");
                }
                if (!Airport.IsNotInVanillaFSX)
                {
                    l.Add("FSX");
                }
                if (!Airport.IsNotInVanillaP3D)
                {
                    l.Add("P3Dv4+");
                }
                if (!Airport.IsNotInVanillaXPLANE)
                {
                    l.Add("XP11");
                }
                // For example, with two flags clear the text reads "Available in " followed by
                // those two labels separated by ", ".
                AvailableSimsDisplay = "Available in " + string.Join(", ", l);
            }
            else
            {
                AvailableSimsDisplay = string.Empty;
            }
        }

        /// <summary>
        /// Looks up the cached METAR for the airport's ICAO. When the airport is null, Metar is
        /// cleared.
        /// </summary>
        void LoadMetar()
        {
            if(Airport == null)
            {
                Metar = null;
                return;
            }

            Metar = VMMetars.Instance.GetByAirportICAO(Airport.ICAO);
            if (Metar != null)
            {
                var m = Metar.Model;
                
                // Density altitude needs both a decoded temperature and a decoded QNH; when either
                // is missing, DensityAltitude is not assigned here.
                if(m.DecodedTemperature.HasValue)
                {
                    if(m.DecodedQNH.HasValue)
                    {
                        DensityAltitude = SharedFormulae.ComptueDensityAltitude(Airport.Elevation, m.DecodedTemperature.Value, m.DecodedQNH.Value);
                    }
                }
            }
        }



        /// <summary>
        /// Example: TimeOffsetInSec -18000 gives f = -5. With CompanyOffset 2, TotalTimeShift is
        /// -3, and a UTC opening hour of 8 is shown as GetTimeDisplay(6) = "06:00". Without an
        /// offset, every text field becomes "NA" and the shift becomes 0.
        /// </summary>
        void SetTimeDisplays()
        {
            if(Airport.TimeOffsetInSec.HasValue)
            {
                var f = (Airport.TimeOffsetInSec.Value) / 3600.0;

                UTCTimeOpen = GetTimeDisplay(Airport.UTCTimeOpenInHoursSinceMidnight - CompanyOffset, true);
                UTCTimeClose = GetTimeDisplay(Airport.UTCTimeCloseInHoursSinceMidnight - CompanyOffset, true);
                // Local times need both opening and closing hours; if either is missing, both show
                // "NA".
                if (Airport.LocalTimeOpenInHoursSinceMidnight.HasValue && Airport.LocalTimeCloseInHoursSinceMidnight.HasValue)
                {
                    LocalTimeOpen = GetTimeDisplay(Airport.LocalTimeOpenInHoursSinceMidnight.Value, false);
                    LocalTimeClose = GetTimeDisplay(Airport.LocalTimeCloseInHoursSinceMidnight.Value, false);
                }
                else
                {
                    LocalTimeOpen = "NA";
                    LocalTimeClose = "NA";
                }
                LocalTimeOffset = f.ToString();
                TotalTimeShift = f + CompanyOffset;
            }
            else
            {
                UTCTimeOpen = "NA";
                UTCTimeClose = "NA";
                LocalTimeOpen = "NA";
                LocalTimeClose = "NA";
                LocalTimeOffset = "NA";
                TotalTimeShift = 0;
            }
        }
        /// <summary>
        /// Adds the fractional hours to a fixed midnight and formats only the time, so values wrap
        /// around the day. For example, 7.5 gives "07:30", -2 gives "22:00" and 25 gives "01:00".
        /// UTC values use a 24-hour format; local values follow the current culture's short time
        /// format.
        /// </summary>
        string GetTimeDisplay(double hours, bool isUTC)
        {
            var dt = new DateTime(2000, 1, 1);
            dt = dt.AddHours(hours);

            if(isUTC)
            {
                return dt.ToString("HH:mm");
            }
            else
            {
                return dt.ToShortTimeString();
            }
        }

        /// <summary>
        /// Updates the local favorites store first and then flips IsFavorited to match. Manual
        /// marks the favorite as set by the user.
        /// </summary>
        void CMDToggleFavorited()
        {
            if (Airport == null)
            {
                return;
            }

            if (IsFavorited)
            {
                LocalConf.Current.RemoveFavAirport(Airport.Id);
            }
            else
            {
                LocalConf.Current.AddFavAirport(Airport.Id, LocalConf.FavAirportSourceEnum.Manual, null);
            }
            IsFavorited = !IsFavorited;
        }

        /// <summary>
        /// Reloads the airport in the background through LoadAsync.
        /// </summary>
        void CMDDisplayAirport()
        {
            LoadAsync();
        }

        /// <summary>
        /// Opens the FBO search centred on this airport, passing 120 and false as the search
        /// options.
        /// </summary>
        void CMDFindFBOs()
        {
            Navigation.NavigateToSearchFBOs(Airport.Id, 120, false);
        }

        /// <summary>
        /// Fetches the airport's event logs synchronously and opens them in a log window titled
        /// with the ICAO and the title-cased name.
        /// </summary>
        void CMDDisplayLogs()
        {
            var ls = GlobalData.Instance.SoapClient.GetLogsByAirportID(_airport.Id).ToList();
            Navigation.LaunchLogsWindow($"Events for {_airport.ICAO} / {Helper.ToTitleCase(_airport.Name)}", ls);
        }

        void CMDFindOrders()
        {
            Navigation.NavigateToAirportMissions(_airport.Id, true, null);
        }

        /// <summary>
        /// Asks for confirmation and then opens FBO management for a new FBO at this airport.
        /// </summary>
        void CMDBuyFBO()
        {
            var r = MessageBox.Show(Application.Current.MainWindow, "You are going to create a FBO.\r\nTo fully exploit an FBO, you will need to invest in the 'Workshops Agreement', 'Fuel Seller Agreement' and 'Workshop Service Selling' Skills.", "FBO", MessageBoxButton.OKCancel);
            if (r == MessageBoxResult.OK)
            {
                Navigation.NavigateToManageFBO(null, _airport.Id, null);
            }
        }

        public void CMDDownloadAddOn()
        {
            try
            {
                var url = Airport.AddOnDownloadUrl;
                if (url == null || (!url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) && !url.StartsWith("https://", StringComparison.OrdinalIgnoreCase)))
                {
                    return;
                }
                Process.Start(url);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Opens an external airport-data page for this airport's ICAO with the system's default
        /// handler.
        /// </summary>
        public void CMDDisplayAirportDetailsAirportDataExternal()
        {
            Process.Start("https://www.airnav.com/airport/" + _airport.ICAO);
        }

        /// <summary>
        /// Opens an external weather search for this airport's ICAO.
        /// </summary>
        public void CMDDisplaySimBriefMetar()
        {
            Process.Start("https://dispatch.simbrief.com/weather/search?airports=" + _airport.ICAO);
        }

        /// <summary>
        /// Opens an external chart page for this airport's ICAO.
        /// </summary>
        public void CMDDisplayAirportDetailsSkyVectorExternal()
        {
            Process.Start("https://skyvector.com/airport/" + _airport.ICAO);
        }

        /// <summary>
        /// Sends the owner's scenery layout, properties, fees and optional image to the server on a
        /// background task. It relies on VMAirportTabScenery and VMAirportProperties, which Load
        /// creates only for an owned airport. Results and errors are shown on the UI thread.
        /// </summary>
        void CMDSaveAirport()
        {
            if(!IsOwnedByMyCompany)
            {
                return;
            }

            Async.Run(() =>
            {
                try
                {
                    // Scenery Objects
                    foreach(var m in VMAirportTabScenery.Machines)
                    {
                        // The editor keeps positions, heading and visibility in its own view
                        // models; they are copied into the model objects before those objects are
                        // sent.
                        m.Machine.Latitude = m.Location.Latitude;
                        m.Machine.Longitude = m.Location.Longitude;
                        m.Machine.Heading = m.Heading;
                        m.Machine.DisplaySceneryInSim = m.IsDisplayed;
                    }
                    var ms = VMAirportTabScenery.Machines.Select(m => m.Machine).ToList();

                    foreach (var c in VMAirportTabScenery.Containers)
                    {
                        c.Container.Latitude = c.Location.Latitude;
                        c.Container.Longitude = c.Location.Longitude;
                        c.Container.Heading = c.Heading;
                        c.Container.DisplaySceneryInSim = c.IsDisplayed;
                    }
                    var cs = VMAirportTabScenery.Containers.Select(m => m.Container).ToList();

                    foreach (var d in VMAirportTabScenery.Decorations)
                    {
                        // Decorations carry position and heading only; they have no display flag
                        // to copy.
                        d.Decoration.Latitude = d.Location.Latitude;
                        d.Decoration.Longitude = d.Location.Longitude;
                        d.Decoration.Heading = d.Heading;
                    }
                    var ds = VMAirportTabScenery.Decorations.Select(m => m.Decoration).ToList();

                    foreach(var t in VMAirportTabScenery.TerrainMarkers)
                    {
                        // Terrain markers carry position only.
                        t.TerrainMarker.Latitude = t.Location.Latitude;
                        t.TerrainMarker.Longitude = t.Location.Longitude;
                    }
                    var ts = VMAirportTabScenery.TerrainMarkers.Select(t => t.TerrainMarker).ToList();

                    // Airport
                    var airport = new Airport
                    {
                        Id = Airport.Id,
                        ICAO = Airport.ICAO,
                        Name = VMAirportProperties.Name,
                        Description = VMAirportProperties.Description,
                        Elevation = VMAirportProperties.Elevation,
                        AddOnDownloadUrl = VMAirportProperties.AddonUrl
                    };
                    // The base camp editor item supplies the scenery anchor position, the
                    // orientation and the display flag.
                    airport.SceneryLatitude = VMAirportTabScenery.VMBaseCamp.Location.Latitude;
                    airport.SceneryLongitude = VMAirportTabScenery.VMBaseCamp.Location.Longitude;
                    airport.DisplaySceneryInSim = VMAirportTabScenery.VMBaseCamp.IsDisplayed;
                    airport.Orientation = VMAirportTabScenery.VMBaseCamp.Heading;
                    airport.AirportLocations = new List<AirportLocation>();
                    // The parking spot is sent only when it is displayed; otherwise the airport
                    // goes out with an empty AirportLocations list.
                    if (VMAirportTabScenery.VMParking.IsDisplayed)
                    {
                        airport.AirportLocations.Add(new AirportLocation
                        {
                            Latitude = VMAirportTabScenery.VMParking.Location.Latitude,
                            Longitude = VMAirportTabScenery.VMParking.Location.Longitude,
                            MagneticHeading = VMAirportTabScenery.VMParking.Heading
                        });
                    }

                    // Decorations and terrain markers travel on the airport object, while machines
                    // and containers are passed to the service as separate lists.
                    airport.AirportSceneryDecorations = ds;
                    airport.AirportTerrainMarkers = ts;

                    // The fees come from the properties view model as hourly values, unlike the
                    // daily figures shown in the read-only fee properties.
                    var ownership = new AirportOwnership
                    {
                        AirportId = airport.Id,
                        CompanyId = CurrentCompany.Id,
                        LandingFeeCostPer1000Lbs = VMAirportProperties.LandingFeeCostPer1000Lbs,
                        ParkingFeeHourlyCostPer1000LbsOver200k = VMAirportProperties.ParkingFeeHourlyCostPer1000LbsOver200k,
                        ParkingFeeHourlyFixedCost = VMAirportProperties.ParkingFeeHourlyFixedCost
                    };

                    // The image is optional: it stays null when no path is set or the file does
                    // not exist.
                    byte[] bi = null;
                    if (VMAirportProperties.ImagePath != null && System.IO.File.Exists(VMAirportProperties.ImagePath))
                    {
                        bi = System.IO.File.ReadAllBytes(VMAirportProperties.ImagePath);
                    }

                    var soapResult = SoapClient.UpdateOwnedAirport(AccessParams, CurrentCompany.Id, airport, ownership, ms, cs, bi);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (soapResult.IsOk)
                        {
                            // On success the server's returned airport updates the local cache, so
                            // other screens pick up the changes.
                            LocalAirportsCache.Instance.UpdateAirport(soapResult.Content);
                            MessageBox.Show(Application.Current.MainWindow, "Airport saved.");
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                        }
                    });
                }
                catch(Exception ex)
                {
                    // Like the result messages shown above, this is dispatched to the UI thread.
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, ex.Message);
                    });
                }
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Passes a null id when no airport is loaded.
        /// </summary>
        void CMDCreateFactory()
        {
            Navigation.NavigateToCreateFactoryWindow(Airport?.Id);
        }

        /// <summary>
        /// Needs a loaded airport and an enabled take-ownership button. The owned kit count is
        /// compared with two weeks of the weekly cost. If kits are missing, the user is sent to the
        /// trading hall; otherwise ownership is requested and the screen reloads.
        /// </summary>
        void CMDTakeOwnership()
        {
            if (Airport == null)
            {
                return;
            }
            if(!EnableTakeOwnershipButton)
            {
                return;
            }

            var havingCount = 0;
            // Two weeks of kits in advance: a weekly cost of 3 asks for 6.
            var askingCount = _ownershipWeeklyKitsCost * 2;

            var kitsResult = SoapClient.GetOwnedMerchandises(AccessParams, CurrentCompany.Id, Airport.Id, MerchandiseTypeShortId.AirportOwnershipKit);
            // Quantities of every owned kit stack at this airport are added up; a null result
            // counts as 0.
            if(kitsResult.Content != null)
            {
                havingCount = kitsResult.Content.Sum(m => m.Quantity);
            }

            var msg = string.Format("Take {0} airport ownership?\r\nProvide 2 weeks in advance: {1} x {2}.", Airport.ICAO, askingCount, OwnershipKitMerchandiseType.Name);

            var redirectToTradingHall = false;

            // Example: asking 6 while having 4 appends an offer to buy the missing 2 and switches
            // the OK action to the trading hall.
            if(havingCount < askingCount)
            {
                var missing = askingCount - havingCount;
                msg += string.Format("\n\nYou have {0} x {1} at {2}, buy {3} x {4} from Trading Hall?", havingCount, OwnershipKitMerchandiseType.Name, Airport.ICAO, missing, OwnershipKitMerchandiseType.Name);
                redirectToTradingHall = true;
            }

            var r = MessageBox.Show(Application.Current.MainWindow, msg, "Airport ownership", MessageBoxButton.OKCancel);
            if (r == MessageBoxResult.OK)
            {
                // With a shortfall, OK only navigates to buy kits; ownership is not requested in
                // that case.
                if(redirectToTradingHall)
                {
                    Navigation.NavigateToTradingHall(Airport.Id, null, MerchandiseTypeShortId.AirportOwnershipKit);
                }
                else
                {
                    // The service call runs through Async.Run. On success the ownership is written
                    // to the local cache and Load is called directly on that task, so its own UI
                    // callback refreshes the screen.
                    Async.Run(() =>
                    {
                        var soapResult = SoapClient.TakeAirportOwnership(AccessParams, CurrentCompany.Id, Airport.Id);
                        if (soapResult.IsOk)
                        {
                            LocalAirportsCache.Instance.UpdateOwnership(Airport.Id, soapResult.Content);
                            Load();
                        }
                        else
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                            });
                        }
                    }, "Gathering data, please wait...");
                }
            }
        }

        /// <summary>
        /// Stores the map for scenery tabs created by later loads and hands it to the current one,
        /// if there is one.
        /// </summary>
        public void SetMap(RadMap map)
        {
            Map = map;
            VMAirportTabScenery?.SetMap(Map);
        }

        /// <summary>
        /// Collects every reason the owner cannot save and enables the button only when there are
        /// none. For an airport not owned by the current company, the button is disabled and the
        /// reason text is null.
        /// </summary>
        public void ComputeEnableSaveAirportButton()
        {
            if(!IsOwnedByMyCompany)
            {
                EnableSaveAirportButton = false;
                EnableSaveAirportButtonDisplay = null;
                return;
            }

            var enableIt = true;
            var ls = new List<string>();
            
            if(VMAirportTabScenery != null)
            {
                // Only displayed scenery objects outside the allowed radius block saving; hidden
                // ones are ignored.
                var os = VMAirportTabScenery.SceneryObjectsGroups.SelectMany(g => g.Objects).Where(o => o.IsDisplayed).Where(o => o.IsInSceneryRadius == false).ToList();
                if (os.Count > 0)
                {
                    enableIt = false;
                    foreach (var o in os)
                    {
                        // Each offending object gets its own message, which states a 2.0 NM limit.
                        ls.Add(string.Format("{0} is too far from airport center. (Maximum {1:N1}NM)", o.DisplayName, 2.0));
                    }
                }
            }

            if(VMAirportProperties != null)
            {
                if(string.IsNullOrWhiteSpace(VMAirportProperties.Name))
                {
                    enableIt = false;
                    ls.Add("You must specify a name for the airport.");
                }
                if(!string.IsNullOrWhiteSpace(VMAirportProperties.AddonUrl) && !VMAirportProperties.AddonUrl.StartsWith("http://") && !VMAirportProperties.AddonUrl.StartsWith("https://"))
                {
                    enableIt = false;
                    ls.Add("Addon URL not valid.");
                }
            }

            EnableSaveAirportButton = enableIt;
            // Messages are sorted alphabetically and joined with new lines; when every check
            // passes, the text is an empty string.
            EnableSaveAirportButtonDisplay = string.Join("\n", ls.OrderBy(d => d));
        }



        /// <summary>
        /// Opens the aircraft search for this airport, or with a null id when no airport is loaded.
        /// </summary>
        void CMDSearchAircrafts()
        {
            Navigation.NavigateToSearchAircraftsAtAirport(Airport?.Id);
        }
    }
}
