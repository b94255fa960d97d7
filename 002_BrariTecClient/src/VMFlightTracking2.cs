/*
 * Drives the flight-tracking screen for one aircraft at a time. StartTrackAircraft decides whether
 * the held flight can be loaded or kept. Init then pulls the flight, aircraft, missions, payloads
 * and nav log from the server and builds a FlightTracker. From then on, the simulator's
 * AircraftUpdated events and the tracker's StatusChanged events feed the map, compass, event lists
 * and altitude chart. Map layers (airports, basecamps, runway marks, range rings, direction and
 * compass lines, flight track) live in observable collections, and background paths change them
 * through InvokeOnUIThread. OnPropertyChanged is overridden so that zoom, map bounds and display
 * toggles recompute zoom limits, reload airports or persist settings to LocalConf, and Reset
 * unhooks the tracker and empties everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BrariTec;
using BrariTec.Api;
using System.Windows.Media;
using LockheedMartin.Prepar3D.SimConnect;
using BrariTec.SharedBusiness;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Telerik.Windows.Controls.Map;
using Newtonsoft.Json;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Holds one tracked flight at a time in _flight, _aircraft and _tracker. StartTrackAircraft
    /// calls Reset before switching to a different aircraft, so the old tracker's handlers are
    /// removed before a new one is built.
    /// </summary>
    public class VMFlightTracking2 : BaseViewModel
    {
        public override bool CanDetach()
        {
            return true;
        }

        public override bool CanRefresh()
        {
            return false;
        }

        public override bool ShouldAutoRefresh()
        {
            return false;
        }

        /// <summary>
        /// Zoom limits used by OnPropertyChanged to derive CanZoomIn and CanZoomOut. ZOOM_DEFAULT
        /// is applied in Init, and ZOOM_STEP is what each zoom command adds or removes. With
        /// ZOOM_MAX 16 and ZOOM_MIN 5, a zoom of 16 turns CanZoomIn off and a zoom of 5 turns
        /// CanZoomOut off.
        /// </summary>
        private const int ZOOM_MAX = 16;
        private const int ZOOM_MIN = 5;
        private const int ZOOM_DEFAULT = 11;
        private const int ZOOM_STEP = 1;

        /// <summary>
        /// Tab positions for SelectedTabIndex; both the constructor and StartTrackAircraft select
        /// the flight data tab.
        /// </summary>
        public const int TAB_INDEX_FLIGHT_DATA = 0;
        public const int TAB_INDEX_MAP = 1;
        public const int TAB_INDEX_SCORE = 2;

        /// <summary>
        /// Lazily created shared instance: the getter builds it on first access and returns the
        /// same object afterwards, although the public constructor can still be called directly.
        /// </summary>
        private static VMFlightTracking2 _instance;
        public static VMFlightTracking2 Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VMFlightTracking2();
                }
                return _instance;
            }
        }

        /// <summary>
        /// False whenever no tracker exists, so bindings can read it before Init or after Reset
        /// without hitting a null Tracker.
        /// </summary>
        public bool TrackingStarted
        {
            get { return (this.Tracker != null && this.Tracker.TrackingStarted); }
        }

        private bool _isCheckride;
        public bool IsCheckride
        {
            get { return this._isCheckride; }
            set
            {
                this._isCheckride = value;
                OnPropertyChanged("IsCheckride");
            }
        }

        public bool ShowAirstrips
        {
            get { return this._showAirstrips; }
            set
            {
                this._showAirstrips = value;
                OnPropertyChanged("ShowAirstrips");
            }
        }

        public bool ShowAirports
        {
            get { return this._showAirports; }
            set
            {
                this._showAirports = value;
                OnPropertyChanged("ShowAirports");
            }
        }

        public bool ShowAirportsSize5
        {
            get { return this._showAirportsSize5; }
            set
            {
                this._showAirportsSize5 = value;
                OnPropertyChanged("ShowAirportsSize5");
            }
        }

        public bool ShowAirportsSize4
        {
            get { return this._showAirportsSize4; }
            set
            {
                this._showAirportsSize4 = value;
                OnPropertyChanged("ShowAirportsSize4");
            }
        }

        public bool ShowAirportsSize321
        {
            get { return this._showAirportsSize321; }
            set
            {
                this._showAirportsSize321 = value;
                OnPropertyChanged("ShowAirportsSize321");
            }
        }

        public bool ShowAirportsSize0
        {
            get { return this._showAirportsSize0; }
            set
            {
                this._showAirportsSize0 = value;
                OnPropertyChanged("ShowAirportsSize0");
            }
        }

        public bool ShowAllBasecamps
        {
            get { return this._showAllBasecamps; }
            set
            {
                this._showAllBasecamps = value;
                OnPropertyChanged("ShowAllBasecamps");
            }
        }

        public bool ShowMyBasecamps
        {
            get { return this._showMyBasecamps; }
            set
            {
                this._showMyBasecamps = value;
                OnPropertyChanged("ShowMyBasecamps");
            }
        }

        /// <summary>
        /// Payload totals are set once in Init from the cargos and charters loaded for the
        /// aircraft; nothing else in this class updates them.
        /// </summary>
        public double CargosWeight
        {
            get { return this._cargosWeight; }
            set
            {
                this._cargosWeight = value;
                OnPropertyChanged("CargosWeight");
            }
        }

        public double ChartersWeight
        {
            get { return this._chartersWeight; }
            set
            {
                this._chartersWeight = value;
                OnPropertyChanged("ChartersWeight");
            }
        }

        public double TotalPayload
        {
            get { return this._totalPayload; }
            set
            {
                this._totalPayload = value;
                OnPropertyChanged("TotalPayload");
            }
        }

        public int ChartersNumber
        {
            get { return this._chartersNumber; }
            set
            {
                this._chartersNumber = value;
                OnPropertyChanged("ChartersNumber");
            }
        }

        public bool ShowCargos
        {
            get { return this._showCargos; }
            set
            {
                this._showCargos = value;
                OnPropertyChanged("ShowCargos");
            }
        }

        public bool ShowCharters
        {
            get { return this._showCharters; }
            set
            {
                this._showCharters = value;
                OnPropertyChanged("ShowCharters");
            }
        }

        public bool ShowEmployees
        {
            get { return this._showEmployees; }
            set
            {
                this._showEmployees = value;
                OnPropertyChanged("ShowEmployees");
            }
        }

        public bool LockCameraOnAircraft
        {
            get { return this._lockCameraOnAircraft; }
            set
            {
                this._lockCameraOnAircraft = value;
                OnPropertyChanged("LockCameraOnAircraft");
            }
        }

        public AirportMapVM SelectedAirport
        {
            get { return this._selectedAirport; }
            set
            {
                this._selectedAirport = value;
                OnPropertyChanged("SelectedAirport");
            }
        }

        public Rect MapBounds
        {
            get { return this._mapBounds; }
            set
            {
                this._mapBounds = value;
                OnPropertyChanged("MapBounds");
            }
        }

        public int Zoom
        {
            get { return this._zoom; }
            set
            {
                this._zoom = value;
                OnPropertyChanged("Zoom");
            }
        }

        public bool CanZoomIn
        {
            get { return this._canZoomIn; }
            set
            {
                this._canZoomIn = value;
                OnPropertyChanged("CanZoomIn");
            }
        }

        public bool CanZoomOut
        {
            get { return this._canZoomOut; }
            set
            {
                this._canZoomOut = value;
                OnPropertyChanged("CanZoomOut");
            }
        }

        public Airport DepartureAirport
        {
            get { return this._departureAirport; }
            set
            {
                this._departureAirport = value;
                OnPropertyChanged("DepartureAirport");
            }
        }

        public Airport DestinationAirport
        {
            get { return this._destinationAirport; }
            set
            {
                this._destinationAirport = value;
                OnPropertyChanged("DestinationAirport");
            }
        }

        public Airport AlternateAirport
        {
            get { return this._alternateAirport; }
            set
            {
                this._alternateAirport = value;
                OnPropertyChanged("AlternateAirport");
            }
        }

        public string BannerTitle
        {
            get { return this._bannerTitle; }
            set
            {
                this._bannerTitle = value;
                OnPropertyChanged("BannerTitle");
            }
        }

        public string StartButtonDisplay
        {
            get { return this._startButtonDisplay; }
            set
            {
                this._startButtonDisplay = value;
                OnPropertyChanged("StartButtonDisplay");
            }
        }

        public FlightTracker Tracker
        {
            get { return this._tracker; }
            set
            {
                this._tracker = value;
                OnPropertyChanged("Tracker");
            }
        }

        public bool XPlaneSimSelected
        {
            get { return this._xplaneSimSelected; }
            set
            {
                this._xplaneSimSelected = value;
                OnPropertyChanged("XPlaneSimSelected");
            }
        }

        /// <summary>
        /// Items shown in the payload and crew panels; Init fills them in its UI batch and Reset
        /// empties them.
        /// </summary>
        public ObservableRangeCollection<CargoVM> Cargos { get; set; }
        public ObservableRangeCollection<CharterVM> Charters { get; set; }
        public ObservableRangeCollection<PeopleVM> Employees { get; set; }

        /// <summary>
        /// AllAirports holds the airports and basecamps inside the visible map bounds and is
        /// rebuilt by LoadAirports. Airports holds only the departure, destination and alternate
        /// markers added in Init.
        /// </summary>
        public ObservableRangeCollection<AirportMapVM> AllAirports { get; set; }
        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        /// <summary>
        /// Each of these holds at most one element per flight: the tracker's live aircraft, the
        /// compass overlay, and the phantom aircraft that follows the raw simulator position once
        /// tracking has started.
        /// </summary>
        public ObservableRangeCollection<VMGlobalAircraft> AircraftVMs { get; set; }
        public ObservableRangeCollection<VMAircraftCompass> AircraftCompassVMs { get; set; }
        public ObservableRangeCollection<VMGlobalAircraft> PhantomAircraftVMs { get; set; }
        /// <summary>
        /// FlightTracks is the altitude-coloured path rebuilt from the event snapshot.
        /// FlightTrackTail holds the single segment joining the end of that path to the current
        /// aircraft position.
        /// </summary>
        public ObservableRangeCollection<PathData> FlightTracks { get; set; }
        public ObservableRangeCollection<LineData> FlightTrackTail { get; set; }
        public ObservableRangeCollection<VMGroupedFlightEvent> DisplayedMapEvents { get; set; }
        public ObservableRangeCollection<VMFlightEvent> DisplayedListEvents { get; set; }
        /// <summary>
        /// Layers filled by InitMapLines. The shapes they contain are kept in fields and moved in
        /// place on each update rather than being re-added.
        /// </summary>
        public ObservableRangeCollection<object> AircraftDirectionLine { get; set; }
        public ObservableRangeCollection<object> CompassLine { get; set; }
        public ObservableRangeCollection<object> RunwaysInformations { get; set; }
        public ObservableRangeCollection<object> EllipsesInformations { get; set; }
        public ObservableRangeCollection<VMNavLog> NavLogs { get; set; }
        public ObservableRangeCollection<PathData> NavLogsPath { get; set; }

        public BaseCommand SetPositionInSimCommand { get; set; }
        public BaseCommand StartTrackingCommand { get; set; }
        public BaseCommand PauseTrackingCommand { get; set; }
        public BaseCommand AbortFlightCommand { get; set; }
        public BaseCommand RegisterFlightManuallyCommand { get; set; }
        public BaseCommand StartFlightManuallyCommand { get; set; }
        public BaseCommand ShowModelDifferencesCommand { get; set; }
        public BaseCommand ZoomInCommand { get; set; }
        public BaseCommand ZoomOutCommand { get; set; }
        public BaseCommand SetFuelAndWeightBalanceCommand { get; set; }
        public BaseCommand ConfigureFlightPlanCommand { get; set; }
        public BaseCommand LoadFlightPlanInSimCommand { get; set; }
        public BaseCommand GenerateFlightPlanCommand { get; set; }
        public BaseCommand ToggleMapAirportDataCommand { get; set; }
        public BaseCommand ImportFlightPlanFromSimCommand { get; set; }
        public BaseCommand Refresh3DModelsCommand { get; set; }

        public VMFlightEventsAltitudeChart VMFlightEventsAltitudeChart { get; set; }
        /// <summary>
        /// Map control used for bounds and coordinate conversions in LoadAirports and
        /// ComputeMapEllipseCenter. It is not assigned anywhere in this class, so it has to be set
        /// before either of those runs.
        /// </summary>
        public RadMap Map { get; set; }

        private bool _displayNavLogs;

        private bool _showAirstrips;
        private bool _showAirports;
        private bool _showAirportsSize5;
        private bool _showAirportsSize4;
        private bool _showAirportsSize321;
        private bool _showAirportsSize0;
        private bool _showAllBasecamps;
        private bool _showMyBasecamps;

        private double _cargosWeight;
        private double _chartersWeight;
        private double _totalPayload;
        private int _chartersNumber;

        private bool _showCargos;
        private bool _showCharters;
        private bool _showEmployees;

        private bool _lockCameraOnAircraft;

        private AirportMapVM _selectedAirport;
        private Rect _mapBounds;
        private int _zoom;
        private bool _canZoomIn;
        private bool _canZoomOut;
        /// <summary>
        /// Backs MapCenter; setting MapCenter starts LoadAirports through OnPropertyChanged.
        /// </summary>
        private Location _mapCenter;

        private Airport _departureAirport;
        private Airport _destinationAirport;
        private Airport _alternateAirport;

        private string _bannerTitle;
        private string _startButtonDisplay;

        FlightTracker _tracker;

        private bool _xplaneSimSelected;

        private bool _showMetars;
        private VMMetars _metars;

        private VMFlightTrackingAirportData _compassAirportData;

        private bool _showMapInformations;
        private bool _showEllipsesInformations;

        private bool _canDisplayNavLogs;
        private bool _canLoadFlightPlanInSim;

        private string _setPositionInSimButtonText;

        private int _selectedTabIndex;

        private bool _showExtraSessionInfos;

        private bool _showCompass;
        private bool _showMapAirportData;
        private bool _showMapEvents;

        private string _utcDateDisplay;

        private string _lastInstruction;

        private bool _showRefresh3DModelsButton;

        private Aircraft _aircraft;
        public Aircraft Aircraft
        {
            get { return this._aircraft; }
            set
            {
                this._aircraft = value;
                OnPropertyChanged("Aircraft");
            }
        }

        /// <summary>
        /// _aircraftId is the aircraft Init loads; StartTrackAircraft sets it only when a fresh
        /// load is needed.
        /// </summary>
        private Flight _flight;
        private Guid _aircraftId;
        /// <summary>
        /// Copy of the aircraft drawn at the simulator position reported in each update once
        /// tracking has started. It is also the fallback map centre when the simulator reports 0,0.
        /// </summary>
        private VMGlobalAircraft _phantomAircraft;
        /// <summary>
        /// Marks a running LoadAirports worker. It is cleared when the worker's results reach
        /// AllAirports, when the worker exits early on empty bounds, or when it fails.
        /// </summary>
        private bool _isLoadingAirports;
        private DateTime _lastAirportsLoading;
        private VMAircraftCompass _aircraftCompass;

        /// <summary>
        /// Set by StartTrackAircraft. When it is false, Init returns right after base.Init, so the
        /// flight already loaded stays as it is.
        /// </summary>
        private bool _shouldInit;

        /// <summary>
        /// The LineData currently in FlightTrackTail, kept so that later updates only move its
        /// second point.
        /// </summary>
        private LineData _flightTrackTail;

        /// <summary>
        /// Shapes created once in the constructor on the UI thread and then reused: updates change
        /// their locations and sizes instead of replacing them, so the collections in InitMapLines
        /// keep pointing at live objects.
        /// </summary>
        private MapLine _aircraftDirectionLine;
        private MapLine _aircraftToAirportLine;
        private MapEllipse _aircraftEllipse1;
        private MapEllipse _aircraftEllipse2;
        private MapEllipse _aircraftEllipse3;
        private MapPinPoint _aircraftPinPoint1;
        private MapPinPoint _aircraftPinPoint2;
        private MapPinPoint _aircraftPinPoint3;

        /// <summary>
        /// Re-entrancy flags. UpdateMapInformations and UpdateMapLineToAirport return at once while
        /// a previous run of the same method has not yet cleared its flag.
        /// </summary>
        private bool _isUpdatingEllipses;
        private bool _isUpdatingLineToAirport;

        /// <summary>
        /// Event counts seen at the last rebuild. A snapshot count is never -1, so the first
        /// snapshot, and the first one after Reset, always differs and triggers a rebuild of the
        /// lists and the track.
        /// </summary>
        private int _lastEventsCount = -1;
        private int _lastTrackEventsCount = -1;
        /// <summary>
        /// Time of the last ComputeDisplayedEvents call made from AircraftUpdated; it limits that
        /// work to about once per second.
        /// </summary>
        private DateTime _lastComputeDisplayedEvents;

        public string Voice { get; set; }

        public VMFlightTracking2()
        {
            this.Cargos = new ObservableRangeCollection<CargoVM>();
            this.Charters = new ObservableRangeCollection<CharterVM>();
            this.Employees = new ObservableRangeCollection<PeopleVM>();
            this.AllAirports = new ObservableRangeCollection<AirportMapVM>();
            this.Airports = new ObservableRangeCollection<AirportMapVM>();
            this.AircraftVMs = new ObservableRangeCollection<VMGlobalAircraft>();
            this.AircraftCompassVMs = new ObservableRangeCollection<VMAircraftCompass>();
            this.PhantomAircraftVMs = new ObservableRangeCollection<VMGlobalAircraft>();

            this.FlightTracks = new ObservableRangeCollection<PathData>();
            this.FlightTrackTail = new ObservableRangeCollection<LineData>();

            this.DisplayedMapEvents = new ObservableRangeCollection<VMGroupedFlightEvent>();
            this.DisplayedListEvents = new ObservableRangeCollection<VMFlightEvent>();

            this.AircraftDirectionLine = new ObservableRangeCollection<object>();
            this.CompassLine = new ObservableRangeCollection<object>();
            this.RunwaysInformations = new ObservableRangeCollection<object>();
            this.EllipsesInformations = new ObservableRangeCollection<object>();

            this.NavLogs = new ObservableRangeCollection<VMNavLog>();
            this.NavLogsPath = new ObservableRangeCollection<PathData>();

            // A voice name picked at random, once per instance.
            this.Voice = VoicesBusiness.GetRandomVoice();
            this.VMFlightEventsAltitudeChart = new VMFlightEventsAltitudeChart();

            // This command and the others that dereference Tracker or _tracker need Init to have
            // created the tracker first.
            this.SetPositionInSimCommand = new BaseCommand(() =>
            {
                Tracker.SetAircraftPositionInSim();
            });

            StartTrackingCommand = new BaseCommand(() =>
            {
                Tracker.StartTracking(false);
            });

            ConfigureFlightPlanCommand = new BaseCommand(() =>
            {
                Tracker.ConfigureFlightPlan();
            });

            ToggleMapAirportDataCommand = new BaseCommand(() =>
            {
                this.ShowMapAirportData = !this.ShowMapAirportData;
            });

            ImportFlightPlanFromSimCommand = new BaseCommand(ImportFlightPlanFromSim);

            // Records a Pause event, then writes the flight file, then pauses.
            // UpdateSetPositionButtonText words its button according to whether that save file
            // exists.
            this.PauseTrackingCommand = new BaseCommand(() =>
            {
                Tracker.AddFlightEvent(FlightEventType.Pause, 0, 0, null, null, null, null, null, null, null, null, null, null, null);
                Tracker.SaveFlightFile(); // So we can resume the flight later
                Tracker.PauseTracking(false);
            });

            this.AbortFlightCommand = new BaseCommand(() =>
            {
                // Uses the detached tracking window as the dialog owner when the page is detached,
                // and the main window otherwise.
                Window win = Navigation.FindDetachableWindow(Navigation.GetDetachableWindowPageId(typeof(PGFlightTracking2)));
                if (win == null) win = App.Current.MainWindow;
                if (MessageBox.Show(win, "Abort the flight ?", "Abort", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    Tracker.AbortFlight(FlightCancelReason.ByUser);
                }
            });

            this.ShowModelDifferencesCommand = new BaseCommand(() =>
            {
                AircraftsBusiness.ShowCompatibleAddons(this.Aircraft.AircraftType);
            });

            // Zoom changes go through the property so OnPropertyChanged recomputes CanZoomIn and
            // CanZoomOut. For example, stepping in from 15 gives 16; 16 < ZOOM_MAX is false, so
            // CanZoomIn turns off.
            this.ZoomInCommand = new BaseCommand(() =>
            {
                this.Zoom += ZOOM_STEP;
            });

            this.ZoomOutCommand = new BaseCommand(() =>
            {
                this.Zoom -= ZOOM_STEP;
            });

            this.RegisterFlightManuallyCommand = new BaseCommand(() =>
            {
                _tracker.RegisterFlightManually();
            });

            this.StartFlightManuallyCommand = new BaseCommand(() =>
            {
                _tracker.StartFlightManually();
            });

            this.SetFuelAndWeightBalanceCommand = new BaseCommand(() =>
            {
                _tracker.SetFuelAndWeightBalance();
            });

            this.GenerateFlightPlanCommand = new BaseCommand(GenerateFlightPlan);

            this.LoadFlightPlanInSimCommand = new BaseCommand(LoadFlightPlanInSim);

            // Resets the tracker's 3D model event tracker. The button bound to
            // ShowRefresh3DModelsButton starts hidden in the constructor.
            this.Refresh3DModelsCommand = new BaseCommand(() =>
            {
                _tracker.EventTrackerSim3DModels.Reset();
            });

            this.ShowRefresh3DModelsButton = false;
            this.ShowMapInformations = true;

            // Initial display choices come from LocalConf. Setting them through their properties
            // also runs OnPropertyChanged, which writes LockCameraOnAircraft, ShowCompass and
            // ShowMapEvents straight back and saves LocalConf.
            this.LockCameraOnAircraft = LocalConf.Current.FollowAircraft;
            this.DisplayNavLogs = true;
            this.ShowCompass = LocalConf.Current.EnableTrackingCompass;
            this.ShowMapEvents = LocalConf.Current.EnableTrackingMapEvents;

            // WPF objects are tied to the thread that created them, so the map shapes are built on
            // the UI thread where the map uses them.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Three concentric range rings share one stroke colour, with fill opacity rising
                // slightly from ring to ring. Near the aircraft, where all three overlap, the
                // translucent fills add up.
                _aircraftEllipse1 = new MapEllipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(5, 0, 255, 0)),
                    Stroke = Brushes.Green,
                    StrokeThickness = 2
                };

                _aircraftEllipse2 = new MapEllipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(6, 0, 255, 0)),
                    Stroke = Brushes.Green,
                    StrokeThickness = 2
                };

                _aircraftEllipse3 = new MapEllipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(7, 0, 255, 0)),
                    Stroke = Brushes.Green,
                    StrokeThickness = 2
                };

                // Labels that UpdateMapInformations places on each ring along the aircraft's
                // track. Their texts match the 5, 10 and 20 minute factors used to size the rings.
                _aircraftPinPoint1 = new MapPinPoint()
                {
                    Text = "5 min.",
                    Foreground = Brushes.Green,
                    FontSize = 18,
                    FontWeight = FontWeights.Bold
                };

                _aircraftPinPoint2 = new MapPinPoint()
                {
                    Text = "10 min.",
                    Foreground = Brushes.Green,
                    FontSize = 18,
                    FontWeight = FontWeights.Bold
                };

                _aircraftPinPoint3 = new MapPinPoint()
                {
                    Text = "20 min.",
                    Foreground = Brushes.Green,
                    FontSize = 18,
                    FontWeight = FontWeights.Bold
                };

                // The orange line projects the heading ahead of the aircraft. The violet line
                // joins the aircraft to the compass target chosen by GetCompassDirection.
                _aircraftDirectionLine = new MapLine()
                {
                    Stroke = Brushes.Orange,
                    StrokeThickness = 2
                };

                _aircraftToAirportLine = new MapLine()
                {
                    Stroke = Brushes.BlueViolet,
                    StrokeThickness = 2
                };
            });

            this.SelectedTabIndex = TAB_INDEX_FLIGHT_DATA;
        }

        /// <summary>
        /// Decides whether the page should load data for aircraftId and prepares Init. With nothing
        /// held, it remembers the id and asks for a full init. With the same aircraft held, it
        /// loads without re-initialising, so the running flight is kept. With a different aircraft
        /// held, it resets and inits the new one only if the server no longer returns the held
        /// aircraft; otherwise it shows a message and returns false.
        /// </summary>
        public bool StartTrackAircraft(Guid aircraftId)
        {
            // XPlaneSimSelected later decides CanLoadFlightPlanInSim in Init.
            this.XPlaneSimSelected = GlobalData.Instance.SimLinkManager.SimConnector is XPlaneConnector;
            this.LastInstruction = null;

            bool shouldLoad = false;

            if (this._aircraft == null)
            {
                this._aircraftId = aircraftId;
                this._shouldInit = true;

                shouldLoad = true;
            }
            else
            {
                if (this._aircraft.Id == aircraftId)
                {
                    this._shouldInit = false;
                    shouldLoad = true;
                }
                else
                {
                    // A null answer is taken as the held aircraft being gone, so the old flight
                    // can be dropped.
                    var ac = SoapClient.GetAircraftByID(this._aircraft.Id);
                    if (ac == null)
                    {
                        this._aircraftId = aircraftId;
                        this._shouldInit = true;
                        shouldLoad = true;
                        // Reset old flight
                        Reset();
                    }
                    else
                    {
                        this._shouldInit = false;
                        string msg = "You already have a flight in progress with aircraft " + this._aircraft.Identifier + ".\r\nComplete the current flight or abort it to start a new one.";
                        MessageBox.Show(App.Current.MainWindow, msg, "Flight", MessageBoxButton.OK);
                    }
                }
            }

            this.SelectedTabIndex = TAB_INDEX_FLIGHT_DATA;

            return shouldLoad;
        }

        /// <summary>
        /// Loads everything for the aircraft chosen in StartTrackAircraft, so it must run after it:
        /// _shouldInit and _aircraftId come from there. Server calls run on the calling thread. The
        /// changes to bound collections are queued to the UI thread, mostly as one batch at the
        /// end.
        /// </summary>
        public override void Init()
        {
            base.Init();

            if (!this._shouldInit) return;

            ComputeUTCDateDisplay();

            this._flight = GlobalData.Instance.SoapClient.GetAircraftCurrentFlight(GlobalData.Instance.AccessParams, this._aircraftId);
            this.Aircraft = GlobalData.Instance.SoapClient.GetAircraftByID(this._aircraftId);

            // An aircraft in warp cannot be tracked. The message gives the end of warp as the last
            // status change plus the status duration, and the page navigates back before any
            // tracker is created. For example, a change at 10:00 with 90 minutes gives 11:30.
            if (this._aircraft.AircraftStatus == AircraftStatus.Warp)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    DateTime endDate = this._aircraft.LastStatusChange.AddMinutes(this._aircraft.CurrentStatusDurationInMinutes);
                    MessageBox.Show(Application.Current.MainWindow, string.Format("Aircraft is currently in warp mode, the flight will be registered at {0:MM/dd/yyyy HH:mm}.", endDate));
                    Navigation.NavigateBack();
                });
                return;
            }            

            var missions = GlobalData.Instance.SoapClient.GetMissionsInAircraft(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, this._aircraft.Id).Content;

            var resCargoCharter = SoapClient.GetCargosAndChartersInAircraft(AccessParams, CurrentCompany.Id, this._aircraft.Id);
            List<Cargo> cargos = resCargoCharter.Cargos;
            List<Charter> charters = resCargoCharter.Charters;

            // The flight's nav log is loaded here but only shown when the UI batch below calls
            // UpdateNavLogs, which needs CompassAirportData to exist.
            List<VMNavLog> navLogs = VMNavLog.LoadFromServer(this._flight.Id);

            Zoom = ZOOM_DEFAULT;

            // The tracker is built from the server data. Its events are hooked right after its
            // Init and are unhooked only in Reset.
            Tracker = new FlightTracker(_flight, _aircraft, missions, cargos, charters);

            _tracker.Init();
            _tracker.VMFlightScore.SetMap(this.Map);
            _tracker.StatusChanged += Tracker_StatusChanged;


            _tracker.SimConnector.AircraftUpdated += SimConnector_AircraftUpdated;

            this.Metars = VMMetars.Instance;

            #region Airport Data

            this.DepartureAirport = _flight.DepartureAirport;
            this.DestinationAirport = _flight.ArrivalIntendedAirport;
            this.AlternateAirport = _flight.ArrivalAlternateAirport;

            // The compass target starts at the departure airport and switches to the destination
            // on InitialClimb; a resumed flight starts at the destination straight away.
            this.CompassAirportData = new VMFlightTrackingAirportData(_tracker, this.DepartureAirport, this.DestinationAirport, this.AlternateAirport);

            if (_tracker.IsResumed)
            {
                this.CompassAirportData.SelectedAirport = this.DestinationAirport;

                // On resume, the aircraft record takes the position and heading saved for the
                // resumed flight, and events are computed once so the track appears before any
                // simulator update arrives.
                _aircraft.Latitude = _tracker.GetResumeDueSimAircraft().Latitude;
                _aircraft.Longitude = _tracker.GetResumeDueSimAircraft().Longitude;
                _aircraft.Heading = _tracker.GetResumeDueSimAircraft().HeadingTrue;

                ComputeDisplayedEvents(_tracker.GetResumeDueSimAircraft());
            }
            else
            {
                this.CompassAirportData.SelectedAirport = this.DepartureAirport;
            }

            #endregion

            // The phantom aircraft wraps the same Aircraft object; AircraftUpdated moves it to
            // each simulator position after tracking starts.
            this._phantomAircraft = new VMGlobalAircraft(new WOExtendedAircraft() { Aircraft = this._aircraft });

            this.BannerTitle = string.Format("Track {0} ({1})", this._aircraft.AircraftType.DisplayName, this._aircraft.Identifier);

            this.IsCheckride = false;

            // Banner and start button text depend on the flight category. Test flights get a fixed
            // label, while checkrides and normal flights choose between Start and Resume by
            // IsResumed.
            if (this._flight.Category == FlightCategory.TestAircraft)
            {
                this.StartButtonDisplay = "Start Test Flight";
                this.BannerTitle += " - TEST";
            }
            else if (this._flight.Category == FlightCategory.Checkride)
            {
                this.IsCheckride = true;

                this.BannerTitle += " - CHECKRIDE";

                if (_tracker.IsResumed)
                {
                    this.StartButtonDisplay = "Resume Checkride";
                }
                else
                {
                    this.StartButtonDisplay = "Start Checkride";
                }
            }
            else
            {
                if (_tracker.IsResumed)
                {
                    this.StartButtonDisplay = "Resume Tracking";
                }
                else
                {
                    this.StartButtonDisplay = "Start Tracking";
                }
            }

            #region Payloads
            List<CargoVM> cargosVMs = cargos.Select(c => new CargoVM(c, null)).ToList();
            List<CharterVM> chartersVMs = charters.Select(c => new CharterVM(c)).ToList();

            this.CargosWeight = cargosVMs.Sum(c => c.Weight);
            // Charter weight counts 190 per passenger. For example, charters of 3 and 4 passengers
            // give ChartersNumber 7 and ChartersWeight 1330, which is added to the cargo weight to
            // form TotalPayload.
            this.ChartersWeight = chartersVMs.Sum(c => (c.NbPassengers * 190));
            this.ChartersNumber = chartersVMs.Sum(c => c.NbPassengers);

            this.ShowCargos = cargosVMs.Count > 0;
            this.ShowCharters = chartersVMs.Count > 0;

            this.TotalPayload = this.CargosWeight + this.ChartersWeight;

            List<PeopleVM> employees = new List<PeopleVM>();

            // The crew list is ordered captain, first officer, flight attendants, then crew
            // entries with the Passenger role, each added as FindEmployee returns it.
            Guid? captainId = _flight.FlightCrews.FirstOrDefault(c => c.Role == FlightCrewRole.Pilot)?.PeopleId;
            Guid? firstOfficerId = _flight.FlightCrews.FirstOrDefault(c => c.Role == FlightCrewRole.Copilot)?.PeopleId;
            IEnumerable<FlightCrew> flightAttendants = _flight.FlightCrews.Where(c => c.Role == FlightCrewRole.FlightAttendant);
            IEnumerable<FlightCrew> others = _flight.FlightCrews.Where(c => c.Role == FlightCrewRole.Passenger);

            if (captainId.HasValue)
            {
                employees.Add(GlobalData.Instance.FindEmployee(captainId.Value));
            }
            if (firstOfficerId.HasValue)
            {
                employees.Add(GlobalData.Instance.FindEmployee(firstOfficerId.Value));
            }
            
            if (flightAttendants != null)
            {
                employees.AddRange(flightAttendants.Select(c => GlobalData.Instance.FindEmployee(c.PeopleId)).ToList());
            }

            if (others != null)
            {
                employees.AddRange(others.Select(p => GlobalData.Instance.FindEmployee(p.PeopleId)).ToList());
            }

            this.ShowEmployees = employees.Count > 0;

            // The compass view model is created before the UI batch, because that batch calls
            // UpdateAircraftCompass on it.
            this._aircraftCompass = new VMAircraftCompass();
            #endregion

            // InitMapLines reads the three airports set above, so it has to run after them.
            InitMapLines();

            this.CanLoadFlightPlanInSim = !this.XPlaneSimSelected;
            UpdateSetPositionButtonText();

            ViewModelBase.InvokeOnUIThread(() =>
            {
                UpdateAircraftCompass();

                // Setting MapCenter also fires OnPropertyChanged, which starts LoadAirports for
                // the new area.
                this.MapCenter = new Location(this._aircraft.Latitude, this._aircraft.Longitude); // Go to the aircraft position before loading data

                this.Airports.Clear();
                this.Cargos.Clear();
                this.Charters.Clear();
                this.Employees.Clear();
                this.AircraftVMs.Clear();
                this.AircraftCompassVMs.Clear();
                this.PhantomAircraftVMs.Clear();
                this.NavLogs.Clear();
                this.NavLogsPath.Clear();

                Cargos.AddRange(cargosVMs);
                Charters.AddRange(chartersVMs);
                Employees.AddRange(employees);

                this.AircraftVMs.Add(_tracker.GlobalAircraft);
                this.AircraftCompassVMs.Add(this._aircraftCompass);
                this.PhantomAircraftVMs.Add(this._phantomAircraft);

                UpdateNavLogs(navLogs);

                this.Airports.Add(new AirportMapVM(this.DepartureAirport));
                this.Airports.Add(new AirportMapVM(this.DestinationAirport));
                this.Airports.Add(new AirportMapVM(this.AlternateAirport));
            });
        }

        /// <summary>
        /// The button offers repositioning when a save file exists for this flight and simulator
        /// connector; PauseTrackingCommand writes that file. Needs _flight and Tracker, so call it
        /// only after Init.
        /// </summary>
        public void UpdateSetPositionButtonText()
        {
            if (File.Exists(FilesBusiness.FlightSaveFile(this._flight.Id, this.Tracker.SimConnector)))
            {
                this.SetPositionInSimButtonText = "Reposition Aircraft in Simulator";
            }
            else
            {
                this.SetPositionInSimButtonText = "Position Aircraft in Simulator";
            }
        }

        public Flight GetFlight()
        {
            return this._flight;
        }

        /// <summary>
        /// Handler for each simulator update. Compass data and compass heading are refreshed on
        /// every update, while event lists and the chart are rebuilt at most once per second. Map
        /// centre and phantom moves are queued to the UI thread.
        /// </summary>
        private void SimConnector_AircraftUpdated(object sender, SimAircraftStatus e)
        {
            if (this.Tracker == null) return;

            ComputeDistanceandHeadingFromAircraftToCompassAirport(e);
            UpdateAircraftCompass();

            if (DateTime.UtcNow - this._lastComputeDisplayedEvents > TimeSpan.FromSeconds(1))
            {
                ComputeDisplayedEvents(e);
                this._lastComputeDisplayedEvents = DateTime.UtcNow;
            }

            ComputeUTCDateDisplay();

            // Range rings show only while airborne, above 7 of ground speed, and with map
            // information enabled. For example, a ground roll at 15 still hides them because
            // StatusIsAirborne is false.
            this.ShowEllipsesInformations = this.Tracker.StatusIsAirborne() && (e.GroundSpeed > 7) && this.ShowMapInformations;

            if (this.Tracker.TrackingStarted)
            {
                // Extra session info shows when any session extra is active: a checkride, races,
                // sightseeing points, incidents, a damaged-payload instruction, or glider
                // tracking.
                this.ShowExtraSessionInfos = this.IsCheckride || (this.Tracker.EventTrackerRace.Races.Count > 0) || (this.Tracker.EventTrackerSightSeeing.POIs.Count > 0)
                    || (this.Tracker.EventTrackerIncidents.Incidents.Count > 0) || (!String.IsNullOrEmpty(this.Tracker.EventTrackerDamagedPayloads.Instruction)) || this.Tracker.EventTrackerGlider.IsEnabled;

                // UpdateMetarsIfNeeded limits the weather refresh itself to once every ten
                // minutes.
                UpdateMetarsIfNeeded();
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                if (this.Tracker.TrackingStarted)
                {
                    this._phantomAircraft.TelerikLocation = new Location(e.Latitude, e.Longitude);
                    this._phantomAircraft.Heading = e.HeadingTrue;
                }

                if (this.LockCameraOnAircraft)
                {
                    // When both coordinates are exactly 0, the camera uses the phantom aircraft's
                    // location instead.
                    if (e.Latitude == 0 && e.Longitude == 0)
                    {
                        if (_phantomAircraft != null)
                        {
                            this.MapCenter = new Location(this._phantomAircraft.TelerikLocation.Latitude, this._phantomAircraft.TelerikLocation.Longitude);
                        }
                    }
                    else
                    {
                        this.MapCenter = new Location(e.Latitude, e.Longitude);
                    }
                }
            });

            // Ring, label and direction line positions are recomputed last, from the same update.
            UpdateMapInformations(e);
        }

        /// <summary>
        /// Reacts to flight phase changes. Climbing out switches the compass target to the
        /// destination and, with the camera locked, zooms out to 8; engine start and arrival taxi
        /// zoom in to 15. Both values lie within ZOOM_MIN and ZOOM_MAX.
        /// </summary>
        private void Tracker_StatusChanged(object sender, InFlightStatus e)
        {
            if (e == InFlightStatus.InitialClimb)
            {
                this.CompassAirportData.SelectedAirport = this.DestinationAirport;
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                if (this.LockCameraOnAircraft)
                {
                    if (e == InFlightStatus.InitialClimb)
                    {
                        this.Zoom = 8;
                    }
                    else if (e == InFlightStatus.EngineOn 
                        || e == InFlightStatus.ArrivalTaxi)
                    {
                        this.Zoom = 15;
                    }
                }
            });
        }

        /// <summary>
        /// Rebuilds the event views from a tracker snapshot. List and grouped map events are
        /// recomputed only when the event count changes. The altitude chart is recomputed on every
        /// call, using the live status only while tracking. The coloured track is rebuilt when the
        /// count differs from the last track rebuild, and the tail is then updated. An empty
        /// snapshot changes nothing.
        /// </summary>
        public void ComputeDisplayedEvents(SimAircraftStatus e)
        {
            List<FlightEventPoint> events = this.Tracker.GetFlightEventsSnapshot();

            if (events.Count > 0)
            {
                if (this._lastEventsCount != events.Count)
                {
                    // The count is stored on the calling thread before the UI work is queued, so
                    // the next update does not queue a second rebuild for the same count.
                    this._lastEventsCount = events.Count;

                    // Both lists are computed before switching threads, so only the collection
                    // swaps run on the UI thread.
                    List<VMFlightEvent> listEvents = VMFlightEvent.Compute(events.ToList(), true);
                    List<VMGroupedFlightEvent> displayedMapEvents = VMGroupedFlightEvent.ComputeGroupedEvents(events, this._flight.AircraftAddon);

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        this.DisplayedMapEvents.Clear();
                        this.DisplayedMapEvents.AddRange(displayedMapEvents);

                        this.DisplayedListEvents.Clear();
                        this.DisplayedListEvents.AddRange(listEvents);
                    });
                }

                // Chart and track work is queued to the UI thread because it touches bound
                // collections and map geometry.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    bool computeLive = this.Tracker.TrackingStarted;
                    VMFlightEventsAltitudeChart.Compute(events, this._aircraft.AircraftType.AircraftClass, computeLive ? e : null);

                    // A rebuilt track invalidates the tail, so the tail is cleared here and
                    // recreated by UpdateFlightTrackTail from the new last segment.
                    if (this._lastTrackEventsCount != events.Count)
                    {
                        this._lastTrackEventsCount = events.Count;
                        List<PathData> path = VMGroupedFlightEvent.ComputePathWithAltitudeColors(events, null, null);
                        this.FlightTracks.Clear();
                        this.FlightTracks.AddRange(path);

                        this.FlightTrackTail.Clear();
                        this._flightTrackTail = null;
                    }
                    UpdateFlightTrackTail(computeLive ? e : null);
                });
            }
        }

        /// <summary>
        /// Keeps a line from the end of the drawn track to the aircraft. With no live status or no
        /// track, it removes the tail. Otherwise it moves the existing tail's second point, or
        /// creates a tail starting at the last line segment of the last path figure and copying
        /// that path's stroke, so the tail matches the latest altitude colour.
        /// </summary>
        private void UpdateFlightTrackTail(SimAircraftStatus e)
        {
            var lastFlightTrackSegment = this.FlightTracks.LastOrDefault();
            if (e == null || lastFlightTrackSegment == null)
            {
                if (this.FlightTrackTail.Count > 0)
                {
                    this.FlightTrackTail.Clear();
                }
                this._flightTrackTail = null;
                return;
            }

            Location pos = new Location(e.Latitude, e.Longitude);
            if (this._flightTrackTail != null)
            {
                this._flightTrackTail.Point2 = pos;
            }
            else
            {
                // Walks the last path's geometry down to its final segment. A missing level, or a
                // final segment that is not a line, ends the method without drawing a tail.
                var pgd = lastFlightTrackSegment.Data as PathGeometryData;
                var lpfd = pgd?.Figures.LastOrDefault();
                var lsd = lpfd?.Segments.LastOrDefault();
                var lastSegment = lsd as LineSegmentData;
                
                if (lastSegment == null)
                {
                    return;
                }

                this._flightTrackTail = new LineData()
                {
                    Point1 = lastSegment.Point,
                    Point2 = pos,
                    ShapeFill = new MapShapeFill()
                    {
                        Stroke = lastFlightTrackSegment.ShapeFill.Stroke,
                        StrokeThickness = lastFlightTrackSegment.ShapeFill.StrokeThickness
                    }
                };
                this.FlightTrackTail.Add(this._flightTrackTail);
            }
        }

        /// <summary>
        /// Places the compass overlay on the tracker's aircraft, points it at the target chosen by
        /// GetCompassDirection, then refreshes the line to that target.
        /// </summary>
        private void UpdateAircraftCompass()
        {
            if (this._aircraftCompass != null)
            {
                this._aircraftCompass.TelerikLocation = this.Tracker.GlobalAircraft.TelerikLocation;

                MapLocation loc = this.GetCompassDirection();
                // ComputeHeading gives the bearing from the aircraft to the target, so the compass
                // points at the target rather than along the aircraft's own heading.
                this._aircraftCompass.Heading = SharedFormulae.ComputeHeading(this.Tracker.GlobalAircraft.TelerikLocation.Latitude, this.Tracker.GlobalAircraft.TelerikLocation.Longitude, loc.Latitude, loc.Longitude);
            }

            UpdateMapLineToAirport();
        }

        /// <summary>
        /// Adds side effects to property notifications, after the base notification has gone out.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "ShowAllBasecamps")
            {
                // Showing all basecamps forces own basecamps on. That nested set raises its own
                // notification, which stores the value and reloads airports.
                if (this.ShowAllBasecamps && !this.ShowMyBasecamps)
                {
                    this.ShowMyBasecamps = true;
                }
            }

            // Both basecamp flags are copied into LocalConf here without a Save call, unlike the
            // camera, compass and map event settings below.
            if (propertyName == "ShowAllBasecamps")
            {
                LocalConf.Current.ShowAllBasecamps = this.ShowAllBasecamps;
            }
            else if (propertyName == "ShowMyBasecamps")
            {
                LocalConf.Current.ShowMyBasecamps = this.ShowMyBasecamps;
            }

            if (propertyName == "Zoom")
            {
                // Derived zoom flags. For example, Zoom 11 makes both true, and Zoom 5 makes
                // CanZoomOut false.
                this.CanZoomIn = this.Zoom < ZOOM_MAX;
                this.CanZoomOut = this.Zoom > ZOOM_MIN;
            }
            else if (propertyName == "MapBounds" || propertyName == "MapCenter" || propertyName == "ShowMyBasecamps" || propertyName == "ShowAllBasecamps" || propertyName == "ShowAirports")
            {
                // Any change to the visible area, or to which airport layers are shown, starts
                // LoadAirports off the UI thread, and LoadAirports merges bursts of such calls.
                // The ShowAirportsSize flags and SelectedAirport that LoadAirports sets are not in
                // this list, so they cannot trigger it again.
                Task.Run(() => LoadAirports());
            }
            else if (propertyName == "LockCameraOnAircraft")
            {
                LocalConf.Current.FollowAircraft = this.LockCameraOnAircraft;
                LocalConf.Current.Save();
            }
            else if (propertyName == "ShowCompass")
            {
                LocalConf.Current.EnableTrackingCompass = this.ShowCompass;
                LocalConf.Current.Save();
            }
            else if (propertyName == "ShowMapEvents")
            {
                LocalConf.Current.EnableTrackingMapEvents = this.ShowMapEvents;
                LocalConf.Current.Save();
            }
        }

        /// <summary>
        /// Feeds the compass airport panel with the aircraft and the latest status, and skips when
        /// either the status or the panel is missing.
        /// </summary>
        private void ComputeDistanceandHeadingFromAircraftToCompassAirport(SimAircraftStatus e)
        {
            if (e != null)
            {
                if (this.CompassAirportData != null)
                {
                    this.CompassAirportData.Compute(this._aircraft, e);
                }
            }
        }

        private void GenerateFlightPlan()
        {
            this._tracker.GenerateFlightPlan();
        }

        /// <summary>
        /// Asks before sending, because the simulator's current plan is replaced by a direct path.
        /// </summary>
        private void LoadFlightPlanInSim()
        {
            if (MessageBox.Show(App.Current.MainWindow, "Your Flight Plan in the simulator will be overridden by a direct path?", "Flight Plan override", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                this._tracker.LoadFlightPlanInSim();
            }
        }

        /// <summary>
        /// Set by each LoadAirports request. The worker keeps waiting in 150 ms steps while the
        /// flag keeps being set, so a burst of requests yields one load.
        /// </summary>
        private bool _waitForLoadingAirports;

        /// <summary>
        /// Rebuilds AllAirports for the current map bounds. A call made while a load is running
        /// only re-arms the wait flag and returns. The worker waits until no new request arrived
        /// during the last 150 ms. It then reads the bounds, picks airports by zoom, adds
        /// basecamps, remaps the selected airport, and swaps the collection on the UI thread, where
        /// the busy flag is cleared.
        /// </summary>
        public void LoadAirports()
        {
            if (this._isLoadingAirports)
            {
                this._waitForLoadingAirports = true;
                return;
            }

            this._isLoadingAirports = true;
            // The wait flag starts set, so the worker always pauses at least once, for 150 ms,
            // before loading.
            this._waitForLoadingAirports = true;
            new ThreadCatch(() =>
            {
                try
                {
                    while (this._waitForLoadingAirports)
                    {
                        this._waitForLoadingAirports = false;
                        Thread.Sleep(150);
                    }

                    // Bounds are read after the wait, so the load uses the latest view. An empty
                    // rectangle or a NaN height ends the run without touching AllAirports.
                    LocationRect bounds = this.Map.LocationRect;

                    if (bounds.IsEmpty || double.IsNaN(bounds.Height))
                    {
                        this._isLoadingAirports = false;
                        return;
                    }

                    List<AirportMapVM> airportVMs = new List<AirportMapVM>();

                    if (this.ShowAirports)
                    {
                        // minSize is the smallest airport size passed to the cache. At close zoom,
                        // airstrips are left out by raising it from 0 to 1 unless ShowAirstrips is
                        // on.
                        int minSize;
                        int minSizeAirstrips = 0;

                        if (!this.ShowAirstrips)
                        {
                            minSizeAirstrips = 1;
                        }

                        // Zoom bands: at 4 or less no airports are loaded. At 5 only size 5 is
                        // loaded, at 6 to 8 size 4 is added, and at 9 and above all sizes down to
                        // minSizeAirstrips are loaded. For example, Zoom 7 gives minSize 4, with
                        // Size4 shown and Size321 and Size0 hidden.
                        if (this._zoom > 4)
                        {
                            this.ShowAirportsSize5 = true;

                            if (this._zoom < 6)
                            {
                                minSize = 5;
                                this.ShowAirportsSize4 = false;
                                this.ShowAirportsSize321 = false;
                                this.ShowAirportsSize0 = false;
                            }
                            else if (this._zoom < 9)
                            {
                                minSize = 4;
                                this.ShowAirportsSize4 = true;
                                this.ShowAirportsSize321 = false;
                                this.ShowAirportsSize0 = false;
                            }
                            else
                            {
                                minSize = minSizeAirstrips;
                                this.ShowAirportsSize4 = true;
                                this.ShowAirportsSize321 = true;
                                this.ShowAirportsSize0 = this.ShowAirstrips;
                            }

                            var airports = LocalAirportsCache.Instance.GetSystemAirportsInBounds(bounds, minSize, true);
                            List<AirportMapVM> airportVMsAirports = airports.Select(a => new AirportMapVM(a)).ToList();

                            airportVMs.AddRange(airportVMsAirports);
                        }
                        else
                        {
                            this.ShowAirportsSize5 = false;
                            this.ShowAirportsSize4 = false;
                            this.ShowAirportsSize321 = false;
                            this.ShowAirportsSize0 = false;
                        }
                    }

                    // Other and owned basecamps are appended separately when their flags are on.
                    if (this.ShowAllBasecamps)
                    {
                        var basecamps = LocalAirportsCache.Instance.GetOtherBasecampsInBounds(bounds);
                        List<AirportMapVM> airportVMsBasecamps = basecamps.Select(a => new AirportMapVM(a)).ToList();

                        airportVMs.AddRange(airportVMsBasecamps);
                    }

                    if (this.ShowMyBasecamps)
                    {
                        var basecamps = LocalAirportsCache.Instance.GetOwnedBasecampsInBounds(bounds);
                        List<AirportMapVM> airportVMsBasecamps = basecamps.Select(a => new AirportMapVM(a)).ToList();

                        airportVMs.AddRange(airportVMsBasecamps);
                    }

                    // The selection is replaced by the newly built object with the same ICAO, or
                    // set to null when no loaded entry has that ICAO.
                    if (this.SelectedAirport != null)
                    {
                        this.SelectedAirport = airportVMs.FirstOrDefault(a => a.ICAO == this.SelectedAirport.ICAO);
                    }

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        this.AllAirports.Clear();
                        this.AllAirports.AddRange(airportVMs);

                        // The busy flag is released only after the new list is in place, so the
                        // next load cannot start before this one has been applied.
                        this._isLoadingAirports = false;
                        this._lastAirportsLoading = DateTime.UtcNow;
                    });
                }
                catch
                {
                    // On failure the busy flag is released before rethrowing, so later requests
                    // can start a new load.
                    this._isLoadingAirports = false;
                    throw;
                }
            })
            { Thread = { Priority = ThreadPriority.BelowNormal } }.Start();
        }

        /// <summary>
        /// Drops the current flight. Tracker handlers are removed before the tracker is reset and
        /// released, so its events no longer call into this object. The counters go back to -1 so
        /// the next snapshot rebuilds everything, and the collections are emptied on the UI thread.
        /// </summary>
        public void Reset()
        {
            if (this._tracker != null)
            {
                this._tracker.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
                this._tracker.StatusChanged -= Tracker_StatusChanged;
                this._tracker.Reset();
                this.Tracker = null;
            }

            this.IsCheckride = false;
            this._flight = null;
            this._aircraft = null;

            // _lastEventsCount is reset here, while _lastTrackEventsCount is reset inside the UI
            // work, matching the threads on which ComputeDisplayedEvents updates each of them.
            this._lastEventsCount = -1;
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this._lastTrackEventsCount = -1;
                this._flightTrackTail = null;

                this.FlightTrackTail.Clear();
                this.Cargos.Clear();
                this.Charters.Clear();
                this.Employees.Clear();
                this.AllAirports.Clear();
                this.Airports.Clear();
                this.AircraftVMs.Clear();
                this.AircraftCompassVMs.Clear();
                this.PhantomAircraftVMs.Clear();
                this.FlightTracks.Clear();
                this.DisplayedMapEvents.Clear();
                this.DisplayedListEvents.Clear();
                this.VMFlightEventsAltitudeChart.Clear();
            });
        }

        #region Map Informations

        public bool ShowMapInformations
        {
            get { return this._showMapInformations; }
            set
            {
                this._showMapInformations = value;
                OnPropertyChanged("ShowMapInformations");
            }
        }

        public VMFlightTrackingAirportData CompassAirportData
        {
            get { return this._compassAirportData; }
            set
            {
                this._compassAirportData = value;
                OnPropertyChanged("CompassAirportData");
            }
        }

        public bool ShowMetars
        {
            get
            {
                return this._showMetars;
            }
            set
            {
                this._showMetars = value;
                OnPropertyChanged("ShowMetars");
            }
        }

        public VMMetars Metars
        {
            get { return this._metars; }
            set 
            {
                this._metars = value;
                OnPropertyChanged("Metars");
            }
        }

        public bool ShowEllipsesInformations
        {
            get { return this._showEllipsesInformations; }
            set
            {
                this._showEllipsesInformations = value;
                OnPropertyChanged("ShowEllipsesInformations");
            }
        }

        #endregion Map Informations

        /// <summary>
        /// Setting this starts LoadAirports via OnPropertyChanged. AircraftUpdated sets it on each
        /// update while the camera is locked, and LoadAirports merges those bursts.
        /// </summary>
        public Location MapCenter
        {
            get { return this._mapCenter; }
            set
            {
                this._mapCenter = value;
                OnPropertyChanged("MapCenter");
            }
        }

        public bool DisplayNavLogs
        {
            get { return this._displayNavLogs; }
            set
            {
                this._displayNavLogs = value;
                OnPropertyChanged("DisplayNavLogs");
            }
        }

        /// <summary>
        /// Set by UpdateNavLogs: true only while a non-empty nav log is shown.
        /// </summary>
        public bool CanDisplayNavLogs
        {
            get { return this._canDisplayNavLogs; }
            set
            {
                this._canDisplayNavLogs = value;
                OnPropertyChanged("CanDisplayNavLogs");
            }
        }

        public bool CanLoadFlightPlanInSim
        {
            get { return this._canLoadFlightPlanInSim; }
            set
            {
                this._canLoadFlightPlanInSim = value;
                OnPropertyChanged("CanLoadFlightPlanInSim");
            }
        }

        public string SetPositionInSimButtonText
        {
            get { return this._setPositionInSimButtonText; }
            set
            {
                this._setPositionInSimButtonText = value;
                OnPropertyChanged("SetPositionInSimButtonText");
            }
        }

        public int SelectedTabIndex
        {
            get { return this._selectedTabIndex; }
            set
            {
                this._selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        public bool ShowExtraSessionInfos
        {
            get { return this._showExtraSessionInfos; }
            set
            {
                this._showExtraSessionInfos = value;
                OnPropertyChanged("ShowExtraSessionInfos");
            }
        }

        public bool ShowCompass
        {
            get { return this._showCompass; }
            set
            {
                this._showCompass = value;
                OnPropertyChanged("ShowCompass");
            }
        }

        public bool ShowMapAirportData
        {
            get { return this._showMapAirportData; }
            set
            {
                this._showMapAirportData = value;
                OnPropertyChanged("ShowMapAirportData");
            }
        }

        public bool ShowMapEvents
        {
            get { return this._showMapEvents; }
            set
            {
                this._showMapEvents = value;
                OnPropertyChanged("ShowMapEvents");
            }
        }

        private void ComputeUTCDateDisplay()
        {
            // The date uses the default DateTime text for the current culture, followed by a UTC
            // suffix; it is refreshed in Init and on each simulator update.
            this.UTCDateDisplay = $"{DateTime.UtcNow} UTC";
        }

        public string UTCDateDisplay
        {
            get { return this._utcDateDisplay; }
            set
            {
                this._utcDateDisplay = value;
                OnPropertyChanged("UTCDateDisplay");
            }
        }

        public string LastInstruction
        {
            get { return this._lastInstruction; }
            set
            {
                this._lastInstruction = value;
                OnPropertyChanged("LastInstruction");
            }
        }

        public bool ShowRefresh3DModelsButton
        {
            get { return this._showRefresh3DModelsButton; }
            set
            {
                this._showRefresh3DModelsButton = value;
                OnPropertyChanged("ShowRefresh3DModelsButton");
            }
        }

        /// <summary>
        /// Chooses what the compass and the violet line point at. The nearest incident not yet
        /// validated wins, measured by Formulae.ComputeDistance from the tracker aircraft; failing
        /// that, the selected compass airport; failing that, null.
        /// </summary>
        private MapLocation GetCompassDirection()
        {
            Location aircraftLoc = this.Tracker.GlobalAircraft.TelerikLocation;

            if (this.Tracker.EventTrackerIncidents.Incidents.Where(i => !i.IsValidated).Count() > 0)
            {
                VMIncident closestIncident = this.Tracker.EventTrackerIncidents.Incidents.Where(i => !i.IsValidated).OrderBy(i => Formulae.ComputeDistance(aircraftLoc.Latitude, aircraftLoc.Longitude, i.Location.Latitude, i.Location.Longitude)).First();
                return new MapLocation() { Latitude = closestIncident.Location.Latitude, Longitude = closestIncident.Location.Longitude };
            }
            else if (this.CompassAirportData.SelectedAirport != null)
            {
                return new MapLocation() { Latitude = this.CompassAirportData.SelectedAirport.Latitude, Longitude = this.CompassAirportData.SelectedAirport.Longitude };
            }
            return null;
        }

        /// <summary>
        /// Sizes the three range rings to the distance flown in 5, 10 and 20 minutes, places their
        /// labels on the track, then projects the heading line. Each ring diameter is NMToMiles of
        /// the ground speed times minutes/60, doubled. For example, a converted speed of 120 makes
        /// the 5-minute ring 120*5/60*2 = 20 across. Each label sits at half that diameter,
        /// converted back with MilesToNM, along HeadingTrue.
        /// </summary>
        private void UpdateMapInformations(SimAircraftStatus e)
        {
            if (_isUpdatingEllipses) return;
            _isUpdatingEllipses = true;

            double resLat = 0;
            double resLon = 0;

            if (this.Tracker.StatusIsAirborne())
            {
                double ellipseAxis1 = SharedFormulae.NMToMiles(e.GroundSpeed) * 5 / 60 * 2;
                double ellipseAxis2 = SharedFormulae.NMToMiles(e.GroundSpeed) * 10 / 60 * 2;
                double ellipseAxis3 = SharedFormulae.NMToMiles(e.GroundSpeed) * 20 / 60 * 2;

                this._aircraftEllipse1.Location = this.ComputeMapEllipseCenter(e.Latitude, e.Longitude, ellipseAxis1, ellipseAxis1);
                this._aircraftEllipse1.Width = ellipseAxis1;
                this._aircraftEllipse1.Height = ellipseAxis1;

                this._aircraftEllipse2.Location = this.ComputeMapEllipseCenter(e.Latitude, e.Longitude, ellipseAxis2, ellipseAxis2);
                this._aircraftEllipse2.Width = ellipseAxis2;
                this._aircraftEllipse2.Height = ellipseAxis2;

                this._aircraftEllipse3.Location = this.ComputeMapEllipseCenter(e.Latitude, e.Longitude, ellipseAxis3, ellipseAxis3);
                this._aircraftEllipse3.Width = ellipseAxis3;
                this._aircraftEllipse3.Height = ellipseAxis3;

                // resLat and resLon are reused as output by each projection, so each SetLocation
                // must directly follow its own computation.
                SharedFormulae.ComputePointOnGreatCircle(e.Latitude, e.Longitude, e.HeadingTrue, SharedFormulae.MilesToNM(ellipseAxis1) / 2, ref resLat, ref resLon);
                MapLayer.SetLocation(this._aircraftPinPoint1, new Location(resLat, resLon));

                SharedFormulae.ComputePointOnGreatCircle(e.Latitude, e.Longitude, e.HeadingTrue, SharedFormulae.MilesToNM(ellipseAxis2) / 2, ref resLat, ref resLon);
                MapLayer.SetLocation(this._aircraftPinPoint2, new Location(resLat, resLon));

                SharedFormulae.ComputePointOnGreatCircle(e.Latitude, e.Longitude, e.HeadingTrue, SharedFormulae.MilesToNM(ellipseAxis3) / 2, ref resLat, ref resLon);
                MapLayer.SetLocation(this._aircraftPinPoint3, new Location(resLat, resLon));
            }

            // The heading line covers 30 minutes at the current ground speed; for example, 120
            // gives 60 NM ahead. It is updated whether or not the aircraft is airborne.
            double dirLineLength = e.GroundSpeed * 30 / 60; // NM

            SharedFormulae.ComputePointOnGreatCircle(e.Latitude, e.Longitude, e.HeadingTrue, dirLineLength, ref resLat, ref resLon);
            _aircraftDirectionLine.Point1 = new Location(e.Latitude, e.Longitude);
            _aircraftDirectionLine.Point2 = new Location(resLat, resLon);

            _isUpdatingEllipses = false;
        }

        /// <summary>
        /// Moves the aircraft-to-target line on the UI thread. The guard flag is cleared inside the
        /// queued work, so further calls are ignored until that work has run. With no target, the
        /// line stays where it was.
        /// </summary>
        private void UpdateMapLineToAirport()
        {
            if (_isUpdatingLineToAirport) return;
            _isUpdatingLineToAirport = true;

            ViewModelBase.InvokeOnUIThread(() =>
            {
                MapLocation loc = this.GetCompassDirection();
                if (loc == null)
                {
                    _isUpdatingLineToAirport = false;
                    return;
                }

                this._aircraftToAirportLine.Point1 = this.Tracker.GlobalAircraft.TelerikLocation;
                this._aircraftToAirportLine.Point2 = new Location(loc.Latitude, loc.Longitude);

                _isUpdatingLineToAirport = false;
            });
        }

        /// <summary>
        /// Fills the per-flight map layers: runway marks for departure, destination and alternate,
        /// the ring shapes and labels, and the two lines. Each runway gets marks at 3, 10 and 20
        /// along the reverse heading, with tick widths 1, 2 and 3; only the 20 mark draws the
        /// extended centreline and the runway name.
        /// </summary>
        private void InitMapLines()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Runways
                List<object> runwaysLines = new List<object>();

                List<Airport> airports = new List<Airport>();
                airports.Add(this.DepartureAirport);
                airports.Add(this.DestinationAirport);
                airports.Add(this.AlternateAirport);

                foreach (Airport airport in airports)
                {
                    foreach (Runway runway in airport.Runways)
                    {
                        runwaysLines.AddRange(VMFlightTracking2.ComputeRunwayMapLines(airport, runway, 3, 1, false));
                        runwaysLines.AddRange(VMFlightTracking2.ComputeRunwayMapLines(airport, runway, 10, 2, false));
                        runwaysLines.AddRange(VMFlightTracking2.ComputeRunwayMapLines(airport, runway, 20, 3, true));
                    }
                }

                this.RunwaysInformations.Clear();
                this.RunwaysInformations.AddRange(runwaysLines);

                // Ellipses
                this.EllipsesInformations.Clear();
                this.EllipsesInformations.Add(this._aircraftEllipse1);
                this.EllipsesInformations.Add(this._aircraftEllipse2);
                this.EllipsesInformations.Add(this._aircraftEllipse3);
                this.EllipsesInformations.Add(this._aircraftPinPoint1);
                this.EllipsesInformations.Add(this._aircraftPinPoint2);
                this.EllipsesInformations.Add(this._aircraftPinPoint3);

                this.CompassLine.Clear();
                this.CompassLine.Add(this._aircraftToAirportLine);

                this.AircraftDirectionLine.Clear();
                this.AircraftDirectionLine.Add(this._aircraftDirectionLine);
            });
        }

        private DateTime? _lastMetarUpdate = null;

        /// <summary>
        /// Reloads weather and resends the three flight airports to WebSocketServer at most every
        /// 10 minutes. The null start value makes the first tracked update do it immediately.
        /// </summary>
        private void UpdateMetarsIfNeeded()
        {
            if (this._lastMetarUpdate != null && DateTime.UtcNow - this._lastMetarUpdate < TimeSpan.FromMinutes(10))
            {
                return;
            }

            this.Metars.Reload(false);
            WebSocketServer.Instance.SendSetFlightPlan(this.DepartureAirport, this.DestinationAirport, this.AlternateAirport);

            this._lastMetarUpdate = DateTime.UtcNow;
        }

        /// <summary>
        /// Builds the shapes marking a point behind a runway end. There is a point at distance
        /// along the reverse of the true runway heading and a perpendicular tick of size
        /// distanceTrait there. When drawName is set, there is also the red centreline to that
        /// point and a runway name label one unit further out.
        /// </summary>
        public static List<object> ComputeRunwayMapLines(Airport airport, Runway runway, double distance, double distanceTrait, bool drawName)
        {
            List<object> shapes = new List<object>();

            // Compute runway line
            double reverseHeading = runway.MagneticHeading + airport.MagVar + 180;
            // The true heading is the magnetic heading plus the airport's MagVar, reversed by 180
            // and wrapped once. For example, 270 + 0 + 180 = 450 becomes 90, while 90 + 5 + 180
            // stays 275; only values above 360 wrap, so exactly 360 is kept.
            if (reverseHeading > 360) reverseHeading -= 360;

            double resLat = 0;
            double resLon = 0;

            SharedFormulae.ComputePointOnGreatCircle(runway.Latitude, runway.Longitude, reverseHeading, distance, ref resLat, ref resLon);

            if (drawName)
            {
                MapLine line = new MapLine()
                {
                    Point1 = new Location(runway.Latitude, runway.Longitude),
                    Point2 = new Location(resLat, resLon),
                    Stroke = Brushes.Red,
                    StrokeThickness = 1
                };
                shapes.Add(line);
            }

            double shortLat = 0;
            double shortLon = 0;

            double shortLat2 = 0;
            double shortLon2 = 0;

            SharedFormulae.ComputePerpendicularLine(resLat, resLon, reverseHeading, distanceTrait, ref shortLat, ref shortLon, ref shortLat2, ref shortLon2);

            MapLine shortLine = new MapLine()
            {
                Point1 = new Location(shortLat, shortLon),
                Point2 = new Location(shortLat2, shortLon2),
                Stroke = Brushes.Red,
                StrokeThickness = 1
            };
            shapes.Add(shortLine);

            if (drawName)
            {
                double runwayNameCircleLat = 0;
                double runwayNameCircleLon = 0;

                SharedFormulae.ComputePointOnGreatCircle(runway.Latitude, runway.Longitude, reverseHeading, distance + 1, ref runwayNameCircleLat, ref runwayNameCircleLon);

                MapPinPoint textEllipse = new MapPinPoint()
                {
                    Text = runway.Name,
                    Foreground = Brushes.Black,
                    FontSize = 16,
                    FontWeight = FontWeights.Bold,
                    BorderBrush = Brushes.Red,
                    BorderThickness = new Thickness(2),
                    Background = Brushes.Yellow
                };

                MapLayer.SetLocation(textEllipse, new Location(runwayNameCircleLat, runwayNameCircleLon));
                // HotSpot 0.5,0.5 centres the label on its location instead of anchoring a corner
                // there.
                MapLayer.SetHotSpot(textEllipse, new HotSpot() { X = 0.5, Y = 0.5 });
                shapes.Add(textEllipse);
            }

            return shapes;
        }

        /// <summary>
        /// Converts a width and height into latitude and longitude spans at that point, using the
        /// map's projection. It returns the point shifted north by half the height and west by half
        /// the width, the top-left location of the ellipse, so the ellipse ends up centred on
        /// lat,lng. Uses this.Map when no map is given.
        /// </summary>
        public Location ComputeMapEllipseCenter(double lat, double lng, double width, double height, RadMap map = null)
        {
            if (map == null) map = this.Map;

            Location loc = new Location(lat, lng);
            Size size = map.GetLatitudeLongitudeSize(loc, width, height);
            return new Location(loc.Latitude + (size.Height / 2), loc.Longitude- (size.Width / 2));
        }

        /// <summary>
        /// Adopts the simulator's latest flight plan file without asking. This happens only when no
        /// nav log is shown yet, the file exists and parses to at least one waypoint, and its first
        /// and last waypoints are nearest to this flight's departure and destination airports. It
        /// then uploads the file in the background and shows the waypoints on the UI thread.
        /// </summary>
        public void AutomaticallyImportFlightPlanFromSimIfPossible()
        {
            if (this.NavLogs.Count > 0) return; // Already has a flight plan. Do not override if it's already set.

            string flightPlanFile = FilesBusiness.GetMostRecentFlightPlanFile(false);

            if (flightPlanFile == null || !File.Exists(flightPlanFile))
            {
                return;
            }

            List<VMNavLog> navLogs = VMNavLog.LoadFromFile(flightPlanFile, this._aircraft);

            if (navLogs == null || navLogs.Count == 0)
            {
                return;
            }

            VMNavLog departure = navLogs.First();
            // Airports are compared by Id of the nearest cached airport, so a plan starting at a
            // neighbouring field is ignored.
            if (LocalAirportsCache.Instance.NearestAirport(departure.Location.Latitude, departure.Location.Longitude).Id != this.DepartureAirport.Id)
            {
                return; // Not the same Departure Airport
            }

            VMNavLog arrival = navLogs.Last();
            if (LocalAirportsCache.Instance.NearestAirport(arrival.Location.Latitude, arrival.Location.Longitude).Id != this.DestinationAirport.Id)
            {
                return; // Not the same Arrival Airport
            }

            // If we are ok, send the flight plan to the server
            this.SendFlightPlanToServerAsync(flightPlanFile);
            ViewModelBase.InvokeOnUIThread(() => UpdateNavLogs(navLogs));

        }

        /// <summary>
        /// Manual import. Unlike the automatic path, it does not compare endpoints with the
        /// flight's airports, and a parse that returns null still reaches UpdateNavLogs, which then
        /// clears the shown plan.
        /// </summary>
        private void ImportFlightPlanFromSim()
        {
            string flightPlanFile = FilesBusiness.GetMostRecentFlightPlanFile(false);

            if (flightPlanFile == null || !File.Exists(flightPlanFile))
            {
                MessageBox.Show(App.Current.MainWindow, "No flight plan to import from the simulator");
                return;
            }

            List<VMNavLog> navLogs = VMNavLog.LoadFromFile(flightPlanFile, this._aircraft);

            if (navLogs != null)
            {
                SendFlightPlanToServerAsync(flightPlanFile);
            }

            UpdateNavLogs(navLogs);
        }

        /// <summary>
        /// Uploads the zipped file text for the current flight on a separate thread. Failures are
        /// logged and not rethrown, and the caller does not wait for the upload.
        /// </summary>
        private void SendFlightPlanToServerAsync(string flightPlanFile)
        {
            var tc = new ThreadCatch(() =>
            {
                try
                {
                    string xml = File.ReadAllText(flightPlanFile);
                    byte[] buff = ZipHelper.Zip(xml);
                    SoapClient.SaveFlightPlanFile(AccessParams, CurrentCompany.Id, this._flight.Id, buff);
                }
                catch (Exception e)
                {
                    App.LogException(e);
                }
            });
            tc.Start();
        }

        /// <summary>
        /// Replaces the shown nav log and sends it to WebSocketServer. A non-empty list gets a path
        /// from departure through the waypoints to the intended arrival, enables nav log display,
        /// and sets the compass panel's route text to the identifiers joined by spaces. Null or
        /// empty clears all of that and sends an empty list. CompassAirportData must already exist.
        /// </summary>
        private void UpdateNavLogs(List<VMNavLog> navLogs)
        {
            this.NavLogs.Clear();
            this.NavLogsPath.Clear();

            if (navLogs != null && navLogs.Count > 0)
            {
                var path = VMNavLog.ComputePath(this._flight.DepartureAirport, navLogs, this._flight.ArrivalIntendedAirport);

                this.CanDisplayNavLogs = true;

                this.NavLogs.AddRange(navLogs);
                this.NavLogsPath.Add(path);
                this.CompassAirportData.NavLogsDisplay = String.Join(" ", navLogs.Select(l => l.Identifier));

                WebSocketServer.Instance.SendSetNavLogs(this.NavLogs.ToList());
            }
            else
            {
                this.CanDisplayNavLogs = false;

                this.CompassAirportData.NavLogsDisplay = null;

                WebSocketServer.Instance.SendSetNavLogs(new List<VMNavLog>());
            }
        }

        /// <summary>
        /// Null instructions are ignored. With showPopup, the text also becomes LastInstruction. In
        /// both cases it is sent to WebSocketServer with degree signs removed, so "turn to 090°" is
        /// sent as "turn to 090".
        /// </summary>
        public void SetInstruction(string id, string instruction, bool showPopup = true)
        {
            if (instruction == null) return;

            if (showPopup)
            {
                this.LastInstruction = instruction;
            }

            WebSocketServer.Instance.SendSetInstruction(new WebSocketSetInstruction()
            {
                Id = id,
                Instruction = instruction.Replace("°", ""),
                ShowPopup = showPopup
            });
        }
    }
}
