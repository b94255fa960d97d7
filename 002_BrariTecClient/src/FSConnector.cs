/*
 * Connects the client to a SimConnect flight simulator and turns its aircraft data into
 * SimAircraftStatus and SimAircraftAddon objects, flight events and write operations back to the
 * sim. Connect starts a background thread that keeps creating a SimConnect session, hooked into
 * the main window's message loop, until the open callback arrives. WndProc then pumps SimConnect
 * messages, so every receive callback runs on that window's thread. The open callback registers
 * the data definitions and event mappings and starts the periodic aircraft data request; the data
 * handler throttles samples, derives status and addon values, detects touchdown and crashes, and
 * raises change events through ComputeEvents. Spawning objects, ground elevation probes and the
 * package test are request and reply exchanges: the calling thread blocks on a reset event that
 * the matching callback sets, and semaphores let only one spawn and one probe run at a time.
 */
using Microsoft.FlightSimulator.SimConnect;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Interop;
namespace BrariTec.Client
{
    /// <summary>
    /// Implements ISimConnector for the connector type given to the constructor; one instance owns
    /// at most one SimConnect session at a time, held in _simConnect.
    /// </summary>
    public class FSConnector : ISimConnector
    {
        public const string MODEL_FLAG = "Flag_Yellow";
        /// <summary>
        /// Minimum gaps between accepted data samples for the FS2020 connector: 150 ms normally,
        /// and 1000 ms above 50 ft radio height.
        /// </summary>
        public const int TRACK_RATE_MS = 150;
        public const int TRACK_RATE_SLOW_MS = 1000;
        public const string MODEL_MARKER = "oa-marker";
        public const string MODEL_RACE_MARKER = "oa-racemarker";
        public const string MODEL_CAMP = "oa-camp";
        public const string MODEL_WINDSOCK = "Windsock";
        public const string MODEL_CONTAINER_SMALL_0 = "oa-c-small-0";
        public const string MODEL_CONTAINER_SMALL_25 = "oa-c-small-25";
        public const string MODEL_CONTAINER_SMALL_50 = "oa-c-small-50";
        public const string MODEL_CONTAINER_SMALL_75 = "oa-c-small-75";
        public const string MODEL_CONTAINER_SMALL_100 = "oa-c-small-100";
        public const string MODEL_CONTAINER_BIG_0 = "oa-c-big-0";
        public const string MODEL_CONTAINER_BIG_25 = "oa-c-big-25";
        public const string MODEL_CONTAINER_BIG_50 = "oa-c-big-50";
        public const string MODEL_CONTAINER_BIG_75 = "oa-c-big-75";
        public const string MODEL_CONTAINER_BIG_100 = "oa-c-big-100";
        public const string MODEL_CONTAINER_LIQUID_SMALL = "oa-c-liquid-small";
        public const string MODEL_CONTAINER_LIQUID_BIG = "oa-c-liquid-big";
        public const string MODEL_TERRAIN_MARKER_LAND = "oa-tm-land";
        public const string MODEL_TERRAIN_MARKER_WATER = "oa-tm-water";
        public const string MODEL_TERRAIN_MARKER_FOREST = "oa-tm-forest";
        public const string MODEL_PARKING = "oa-parking";
        private const string MODEL_ASO_FIRETRUCK01 = "ASO_Firetruck01";
        private const string MODEL_ASO_FIRETRUCK02 = "ASO_Firetruck02";
        /// <summary>
        /// Open message from the current session, read by IsMSFS2024 for its major version; null
        /// until the first open callback.
        /// </summary>
        private SIMCONNECT_RECV_OPEN _SIMCONNECT_RECV_OPEN;

        /// <summary>
        /// Tank name fragments in the order used for the capacity and level blocks of the
        /// DataStruct definition and for the SetFuel definition, so FSDataStruct and
        /// FSSetFuelStruct must lay out their tank fields in this same order.
        /// </summary>
        private static readonly string[] FUEL_TANK_NAMES = new string[]
        {
            "CENTER",
            "CENTER2",
            "CENTER3",
            "LEFT MAIN",
            "LEFT AUX",
            "LEFT TIP",
            "RIGHT MAIN",
            "RIGHT AUX",
            "RIGHT TIP",
            "EXTERNAL1",
            "EXTERNAL2"
        };

        /// <summary>
        /// Candidate object titles for MODEL_UNDERCOVER_PAX, each picked with equal chance.
        /// </summary>
        public static readonly List<string> MODELS_HUMANS = new List<string>()
        {
            "Tarmac_Male_Summer_African",
            "Tarmac_Male_Summer_Arab",
            "Tarmac_Male_Summer_Asian",
            "Tarmac_Male_Summer_Caucasian",
            "Tarmac_Male_Summer_Hispanic",
            "Tarmac_Male_Summer_Indian",
            "Tarmac_Male_Winter_African",
            "Tarmac_Male_Winter_Arab",
            "Tarmac_Male_Winter_Asian",
            "Tarmac_Male_Winter_Caucasian",
            "Tarmac_Male_Winter_Hispanic",
            "Tarmac_Male_Winter_Indian",
            "Tarmac_Female_Summer_African",
            "Tarmac_Female_Summer_Arab",
            "Tarmac_Female_Summer_Asian",
            "Tarmac_Female_Summer_Caucasian",
            "Tarmac_Female_Summer_Hispanic",
            "Tarmac_Female_Summer_Indian",
            "Tarmac_Female_Winter_African",
            "Tarmac_Female_Winter_Arab",
            "Tarmac_Female_Winter_Asian",
            "Tarmac_Female_Winter_Caucasian",
            "Tarmac_Female_Winter_Hispanic",
            "Tarmac_Female_Winter_Indian"
        };
        public static string MODEL_UNDERCOVER_PAX()
        {
            Random r = new Random();
            // Next(Count) returns an index from 0 to Count - 1, so every entry of MODELS_HUMANS
            // can be chosen.
            return MODELS_HUMANS[r.Next(MODELS_HUMANS.Count)];
        }

        public static string MODEL_ROAD_INCIDENT_CARS()
        {
            Random r = new Random();
            // r.Next(1, 10) excludes its upper bound, so the title ends in a digit from 1 to 9.
            return string.Format("braritec-road-incident-cars{0}", r.Next(1, 10));
        }

        public static string MODEL_SEA_INCIDENT_BOAT()
        {
            return "oa-sict-boat1";
        }

        public static string MODEL_LAND_INCIDENT_AIRCRAFT()
        {
            return "oa-land-incident-aircraft1";
        }

        public static string MODEL_ROAD_INCIDENT_ASSISTANCE()
        {
            Random r = new Random();
            // r.Next(0, 2) excludes its upper bound and yields 0 or 1, so the value returned is
            // one of the two fire-truck constants.
            switch(r.Next(0, 2))
            {
                case 0: return MODEL_ASO_FIRETRUCK01;
                case 1: return MODEL_ASO_FIRETRUCK02;
                case 2: return "oa-rict-assistance1";
                default: return MODEL_ASO_FIRETRUCK02;
            }
        }

        /// <summary>
        /// Data definition ids handed to SimConnect; the open callback fills each one through a
        /// Setup method before any request or write uses it, and these numeric values are what
        /// SimConnect sees.
        /// </summary>
        public enum DEFINITION
        {
            DataStruct = 0,
            SetFuel = 1,
            SetPayload = 2,
            Text = 3,
            SetPosition = 4,
            SetIdentifier = 5,
            SetPanelFailureAirspeed = 6,
            SetPanelFailureAltimeter = 7,
            SetPanelFailureAttitude = 8,
            SetPanelFailureCompass = 9,
            SetPanelFailureHeading = 10,
            SetPanelFailureVerticalVelocity = 11,
            GroundElevationGet3DModelData = 12,
            DisableSim = 13
        }

        /// <summary>
        /// Client event ids. The first seven are mapped to simulator events in the open callback
        /// and sent by the write methods, while CRASHED, PAUSE_EX1 and SIM are subscribed as system
        /// events and arrive in _simConnect_OnRecvEvent.
        /// </summary>
        public enum EVENTS
        {
            ZULU_YEAR_SET,
            ZULU_DAY_SET,
            ZULU_HOURS_SET,
            ZULU_MINUTES_SET,
            PAUSE_ON,
            PAUSE_OFF,
            SLEW_SET,
            CRASHED,
            PAUSE_EX1,
            SIM
        }

        /// <summary>
        /// One notification group per settable client event, passed alongside that event in
        /// TransmitClientEvent.
        /// </summary>
        public enum NOTIF_GROUP
        {
            ZULU_YEAR_SET,
            ZULU_DAY_SET,
            ZULU_HOURS_SET,
            ZULU_MINUTES_SET,
            PAUSE_ON,
            PAUSE_OFF,
            SLEW_SET
        }

        /// <summary>
        /// Request ids that the receive callbacks compare against dwRequestID to tell which
        /// exchange a reply belongs to.
        /// </summary>
        public enum REQUEST
        {
            DataStruct,
            Add3DModel,
            GroundElevationAdd3DModel,
            GroundElevationGet3DModelData,
            Remove3DModel,
            Test3DModel
        }

        public event EventHandler<SimAircraftStatus> AircraftUpdated;

        public event EventHandler AircraftCrashed;

        public event EventHandler SimConnected;
        public event EventHandler SimDisonnected;

        public event EventHandler<FlightEventPoint> SimEventFired;

        /// <summary>
        /// Set to SimQuit on a quit message, or to the exception type name when pumping messages
        /// fails with a COM or SEH error.
        /// </summary>
        public string LastDisconnectReason { get; private set; }

