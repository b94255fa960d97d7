/*
 * Drives a multi-tab job browser: the company's pending jobs, a search for new jobs around an
 * airport, FBO logistic queries, favourites and outsourced jobs, all shown through one shared
 * Missions collection and a map of related airports. A caller picks a start mode with an Init* or
 * InitWith* method, then Init applies that mode and sets SelectedTabIndex, whose change handler in
 * OnPropertyChanged loads the chosen tab. Each tab loader ends in DisplayMissions, which stores
 * the list in _displayedMissions, fills Missions and AllIncidents on the UI thread and starts
 * LoadAirports. LoadAirports runs on its own thread, rebuilds the map pins and clears
 * SelectedAirport, whose handler re-filters Missions and restores the tab's remembered selection.
 * Server and search work runs inside Task.Run or that thread, and updates to the bound collections
 * are posted through ViewModelBase.InvokeOnUIThread.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Data;
using BrariTec.Api;
using System.Threading.Tasks;

namespace BrariTec.Client
{

    /// <summary>
    /// All tab-specific behaviour branches on SelectedTabIndex compared against the TAB_* constants
    /// below, and most reactions to user input are routed through the OnPropertyChanged override
    /// rather than through the property setters themselves.
    /// </summary>
    public class VMMissions2 : BaseViewModel
    {
        /// <summary>
        /// Tab positions as read from SelectedTabIndex; ComputeDisplayedMissions,
        /// ComputeBannerTitle, the per-tab selection memory and the outsourcing and hide-filter
        /// handlers all compare against these values, so changing one changes which loader runs for
        /// that index.
        /// </summary>
        public const int TAB_PENDING_INDEX = 0;
        public const int TAB_LOGISTIC_CENTER_INDEX = 1;
        public const int TAB_FBO_QUERIES_INDEX = 2;
        public const int TAB_FAVORITED_INDEX = 3;
        public const int TAB_OUTSOURCING_INDEX = 4;

        /// <summary>
        /// Static, so a single flag is shared by every instance of this view model for as long as
        /// the process runs.
        /// </summary>
        public static bool REGENERATE_LEVEL_MISSION_WARNING_SHOWN = false;

        #region PROPERTIES
        #region UI-Bound

        /// <summary>
        /// Only set to a computed value on the pending tab; ComputeDisplayedMissions resets it to
        /// false before each tab switch.
        /// </summary>
        bool _canAssignToVAMember;

        public bool CanAssignToVAMember
        {
            get { return _canAssignToVAMember; }
            set { _canAssignToVAMember = value; OnPropertyChanged("CanAssignToVAMember"); }
        }

        int _selectedTabIndex;

        /// <summary>
        /// The setter raises a change even when the value is unchanged, and OnPropertyChanged then
        /// reruns ComputeDisplayedMissions, so assigning the current index again reloads that tab,
        /// which for pending and favourites means new server calls.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { _selectedTabIndex = value; OnPropertyChanged("SelectedTabIndex"); }
        }

        string _bannerTitle;

        public string BannerTitle
        {
            get { return _bannerTitle; }
            set { _bannerTitle = value; OnPropertyChanged("BannerTitle"); }
        }

        Location _mapCenter;

        public Location MapCenter
        {
            get { return _mapCenter; }
            set { _mapCenter = value; OnPropertyChanged("MapCenter"); }
        }

        MissionVM2 _selectedMission;

        /// <summary>
        /// Setting this clears SelectedLeg, fits the map to the mission's locations and records the
        /// mission as the remembered selection of the current tab, all in OnPropertyChanged.
        /// </summary>
        public MissionVM2 SelectedMission
        {
            get { return _selectedMission; }
            set { _selectedMission = value; OnPropertyChanged("SelectedMission"); }
        }

        VMMissionLeg _selectedLeg;

        public VMMissionLeg SelectedLeg
        {
            get { return _selectedLeg; }
            set { _selectedLeg = value; OnPropertyChanged("SelectedLeg"); }
        }

        /// <summary>
        /// TabSearchNew, TabPending, TabFavs, TabFBOQueries and TabOutsourcing are all reset by
        /// ComputeDisplayedMissions, which then sets only the one matching SelectedTabIndex to
        /// true.
        /// </summary>
        bool _tabSearchNew;

        public bool TabSearchNew
        {
            get { return _tabSearchNew; }
            set { _tabSearchNew = value; OnPropertyChanged("TabSearchNew"); }
        }

        bool _tabPending;

        public bool TabPending
        {
            get { return _tabPending; }
            set { _tabPending = value; OnPropertyChanged("TabPending"); }
        }

        bool _tabFavs;

        public bool TabFavs
        {
            get { return _tabFavs; }
            set { _tabFavs = value; OnPropertyChanged("TabFavs"); }
        }

        bool _tabFBOQueries;

        public bool TabFBOQueries
        {
            get { return _tabFBOQueries; }
            set { _tabFBOQueries = value; OnPropertyChanged("TabFBOQueries"); }
        }

        bool _tabOutsourcing;

        public bool TabOutsourcing
        {
            get { return _tabOutsourcing; }
            set { _tabOutsourcing = value; OnPropertyChanged("TabOutsourcing"); }
        }

        BrariTec.Api.Airport _baseAirport;

        /// <summary>
        /// A change reaches OnPropertyChanged, which recomputes CanQuery on the active mission type
        /// filter and clears the filters' caches, so the next search cannot reuse results cached
        /// for the previous airport.
        /// </summary>
        public BrariTec.Api.Airport BaseAirport
        {
            get { return _baseAirport; }
            set { _baseAirport = value; OnPropertyChanged("BaseAirport"); }
        }

        int _rangeIndex;

        public int RangeIndex
        {
            get { return _rangeIndex; }
            set { _rangeIndex = value; OnPropertyChanged("RangeIndex"); }
        }

        int _missionsCount;

        /// <summary>
        /// Holds the size of the whole list passed to DisplayMissions, not the possibly smaller
        /// Missions subset left after an airport is selected on the map.
        /// </summary>
        public int MissionsCount
        {
            get { return _missionsCount; }
            set { _missionsCount = value; OnPropertyChanged("MissionsCount"); }
        }

        bool _shouldDisplayWorkOrdersCol;

        public bool ShouldDisplayWorkOrdersCol
        {
            get { return _shouldDisplayWorkOrdersCol; }
            set { _shouldDisplayWorkOrdersCol = value; OnPropertyChanged("ShouldDisplayWorkOrdersCol"); }
        }

        bool _canFavorite;

        public bool CanFavorite
        {
            get { return _canFavorite; }
            set { _canFavorite = value; OnPropertyChanged("CanFavorite"); }
        }

        bool _showFBOQueryColor;

        public bool ShowFBOQueryColor
        {
            get { return _showFBOQueryColor; }
            set { _showFBOQueryColor = value; OnPropertyChanged("ShowFBOQueryColor"); }
        }

        bool _hideLevelMissions;

        /// <summary>
        /// HideLevelMissions, HideTourJobs and HideVAJobs are each written back to LocalConf when
        /// they change and, on the pending tab, re-filter the cached pending list without a server
        /// call.
        /// </summary>
        public bool HideLevelMissions
        {
            get { return _hideLevelMissions; }
            set { _hideLevelMissions = value; OnPropertyChanged("HideLevelMissions"); }
        }

        bool _hideTourJobs;

        public bool HideTourJobs
        {
            get { return _hideTourJobs; }
            set { _hideTourJobs = value; OnPropertyChanged("HideTourJobs"); }
        }


        bool _hideVAJobs;

        public bool HideVAJobs
        {
            get { return _hideVAJobs; }
            set { _hideVAJobs = value; OnPropertyChanged("HideVAJobs"); }
        }


        bool _canHideVAJobs;

        public bool CanHideVAJobs
        {
            get { return _canHideVAJobs; }
            set { _canHideVAJobs = value; OnPropertyChanged("CanHideVAJobs"); }
        }

        bool _showAircrafts;

        public bool ShowAircrafts
        {
            get { return _showAircrafts; }
            set { _showAircrafts = value; OnPropertyChanged("ShowAircrafts"); }
        }

        bool _showHeliports;

        public bool ShowHeliports
        {
            get { return _showHeliports; }
            set { _showHeliports = value; OnPropertyChanged("ShowHeliports"); }
        }

        bool _showAllAirports;

        /// <summary>
        /// When true, LoadAirports adds the cache's airports inside the visible map area to the
        /// pins, and map moves or zoom changes trigger a new airport load.
        /// </summary>
        public bool ShowAllAirports
        {
            get { return _showAllAirports; }
            set { _showAllAirports = value; OnPropertyChanged("ShowAllAirports"); }
        }

        int _zoomLevel;

        /// <summary>
        /// Drives which airport sizes LoadAirports asks for when ShowAllAirports is on; the
        /// constructor starts it at 8 and Init lowers it to 3 for a fixed mission list.
        /// </summary>
        public int ZoomLevel
        {
            get { return _zoomLevel; }
            set { _zoomLevel = value; OnPropertyChanged("ZoomLevel"); }
        }

        bool _showAirportsSize5;

        /// <summary>
        /// ShowAirportsSize5, ShowAirportsSize4, ShowAirportsSize321 and ShowAirportsSize0 are
        /// written from the airport-loading thread to match the size threshold chosen for the
        /// current ZoomLevel.
        /// </summary>
        public bool ShowAirportsSize5
        {
            get { return _showAirportsSize5; }
            set { _showAirportsSize5 = value; OnPropertyChanged("ShowAirportsSize5"); }
        }

        bool _showAirportsSize4;

        public bool ShowAirportsSize4
        {
            get { return _showAirportsSize4; }
            set { _showAirportsSize4 = value; OnPropertyChanged("ShowAirportsSize4"); }
        }

        bool _showAirportsSize321;

        public bool ShowAirportsSize321
        {
            get { return _showAirportsSize321; }
            set { _showAirportsSize321 = value; OnPropertyChanged("ShowAirportsSize321"); }
        }

        bool _showAirportsSize0;

        public bool ShowAirportsSize0
        {
            get { return _showAirportsSize0; }
            set { _showAirportsSize0 = value; OnPropertyChanged("ShowAirportsSize0"); }
        }

        bool _showLoader;

        /// <summary>
        /// Set true at the start and false at the end of each background load; the loaders that
        /// catch exceptions still reach the false assignment after a failure.
        /// </summary>
        public bool ShowLoader
        {
            get { return _showLoader; }
            set { _showLoader = value; OnPropertyChanged("ShowLoader"); }
        }

        BrariTec.Api.FBO _selectedFBO;

        /// <summary>
        /// Every assignment, including null, makes OnPropertyChanged call LoadSelectedFBOMissions,
        /// so choosing an FBO immediately regenerates and reloads its query missions.
        /// </summary>
        public BrariTec.Api.FBO SelectedFBO
        {
            get { return _selectedFBO; }
            set { _selectedFBO = value; OnPropertyChanged("SelectedFBO"); }
        }

        AirportMapVM _selectedAirport;

        /// <summary>
        /// Acts as a map filter: when set, FilterMissionsWithSelectedAirport keeps only missions
        /// with an undelivered leg touching this airport, and null restores the full displayed
        /// list.
        /// </summary>
        public AirportMapVM SelectedAirport
        {
            get { return _selectedAirport; }
            set { _selectedAirport = value; OnPropertyChanged("SelectedAirport"); }
        }

        bool _hasFBOs;

        public bool HasFBOs
        {
            get { return _hasFBOs; }
            set { _hasFBOs = value; OnPropertyChanged("HasFBOs"); }
        }

        BrariTec.Api.Airport _searchAirport;

        /// <summary>
        /// A change recentres the map on the airport; MapCenter then reloads airport pins only when
        /// ShowAllAirports is on.
        /// </summary>
        public BrariTec.Api.Airport SearchAirport
        {
            get { return _searchAirport; }
            set { _searchAirport = value; OnPropertyChanged("SearchAirport"); }
        }

        int _outsourceMaxPax;

        /// <summary>
        /// OutsourceMaxPax, OutsourceMaxWeight and OutsourceShowOnlyMine filter the cached
        /// outsource list locally; a change re-filters only while the outsourcing tab is selected.
        /// </summary>
        public int OutsourceMaxPax
        {
            get { return _outsourceMaxPax; }
            set { _outsourceMaxPax = value; OnPropertyChanged("OutsourceMaxPax"); }
        }

        double _outsourceMaxWeight;

        public double OutsourceMaxWeight
        {
            get { return _outsourceMaxWeight; }
            set { _outsourceMaxWeight = value; OnPropertyChanged("OutsourceMaxWeight"); }
        }

        bool _outsourceShowOnlyMine;

        public bool OutsourceShowOnlyMine
        {
            get { return _outsourceShowOnlyMine; }
            set { _outsourceShowOnlyMine = value; OnPropertyChanged("OutsourceShowOnlyMine"); }
        }

        bool _showNoSmallAirportsWarning;

        public bool ShowNoSmallAirportsWarning
        {
            get { return _showNoSmallAirportsWarning; }
            set { _showNoSmallAirportsWarning = value; OnPropertyChanged("ShowNoSmallAirportsWarning"); }
        }

        bool _applyFilters;

        public bool ApplyFilters
        {
            get { return _applyFilters; }
            set { _applyFilters = value; OnPropertyChanged("ApplyFilters"); }
        }

        string _displayedMissionsText;

        /// <summary>
        /// Written only by FilterMissionsWithSelectedAirport, as "N jobs" or "shown/total jobs
        /// concerning ..." depending on whether an airport is selected.
        /// </summary>
        public string DisplayedMissionsText
        {
            get { return _displayedMissionsText; }
            set { _displayedMissionsText = value; OnPropertyChanged("DisplayedMissionsText"); }
        }

        /// <summary>
        /// When false, Init still presets the airport or aircraft filters for an airport or
        /// aircraft start but does not run the search.
        /// </summary>
        public bool AutoQueryOnInit { get; set; }

        bool _canQuery;

        /// <summary>
        /// CommandSearchMissionsAsync returns without doing anything while this is false; Init and
        /// SeeJobsAtSelectedAirport call paths that reach SearchMissions differently, see those
        /// methods.
        /// </summary>
        public bool CanQuery
        {
            get { return _canQuery; }
            set { _canQuery = value; OnPropertyChanged("CanQuery"); }
        }

        bool _showFreelanceCol;

        public bool ShowFreelanceCol
        {
            get { return _showFreelanceCol; }
            set { _showFreelanceCol = value; OnPropertyChanged("ShowFreelanceCol"); }
        }


        bool _showPenaltyCol;

        public bool ShowPenaltyCol
        {
            get { return _showPenaltyCol; }
            set { _showPenaltyCol = value; OnPropertyChanged("ShowPenaltyCol"); }
        }


        bool _showRefreshPendingJobsButton;

        public bool ShowRefreshPendingJobsButton
        {
            get { return _showRefreshPendingJobsButton; }
            set { _showRefreshPendingJobsButton = value; OnPropertyChanged("ShowRefreshPendingJobsButton"); }
        }

        /// <summary>
        /// Holds the three direction choices built in the constructor; their Value maps to
        /// SearchFromToEnum2.
        /// </summary>
        public ObservableRangeCollection<SearchFromToVM2> SearchFromToVMs { get; set; }
        #endregion

        /// <summary>
        /// The list the grid shows: either every mission in _displayedMissions or, while
        /// SelectedAirport is set, the subset touching that airport.
        /// </summary>
        public ObservableRangeCollection<MissionVM2> Missions { get; set; }
        /// <summary>
        /// Filled by LoadAirports with the airports of every displayed mission, plus the cached
        /// airports in view when ShowAllAirports is on.
        /// </summary>
        public ObservableRangeCollection<AirportMapVM> SelectedMissionAirports { get; set; }
        /// <summary>
        /// Filled once in Init with the company's FBOs sorted by name; DisplayFBOQueryMissions
        /// picks its default FBO from here.
        /// </summary>
        public ObservableRangeCollection<BrariTec.Api.FBO> FBOs { get; set; }

        /// <summary>
        /// Snapshot of GlobalData's aircraft taken in the constructor, ordered by identifier; Init
        /// looks up the start aircraft here.
        /// </summary>
        public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }
        /// <summary>
        /// Rebuilt by DisplayMissions from the incidents of every mission in the displayed list.
        /// </summary>
        public ObservableRangeCollection<VMIncident> AllIncidents { get; set; }
        /// <summary>
        /// Replaced on each FBO load with view models of the queries just regenerated on the
        /// server.
        /// </summary>
        public ObservableRangeCollection<VMFBOLogisticQuery> Queries { get; set; }

        /// <summary>
        /// When this viewModel is created we may want to only display one type of misions with specific filters (e.g. for given aircraft at given airport).
        /// </summary>
        public VMMission2MissionTypeFilters VMMission2MissionTypeFilters { get; set; }

        public BaseCommand ManageFboCommand { get; set; }
        public BaseCommand SearchMissionsCommand { get; set; }
        public BaseCommand SeeJobsAtSelectedAirportCommand { get; set; }
        public BaseCommand GenerateFBOMissionsCommand { get; set; }
        public BaseCommand GoToSearchedAirportCommand { get; set; }
        public BaseCommand OutsourceCommand { get; set; }
        public BaseCommand SearchMissionsOutsourceCommand { get; set; }
        public BaseCommand UnselectAirportCommand { get; set; }
        public BaseCommand ExportToCSVCommand { get; set; }
        public BaseCommand RefreshPendingJobsCommand { get; set; }
        #endregion

        /// <summary>
        /// Set through SetupMap; LoadAirports does nothing until it and its LocationRect exist, and
        /// SelectedMission changes fit this map to the mission.
        /// </summary>
        public Telerik.Windows.Controls.RadMap Map { get; set; }

        /// <summary>
        /// Refreshed only when the pending list is reloaded from the server, not on cached
        /// re-filters.
        /// </summary>
        public List<BrariTec.Api.WorkOrder> CompanyWorkOrders { get; set; }

        /// <summary>
        /// Per-tab result caches; null means that tab has not loaded yet, and _missionsPending is
        /// reused when DisplayPendingMissions is asked not to reload.
        /// </summary>
        List<MissionVM2> _missionsPending;
        List<MissionVM2> _missionsFavorited;
        List<MissionVM2> _missionsSearchNew;
        List<MissionVM2> _missionsSearchOutsource;

        /// <summary>
        /// Last non-null selection per tab, written in OnPropertyChanged and used by
        /// FilterMissionsWithSelectedAirport to reselect the same mission id when the tab's list is
        /// shown again.
        /// </summary>
        MissionVM2 _selectedMissionPending;
        MissionVM2 _selectedMissionFavorited;
        MissionVM2 _selectedMissionSearchNew;
        MissionVM2 _selectedMissionFBO;
        MissionVM2 _selectedMissionOutsourcing;

        /// <summary>
        /// Airport pins derived from the displayed missions; rebuilt only on a reload or when
        /// empty, so map moves and zoom changes reuse it and only refresh the viewport airports.
        /// </summary>
        List<AirportMapVM> _missionsAirports = new List<AirportMapVM>();

        /// <summary>
        /// Builds collections, commands and defaults; the constructor's own code makes no
        /// SoapClient call, and the data for the tabs is loaded from Init onward.
        /// </summary>
        public VMMissions2()
        {
            AutoQueryOnInit = true;
            Missions = new ObservableRangeCollection<MissionVM2>();
            SelectedMissionAirports = new ObservableRangeCollection<AirportMapVM>();
            SearchFromToVMs = new ObservableRangeCollection<BrariTec.Client.SearchFromToVM2>();
            FBOs = new ObservableRangeCollection<BrariTec.Api.FBO>();
            AllIncidents = new ObservableRangeCollection<VMIncident>();
            VMMission2MissionTypeFilters = new VMMission2MissionTypeFilters(this);
            Queries = new ObservableRangeCollection<VMFBOLogisticQuery>();
            SeeJobsAtSelectedAirportCommand = new BaseCommand(delegate { CommandSeeJobsAtSelectedAirport(); });
            // Commands are bound to the handlers below; the search command runs the search on a
            // worker thread, while export and airport selection run on the invoking thread.
            SearchMissionsCommand = new BaseCommand(CommandSearchMissionsAsync);
            SearchMissionsOutsourceCommand = new BaseCommand(CommandSearchMissionsOutsourceAsync);
            ManageFboCommand = new BaseCommand(CommandManageFbo);
            GoToSearchedAirportCommand = new BaseCommand(CommandGoToSearchedAirport);
            OutsourceCommand = new BaseCommand(CommandOutsource);
            RefreshPendingJobsCommand = new BaseCommand(CMDRefreshPendingJobs);
            UnselectAirportCommand = new BaseCommand(delegate { SelectedAirport = null; });
            ExportToCSVCommand = new BaseCommand(delegate { CommandExportToCSV(); });
            Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            Aircrafts.AddRange(GlobalData.Instance.Aircrafts.OrderBy(a => a.Aircraft.Identifier));

            // The three direction choices offered in the search filters, each paired with its
            // SearchFromToEnum2 value.
            SearchFromToVMs.Add(new BrariTec.Client.SearchFromToVM2() { Name = "Only From", Value = SearchFromToEnum2.OnlyFrom });
            SearchFromToVMs.Add(new BrariTec.Client.SearchFromToVM2() { Name = "Only To", Value = SearchFromToEnum2.OnlyTo });
            SearchFromToVMs.Add(new BrariTec.Client.SearchFromToVM2() { Name = "From and To", Value = SearchFromToEnum2.Both });

            ShowPenaltyCol = true;
            ZoomLevel = 8;
            ShowHeliports = LocalConf.Current.ShowHeliports;

            // VA jobs can only be hidden when a VA is current and the current company is not
            // itself the VA.
            CanHideVAJobs = GlobalData.Instance.CurrentVA != null && !CurrentCompany.IsVA;
        }

        #region INIT

        /// <summary>
        /// Assigns the backing fields directly, so no OnPropertyChanged handler runs: loading these
        /// values neither writes them back to LocalConf nor reloads the pending tab. The outsource
        /// limits come from LastMissionsMaxPax and LastMissionMaxCargoWeight, which
        /// SetupConfParametersForMissionSearch saves from the PAX/cargo filter maxima, so they
        /// start at the last search's maxima.
        /// </summary>
        void SetupConfParameters()
        {
            _outsourceMaxPax = LocalConf.Current.LastMissionsMaxPax;
            _outsourceMaxWeight = LocalConf.Current.LastMissionMaxCargoWeight;
            _outsourceShowOnlyMine = LocalConf.Current.OutsourceShowOnlyMine;
            _hideLevelMissions = LocalConf.Current.DoNotShowMainQuests;
            _hideTourJobs = LocalConf.Current.HideTourJobs;
            _hideVAJobs = LocalConf.Current.HideVAJobs;
            // Always starts off regardless of the JobsShowAllAirports value that searches save.
            _showAllAirports = false;
            _showAircrafts = LocalConf.Current.JobsShowAircrafts;
            _showNoSmallAirportsWarning = !GlobalData.Instance.CurrentCompany.UseSmallAirports;
        }

        /// <summary>
        /// Must run before any load that should draw pins, since LoadAirports returns early while
        /// Map is null.
        /// </summary>
        public void SetupMap(RadMap map)
        {
            Map = map;
        }

        public override bool CanDetach()
        {
            return true;
        }

        /// <summary>
        /// The Init* and InitWith* methods only record a start mode; nothing happens until Init
        /// reads them, so they must be called before Init.
        /// </summary>
        public void InitWithMissions(List<Mission> missions)
        {
            _initMissions = missions;
        }

        bool _initRaces;

        public void InitForRaces()
        {
            _initRaces = true;
        }

        Guid? _selectedRaceId;

        /// <summary>
        /// Loads every company mission that belongs to a race, sorted by description, on a worker
        /// thread; the race id is kept so FilterMissionsWithSelectedAirport can preselect that
        /// race's mission while _initRaces is set.
        /// </summary>
        public void DisplayRacesMissions(Guid? selectedRaceId)
        {
            _selectedRaceId = selectedRaceId;
            Task.Run(delegate
            {
                ShowLoader = true;
                try
                {
                    List<MissionVM2> vms = GlobalData.Instance.SoapClient.GetMissionsByCompanyID(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Where(m => m.RaceId.HasValue).OrderBy(m => m.Description).ToList().Select(m => new MissionVM2(this, m, false, false)).ToList();
                    DisplayMissions(vms);
                }
                catch (Exception e)
                {
                    App.HandleException(e);
                }
                ShowLoader = false;
            });
        }

        Guid? _initTour;

        public void InitForTour(Guid tourId)
        {
            _initTour = tourId;
        }

        /// <summary>
        /// Same flow as the race display, keeping only missions whose TourId equals the given id.
        /// </summary>
        public void DisplayTourMissions(Guid tourId)
        {
            Task.Run(delegate
            {
                ShowLoader = true;
                try
                {
                    List<MissionVM2> vms = GlobalData.Instance.SoapClient.GetMissionsByCompanyID(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Where(m => m.TourId == tourId).OrderBy(m => m.Description).ToList().Select(m => new MissionVM2(this, m, false, false)).ToList();
                    DisplayMissions(vms);
                }
                catch (Exception e)
                {
                    App.HandleException(e);
                }
                ShowLoader = false;
            });
        }

        /// <summary>
        /// The id is kept until a pending list containing that mission is displayed; see
        /// FilterMissionsWithSelectedAirport.
        /// </summary>
        public void InitForPendingJobs(Guid? selectedMissionId = null)
        {
            _initPendingSelectedMissionId = selectedMissionId;
        }

        Guid? _initAirportId;
        Guid? _initDestinationAirportId;
        Guid? _initFBOId;
        Guid? _initPendingSelectedMissionId;
        bool _initFavorites;
        bool _initAirport;

        /// <summary>
        /// Marks an airport start so Init opens the search tab, even when the id is null.
        /// </summary>
        public void InitWithAirportId(Guid? airportId)
        {
            _initAirportId = airportId;
            this._initAirport = true;
        }

        Guid? _initAircraft;

        public void InitWithAircraftId(Guid aircraftId)
        {
            _initAircraft = aircraftId;
        }

        /// <summary>
        /// Combines an airport start with a destination; Init then sets the PAX/cargo filter to
        /// both directions with this destination as the specific airport.
        /// </summary>
        public void InitWithDepartureAndDestinationAirports(Guid departureAirportId, Guid destinationAirportId)
        {
            _initAirportId = departureAirportId;
            _initDestinationAirportId = destinationAirportId;
            this._initAirport = true;
        }

        List<Mission> _initMissions;

        public void InitWithFBO(Guid initFBOId)
        {
            _initFBOId = initFBOId;
        }

        public void InitForMyFavorites()
        {
            _initFavorites = true;
        }

        bool _initOutsourcing;

        public void InitForOutsourcing()
        {
            _initOutsourcing = true;
        }

        /// <summary>
        /// Shows exactly the given mission, bypassing the tab loaders and their caches.
        /// </summary>
        public void DisplayMissionsForce(MissionVM2 mission)
        {
            DisplayMissions(new List<MissionVM2>() { mission });
        }

        /// <summary>
        /// Start modes are checked in a fixed order: races, tour and a fixed mission list each
        /// display their missions and return before FBOs load or a tab is chosen. Otherwise FBOs
        /// are fetched, aircraft and airport presets are applied (possibly searching), and the UI
        /// callback chooses the tab, which triggers that tab's load.
        /// </summary>
        public override void Init()
        {
            base.Init();
            SetupConfParameters();
            MissionsBusiness.Init();

            if (_initRaces)
            {
                DisplayRacesMissions(_selectedRaceId);
                return;
            }

            if (_initTour != null)
            {
                DisplayTourMissions((Guid)_initTour);
                return;
            }

            // A fixed list is shown as is and the map zooms out to level 3, which is at or below
            // the level where LoadAirports stops adding system airports.
            if (_initMissions != null)
            {
                List<MissionVM2> missionsVM = _initMissions.Select(m => new MissionVM2(this, m, false, false)).ToList();
                DisplayMissions(missionsVM);
                ZoomLevel = 3;
                return;
            }

            // Fetched on the thread that calls Init, before the tab is selected, because selecting
            // the FBO tab makes DisplayFBOQueryMissions pick from FBOs.
            List<BrariTec.Api.FBO> fbos = GlobalData.Instance.SoapClient.GetCompanyFBOs(GlobalData.Instance.CurrentCompany.Id);

            // If the aircraft id is not among Aircrafts, no filter is preset for it; the search
            // tab still opens below because _initAircraft is set.
            if (_initAircraft != null)
            {
                VMGlobalAircraft vmGlobalAircraft = Aircrafts.FirstOrDefault(a => a.Aircraft.Id == (Guid)_initAircraft);
                if (vmGlobalAircraft != null)
                {
                    //For gliders, we switch to glider filters, else we go to PAXCargo filters.
                    if (vmGlobalAircraft.Aircraft.AircraftType.AircraftClass.ShortName == "GLD")
                    {
                        VMMission2MissionTypeFilters.SelectedMissionTypeFilter = VMMission2MissionTypeFilters.GliderFilter;
                        VMMission2MissionTypeFilters.GliderFilter.SelectedGlider = VMMission2MissionTypeFilters.GliderFilter.Gliders.FirstOrDefault(g => g.Id == (Guid)_initAircraft);
                    }
                    else
                    {
                        VMMission2MissionTypeFilters.SelectedMissionTypeFilter = VMMission2MissionTypeFilters.PAXCargoFilter;
                        VMMission2MissionTypeFilters.PAXCargoFilter.SelectedFilterPresetAircraft = Aircrafts.FirstOrDefault(a => a.Aircraft.Id == (Guid)_initAircraft);
                        // Only the PAX/cargo branch searches here; for a glider the filter and
                        // glider are preset and no search is started.
                        if (this.AutoQueryOnInit)
                        {
                            SearchMissions();
                        }
                    }
                }
            }

            // Setting BaseAirport runs the OnPropertyChanged handler first, so CanQuery is
            // recomputed and filter caches are cleared before SearchMissions runs. SearchMissions
            // is called directly, so the CanQuery check of CommandSearchMissionsAsync does not
            // apply.
            if (_initAirportId != null)
            {
                BaseAirport = LocalAirportsCache.Instance.GetAirport(_initAirportId);

                if (_initDestinationAirportId != null)
                {
                    VMMission2MissionTypeFilters.PAXCargoFilter.Direction = (int)SearchFromToEnum2.Both;
                    VMMission2MissionTypeFilters.PAXCargoFilter.SpecificAirport = LocalAirportsCache.Instance.GetAirport(_initDestinationAirportId);
                }
                if (AutoQueryOnInit)
                {
                    this.SearchMissions();
                }


            }

            // FBOs are filled before SelectedTabIndex is assigned in this same callback, so the
            // FBO tab finds them when it loads.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                HasFBOs = fbos.Count > 0;
                FBOs.AddRange(fbos.OrderBy(f => f.Name));
                // An airport or aircraft start opens the search tab. Otherwise favourites come
                // first, then outsourcing, then FBO queries, then the pending jobs tab. Setting the index also loads
                // that tab through OnPropertyChanged.
                if (_initAirport || _initAircraft != null)
                {
                    this.SelectedTabIndex = TAB_LOGISTIC_CENTER_INDEX;
                }
                else
                {
                    if (_initFavorites)
                    {
                        SelectedTabIndex = TAB_FAVORITED_INDEX;
                    }
                    else if (_initOutsourcing)
                    {
                        SelectedTabIndex = TAB_OUTSOURCING_INDEX;
                    }
                    else if (_initFBOId != null)
                    {
                        SelectedTabIndex = TAB_FBO_QUERIES_INDEX;
                    }
                    else
                    {
                        SelectedTabIndex = TAB_PENDING_INDEX;
                    }
                }

                // The start flags are cleared after the tab assignment, whose handler has already
                // read _initFBOId synchronously through DisplayFBOQueryMissions.
                _initAirport = false;
                _initAircraft = null;
                _initFavorites = false;
                _initOutsourcing = false;
                _initFBOId = null;

                // The map starts centred on the user's home airport; this happens after the tab
                // load has been started.
                var homeAirport = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);
                MapCenter = new Telerik.Windows.Controls.Map.Location(homeAirport.Latitude, homeAirport.Longitude);
            });
        }

        /// <summary>
        /// Reapplies company settings that may have changed: the small-airport warning and the
        /// minimum airport size of the PAX/cargo filter.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            MissionsBusiness.Init();
            ShowNoSmallAirportsWarning = !GlobalData.Instance.CurrentCompany.UseSmallAirports;
            // Size 0 when small airports are allowed, otherwise 2, matching the rule in
            // SearchMissions that rejects a base airport below size 2.
            VMMission2MissionTypeFilters.PAXCargoFilter.MinAirportMinSize = (GlobalData.Instance.CurrentCompany.UseSmallAirports) ? 0 : 2;
        }

        #endregion

        #region COMMANDS
        #region ACTIONS
        /// <summary>
        /// Central dispatcher: the base class raises the event first, then the property name
        /// selects the reaction, so assigning any of these properties has side effects beyond
        /// storing the value.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // A tab change reloads the tab's content and then rewrites the banner.
            if (propertyName == "SelectedTabIndex")
            {
                ComputeDisplayedMissions();
                ComputeBannerTitle();
            }
            else if (propertyName == "SelectedMission")
            {
                // The leg selection belongs to the previous mission, so it is cleared on every
                // change, including to null.
                SelectedLeg = null;

                if (SelectedMission != null)
                {
                    Helper.SetBestView(this.Map, SelectedMission.Locations);

                    // Only non-null selections are remembered, so clearing the selection keeps the
                    // tab's previous memory.
                    if (this.SelectedTabIndex == TAB_PENDING_INDEX)
                    {
                        _selectedMissionPending = SelectedMission;
                    }
                    else if (this.SelectedTabIndex == TAB_FAVORITED_INDEX)
                    {
                        _selectedMissionFavorited = SelectedMission;
                    }
                    else if (this.SelectedTabIndex == TAB_LOGISTIC_CENTER_INDEX)
                    {
                        _selectedMissionSearchNew = SelectedMission;
                    }
                    else if (this.SelectedTabIndex == TAB_FBO_QUERIES_INDEX)
                    {
                        _selectedMissionFBO = SelectedMission;
                    }
                    else if (this.SelectedTabIndex == TAB_OUTSOURCING_INDEX)
                    {
                        _selectedMissionOutsourcing = SelectedMission;
                    }
                }
            }
            else if (propertyName == "OutsourceMaxWeight" || propertyName == "OutsourceMaxPax" || propertyName == "OutsourceShowOnlyMine")
            {
                // Outsource limits filter the cached list locally; changing them on another tab
                // has no visible effect until the outsourcing tab is shown.
                if (SelectedTabIndex == TAB_OUTSOURCING_INDEX)
                {
                    DisplaySearchOutsourceMissions();
                }
            }
            else if (propertyName == "HideLevelMissions")
            {
                LocalConf.Current.DoNotShowMainQuests = HideLevelMissions;
                if (SelectedTabIndex == TAB_PENDING_INDEX)
                {
                    // The preference is persisted first, then the pending list is re-filtered from
                    // the cache without a server call.
                    DisplayPendingMissions(_noReload: true);
                }
            }
            else if (propertyName == "HideTourJobs")
            {
                LocalConf.Current.HideTourJobs = HideTourJobs;
                if (SelectedTabIndex == TAB_PENDING_INDEX)
                {
                    DisplayPendingMissions(_noReload: true);
                }
            }
            else if (propertyName == "HideVAJobs")
            {
                LocalConf.Current.HideVAJobs = HideVAJobs;
                if (SelectedTabIndex == TAB_PENDING_INDEX)
                {
                    DisplayPendingMissions(_noReload: true);
                }
            }
            else if (propertyName == "ZoomLevel" || propertyName == "MapCenter" || propertyName == "ShowAllAirports" || propertyName == "ShowHeliports")
            {
                // Map moves and zoom changes only matter when all airports are shown; toggling
                // ShowAllAirports or ShowHeliports always reloads. Reload is false, so mission
                // pins are reused and only the viewport airports change.
                if (ShowAllAirports || propertyName == "ShowAllAirports" || propertyName == "ShowHeliports")
                {
                    LoadAirports(false);
                }
            }
            else if (propertyName == "SelectedFBO")
            {
                // Runs even when the FBO is set to null, which ends in DisplayMissions(null) and
                // an empty list.
                LoadSelectedFBOMissions();
            }
            else if (propertyName == "SelectedAirport")
            {
                FilterMissionsWithSelectedAirport();
            }
            else if (propertyName == "SearchAirport")
            {
                if (SearchAirport != null)
                {
                    MapCenter = new Telerik.Windows.Controls.Map.Location(SearchAirport.Latitude, SearchAirport.Longitude);
                }
            }
            else if (propertyName == "BaseAirport")
            {
                // The null checks matter because this can run before the filters object exists or
                // before a filter is selected.
                VMMission2MissionTypeFilters?.SelectedMissionTypeFilter?.ComputeCanQuery();
                VMMission2MissionTypeFilters?.ClearCaches();
            }
        }

        /// <summary>
        /// Runs entirely on the UI thread because it rewrites Missions and SelectedMission, and it
        /// is also reached from the airport-loading thread when LoadAirports clears
        /// SelectedAirport.
        /// </summary>
        private void FilterMissionsWithSelectedAirport()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Missions.Clear();
                if (SelectedAirport == null)
                {
                    if (_displayedMissions != null)
                    {
                        Missions.AddRange(_displayedMissions);
                    }

                    DisplayedMissionsText = $"{Missions.Count} jobs";
                }
                else
                {
                    Guid airportId = SelectedAirport.Airport.Id;
                    if (_displayedMissions != null)
                    {
                        // A mission is kept when any undelivered leg has the airport as its
                        // current, departure or destination airport; a mission whose legs are all
                        // delivered never matches.
                        IEnumerable<MissionVM2> vms = _displayedMissions.Where(m => m.Legs.Any(c => !c.IsDelivered && ((c.CurrentAirport != null && c.CurrentAirport.Id == airportId) || (c.DestinationAirport != null && c.DestinationAirport.Id == airportId) || (c.DepartureAirport != null && c.DepartureAirport.Id == airportId))));
                        Missions.AddRange(vms);
                    }

                    if (_displayedMissions != null)
                    {
                        // For example, 3 of 10 jobs on the search tab with base airport A and
                        // selected airport B reads "3/10 jobs concerning A and B".
                        if (SelectedTabIndex == VMMissions2.TAB_LOGISTIC_CENTER_INDEX && this.BaseAirport != null)
                        {
                            DisplayedMissionsText = $"{Missions.Count}/{_displayedMissions.Count} jobs concerning {BaseAirport.ICAO} and {SelectedAirport.ICAO}";
                        }
                        else
                        {
                            DisplayedMissionsText = $"{Missions.Count}/{_displayedMissions.Count} jobs concerning {SelectedAirport.ICAO}";
                        }
                    }
                }

                // Preselects the race passed to DisplayRacesMissions; this block runs on every
                // refill while _initRaces remains set.
                if (_initRaces && _selectedRaceId != null)
                {
                    SelectedMission = Missions.FirstOrDefault(m => m.Mission.RaceId == _selectedRaceId);
                }

                if (SelectedTabIndex == TAB_PENDING_INDEX)
                {
                    // The requested mission id is cleared only once it is found, so it survives
                    // refills where the list does not contain it yet.
                    if (_initPendingSelectedMissionId != null)
                    {
                        SelectedMission = Missions.FirstOrDefault(m => m.Mission.Id == (Guid)_initPendingSelectedMissionId);
                        if (SelectedMission != null)
                        {
                            _initPendingSelectedMissionId = null;
                        }
                    }
                    else
                    {
                        SelectedMission = Missions.FirstOrDefault(m => m.Mission.Id == _selectedMissionPending?.Id);
                    }
                }
                else if (SelectedTabIndex == TAB_FAVORITED_INDEX)
                {
                    SelectedMission = Missions.FirstOrDefault(m => m.Mission.Id == _selectedMissionFavorited?.Id);
                }
                else if (SelectedTabIndex == TAB_LOGISTIC_CENTER_INDEX)
                {
                    SelectedMission = Missions.FirstOrDefault(m => m.Mission.Id == _selectedMissionSearchNew?.Id);
                }
                else if (SelectedTabIndex == TAB_FBO_QUERIES_INDEX)
                {
                    SelectedMission = Missions.FirstOrDefault(m => m.Mission.Id == _selectedMissionFBO?.Id);
                }
                else if (SelectedTabIndex == TAB_OUTSOURCING_INDEX)
                {
                    SelectedMission = Missions.FirstOrDefault(m => m.Mission.Id == _selectedMissionOutsourcing?.Id);
                }


                // Falls back to the first mission when the remembered one is absent; with an empty
                // list SelectedMission stays null.
                if (SelectedMission == null)
                {
                    SelectedMission = Missions.FirstOrDefault();
                }
            });
        }

        void CommandManageFbo()
        {
            // Uses SelectedFBO without a null check, so the command relies on an FBO being
            // selected.
            Navigation.NavigateToManageFBO(SelectedFBO.Id);
        }

        void CommandOutsource()
        {
            Navigation.NavigateToOutsource();
        }

        void CommandGoToSearchedAirport()
        {
            if (SearchAirport != null)
            {
                MapCenter = new Location(SearchAirport.Latitude, SearchAirport.Longitude);
            }
        }

        /// <summary>
        /// Runs the search on a worker thread; SearchMissions catches its own exceptions, so
        /// ShowLoader is reset afterwards.
        /// </summary>
        public void CommandSearchMissionsAsync()
        {
            if (!CanQuery)
            {
                return;
            }

            Task.Run(delegate
            {
                ShowLoader = true;
                SearchMissions();
                ShowLoader = false;
            });
        }

        void CommandSearchMissionsOutsourceAsync()
        {
            // No exception handling here or in SearchMissionsOutsource, so a failure in the
            // outsource call ends the task before ShowLoader is reset.
            Task.Run(delegate
            {
                ShowLoader = true;
                SearchMissionsOutsource();
                ShowLoader = false;
            });
        }

        /// <summary>
        /// Switches to the search tab first, which shows the cached search results, then sets the
        /// base airport, which clears the filter caches, and finally runs the search command, which
        /// still checks CanQuery.
        /// </summary>
        void CommandSeeJobsAtSelectedAirport()
        {
            if (SelectedAirport != null)
            {
                // Index 1 is TAB_LOGISTIC_CENTER_INDEX.
                SelectedTabIndex = 1;
                BaseAirport = SelectedAirport.Airport;
                SearchMissionsCommand.Execute(null);
            }
        }
        #endregion

        #region ACTUAL COMMANDS

        /// <summary>
        /// Exports all displayed missions into a file chosen by the user.
        /// </summary>
        private void CommandExportToCSV()
        {
            if (_displayedMissions == null)
            {
                return;
            }

            // Missions without legs or without an underlying Mission are left out; if none remain,
            // no file dialog is shown.
            List<MissionVM2> displayMissions = _displayedMissions.Where(m => m.Legs != null && m.Legs.Count > 0 && m.Mission != null).ToList();

            if (displayMissions.Count == 0)
            {
                return;
            }

            List<string> lines = new List<string>();
            // Semicolon-separated header with 18 columns, in the same order as the format indices
            // 0 to 17 below.
            lines.Add("Job;Description;Aircraft;Airport;Destination;Weight;PAX;Total Weight;Heading;Distance;Fragile;Human Pilot Required;Available Time;Minimum Airport Size;Expiration Time;Penalty;Pay;Work Order");

            foreach (MissionVM2 displayMission in displayMissions)
            {
                foreach (VMMissionLeg leg in displayMission.Legs)
                {
                    string fragile = leg.IsFragileCargo ? "x" : "";
                    string isHuman = leg.IsHumanOnly ? "x" : "";
                    string workOrder = leg.WorkOrderDisplay;

                    // One line per leg: mission values such as description, expiration, penalty
                    // and pay repeat on each leg line, and heading and distance are formatted with
                    // no decimals.
                    lines.Add(string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8:N0};{9:N0};{10};{11};{12};{13};{14};{15};{16};{17}",
                        displayMission.Mission.Description,
                        leg.Description,
                        leg.CurrentAircraft?.Identifier,
                        leg.CurrentAirport?.ICAO,
                        leg.DestinationAirport?.ICAO,
                        WeightConverterNoUnit.Convert(leg.Weight),
                        leg.PAXDisplay,
                        WeightConverterNoUnit.Convert(leg.TotalWeightinLbs),
                        leg.Heading,
                        leg.Distance,
                        fragile,
                        isHuman,
                        leg.AvailableTime,
                        displayMission.AirportMinSize,
                        displayMission.Mission.ExpirationDate,
                        displayMission.Mission.RealPenality,
                        displayMission.Mission.RealPay,
                        workOrder));
                }
            }

            // The dialog runs on the calling thread; the file is written only when the user
            // confirms a name.
            SaveFileDialog saveDlg = new SaveFileDialog();
            saveDlg.DefaultExt = ".csv";
            saveDlg.Filter = "CSV (*.csv)|*.csv";
            if (saveDlg.ShowDialog(Application.Current.MainWindow) == true)
            {
                System.IO.File.WriteAllLines(saveDlg.FileName, lines);
            }
        }



        void CMDRefreshPendingJobs()
        {
            // Forces a server reload of the pending list, unlike the hide toggles, which reuse the
            // cache.
            DisplayPendingMissions(_noReload: false);
        }

        #endregion

        /// <summary>
        /// Removes a given mission from all selected nissions list and dosplayed missions list.
        /// </summary>
        /// <param name="mission"></param>
        public void RemoveMissionFromDisplay(MissionVM2 mission)
        {
            if (Missions.Contains(mission))
            {
                Missions.Remove(mission);
            }
            // The search, favourites and outsource caches are updated too, so switching tabs back
            // does not bring the mission back from those lists.
            _missionsSearchNew?.Remove(mission);
            _missionsFavorited?.Remove(mission);
            _missionsSearchOutsource?.Remove(mission);
            _displayedMissions?.Remove(mission);
            // Recomputed because the removed mission may have been the one that made the freelance
            // column visible.
            ComputeShowFreelanceCol();
        }
        #endregion

        /// <summary>
        /// The banner is updated on the caller's thread, then the load runs on a worker thread; the
        /// default reloads from the server, as used by tab selection.
        /// </summary>
        public void DisplayPendingMissions(bool _noReload = false)
        {
            ComputeBannerTitle();
            Task.Run(delegate
            {
                ShowLoader = true;
                try
                {
                    List<MissionVM2> vms;
                    // The cache is used only when a reload is not wanted and a cache exists, so
                    // the first call always hits the server.
                    if (!_noReload || _missionsPending == null)
                    {
                        List<BrariTec.Api.Mission> missions = GlobalData.Instance.SoapClient.GetMissionsByCompanyID(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
                        // Regular missions and those tied to a regular route flight are excluded.
                        // Sorting on a bool descending puts main quests first, then everything is
                        // alphabetical by description: main quest Z, then jobs A and B.
                        missions = missions.Where(m => (m.Category != MissionCategory.Regular && !m.RegularRouteFlightId.HasValue)).OrderByDescending(m => m.Category == MissionCategory.MainQuest).ThenBy(m => m.Description).ToList();
                        CompanyWorkOrders = GlobalData.Instance.SoapClient.GetWorkOrders(this.AccessParams, this.CurrentCompany.Id, null, null);
                        _missionsPending = missions.Select(m => new MissionVM2(this, m, false, false)).ToList();
                    }

                    // Each hide filter builds a new list with ToList, so _missionsPending stays
                    // complete and turning a hide option off restores those jobs without a server
                    // call.
                    vms = _missionsPending;

                    if (HideLevelMissions)
                    {
                        vms = vms.Where(m => m.Mission.Category != MissionCategory.MainQuest).ToList();
                    }
                    if (HideTourJobs)
                    {
                        vms = vms.Where(m => !m.Mission.TourId.HasValue).ToList();
                    }
                    // Jobs owned by the current VA are hidden only for a company that is not
                    // itself the VA, matching the CanHideVAJobs condition in the constructor.
                    if (HideVAJobs && !CurrentCompany.IsVA && GlobalData.Instance.CurrentVA != null)
                    {
                        vms = vms.Where(m => m.Mission.CompanyId != GlobalData.Instance.CurrentVA.Id).ToList();
                    }

                    DisplayMissions(vms);

                }
                catch (Exception e)
                {
                    App.HandleException(e);
                }
                ShowLoader = false;
            });
        }

        /// <summary>
        /// Favourites have no reuse path: every display fetches the list from the server again.
        /// </summary>
        public void DisplayFavoritedMissions()
        {
            ComputeBannerTitle();
            Task.Run(delegate
            {
                ShowLoader = true;
                try
                {
                    List<BrariTec.Api.Mission> missions = GlobalData.Instance.SoapClient.FavoritesGetMissions(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
                    _missionsFavorited = missions.Select(m => new MissionVM2(this, m, true, false)).ToList();
                    DisplayMissions(_missionsFavorited);
                }
                catch (Exception e)
                {
                    App.HandleException(e);
                }
                ShowLoader = false;
            });
        }

        public void DisplaySearchNewMissions()
        {
            // Shows an empty list when no search has run yet, or when there is no base airport and
            // the active filter cannot generate missions by itself; otherwise the cached results
            // are shown without a new search.
            if ((BaseAirport == null && !VMMission2MissionTypeFilters.SelectedMissionTypeFilter.CanGenerateSpecificMissions) || _missionsSearchNew == null)
            {
                ComputeBannerTitle();
                DisplayMissions(null);
            }
            else
            {
                List<MissionVM2> vms = _missionsSearchNew;
                ComputeBannerTitle();
                DisplayMissions(vms);
            }
        }

        public void DisplaySearchOutsourceMissions()
        {
            // The cache is null until the first outsource search; afterwards only local filtering
            // happens here.
            if (_missionsSearchOutsource == null)
            {
                ComputeBannerTitle();
                DisplayMissions(null);
            }
            else
            {
                // An outsourced job is kept only if it has no more passengers than
                // OutsourceMaxPax, cargo weight within OutsourceMaxWeight, and, when "show only
                // mine" is on, it was outsourced by the current company.
                List<MissionVM2> vms = _missionsSearchOutsource.Where(m =>
                    (m.PassengersCharter <= OutsourceMaxPax)
                    && (m.WeightCargos <= OutsourceMaxWeight)
                    && (!OutsourceShowOnlyMine
                    || (m.Mission.AssignedWork.AssignedFromCompanyId == GlobalData.Instance.CurrentCompany.Id))
                ).ToList();

                ComputeBannerTitle();
                DisplayMissions(vms);
            }


        }

        /// <summary>
        /// When no FBO is selected, choosing one triggers the load through OnPropertyChanged;
        /// otherwise the current FBO is reloaded directly. With no FBOs, SelectedFBO becomes null
        /// and the list ends up empty.
        /// </summary>
        public void DisplayFBOQueryMissions()
        {
            if (SelectedFBO == null)
            {
                // Used during Init to open the FBO the caller asked for; if that id is not in
                // FBOs, SelectedFBO becomes null.
                if (_initFBOId != null)
                {
                    SelectedFBO = FBOs.FirstOrDefault(f => f.Id == _initFBOId);
                }
                else
                {
                    SelectedFBO = FBOs.FirstOrDefault();
                }
            }
            else
            {
                this.LoadSelectedFBOMissions();
            }

            ComputeBannerTitle();
        }

        /// <summary>
        /// Results are stored in _missionsSearchNew.
        /// </summary>
        public void SearchMissions()
        {
            // Current settings are saved first, so they persist even when the search then stops
            // early or fails.
            SetupConfParametersForMissionSearch();

            try
            {
                VMMissionTypeFilter selectedMissionTypeFilter = VMMission2MissionTypeFilters.SelectedMissionTypeFilter;
                MissionsBusiness.InitInstant();
                List<Mission> missionsToAdd;

                // Filters that generate their own missions skip the base airport, small airport
                // and vanilla airport checks below.
                if (selectedMissionTypeFilter.CanGenerateSpecificMissions)
                {
                    missionsToAdd = selectedMissionTypeFilter.GenerateSpecificMissions();
                }
                else
                {
                    // selectedMissionTypeFilter.CanGenerateSpecificMissions == false so we use "PaxCargoFilter"
                    if (BaseAirport == null) return;

                    //Cannot ask for jobs at small airports if company does not want it.
                    if (!GlobalData.Instance.CurrentCompany.UseSmallAirports && BaseAirport.Size < 2)
                    {
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            MessageBox.Show("You cannot ask for jobs on small airports (\"Options > Preferences > Company Configuration > Use Small Airports\" option is unchecked)");
                        });
                        return;
                    }

                    // The check applies only when the company limits itself to vanilla airports
                    // and uses a simulator; each connector is matched to its own flag, both P3D
                    // builds share one, and any other connector passes.
                    if (GlobalData.Instance.CurrentCompany.UseOnlyVanillaAirports && !GlobalData.Instance.CurrentCompany.NoSimulator)
                    {
                        if (((LocalConf.Current.SimConnector == (int)SimConnectorEnum.FS2020 && BaseAirport.IsNotInVanillaFS2020) ||
                            (LocalConf.Current.SimConnector == (int)SimConnectorEnum.FSX && BaseAirport.IsNotInVanillaFSX) ||
                            (LocalConf.Current.SimConnector == (int)SimConnectorEnum.XPlane && BaseAirport.IsNotInVanillaXPLANE) ||
                            (LocalConf.Current.SimConnector == (int)SimConnectorEnum.P3Dx32 && BaseAirport.IsNotInVanillaP3D) ||
                            (LocalConf.Current.SimConnector == (int)SimConnectorEnum.P3Dx64 && BaseAirport.IsNotInVanillaP3D)))
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "This airport is not available in your simulator. \r\nIf you installed an add-on including this airport, you can uncheck 'Only use vanilla airports' in the Global Settings to get jobs at this airport.", $"Airport {BaseAirport.ICAO} not available in your simulator");
                            });
                            return;

                        }
                    }

                    // Request parameters, filter parameters and the search-around flag all come
                    // from the active filter, and its FilterMissions then runs a second, local
                    // pass over the returned missions.
                    MissionRequestParameters missionRequestParameters = selectedMissionTypeFilter.GetMissionRequestParameters();
                    MissionFilterParameters missionFilterParameters = selectedMissionTypeFilter.GetMissionRequestFilters();
                    bool searchAround = selectedMissionTypeFilter.GetSearchAround();

                    missionsToAdd = MissionsBusiness.GetMissions(missionRequestParameters, missionFilterParameters, searchAround);

                    //Filters missions as necessary.
                    missionsToAdd = selectedMissionTypeFilter.FilterMissions(missionsToAdd);

                }

                // Results are sorted by ascending total distance; a mission whose view model
                // throws during construction is dropped, so the shown count can be lower than the
                // number returned.
                _missionsSearchNew = missionsToAdd.OrderBy(m => m.TotalDistance).Select(m =>
                {
                    try
                    {
                        return new MissionVM2(this, m, true, false);
                    }
                    catch (Exception)
                    {
                        return null;
                    }
                }).Where(m => m != null).ToList();

                // The filter receives the same list object as the cache.
                VMMission2MissionTypeFilters.SelectedMissionTypeFilter.Missions = _missionsSearchNew;

                DisplaySearchNewMissions();

                // After a search from an airport the map is recentred on it, which reloads airport
                // pins only when ShowAllAirports is on.
                if (BaseAirport != null)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MapCenter = new Location(BaseAirport.Latitude, BaseAirport.Longitude);
                    });
                }
            }
            catch (Exception e)
            {
                // Errors are shown to the user and logged, not rethrown; if the failure happens
                // before the assignment above, the previous results remain cached.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, e.Message);
                });
                App.LogException(e);
            }
        }




        private void SearchMissionsOutsource()
        {
            // Every outsource job for the company is fetched and sorted by distance; the pax,
            // weight and owner limits are applied afterwards in DisplaySearchOutsourceMissions.
            List<Mission> ms = GlobalData.Instance.SoapClient.GetOutsourceMissions(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            _missionsSearchOutsource = ms.OrderBy(m => m.TotalDistance).Select(m => new MissionVM2(this, m, true, false)).ToList();

            DisplaySearchOutsourceMissions();

            return;
        }

        private List<MissionVM2> _displayedMissions;

        /// <summary>
        /// Common end point of every loader; null is accepted and clears the list, incidents and
        /// count.
        /// </summary>
        public void DisplayMissions(List<MissionVM2> missions)
        {
            // Assigned immediately on the caller's thread, while Missions updates later on the UI
            // thread; export, filtering and airport loading read this field rather than Missions.
            _displayedMissions = missions;

            ViewModelBase.InvokeOnUIThread(() =>
            {
                AllIncidents.Clear();
                if (missions != null)
                {
                    AllIncidents.AddRange(missions.SelectMany(m => m.Incidents));
                }

                Missions.Clear();
                if (missions != null)
                {
                    MissionsCount = missions.Count;
                }
                else
                {
                    MissionsCount = 0;
                }
                if (missions != null)
                {
                    Missions.AddRange(missions);
                }

                // A reload rebuilds the mission pins and clears SelectedAirport, which refills
                // Missions from _displayedMissions and reselects the tab's remembered mission.
                LoadAirports(reload: true);
                ComputeShowFreelanceCol();
            });
        }

        private void ComputeShowFreelanceCol()
        {
            // The column shows only when at least one mission has a freelance aircraft and at
            // least one has a taken date; these need not be the same mission.
            if (Missions == null || Missions.Count == 0
                || (Missions.All(m => (m.AircraftFreelance == null)))
                || Missions.All(m => m.Mission.TakenDate == null))
            {
                ShowFreelanceCol = false;
            }
            else
            {
                ShowFreelanceCol = true;
            }
        }

        /// <summary>
        /// Resets every tab flag, then enables the flags and starts the loader for the selected
        /// tab. An index outside 0 to 4 leaves all flags false and loads nothing, so Missions keeps
        /// its previous content.
        /// </summary>
        private void ComputeDisplayedMissions()
        {
            TabSearchNew = false;
            TabPending = false;
            TabFBOQueries = false;
            TabFavs = false;
            TabOutsourcing = false;
            CanAssignToVAMember = false;
            ShouldDisplayWorkOrdersCol = false;
            if (SelectedTabIndex == TAB_PENDING_INDEX)
            {
                ShowFBOQueryColor = false;
                CanFavorite = false;
                TabPending = true;
                // The work order column is hidden in human-only worlds.
                ShouldDisplayWorkOrdersCol = !GlobalData.Instance.CurrentWorld.IsHumanOnly;
                CanAssignToVAMember = VABusiness.ComputeCanAssignToVAMember();

                DisplayPendingMissions();
            }
            else if (SelectedTabIndex == TAB_FAVORITED_INDEX)
            {
                ShowFBOQueryColor = false;
                CanFavorite = true;
                TabFavs = true;
                DisplayFavoritedMissions();
            }
            else if (SelectedTabIndex == TAB_LOGISTIC_CENTER_INDEX)
            {
                ShowFBOQueryColor = false;
                CanFavorite = true;
                TabSearchNew = true;
                DisplaySearchNewMissions();
            }
            else if (SelectedTabIndex == TAB_FBO_QUERIES_INDEX)
            {
                ShowFBOQueryColor = true;
                CanFavorite = true;
                TabFBOQueries = true;
                DisplayFBOQueryMissions();
            }
            else if (SelectedTabIndex == TAB_OUTSOURCING_INDEX)
            {
                ShowFBOQueryColor = false;
                CanFavorite = false;
                TabOutsourcing = true;
                DisplaySearchOutsourceMissions();

            }
        }

        /// <summary>
        /// The refresh button is shown only on the pending tab; the search tab title includes the
        /// base airport's code, title-cased name and size when one is set.
        /// </summary>
        private void ComputeBannerTitle()
        {
            ShowRefreshPendingJobsButton = SelectedTabIndex == VMMissions2.TAB_PENDING_INDEX;
            if (SelectedTabIndex == TAB_PENDING_INDEX)
            {
                BannerTitle = "My Pending Jobs";
            }
            else if (SelectedTabIndex == TAB_FAVORITED_INDEX)
            {
                BannerTitle = "Favorited Jobs";
            }
            else if (SelectedTabIndex == TAB_LOGISTIC_CENTER_INDEX)
            {
                if (this.BaseAirport != null)
                {
                    BannerTitle = $"Available Charter Jobs involving {BaseAirport.ICAO} - {Helper.ToTitleCase(BaseAirport.Name)} (size {BaseAirport.Size})";
                }
                else
                {
                    BannerTitle = "Search for Jobs";
                }
            }
            else if (SelectedTabIndex == TAB_FBO_QUERIES_INDEX)
            {
                BannerTitle = "FBO Queries";
            }
            else if (SelectedTabIndex == TAB_OUTSOURCING_INDEX)
            {
                BannerTitle = "Outsourcing";
            }

            // The bonus is appended on every tab except outsourcing, as a whole percentage: a
            // factor of 0.15 shows as 15 percent with the culture's percent sign.
            if (GlobalData.Instance.CurrentCompany.PayBonusFactor > 0 && SelectedTabIndex != TAB_OUTSOURCING_INDEX)
            {
                BannerTitle += $" - Bonus Factor : {GlobalData.Instance.CurrentCompany.PayBonusFactor:P0}";
            }
        }

        /// <summary>
        /// Loader state: _isAirportsLoading marks a running load, _waitForLoadingAirports drives
        /// the debounce loop, and _reloadAirportsRequested carries a reload request from a call
        /// that arrived during a run.
        /// </summary>
        ThreadCatch _airportLoadingThread;
        bool _waitForLoadingAirports;
        bool _isAirportsLoading;
        bool _reloadAirportsRequested;

        private void LoadAirports(bool reload)
        {
            // Only one airport load runs at a time. A call that arrives while one is running only
            // raises _waitForLoadingAirports (and records a reload request), and the running thread
            // picks the change up in its debounce loop instead of a second thread starting.
            if (_isAirportsLoading)
            {
                if (reload)
                {
                    _reloadAirportsRequested = true;
                }
                _waitForLoadingAirports = true;
                return;
            }

            _isAirportsLoading = true;
            _waitForLoadingAirports = true;

            // The rest of this method runs on the new thread; only the final collection swap goes
            // back to the UI thread.
            _airportLoadingThread = new ThreadCatch(delegate
            {
                // Without a map, its visible area or the target collections there is nothing to
                // draw, so the busy flag is cleared and the load ends before the debounce loop.
                if (_missionsAirports == null || Map == null || Map.LocationRect == null || SelectedMissionAirports == null)
                {
                    _isAirportsLoading = false;
                    return;
                }

                try
                {
                    // A second call at 100 ms makes the loop run from 150 to 300 ms, so the load
                    // proceeds at about 300 ms, after a full 150 ms without calls.
                    while (_waitForLoadingAirports)
                    {
                        _waitForLoadingAirports = false;
                        Thread.Sleep(150);
                    }

                    // A reload requested during the wait upgrades this run, so the viewport-only
                    // request that started it does not drop a later request to rebuild mission
                    // pins.
                    if (_reloadAirportsRequested)
                    {
                        _reloadAirportsRequested = false;
                        reload = true;
                    }

                    List<AirportMapVM> airports = new List<AirportMapVM>();

                    // Rebuilding also clears SelectedAirport, because the previous pins, and so
                    // the selected one, may no longer belong to the displayed missions.
                    if (reload || _missionsAirports.Count == 0)
                    {
                        _missionsAirports.Clear();
                        if (_displayedMissions != null)
                        {
                            foreach (MissionVM2 missionVM in _displayedMissions)
                            {
                                _missionsAirports.AddRange(LoadAirportsForSelectedMission(missionVM));
                            }
                        }
                        SelectedAirport = null;
                    }

                    airports.AddRange(_missionsAirports);

                    if (ShowAllAirports)
                    {
                        Telerik.Windows.Controls.Map.LocationRect rect = Map.LocationRect;

                        // An empty area or NaN height means the map has no usable bounds; the load
                        // ends before the UI update, so the pins already shown stay unchanged.
                        if (rect.IsEmpty || double.IsNaN(rect.Height))
                        {
                            _isAirportsLoading = false;
                            return;
                        }

                        // addSize0 is fixed to true here, so minIndex stays 0 and the closest zoom
                        // band asks for every airport size.
                        bool addSize0 = true;
                        int minSize;
                        int minIndex = 0;
                        if (!addSize0) minIndex = 1;

                        // Zoom 4 or below adds no system airports; 5 uses minimum size 5; 6 to 8,
                        // including the default 8, uses 4; 9 and above uses 0.
                        if (ZoomLevel > 4)
                        {
                            ShowAirportsSize5 = true;
                            if (ZoomLevel < 6)
                            {
                                minSize = 5;
                                ShowAirportsSize4 = false;
                                ShowAirportsSize321 = false;
                                ShowAirportsSize0 = false;
                            }
                            else if (ZoomLevel < 9)
                            {
                                minSize = 4;
                                ShowAirportsSize4 = true;
                                ShowAirportsSize321 = false;
                                ShowAirportsSize0 = false;
                            }
                            else
                            {
                                minSize = minIndex;
                                ShowAirportsSize4 = true;
                                ShowAirportsSize321 = true;
                                ShowAirportsSize0 = addSize0;
                            }

                            // The visible rectangle, the zoom-derived minimum size and
                            // ShowHeliports are passed to the cache, and each result is wrapped as
                            // a pin.
                            List<AirportMapVM> systemAirports = LocalAirportsCache.Instance.GetSystemAirportsInBounds(rect, minSize, ShowHeliports).Select(a => new AirportMapVM(a)).ToList();
                            airports.AddRange(systemAirports);
                        }
                        else
                        {
                            ShowAirportsSize5 = false;
                            ShowAirportsSize4 = false;
                            ShowAirportsSize321 = false;
                            ShowAirportsSize0 = false;
                        }
                    }
                    else
                    {
                        ShowAirportsSize5 = false;
                        ShowAirportsSize4 = false;
                        ShowAirportsSize321 = false;
                        ShowAirportsSize0 = false;
                    }

                    ViewModelBase.InvokeOnUIThread(delegate
                    {
                        SelectedMissionAirports.Clear();
                        SelectedMissionAirports.AddRange(airports);
                        // The busy flag is only cleared on the UI thread after the collection is
                        // swapped, so a new load cannot start while the old result is still being
                        // applied. If an exception is thrown before this point, the flag is
                        // cleared after logging.
                        _isAirportsLoading = false;
                    });
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                    _isAirportsLoading = false;
                }
            });
            _airportLoadingThread.Start();
        }

        /// <summary>
        /// Returns pins for every cargo and charter still worth showing; entries are added per item
        /// without removing duplicates, and a null mission gives an empty list.
        /// </summary>
        private List<AirportMapVM> LoadAirportsForSelectedMission(MissionVM2 m)
        {
            List<AirportMapVM> ams = new List<AirportMapVM>();
            if (m != null)
            {
                BrariTec.Api.Mission mission = m.Mission;
                if (mission.Cargos != null)
                {
                    // A cargo is skipped only when it has been unloaded at its destination and has
                    // no race, no POI mappings and no incident; otherwise its current airport,
                    // destination and the current airport of its aircraft are each added when
                    // known.
                    foreach (Cargo ca in mission.Cargos.Where(c => !(c.LastUnloadDate.HasValue && c.CurrentAirportId == c.DestinationAirportId && c.RaceId == null && (c.CharterPOIMappings == null || c.CharterPOIMappings.Count == 0) && c.IncidentId == null)).OrderBy(c => c.Description))
                    {
                        if (ca.CurrentAirportId.HasValue)
                        {
                            ams.Add(new AirportMapVM(LocalAirportsCache.Instance.GetAirport(ca.CurrentAirportId.Value)));
                        }

                        if (ca.DestinationAirportId.HasValue)
                        {
                            ams.Add(new AirportMapVM(LocalAirportsCache.Instance.GetAirport(ca.DestinationAirportId.Value)));
                        }
                        
                        if (ca.CurrentAircraft != null)
                        {
                            if (ca.CurrentAircraft.CurrentAirportId.HasValue)
                            {
                                ams.Add(new AirportMapVM(LocalAirportsCache.Instance.GetAirport(ca.CurrentAircraft.CurrentAirportId.Value)));
                            }
                        }

                    }
                }
                if (mission.Charters != null)
                {
                    // The same rule as for cargo, without the race condition.
                    foreach (Charter ch in mission.Charters.Where(c => !(c.LastUnloadDate.HasValue && c.CurrentAirportId == c.DestinationAirportId && (c.CharterPOIMappings == null || c.CharterPOIMappings.Count == 0) && c.IncidentId == null)).OrderBy(c => c.Description))
                    {
                        if (ch.CurrentAirportId.HasValue)
                        {
                            ams.Add(new AirportMapVM(LocalAirportsCache.Instance.GetAirport(ch.CurrentAirportId.Value)));
                        }

                        if (ch.DestinationAirportId.HasValue)
                        {
                            ams.Add(new AirportMapVM(LocalAirportsCache.Instance.GetAirport(ch.DestinationAirportId.Value)));
                        }

                        if (ch.CurrentAircraft != null)
                        {
                            if (ch.CurrentAircraft.CurrentAirportId.HasValue)
                            {
                                ams.Add(new AirportMapVM(LocalAirportsCache.Instance.GetAirport(ch.CurrentAircraft.CurrentAirportId.Value)));
                            }
                        }
                    }
                }
            }
            return ams;
        }

        /// <summary>
        /// Runs the synchronous FBO load on a worker thread so the server calls do not block the
        /// caller.
        /// </summary>
        private void LoadSelectedFBOMissions()
        {
            Task.Run(delegate
            {
                LoadSelectedFBOMissionsSync();
            });
        }

        /// <summary>
        /// For each query of the selected FBO, two server calls run in sequence: the first
        /// regenerates its missions and the second fetches them. The missions of all queries are
        /// merged into one displayed list.
        /// </summary>
        private void LoadSelectedFBOMissionsSync()
        {
            ShowLoader = true;
            if (SelectedFBO != null)
            {
                List<MissionVM2> missionsVm = new List<MissionVM2>();

                List<BrariTec.Api.FBOLogisticQuery> queries = GlobalData.Instance.SoapClient.GetFBOLogisticQueries(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, SelectedFBO.Id);
                List<VMFBOLogisticQuery> queriesVM = new List<VMFBOLogisticQuery>();
                foreach (FBOLogisticQuery query in queries)
                {
                    FBOLogisticQuery newQuery = GlobalData.Instance.SoapClient.FBOLogisticQueryGenerateMissions(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, query.Id, (BrariTec.Api.SimConnectorEnum)LocalConf.Current.SimConnector);
                    List<MissionVM2> newMissionsVm = GlobalData.Instance.SoapClient.FBOLogisticQueryGetMissions(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, query.Id).Select(m => new MissionVM2(this, m, true, false)).ToList();
                    // Query view models are built from the regenerated query returned by the
                    // server, each with an empty FBO list.
                    queriesVM.Add(new VMFBOLogisticQuery(newQuery.FBOId, newQuery.Order, newQuery, true, new List<BrariTec.Api.FBO>()));
                    missionsVm.AddRange(newMissionsVm);
                }

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    Queries.Clear();
                    Queries.AddRange(queriesVM);
                });
                // The Queries update is only posted to the UI thread, so it may apply after the
                // mission display has started.
                DisplayMissions(missionsVm);
            }
            else
            {
                DisplayMissions(null);
            }
            ShowLoader = false;
        }

        /// <summary>
        /// Copies the current view and PAX/cargo filter settings into LocalConf and saves them, so
        /// the next Init and SetupConfParameters start from them.
        /// </summary>
        private void SetupConfParametersForMissionSearch()
        {
            LocalConf.Current.OutsourceShowOnlyMine = OutsourceShowOnlyMine;
            LocalConf.Current.DoNotShowMainQuests = HideLevelMissions;
            LocalConf.Current.HideTourJobs = HideTourJobs;
            LocalConf.Current.HideVAJobs = HideVAJobs;
            LocalConf.Current.JobsShowAllAirports = ShowAllAirports;
            LocalConf.Current.JobsShowAircrafts = ShowAircrafts;

            // These PAX/cargo filter values are what later searches and the outsource limits start
            // from.
            LocalConf.Current.LastMissionAirportMinSize = VMMission2MissionTypeFilters.PAXCargoFilter.AirportMinSize;
            LocalConf.Current.LogisticCenterRangeMin = VMMission2MissionTypeFilters.PAXCargoFilter.MinRange;
            LocalConf.Current.LogisticCenterRangeMax = VMMission2MissionTypeFilters.PAXCargoFilter.MaxRange;

            LocalConf.Current.LastMissionMinCargoWeight = VMMission2MissionTypeFilters.PAXCargoFilter.MinWeight;
            LocalConf.Current.LastMissionMaxCargoWeight = VMMission2MissionTypeFilters.PAXCargoFilter.MaxWeight;
            LocalConf.Current.LastMissionsMinPax = VMMission2MissionTypeFilters.PAXCargoFilter.MinPax;
            LocalConf.Current.LastMissionsMaxPax = VMMission2MissionTypeFilters.PAXCargoFilter.MaxPax;
            LocalConf.Current.ExcludeMilitary = VMMission2MissionTypeFilters.PAXCargoFilter.ExcludeMilitary;
            LocalConf.Current.ExcludeNoLights = VMMission2MissionTypeFilters.PAXCargoFilter.ExcludeNoLights;
            LocalConf.Current.ExcludeTimeConstrainedJobs = VMMission2MissionTypeFilters.PAXCargoFilter.ExcludeTimeConstrainedJobs;
            LocalConf.Current.ExcludeUnavailableJobs = VMMission2MissionTypeFilters.PAXCargoFilter.ExcludeUnavailableJobs;
            LocalConf.Current.ExcludeHumanOnlyJobs = VMMission2MissionTypeFilters.PAXCargoFilter.ExcludeHumanOnlyJobs;
            LocalConf.Current.LogisticCenterOnlyUseFavAirports = VMMission2MissionTypeFilters.PAXCargoFilter.OnlyUseFavoriteAirports;
            LocalConf.Current.MissionsExcludeHeliports = VMMission2MissionTypeFilters.PAXCargoFilter.ExcludeHeliports;
            LocalConf.Current.MissionsOnlyIncludeHeliports = VMMission2MissionTypeFilters.PAXCargoFilter.OnlyIncludeHeliports;
            LocalConf.Current.Save();
        }
    }
}
