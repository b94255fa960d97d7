/*
 * Follows one flight in a connected simulator, from the preparation checks through live tracking
 * to registration or abort, and keeps its event log on disk so the flight can be resumed. The
 * constructor builds the event trackers and start conditions and subscribes to the shared sim
 * connector. Init then restores any saved status and events, and must run before StartTracking.
 * Each sim update goes through SimConnector_AircraftUpdated, which checks start conditions before
 * tracking and runs the during-flight conditions and trackers once tracking has started. Every
 * recorded event passes through AddFlightEvent, which filters it, appends it to FlightEvents under
 * a lock and pushes it to the web socket. Reset detaches the connector handlers once the instance
 * is no longer used.
 */
using BrariTec.Api;
using BrariTec.Client.Views;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BrariTec.Client
{
    /// <summary>
    /// View model for a single flight, created with that flight's aircraft, missions, cargos and
    /// charters. Trackers and conditions get this instance and read its state and events back
    /// through it.
    /// </summary>
    public class FlightTracker : BaseViewModel
    {
        #region private vars
        /// <summary>
        /// Random source for ComputeFailures, used both for the failure chance and for choosing
        /// which failure occurs.
        /// </summary>
        readonly Random _random;      
        string _sessionDuration;
        bool _canStartTracking;
        bool _canPauseTracking;
        bool _canRegisterFlightManually;
        bool _canStartFlightManually;
        bool _trackingStarted;        
        string _flightStatus;
        VMGlobalAircraft _globalAircraft;
        Airport _detectedAirport;
        EventTrackerCheckride _eventTrackerCheckride;
        bool _canConfigurePOIsFlightPlan;
        bool _showFailures;
        double _fobInLbs;
        SimAircraftStatus _currentSimAircraft;
        Flight _flight;
        Aircraft _aircraft;
        /// <summary>
        /// Last known sim status to resume from. Init loads it from the flight file, each tracked
        /// update overwrites it, and it is handed to every condition check and to the fallback in
        /// SetAircraftPositionInSim.
        /// </summary>
        SimAircraftStatus _resumeDueSimAircraft;
        /// <summary>
        /// Set when tracking starts and read by ComputeSessionDuration, so the displayed duration
        /// counts from the latest start or resume, not from the first one.
        /// </summary>
        DateTime _sessionStartDate;
        /// <summary>
        /// Wall-clock time of the last periodic save. It starts at DateTime.MinValue, so the first
        /// tracked update passes the 30-second test in SaveFlightFileIfNeeded and saves at once.
        /// </summary>
        DateTime _lastFlightFileSave;
        /// <summary>
        /// Count of consecutive failed flight-file writes. A successful write sets it back to 0,
        /// and SaveFlightFileIfNeeded pauses tracking when it reaches 5.
        /// </summary>
        int _flightFileSaveFailures;
        /// <summary>
        /// Exception type name of the latest failed write, shown in the message when saving gives
        /// up.
        /// </summary>
        string _lastFlightFileSaveError;
        /// <summary>
        /// Sim zulu time of the last position sent to the world server. Null means the next call to
        /// UpdateWorldAircraftPositionIfNeeded only seeds it. StartTracking clears it so a resumed
        /// session starts a fresh interval.
        /// </summary>
        DateTime? _lastAircraftWorldUpdate;
        /// <summary>
        /// Wall-clock time of the last nearest-airport lookup. It starts at MinValue, so the first
        /// sim update runs the lookup at once.
        /// </summary>
        DateTime _lastNearestAirportDetection;
        /// <summary>
        /// Sim zulu time of the last failure roll. It stays null until the first tracked call to
        /// ComputeFailures stores a starting point.
        /// </summary>
        DateTime? _lastFailuresCheck;
        List<Cargo> _cargos;
        List<Charter> _charters;
        List<Mission> _missions;
        /// <summary>
        /// Set from the aircraft class short name. A glider starting fresh gets its engine-on event
        /// forced in StartTracking.
        /// </summary>
        readonly bool _isGlider;

        #endregion

        #region viewmodel properties
        /// <summary>
        /// Formatted as "hh : mm : ss" by ComputeSessionDuration on every tracked update.
        /// </summary>
        public string SessionDuration
        {
            get => _sessionDuration;
            set
            {
                _sessionDuration = value;
                OnPropertyChanged("SessionDuration");
            }
        }
        public bool CanStartTracking
        {
            get => _canStartTracking;
            set
            {
                _canStartTracking = value;
                OnPropertyChanged("CanStartTracking");
            }
        }
        public bool CanPauseTracking
        {
            get => _canPauseTracking;
            set
            {
                _canPauseTracking = value;
                OnPropertyChanged("CanPauseTracking");
            }
        }
        public bool CanRegisterFlightManually
        {
            get => _canRegisterFlightManually;
            set
            {
                _canRegisterFlightManually = value;
                OnPropertyChanged("CanRegisterFlightManually");
            }
        }
        public bool CanStartFlightManually
        {
            get => _canStartFlightManually;
            set
            {
                _canStartFlightManually = value;
                OnPropertyChanged("CanStartFlightManually");
            }
        }
        /// <summary>
        /// Gates most of the class: AddFlightEvent records nothing while false, and the instance
        /// SaveFlightFile writes nothing while false. The OnPropertyChanged override also refreshes
        /// the sim status view when it changes.
        /// </summary>
        public bool TrackingStarted
        {
            get => _trackingStarted;
            set
            {
                _trackingStarted = value;
                OnPropertyChanged("TrackingStarted");
            }
        }
        public string FlightStatus
        {
            get => _flightStatus;
            set
            {
                _flightStatus = value;
                OnPropertyChanged("FlightStatus");
            }
        }
        public VMGlobalAircraft GlobalAircraft
        {
            get => _globalAircraft;
            set
            {
                _globalAircraft = value;
                OnPropertyChanged("GlobalAircraft");
            }
        }

        public Airport DetectedAirport
		{
            get => _detectedAirport;
			set
			{
                _detectedAirport = value;
                OnPropertyChanged("DetectedAirport");
			}
		}

        public EventTrackerCheckride EventTrackerCheckride
		{
            get => _eventTrackerCheckride;
			set
			{
                _eventTrackerCheckride = value;
                OnPropertyChanged("EventTrackerCheckride");
            }
		}

        public bool CanConfigurePOIsFlightPlan
		{
            get => _canConfigurePOIsFlightPlan;
			set
			{
                _canConfigurePOIsFlightPlan = value;
                OnPropertyChanged("CanConfigurePOIsFlightPlan");
            }
		}

        public bool ShowFailures
		{
            get => _showFailures;
			set
			{
                _showFailures = value;
                OnPropertyChanged("ShowFailures");
            }
		}

        /// <summary>
        /// Fuel on board in pounds, converted from the sim's total gallons on every tracked update
        /// using the aircraft type's fuel type.
        /// </summary>
        public double FOBInLbs
		{
            get => _fobInLbs;
			set
			{
                _fobInLbs = value;
                OnPropertyChanged("FOBInLbs");
            }
		}

        public SimAircraftStatus CurrentSimAircraft
        {
            get => _currentSimAircraft;
            set
            {
                _currentSimAircraft = value;
                OnPropertyChanged("CurrentSimAircraft");
            }
        }

        public TrackConditionDate TrackConditionDate { get; set; }

        public TrackConditionFuel TrackConditionFuel { get; set; }

        public TrackConditionWeight TrackConditionWeight { get; set; }

        public TrackConditionModel TrackConditionModel { get; set; }

        public TrackConditionSimSettings TrackConditionSimSettings { get; set; }

        public TrackConditionLocation TrackConditionLocation { get; set; }

        public VMAddonFuelAndBalance VMAddonFuelAndBalance { get; set; }

        public VMConfigureFlightPlan VMConfigureFlightPlan { get; set; }

        public EventTrackerSightSeeing EventTrackerSightSeeing { get; set; }

        public EventTrackerRace EventTrackerRace { get; set; }

        public EventTrackerIncidents EventTrackerIncidents { get; set; }

        public EventTrackerBasics EventTrackerBasics { get; set; }

        public EventTrackerDamagedPayloads EventTrackerDamagedPayloads { get; set; }

        public EventTrackerPosition EventTrackerPosition { get; set; }

        public EventTrackerGlider EventTrackerGlider { get; set; }

        public EventTrackerOreDetector EventTrackerOreDetector { get; set; }

        public EventTrackerSim3DModels EventTrackerSim3DModels { get; set; }

        public EventTrackerSimPause EventTrackerSimPause { get; set; }

        public EventTrackerAirportsScenery EventTrackerAirportsScenery { get; set; }

        public EventTrackerSimRate EventTrackerSimRate { get; set; }

        public VMFlightScore VMFlightScore { get; set; }

        /// <summary>
        /// True when Init found a saved flight file, and set again once tracking starts. While
        /// true, a moving aircraft no longer triggers the automatic start.
        /// </summary>
        public bool IsResumed { get; set; }

        /// <summary>
        /// Start conditions in a fixed order. Tracking can start only when each one is valid or
        /// marked for auto-setting, and the start checks stop at the first one that throws.
        /// </summary>
        public List<TrackConditionBase> TrackConditions { get; set; }

        /// <summary>
        /// Guards FlightEvents, which is written from the background start task, from sim callbacks
        /// and from Init. Readers go through GetLastEvent or GetFlightEventsSnapshot instead of
        /// enumerating the collection directly.
        /// </summary>
        readonly object _flightEventsLock = new object();

        public ObservableRangeCollection<FlightEventPoint> FlightEvents { get; set; }

        public ObservableRangeCollection<VMFailure> Failures { get; set; }

        public ISimConnector SimConnector { get; set; }

        /// <summary>
        /// Current flight phase. Init restores it from the file or sets AircraftPreparation. Each
        /// tracked update compares it with its value before the trackers ran to raise
        /// StatusChanged.
        /// </summary>
        public InFlightStatus Status { get; set; }

        /// <summary>
        /// Set just before the automatic StartTracking call. The start runs in the background and
        /// TrackingStarted stays false for at least 5 seconds, so this flag keeps later updates
        /// from queuing further starts.
        /// </summary>
        public bool TrackingStartedAuto { get; set; }

        public event EventHandler<InFlightStatus> StatusChanged;
        #endregion

        /// <summary>
        /// Precondition: aircraft.AircraftType.AircraftClass must be non-null, since the glider
        /// test reads its short name. The flight's Aircraft is assigned before any tracker is
        /// built, so trackers that receive the flight can already see it.
        /// </summary>
        public FlightTracker(Flight flight, Aircraft aircraft, List<Mission> missions, List<Cargo> cargos, List<Charter> charters)
        {
            _random = new Random();
            //Trick: to avoid massive refractoring, add aircraft to flight object
            _flight = flight;
            _aircraft = aircraft;
            _missions = missions;
            _cargos = cargos;
            _charters = charters;
            _isGlider = aircraft.AircraftType.AircraftClass.ShortName == "GLD";


            this._flight.Aircraft = aircraft;

            EventTrackerBasics = new EventTrackerBasics(flight, aircraft, this);
            EventTrackerPosition = new EventTrackerPosition(this, _aircraft);
            EventTrackerDamagedPayloads = new EventTrackerDamagedPayloads(this, _cargos, _charters);
            EventTrackerGlider = new EventTrackerGlider(this, aircraft, _missions, _cargos, _charters);
            EventTrackerSightSeeing = new EventTrackerSightSeeing(this, _missions, _cargos, _charters);
            EventTrackerRace = new EventTrackerRace(this, _cargos);
            EventTrackerIncidents = new EventTrackerIncidents(this, _cargos, _charters);
            EventTrackerOreDetector = new EventTrackerOreDetector(_cargos);
            EventTrackerSim3DModels = new EventTrackerSim3DModels();
            EventTrackerSimPause = new EventTrackerSimPause(this);
            // The scenery tracker is a shared singleton, so scenery objects it placed outlive this
            // instance until AbortFlightBase removes them.
            EventTrackerAirportsScenery = EventTrackerAirportsScenery.Instance;
            EventTrackerSimRate = new EventTrackerSimRate();
            VMFlightScore = new VMFlightScore();

            // These two calls cross-initialise each other's data, so both trackers must exist
            // before either call runs.
            EventTrackerSightSeeing.InitGliderMissionsInfos();
            EventTrackerGlider.InitSightSeeingPOIsInfos();

            // Only checkride flights get a checkride tracker. Every later use of
            // EventTrackerCheckride is guarded by the same category test, because it stays null
            // otherwise.
            if (_flight.Category == FlightCategory.Checkride)
            {
                EventTrackerCheckride = new EventTrackerCheckride(this._aircraft, _flight);
            }

            TrackConditionDate = new TrackConditionDate(this, flight, _aircraft, _missions);
            TrackConditionFuel = new TrackConditionFuel(this, _aircraft, _cargos);
            TrackConditionWeight = new TrackConditionWeight(this, flight, _aircraft, _cargos, _charters);
            TrackConditionModel = new TrackConditionModel(this, _aircraft);
            TrackConditionSimSettings = new TrackConditionSimSettings();
            TrackConditionLocation = new TrackConditionLocation(flight);

            // List order is the evaluation order in CheckConditions, EnsureStartFlightConditions
            // and EnsureDuringFlightConditions.
            TrackConditions = new List<TrackConditionBase>()
            {
                TrackConditionDate,
                TrackConditionFuel,
                TrackConditionWeight,
                TrackConditionModel,
                TrackConditionSimSettings,
                TrackConditionLocation
            };

            FlightEvents = new ObservableRangeCollection<FlightEventPoint>();
            Failures = new ObservableRangeCollection<VMFailure>();

            // The connector is shared across the application. Its events hold references to this
            // instance and keep calling its handlers until Reset unsubscribes them.
            SimConnector = GlobalData.Instance.SimLinkManager.SimConnector;
            SimConnector.AircraftUpdated += SimConnector_AircraftUpdated;
            SimConnector.SimEventFired += SimConnector_SimEventFired;
            SimConnector.AircraftCrashed += SimConnector_AircraftCrashed;
            SimConnector.SimDisonnected += SimConnector_SimDisonnected;
            SimConnector.SimConnected += SimConnector_SimConnected;

            // For the world-operation category the map aircraft wraps this flight's aircraft in a
            // new object. Otherwise it is looked up by aircraft id in the global list.
            if (_flight.Category == FlightCategory.REL_PC_WORLD_OPENERATION)
            {
                GlobalAircraft = new VMGlobalAircraft(new WOExtendedAircraft { Aircraft = this._aircraft });
            }
            else
            {
                if (_flight.Category == FlightCategory.Checkride)
                {
                    GlobalAircraft = GlobalData.Instance.FindGlobalAircraft(aircraft.Id);
                }
                else
                {
                    GlobalAircraft = GlobalData.Instance.FindGlobalAircraft(aircraft.Id);
                }
            }

            VMAddonFuelAndBalance = new VMAddonFuelAndBalance(this);
            VMConfigureFlightPlan = new VMConfigureFlightPlan(_flight, _cargos, _charters);
        }

        #region Init()

        /// <summary>
        /// Conditions are initialised before the file is read. The trackers' Resume calls come
        /// after FlightEvents is filled, so they can rebuild their state from the saved events.
        /// </summary>
        public override void Init()
        {
            base.Init();

            foreach (TrackConditionBase c in TrackConditions)
            {
                c.Init();
            }

            // A missing file or unreadable JSON both give null, so either case starts as a new
            // flight in AircraftPreparation.
            LocalFlightData localFlightData = LoadFlightFile(_flight.Id);

            if (localFlightData != null)
            {
                Status = localFlightData.AircraftStatus;

                lock (_flightEventsLock)
                {
                    FlightEvents.AddRange(localFlightData.StatPoints);
                }

                _resumeDueSimAircraft = localFlightData.SimAircraft;
                IsResumed = true;
            }
            else
            {
                Status = InFlightStatus.AircraftPreparation;
                IsResumed = false;
            }

            EventTrackerRace.Resume(FlightEvents);
            EventTrackerSim3DModels.Init();
            TrackConditionFuel.VMRefuel.Resume(FlightEvents, _cargos);
            TrackConditionDate.Resume(FlightEvents);
            VMFlightScore.InitForTracking(this, _flight, _aircraft);

            if (_flight.Category == FlightCategory.Checkride)
			{
                EventTrackerCheckride.Init(IsResumed);
            }

            // Counts POI mappings across all charters and cargos. Example: a charter with 2
            // mappings and a cargo with 1 gives 3, which enables flight-plan configuration; a
            // single POI gives 1 and leaves it off.
            int intValue = _charters.Where(c => c.CharterPOIMappings != null && c.CharterPOIMappings.Count > 0).Sum(c => c.CharterPOIMappings.Count);
            intValue += _cargos.Where(c => c.CharterPOIMappings != null && c.CharterPOIMappings.Count > 0).Sum(c => c.CharterPOIMappings.Count);

            CanConfigurePOIsFlightPlan = intValue > 1;
        }

        #endregion

        #region Start() Pause()

        /// <summary>
        /// Throws when already tracking. All other work runs in a background task, so the caller
        /// returns at once and failures are reported to the sim instead of thrown.
        /// </summary>
        public void StartTracking(bool auto)
        {
            if (this.TrackingStarted)
            {
                throw new Exception("Already tracking");
            }

            //Check status and fix it
            Async.Run(() =>
            {
                // Conditions flagged for auto-setting are applied to the sim first, using the
                // resume status and the latest live status.
                foreach (TrackConditionBase condition in TrackConditions)
                {
                    if (condition.ShouldAutoSet && condition.CanAutoSet)
                    {
                        condition.AutoSet(SimConnector, _aircraft, _resumeDueSimAircraft, CurrentSimAircraft);
                    }
                }

                // Gives the sim 5 seconds to apply the auto-set values before the strict checks
                // read CurrentSimAircraft.
                Thread.Sleep(TimeSpan.FromSeconds(5));

                // EnsureStartFlightConditions throws on the first condition that is not met. The
                // catch below then shows its message and leaves the tracking flags unchanged.
                try
                {
                    //Now check
                    EnsureStartFlightConditions(CurrentSimAircraft);

                    // When the date condition requires it, the sim's current zulu time is sent to
                    // the server as the flight offset.
                    if (TrackConditionDate.ForceSetOffset)
                    {
                        SoapClient.SetFlightOffset(AccessParams, CurrentCompany.Id, this._flight.Id, CurrentSimAircraft.FSZuluTime);
                    }

                    //Write Aircraft Identifier
                    if (LocalConf.Current.WriteTailNumberInSim)
                    {
                        // A failure to write the ATC identifier is swallowed, so it never blocks
                        // the start.
                        try
                        {
                            WriteAircraftATC();
                        }
                        catch (Exception)
                        {

                        }
                    }

                    // The tracking flags are set before any event is added, because AddFlightEvent
                    // returns null while TrackingStarted is false.
                    this._sessionStartDate = DateTime.UtcNow;
                    TrackingStarted = true;
                    IsResumed = true;

                    CanStartTracking = false;
                    CanPauseTracking = true;

                    _lastAircraftWorldUpdate = null;

                    // The connector's events are reset before tracking begins.
                    SimConnector.ResetEvents();

                    // Every failure type is cleared in the sim first. When the company enables
                    // failures, those already recorded in the event log are then written back as
                    // active and listed, on the UI thread because Failures is bound to the view.
                    Array failures = Enum.GetValues(typeof(SimFailure));
                    foreach (var failure in failures)
                    {
                        SimConnector.WriteFailure((SimFailure)failure, false, 0);
                    }

                    if (GlobalData.Instance.CurrentCompany.EnableSimFailures)
                    {
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            foreach (FlightEventPoint oldFailureEvent in GetFlightEventsSnapshot().Where(e => e.Event == FlightEventType.Failure).ToList())
                            {
                                SimConnector.WriteFailure((SimFailure)(int)oldFailureEvent.EventValue, true, 0);
                                Failures.Add(new VMFailure(oldFailureEvent));
                                ShowFailures = true;
                            }
                        });
                    }

                    //Resumed flight
                    if (_resumeDueSimAircraft != null)
                    {
                        // se si riprende dopo un Crash (manuale) allora si ripristina il pausa della sim in automatico
                        EventTrackerSimPause.ForceSimResumeIfNeeded();

                        AddFlightEvent(FlightEventType.Resume);
                    }

                    // A glider on a fresh flight gets its engine-on event forced, since there is
                    // no engine start to detect.
                    if (_resumeDueSimAircraft == null && _isGlider)
                    {
                        StartFlightManually();
                    }

                    // Temporary charter entries from an earlier session are dropped from the view
                    // before the trackers replay their saved events.
                    RemoveAllTemporaryCharters();
                    EventTrackerDamagedPayloads.Resume(FlightEvents);
                    EventTrackerIncidents.Resume(FlightEvents);
                    EventTrackerSightSeeing.Resume(FlightEvents);
                    EventTrackerGlider.Resume(FlightEvents);

                    VMFlightTracking2.Instance.AutomaticallyImportFlightPlanFromSimIfPossible();

                    // Subscribers get the initial status even if no phase change happens later.
                    StatusChanged?.Invoke(this, Status);

                    VMFlightTracking2.Instance.SelectedTabIndex = 2;

                    SendStartTrackingWebSocket();

                    //ALWAYS RESUME SIM
                    SimConnector.WritePause(false);

                    SendFlightSimulator();
                }
                catch (Exception ex)
                {
                    //Cannot start automatically with ConditionChecking
                    if (auto)
                    {
                        // The spoken hint is given only for the automatic start. The on-screen sim
                        // message is shown in both cases.
                        TextToSpeech.SendToSpeech("BrariTec couldn't start tracking automatically. Ensure all conditions are checked.");
                    }

                    WriteMessageToSim(ex.Message, MessageTypeEnum.Error, null, 2, -1, false);
                }
            }, "Start flight tracking...");
        }

        /// <summary>
        /// Maps the connector class to a FlightSimulator value, falling back to Unknown for other
        /// connectors, and reports it to the server for this flight.
        /// </summary>
        void SendFlightSimulator()
		{
            FlightSimulator flightSimulator = FlightSimulator.Unknown;

            if (SimConnector is XPlaneConnector)
			{
                flightSimulator = FlightSimulator.XPlane;
			}
            else if (SimConnector is P3DConnector)
			{
                flightSimulator = FlightSimulator.P3D;
			}
            else if (SimConnector is FSConnector)
			{
                FSConnector fsConnector = SimConnector as FSConnector;
                if (fsConnector.IsMSFS2024())
				{
                    flightSimulator = FlightSimulator.MSFS2024;
				}
                else
                {
                    flightSimulator = FlightSimulator.MSFS2020;
                }
			}

            SoapClient.SetFlightSimulator(AccessParams, CurrentCompany.Id, this._flight.Id, flightSimulator);
        }

        /// <summary>
        /// Throws when not tracking. CanStartTracking is cleared too, and it becomes true again
        /// only when a later untracked sim update finds every condition valid or auto-settable.
        /// </summary>
        public void PauseTracking(bool error, bool pauseSim = true)
        {
            if (!this.TrackingStarted)
            {
                throw new Exception("Not tracking");
            }

            if (error)
            {
                // A sound is played only when the pause comes from an error.
                Helper.PlaySound(@"Resources\Sounds\disconnect.wav", true);
            }

            TrackingStarted = false;
            CanStartTracking = false;
            CanPauseTracking = false;

            // The web socket clients are told tracking has stopped, and the tab selection goes
            // back to index 0.
            WebSocketServer.Instance.SendFlightTrackingStatus(new WebSocketFlightTrackingStatus
            {
                Status = WebSocketFlightTrackingStatusEnum.NotStarted
            });

            VMFlightTracking2.Instance.SelectedTabIndex = 0;

            // FinishTracking passes pauseSim false so the sim keeps running while the flight is
            // registered.
            if (pauseSim)
            {
                //ALWAYS PAUSE SIM
                SimConnector.WritePause(true);
            }
        }

        #endregion

        #region   Resume Flight

        /// <summary>
        /// A sim save file written by SaveFlightFile is loaded when present. Otherwise the link
        /// manager repositions the aircraft from the aircraft record and the last resume status.
        /// </summary>
        public void SetAircraftPositionInSim()
        {
            string saveFile = FilesBusiness.FlightSaveFile(_flight.Id, SimConnector);
            if (File.Exists(saveFile))
            {
                SimConnector.FlightLoad(saveFile);
            }
            else
            {
                GlobalData.Instance.SimLinkManager.ResetAircraftPositionInSim(this._aircraft, this._resumeDueSimAircraft);
            }
        }

        #endregion

        #region EventHandlers

        /// <summary>
        /// Handles every sim update in one of two modes: before tracking it evaluates the start
        /// conditions, and while tracking it runs the trackers. The nearest-airport lookup and the
        /// map update at the end run in both modes unless an early return skips them.
        /// </summary>
        void SimConnector_AircraftUpdated(object sender, SimAircraftStatus e)
        {
            if (!TrackingStarted)
            {
                //Not yet Started
                CanRegisterFlightManually = false;
                CanStartFlightManually = false;

                CurrentSimAircraft = e;

                //Conditions Flight Start
                CheckConditions(e);

                EventTrackerSim3DModels.Compute(e);
                this.EventTrackerAirportsScenery.Compute(e);

                //Compute Fuel Load
                if (TrackConditionModel.IsValid)
                {
                    // The addon fuel and balance view is set up from the due fuel, due weight and
                    // payload lists only once the aircraft model condition is valid.
                    SimAircraftAddon fsAddon = SimConnector.ReadAircraftAddon();
                    this.VMAddonFuelAndBalance.Setup(fsAddon, TrackConditionFuel.DueGallons, TrackConditionWeight.DueWeight, this._aircraft.ExtraWeightCapacity, this._cargos, this._charters, this._flight.FlightCrews);
                }

                if (TrackConditions.All(c => c.IsValid || c.ShouldAutoSet))
                {
                    CanStartTracking = true;

                    // Automatic start happens only on a fresh flight. Example: not resumed, ground
                    // speed 12 (above 10) and no earlier auto start, so StartTracking(true) runs;
                    // a resumed flight always waits for the user.
                    if (!IsResumed && e.GroundSpeed > 10 && !TrackingStartedAuto)
                    {
                        TrackingStartedAuto = true;
                        StartTracking(true);
                    }
                }
                else
                {
                    CanStartTracking = false;
                }
            }
            else
            {
                // Stored so that a phase change made by the trackers during this update can be
                // detected at the end.
                InFlightStatus oldStatus = Status;                

                //Check Pause Sim
                this.EventTrackerSimPause.Compute(e);

                // While the sim is paused the update is dropped entirely, including the map and
                // nearest-airport refresh below.
                if (this.EventTrackerSimPause.IsSimPaused)
				{
                    return;
				}

                try
                {
                    EnsureDuringFlightConditions(e);
                }
                catch (Exception ex)
                {
                    // The interruption is recorded before PauseTracking clears TrackingStarted,
                    // because AddFlightEvent returns null once tracking has stopped. The save
                    // comes after it so the file contains the interruption.
                    AddFlightEvent(FlightEventType.TrackingInterrupted, trackingInterruptedData: ex.Message);

                    this.SaveFlightFile();

                    WriteMessageToSim(ex.Message, MessageTypeEnum.Error, null, 2, -1, false);
                    PauseTracking(true);

                    return;
                }

                //Crash ? We don't wait the simconnect event
                if (CheckCrashWithBank(e))
				{
                    return;
				}

                // Set before the trackers run, because AddFlightEvent stamps every event with
                // CurrentSimAircraft and its zulu time.
                CurrentSimAircraft = e;
                
                this.VMFlightScore.Compute(e);
                this.EventTrackerRace.Compute(e);
                this.EventTrackerPosition.ComputePositionEvent(e);
                this.EventTrackerDamagedPayloads.Compute(e);
                ComputeFailures();
                this.EventTrackerSightSeeing.Compute(e);
                this.EventTrackerIncidents.Compute(e);
                this.EventTrackerGlider.Compute(e);                
                this.EventTrackerBasics.ComputeBasics(e);
                this.EventTrackerOreDetector.Compute(e);
                this.EventTrackerSim3DModels.Compute(e);
                this.EventTrackerAirportsScenery.Compute(e);
                this.EventTrackerSimRate.Compute(e);                

                if (this._flight.Category == FlightCategory.Checkride)
				{
                    EventTrackerCheckride.ComputeCheckride(e);
				}

                ComputeSessionDuration();

                // FOB
                FOBInLbs = SharedFormulae.FuelGallonsToLbs(this._aircraft.AircraftType.fuelType, CurrentSimAircraft.FuelTotalGallons);

                //Save for resuming loading
                _resumeDueSimAircraft = e;

                // The aircraft record keeps the latest position, which SendStartTrackingWebSocket
                // sends as the starting position after a resume.
                this._aircraft.Latitude = e.Latitude;
                this._aircraft.Longitude = e.Longitude;
                this._aircraft.Heading = e.HeadingTrue;

                // Save
                SaveFlightFileIfNeeded();

                // Path
                UpdateWorldAircraftPositionIfNeeded(e);

                //Send Aircraft position
                WebSocketServer.Instance.SendAircraftPosition(new WebSocketAircraftPosition { Latitude = e.Latitude, Longitude = e.Longitude, Heading = e.HeadingTrue });
                WebSocketServer.Instance.SendFlightStatusInstructions(e);

                // Registration is offered only on the ground in arrival taxi, and a manual
                // engine-on only on the ground during preparation.
                CanRegisterFlightManually = Status == InFlightStatus.ArrivalTaxi && e.PlaneOnGround;
                CanStartFlightManually = Status == InFlightStatus.AircraftPreparation && e.PlaneOnGround;

                if (this.Status != oldStatus)
                {
                    if (this.StatusChanged != null)
                    {
                        StatusChanged(this, this.Status);
                    }

                    // A phase change forces a world position update, bypassing the time interval.
                    UpdateWorldAircraftPositionIfNeeded(e, true);
                }
            }

            // The nearest-airport lookup is throttled to once every 5 wall-clock seconds in both
            // modes.
            if (DateTime.UtcNow - this._lastNearestAirportDetection > TimeSpan.FromSeconds(5))
            {
                this.DetectedAirport = LocalAirportsCache.Instance.NearestAirport(e.Latitude, e.Longitude, false, 0.0, null, false);
                this._lastNearestAirportDetection = DateTime.UtcNow;
            }

            //Update Aircraft position on map
            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Positions within 3 distance units of latitude 0, longitude 0, as measured by
                // Formulae.ComputeDistance, are not drawn on the map.
                if (Formulae.ComputeDistance(e.Latitude, e.Longitude, 0, 0) > 3)
				{
                    this.GlobalAircraft.TelerikLocation = new Location(e.Latitude, e.Longitude);
                    this.GlobalAircraft.Heading = e.HeadingTrue;
                    this.GlobalAircraft.UpdateTrack();
                }
            });           

        }

        public void ConfigureFlightPlan()
        {
            Navigation.NavigateToConfigureFlightPlanWindow(this.VMConfigureFlightPlan);
        }

        /// <summary>
        /// Saves while TrackingStarted is still true, since the instance SaveFlightFile writes
        /// nothing otherwise. A failed save is retried 3 times at 500 ms, giving up to 4 attempts
        /// over about 1.5 seconds.
        /// </summary>
        public void FinishTracking()
        {
            // Ensure save
            bool saveSuccessful = this.SaveFlightFile();

            // Retry Loop
            for (int i = 0; !saveSuccessful && i < 3; i++)
            {
                System.Threading.Thread.Sleep(500);
                saveSuccessful = this.SaveFlightFile();
            }

            if (!saveSuccessful)
            {
                // Inform the user that the flight file could not be saved, so the end of the report may be missing
                WriteMessageToSim("BrariTec could not write the flight file: the flight report may miss the last seconds of the flight", MessageTypeEnum.Warning);
            }

            // Tracking stops without pausing the sim, and the tracking view is reset before the
            // registration page opens.
            this.PauseTracking(false, false);
            VMFlightTracking2.Instance.Reset();

            VoicesBusiness.PlayTrackingSound("the_flight_is_finished", VMFlightTracking2.Instance.Voice);

            // The aircraft addon detected in the sim is resolved to a server-side addon, whose id,
            // or null, is stored on the flight.
            Api.AircraftAddon fsAircraftAddon = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim(false);
            AircraftAddon addon = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, fsAircraftAddon, GlobalData.Instance.People.UserID.Value).Content;

            this._flight.AircraftAddonId = addon?.Id;

            // When the tracking page is in a detached window, the registration page replaces its
            // content under a new id. Otherwise it opens through normal navigation.
            WDetachable detachableWindow = Navigation.FindDetachableWindow(Navigation.GetDetachableWindowPageId(typeof(PGFlightTracking2)));
            if (detachableWindow == null)
            {
                Navigation.NavigateToRegisterFlight(this._aircraft, this.CurrentSimAircraft, this._flight, true);
            }
            else
            {
                VMRegisterFlight vmRegisterFlight = new VMRegisterFlight(this._aircraft, this.CurrentSimAircraft, this._flight);
                PGRegisterFlight pgRegisterFlight = new PGRegisterFlight(vmRegisterFlight);

                string pageKeyId = Guid.NewGuid().ToString();
                detachableWindow.Content = pgRegisterFlight;
                detachableWindow.Id = pageKeyId;
                vmRegisterFlight.DetachedWindowId = pageKeyId;
                vmRegisterFlight.Init();
            }
        }

        /// <summary>
        /// Both manual actions reuse the basic tracker's forced engine events with the last status
        /// seen before this call.
        /// </summary>
        public void StartFlightManually()
        {
            this.EventTrackerBasics.ForceEngineOnEvent(_currentSimAircraft);
        }

        public void RegisterFlightManually()
        {
            this.EventTrackerBasics.ForceEngineOffEvent(_currentSimAircraft);
        }

        public void GenerateFlightPlan()
        {
            // Returns without doing anything when the tracking view reports that a flight plan
            // cannot be loaded for this flight.
            if (!VMFlightTracking2.Instance.CanLoadFlightPlanInSim)
            {
                //Ce n'est pas possible de charger un plan de vol dans un "live" flight (pas assez de données disponibles)
                return;
            }

            try
            {
                List<VMConfigureFlightPlan.VMWaypoint> orderedWaypoints = this.VMConfigureFlightPlan.GetOrderedWaypoints();
                // The plan file is built from the configured waypoints in order, and its path is
                // shown to the user.
                string pmdgFlightPlanFile = MSFSFlightPlanBusiness.CreateFlightPlanFileForMSFS(this._flight, orderedWaypoints);

                MessageBox.Show("Flight plan generated: " + pmdgFlightPlanFile);
            }
            catch (Exception ex)
            {
                App.HandleException(ex);
            }
        }

        public void LoadFlightPlanInSim()
        {
            if (!VMFlightTracking2.Instance.CanLoadFlightPlanInSim)
			{
                //Ce n'est pas possible de charger un plan de vol dans un "live" flight (pas assez de données disponibles)
                return;
			}

            try
            {
                // Same file generation as GenerateFlightPlan. The file is injected only when the
                // connector reports a live connection, and Yes in the dialog opens its folder.
                List<VMConfigureFlightPlan.VMWaypoint> orderedWaypoints = this.VMConfigureFlightPlan.GetOrderedWaypoints();               
                string pmdgFlightPlanFile = MSFSFlightPlanBusiness.CreateFlightPlanFileForMSFS(this._flight, orderedWaypoints);

                StringBuilder sb = new StringBuilder();
                if (SimConnector.IsConnected())
                {                    
                    SimConnector.FlightPlanLoad(pmdgFlightPlanFile);
                    sb.AppendLine("Flight plan injected into simulator.");
                }
                else
                {
                    sb.AppendLine("Simulator is not available: flight plan not injected.");
                }

                sb.AppendLine("Generated Flight plan: " + pmdgFlightPlanFile + ", open location?");

                if (MessageBox.Show(Application.Current.MainWindow, sb.ToString(), "Flight plan", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    System.Diagnostics.Process.Start(Path.GetDirectoryName(pmdgFlightPlanFile));
                }
            }
            catch (Exception ex)
            {
                App.HandleException(ex);
            }
        }

        /// <summary>
        /// Runs on its own thread. For the 5-second window the weight condition is disabled, which
        /// EnsureDuringFlightConditions skips, so the sudden payload change does not abort the
        /// flight.
        /// </summary>
        public void LoadTemporaryCharter(Charter charter)
        {
            ThreadCatch th = new ThreadCatch(() =>
            {
                // En ajoute virtuellement la valeur du poids
                double charterPassengersWeight = charter.PassengersNumber * Constants.STANDARD_PASSENGER_WEIGHT;

                // On trompe l'utilisateur en indiquant qu'il a encore FUEL DUE pour le maintenir en early flight
                TrackConditionWeight.Enabled = false;

                // On ajoute le charter à la liste des charters
                _charters.Add(charter);
                // The charter's passenger weight is split evenly across the payload stations.
                // Example: 3 passengers across 3 stations adds one standard passenger weight to
                // each station.
                foreach (var s in VMAddonFuelAndBalance.Payloads)
                {
                    s.LoadedWeight = s.LoadedWeight + (charterPassengersWeight / VMAddonFuelAndBalance.Payloads.Count);
                    s.WriteToPayload();
                }

                SimConnector.WritePayloads(VMAddonFuelAndBalance.GetPayloads());

                // On laisse le temps à l'utilisateur de changer le paramétrage dans le MCDU
                Thread.Sleep(TimeSpan.FromSeconds(5));

                // On réactive la vérification
                TrackConditionWeight.Enabled = true;

                // The view entry is marked temporary, so RemoveAllTemporaryCharters can drop it
                // later. The weight counter uses 190 per passenger.
                ViewModelBase.InvokeOnUIThread(() => 
                {                    
                    CharterVM charterVM = new CharterVM(charter);
                    charterVM.IsTemp = true;
                    VMFlightTracking2.Instance.Charters.Add(charterVM);
                    VMFlightTracking2.Instance.ShowCharters = true;
                    VMFlightTracking2.Instance.ChartersNumber += charter.PassengersNumber;
                    VMFlightTracking2.Instance.ChartersWeight += (charter.PassengersNumber * 190D);
                });
            });

            th.Start();
        }

        /// <summary>
        /// Removes temporary charter entries from the view and reverses their passenger and weight
        /// counters. The charter list and the sim payloads are left as they are.
        /// </summary>
        public void RemoveAllTemporaryCharters()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                //On retire physiquement le charter dans la MAP
                foreach (CharterVM charterVM in VMFlightTracking2.Instance.Charters.Where(c => c.IsTemp).ToList())
                {
                    Charter charter = charterVM.Charter;

                    VMFlightTracking2.Instance.Charters.Remove(charterVM);
                    VMFlightTracking2.Instance.ShowCharters = VMFlightTracking2.Instance.Charters.Count > 0;
                    VMFlightTracking2.Instance.ChartersNumber -= charter.PassengersNumber;
                    VMFlightTracking2.Instance.ChartersWeight -= (charter.PassengersNumber * 190D);
                }
            });
        }

        /// <summary>
        /// An unknown id returns at once, before the weight check is touched. Otherwise the charter
        /// is removed, the payload is redistributed from the remaining charters and written to the
        /// sim, and the weight check stays off for 5 seconds.
        /// </summary>
        public void UnloadCharter(Guid charterId)
        {
            ThreadCatch th = new ThreadCatch(() =>
            {
                Charter charter = _charters.FirstOrDefault(c => c.Id == charterId);
                if (charter == null) return;

                TrackConditionWeight.Enabled = false;

                // On retire le charter
                _charters.Remove(charter);

                // On retranche la valeur du poids
                VMAddonFuelAndBalance.DistributePayload();
                SimConnector.WritePayloads(VMAddonFuelAndBalance.GetPayloads());

                Thread.Sleep(TimeSpan.FromSeconds(5));

                TrackConditionWeight.Enabled = true;

                // On retire physiquement le charter dans la MAP
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    // The view entry is matched by charter id. Counters change only when an entry
                    // is found.
                    CharterVM charterVM = VMFlightTracking2.Instance.Charters.FirstOrDefault(c => c.CharterID == charterId);
                    if (charterVM == null) return;
                    VMFlightTracking2.Instance.Charters.Remove(charterVM);
                    VMFlightTracking2.Instance.ShowCharters = VMFlightTracking2.Instance.Charters.Count > 0;
                    VMFlightTracking2.Instance.ChartersNumber -= charter.PassengersNumber;
                    VMFlightTracking2.Instance.ChartersWeight -= (charter.PassengersNumber * 190D);
                });
            });

            th.Start();
        }

        /// <summary>
        /// Events detected by the connector itself go through the same filtering as the trackers'
        /// events.
        /// </summary>
        private void SimConnector_SimEventFired(object sender, FlightEventPoint e)
        {
            AddFlightEvent(e.Event, e.EventValue);
        }

        /// <summary>
        /// Crashes count only during tracking. The crash event is recorded and saved first, so the
        /// file contains it whichever way the flight ends.
        /// </summary>
        private void SimConnector_AircraftCrashed(object sender, EventArgs e)
        {
            if (TrackingStarted)
            {
                AddFlightEvent(FlightEventType.Crash);

                // Ensure save
                this.SaveFlightFile();

                //Status TaxiIn ? 
                if (TrackingStarted)
                {
                    // A crash reported after landing, in arrival taxi or with the engine off, ends
                    // the flight through registration instead of an abort.
                    if (Status == InFlightStatus.ArrivalTaxi || this.Status == InFlightStatus.EngineOff)
                    {
                        //Chute du moteur après l'atterrissage (boucle infinie avec l'EngineOff qui passe le moteur...
                        this.EventTrackerBasics.ForceEngineOffAfterCrash();
                        WriteMessageToSim("Crash reported by the simulator after landing: the flight ends here, register it", MessageTypeEnum.Warning);
                        this.FinishTracking();
                        return;
                    }
                }

                //ABORT THE FLIGHT
                AbortFlight(FlightCancelReason.Crash);
            }
        }

        private void SimConnector_SimConnected(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// On a lost sim link during tracking, the spoken text leaves out the disconnect reason
        /// while the recorded interruption includes it. The event is saved before pausing, because
        /// events are dropped once tracking stops.
        /// </summary>
        private void SimConnector_SimDisonnected(object sender, EventArgs e)
        {
            if (TrackingStarted)
            {
                string text = "Local link between your Simulator and the BrariTec client failed";

                TextToSpeech.SendToSpeech(text);

                if (!string.IsNullOrEmpty(this.SimConnector.LastDisconnectReason))
                {
                    text = text + " (" + this.SimConnector.LastDisconnectReason + ")";
                }

                AddFlightEvent(FlightEventType.TrackingInterrupted, trackingInterruptedData: text);

                VMFlightTracking2.Instance.ComputeDisplayedEvents(CurrentSimAircraft);

                this.SaveFlightFile();

                // Marquer que plus déclencher les événements
                PauseTracking(true);

                // Conditions are reset, so start tracking again requires them to pass afresh once
                // the sim reconnects.
                ResetConditions();
            }
        }

        private void ResetConditions()
        {
            foreach (TrackConditionBase c in TrackConditions)
            {
                c.Reset();
            }
        }

        /// <summary>
        /// Check all conditions before the user click on Start Tracking
        /// </summary>
        /// <param name="e"></param>
        private void CheckConditions(SimAircraftStatus e)
        {
            // Every condition is evaluated on every update, with no short circuit, so each one has
            // a current IsValid for the start button.
            foreach (TrackConditionBase condition in TrackConditions)
            {
                condition.CheckStartFlight(this._aircraft, this._resumeDueSimAircraft, e);
            }
        }

        /// <summary>
        /// Ensure all conditions are Met, else abort the flight
        /// </summary>
        /// <param name="e"></param>
        private void EnsureDuringFlightConditions(SimAircraftStatus e)
        {
            // Disabled conditions are skipped, such as the weight check during charter loading.
            // The first failing condition throws to SimConnector_AircraftUpdated, which pauses
            // tracking.
            foreach (TrackConditionBase condition in TrackConditions)
            {
                if (condition.Enabled)
                {
                    condition.EnsureDuringFlight(this._aircraft, this._resumeDueSimAircraft, e);
                }
            }
        }

        /// <summary>
        /// Ensure all conditions are Met during flight preparation
        /// </summary>
        /// <param name="e"></param>
        private void EnsureStartFlightConditions(SimAircraftStatus e)
        {
            foreach (TrackConditionBase condition in TrackConditions)
            {
                try
                {
                    // A condition that fails after its auto-set loses ShouldAutoSet. The start
                    // button then needs it to be valid on its own, and the next start does not
                    // auto-set it again.
                    condition.EnsureStartFlight(this._aircraft, this._resumeDueSimAircraft, e);
                }
                catch (Exception)
                {
                    condition.ShouldAutoSet = false;
                    throw;
                }
            }
        }

        #endregion

        #region Display

        /// <summary>
        /// Compute session duration
        /// </summary>
        void ComputeSessionDuration()
        {
            // Uses the Hours, Minutes and Seconds components, so hours wrap after a full day.
            // Example: 1 h 5 min 9 s gives "01 : 05 : 09".
            TimeSpan sessionDuration = DateTime.UtcNow - this._sessionStartDate;

            int Hours = sessionDuration.Hours;
            int Minutes = sessionDuration.Minutes;
            int Seconds = sessionDuration.Seconds;

            this.SessionDuration = string.Format("{0:00} : {1:00} : {2:00}", Hours, Minutes, Seconds);
        }

        #endregion

        #region MSFS Booster Helpers

        /// <summary>
        /// Write MSFS Booster Aircraft Identifier and Airline codes
        /// </summary>
        void WriteAircraftATC()
        {
            // Builds the ATC identifier: the heavy flag comes from the aircraft class and the ATC
            // id is the aircraft identifier. The airline and flight number are chosen in order
            // from a freelance route, then a regular route, then the jet classes, and finally the
            // aircraft identifier alone.
            AircraftType type = this._aircraft.AircraftType;

            FSSetIdentifierStruct fsAircraftSetIdentifierStruct;
            fsAircraftSetIdentifierStruct = default(FSSetIdentifierStruct);

            if (type != null && type.AircraftClass != null)
            {
                fsAircraftSetIdentifierStruct.ATCHeavy = type.AircraftClass.ShortName == "HEAVYJET";
            }

            fsAircraftSetIdentifierStruct.ATCId = this._aircraft.Identifier;
            // Only the first mission carrying each route type is used.
            FreelanceRouteFlight freelanceRouteFlight = _missions.FirstOrDefault((Mission m) => m.FreelanceRouteFlight != null)?.FreelanceRouteFlight;
            RegularRouteFlight regularRouteFlight = _missions.FirstOrDefault((Mission m) => m.RegularRouteFlight != null)?.RegularRouteFlight;
            if (freelanceRouteFlight != null)
            {
                // A freelance route without linked route data uses the company callsign. Otherwise
                // the route airline's callsign is used.
                if (freelanceRouteFlight.FR24Route == null)
                {
                    fsAircraftSetIdentifierStruct.ATCAirline = GlobalData.Instance.CurrentCompany.Callsign;
                }
                else
                {
                    fsAircraftSetIdentifierStruct.ATCAirline = freelanceRouteFlight.FR24Route.FR24Airline.callsign;
                }

                fsAircraftSetIdentifierStruct.ATCFlightNumber = freelanceRouteFlight.FlightNumber;
            }
            else if (regularRouteFlight != null)
            {
                fsAircraftSetIdentifierStruct.ATCAirline = GlobalData.Instance.CurrentCompany.Callsign;
                fsAircraftSetIdentifierStruct.ATCFlightNumber = $"{regularRouteFlight.RegularRoute.FlightNumber}";
            }
            else if (type?.AircraftClass?.ShortName == "JET" || type?.AircraftClass?.ShortName == "HEAVYJET")
            {
                fsAircraftSetIdentifierStruct.ATCAirline = GlobalData.Instance.CurrentCompany.Callsign;
                fsAircraftSetIdentifierStruct.ATCFlightNumber = null;
            }
            else
            {
                fsAircraftSetIdentifierStruct.ATCAirline = this._aircraft.Identifier;
                fsAircraftSetIdentifierStruct.ATCFlightNumber = null;
            }

            SimConnector.WriteATCIdentifier(fsAircraftSetIdentifierStruct);
        }

        #endregion

        #region Add Flight Events   

        /// <summary>
        /// Central entry for every flight event. It returns the stored point, or null when the
        /// event is filtered out or tracking has not started.
        /// </summary>
        public FlightEventPoint AddFlightEvent(FlightEventType e, double eValue = 0, double eValue2 = 0, string message = null, DamagedPayloadEventData damagedPayloadEventData = null, POIEventData poiEventData = null, RaceWaypointEventData raceWaypointEventData = null, RefuelWithContainerEventData refuelWithContainerEventData = null, FailureEventData failureEventData = null, RescueValidatedEventData rescueValidatedEventData = null, UndercoverEventData undercoverEventData = null, string trackingInterruptedData = null, GliderMissionData gliderMissionData = null, TelrebexOffshoreEventData telrebexOffshoreEventData = null)
        {
            if (!this.TrackingStarted)
            {
                return null;
            }

            // While the sim is paused, only pause, resume and interruption events pass. Any other
            // event is dropped when the pause was read from the sim. Otherwise the pause is
            // treated as leaving to the main menu: an interruption with the event's numeric code
            // is recorded, saved, and tracking is paused.
            if (this.EventTrackerSimPause.IsSimPaused && e != FlightEventType.TrackingInterrupted && e != FlightEventType.Pause && e != FlightEventType.Resume && e != FlightEventType.SimPaused && e != FlightEventType.SimResumed)
			{
                //On tronque les evenements pour n'avoir que l'interruption et la reprise
                if (this.EventTrackerSimPause.IsPauseReadFromSim)
				{
                    return null;
				}

                // This recursive call passes the filter above because TrackingInterrupted is one
                // of the allowed types.
                FlightEventPoint fep1 = AddFlightEvent(FlightEventType.TrackingInterrupted, trackingInterruptedData: $"exiting to main menu. ({(int)e})");

                this.SaveFlightFile();
                PauseTracking(true);

                return fep1;
			}

            // Stall warnings are never recorded during checkrides, or for the HELO aircraft class.
            // The class test sits in a try block, so a missing type or class simply lets the event
            // through.
            if (e == FlightEventType.StallSet && _flight.Category == FlightCategory.Checkride)
            {
                return null;
            }

            try
			{
                if (e == FlightEventType.StallSet && this._aircraft.AircraftType.AircraftClass.ShortName == "HELO")
                {
                    //Marre du stall sur hélico (ça indique un stall à chaque démarrage de l'hélico !)
                    return null;
                }
            }
            catch (Exception)
			{

			}

            // The point carries CurrentSimAircraft and its zulu time, so a live sim status must
            // exist before any event is added.
            FlightEventPoint fep = new FlightEventPoint
            {
                Event = e,
                EventValue = eValue,
                EventValue2 = eValue2,
                Message = message,
                LocalComputerDate = DateTime.UtcNow,
                Aircraft = CurrentSimAircraft,
                SimDate = CurrentSimAircraft.FSZuluTime,
                DamagedPayloadEventData = damagedPayloadEventData,
                POIEventData = poiEventData,
                RaceWaypointEventData = raceWaypointEventData,
                RefuelWithContainerEventData = refuelWithContainerEventData,
                FailureEventData = failureEventData,
                TrackingInterruptedData = trackingInterruptedData,
                RescueValidatedEventData = rescueValidatedEventData,
                UndercoverEventData = undercoverEventData,
                GliderMissionData = gliderMissionData,
                TelrebexOffshoreEventData = telrebexOffshoreEventData,

                AircraftClassShortName = _aircraft.AircraftType.AircraftClass.ShortName
            };

            //If Payload from a race, we ignore everything
            if (this.EventTrackerRace.RaceCargoLoaded && fep.IsRealisticProcedure())
            {
                return null;
            }

            // If Payload from an incident we ignore as well certain event
            if (this.EventTrackerIncidents.Incidents.Count > 0 && fep.IsRealisticProcedure())
			{
                return null;
			}

            // We ignore events which don't interest our scoring system or which are realistic and not desired
            if (fep.Ignore() || (fep.IsRealisticProcedure() && !GlobalData.Instance.CurrentCompany.RealisticSimProcedures))
            {
                return null;
            }

            // Only the append is done under the lock. The web socket push, the failure list and
            // the sim message run outside it.
            lock (_flightEventsLock)
            {
                FlightEvents.Add(fep);
            }
            
            WebSocketServer.Instance.SendAddFlightEvent(new WebSocketAddFlightEvent
            {               
                Description = fep.SimDate.ToString("HH:mm:ss") + " " + fep.GetEventDisplay(),
                Color = fep.GetEventColor(),
                MapColor = VMGroupedFlightEvent.GetAltitudeColorStr(fep),                   
                Latitude = fep.Aircraft.Latitude,
                Longitude = fep.Aircraft.Longitude,
                Type = fep.Event
            });

            // Failures are also added to the bound failure list, which is then shown.
            if (e == FlightEventType.Failure)
            {
                Failures.Add(new VMFailure(fep));
                ShowFailures = true;
            }

            if (fep.ShouldDisplayInSim())
            {
                SimConnector.WriteMessage(fep.GetEventDisplay(), MessageTypeEnum.Warning, 2);
            }

            return fep;
        }

        /// <summary>
        /// Returns -1 when no event of that type exists, otherwise the EventValue of the latest
        /// one.
        /// </summary>
        public double GetLastEventValue(FlightEventType e)
        {
            double val = -1;
            FlightEventPoint ev = GetLastEvent(e);
            if (ev != null)
            {
                val = ev.EventValue;
            }

            return val;
        }

        public FlightEventPoint GetLastEvent(FlightEventType e)
        {
            lock (_flightEventsLock)
            {
                return FlightEvents.LastOrDefault(ev => ev.Event == e);
            }
        }

        /// <summary>
        /// Copies the list under the lock, so callers can enumerate and filter the copy without
        /// holding it.
        /// </summary>
        public List<FlightEventPoint> GetFlightEventsSnapshot()
        {
            lock (_flightEventsLock)
            {
                return FlightEvents.ToList();
            }
        }

        /// <summary>
        /// The spoken text defaults to the display text, and noSound suppresses speech. The
        /// null-conditional chain skips the sim write when the link manager or its connector is
        /// missing.
        /// </summary>
        public void WriteMessageToSim(string displayText, MessageTypeEnum messageType, string speechTextIfDifferent = null, short displaySeconds = 2, int delay = -1, bool noSound = false)
        {
            if (speechTextIfDifferent == null)
            {
                speechTextIfDifferent = displayText;
            }

            if (!noSound)
            {
                TextToSpeech.SendToSpeech(speechTextIfDifferent);
            }


            if (displayText == "")
            {
                GlobalData.Instance.SimLinkManager?.SimConnector?.WriteMessage(displayText, messageType, displaySeconds);
            }
            else
                GlobalData.Instance.SimLinkManager?.SimConnector?.WriteMessage(displayText, messageType, displaySeconds);
        }

        #endregion

        #region Refueling

        /// <summary>
        /// The fuel and balance view opens only once the model condition is valid, since it is set
        /// up only in that state.
        /// </summary>
        public void SetFuelAndWeightBalance()
        {
            if (TrackConditionModel.IsValid)
            {
                Navigation.NavigateToAddonFuelAndBalance(this.VMAddonFuelAndBalance);
            }
        }

        #endregion

        /// <summary>
        /// Returns null when no readable flight file exists. Otherwise it returns the zipped JSON
        /// of the event list only, which AbortFlightBase sends when cancelling.
        /// </summary>
        public static byte[] GetFlightFileBytes(Guid flightId)
        {
            LocalFlightData flightFile = LoadFlightFile(flightId);

            if (flightFile == null)
            {
                return null;
            }

            return ZipHelper.Zip(Newtonsoft.Json.JsonConvert.SerializeObject(flightFile.StatPoints));
        }

        /// <summary>
        /// Any I/O or deserialisation error is swallowed and gives null, the same result as a
        /// missing file.
        /// </summary>
        public static LocalFlightData LoadFlightFile(Guid flightId)
        {
            LocalFlightData flightFile = null;

            try
            {
                string path = FilesBusiness.FlightTrackingFile(flightId);

                if (File.Exists(path))
                {
                    flightFile = Newtonsoft.Json.JsonConvert.DeserializeObject<LocalFlightData>(File.ReadAllText(path));
                }
            }
            catch (Exception)
            {
            }

            return flightFile;
        }

        /// <summary>
        /// Writes the JSON to a ".tmp" file next to the target, then swaps it in with File.Replace,
        /// or File.Move when no target exists yet. An interrupted write therefore leaves the
        /// previous file in place. Exceptions are left to the caller.
        /// </summary>
        public static void SaveFlightFile(LocalFlightData save)
        {
            string path = FilesBusiness.FlightTrackingFile(save.Flight.Id);
            string tempPath = path + ".tmp";

            using (StreamWriter sw = File.CreateText(tempPath))
            {                
                Newtonsoft.Json.JsonSerializer serializer = new Newtonsoft.Json.JsonSerializer();
                serializer.Serialize(sw, save);
            }

            //Rename
            if (File.Exists(path))
			{
                File.Replace(tempPath, path, null);
                return;
			}

            File.Move(tempPath, path);
        }

        /// <summary>
        /// Returns true when not tracking, even though nothing is written. Only the flight-file
        /// write affects the result and the failure counter. The separate sim save runs after it,
        /// and its errors are ignored.
        /// </summary>
        public bool SaveFlightFile()
        {
            bool saveSuccessful = true;

            if (TrackingStarted)
            {
                // Events are taken as a snapshot under the lock, so serialising never runs over a
                // list that is changing.
                LocalFlightData save = new LocalFlightData
                {
                    AircraftStatus = Status,
                    Flight = _flight,
                    SimAircraft = CurrentSimAircraft,
                    SimDate = SimConnector.ReadUTCDate(),
                    StatPoints = GetFlightEventsSnapshot()
                };

                try
                {
                    SaveFlightFile(save);
                    _flightFileSaveFailures = 0;
                }
                catch (Exception ex)
                {
                    saveSuccessful = false;
                    _flightFileSaveFailures++;
                    _lastFlightFileSaveError = ex.GetType().Name;
                    App.LogException(ex, "SaveFlightFile failure " + _flightFileSaveFailures.ToString());
                }

                try
                {
                    // When enabled, a sim save named after the flight id is also written, which
                    // SetAircraftPositionInSim can load later.
                    if (LocalConf.Current.ShouldSaveSimFlight)
                    {
                        string saveFile = FilesBusiness.FlightSaveFile(_flight.Id, SimConnector);
                        string title = "braritec flight - " + _flight.Id.ToString();
                        SimConnector.FlightSave(saveFile, title, title);
                        VMFlightTracking2.Instance.UpdateSetPositionButtonText();
                    }
                }
                catch (Exception)
                {
                }
            }

            return saveSuccessful;
        }

        public static void DeleteFlightFile(Guid flightId)
        {
        }

        /// <summary>
        /// Throttled on sim time, not wall time. Example: seeded at 10:00:00 sim time, an update at
        /// 10:00:20 is sent only if 20 seconds exceeds SIM_LOCATION_UPDATE, while force sends at
        /// once.
        /// </summary>
        void UpdateWorldAircraftPositionIfNeeded(SimAircraftStatus e, bool force = false)
        {
            try
            {                
                //Sim Date !!! : e.FSZuluTime
                if (_lastAircraftWorldUpdate == null)
                {
                    // The first call only seeds the timestamp, so its span is zero and nothing is
                    // sent unless forced.
                    _lastAircraftWorldUpdate = e.FSZuluTime;
                }

                TimeSpan? span = e.FSZuluTime - _lastAircraftWorldUpdate;
                if (force || (span > BrariTec.SharedBusiness.Constants.SIM_LOCATION_UPDATE))
                {
                    if (GlobalData.Instance.TCPWorld.IsConnected())
                    {
						if (!LocalConf.Current.EnableDebugOption)
						{
                            // The timestamp advances only when a send happens. While the world
                            // link is down or debug is on, the span keeps growing, so the next
                            // eligible update sends at once. All errors are swallowed.
                            _lastAircraftWorldUpdate = e.FSZuluTime;

                            GlobalData.Instance.TCPWorld.TCPClient.UpdatePlayerAircraftFromSim(new UpdatePlayerAircraftFromSimParams
                            {
                                AircraftId = _aircraft.Id,
                                InFlightStatus = Status,
                                Completed = false,
                                SimAircraftStatus = e,
                                PeopleId = default,
                                ForceBroadcast = force
                            });
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }        

        /// <summary>
        /// Saves at most every 30 wall-clock seconds. Example: after 5 consecutive failures, about
        /// 2.5 minutes of periodic saves, the counter resets and tracking is paused with an
        /// interruption event.
        /// </summary>
        void SaveFlightFileIfNeeded()
        {
            if (DateTime.UtcNow - this._lastFlightFileSave > TimeSpan.FromSeconds(30))
            {
                _lastFlightFileSave = DateTime.UtcNow;
                this.SaveFlightFile();

                // Failures from any save path add to the counter, so failed saves in other methods
                // bring this limit closer.
                if (_flightFileSaveFailures >= 5)
                {
                    _flightFileSaveFailures = 0;
                    string message = "Flight file cannot be saved (" + _lastFlightFileSaveError + "). Check antivirus or sync software on the BrariTec Company folder in Documents";

                    AddFlightEvent(FlightEventType.TrackingInterrupted, trackingInterruptedData: message);

                    this.SaveFlightFile();

                    WriteMessageToSim(message, MessageTypeEnum.Error, null, 2, -1, false);
                    PauseTracking(true);
                }
            }
        }

        /// <summary>
        /// Rolls for a random failure at most every 10 sim minutes. It is skipped when the company
        /// disables failures, on checkrides, and with the XPlaneConnector.
        /// </summary>
        void ComputeFailures()
		{
            // Toujours pour une compagnie, uniquement en vol dynamique, skip for xplane for now
            if (!GlobalData.Instance.CurrentCompany.EnableSimFailures ||
                _flight.Category == FlightCategory.Checkride || this.SimConnector is XPlaneConnector)
			{
                return;
			}

            // The first call only records the starting sim time.
            if (!_lastFailuresCheck.HasValue)
            {
                this._lastFailuresCheck = CurrentSimAircraft.FSZuluTime;
                return;
            }

            // On passe ici seulement X minutes après le dernier check
            if ((CurrentSimAircraft.FSZuluTime - _lastFailuresCheck.Value).TotalMinutes > 10)
			{              
                double maxX = 1;
                double maxY = 0.001;
                double minX = 0.5;
                double minY = 0.01;

                // The line passes through (1, 0.001) and (0.5, 0.01), so a = -0.018 and b = 0.019.
                // Example: airframe condition 0.75 gives y = 0.0055, and dividing by 6 gives about
                // 0.0009 chance per roll.
                double a = (minY - maxY) / (minX - maxX);
                double b = maxY - a * maxX;

                // on calcule la probabilité en fonction du ratio airframe (probabilité par minute) --> toutes les 10 minutes
                // a * x + b = y var en relatif de 0.5 à 1
                double xVal = this._aircraft.airframeCondition;
                double yVal = a * xVal + b;

                if (_random.NextDouble() < (yVal / 6D))
				{
                    // Next's upper bound is exclusive, so failure codes 2 to 7 can be chosen.
                    SimFailure failure = (SimFailure)_random.Next(2, 8);

                    // A failure type already recorded is not repeated. This path returns before
                    // the timestamp is advanced, so the roll happens again on the next update.
                    if (GetFlightEventsSnapshot().Any(e => e.Event == FlightEventType.Failure &&
                            e.FailureEventData != null &&
                            e.FailureEventData.FailureType == failure))
					{
                        return;
					}

                    SimConnector.WriteFailure(failure, true);

                    // The failure is written to the sim before being recorded, and the event's
                    // Condition value is a fresh random number between 0 and 1.
                    AddFlightEvent(FlightEventType.Failure, (int)failure, failureEventData: new FailureEventData
                    {
                        FailureType = failure,
                        Condition = _random.NextDouble()
                    });

                    string failureName = FlightEventPoint.GetFailureName(failure);
                    string msg = "Your " + failureName + " had a failure. It will need to be repaired before your next flight.";
                    SimConnector.WriteMessage(msg, MessageTypeEnum.Error, 2);
                    TextToSpeech.SendToSpeech(msg);
                }

                _lastFailuresCheck = CurrentSimAircraft.FSZuluTime;
            }
        }

        /// <summary>
        /// On the ground, a bank beyond ±100 is treated as a crash at once, without waiting for the
        /// sim's crash event. Example: bank 120 means crash, bank 90 does not; bank is ignored in
        /// the air.
        /// </summary>
        bool CheckCrashWithBank(SimAircraftStatus e)
        {
            if (e.PlaneOnGround)
			{
                //Stockpile -> bank at 180 after landing from low flight
                if (e.Bank > 100 || e.Bank < -100)
				{
                    SimConnector_AircraftCrashed(this, new EventArgs());
                    return true;
                }
			}
            
            return false;
        }

		/// <summary>
		/// A change to TrackingStarted also refreshes the global sim status view.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
            if (propertyName == "TrackingStarted")
			{
                VMSimStatus.Instance.UpdateSimStatus();
			}
		}

		/// <summary>
		/// Must be called when this tracker is discarded. Otherwise the shared connector keeps
		/// calling its handlers.
		/// </summary>
		public void Reset()
        {
            SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
            SimConnector.SimEventFired -= SimConnector_SimEventFired;
            SimConnector.AircraftCrashed -= SimConnector_AircraftCrashed;
            SimConnector.SimDisonnected -= SimConnector_SimDisonnected;
            SimConnector.SimConnected -= SimConnector_SimConnected;
        }

        /// <summary>
        /// Exposes the saved or latest resume status, which may be null on a fresh flight before
        /// tracking.
        /// </summary>
        public SimAircraftStatus GetResumeDueSimAircraft()
        {
            return _resumeDueSimAircraft;
        }

        public SimAircraftStatus GetCurrentSimAircraft()
        {
            return this.CurrentSimAircraft;
        }

        public Aircraft GetAircraft()
        {
            return this._aircraft;
        }

        /// <summary>
        /// Tracking is paused first, which also pauses the sim. The server cancel and the
        /// navigation then run in the background, and any exception there shows a generic failure
        /// message.
        /// </summary>
        public void AbortFlight(FlightCancelReason reason)
        {
            if (this.TrackingStarted)
            {
                PauseTracking(true);
            }

            Async.Run(() =>
            {
                try
                {
                    AbortFlightBase(reason);

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        Window window = Navigation.FindDetachableWindow(Navigation.GetDetachableWindowPageId(typeof(PGFlightTracking2)));
                        bool isDettachedWindow = window != null;

                        // Without a detached window the main window goes home, or to the seasonal
                        // page when a cargo has the special cargo type. With a detached window it
                        // stays on screen until the message is closed.
                        if (!isDettachedWindow)
                        {
                            window = Application.Current.MainWindow;

                            if (_cargos.Any(c => c.CargoType.ShortName == "XMAS_CARGOTYPE_DILITHIUM"))
                            {
                                Navigation.NavigateToXmas(true);
                            }
                            else
                            {
                                Navigation.NavigateToHome();
                            }
                        }

                        GlobalData.Instance.TCPWorld.CheckDisconnectionAfterAbort();

                        string cancelReason = null;

                        // Reasons not listed in the switch leave cancelReason null, so the message
                        // ends after the time line.
                        switch (reason)
                        {
                            case FlightCancelReason.Crash:
                                cancelReason = "Flight aborted by aircraft crash";
                                break;
                            case FlightCancelReason.ByUser:
                                cancelReason = "Flight aborted by user";
                                break;
                            case FlightCancelReason.Cheat:
                                cancelReason = "Flight aborted, too fast travel";
                                break;
                            case FlightCancelReason.TooFarFromAnyAirport:
                                cancelReason = "Flight aborted, landed to far from an airport";
                                break;
                        }

                        string finalMessage = $"Flight aborted\nat {DateTime.UtcNow} UTC\n{cancelReason}";
                        MessageBox.Show(window, finalMessage);

                        if (isDettachedWindow)
						{
                            window.Close();
                        }

                    });
                }
                catch (Exception)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Unable to abort this flight.");
                    });
                }
            }, "Aborting flight...");
        }

        /// <summary>
        /// The server cancel receives the saved event file before the tracking view is reset and
        /// the scenery objects are removed.
        /// </summary>
        public void AbortFlightBase(FlightCancelReason reason)
        {
            GlobalData.Instance.SoapClient.CancelFlight(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _flight.Id, reason, GetFlightFileBytes(_flight.Id));
            VMFlightTracking2.Instance.Reset();
            this.EventTrackerAirportsScenery.RemoveSceneryObjects();
        }

        /// <summary>
        /// Runs on the UI thread and sends web socket clients a full starting picture: tracking
        /// status, markers, incident and POI circles, position, runways, all events so far, nav
        /// logs, payload and flight plan.
        /// </summary>
        public void SendStartTrackingWebSocket()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                WebSocketServer.Instance.SendFlightTrackingStatus(new WebSocketFlightTrackingStatus
                {
                    Status = WebSocketFlightTrackingStatusEnum.Started
                });

                List<WebSocketEllipse> ellipses = new List<WebSocketEllipse>();
               
                //Initialize markers
                List<WebSocketMarker> markers = new List<WebSocketMarker>();              

                foreach (Cargo cargo in _cargos)
                {
                    if (cargo.Incident != null)
                    {
                        string icon = null;
                        // Rescue icons join the incident type to the prefix, plus a search suffix
                        // when the location is not exactly known. Example: an unknown location
                        // gives "RESCUE_<TYPE>_WITH_SEARCH". Undercover cargo uses the pick-up
                        // icons, and other mission types leave icon null.
                        if (cargo.Incident.MissionType == IncidentMissionType.Rescue)
                        {
                            if (cargo.Incident.IsExactLocationKnown)
                            {
                                icon = $"RESCUE_{cargo.Incident.IncidentType.ToString().ToUpper()}";
                            }
                            else
                            {
                                icon = $"RESCUE_{cargo.Incident.IncidentType.ToString().ToUpper()}_WITH_SEARCH";
                            }
                        }
                        else if (cargo.Incident.MissionType == IncidentMissionType.Undercover)
                        {
                            if (cargo.Incident.IsExactLocationKnown)
                            {
                                icon = "UNDERCOVER_PICK_PAX";
                            }
                            else
                            {
                                icon = "UNDERCOVER_PICK_PAX_WITH_SEARCH";
                            }
                        }

                        markers.Add(new WebSocketMarker
                        {
                            Id = cargo.Incident.Id.ToString(),
                            Latitude = cargo.Incident.Latitude,
                            Longitude = cargo.Incident.Longitude,
                            Title = cargo.Incident.Description,
                            Icon = icon,
                            Height = 16,
                            Width = 16,
                            AnchorX = 8,
                            AnchorY = 8
                        });

                        ellipses.Add(new WebSocketEllipse(cargo.Incident));
                    }
                }

                foreach (Charter charter in _charters)
                {
                    if (charter.Incident != null)
                    {
                        string icon = null;
                        int markerHeight = 16;
                        int markerWidth = 16;
                        if (charter.Incident.MissionType == IncidentMissionType.Rescue)
                        {
                            if (charter.Incident.IsExactLocationKnown)
                            {
                                icon = $"RESCUE_{charter.Incident.IncidentType.ToString().ToUpper()}";
                            }
                            else
                            {
                                icon = $"RESCUE_{charter.Incident.IncidentType.ToString().ToUpper()}_WITH_SEARCH";
                            }
                        }
                        else if (charter.Incident.MissionType == IncidentMissionType.Undercover)
                        {
                            if (charter.Incident.IsExactLocationKnown)
                            {
                                icon = "UNDERCOVER_DROP_PAX";
                            }
                            else
                            {
                                icon = "UNDERCOVER_DROP_PAX_WITH_SEARCH";
                            }
                        }
                        else if (charter.Incident.MissionType == IncidentMissionType.TelrebexOffshore)
                        {
                            if (charter.Incident.NeedToLand)
							{
                                icon = "TELREBEX_TO_SMALL_STRUCTURES_MAP";
                            }
                            else
							{
                                icon = "TELREBEX_PILOTE_DE_NAVIRE_MAP";
                            }

                            markerHeight = 32;
                            markerWidth = 32;
                        }

                        markers.Add(new WebSocketMarker
                        {
                            Id = charter.Incident.Id.ToString(),
                            Latitude = charter.Incident.Latitude,
                            Longitude = charter.Incident.Longitude,
                            Title = charter.Incident.Description,
                            Icon = icon,
                            Height = markerHeight,
                            Width = markerWidth,
                            AnchorX = 8,
                            AnchorY = 8
                        });

                        ellipses.Add(new WebSocketEllipse(charter.Incident));
                    }
                    else if (charter.CharterPOIMappings != null && charter.CharterPOIMappings.Count > 0)
					{
						foreach (CharterPOIMapping charterPOIMapping in charter.CharterPOIMappings)
						{
                            string icon = charterPOIMapping.POIValidated ? "SIGHTSEEING_VALIDATED" : "SIGHTSEEING";
                            markers.Add(new WebSocketMarker
                            {
                                Id = charterPOIMapping.Id.ToString(),
                                Latitude = charterPOIMapping.POI.Latitude,
                                Longitude = charterPOIMapping.POI.Longitude,
                                Title = charterPOIMapping.POI.Name,
                                Icon = icon
                            });

                            if (!charterPOIMapping.POIValidated)
							{
                                ellipses.Add(new WebSocketEllipse
                                {
                                    Id = string.Format("{0}", charterPOIMapping.Id),
                                    Latitude = charterPOIMapping.POI.Latitude,
                                    Longitude = charterPOIMapping.POI.Longitude,
                                    RadiusNM = charterPOIMapping.ValidationRadiusNM,
                                    StrokeColor = "#008000",
                                    FillColor = "#008000"
                                });
                            }
						}
					}
                }

                if (_flight.DepartureAirport != null)
                {
                    markers.Add(new WebSocketMarker(_flight.DepartureAirport));
                }

                // An arrival airport equal to the departure, or an alternate equal to the arrival,
                // is not added twice.
                if (_flight.ArrivalIntendedAirport != null && _flight.ArrivalIntendedAirport.Id != _flight.DepartureAirport?.Id)
				{
                    markers.Add(new WebSocketMarker(_flight.ArrivalIntendedAirport));
                }

                if (_flight.ArrivalAlternateAirport != null && _flight.ArrivalAlternateAirport.Id != _flight.ArrivalIntendedAirport?.Id)
                {
                    markers.Add(new WebSocketMarker(_flight.ArrivalAlternateAirport));
                }

                WebSocketServer.Instance.SendFlightStatusInstructions(_currentSimAircraft);
                WebSocketServer.Instance.SendSetMarkers(new WebSocketSetMarkers { Markers = markers });

                WebSocketServer.Instance.SendAircraftPosition(new WebSocketAircraftPosition { Latitude = this._aircraft.Latitude, Longitude = this._aircraft.Longitude, Heading = this._aircraft.Heading });

                VMFlightTracking2 VMFlightTracking = VMFlightTracking2.Instance;
                WebSocketServer.Instance.SendSetRunways(VMFlightTracking.RunwaysInformations);
                                
                WebSocketServer.Instance.SendAddFlightEvents(new WebSocketAddFlightEvents
                {
                    Events = GetFlightEventsSnapshot().Select(e => new WebSocketAddFlightEvent
                    {
                        Latitude = e.Aircraft.Latitude,
                        Longitude = e.Aircraft.Longitude,
                        Color = e.GetEventColor(),
                        MapColor = VMGroupedFlightEvent.GetAltitudeColorStr(e),
                        Description = e.SimDate.ToString("HH:mm:ss") + " " + e.GetEventDisplay(),
                        Type = e.Event
                    }).ToList()
                });

                WebSocketServer.Instance.SendSetNavLogs(VMFlightTracking.NavLogs.ToList());               

                WebSocketServer.Instance.SendSetEllipses(new WebSocketEllipses
                {
                    Ellipses = ellipses
                });

                WebSocketServer.Instance.SendSetPayload(VMFlightTracking.TotalPayload, VMFlightTracking.Cargos.ToList(), VMFlightTracking.Charters.ToList(), VMFlightTracking.Employees.ToList());

                WebSocketServer.Instance.SendSetFlightPlan(VMFlightTracking.DepartureAirport, VMFlightTracking.DestinationAirport, VMFlightTracking.AlternateAirport);
            });
        }

        /// <summary>
        /// Sends the sim dates of the latest EngineOn, InitialClimb and Landed events, each null
        /// when absent. Errors are logged and not thrown.
        /// </summary>
        public void SendFlightTimes()
        {
            try
            {
                DateTime? onBlocOut = this.GetLastEvent(FlightEventType.EngineOn)?.SimDate;
                DateTime? offBlocIn = this.GetLastEvent(FlightEventType.InitialClimb)?.SimDate;
                DateTime? landing = this.GetLastEvent(FlightEventType.Landed)?.SimDate;

                SoapClient.SetFlightTimes(AccessParams, CurrentCompany.Id, this._flight.Id, onBlocOut, offBlocIn, landing, null);
            }
            catch (Exception ex)
            {
                App.LogException(ex, "Tracking try SetFlightTimes");
            }
        }

        /// <summary>
        /// Only these five phases count as airborne; taxi, preparation and landing phases do not.
        /// </summary>
        public bool StatusIsAirborne()
        {
            return this.Status == InFlightStatus.InitialClimb ||
                         this.Status == InFlightStatus.Climb ||
                         this.Status == InFlightStatus.LevelFlight ||
                         this.Status == InFlightStatus.Descent ||
                         this.Status == InFlightStatus.Approach;
        }

        /// <summary>
        /// True only when the connector is an FSConnector whose own IsMSFS2024 check returns true.
        /// </summary>
        public bool IsMSFS2024()
		{
            return this.SimConnector is FSConnector && (this.SimConnector as FSConnector).IsMSFS2024();
        }

    }
}