        /// <summary>
        /// Number of payload stations requested and written; it is also the size of the array
        /// WritePayloads fills.
        /// </summary>
        public const int PAYLOADS_COUNT = 20;
        /// <summary>
        /// Number of indexed datums added for each per-engine variable, so each engine array in the
        /// structs has four entries.
        /// </summary>
        public const int ENGINES_COUNT = 4;
        /// <summary>
        /// Window message number SimConnect is told to post when data is waiting; WndProc only
        /// calls ReceiveMessage for this message.
        /// </summary>
        public const int WM_USER_SIMCONNECT = 0x0402;
        private SimConnect _simConnect;
        private int _subscriberFailures;
        private const int MAX_SUBSCRIBER_FAILURES = 50;
        /// <summary>
        /// Non-null while a connection thread exists; the thread clears it when it ends, and
        /// Disconnect aborts and clears it.
        /// </summary>
        private ThreadCatch _connectionThread;
        /// <summary>
        /// Set only by the open callback and cleared by Disconnect; the connection thread loops
        /// until it becomes true.
        /// </summary>
        private bool _connected;
        private HwndSource _hwndSource;
        private SimAircraftAddon _currentAircraftAddon;
        /// <summary>
        /// Last fired value per tracked datum, keyed by FSDataStruct member name, which
        /// TestValueAndFireEventIfNeeded compares against to detect changes.
        /// </summary>
        private Dictionary<string, double> _lastFiredValues = new Dictionary<string, double>();
        /// <summary>
        /// Sim time of the last event fired for each datum, compared with _currentDateTime to apply
        /// repeat delays.
        /// </summary>
        private Dictionary<string, DateTime> _lastFiredTimes = new Dictionary<string, DateTime>();
        private SimAircraftStatus _currentAircraftStatus;
        private DateTime _currentDateTime;
        /// <summary>
        /// Set by any SimConnect exception message; the next connection thread waits 10 seconds
        /// before trying and then clears it.
        /// </summary>
        private bool _simConnectError;
        private bool _lastIsOnGround;
        /// <summary>
        /// Starts true, so only a Sim event reporting zero marks the simulation as stopped.
        /// </summary>
        private bool _simRunning = true;
        private double _lastVerticalSpeed;
        private double _verticalSpeedAtTouchdown;
        /// <summary>
        /// Object id from the latest Add3DModel reply; uint.MaxValue until the first one arrives.
        /// </summary>
        private uint _modelId = uint.MaxValue;
        /// <summary>
        /// Copy of the last accepted data sample, which WriteFuel reads to learn which tanks exist.
        /// </summary>
        private FSDataStruct _lastDataStruct;
        /// <summary>
        /// Stays true from a crash until a sample arrives with the crash flag clear, so the data
        /// handler raises AircraftCrashed once per crash.
        /// </summary>
        private bool _crashed;
        private short _simulatorVersion = 0;
        private string _name = "";
        private SimConnectorEnum _connectorType;
        private bool _warningMSFS32BitDisplayed;
        private double _lastPlaneTouchdownNormalVelocity;
        private bool _pauseStateKnown;
        private uint _pauseFlags;
        /// <summary>
        /// Result slot for GetGroundElevation; -1 means no elevation reply came in.
        /// </summary>
        private double _groundElevation = -1;
        /// <summary>
        /// Time of the last accepted data sample, used to throttle per-frame data; MinValue lets
        /// the first sample always pass.
        /// </summary>
        private DateTime _lastDataReceived = DateTime.MinValue;
        /// <summary>
        /// Counts samples skipped at touchdown while the touchdown velocity still repeats its
        /// previous value; capped at 10.
        /// </summary>
        private int _skippedFramesForPlaneTouchdownNormalVelocity;
        private DateTime _lastMessage;
        /// <summary>
        /// Reset events and semaphores pair a blocking call with the callback that answers it.
        /// Add3DModel and GetGroundElevation each hold their own semaphore while waiting, and
        /// CheckCommunityPackagesInstalled waits on _mreTest3DModel.
        /// </summary>
        private ManualResetEvent _mreAdd3DModel;
        private Semaphore _semAdd3DModel;
        private ManualResetEvent _mreGroundElevation;
        private Semaphore _semGroundElevation;
        private bool _communityPackagesInstalled;
        private ManualResetEvent _mreTest3DModel;
        /// <summary>
        /// The display name and simulator version number come from the connector type; any other
        /// type leaves the name empty and the version 0. Both semaphores start with one free slot,
        /// so each blocking exchange runs alone.
        /// </summary>
        public FSConnector(SimConnectorEnum connectorType)
        {
            _connectorType = connectorType;
            switch (connectorType)
            {
                case SimConnectorEnum.P3Dx32:
                    _name = "Prepar3D v3";
                    _simulatorVersion = 10;
                    break;
                case SimConnectorEnum.FS2020:
                    _name = "MSFS";
                    _simulatorVersion = 2020;
                    break;
                case SimConnectorEnum.P3Dx64:
                    _name = "Prepar3D v4+";
                    _simulatorVersion = 12;
                    break;
                case SimConnectorEnum.FSX:
                    _name = "FSX";
                    _simulatorVersion = 8;
                    break;
            }
            _semGroundElevation = new Semaphore(1, 1);
            _semAdd3DModel = new Semaphore(1, 1);
        }

        public bool Connect()
        {
            // Only one connection thread may exist; while one does, this returns false and starts
            // nothing.
            if (_connectionThread != null)
            {
                return false;
            }
            // The main window's HwndSource supplies both the handle that SimConnect posts to and
            // the hook through which WndProc receives those posts, so Connect needs the main
            // window to exist.
            _hwndSource = PresentationSource.FromVisual(GlobalData.Instance.MainWindow) as HwndSource;

            _connectionThread = new ThreadCatch(() =>
            {
                try
                {
                    // After a SimConnect exception message, the new attempt first waits 10
                    // seconds.
                    if(_simConnectError)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(10));
                        _simConnectError = false;
                    }
                    // _connected only turns true in the open callback, so each pass gives the
                    // fresh session 10 seconds to send its open message; if none arrives, the next
                    // pass disposes it and starts over.
                    while (!_connected)
                    {
                        DisposeSimConnect();
                        try
                        {
                            // The hook is added before construction and removed again if
                            // construction or subscription throws, so a failed attempt leaves no
                            // hook behind.
                            _hwndSource.AddHook(WndProc);
                            // SimConnect is told to post WM_USER_SIMCONNECT to the window handle;
                            // if the session cannot be opened, the constructor throws and the
                            // catch below absorbs it before the next retry.
                            _simConnect = new SimConnect("SimConnect - BrariTec Tracker", _hwndSource.Handle, WM_USER_SIMCONNECT, null, 0);
                            _simConnect.OnRecvOpen += _simConnect_OnRecvOpen;
                            _simConnect.OnRecvQuit += _simConnect_OnRecvQuit;
                            _simConnect.OnRecvException += _simConnect_OnRecvException;
                            _simConnect.OnRecvSimobjectData += _simConnect_OnRecvSimobjectData;
                            _simConnect.OnRecvEvent += _simConnect_OnRecvEvent;
                            _simConnect.OnRecvAssignedObjectId += _simConnect_OnRecvAssignedObjectId;
                        }
                        catch (Exception)
                        {
                            _hwndSource.RemoveHook(WndProc);
                            DisposeSimConnect();
                        }
                        Thread.Sleep(TimeSpan.FromSeconds(10));
                    }
                }
                catch (Exception)
                {
                }
                // Clearing the field lets a later Connect start a new thread.
                _connectionThread = null;
            });
            _connectionThread.Start();

