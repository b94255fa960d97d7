/*
 * Drives a fleet map page: it keeps the company's aircraft list, filtered by active airport, class
 * and status and then sorted, plus the airports, basecamps, employees and cargo or charter groups
 * drawn on a Telerik RadMap. Init loads employees, FBOs and aircraft classes, then SetVMs builds
 * the combo lists, and the setters of their selections feed FilterAircrafts. Map movement, zoom
 * and layer toggles call LoadAirportsAndMetars, which waits out bursts of calls on a background
 * thread, reads the visible Map.LocationRect and publishes FleetAirportVMs on the UI thread.
 * Handlers on global TCP and employee events are subscribed in the constructor and removed in
 * Dispose, and they rebuild the affected lists. Many settings are saved to LocalConf.Current as
 * they change.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMFleet : BaseViewModel
    {
        /// <summary>
        /// Used as the Thread.Sleep interval in milliseconds by the wait loop in
        /// LoadAirportsAndMetars, so a burst of map changes must pause for this long before
        /// airports are loaded.
        /// </summary>
        public const int MAP_REFRESH_SEC = 150; // MillisecondsTimeout

        #region Variables/Parameters
        /// <summary>
        /// Company FBOs fetched by LoadDataFromServer; SetVMs and the FBO layer of
        /// LoadAirportsAndMetars read this list, so it has to be loaded before either of them runs.
        /// </summary>
        private List<FBO> _myFBOs;

        private System.Windows.Visibility _aircraftIsSelectedVisibility;
        public Visibility AircraftIsSelectedVisibility
        {
            get { return _aircraftIsSelectedVisibility; }
            set
            {
                _aircraftIsSelectedVisibility = value;
                OnPropertyChanged("AircraftIsSelectedVisibility");
            }
        }

        private System.Windows.Visibility _airporttIsSelectedVisibility;
        public Visibility AirportIsSelectedVisibility
        {
            get { return _airporttIsSelectedVisibility; }
            set
            {
                _airporttIsSelectedVisibility = value;
                OnPropertyChanged("AirportIsSelectedVisibility");
            }
        }

        private VMGlobalAircraft _selectedAircraft;
        /// <summary>
        /// A non-null aircraft centers the map on it, stores its Id in local config and is mirrored
        /// into SelectedFleetAircraftMapVM; null collapses the details panel and stores the empty
        /// Guid.
        /// </summary>
        public VMGlobalAircraft SelectedAircraft
        {
            get { return _selectedAircraft; }
            set
            {
                _selectedAircraft = value;
                if (_selectedAircraft == null)
                {
                    AircraftIsSelectedVisibility = Visibility.Collapsed;
                    LocalConf.Current.SelectedAircraftId = default(Guid);
                    SelectedFleetAircraftMapVM = null;
                }
                else
                {
                    // Centers on the aircraft's TelerikLocation; the MapCenter setter ignores this
                    // while _disableMapCentering is set.
                    MapCenter = new Telerik.Windows.Controls.Map.Location(_selectedAircraft.TelerikLocation.Latitude, _selectedAircraft.TelerikLocation.Longitude);
                    AircraftIsSelectedVisibility = Visibility.Visible;
                    LocalConf.Current.SelectedAircraftId = _selectedAircraft.Aircraft.Id;
                    // The two selection properties call each other: this setter assigns
                    // SelectedFleetAircraftMapVM, whose setter assigns SelectedAircraft again, and
                    // that second pass stops at the equality check there because the field is
                    // already set. First throws if the aircraft is not in
                    // GlobalData.Instance.Aircrafts.
                    SelectedFleetAircraftMapVM = GlobalData.Instance.Aircrafts.First(a => a.Aircraft.Id == _selectedAircraft.Aircraft.Id);
                }
                // Runs on every assignment, the nested one included, so a single user selection
                // writes the config twice.
                LocalConf.Current.Save();
                OnPropertyChanged("SelectedAircraft");
            }
        }

        private VMGlobalAircraft _selectedFleetAircraftMapVM;
        /// <summary>
        /// The selection as seen on the map; it flags the chosen aircraft VM as visibly selected
        /// and hides the flag on the one chosen before.
        /// </summary>
        public VMGlobalAircraft SelectedFleetAircraftMapVM
        {
            get { return _selectedFleetAircraftMapVM; }
            set
            {
                // Returning on the same instance is what ends the mutual recursion with
                // SelectedAircraft.
                if (_selectedFleetAircraftMapVM == value) return;
                if (_selectedFleetAircraftMapVM != null)
                    _selectedFleetAircraftMapVM.IsSelectedAircraftVisibility = Visibility.Hidden;
                _selectedFleetAircraftMapVM = value;
                if (value != null)
                {
                    // AircraftVMs holds elements taken from GlobalData.Instance.Aircrafts by
                    // FilterAircrafts, so this lookup by Id finds the entry in the filtered list;
                    // it yields null when the filters have left that aircraft out.
                    SelectedAircraft = AircraftVMs.FirstOrDefault(fa => fa.Aircraft.Id == value.Aircraft.Id);
                    value.IsSelectedAircraftVisibility = Visibility.Visible;
                }
                OnPropertyChanged("SelectedFleetAircraftMapVM");
            }
        }

        private AirportMapVM _selectedFleetAirportVM;
        /// <summary>
        /// Highlights the selected map airport: the old one's ICAO label color goes back to the
        /// known-color name White, the new one gets Gold, and the airport details panel follows the
        /// selection.
        /// </summary>
        public AirportMapVM SelectedFleetAirportVM
        {
            get { return _selectedFleetAirportVM; }
            set
            {
                if (_selectedFleetAirportVM != null)
                {
                    _selectedFleetAirportVM.IcaoSelectionColor = System.Drawing.Color.White.ToKnownColor().ToString();
                    AirportIsSelectedVisibility = Visibility.Collapsed;
                }
                if (value != null)
                {
                    value.IcaoSelectionColor = System.Drawing.Color.Gold.ToKnownColor().ToString();
                    AirportIsSelectedVisibility = Visibility.Visible;
                }
                // Assigned only after the restyling, because the code above reads the field as the
                // previous selection.
                _selectedFleetAirportVM = value;
                OnPropertyChanged("SelectedFleetAirportVM");
            }
        }

        /// <summary>
        /// The filtered and sorted fleet list; FilterAircrafts replaces its contents in full on the
        /// UI thread.
        /// </summary>
        public ObservableRangeCollection<VMGlobalAircraft> AircraftVMs
        { get; set; }

        /// <summary>
        /// Airports drawn on the map; LoadAirportsAndMetars rebuilds this list.
        /// </summary>
        public ObservableRangeCollection<AirportMapVM> FleetAirportVMs
        { get; set; }

        public ObservableRangeCollection<AircraftClassComboVM> AircraftClassComboVMs
        { get; set; }

        public ObservableRangeCollection<AircraftStatusComboVM> AircraftStatusComboVMs
        { get; set; }

        public ObservableRangeCollection<FleetAircraftSortOrderVM> FleetAircraftSortOrderVMs
        { get; set; }

        /// <summary>
        /// Airport filter entries from GetActiveAirports; the first entry wraps a null airport and
        /// means all airports.
        /// </summary>
        public ObservableRangeCollection<FleetActiveAirportVM> FleetActiveAirportVMs
        { get; set; }

        public ObservableRangeCollection<FboVM> FleetFBOsVMs
        { get; set; }

        private AircraftClassComboVM _selectedAircraftClassVM;
        /// <summary>
        /// The class, status and sort setters each rerun FilterAircrafts, which does nothing until
        /// all three selections are non-null.
        /// </summary>
        public AircraftClassComboVM SelectedAircraftClassVM
        {
            get { return _selectedAircraftClassVM; }
            set
            {
                _selectedAircraftClassVM = value;
                FilterAircrafts();
                OnPropertyChanged("SelectedAircraftClassVM");
            }
        }

        private AircraftStatusComboVM _selectedAircraftStatusVM;
        public AircraftStatusComboVM SelectedAircraftStatusVM
        {
            get { return _selectedAircraftStatusVM; }
            set
            {
                _selectedAircraftStatusVM = value;
                FilterAircrafts();
                OnPropertyChanged("SelectedAircraftStatusVM");
            }
        }

        private FleetAircraftSortOrderVM _selectedFleetAircraftSortOrderVM;
        public FleetAircraftSortOrderVM SelectedFleetAircraftSortOrderVM
        {
            get { return _selectedFleetAircraftSortOrderVM; }
            set
            {
                _selectedFleetAircraftSortOrderVM = value;
                FilterAircrafts();
                OnPropertyChanged("SelectedFleetAircraftSortOrderVM");
            }
        }

        private FleetActiveAirportVM _selectedFleetActiveAirportVM;
        /// <summary>
        /// Moves the map to the chosen airport when centering is allowed and refilters the list;
        /// the all-airports entry has a null Airport and does not move the map.
        /// </summary>
        public FleetActiveAirportVM SelectedFleetActiveAirportVM
        {
            get { return _selectedFleetActiveAirportVM; }
            set
            {
                _selectedFleetActiveAirportVM = value;
                if (value != null && value.Airport != null)
                {
                    MapCenter = new Telerik.Windows.Controls.Map.Location(value.Airport.Latitude, value.Airport.Longitude);
                }
                // The center is assigned before FilterAircrafts is invoked, so while a caller
                // keeps _disableMapCentering set the map stays where it is.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    FilterAircrafts();
                });
                OnPropertyChanged("SelectedFleetActiveAirportVM");
            }
        }

        private int _zoomLevel;
        /// <summary>
        /// Saved to local config on every set. GetAircraftsToDisplayOnMap and the airport size
        /// tiers in LoadAirportsAndMetars read it.
        /// </summary>
        public int ZoomLevel
        {
            get { return _zoomLevel; }
            set
            {
                _zoomLevel = value;
                OnPropertyChanged("ZoomLevel");
                LocalConf.Current.LastMapZoomLevel = _zoomLevel;
                LocalConf.Current.Save();
            }
        }

        private Telerik.Windows.Controls.Map.Location _mapCenter;
        /// <summary>
        /// Ignored while _disableMapCentering is set. Each accepted change starts
        /// LoadAirportsAndMetars on a pool thread, and its wait loop merges bursts of changes into
        /// one load.
        /// </summary>
        public Telerik.Windows.Controls.Map.Location MapCenter
        {
            get { return _mapCenter; }
            set
            {
                if (!_disableMapCentering)
                {
                    _mapCenter = value;
                    OnPropertyChanged("MapCenter");
                    Task.Run(() =>
                    {
                        LoadAirportsAndMetars();
                    });
                }
            }
        }

        private bool _sortAscendant;
        /// <summary>
        /// The direction used by every sort key in FilterAircrafts; toggling it resorts the list at
        /// once.
        /// </summary>
        public bool SortAscendant
        {
            get { return _sortAscendant; }
            set
            {
                _sortAscendant = value;
                FilterAircrafts();
                OnPropertyChanged("SortAscendant");
            }
        }

        private Rect _mapBounds;
        /// <summary>
        /// Same guard and reload as MapCenter, applied to changes of the visible area.
        /// </summary>
        public Rect MapBounds
        {
            get { return _mapBounds; }
            set
            {
                if (!_disableMapCentering)
                {
                    _mapBounds = value;
                    OnPropertyChanged("MapBounds");
                    Task.Run(() =>
                     {
                         LoadAirportsAndMetars();
                     }
                    );
                }
            }
        }

        private PeopleVM _selectedEmployee;
        /// <summary>
        /// Works as a one-shot action: a non-null employee centers the map on the aircraft they are
        /// in, otherwise on their airport, and the property is then reset to null. Because the
        /// setter always ends empty, picking the same employee again still recenters the map.
        /// </summary>
        public PeopleVM SelectedEmployee
        {
            get { return _selectedEmployee; }
            set
            {
                _selectedEmployee = value;
                if (_selectedEmployee != null)
                {
                    if (_selectedEmployee.People.CurrentAircraft != null)
                    {
                        MapCenter = new Telerik.Windows.Controls.Map.Location(_selectedEmployee.People.CurrentAircraft.Latitude, _selectedEmployee.People.CurrentAircraft.Longitude);
                    }
                    else if (_selectedEmployee.People.CurrentAirport != null)
                    {
                        MapCenter = new Telerik.Windows.Controls.Map.Location(_selectedEmployee.People.CurrentAirport.Latitude, _selectedEmployee.People.CurrentAirport.Longitude);
                    }
                }
                OnPropertyChanged("SelectedEmployee");
                // The recursive call with null skips both centering blocks and only raises the
                // change again.
                if (_selectedEmployee != null)
                    SelectedEmployee = null;
            }
        }

        public BaseCommand LoadDataFromServerCommand
        { get; set; }

        public BaseCommand Navigate2GlobalMarketCommand
        { get; set; }

        public ObservableRangeCollection<VMEmployeesGroups> EmployeesGroups
        { get; set; }

        public ObservableRangeCollection<VMCargoPaxGroups> CargoPaxGroups
        { get; set; }

        public ObservableRangeCollection<PeopleVM> Employees
        { get; set; }

        public ObservableRangeCollection<PathData> AircraftTracks
        { get; set; }

        /// <summary>
        /// Assigned from outside this class; LoadAirportsAndMetars reads its LocationRect from the
        /// loader thread, and Dispose disposes it.
        /// </summary>
        public RadMap Map { get; set; }

        /// <summary>
        /// Suppresses MapCenter and MapBounds updates while lists and selections are rebuilt, so
        /// those steps neither move the map nor start airport loads.
        /// </summary>
        private bool _disableMapCentering;
        /// <summary>
        /// Aircraft to preselect, passed to the constructor; SetVMs prefers it over the Id saved in
        /// local config.
        /// </summary>
        private Guid? _selectedAircraftId;

        private bool _aircraftsAreEmpty;
        public bool AircraftsAreEmpty
        {
            get { return _aircraftsAreEmpty; }
            set
            {
                _aircraftsAreEmpty = value;
                OnPropertyChanged("AircraftsAreEmpty");
            }
        }

        private bool _showAirstrips;
        /// <summary>
        /// Saved and raised only when the value actually changes; OnPropertyChanged then reloads
        /// the airports, and LoadAirportsAndMetars reads this flag to choose the minimum airport
        /// size.
        /// </summary>
        public bool ShowAirstrips
        {
            get { return _showAirstrips; }
            set
            {
                if (_showAirstrips != value)
                {
                    _showAirstrips = value;
                    LocalConf.Current.LastMapShowAirstrips = value;
                    LocalConf.Current.Save();
                    OnPropertyChanged("ShowAirstrips");
                }
            }
        }

        private bool _showAllBasecamps;
        /// <summary>
        /// Saving this and the other layer toggles, and the reload they trigger, happen in
        /// OnPropertyChanged.
        /// </summary>
        public bool ShowAllBasecamps
        {
            get => _showAllBasecamps;
            set
            {
                _showAllBasecamps = value;
                OnPropertyChanged("ShowAllBasecamps");
            }
        }

        private bool _showMyBasecamps;
        public bool ShowMyBasecamps
        {
            get => _showMyBasecamps;
            set
            {
                _showMyBasecamps = value;
                OnPropertyChanged("ShowMyBasecamps");
            }
        }

        private bool _showHeliports;
        public bool ShowHeliports
        {
            get { return _showHeliports; }
            set
            {
                _showHeliports = value;
                OnPropertyChanged("ShowHeliports");
            }
        }

        private bool _showAirports;
        public bool ShowAirports
        {
            get { return _showAirports; }
            set
            {
                _showAirports = value;
                OnPropertyChanged("ShowAirports");
            }
        }

        private bool _showAircrafts;
        public bool ShowAircrafts
        {
            get { return _showAircrafts; }
            set
            {
                _showAircrafts = value;
                OnPropertyChanged("ShowAircrafts");
            }
        }

        private bool _showEmployees;
        public bool ShowEmployees
        {
            get { return _showEmployees; }
            set
            {
                _showEmployees = value;
                OnPropertyChanged("ShowEmployees");
            }
        }

        private bool _showCargosCharters;
        public bool ShowCargosCharters
        {
            get { return _showCargosCharters; }
            set
            {
                _showCargosCharters = value;
                OnPropertyChanged("ShowCargosCharters");
            }
        }

        private bool _showFBOs;
        public bool ShowFBOs
        {
            get { return _showFBOs; }
            set
            {
                _showFBOs = value;
                OnPropertyChanged("ShowFBOs");
            }
        }

        private bool _showAircraftTracks;
        /// <summary>
        /// Saved to local config on every set.
        /// </summary>
        public bool ShowAircraftTracks
        {
            get { return _showAircraftTracks; }
            set
            {
                _showAircraftTracks = value;
                LocalConf.Current.ShowAircraftTracks = value;
                LocalConf.Current.Save();
                OnPropertyChanged("ShowAircraftTracks");
            }
        }
        
        private bool _showMetars;
        public bool ShowMetars
        {
            get { return _showMetars; }
            set
            {
                _showMetars = value;
                OnPropertyChanged("ShowMetars");
            }
        }

        private bool _showAirportsSize5;
        /// <summary>
        /// The four size flags are outputs: LoadAirportsAndMetars sets them from the zoom level so
        /// the view can show or hide each group of airport sizes.
        /// </summary>
        public bool ShowAirportsSize5
        {
            get { return _showAirportsSize5; }
            set
            {
                _showAirportsSize5 = value;
                OnPropertyChanged("ShowAirportsSize5");
            }
        }

        private bool _showAirportsSize4;
        public bool ShowAirportsSize4
        {
            get { return _showAirportsSize4; }
            set
            {
                _showAirportsSize4 = value;
                OnPropertyChanged("ShowAirportsSize4");
            }
        }

        private bool _showAirportsSize321;
        public bool ShowAirportsSize321
        {
            get { return _showAirportsSize321; }
            set
            {
                _showAirportsSize321 = value;
                OnPropertyChanged("ShowAirportsSize321");
            }
        }

        private bool _showAirportsSize0;
        public bool ShowAirportsSize0
        {
            get { return _showAirportsSize0; }
            set
            {
                _showAirportsSize0 = value;
                OnPropertyChanged("ShowAirportsSize0");
            }
        }

        private bool _hideVAAircraft;
        /// <summary>
        /// Toggling it reruns FilterAircrafts through OnPropertyChanged, which then drops aircraft
        /// whose IsOwnedByVA is true.
        /// </summary>
        public bool HideVAAircraft
        {
            get { return _hideVAAircraft; }
            set
            {
                _hideVAAircraft = value;
                OnPropertyChanged("HideVAAircraft");
            }
        }

        private bool _canHideVAAircraft;
        /// <summary>
        /// Set once in the constructor; it is true only when a current VA exists.
        /// </summary>
        public bool CanHideVAAircraft
        {
            get { return _canHideVAAircraft; }
            set
            {
                _canHideVAAircraft = value;
                OnPropertyChanged("CanHideVAAircraft");
            }
        }

        /// <summary>
        /// The unfiltered global aircraft list, as opposed to the filtered AircraftVMs.
        /// </summary>
        public List<VMGlobalAircraft> MyAircrafts => GlobalData.Instance.Aircrafts;

        public VMMapData VMMapData { get; set; }

        private VMMetars _metars;
        /// <summary>
        /// Bound to the shared VMMetars instance while the page is shown, and cleared in
        /// OnDisappear.
        /// </summary>
        public VMMetars Metars
        {
            get { return _metars; }
            set
            {
                _metars = value;
                OnPropertyChanged("Metars");
            }
        }

        private int _selectedTabIndex;
        /// <summary>
        /// Raising the change stores the index in local config through OnPropertyChanged, without a
        /// Save call here.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        #endregion Variables/Parameters

        #region Constructors
        /// <summary>
        /// Property setters already run here, before Init. The layer toggles reach
        /// LoadAirportsAndMetars through OnPropertyChanged, which returns at once because the page
        /// is not active yet. The FilterAircrafts call from SortAscendant returns because no filter
        /// selections exist.
        /// </summary>
        public VMFleet(Guid? selectedAircraftId = default)
        {
            _selectedAircraftId = selectedAircraftId;
            ShowEmployees = true;
            ShowAircrafts = true;
            ShowAirports = true;
            SortAscendant = true;
            CanHideVAAircraft = GlobalData.Instance.CurrentVA != null;
            ShowFBOs = false;
            ShowCargosCharters = false;
            EmployeesGroups = new ObservableRangeCollection<VMEmployeesGroups>();
            CargoPaxGroups = new ObservableRangeCollection<VMCargoPaxGroups>();
            AircraftVMs = new ObservableRangeCollection<VMGlobalAircraft>();
            FleetAirportVMs = new ObservableRangeCollection<AirportMapVM>();
            AircraftClassComboVMs = new ObservableRangeCollection<AircraftClassComboVM>();
            AircraftStatusComboVMs = new ObservableRangeCollection<AircraftStatusComboVM>();
            FleetAircraftSortOrderVMs = new ObservableRangeCollection<FleetAircraftSortOrderVM>();
            FleetActiveAirportVMs = new ObservableRangeCollection<FleetActiveAirportVM>();
            Employees = new ObservableRangeCollection<PeopleVM>();
            FleetFBOsVMs = new ObservableRangeCollection<FboVM>();
            AircraftTracks = new ObservableRangeCollection<PathData>();
            // The server work of LoadDataFromServer runs off the UI thread; Navigate2GlobalMarket
            // marshals its navigation back to the UI thread itself.
            LoadDataFromServerCommand = new BaseCommand(() =>
            {
                Task.Run(() =>
                {
                    LoadDataFromServer();
                });
            });
            Navigate2GlobalMarketCommand = new BaseCommand(() =>
            {
                Task.Run(() =>
                {
                    Navigate2GlobalMarket();
                });
            });
            AirportIsSelectedVisibility = Visibility.Collapsed;
            // Runs before Init loads the saved zoom; the field is set directly so local config
            // keeps the saved value.
            _zoomLevel = 10;
            // These subscriptions are removed in Dispose.
            GlobalData.Instance.TCPWorld.UpdateAircraftReceived += TCPWorld_UpdateAircraftReceived;
            GlobalData.Instance.TCPWorld.UpdateCargosChartersReceived += TCPWorld_UpdateCargosChartersReceived;
            GlobalData.Instance.Employees.CollectionChanged += Employees_CollectionChanged;
            VMMapData = new VMMapData(false, false, true, true);
            // Restores the last tab; through OnPropertyChanged this also writes the same value
            // back to local config.
            SelectedTabIndex = LocalConf.Current.FleetSelectedTabIndex;
        }
        #endregion Constructors

        #region Events
        /// <summary>
        /// Central place for the side effects of property changes: it saves the basecamp, heliport
        /// and tab settings, turns the own-basecamp layer on when needed, refilters the list and
        /// reloads the map airports.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "ShowAllBasecamps")
            {
                // Showing all basecamps turns the own-basecamp layer on too; this nested set
                // re-enters this method for ShowMyBasecamps, which saves that setting and reloads
                // the airports.
                if (ShowAllBasecamps && !ShowMyBasecamps)
                    ShowMyBasecamps = true;
            }
            if (propertyName == "SelectedTabIndex")
            {
                LocalConf.Current.FleetSelectedTabIndex = SelectedTabIndex;
            }
            if (propertyName == "ShowAllBasecamps")
                LocalConf.Current.ShowAllBasecamps = ShowAllBasecamps;
            else if (propertyName == "ShowMyBasecamps")
                LocalConf.Current.ShowMyBasecamps = ShowMyBasecamps;
            else if (propertyName == "ShowHeliports")
                LocalConf.Current.ShowHeliports = ShowHeliports;
            // A layer toggle calls the airport load directly, and LoadAirportsAndMetars hands the
            // actual loading to its own background thread.
            if (propertyName == "HideVAAircraft")
                FilterAircrafts();
            else if (propertyName == "ShowAircrafts" || propertyName == "ShowAirports" || propertyName == "ShowEmployees" || propertyName == "ShowFBOs"
                    || propertyName == "ShowAirstrips" || propertyName == "ShowAllBasecamps" || propertyName == "ShowHeliports" || propertyName == "ShowMyBasecamps")
                LoadAirportsAndMetars();
        }

        /// <summary>
        /// An update of cargo or charters fetches all company missions from the server again
        /// instead of applying only the aircraft carried by the event.
        /// </summary>
        private void TCPWorld_UpdateCargosChartersReceived(object sender, Aircraft e)
        {
            LoadCargosAndChartersGroups();
        }

        /// <summary>
        /// Reached through the command on a pool thread, so the navigation is marshalled to the UI
        /// thread.
        /// </summary>
        private void Navigate2GlobalMarket()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Navigation.NavigateToAircraftMarket();
            });
        }

        /// <summary>
        /// Rebuilds the active airport filter list after any aircraft update. It keeps the previous
        /// choice by ICAO when that airport is still active and otherwise falls back to the first
        /// entry, the all-airports one.
        /// </summary>
        private void TCPWorld_UpdateAircraftReceived(object sender, BroadcastUpdateAircraft e)
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                FleetActiveAirportVMs.Clear();
                FleetActiveAirportVMs.AddRange(GetActiveAirports());
                if (SelectedFleetActiveAirportVM != null)
                {
                    // The lambda reads the old selection before the assignment replaces it; the
                    // new entry is a different object, so the setter reruns the filter and may
                    // recenter the map.
                    SelectedFleetActiveAirportVM = FleetActiveAirportVMs.FirstOrDefault(a => a.ICAO == SelectedFleetActiveAirportVM.ICAO);
                }
                if (SelectedFleetActiveAirportVM == null)
                {
                    SelectedFleetActiveAirportVM = FleetActiveAirportVMs.FirstOrDefault();
                }
            });
        }

        /// <summary>
        /// Cleared in OnDisappear; LoadAirportsAndMetars does nothing while it is false.
        /// </summary>
        bool _isPageActive;
        /// <summary>
        /// Order matters: employees, FBOs (through LoadDataFromServer) and aircraft classes have to
        /// be loaded before SetVMs uses them on the UI thread. On the first Init the
        /// FilterAircrafts call inside LoadDataFromServer returns early, because the combo
        /// selections are not set yet.
        /// </summary>
        public override void Init()
        {
            base.Init();
            _isPageActive = true;
            try
            {
                GlobalData.Instance.LoadEmployees();
            }
            catch (Exception e)
            {
                // A failed employee load is reported to the server with an AUTO prefix and
                // otherwise ignored, so the page still opens with the employees GlobalData already
                // holds.
                GlobalData.Instance.SoapClient.ReportError(new ReportedClientError()
                {
                    CompanyId = GlobalData.Instance.CurrentCompany.Id,
                    Message = "AUTO " + e.Message,
                    Stacktrace = e.StackTrace
                });
            }
            // Sets the empty-fleet state of the view before the lists are built.
            AircraftsAreEmpty = GlobalData.Instance.Aircrafts.Count == 0;
            LoadDataFromServer();
            _acClasses = GlobalData.Instance.SoapClient.GetAircraftClasses();
            // Restoring these settings runs their setters, which save the config again and,
            // through OnPropertyChanged, can start airport loads now that the page is active.
            ShowAirstrips = LocalConf.Current.LastMapShowAirstrips;
            ShowAircraftTracks = LocalConf.Current.ShowAircraftTracks;
            ShowAllBasecamps = LocalConf.Current.ShowAllBasecamps;
            ShowMyBasecamps = LocalConf.Current.ShowMyBasecamps;
            ZoomLevel = LocalConf.Current.LastMapZoomLevel;
            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Employees is filled only here; Refresh does not add to it.
                Employees.AddRange(GlobalData.Instance.Employees);
                SetVMs();
            });
            LoadEmployeesGroups();
            LoadCargosAndChartersGroups();
            Metars = VMMetars.Instance;
            VMMetars.Instance.Reload();
            VMMapData.Init();
        }

        /// <summary>
        /// Lighter than Init: it reactivates the page, rebinds the metars, reloads employees and
        /// refilters, but keeps the existing combo lists and selections.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Metars = VMMetars.Instance;
            _isPageActive = true;
            try
            {
                GlobalData.Instance.LoadEmployees();
            }
            catch (Exception e)
            {
                GlobalData.Instance.SoapClient.ReportError(new ReportedClientError()
                {
                    CompanyId = GlobalData.Instance.CurrentCompany.Id,
                    Message = "AUTO " + e.Message,
                    Stacktrace = e.StackTrace
                });
            }
            // Same empty-fleet check as in Init, taken after the employee reload.
            AircraftsAreEmpty = GlobalData.Instance.Aircrafts.Count == 0;
            FilterAircrafts();
        }

        /// <summary>
        /// Any change to the global employee collection regroups the employees by location.
        /// </summary>
        private void Employees_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            LoadEmployeesGroups();
        }
        #endregion Events

        #region Public Methods
        /// <summary>
        /// Idle aircraft are included only above zoom 13, while every other status is always
        /// included. The map selection is appended if the filter left it out. Example: at zoom 10,
        /// one idle and one flying aircraft give a list holding only the flying one.
        /// </summary>
        private List<VMGlobalAircraft> GetAircraftsToDisplayOnMap()
        {
            var acVMs = new List<VMGlobalAircraft>();
            foreach (var aircraftVM in GlobalData.Instance.Aircrafts)
            {
                if (aircraftVM.Aircraft.AircraftStatus != AircraftStatus.Idle || ZoomLevel > 13)
                {
                    acVMs.Add(aircraftVM);
                }
            }
            if (SelectedFleetAircraftMapVM != null
                && acVMs.Contains(SelectedFleetAircraftMapVM) == false)
                acVMs.Add(SelectedFleetAircraftMapVM);
            return acVMs;
        }

        /// <summary>
        /// Builds the filter and sort combos, selects their first or all entry and restores the
        /// selected aircraft. It fills bound collections, so it runs on the UI thread, as Init
        /// arranges.
        /// </summary>
        private void SetVMs()
        {
            var simpleAircraftStatusses = new[] { AircraftsBusiness.SimplifiedAircraftStatus.Idle,
                AircraftsBusiness.SimplifiedAircraftStatus.InOperations, AircraftsBusiness.SimplifiedAircraftStatus.Maintenance };
            // Each complete FilterAircrafts run clears this flag at its end, so once the sort
            // order is chosen centering is enabled again and the aircraft selected below does move
            // the map.
            _disableMapCentering = true;
            FleetActiveAirportVMs.Clear();
            FleetActiveAirportVMs.AddRange(GetActiveAirports());
            // First cannot fail here, because GetActiveAirports always returns the all-airports
            // entry.
            SelectedFleetActiveAirportVM = FleetActiveAirportVMs.First();
            AircraftClassComboVMs.Clear();
            // Entry for no class filter; FilterAircrafts skips the class filter when the selected
            // entry's AircraftClass.Id is the empty Guid.
            var all = new AircraftClassComboVM(null);
            AircraftClassComboVMs.Add(all);
            AircraftClassComboVMs.AddRange(_acClasses.Select(ac => new AircraftClassComboVM(ac)));
            SelectedAircraftClassVM = all;
            AircraftStatusComboVMs.Clear();
            // Entry for no status filter, recognised in FilterAircrafts by a null Status.
            var allStatus = new AircraftStatusComboVM(null);
            AircraftStatusComboVMs.Add(allStatus);
            AircraftStatusComboVMs.AddRange(simpleAircraftStatusses.Select(acS => new AircraftStatusComboVM(acS)));
            SelectedAircraftStatusVM = allStatus;
            FleetAircraftSortOrderVMs.Clear();
            // ShortName values are the keys FilterAircrafts switches on; the second argument is
            // the label shown.
            FleetAircraftSortOrderVMs.Add(new FleetAircraftSortOrderVM("CLASS", "Classes"));
            FleetAircraftSortOrderVMs.Add(new FleetAircraftSortOrderVM("IDENTIFIER", "Identifier"));
            FleetAircraftSortOrderVMs.Add(new FleetAircraftSortOrderVM("CARGO", "Cargo Capacities"));
            FleetAircraftSortOrderVMs.Add(new FleetAircraftSortOrderVM("PAX", "Passengers Capacities"));
            FleetAircraftSortOrderVMs.Add(new FleetAircraftSortOrderVM("STATUS", "Status"));
            // This is the last of the three filter selections, so its setter is the first one here
            // whose FilterAircrafts call gets past the null checks.
            SelectedFleetAircraftSortOrderVM = FleetAircraftSortOrderVMs.First();
            FleetFBOsVMs.Clear();
            FleetFBOsVMs.AddRange(_myFBOs.Select(f => new FboVM(f)));
            // Order of preference: the Id given to the constructor, then the Id saved in local
            // config, then the first listed aircraft. An Id that is not in the filtered list is
            // ignored.
            if (_selectedAircraftId.HasValue)
            {
                var fromWS = AircraftVMs.FirstOrDefault(a => a.Aircraft.Id == _selectedAircraftId);
                if (fromWS != null)
                    SelectedAircraft = fromWS;
            }
            else if (LocalConf.Current.SelectedAircraftId != default(Guid))
            {
                var fromWS = AircraftVMs.FirstOrDefault(a => a.Aircraft.Id == LocalConf.Current.SelectedAircraftId);
                if (fromWS != null)
                    SelectedAircraft = fromWS;
            }
            if (SelectedAircraft == null)
                SelectedAircraft = AircraftVMs.FirstOrDefault();
            // With no aircraft listed, the first employee that has a UserID is picked, which
            // centers the map on them and then resets the selection.
            if (AircraftVMs.Count == 0)
                SelectedEmployee = Employees.FirstOrDefault(e => e.People.UserID != null);
            _disableMapCentering = false;
        }

        /// <summary>
        /// Aircraft classes from the server; Init loads them before SetVMs builds the class combo.
        /// </summary>
        List<AircraftClass> _acClasses;
        /// <summary>
        /// Returns the all-airports entry first, then one entry per distinct airport where a fleet
        /// aircraft currently sits, in fleet order. Example: aircraft at A, A and B give [all, A,
        /// B]. Aircraft without a current airport add nothing.
        /// </summary>
        private List<FleetActiveAirportVM> GetActiveAirports()
        {
            var fleetActiveAirportVMs = new List<FleetActiveAirportVM>();
            fleetActiveAirportVMs.Add(new FleetActiveAirportVM(null));
            foreach (var aircraft in GlobalData.Instance.Aircrafts)
            {
                if (aircraft.CurrentAirport != null)
                {
                    // The airport object comes from the local cache by Id, not from the aircraft.
                    var airport = LocalAirportsCache.Instance.GetAirport(aircraft.CurrentAirport.Id);
                    if (fleetActiveAirportVMs.All(aa => aa.Airport?.Id != aircraft.CurrentAirport.Id))
                        fleetActiveAirportVMs.Add(new FleetActiveAirportVM(airport));
                }
            }
            return fleetActiveAirportVMs;
        }

        /// <summary>
        /// Applies the airport, class and status filters, then the chosen sort, then the VA filter;
        /// the result replaces AircraftVMs and AircraftTracks on the UI thread.
        /// </summary>
        private void FilterAircrafts()
        {
            List<VMGlobalAircraft> filteredList;
            _disableMapCentering = true;
            // Returns while either of the first two combos, the sort order or the active airport
            // has no selection, which is the case for every call made before SetVMs chooses the
            // sort order.
            if (SelectedAircraftStatusVM == null
                || SelectedAircraftClassVM == null
                || SelectedFleetAircraftSortOrderVM == null)
                return;
            if (SelectedFleetActiveAirportVM == null)
                return;
            Guid selectedACType = SelectedAircraftClassVM.AircraftClass.Id;
            // A null Airport is the all-airports entry and keeps the whole fleet; otherwise only
            // aircraft currently at that airport remain.
            if (SelectedFleetActiveAirportVM.Airport == null)
                filteredList = GlobalData.Instance.Aircrafts;
            else
                filteredList = GlobalData.Instance.Aircrafts.Where(exA => exA.CurrentAirport != null
                && exA.CurrentAirport.Id == SelectedFleetActiveAirportVM.Airport.Id).ToList();
            if (!selectedACType.Equals(default(Guid)))
                filteredList = filteredList.Where(ax => ax.Aircraft.AircraftType.AircraftClassId == SelectedAircraftClassVM.AircraftClass.Id).ToList();
            // Compares the simplified status of each aircraft, from
            // AircraftsBusiness.GetSimplifiedStatus, with the chosen one.
            if (SelectedAircraftStatusVM.Status != null)
                filteredList = filteredList.Where(ax => AircraftsBusiness.GetSimplifiedStatus(ax) == SelectedAircraftStatusVM.Status).ToList();
            // An unknown ShortName leaves the filtered order unchanged. OrderBy is stable, so
            // aircraft with equal keys keep their fleet order.
            switch (SelectedFleetAircraftSortOrderVM.ShortName)
            {
                case "CLASS":
                    if (SortAscendant)
                        filteredList = filteredList.OrderBy(a => a.Aircraft.AircraftType.AircraftClass.Order).ToList();
                    else
                        filteredList = filteredList.OrderByDescending(a => a.Aircraft.AircraftType.AircraftClass.Order).ToList();
                    break;

                case "CARGO":
                    // The cargo key is the extra capacity plus the type's maximum cargo weight,
                    // e.g. 500 extra on a type with 2000 gives 2500.
                    if (SortAscendant)
                        filteredList = filteredList.OrderBy(a => a.Aircraft.ExtraWeightCapacity + a.Aircraft.AircraftType.maximumCargoWeight).ToList();
                    else
                        filteredList = filteredList.OrderByDescending(a => a.Aircraft.ExtraWeightCapacity + a.Aircraft.AircraftType.maximumCargoWeight).ToList();
                    break;

                case "PAX":
                    // The seat key sums economy, business and first seats, e.g. 100 + 20 + 8 =
                    // 128.
                    if (SortAscendant)
                        filteredList = filteredList.OrderBy(a => a.Aircraft.ConfigEcoSeats + a.Aircraft.ConfigBusSeats + a.Aircraft.ConfigFirstSeats).ToList();
                    else
                        filteredList = filteredList.OrderByDescending(a => a.Aircraft.ConfigEcoSeats + a.Aircraft.ConfigBusSeats + a.Aircraft.ConfigFirstSeats).ToList();
                    break;

                case "STATUS":
                    if (SortAscendant)
                        filteredList = filteredList.OrderBy(a => a.AircraftStatus).ToList();
                    else
                        filteredList = filteredList.OrderByDescending(a => a.AircraftStatus).ToList();
                    break;

                case "IDENTIFIER":
                    if (SortAscendant)
                        filteredList = filteredList.OrderBy(a => a.Aircraft.Identifier).ToList();
                    else
                        filteredList = filteredList.OrderByDescending(a => a.Aircraft.Identifier).ToList();
                    break;
            }
            // Applied after sorting; Where keeps the sorted order.
            if (HideVAAircraft)
                filteredList = filteredList.Where(f => f.IsOwnedByVA == false).ToList();
            // AircraftTracks is rebuilt from AircraftVMs, so the map shows tracks only for the
            // aircraft in the list.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                AircraftVMs.Clear();
                AircraftVMs.AddRange(filteredList);
                AircraftTracks.Clear();
                AircraftTracks.AddRange(AircraftVMs.Select(a => a.AircraftTrack));
            });
            _disableMapCentering = false;
        }

        /// <summary>
        /// Selects the active airport entry whose airport has the Id of the given map airport, or
        /// null when none matches, with centering held off so the map does not move. A null result
        /// leaves AircraftVMs unchanged, because FilterAircrafts returns early on it.
        /// </summary>
        private void SetActiveAirportSelected(AirportMapVM selectedAirportonMapVM)
        {
            _disableMapCentering = true;
            FleetActiveAirportVM fleetActiveAirportVM = null;
            // The loop does not stop at a match; GetActiveAirports adds each airport Id once, so
            // at most one entry matches.
            foreach (var fleetActiveAirportVM1 in FleetActiveAirportVMs)
            {
                if (fleetActiveAirportVM1.Airport != null
                    && fleetActiveAirportVM1.Airport.Id == selectedAirportonMapVM.Airport.Id)
                {
                    fleetActiveAirportVM = fleetActiveAirportVM1;
                }
            }
            SelectedFleetActiveAirportVM = fleetActiveAirportVM;
            _disableMapCentering = false;
        }

        /// <summary>
        /// Marks the page inactive, so later map or toggle changes load no airports, and releases
        /// the metars binding.
        /// </summary>
        public override void OnDisappear()
        {
            base.OnDisappear();
            Metars = null;
            _isPageActive = false;
        }

        /// <summary>
        /// True from the start of a load until its result is published on the UI thread or the load
        /// fails.
        /// </summary>
        private bool _isLoadingAirports;
        /// <summary>
        /// Set by every call that arrives during a load; the loader keeps sleeping while it is set,
        /// which turns a burst of calls into one load.
        /// </summary>
        private bool _waitForLoadingAirports;
        ThreadCatch _airportsLoadingThread;
        /// <summary>
        /// Loads the airports for the visible map area on a below-normal priority thread and
        /// publishes them as FleetAirportVMs. Example: calls at 0, 100 and 200 ms start one thread
        /// that loads once, after a 150 ms sleep passes with no new call.
        /// </summary>
        public void LoadAirportsAndMetars()
        {
            if (!_isPageActive)
            { 
                return;
            }
            if (_isLoadingAirports)
            {
                _waitForLoadingAirports = true;
                return;
            }
            _isLoadingAirports = true;
            // Setting the wait flag here forces at least one 150 ms sleep before the map bounds
            // are first read.
            _waitForLoadingAirports = true;
            _airportsLoadingThread = new ThreadCatch(() =>
            {
                try
                {
                    while(_waitForLoadingAirports)
                    { 
                        _waitForLoadingAirports = false;
                        Thread.Sleep(MAP_REFRESH_SEC);
                    }
                    // Map must be set by now; an empty rectangle or a NaN height ends the load
                    // without touching FleetAirportVMs.
                    var bounds = Map.LocationRect;
                    if (bounds.IsEmpty || double.IsNaN(bounds.Height))
                    {
                        _isLoadingAirports = false;
                        return;
                    }
                    var airportVMs = new List<AirportMapVM>();
                    if (ShowAirports)
                    {
                        // Minimum airport size from the toggles and the zoom: 0 includes
                        // airstrips, 1 leaves them out. At zoom 4 or lower no system airports are
                        // loaded, at 5 only size 5, from 6 to 8 size 4 and up, and from 9 every
                        // size from the minimum. Example: zoom 7 gives minSize 4 and hides the
                        // size 3-1 and size 0 groups.
                        var minSize = 0;
                        if (ShowAirstrips == false)
                            minSize = 1;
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
                                ShowAirportsSize4 = true;
                                ShowAirportsSize321 = true;
                                // At zoom 9 and above the size 0 group follows the airstrip
                                // toggle.
                                ShowAirportsSize0 = ShowAirstrips;
                            }
                            var airStripsVMs = LocalAirportsCache.Instance.GetSystemAirportsInBounds(bounds, minSize, ShowHeliports)
                                .Select(a => new AirportMapVM(a))
                                .ToList();
                            airportVMs.AddRange(airStripsVMs);
                            if (ShowMetars)
                            {
                                // The metars get the same size threshold and area as the airports.
                                VMMetars.Instance.SetMinSizeAndBounds(minSize, bounds);
                            }
                        }
                        else
                        {
                            ShowAirportsSize5 = false;
                            ShowAirportsSize4 = false;
                            ShowAirportsSize321 = false;
                            ShowAirportsSize0 = false;
                        }
                    }

                    // Airports used by fleet aircraft as current, departure or destination airport
                    // are added whatever the bounds and size threshold, each only once by Id.
                    if (ShowAircrafts)
                    {
                        foreach (var dbAircraft in GlobalData.Instance.Aircrafts)
                        {
                            if (dbAircraft.CurrentAirport != null && airportVMs.All(aa => aa.Airport?.Id != dbAircraft.CurrentAirport.Id))
                                airportVMs.Add(new AirportMapVM(dbAircraft.CurrentAirport));
                            if (dbAircraft.DepartureAirport != null && airportVMs.All(aa => aa.Airport?.Id != dbAircraft.DepartureAirport.Id))
                                airportVMs.Add(new AirportMapVM(dbAircraft.DepartureAirport));
                            if (dbAircraft.DestinationAirport != null && airportVMs.All(aa => aa.Airport?.Id != dbAircraft.DestinationAirport.Id))
                                airportVMs.Add(new AirportMapVM(dbAircraft.DestinationAirport));
                        }
                    }
                    // Employee airports come from the local cache by Id and are checked by Id like
                    // the aircraft airports.
                    if (ShowEmployees)
                    {
                        foreach (var employee in GlobalData.Instance.Employees)
                        {
                            if (employee.WSPeople.People.CurrentAirportId != null && airportVMs.All(aa => aa.Airport?.Id != employee.WSPeople.People.CurrentAirportId))
                            {
                                var airport = LocalAirportsCache.Instance.GetAirport(employee.WSPeople.People.CurrentAirportId.Value);
                                airportVMs.Add(new AirportMapVM(airport));
                            }
                        }
                    }
                    if (ShowFBOs)
                    {
                        // FBO airports are added the same way; this needs _myFBOs, which
                        // LoadDataFromServer loads.
                        foreach (var fbo in _myFBOs)
                        {
                            if (airportVMs.All(aa => aa.Airport?.Id != fbo.AirportId))
                            {
                                var airport = LocalAirportsCache.Instance.GetAirport(fbo.AirportId);
                                airportVMs.Add(new AirportMapVM(airport));
                            }
                        }
                    }
                    // The basecamp lists are queried for the bounds and appended as returned,
                    // without the Id check used above.
                    if (ShowAllBasecamps)
                    {
                        airportVMs.AddRange(LocalAirportsCache.Instance.GetOtherBasecampsInBounds(bounds)
                            .Select(a => new AirportMapVM(a)));
                    }
                    if (ShowMyBasecamps)
                    {
                        airportVMs.AddRange(LocalAirportsCache.Instance.GetOwnedBasecampsInBounds(bounds)
                            .Select(a => new AirportMapVM(a)));
                    }
                    // The selection moves to the new VM with the same ICAO, or to null if that
                    // airport is no longer listed; the setter restyles both.
                    if (SelectedFleetAirportVM != null)
                    {
                        SelectedFleetAirportVM = airportVMs.FirstOrDefault(a => a.ICAO == SelectedFleetAirportVM.ICAO);
                    }
                    // The busy flag is cleared only after the new list is published, so a new load
                    // cannot start in between.
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        FleetAirportVMs.Clear();
                        FleetAirportVMs.AddRange(airportVMs);
                        _isLoadingAirports = false;
                    });
                }
                catch
                {
                    // A failure clears the busy flag so that later calls can load again; the
                    // exception is rethrown out of the delegate given to ThreadCatch.
                    _isLoadingAirports = false;
                    throw;
                }
            });
            _airportsLoadingThread.Thread.Priority = ThreadPriority.BelowNormal;
            _airportsLoadingThread.Start();
        }

        /// <summary>
        /// Refreshes the company's FBO list from the server and refilters the aircraft list. Init
        /// calls it directly and the command runs it on a pool thread. The FBO map layer uses the
        /// new list on the next airport load.
        /// </summary>
        public void LoadDataFromServer()
        {
            _myFBOs = GlobalData.Instance.SoapClient.GetMyFBOs(GlobalData.Instance.CurrentCompany.Id).ToList();
            FilterAircrafts();
        }

        /// <summary>
        /// Groups employees by location using LocationEqualityComparer. GroupBy keeps source order,
        /// so sorting by UserID first lists each group's employees in descending UserID order.
        /// </summary>
        private void LoadEmployeesGroups()
        {
            var groups = GlobalData.Instance.Employees.OrderByDescending(e => e.WSPeople.People.UserID)
                .GroupBy(e => GetPeopleCurrentLocationId(e), new LocationEqualityComparer()).ToList();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                // The old group VMs unregister their events before they are dropped.
                foreach (var e in EmployeesGroups)
                {
                    e.UnregisterEvents();
                }
                EmployeesGroups.Clear();
                foreach (var group in groups)
                {
                    var ees = group.ToList();
                    EmployeesGroups.Add(new VMEmployeesGroups(group.Key, ees, true));
                }
            });
        }

        /// <summary>
        /// Fetches all company missions, drops items already at their destination, groups the
        /// remaining cargo and charters together by location and splits each group by type on the
        /// UI thread.
        /// </summary>
        public void LoadCargosAndChartersGroups()
        {
            var missions = GlobalData.Instance.SoapClient.GetMissionsByCompanyID(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            foreach (var mission in missions)
            {
                // Items already at their destination are dropped, for both cargo and charters.
                mission.Cargos.RemoveAll(cargo => cargo.DestinationAirportId == cargo.CurrentAirportId);
                mission.Charters.RemoveAll(charter => charter.DestinationAirportId == charter.CurrentAirportId);
            }
            var cargos = missions.SelectMany(m => m.Cargos).ToList();
            var charters = missions.SelectMany(m => m.Charters).ToList();
            var cargoOrCharters = new List<object>();
            cargoOrCharters.AddRange(cargos);
            cargoOrCharters.AddRange(charters);
            // Cargo and charters share one list, so a location holding both yields a single group.
            var groups = cargoOrCharters.GroupBy(e => GetCargoOrCharterLocation(e), new LocationEqualityComparer()).ToList();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                foreach (var e in CargoPaxGroups)
                {
                    e.UnregisterEvents();
                }
                CargoPaxGroups.Clear();
                foreach (var group in groups)
                {
                    // Each group is split back into its Cargo and Charter items for the group VM.
                    var cc = group.Where(o => o is Cargo).Select(o => o as Cargo).ToList();
                    var ch = group.Where(o => o is Charter).Select(o => o as Charter).ToList();
                    CargoPaxGroups.Add(new VMCargoPaxGroups(group.Key, cc, ch));
                }
            });
        }

        /// <summary>
        /// Builds the grouping key for a cargo or charter: while CurrentAircraftId is set the
        /// coordinates are the aircraft's, otherwise the airport's. Example: cargo loaded on an
        /// aircraft gets the aircraft's latitude and longitude. Any other object gives null.
        /// </summary>
        private MLocation GetCargoOrCharterLocation(object o)
        {
            MLocation loc = null;
            if (o is Cargo)
            {
                var ch = o as Cargo;
                return new MLocation()
                {
                    AircraftId = ch.CurrentAircraftId,
                    AirportId = ch.CurrentAirportId,
                    Latitude = ch.CurrentAircraftId.HasValue ? ch.CurrentAircraft.Latitude : ch.CurrentAirport.Latitude,
                    Longitude = ch.CurrentAircraftId.HasValue ? ch.CurrentAircraft.Longitude : ch.CurrentAirport.Longitude,
                };
            }
            else if (o is Charter)
            {
                var ch = o as Charter;
                return new MLocation()
                {
                    AircraftId = ch.CurrentAircraftId,
                    AirportId = ch.CurrentAirportId,
                    Latitude = ch.CurrentAircraftId.HasValue ? ch.CurrentAircraft.Latitude : ch.CurrentAirport.Latitude,
                    Longitude = ch.CurrentAircraftId.HasValue ? ch.CurrentAircraft.Longitude : ch.CurrentAirport.Longitude,
                };
            }
            return loc;
        }

        /// <summary>
        /// Same rule for an employee: on board an aircraft the position is the aircraft's,
        /// otherwise the current airport's, so the object matching the set Id has to be loaded.
        /// </summary>
        public static MLocation GetPeopleCurrentLocationId(PeopleVM p)
        {
            var pp = p.WSPeople.People;
            return new MLocation()
            {
                AircraftId = pp.CurrentAircraftId,
                AirportId = pp.CurrentAirportId,
                Latitude = pp.CurrentAircraftId.HasValue ? pp.CurrentAircraft.Latitude : pp.CurrentAirport.Latitude,
                Longitude = pp.CurrentAircraftId.HasValue ? pp.CurrentAircraft.Longitude : pp.CurrentAirport.Longitude,
            };
        }

        /// <summary>
        /// Unhooks the handlers that the constructor subscribed on the global singletons; without
        /// this the singletons keep this view model reachable and its handlers keep running. It
        /// also disposes the map and clears the reference.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                GlobalData.Instance.TCPWorld.UpdateAircraftReceived -= TCPWorld_UpdateAircraftReceived;
                GlobalData.Instance.TCPWorld.UpdateCargosChartersReceived -= TCPWorld_UpdateCargosChartersReceived;
                GlobalData.Instance.Employees.CollectionChanged -= Employees_CollectionChanged;
                if (Map != null)
                {
                    Map.Dispose();
                    Map = null;
                }
            }
        }

        /// <summary>
        /// The page can always be detached.
        /// </summary>
        public override bool CanDetach()
        {
            return true;
        }
    }
    #endregion Public Methods
}