            return true;
        }

        public SimAircraftStatus GetLastAircraftStatus()
        {
            // Null until the first data sample is accepted; after that it is the most recent
            // status, which each accepted sample replaces with a new object.
            return _currentAircraftStatus;
        }

        /// <summary>
        /// Handles the object ids assigned after AICreateSimulatedObject and routes them by request
        /// id.
        /// </summary>
        private void _simConnect_OnRecvAssignedObjectId(SimConnect sender, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID data)
        {
            if (data.dwRequestID == (uint)REQUEST.GroundElevationAdd3DModel)
            {
                // A ground elevation probe was created, so its altitude is requested once; the
                // reply arrives in _simConnect_OnRecvSimobjectData under
                // GroundElevationGet3DModelData.
                _simConnect.RequestDataOnSimObject(REQUEST.GroundElevationGet3DModelData, DEFINITION.GroundElevationGet3DModelData, data.dwObjectID, SIMCONNECT_PERIOD.ONCE, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
            }
            else if (data.dwRequestID == (uint)REQUEST.Add3DModel)
            {
                // The id is stored before the event is set, so the thread waiting in Add3DModel
                // reads this value once it wakes.
                _modelId = data.dwObjectID;
                if (_mreAdd3DModel != null)
                {
                    _mreAdd3DModel.Set();
                }              
            }
            else if (data.dwRequestID == (uint)REQUEST.Test3DModel)
            {
                // Getting an id back means the test object could be created, which is what
                // CheckCommunityPackagesInstalled reports.
                _communityPackagesInstalled = true;
                if (_mreTest3DModel != null)
                {
                    _mreTest3DModel.Set();
                }
            }
        }

        private void _simConnect_OnRecvEvent(SimConnect sender, SIMCONNECT_RECV_EVENT data)
        {
            if(data.uEventID == (uint)EVENTS.CRASHED)
            {
                // The crash system event raises AircraftCrashed directly, apart from the crash
                // flag check in the data handler, so both paths can fire for the same crash.
                AircraftCrashed?.Invoke(this, new EventArgs());
            }
            else if (data.uEventID == (uint)EVENTS.PAUSE_EX1)
            {
                // Pause_EX1 carries pause flags in dwData; GetSimPauseState counts any nonzero
                // value as paused.
                _pauseFlags = data.dwData;
                _pauseStateKnown = true;
            }
            else if (data.uEventID == (uint)EVENTS.SIM)
            {
                // The Sim event reports nonzero while the simulation runs.
                _simRunning = data.dwData != 0;
                _pauseStateKnown = true;
            }
        }

        public SimPauseState GetSimPauseState()
        {
            // The state stays Unknown until a Pause_EX1 or Sim event arrives, and those are only
            // subscribed for the FS2020 connector type, so other types always report Unknown.
            // Flags of 0 with the simulation running give Running; any nonzero flags, or a Sim
            // value of 0, give Paused.
            if (!_pauseStateKnown)
            {
                return SimPauseState.Unknown;
            }
            if (_pauseFlags != 0 || !_simRunning)
            {
                return SimPauseState.Paused;
            }
            return SimPauseState.Running;
        }

        private void _simConnect_OnRecvException(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data)
        {
            // When a package test is pending and object creation failed, the test ends as not
            // installed. Once a test has run, the event stays non-null, so any later create
            // failure also clears _communityPackagesInstalled.
            if (_mreTest3DModel != null && data.dwException == (uint)SIMCONNECT_EXCEPTION.CREATE_OBJECT_FAILED)
            {
                _communityPackagesInstalled = false;
                _mreTest3DModel.Set();
            }
            // Every exception message, including this create failure, makes the next connection
            // thread wait 10 seconds before its first attempt.
            _simConnectError = true;

        }

        private void _simConnect_OnRecvSimobjectData(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data)
        {
            if (data.dwRequestID == (uint)REQUEST.GroundElevationGet3DModelData)
            {
                // The probe reply carries only the probe object's altitude in feet, which
                // GetGroundElevation returns as the ground height under its spawn point.
                FSGroundElevationDataStruct result = (FSGroundElevationDataStruct)data.dwData[0];
                _groundElevation = result.PlaneAltitude;
                if (_mreGroundElevation != null)
                {
                    _mreGroundElevation.Set();
                }
            }
            else if (data.dwRequestID == (uint)REQUEST.DataStruct)
            {
                // dwData[0] holds the whole sample, marshalled into FSDataStruct in the field
                // order set up by SetupDataStruct.
                FSDataStruct result = (FSDataStruct)data.dwData[0];

                var ellapsed = DateTime.UtcNow - _lastDataReceived;
                // The FS2020 connector receives data every frame, so samples are thinned: one
                // arriving less than 150 ms after the last accepted sample is dropped unless the
                // on-ground state flipped. For example, a sample 100 ms later that is still
                // airborne is dropped, while one 100 ms later with the wheels just touching passes
                // this check.
                if (_connectorType == SimConnectorEnum.FS2020 && ellapsed < TimeSpan.FromMilliseconds(TRACK_RATE_MS) && (_lastIsOnGround == (result.SimOnGround == 1)))
                {
                    return;
                }
                // Above 50 ft radio height the minimum gap becomes 1000 ms, whatever the ground
                // state does; for example, a sample 600 ms after the last one at 2000 ft is
                // dropped.
                if (_connectorType == SimConnectorEnum.FS2020 && result.RadioHeight > 50 && ellapsed < TimeSpan.FromMilliseconds(TRACK_RATE_SLOW_MS))
                {
                    return;
                }
                // Stamped before the later steps, so a sample that returns early during touchdown
                // handling still counts as accepted for throttling.
                _lastDataReceived = DateTime.UtcNow;

                // Hacking to correct telereport location occasionally gone wrong
                if (Formulae.ComputeDistance(result.PlaneLatitude, result.PlaneLongitude, 0, 0) < 3 && _currentAircraftStatus != null)
                {
                    // The correction only applies once a previous status exists, so the very first
                    // sample is taken as received; the zeroed fuel flows then reach Eng1FF to
                    // Eng4FF of the new status.
                    result.PlaneLatitude = _currentAircraftStatus.Latitude;
                    result.PlaneLongitude = _currentAircraftStatus.Longitude;
                    result.RecipEngFuelFlowArray[0] = 0;
                    result.RecipEngFuelFlowArray[1] = 0;
                    result.RecipEngFuelFlowArray[2] = 0;
                    result.RecipEngFuelFlowArray[3] = 0;
                }

                // Stored before touchdown handling can return early, so WriteFuel sees this
                // sample's tank capacities even when no status is built from it.
                _lastDataStruct = result;

                // Sum of the eleven per-tank capacities in gallons; each is an INT32 datum, so the
                // sum is an integer.
                var totalFuelCapacity = result.FuelTankCenterCapacity + result.FuelTankCenter2Capacity + result.FuelTankCenter3Capacity +
                    result.FuelTankLeftMainCapacity + result.FuelTankLeftAuxCapacity + result.FuelTankLeftTipCapacity +
                    result.FuelTankRightAuxCapacity + result.FuelTankRightMainCapacity + result.FuelTankRightTipCapacity +
                    result.FuelTankExternal1Capacity + result.FuelTankExternal2Capacity;


                var payLoadOrder = 0;
                // Only the first PayloadStationCount of the 20 requested stations are kept, and
                // SimOrder numbers them 0, 1, 2 and so on in sim order, which WritePayloads relies
                // on to put the weights back in their stations.
                List<SimPayload> payloads = result.Payloads.Take(result.PayloadStationCount).Select(p => new SimPayload() { Name = CleanPayloadStationName(p.Name), WeightLbs = p.Weight, SimOrder = (payLoadOrder++) }).ToList();
                foreach (SimPayload p in payloads)
                {
                    // ClassifyPayload receives each station after its name has been cleaned.
                    SimLinkManager.ClassifyPayload(p);
                }

                // Used as pounds per gallon of fuel: 6 when ENGINE TYPE is 0, and 6.7 for every
                // other engine type.
                double passengerAndCargoWeight = result.EngineType == 0 ? 6 : 6.7;
                // Weight of half the total fuel capacity; for example, 50 gallons with engine type
                // 0 gives 25 × 6 = 150.
                int passengerNominativeWeight = Convert.ToInt32(Convert.ToDouble(totalFuelCapacity) / 2 * passengerAndCargoWeight);
                // Seats are the weight left between maximum gross and empty weight after half
                // fuel, at 225 per seat, capped at 400. For example, 2550 - 1650 - 150 = 750, and
                // 750 / 225 = 3.33, which Convert.ToInt32 rounds to 3. A negative remainder gives
                // a negative count.
                int maxPax = Math.Min(400, Convert.ToInt32(Convert.ToDouble(result.MaxGrossWeight - result.EmptyWeight - passengerNominativeWeight) / 225));
                // Fuel weight divided by fuel flow in pounds per hour: 50 gallons × 6 = 300, over
                // 60 gives 5. Because this is double division, an EstimatedFuelFlow of 0 gives
                // infinity, or NaN when the capacity is also 0.
                double maxRange = Convert.ToDouble(totalFuelCapacity * passengerAndCargoWeight) / result.EstimatedFuelFlow;

                List<SimFuelTank> fuelTanks = ComputeAircraftFuelTanks(result);
                // Levels are fractions from 0 to 1 (percent over 100), so this is the number of
                // gallons on board: two 25-gallon tanks at 0.5 and 1.0 give 37.5.
                double fuelGallons = fuelTanks.Sum(t => t.Capacity * t.FuelPercent);

                _currentAircraftAddon = new SimAircraftAddon()
                {
                    AircraftAirFile = result.Title,
                    AircraftName = result.Title,
                    AircraftType = result.Title,
                    DesignSpeedVC = result.DesignSpeedVC,
                    DesignSpeedVS0 = result.DesignSpeedVS0,
                    DesignSpeedVS1 = result.DesignSpeedVS1,
                    EmptyWeight = result.EmptyWeight,
                    EngineType = (byte)result.EngineType,
                    EstimatedCruiseFF = result.EstimatedFuelFlow,
                    FuelTanks = fuelTanks,
                    FuelTotalCapacity = totalFuelCapacity,
                    FuelType = result.EngineType == 0 ? 0 : 1,
                    MaximumGrossWeight = result.MaxGrossWeight,
                    MaximumRange = maxRange,
                    NumberOfEngines = result.NumberOfEngines,
                    Payloads = payloads,
                    Seats = maxPax,
                    SimulatorVersion = _simulatorVersion
                };

                // Sim time built by adding the ABSOLUTE TIME seconds to DateTime's zero point; it
                // feeds FSTime, FSZuluTime, ReadUTCDate and the event repeat delays.
                _currentDateTime = default(DateTime).AddSeconds(result.AbsoluteTime);
                // VELOCITY WORLD Y in feet per second converted to metres per second; for example,
                // -10 ft/s becomes -3.048 m/s. The datum is INT32, so any fraction is already
                // lost.
                double verticalSpeed = result.VelocityWorldY * 0.3048;
                // On the air-to-ground transition, the touchdown speed defaults to the vertical
                // speed of the last accepted airborne sample.
                if (!_lastIsOnGround && result.SimOnGround == 1)
                {
                    _verticalSpeedAtTouchdown = _lastVerticalSpeed;
                    if (_connectorType == SimConnectorEnum.FS2020)
                    {
                        // The FS2020 connector waits for PLANE TOUCHDOWN NORMAL VELOCITY to differ
                        // from its previous value, skipping up to 10 samples. Returning here
                        // leaves _lastIsOnGround false, so the next sample re-enters this branch;
                        // after 10 skips the unchanged value is used anyway.
                        if (result.PlaneTouchdownNormalVelocity == _lastPlaneTouchdownNormalVelocity && _skippedFramesForPlaneTouchdownNormalVelocity < 10)
                        {
                            _skippedFramesForPlaneTouchdownNormalVelocity++;
                            return;
                        }
                        // The touchdown velocity is negated and converted to metres per second, so
                        // 5 ft/s becomes -1.524 m/s.
                        _verticalSpeedAtTouchdown = -result.PlaneTouchdownNormalVelocity * 0.3048;
                        _skippedFramesForPlaneTouchdownNormalVelocity = 0;
                    }
                }
                // Any TIME OF DAY value outside the three handled cases is reported as Day.
                var timeOfDay = TimeOfDay.Day;
                switch (result.TimeOfDay)
                {
                    case FS2020TimeOfDay.Day:
                        timeOfDay = TimeOfDay.Day;
                        break;
                    case FS2020TimeOfDay.DuskOrDawn:
                        timeOfDay = TimeOfDay.DuskOrDawn;
                        break;
                    case FS2020TimeOfDay.Night:
                        timeOfDay = TimeOfDay.Night;
                        break;
                }
                // Fields given constant values here are not read from the sim. Engine figures use
                // only the first NumberOfEngines entries and fall back to 0 when that count is 0,
                // and EnginesRPMAverage takes the highest prop RPM rather than a mean.
                _currentAircraftStatus = new SimAircraftStatus()
                {
                    AircraftAIRFile = result.Title,
                    AircraftName = result.Title,
                    AircraftType = result.Title,
                    AirpeedKnots = result.AirspeedIndicated,
                    AltimeterAltitude = result.IndicatedAltitude,
                    AltimeterSetting = 0,
                    Altitude = result.PlaneAltitude,
                    ApMasterSwitch = false,
                    Bank = result.PlaneBankDegrees,
                    BearingToDestination = 0,
                    Compass = result.MagneticCompass,
                    DistanceFromDestination = 0,
                    Eng1FF = result.RecipEngFuelFlowArray[0],
                    Eng2FF = result.RecipEngFuelFlowArray[1],
                    Eng3FF = result.RecipEngFuelFlowArray[2],
                    Eng4FF = result.RecipEngFuelFlowArray[3],
                    EnginesAreOff = result.GeneralEngCombustionArray.All(e => e == 0),
                    FlapsLevel = result.FlapsHandlePercent,
                    FSTime = _currentDateTime,
                    FSZuluTime = _currentDateTime,
                    FuelIsUnlimited = 0,
                    FuelTotalGallons = fuelGallons,
                    FuelTotalWeight = -1,
                    FuelWeight = -1,
                    GForce = result.GForce,
                    GroundSpeed = result.GroundVelocity,
                    HasAborted = false,
                    HasCrashed = result.CrashFlag != 0,
                    InternationalUnits = -1,
                    IsConnected = true,
                    IsPaused = false,
                    Latitude = result.PlaneLatitude,
                    LoadedWeight = result.TotalWeight,
                    Longitude = result.PlaneLongitude,
                    OverspeedWarning = result.OverspeedWarning == 1,
                    PayLoadDisplay = null,
                    Pitch = result.PlanePitchDegrees,
                    PlaneOnGround = result.SimOnGround == 1,
                    PlaneOnRunway = false,
                    PressureAltitude = result.PressureAltitude,
                    RadioAltitude = result.RadioHeight,
                    SimulationRate = result.SimulationRate,
                    Slew = result.IsSlewActive == 1,
                    StallWarning = result.StallWarning == 1,
                    StatusDisplay = null,
                    TotalVelocity = result.GroundVelocity,
                    TrueAirspeed = result.AirspeedTrue,
                    VerticalSpeed = verticalSpeed,
                    VerticalSpeedAtTouchdown = _verticalSpeedAtTouchdown,
                    WindDirection = result.AmbientWindDirection,
                    WindGustKT = 0,
                    WindSpeedKT = result.AmbientWindVelocity,
                    ZeroFuelWeight = -1,
                    EnginesCylinderHeadTemperatureAverage = result.RecipEngCylinderHeadTemperatureArray.Take(result.NumberOfEngines).DefaultIfEmpty().Average(),
                    EnginesOilPressurePsfAverage = result.GeneralEngOilPressureArray.Take(result.NumberOfEngines).DefaultIfEmpty().Average(),
                    EnginesOilTemperatureAverage = result.GeneralEngOilTemperatureArray.Take(result.NumberOfEngines).DefaultIfEmpty().Average(),
                    EnginesRPMAverage = result.PropRpmArray.Take(result.NumberOfEngines).DefaultIfEmpty().Max(),
                    EnginesThrottleAverage = result.GeneralEngThrottleLeverPositionArray.Take(result.NumberOfEngines).DefaultIfEmpty().Average(),
                    EnginesTorqueAverage = result.TurbEngMaxTorquePercentArray.Take(result.NumberOfEngines).DefaultIfEmpty().Average(),
                    InCloud = result.AmbientInCloud == 1,
                    VisibilityInMeters = result.AmbientVisibility,
                    TimeOfDay = timeOfDay,
                    PressurizationCabinAltitudeInFeet = result.PressurizationCabinAltitude,
                    UnlimitedFuel = result.UnlimitedFuel == 1,
                    RealismCrashDetection = result.RealismCrashDetection == 1,
                    HeadingMagnetic = SharedFormulae.RadianToDegree(result.PlaneHeadingDegreesMagnetic),
                    HeadingTrue = SharedFormulae.RadianToDegree(result.PlaneHeadingDegreesTrue),
                    TowConnection = (result.TowConnection == 1),
                    LightBeaconOn = result.LightBeacon != 0,
                    LightLandingOn = result.LightLanding != 0,
                    LightNavOn = result.LightNav != 0,
                    LightStrobeOn = result.LightStrobe != 0,
                    LightTaxiOn = result.LightTaxy != 0,
                    LandingGearIsDown = result.GearTotalPctExtended > 0
                };

                // Remembered for the next sample's touchdown detection; these lines only run when
                // no early return happened above.
                _lastIsOnGround = _currentAircraftStatus.PlaneOnGround;
                _lastVerticalSpeed = _currentAircraftStatus.VerticalSpeed;
                _lastPlaneTouchdownNormalVelocity = result.PlaneTouchdownNormalVelocity;

                // Change events are evaluated after _currentAircraftStatus is replaced, so a
                // SimEventFired handler that calls GetLastAircraftStatus sees this sample.
                ComputeEvents(result);

                AircraftUpdated?.Invoke(this, _currentAircraftStatus);
                // AircraftCrashed is raised on the first sample with a nonzero crash flag, and not
                // again until a sample with the flag clear resets _crashed.
                if (result.CrashFlag != 0 && !_crashed)
                {
                    _crashed = true;
                    AircraftCrashed?.Invoke(this, new EventArgs());
                }
                else if (!_currentAircraftStatus.HasCrashed)
                {
                    _crashed = false;
                }
            }
        }

        /// <summary>
        /// Turns payload localisation keys into readable names, for example
        /// TT:MENU.PAYLOAD.FRONT_PASSENGER into Front Passenger; other names are returned
        /// unchanged.
        /// </summary>
        private string CleanPayloadStationName(string name)
        {
            if (name.StartsWith("TT:MENU.PAYLOAD."))
            {
                // A fixed English culture keeps title casing the same whatever the user's culture
                // is.
                TextInfo ti = new CultureInfo("en-us").TextInfo;
                name = name.Replace("TT:MENU.PAYLOAD.", "");
                if (name.Contains("_"))
                {
                    name = name.Replace("_", " ");
                }
                name = ti.ToTitleCase(name.ToLower());
            }
            return name;
        }

        /// <summary>
        /// Runs when the sim accepts the session and completes setup; everything the data handler
        /// and write methods use is registered here.
        /// </summary>
        private void _simConnect_OnRecvOpen(SimConnect sender, SIMCONNECT_RECV_OPEN data)
        {
            // Kept for IsMSFS2024, which reads its major version.
            _SIMCONNECT_RECV_OPEN = data;

            // The FSX connector only proceeds when the sim reports major version 10. Otherwise a
            // message box is shown on the UI thread, once per instance, and the session is closed;
            // Disconnect also stops the connection thread, so no retry follows.
            if (_connectorType == SimConnectorEnum.FSX && data.dwApplicationVersionMajor != 10)
            {
                if (!_warningMSFS32BitDisplayed)
                {
                    _warningMSFS32BitDisplayed = true;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, "You need to use the 64bit version of BrariTec to connect to MSFS. You can download it here: https://vendor.example/downloads", "MSFS not compatible with BrariTec 32bit");
                    });
                }
                Disconnect();
                return;
            }

            // The definitions must exist before the data request below and before any write method
            // uses them.
            SetupDataStruct();
            SetupSetFuelStruct();
            SetupSetPayloadStruct();
            SetupSetPositionStruct();
            SetupSetIdentifierStruct();
            SetupSetPanelFailuresStruct();
            SetupGroundElevationStruct();
            SetupDisableSimStruct();
            // Each mapped client event is also added to its own notification group, the group that
            // WriteDateAndTime and WritePosition pass when transmitting.
            _simConnect.MapClientEventToSimEvent(EVENTS.ZULU_YEAR_SET, "ZULU_YEAR_SET");
            _simConnect.AddClientEventToNotificationGroup(NOTIF_GROUP.ZULU_YEAR_SET, EVENTS.ZULU_YEAR_SET, false);
            _simConnect.MapClientEventToSimEvent(EVENTS.ZULU_DAY_SET, "ZULU_DAY_SET");
            _simConnect.AddClientEventToNotificationGroup(NOTIF_GROUP.ZULU_DAY_SET, EVENTS.ZULU_DAY_SET, false);
            _simConnect.MapClientEventToSimEvent(EVENTS.ZULU_HOURS_SET, "ZULU_HOURS_SET");
            _simConnect.AddClientEventToNotificationGroup(NOTIF_GROUP.ZULU_HOURS_SET, EVENTS.ZULU_HOURS_SET, false);
            _simConnect.MapClientEventToSimEvent(EVENTS.ZULU_MINUTES_SET, "ZULU_MINUTES_SET");
            _simConnect.AddClientEventToNotificationGroup(NOTIF_GROUP.ZULU_MINUTES_SET, EVENTS.ZULU_MINUTES_SET, false);
            _simConnect.MapClientEventToSimEvent(EVENTS.PAUSE_ON, "PAUSE_ON");
            _simConnect.AddClientEventToNotificationGroup(NOTIF_GROUP.PAUSE_ON, EVENTS.PAUSE_ON, false);
            _simConnect.MapClientEventToSimEvent(EVENTS.PAUSE_OFF, "PAUSE_OFF");
            _simConnect.AddClientEventToNotificationGroup(NOTIF_GROUP.PAUSE_OFF, EVENTS.PAUSE_OFF, false);
            _simConnect.MapClientEventToSimEvent(EVENTS.SLEW_SET, "SLEW_SET");
            _simConnect.AddClientEventToNotificationGroup(NOTIF_GROUP.SLEW_SET, EVENTS.SLEW_SET, false);

            // FS2020 delivers a sample every sim frame, which the data handler thins; other types
            // get one sample per second and are not thinned.
            if (_connectorType == SimConnectorEnum.FS2020)
            {
                _simConnect.RequestDataOnSimObject(REQUEST.DataStruct, DEFINITION.DataStruct, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_PERIOD.SIM_FRAME, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
            }
            else
            {
                _simConnect.RequestDataOnSimObject(REQUEST.DataStruct, DEFINITION.DataStruct, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_PERIOD.SECOND, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
            }
            _simConnect.SubscribeToSystemEvent(EVENTS.CRASHED, "Crashed");
            // Pause and Sim events are subscribed only for FS2020, so only that type ever leaves
            // GetSimPauseState's Unknown state.
            if (_connectorType == SimConnectorEnum.FS2020)
            {
                _simConnect.SubscribeToSystemEvent(EVENTS.PAUSE_EX1, "Pause_EX1");
                _simConnect.SubscribeToSystemEvent(EVENTS.SIM, "Sim");
            }

            // Setting _connected ends the connection thread's loop after its current 10-second
            // sleep.
            _connected = true;
            SimConnected?.Invoke(this, new EventArgs());
        }

        private void _simConnect_OnRecvQuit(SimConnect sender, SIMCONNECT_RECV data)
        {
            // A quit from the sim logs, tears the session down, notifies listeners and starts a
            // fresh connection thread, which keeps retrying every 10 seconds until an open message
            // arrives.
            App.LogException(new Exception("_simConnect_OnRecvQuit " + data.dwID.ToString()));
            LastDisconnectReason = "SimQuit";
            Disconnect();
            SimDisonnected?.Invoke(this, new EventArgs());
            Connect();
        }

        private IntPtr WndProc(IntPtr hWnd, int iMsg, IntPtr hWParam, IntPtr hLParam, ref bool bHandled)
        {
            try
            {
                // ReceiveMessage dispatches pending SimConnect callbacks synchronously here, so
                // every _simConnect_OnRecv handler runs on the main window's thread.
                if (iMsg == WM_USER_SIMCONNECT)
                {
                    _simConnect?.ReceiveMessage();
                }
                _subscriberFailures = 0;
            }
            catch (Exception ex)
            {
                App.LogException(ex);
                // Only COM and SEH failures count as a lost session and trigger disconnect and
                // reconnect; other exceptions are logged and the session stays up.
                if (ex is COMException || ex is SEHException)
                {
                    LastDisconnectReason = ex.GetType().Name;
                    Disconnect();
                    SimDisonnected?.Invoke(this, new EventArgs());
                    Connect();
                }
            }
            // bHandled is left untouched, so the window keeps processing the message normally.
            return IntPtr.Zero;
        }

        public void Disconnect()
        {
            // Stops any running connection thread, resets pause tracking to its unknown state and
            // closes the session. It does not raise SimDisonnected; the callers that need it raise
            // it themselves.
            if(_connectionThread != null)
            {
                try
                {
                    _connectionThread.Abort();
                }
                catch (Exception)
                {
                }
                _connectionThread = null;
            }
            _connected = false;
            _pauseStateKnown = false;
            _pauseFlags = 0;
            _simRunning = true;
            DisposeSimConnect();
        }

        private void DisposeSimConnect()
        {
            // Removes the window hook and unsubscribes the handlers before disposing; errors are
            // swallowed, so teardown always ends with _simConnect null.
            if (_simConnect != null)
            {
                try
                {
                    _hwndSource.RemoveHook(WndProc);
                    _simConnect.OnRecvOpen -= _simConnect_OnRecvOpen;
                    _simConnect.OnRecvQuit -= _simConnect_OnRecvQuit;
                    _simConnect.OnRecvException -= _simConnect_OnRecvException;
                    _simConnect.OnRecvSimobjectData -= _simConnect_OnRecvSimobjectData;
                    _simConnect.Dispose();
                }
                catch (Exception)
                {
                }
                _simConnect = null;
            }
        }

        public string GetDisplayName()
        {
            return _name;
        }

        public bool IsConnected()
        {
            // True as soon as a session object exists, even before the sim has sent its open
            // message.
            return _simConnect != null;
        }

        public bool IsUpToDate()
        {
            return true;
        }

        private void ComputeEvents(FSDataStruct value)
        {
            // Each watched datum goes through TestValueAndFireEventIfNeeded with a margin of 0.1,
            // so a flaps handle move from 0.25 to 0.5 fires FlapsSet while 0.25 to 0.3 does not.
            // Settings fire their current value when first seen; warnings do not, and they have
            // repeat delays.
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.GearTotalPctExtended), value.GearTotalPctExtended, 0.1, FlightEventType.GearSet, true);
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.FlapsHandlePercent), value.FlapsHandlePercent, 0.1, FlightEventType.FlapsSet, true);
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.LightBeacon), value.LightBeacon, 0.1, FlightEventType.LightBeaconSet, true);
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.LightLanding), value.LightLanding, 0.1, FlightEventType.LightLandingSet, true);
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.LightNav), value.LightNav, 0.1, FlightEventType.LightNavSet, true);
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.LightStrobe), value.LightStrobe, 0.1, FlightEventType.LightStrobeSet, true);
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.LightTaxy), value.LightTaxy, 0.1, FlightEventType.LightTaxySet, true);
            // Below 150 ft the stored stall value is left as it was, so a warning that stays on
            // during a climb fires once the aircraft passes 150 ft.
            if (value.RadioHeight > 150)
            {
                // Ignored close to the ground
                TestValueAndFireEventIfNeeded(nameof(FSDataStruct.StallWarning), value.StallWarning, 0.1, FlightEventType.StallSet, false, TimeSpan.FromMinutes(5));
            }
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.OverspeedWarning), value.OverspeedWarning, 0.1, FlightEventType.OverspeedSet, false, TimeSpan.FromMinutes(3));
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.FlapSpeedExceeded), value.FlapSpeedExceeded, 0.1, FlightEventType.OverspeedFlapsSet, false, TimeSpan.FromMinutes(3));
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.GearSpeedExceeded), value.GearSpeedExceeded, 0.1, FlightEventType.OverspeedGearSet, false, TimeSpan.FromMinutes(3));
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.BrakeParkingPosition), value.BrakeParkingPosition, 0.1, FlightEventType.ParkingBreakSet, true);
            // Gives 1 only when every engine's pump is on; with NumberOfEngines 0, All over an
            // empty sequence is true, so it reports 1.
            var fuelPump = value.GeneralEngFuelPumpOnArray.Take(value.NumberOfEngines).All(p => p == 1);
            TestValueAndFireEventIfNeeded(nameof(FSDataStruct.GeneralEngFuelPumpOnArray), fuelPump ? 1 : 0, 0.1, FlightEventType.FuelPumpSet, true);
        }

        /// <summary>
        /// When a name is first seen, its value is stored and fired only if fireDefaultValue is
        /// set, and no fire time is recorded. After that, an event fires when the value moves more
        /// than margin from the last fired value. With a nonzero delay, a nonzero value is held
        /// back until delay has passed since the previous fire, while a return to 0 always fires.
        /// </summary>
        private void TestValueAndFireEventIfNeeded(string name, double value, double margin, FlightEventType e, bool fireDefaultValue, TimeSpan delay = new TimeSpan())
        {
            if (!_lastFiredValues.ContainsKey(name))
            {
                _lastFiredValues.Add(name, value);
                if (fireDefaultValue)
                {
                    SimEventFired?.Invoke(this, new FlightEventPoint() { Event = e, EventValue = value });
                }
                return;
            }

            double lastFiredValue = _lastFiredValues[name];
            DateTime lastFireTime = new DateTime();
            if(_lastFiredTimes.ContainsKey(name))
            {
                lastFireTime = _lastFiredTimes[name];
            }
            

            double delta = Math.Abs(value - lastFiredValue);
            // Measured in sim time from _currentDateTime. With no recorded time, the zero DateTime
            // makes the gap huge, so the first change after first sight passes any delay.
            TimeSpan time = _currentDateTime - lastFireTime;
            if (delta > margin)
            {
                if(delay != new TimeSpan())
                {
                    // Example with the 5-minute stall delay: off fires at sim second 100, and on
                    // again at second 160 is held because 60 seconds is not over 300. Since the
                    // stored value stays 0, the check repeats on every sample and fires on the
                    // first one after second 400 if the warning is still on.
                    if(time > delay == false && value != 0)
                    {
                        return;
                    }
                }

                // The value and time are stored only when an event fires, so slow drifts add up
                // until their total exceeds margin.
                _lastFiredValues[name] = value;
                _lastFiredTimes[name] = _currentDateTime;

                SimEventFired?.Invoke(this, new FlightEventPoint() { Event = e, EventValue = value });
            }
        }

        public SimAircraftAddon ReadAircraftAddon()
        {
            return _currentAircraftAddon;
        }

        public DateTime ReadUTCDate()
        {
            // Returns the sim time of the last sample that passed throttling, or the default
            // DateTime before any sample.
            return _currentDateTime;
        }

        public bool Update()
        {
            return true;
        }

        public void WriteDateAndTime(DateTime utc)
        {
            // Sends the zulu year, day of year, hour and minute through the client events mapped
            // in the open callback, so seconds are not set; it needs a session whose open callback
            // has run.
            _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.ZULU_YEAR_SET, (uint)utc.Year, NOTIF_GROUP.ZULU_YEAR_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
            _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.ZULU_DAY_SET, (uint)utc.DayOfYear, NOTIF_GROUP.ZULU_DAY_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
            _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.ZULU_HOURS_SET, (uint)utc.Hour, NOTIF_GROUP.ZULU_HOURS_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
            _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.ZULU_MINUTES_SET, (uint)utc.Minute, NOTIF_GROUP.ZULU_MINUTES_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
        }

        public void WriteFailure(SimFailure failure, bool active, double value = 0)
        {
            // The same 1-or-0 struct is written through whichever partial panel definition
            // matches; SimFailure values without a case are ignored, and value is not used.
            var partialFailureData = new FSSetPanelFailuresStruct() { PartialPanelFailure = active ? 1 : 0 };
            switch (failure)
            {
                case SimFailure.PartialPanelAirspeed:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureAirspeed, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, partialFailureData);
                    break;
                case SimFailure.PartialPanelAltimeter:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureAltimeter, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, partialFailureData);
                    break;
                case SimFailure.PartialPanelAttitude:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureAttitude, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, partialFailureData);
                    break;
                case SimFailure.PartialPanelCompass:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureCompass, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, partialFailureData);
                    break;
                case SimFailure.PartialPanelHeading:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureHeading, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, partialFailureData);
                    break;
                case SimFailure.PartialPanelVerticalVelocity:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureVerticalVelocity, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, partialFailureData);
                    break;
            }
        }

        public void WriteFlapsLevel(double flapsLevel)
        {
        }

        public void WriteFuel(List<SimFuelTank> fuelTanks)
        {
            FSSetFuelStruct fuelData = new FSSetFuelStruct();
            // Maps each SimFuelTank back to a sim tank by walking the tanks with nonzero capacity
            // in the order ComputeAircraftFuelTanks uses, counting until the tank's SimOrder is
            // reached. For example, with only left and right main tanks, SimOrder 0 is left main
            // and 1 is right main. The capacities come from _lastDataStruct, so a data sample must
            // have arrived first.
            foreach (SimFuelTank fuelTank in fuelTanks)
            {
                // order restarts at 0 for every tank in the list, and each continue moves on to
                // the next tank once its slot is set.
                int order = 0;
                if (_lastDataStruct.FuelTankCenterCapacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankCenterLevel = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankCenter2Capacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankCenter2Level = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankCenter3Capacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankCenter3Level = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankExternal1Capacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankExternal1Level = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankExternal2Capacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankExternal2Level = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankLeftMainCapacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankLeftMainLevel = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankLeftAuxCapacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankLeftAuxLevel = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankLeftTipCapacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankLeftTipLevel = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankRightMainCapacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankRightMainLevel = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankRightAuxCapacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankRightAuxLevel = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
                if (_lastDataStruct.FuelTankRightTipCapacity > 0)
                {
                    if (order == fuelTank.SimOrder)
                    {
                        fuelData.FuelTankRightTipLevel = fuelTank.FuelPercent;
                        continue;
                    }
                    order++;
                }
            }
            _simConnect.SetDataOnSimObject(DEFINITION.SetFuel, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, fuelData);
        }

        public void WriteMessage(string message, MessageTypeEnum type = MessageTypeEnum.Info, short seconds = 2)
        {
            try
            {
                // Message types without a case keep the black style; nothing is shown when no
                // session exists, and errors while sending are swallowed.
                SIMCONNECT_TEXT_TYPE sc_type = SIMCONNECT_TEXT_TYPE.PRINT_BLACK;
                switch (type)
                {
                    case MessageTypeEnum.Info:
                        sc_type = SIMCONNECT_TEXT_TYPE.PRINT_BLUE;
                        break;
                    case MessageTypeEnum.Success:
                        sc_type = SIMCONNECT_TEXT_TYPE.PRINT_GREEN;
                        break;
                    case MessageTypeEnum.Warning:
                        sc_type = SIMCONNECT_TEXT_TYPE.PRINT_YELLOW;
                        break;
                    case MessageTypeEnum.Error:
                        sc_type = SIMCONNECT_TEXT_TYPE.PRINT_RED;
                        break;
                }
                if (_simConnect != null)
                {
                    _simConnect.Text(sc_type, seconds, DEFINITION.Text, message);
                }
            }
            catch (Exception) { }
        }


        public void WritePayloads(List<SimPayload> payloads)
        {
            FSSetPayloadStruct payloadData = new FSSetPayloadStruct();
            // A new int array starts at 0, so stations past the end of the list are written with 0
            // pounds; a list of more than 20 payloads would index past this array.
            payloadData.Payloads = new int[PAYLOADS_COUNT];

            int position = 0;
            foreach (SimPayload payload in payloads.OrderBy(p => p.SimOrder))
            {
                // Weights go to stations in SimOrder order, truncated to whole pounds.
                payloadData.Payloads[position] = (int)payload.WeightLbs;
                position++;
            }

            _simConnect.SetDataOnSimObject(DEFINITION.SetPayload, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, payloadData);
        }

        public void WritePosition(Aircraft aircraft, SimAircraftStatus simAircraft)
        {
            // Runs through Async.Run with a wait message: slew is switched on, then after a 300 ms
            // pause the latitude, longitude, true heading and altitude are written in one
            // SetPosition call. SetPosition defines the heading in degrees, unlike the radian
            // reading in the data struct, so aircraft.Heading is written as degrees.
            Async.Run(() =>
            {

                _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.SLEW_SET, 1, NOTIF_GROUP.SLEW_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
                Thread.Sleep(300);
                FSSetPositionStruct positionData = new FSSetPositionStruct();
                positionData.PlaneLatitude = Convert.ToSingle(aircraft.Latitude);
                positionData.PlaneLongitude = Convert.ToSingle(aircraft.Longitude);
                positionData.PlaneHeadingDegreesTrue = Convert.ToSingle(aircraft.Heading);
                if (simAircraft != null)
                {
                    // The altitude is kept from the given status, or set to 0 when none is passed.
                    positionData.PlaneAltitude = Convert.ToSingle(simAircraft.Altitude);
                }
                else
                {
                    positionData.PlaneAltitude = 0;
                }
                _simConnect.SetDataOnSimObject(DEFINITION.SetPosition, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, positionData);
            }, "Gathering data, please wait...");
        }

        public void WriteATCIdentifier(FSSetIdentifierStruct data)
        {
            // The struct's field order must match SetupSetIdentifierStruct: heavy flag, ATC id,
            // airline, then flight number.
            _simConnect.SetDataOnSimObject(DEFINITION.SetIdentifier, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
        }

        public void WritePause(bool pause)
        {
        }

        public void ResetEvents()
        {
            // Clearing both maps makes every watched value count as first seen again, so settings
            // are announced again on the next sample.
            _lastFiredValues.Clear();
            _lastFiredTimes.Clear();
        }

        private List<SimFuelTank> ComputeAircraftFuelTanks(FSDataStruct data)
        {
            // This order sets each tank's SimOrder, and WriteFuel walks the tanks in the same
            // order; tanks with zero capacity are skipped and take no order number.
            List<SimFuelTank> tanks = new List<SimFuelTank>();
            AddFuelTank(tanks, data.FuelTankCenterCapacity, data.FuelTankCenterLevel, "Center Tank");
            AddFuelTank(tanks, data.FuelTankCenter2Capacity, data.FuelTankCenter2Level, "Center Tank 2");
            AddFuelTank(tanks, data.FuelTankCenter3Capacity, data.FuelTankCenter3Level, "Center Tank 3");
            AddFuelTank(tanks, data.FuelTankExternal1Capacity, data.FuelTankExternal1Level, "External Tank");
            AddFuelTank(tanks, data.FuelTankExternal2Capacity, data.FuelTankExternal2Level, "External Tank 2");
            AddFuelTank(tanks, data.FuelTankLeftMainCapacity, data.FuelTankLeftMainLevel, "Left Main Tank");
            AddFuelTank(tanks, data.FuelTankLeftAuxCapacity, data.FuelTankLeftAuxLevel, "Left Aux. Tank");
            AddFuelTank(tanks, data.FuelTankLeftTipCapacity, data.FuelTankLeftTipLevel, "Left Tip Tank");
            AddFuelTank(tanks, data.FuelTankRightMainCapacity, data.FuelTankRightMainLevel, "Right Main Tank");
            AddFuelTank(tanks, data.FuelTankRightAuxCapacity, data.FuelTankRightAuxLevel, "Right Aux Tank");
            AddFuelTank(tanks, data.FuelTankRightTipCapacity, data.FuelTankRightTipLevel, "Right Tip Tank");
            return tanks;
        }

        private static void AddFuelTank(List<SimFuelTank> tanks, int capacity, double level, string name)
        {
            if (capacity > 0)
            {
                // SimOrder is the list size before adding, which gives 0, 1, 2 and so on over the
                // tanks that exist.
                tanks.Add(new SimFuelTank() { Capacity = capacity, FuelPercent = level, Name = name, SimOrder = tanks.Count });
            }
        }

        private void AddDefinition(DEFINITION definition, string datumName, string unitsName, SIMCONNECT_DATATYPE datumType)
        {
            _simConnect.AddToDataDefinition(definition, datumName, unitsName, datumType, 0, SimConnect.SIMCONNECT_UNUSED);
        }

        private void AddEngineDefinitions(DEFINITION definition, string datumName, string unitsName, SIMCONNECT_DATATYPE datumType)
        {
            for (int engine = 1; engine <= ENGINES_COUNT; engine++)
            {
                // Adds the indexed datums NAME:1 to NAME:4, which match the four-entry engine
                // arrays in the struct.
                AddDefinition(definition, datumName + ":" + engine, unitsName, datumType);
            }
        }

        private void SetupDataStruct()
        {
            // SimConnect fills FSDataStruct field by field in the order datums are added here, so
            // adding, removing or moving a line needs the same change in FSDataStruct. Payload
            // stations interleave name then weight for 20 stations, and datums the data handler
            // never reads, such as the cabin switches, still hold their place in the layout.
            AddDefinition(DEFINITION.DataStruct, "ATC MODEL", null, SIMCONNECT_DATATYPE.STRING256);
            AddDefinition(DEFINITION.DataStruct, "ATC TYPE", null, SIMCONNECT_DATATYPE.STRING256);
            AddDefinition(DEFINITION.DataStruct, "DESIGN SPEED VC", "knots", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "DESIGN SPEED VS0", "knots", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "DESIGN SPEED VS1", "knots", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "EMPTY WEIGHT", "pounds", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "ENGINE TYPE", null, SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "ESTIMATED FUEL FLOW", "pounds per hour", SIMCONNECT_DATATYPE.INT32);
            foreach (string tank in FUEL_TANK_NAMES)
            {
                AddDefinition(DEFINITION.DataStruct, "FUEL TANK " + tank + " CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32);
            }
            AddDefinition(DEFINITION.DataStruct, "FUEL TOTAL CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "MAX GROSS WEIGHT", "pounds", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "NUMBER OF ENGINES", "number", SIMCONNECT_DATATYPE.INT32);
            for (int station = 1; station <= PAYLOADS_COUNT; station++)
            {
                AddDefinition(DEFINITION.DataStruct, "PAYLOAD STATION NAME:" + station, null, SIMCONNECT_DATATYPE.STRING256);
                AddDefinition(DEFINITION.DataStruct, "PAYLOAD STATION WEIGHT:" + station, "pounds", SIMCONNECT_DATATYPE.INT32);
            }
            AddDefinition(DEFINITION.DataStruct, "AIRSPEED TRUE", "knots", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "AIRSPEED INDICATED", "knots", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "INDICATED ALTITUDE", "feet", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "PLANE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "PLANE BANK DEGREES", "degrees", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "MAGNETIC COMPASS", "degrees", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "G FORCE", "gforce", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "GROUND VELOCITY", "knots", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "CRASH FLAG", "enum", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "PLANE LATITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "PLANE LONGITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "PLANE PITCH DEGREES", "degrees", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "SIM ON GROUND", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "RADIO HEIGHT", "feet", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "IS SLEW ACTIVE", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "VELOCITY WORLD Y", "feet per second", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "AMBIENT WIND DIRECTION", "degrees", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "AMBIENT WIND VELOCITY", "knots", SIMCONNECT_DATATYPE.INT32);
            foreach (string tank in FUEL_TANK_NAMES)
            {
                AddDefinition(DEFINITION.DataStruct, "FUEL TANK " + tank + " LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64);
            }
            AddEngineDefinitions(DEFINITION.DataStruct, "RECIP ENG FUEL FLOW", "pounds per hour", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "ABSOLUTE TIME", "seconds", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "TOTAL WEIGHT", "pounds", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "OVERSPEED WARNING", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "PRESSURE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "STALL WARNING", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "PAYLOAD STATION COUNT", "number", SIMCONNECT_DATATYPE.INT32);
            AddEngineDefinitions(DEFINITION.DataStruct, "PROP RPM", "rpm", SIMCONNECT_DATATYPE.INT32);
            AddEngineDefinitions(DEFINITION.DataStruct, "GENERAL ENG THROTTLE LEVER POSITION", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64);
            AddEngineDefinitions(DEFINITION.DataStruct, "TURB ENG MAX TORQUE PERCENT", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64);
            AddEngineDefinitions(DEFINITION.DataStruct, "GENERAL ENG OIL TEMPERATURE", "celsius", SIMCONNECT_DATATYPE.FLOAT64);
            AddEngineDefinitions(DEFINITION.DataStruct, "GENERAL ENG OIL PRESSURE", "psf", SIMCONNECT_DATATYPE.FLOAT64);
            AddEngineDefinitions(DEFINITION.DataStruct, "RECIP ENG CYLINDER HEAD TEMPERATURE", "celsius", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "AMBIENT IN CLOUD", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "AMBIENT VISIBILITY", "meters", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "TIME OF DAY", "enum", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "SIMULATION RATE", "number", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "GEAR TOTAL PCT EXTENDED", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "FLAPS HANDLE PERCENT", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "LIGHT BEACON", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "LIGHT TAXI", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "LIGHT NAV", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "LIGHT STROBE", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "LIGHT LANDING", "bool", SIMCONNECT_DATATYPE.INT32);
            AddEngineDefinitions(DEFINITION.DataStruct, "GENERAL ENG FUEL PUMP ON", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "CABIN NO SMOKING ALERT SWITCH", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "CABIN SEATBELTS ALERT SWITCH", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "BRAKE PARKING POSITION", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "FLAP SPEED EXCEEDED", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "GEAR SPEED EXCEEDED", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "PRESSURIZATION CABIN ALTITUDE", "feet", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "UNLIMITED FUEL", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "REALISM CRASH DETECTION", "bool", SIMCONNECT_DATATYPE.INT32);
            // Headings are read in radians and converted to degrees when the status is built.
            AddDefinition(DEFINITION.DataStruct, "PLANE HEADING DEGREES TRUE", "radians", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "PLANE HEADING DEGREES MAGNETIC", "radians", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "ATC SUGGESTED MIN RWY TAKEOFF", "feet", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "ATC SUGGESTED MIN RWY LANDING", "feet", SIMCONNECT_DATATYPE.FLOAT64);
            AddEngineDefinitions(DEFINITION.DataStruct, "GENERAL ENG COMBUSTION", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.DataStruct, "TITLE", null, SIMCONNECT_DATATYPE.STRING256);
            AddDefinition(DEFINITION.DataStruct, "PLANE TOUCHDOWN NORMAL VELOCITY", "feet per second", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.DataStruct, "TOW CONNECTION", "bool", SIMCONNECT_DATATYPE.INT32);
            _simConnect.RegisterDataDefineStruct<FSDataStruct>(DEFINITION.DataStruct);
        }

        private void SetupGroundElevationStruct()
        {
            // A one-datum definition, so the probe object's reply carries only its altitude.
            AddDefinition(DEFINITION.GroundElevationGet3DModelData, "PLANE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64);
            _simConnect.RegisterDataDefineStruct<FSGroundElevationDataStruct>(DEFINITION.GroundElevationGet3DModelData);
        }

        private void SetupSetFuelStruct()
        {
            // Same tank order as FUEL_TANK_NAMES, which FSSetFuelStruct's layout must follow;
            // WriteFuel sets that struct's fields by name.
            foreach (string tank in FUEL_TANK_NAMES)
            {
                AddDefinition(DEFINITION.SetFuel, "FUEL TANK " + tank + " LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64);
            }
            _simConnect.RegisterDataDefineStruct<FSSetFuelStruct>(DEFINITION.SetFuel);
        }

        private void SetupSetPayloadStruct()
        {
            for (int station = 1; station <= PAYLOADS_COUNT; station++)
            {
                // Weights only, for stations 1 to 20, matching the 20-slot array that
                // WritePayloads fills.
                AddDefinition(DEFINITION.SetPayload, "PAYLOAD STATION WEIGHT:" + station, "pounds", SIMCONNECT_DATATYPE.INT32);
            }
            _simConnect.RegisterDataDefineStruct<FSSetPayloadStruct>(DEFINITION.SetPayload);
        }

        private void SetupDisableSimStruct()
        {
            // Add3DModel writes this definition to stop simulation of a spawned object.
            AddDefinition(DEFINITION.DisableSim, "SIM DISABLED", "bool", SIMCONNECT_DATATYPE.INT32);
            _simConnect.RegisterDataDefineStruct<FSDisableSimStruct>(DEFINITION.DisableSim);
        }

        private void SetupSetPositionStruct()
        {
            // Altitude comes first here, so FSSetPositionStruct must start with the altitude, then
            // latitude, longitude and heading.
            AddDefinition(DEFINITION.SetPosition, "PLANE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.SetPosition, "PLANE LATITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.SetPosition, "PLANE LONGITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64);
            AddDefinition(DEFINITION.SetPosition, "PLANE HEADING DEGREES TRUE", "degrees", SIMCONNECT_DATATYPE.FLOAT64);
            _simConnect.RegisterDataDefineStruct<FSSetPositionStruct>(DEFINITION.SetPosition);
        }

        private void SetupSetPanelFailuresStruct()
        {
            DEFINITION[] definitions = new DEFINITION[]
            {
                DEFINITION.SetPanelFailureAirspeed,
                DEFINITION.SetPanelFailureAltimeter,
                DEFINITION.SetPanelFailureAttitude,
                DEFINITION.SetPanelFailureCompass,
                DEFINITION.SetPanelFailureHeading,
                DEFINITION.SetPanelFailureVerticalVelocity
            };
            string[] datumNames = new string[]
            {
                "PARTIAL PANEL AIRSPEED",
                "PARTIAL PANEL ALTIMETER",
                "PARTIAL PANEL ATTITUDE",
                "PARTIAL PANEL COMPASS",
                "PARTIAL PANEL HEADING",
                "PARTIAL PANEL VERTICAL VELOCITY"
            };
            // Each failure gets its own single-datum definition, so WriteFailure can toggle one
            // instrument without touching the others; the two arrays pair up by index.
            for (int index = 0; index < definitions.Length; index++)
            {
                AddDefinition(definitions[index], datumNames[index], "enum", SIMCONNECT_DATATYPE.INT32);
            }
            foreach (DEFINITION definition in definitions)
            {
                _simConnect.RegisterDataDefineStruct<FSSetPanelFailuresStruct>(definition);
            }
        }

        private void SetupSetIdentifierStruct()
        {
            AddDefinition(DEFINITION.SetIdentifier, "ATC HEAVY", "bool", SIMCONNECT_DATATYPE.INT32);
            AddDefinition(DEFINITION.SetIdentifier, "ATC ID", null, SIMCONNECT_DATATYPE.STRING256);
            AddDefinition(DEFINITION.SetIdentifier, "ATC AIRLINE", null, SIMCONNECT_DATATYPE.STRING256);
            AddDefinition(DEFINITION.SetIdentifier, "ATC FLIGHT NUMBER", null, SIMCONNECT_DATATYPE.STRING256);
            _simConnect.RegisterDataDefineStruct<FSSetIdentifierStruct>(DEFINITION.SetIdentifier);
        }

        private static bool BrariTecModelInstalled(string name)
        {
            // Looks for model.<name>/model.cfg under SimObjects/Misc in either model folder of
            // every package whose folder name starts with oa-, in both community directories. A
            // directory getter that throws is skipped, but errors from GetDirectories itself reach
            // the caller.
            List<Func<string>> packagesdirFunctions = new List<Func<string>>();
            packagesdirFunctions.Add(ExtraPackagesBusiness.GetMSFS2024_COMMUNITY_DIR);
            packagesdirFunctions.Add(ExtraPackagesBusiness.GetMSFS_COMMUNITY_DIR);

            foreach (var packagesdirFunction in packagesdirFunctions)
            {
                string msfsPackageDir;
                try
                {
                    msfsPackageDir = packagesdirFunction();
                }
                catch (Exception)
                {
                    continue;
                }

                string[] oaPackagesPaths = Directory.GetDirectories(msfsPackageDir, "oa-*");
                foreach(string packagePath in oaPackagesPaths)
                {
                    string[] modelDirCandidates = new string[] { "BrariTec_Models", "BrariTec_Xmas_Models" };
                    foreach (var modelDirCandidate in modelDirCandidates)
                    {
                        bool found = File.Exists(Path.Combine(packagePath, "SimObjects", "Misc", modelDirCandidate, "model." + name, "model.cfg"));
                        if (found)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Spawns a scenery object and waits up to 2 s for the sim to assign its id. It returns 0
        /// on any failure, including a wait that times out.
        /// </summary>
        public uint Add3DModel(string name, double lat, double lng, double alt, bool onGround, bool disableSim, double heading = 0)
        {
            // taken records whether this call holds the semaphore, so the catch releases it only
            // when it was acquired.
            bool taken = false;
            try
            {
                // Names with these two prefixes are checked on disk first, and only when the sim
                // reports version 12; on other sims a missing model only shows up as the 2-second
                // wait timing out.
                if (name.StartsWith("oa") || name.StartsWith("braritec"))
                {
                    if (IsMSFS2024() && !BrariTecModelInstalled(name))
                    {
                        App.LogException(new Exception("Add3Model mode does not exist: " + name));
                        return 0;
                    }
                }
                if (_simConnect == null || _semAdd3DModel == null)
                {
                    App.LogException(new Exception(string.Format("Add3Model null {0} || {1}", _simConnect, _semAdd3DModel)));
                    return 0;
                }
                // These models have their heading turned by 180 degrees and wrapped back below
                // 360, so 270 becomes 450 and then 90.
                if (name.StartsWith("braritec-machine") || name.StartsWith("braritec-container"))
                {
                    heading += 180;
                    if (heading >= 360)
                    {
                        heading -= 360;
                    }
                }
                // _mreAdd3DModel and _modelId are shared, so only one spawn may be waiting for its
                // reply at a time.
                _semAdd3DModel.WaitOne();
                taken = true;
                SIMCONNECT_DATA_INITPOSITION position = new SIMCONNECT_DATA_INITPOSITION();
                position.Latitude = lat;
                position.Longitude = lng;

                position.OnGround = (uint)(onGround ? 1 : 0);
                position.Altitude = alt;
                position.Heading = heading;
                // A fresh event for each call; the assigned-id callback sets it after storing
                // _modelId.
                _mreAdd3DModel = new ManualResetEvent(false);
                _simConnect.AICreateSimulatedObject(name, position, REQUEST.Add3DModel);
                // If no reply arrives within 2000 ms, the semaphore is released and 0 is returned.
                if (!_mreAdd3DModel.WaitOne(2000))
                {
                    _semAdd3DModel.Release();
                    taken = false;
                    return 0;
                }

                if (disableSim)
                {
                    // The returned id receives SIM DISABLED = 1 through the DisableSim definition.
                    _simConnect.SetDataOnSimObject(DEFINITION.DisableSim, _modelId, SIMCONNECT_DATA_SET_FLAG.DEFAULT, new FSDisableSimStruct() { SimDisabled = 1 });
                }
                _semAdd3DModel.Release();
                taken = false;

                return _modelId;
            }
            catch (Exception ex)
            {
                App.LogException(ex, "FSConnector Add3DModel " + name);
                if (taken)
                {
                    _semAdd3DModel.Release();
                }
                return 0;
            }
        }

        public void Remove3DModel(uint id)
        {
            if (_simConnect == null)
            {
                App.LogException(new Exception("Remove3DModel _simConnect null"));
                return;
            }
            // The id is one returned by Add3DModel; this class waits for no reply to the removal.
            _simConnect.AIRemoveObject(id, REQUEST.Remove3DModel);
        }

        public void FlightLoad(string path)
        {
            _simConnect.FlightLoad(path);
        }

        public void FlightSave(string path, string title, string desc)
        {
            _simConnect.FlightSave(path, title, desc, 0);
        }

        public void FlightPlanLoad(string path)
        {
            _simConnect.FlightPlanLoad(path);
        }
        public double GetGroundElevation(double lat, double lng)
        {
            // Creates a probe object on the ground at the point and reads back its altitude: the
            // assigned-id callback requests the object's data once, and the data callback stores
            // PLANE ALTITUDE and sets the event. Returns feet, or -1 when no reply arrived within
            // 2 seconds; the semaphore keeps probes one at a time because they share
            // _groundElevation.
            _semGroundElevation.WaitOne();

            // Cleared first, so a probe that never answers returns -1 rather than the previous
            // probe's height.
            _groundElevation = -1;
            string model = null;
            if (_connectorType == SimConnectorEnum.FSX)
            {
                model = "Bucket";
            }
            else if (_connectorType == SimConnectorEnum.FS2020)
            {
                model = "Marshaller_Stick";
            }
            else if (_connectorType == SimConnectorEnum.P3Dx32 || _connectorType == SimConnectorEnum.P3Dx64)
            {
                model = "TopSecret_Crate_sm";
            }
            SIMCONNECT_DATA_INITPOSITION position = new SIMCONNECT_DATA_INITPOSITION();
            position.Latitude = lat;
            position.Longitude = lng;
            position.OnGround = 1;
            position.Altitude = 0;
            try
            {
                _simConnect.AICreateSimulatedObject(model, position, REQUEST.GroundElevationAdd3DModel);
            }
            catch
            {
                // The semaphore is released before rethrowing, so a failed create does not block
                // later probes.
                _semGroundElevation.Release();
                throw;
            }
            _mreGroundElevation = new ManualResetEvent(false);
            _mreGroundElevation.WaitOne(2000);
            Thread.Sleep(500);
            _semGroundElevation.Release();
            return _groundElevation;
        }

        public bool CheckCommunityPackagesInstalled()
        {
            // For FS2020, the sea incident boat is created at 0,0: an assigned id marks the
            // packages as installed, and a create-failure exception marks them as missing. If
            // neither arrives within 2 seconds, the previous result is returned, which starts as
            // false. Other connector types return true without checking.
            if (_connectorType == SimConnectorEnum.FS2020)
            {
                _simConnect.AICreateSimulatedObject(MODEL_SEA_INCIDENT_BOAT(), new SIMCONNECT_DATA_INITPOSITION() { Latitude = 0, Longitude = 0, OnGround = 0, Altitude = 0 }, REQUEST.Test3DModel);
                _mreTest3DModel = new ManualResetEvent(false);
                _mreTest3DModel.WaitOne(2000);
                return _communityPackagesInstalled;
            }
            return true;
        }

        public bool IsMSFS2024()
        {
            // Before any session has opened, the open data is null and counts as not version 12;
            // otherwise major version 12 is the only value that returns true.
            if (_SIMCONNECT_RECV_OPEN == null)
            {
                return false;
            }
            return _SIMCONNECT_RECV_OPEN.dwApplicationVersionMajor == 12;
        }
    }
}
