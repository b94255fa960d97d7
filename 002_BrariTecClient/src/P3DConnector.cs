/*
 * Connects the client to a SimConnect flight simulator and keeps that link alive. A background
 * thread keeps opening a SimConnect session bound to the main window. WndProc pumps its messages,
 * so every receive handler runs on the window's thread. When the open message arrives, the data
 * definitions and event mappings are registered and the user aircraft's state is requested every
 * frame or every second. Each accepted frame becomes an aircraft description, a status snapshot
 * and change events for subscribers, while the write methods push fuel, payload, position,
 * failures, time and text back. Add3DModel, GetGroundElevation and CheckCommunityPackagesInstalled
 * spawn objects and block on wait handles that the asynchronous handlers signal.
 */
using LockheedMartin.Prepar3D.SimConnect;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;
using System.Windows.Interop;

namespace BrariTec.Client
{
    /// <summary>
    /// Holds at most one SimConnect session at a time in _simConnect. Per-session tracking state
    /// lives in instance fields: the last frame, the last fired event values, touchdown and crash
    /// flags. These fields are read and written by the handlers that ReceiveMessage dispatches from
    /// WndProc.
    /// </summary>
    public class P3DConnector : ISimConnector
    {
        /// <summary>
        /// Twenty-four human models, one for each combination of male or female, summer or winter
        /// and six variants. MODEL_UNDERCOVER_PAX draws from this list.
        /// </summary>
        public static readonly List<string> MODELS_HUMANS = new List<string>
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
            "Tarmac_Female_Winter_Indian",
        };
        public static string MODEL_UNDERCOVER_PAX()
        {
            Random random = new Random();
            // Next(Count) yields 0 to 23, so each entry of MODELS_HUMANS has the same chance of
            // being picked.
            return MODELS_HUMANS[random.Next(MODELS_HUMANS.Count)];
        }

        public static string MODEL_ROAD_INCIDENT_CARS()
        {
            Random random = new Random();
            // Next(1, 10) excludes its upper bound, so the numeric suffix is 1 to 9. For example,
            // a draw of 4 gives the name ending in cars4.
            return $"braritec-road-incident-cars{random.Next(1, 10)}";
        }

        public static string MODEL_SEA_INCIDENT_BOAT()
        {
            return "braritec-sea-incident-boat1";
        }

        public static string MODEL_LAND_INCIDENT_AIRCRAFT()
        {
            return "braritec-land-incident-aircraft1";
        }

        public static string MODEL_ROAD_INCIDENT_ASSISTANCE()
        {
            Random random = new Random();
            // Next(0, 2) returns 0 or 1, so one of the two firetruck constants comes back.
            switch (random.Next(0, 2))
            {
                case 0:
                    return MODEL_ASO_FIRETRUCK01;
                case 1:
                    return MODEL_ASO_FIRETRUCK02;
                case 2 :
                    return "braritec-road-incident-assistance1";
            }
            return MODEL_ASO_FIRETRUCK02;
        }

        /// <summary>
        /// Raised on the window's thread after each accepted data frame with the fresh snapshot,
        /// which GetLastAircraftStatus also returns.
        /// </summary>
        public event EventHandler<SimAircraftStatus> AircraftUpdated;

        /// <summary>
        /// Raised from two places: the simulator's Crashed system event, and the first data frame
        /// whose crash flag turns non-zero.
        /// </summary>
        public event EventHandler AircraftCrashed;

        public event EventHandler SimConnected;

        /// <summary>
        /// Raised after Disconnect when the simulator quits or message dispatch throws. Connect is
        /// called right after, so a new retry loop is already starting when subscribers run.
        /// </summary>
        public event EventHandler SimDisonnected;

        /// <summary>
        /// Carries the flight event type and new value detected by TestValueAndFireEventIfNeeded.
        /// </summary>
        public event EventHandler<FlightEventPoint> SimEventFired;

        /// <summary>
        /// Set to "SimQuit" when the simulator closes, or to the exception type name when dispatch
        /// fails. It is not cleared when a new session opens.
        /// </summary>
        public string LastDisconnectReason { get; private set; }

        /// <summary>
        /// For each tracked name, these hold the value that last produced an event (or the first
        /// value seen) and the simulator time of that event. TestValueAndFireEventIfNeeded compares
        /// against them, and ResetEvents empties both.
        /// </summary>
        private Dictionary<string, double> _lastFiredValues = new Dictionary<string, double>();
        private Dictionary<string, DateTime> _lastFiredTimes = new Dictionary<string, DateTime>();
        /// <summary>
        /// Id of the object created by the latest Add3DModel call. OnRecvAssignedObjectId writes it
        /// before it signals _mreAdd3DModel.
        /// </summary>
        private uint _modelId = 0xFFFFFFFF;
        /// <summary>
        /// Filled by the one-shot altitude reply to a ground elevation probe. GetGroundElevation
        /// sets it to -1 first, so -1 comes back when no reply arrives.
        /// </summary>
        private double _groundElevation = -1;
        public const string MODEL_FLAG = "Flag_Yellow";
        /// <summary>
        /// FS2020 sends a frame every simulation frame, and these two intervals throttle it. While
        /// the ground state is unchanged, frames are kept at most every 150 ms; above 50 ft radio
        /// height, at most every 1000 ms.
        /// </summary>
        public const int TRACK_RATE_MS = 150;
        public const int TRACK_RATE_SLOW_MS = 1000;
        public const string MODEL_MARKER = "braritec_marker2";
        public const string MODEL_RACE_MARKER = "braritec_racemarker2";
        private const string MODEL_ASO_FIRETRUCK01 = "ASO_Firetruck01";
        private const string MODEL_ASO_FIRETRUCK02 = "ASO_Firetruck02";
        /// <summary>
        /// Sizes of the repeated payload and engine blocks in the data definitions. SimConnect
        /// fills struct fields in definition order, so these counts must match the array lengths in
        /// the marshalled structs.
        /// </summary>
        public const int PAYLOADS_COUNT = 20;
        public const int ENGINES_COUNT = 4;
        /// <summary>
        /// Window message number SimConnect is told to post to the main window. WndProc watches for
        /// it and then calls ReceiveMessage.
        /// </summary>
        public const int WM_USER_SIMCONNECT = 0x0402;

        private SimConnect _simConnect;
        private ThreadCatch _connectionThread;
        /// <summary>
        /// Set only by OnRecvOpen and cleared by Disconnect; the connection thread keeps retrying
        /// while it is false.
        /// </summary>
        private bool _connected;
        private HwndSource _hwndSource;
        private SimAircraftAddon _currentAircraftAddon;
        private SimAircraftStatus _currentAircraftStatus;
        private DateTime _currentDateTime;
        /// <summary>
        /// Set by every SimConnect exception. The next connection thread then waits 10 s before its
        /// first attempt and clears the flag.
        /// </summary>
        private bool _simConnectError;
        /// <summary>
        /// Previous frame's on-ground flag and vertical speed in m/s. A change from air to ground
        /// between two frames marks a touchdown, and the touchdown speed is taken from these
        /// values.
        /// </summary>
        private bool _lastIsOnGround;
        private double _lastVerticalSpeed;
        private double _verticalSpeedAtTouchdown;
        /// <summary>
        /// Latest accepted frame. WriteFuel reads its tank capacities to turn a SimOrder back into
        /// a tank field.
        /// </summary>
        private FSDataStruct _lastDataStruct;
        /// <summary>
        /// Records whether AircraftCrashed has already fired for the current crash flag, so the
        /// data handler raises it once per crash.
        /// </summary>
        private bool _crashed;
        private short _simulatorVersion;
        private string _name;
        private SimConnectorEnum _connectorType;
        /// <summary>
        /// Keeps the 32-bit incompatibility dialog to at most one showing per connector instance.
        /// </summary>
        private bool _warningMSFS32BitDisplayed = false;
        /// <summary>
        /// FS2020 touchdown tracking: the last PLANE TOUCHDOWN NORMAL VELOCITY seen, and how many
        /// frames have been skipped waiting for it to change.
        /// </summary>
        private double _lastPlaneTouchdownNormalVelocity;
        /// <summary>
        /// UTC time of the last frame that passed the FS2020 throttle.
        /// </summary>
        private DateTime _lastDataReceived;
        private int _skippedFramesForPlaneTouchdownNormalVelocity;
        private DateTime _lastMessage;
        /// <summary>
        /// Handshakes for object creation. The semaphores let only one Add3DModel and one
        /// GetGroundElevation run at a time, and each reset event is signalled by the handler that
        /// receives the matching reply.
        /// </summary>
        private ManualResetEvent _mreAdd3DModel;
        private Semaphore _semAdd3DModel;
        private ManualResetEvent _mreGroundElevation;
        private Semaphore _semGroundElevation;
        /// <summary>
        /// Result of the FS2020 probe in CheckCommunityPackagesInstalled. It is set true when an
        /// assigned id arrives and false on exception code 22.
        /// </summary>
        private bool _communityPackagesInstalled;
        private ManualResetEvent _mreTest3DModel;


        /// <summary>
        /// Data definition ids. Each member is a separate SimConnect definition registered in
        /// OnRecvOpen by the Setup methods, and the same value selects the struct layout for both
        /// reads and writes.
        /// </summary>
        public enum DEFINITION
        {
            DataStruct,
            SetFuel,
            SetPayload,
            Text,
            SetPosition,
            SetIdentifier,
            SetPanelFailureAirspeed,
            SetPanelFailureAltimeter,
            SetPanelFailureAttitude,
            SetPanelFailureCompass,
            SetPanelFailureHeading,
            SetPanelFailureVerticalVelocity,
            GroundElevationGet3DModelData,
            DisableSim
        };

        /// <summary>
        /// Request ids that SimConnect echoes back in replies. The handlers switch on them to tell
        /// which pending call a reply belongs to.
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

        /// <summary>
        /// One notification group per client event, matching the first seven EVENTS members by
        /// position.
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
        /// The first seven members are client events mapped by name to simulator events in
        /// OnRecvOpen; WriteDateAndTime and WritePosition send some of them. CRASHED is the id
        /// under which the Crashed system event comes back to OnRecvEvent, so it has no group.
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
            CRASHED
        }

        /// <summary>
        /// Picks the display name and the SimulatorVersion stamped on each aircraft description. A
        /// connector value not listed leaves the name null and the version 0. Both semaphores start
        /// with one free slot, so each acts as a lock.
        /// </summary>
        public P3DConnector(SimConnectorEnum connectorType)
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
            // Only one connection thread may exist. A second call while one is running returns
            // false and changes nothing.
            if (_connectionThread != null)
            {
                return false;
            }
            // The main window's handle receives SimConnect's notification messages, so the window
            // needs a presentation source before Connect is called.
            _hwndSource = PresentationSource.FromVisual(GlobalData.Instance.MainWindow) as HwndSource;

            _connectionThread = new ThreadCatch(
                        () =>
                        {
                            try
                            {
                                // After SimConnect reported an exception, the first attempt waits
                                // 10 s.
                                if (_simConnectError)
                                {
                                    Thread.Sleep(TimeSpan.FromSeconds(10));
                                    _simConnectError = false;
                                }
                                // Each pass tears down the previous attempt and builds a fresh
                                // SimConnect object. _connected turns true only when OnRecvOpen
                                // runs on the window thread, so a session that sends no open
                                // message within the 10 s sleep is discarded and rebuilt.
                                while (!_connected)
                                {
                                    DisposeSimConnect();
                                    try
                                    {
                                        _hwndSource.AddHook(WndProc);
                                        // Creating the object throws while no simulator is
                                        // listening. The catch unhooks and disposes, and the loop
                                        // tries again after the sleep.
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
                            // Cleared when the thread ends so a later Connect can start a new one.
                            _connectionThread = null;
                        });
            _connectionThread.Start();
            return true;
        }

        public SimAircraftStatus GetLastAircraftStatus()
        {
            // Returns null until the first data frame has been accepted.
            return _currentAircraftStatus;
        }

        public SimPauseState GetSimPauseState()
        {
            // not supported yet
            return SimPauseState.Unknown;
        }

        /// <summary>
        /// Routes the id of a newly created object by the request id that created it; each branch
        /// serves a different blocking caller.
        /// </summary>
        private void _simConnect_OnRecvAssignedObjectId(SimConnect sender, SIMCONNECT_RECV_ASSIGNED_OBJECT_ID data)
        {
            if (data.dwRequestID == (uint)REQUEST.GroundElevationAdd3DModel)
            {
                // A ground elevation probe has been placed, so its altitude is requested once. The
                // reply arrives in the GroundElevationGet3DModelData case of the data handler.
                _simConnect.RequestDataOnSimObject(REQUEST.GroundElevationGet3DModelData, DEFINITION.GroundElevationGet3DModelData, data.dwObjectID, SIMCONNECT_PERIOD.ONCE, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
            }
            else if (data.dwRequestID == (uint)REQUEST.Add3DModel)
            {
                // The id is stored before the event is set, so the waiting Add3DModel reads the
                // new value.
                _modelId = data.dwObjectID;
                if (_mreAdd3DModel != null)
                {
                    _mreAdd3DModel.Set();
                }
            }
            else if (data.dwRequestID == (uint)REQUEST.Test3DModel)
            {
                _communityPackagesInstalled = true;
                if (_mreTest3DModel != null)
                {
                    _mreTest3DModel.Set();
                }
            }
        }

        /// <summary>
        /// Only CRASHED is acted on. The time, pause and slew events are sent to the simulator and
        /// are not handled on receipt.
        /// </summary>
        private void _simConnect_OnRecvEvent(SimConnect sender, SIMCONNECT_RECV_EVENT data)
        {
            if (data.uEventID == (uint)EVENTS.CRASHED)
            {
                AircraftCrashed?.Invoke(this, new EventArgs());
            }
        }

        private void _simConnect_OnRecvException(SimConnect sender, SIMCONNECT_RECV_EXCEPTION data)
        {
            // Code 22 while a community package probe is pending means the test model was not
            // created. The result is stored before the waiter is released. Every exception,
            // including this one, also marks the session for a delayed reconnect.
            if (_mreTest3DModel != null && data.dwException == 22)
            {
                _communityPackagesInstalled = false;
                _mreTest3DModel.Set();
            }

            _simConnectError = true;
        }

        /// <summary>
        /// Example: "TT:MENU.PAYLOAD.FRONT_ROW" loses its prefix, underscores become spaces, and
        /// title casing with en-US rules gives "Front Row". ToLower comes first because ToTitleCase
        /// leaves all-capital words as they are. Names without the prefix are returned unchanged.
        /// </summary>
        private string CleanPayloadStationName(string name)
        {
            if (name.StartsWith("TT:MENU.PAYLOAD."))
            {
                var cultureInfo = new CultureInfo("en-us");
                TextInfo textInfo = cultureInfo.TextInfo;
                name = name.Replace("TT:MENU.PAYLOAD.", "");
                if(name.Contains("_"))
                {
                    name = name.Replace("_", " ");
                }
                name = textInfo.ToTitleCase(name.ToLower());
            }
            return name;
        }

        private void _simConnect_OnRecvSimobjectData(SimConnect sender, SIMCONNECT_RECV_SIMOBJECT_DATA data)
        {
            switch (data.dwRequestID)
            {
                case (uint)REQUEST.GroundElevationGet3DModelData:
                    // The probe object's PLANE ALTITUDE in feet becomes the ground elevation, and
                    // the waiting GetGroundElevation is released.
                    var resultGroundElevation = (FSGroundElevationDataStruct)data.dwData[0];
                    _groundElevation = resultGroundElevation.PlaneAltitude;
                    if (_mreGroundElevation != null)
                    {
                        _mreGroundElevation.Set();
                    }
                    break;
                case (uint)REQUEST.DataStruct:
                    var result = (FSDataStruct)data.dwData[0];
                    // Measured against the last frame that passed the throttle, not the last frame
                    // received.
                    var difference = DateTime.UtcNow - _lastDataReceived;
                    
                    // Example for FS2020: while taxiing, frames 20 ms apart are dropped until 150
                    // ms have passed. A frame whose on-ground flag differs from the last one skips
                    // this check, so touchdown and lift-off are not delayed.
                    if (_connectorType == SimConnectorEnum.FS2020 && difference < TimeSpan.FromMilliseconds(TRACK_RATE_MS) && _lastIsOnGround == (result.SimOnGround == 1))
                    {
                        // avoid using CPU
                        return;
                    }
                    // Above 50 ft radio height only about one frame per second is kept; at 2000
                    // ft, a frame 600 ms after the last kept one is dropped. Other simulators are
                    // already asked for one frame per second, so neither check applies to them.
                    if (_connectorType == SimConnectorEnum.FS2020 && result.RadioHeight > 50 && difference < TimeSpan.FromMilliseconds(TRACK_RATE_SLOW_MS))
                    {
                        return;
                    }

                    // The timestamp moves forward before the later early return. A frame skipped
                    // while waiting for the touchdown velocity therefore still resets the
                    // throttle.
                    _lastDataReceived = DateTime.UtcNow;

                    // The substitution needs both a ComputeDistance to (0,0) under 3 and an
                    // earlier snapshot. On the very first frame nothing replaces the raw position.
                    if (Formulae.ComputeDistance(result.PlaneLatitude, result.PlaneLongitude, 0, 0) < 3 && _currentAircraftStatus != null)
                    {
                        // P3D gives 0 0 position in certain cases, ignore
                        result.PlaneLatitude = _currentAircraftStatus.Latitude;
                        result.PlaneLongitude = _currentAircraftStatus.Longitude;
                        result.RecipEngFuelFlowArray[0] = 0;
                        result.RecipEngFuelFlowArray[1] = 0;
                        result.RecipEngFuelFlowArray[2] = 0;
                        result.RecipEngFuelFlowArray[3] = 0;
                    }
                    _lastDataStruct = result;
                    
                    // Sum of the eleven per-tank capacities in gallons; for example, two 26 gallon
                    // main tanks give 52.
                    var fuelTotalCapacity = result.FuelTankCenterCapacity + result.FuelTankCenter2Capacity + result.FuelTankCenter3Capacity + result.FuelTankLeftMainCapacity + result.FuelTankLeftAuxCapacity + result.FuelTankLeftTipCapacity + result.FuelTankRightAuxCapacity + result.FuelTankRightMainCapacity + result.FuelTankRightTipCapacity + result.FuelTankExternal1Capacity + result.FuelTankExternal2Capacity;
                    int payloadOrder = 0;
                    // Only the first PayloadStationCount of the 20 stations read are kept. The
                    // captured payloadOrder counter numbers them 0, 1, 2… in read order, and
                    // WritePayloads relies on that numbering.
                    var payloads = result.Payloads.Take(result.PayloadStationCount).Select(p =>
                    {

                        var payload = new SimPayload { Name = CleanPayloadStationName(p.Name), WeightLbs = p.Weight, SimOrder = payloadOrder++ };

                        return payload;
                    }).ToList();

                    foreach (var payload in payloads)
                    {
                        SimLinkManager.ClassifyPayload(payload);
                    }
                        

                    // A per-gallon factor chosen by whether ENGINE TYPE is 0. It turns half the
                    // fuel capacity into weight for the seat estimate and full capacity into the
                    // range figure.
                    var seatFactor = (result.EngineType == 0) ? 6 : 6.7;

                    // Worked example: 100 gallons with engine type 0 gives 100 / 2 * 6 = 300. With
                    // max gross 3000 and empty 2000, seats are (3000 - 2000 - 300) / 225 = 3.11,
                    // which Convert.ToInt32 rounds to 3. Any result above 400 is capped at 400.
                    var coeffFuelWeight = Convert.ToInt32(fuelTotalCapacity / 2.0 * seatFactor);

                    var seats = Math.Min(400, Convert.ToInt32(Convert.ToDouble(result.MaxGrossWeight - result.EmptyWeight - coeffFuelWeight) / 225));

                    // Capacity times factor over the estimated flow, for example 100 * 6 / 60 =
                    // 10. With an estimated flow of 0 the double division gives infinity (NaN when
                    // capacity is also 0) instead of throwing.
                    var maximumRange = Convert.ToDouble(fuelTotalCapacity * seatFactor) / result.EstimatedFuelFlow;

                    var fuelTanks = ComputeAircraftFuelTanks(result);
                    // Tank levels are fractions (percent over 100), so a 50 gallon tank at 0.4
                    // contributes 20 gallons.
                    var fuelTotalGallons = fuelTanks.Sum(t => t.Capacity * t.FuelPercent);

                    // Rebuilt on every accepted frame; ReadAircraftAddon hands out the latest one.
                    _currentAircraftAddon = new SimAircraftAddon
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
                        FuelTotalCapacity = fuelTotalCapacity,
                        FuelType = (result.EngineType == 0) ? (byte)0 : (byte)1,
                        MaximumGrossWeight = result.MaxGrossWeight,
                        MaximumRange = maximumRange,
                        NumberOfEngines = result.NumberOfEngines,
                        Payloads = payloads,
                        Seats = seats,
                        SimulatorVersion = _simulatorVersion
                    };

                    // Adds the simulator's ABSOLUTE TIME seconds to default(DateTime). The result
                    // stamps FSTime and FSZuluTime and is the clock TestValueAndFireEventIfNeeded
                    // uses for its cool-downs.
                    _currentDateTime = new DateTime().AddSeconds(result.AbsoluteTime);

                    // VELOCITY WORLD Y is read in feet per second, so 10 ft/s becomes 3.048 m/s.
                    var verticalSpeedMeterPerSec = result.VelocityWorldY * 0.3048;

                    // A change from air to ground between the previous frame and this one. For
                    // every simulator the previous frame's vertical speed is the starting
                    // touchdown value.
                    if (!_lastIsOnGround && result.SimOnGround == 1)
                    {
                        _verticalSpeedAtTouchdown = _lastVerticalSpeed;

                        if (_connectorType == SimConnectorEnum.FS2020)
                        {
                            // FS2020: while the touchdown velocity still equals the previous
                            // frame's value, the whole frame is discarded. _lastIsOnGround is not
                            // updated, so the next frame is again seen as the touchdown. After 10
                            // skipped frames the unchanged value is taken.
                            if (result.PlaneTouchdownNormalVelocity == _lastPlaneTouchdownNormalVelocity && _skippedFramesForPlaneTouchdownNormalVelocity < 10)
                            {
                                // wait for the new value instead of taking the previous one. Bound check to 10 at least otherwise take the last value if we skip.
                                _skippedFramesForPlaneTouchdownNormalVelocity++;
                                return;
                            }
                            // Negated and converted to m/s, so a touchdown velocity of 5 ft/s
                            // gives -1.524.
                            _verticalSpeedAtTouchdown = -result.PlaneTouchdownNormalVelocity * 0.3048;

                            Trace.TraceInformation($"Skipped frame: {_skippedFramesForPlaneTouchdownNormalVelocity}");
                            _skippedFramesForPlaneTouchdownNormalVelocity = 0;
                        }
                    }

                    // Day is the fallback when TIME OF DAY holds a value outside the three mapped
                    // members.
                    var tod = TimeOfDay.Day;
                    switch (result.TimeOfDay)
                    {
                        case FS2020TimeOfDay.Day:
                            tod = TimeOfDay.Day;
                            break;
                        case FS2020TimeOfDay.DuskOrDawn:
                            tod = TimeOfDay.DuskOrDawn;
                            break;
                        case FS2020TimeOfDay.Night:
                            tod = TimeOfDay.Night;
                            break;
                    }

                    // Fields the data definition does not supply get fixed values (0, -1, false or
                    // null). Engine figures average the first NumberOfEngines entries of the
                    // four-slot arrays, except RPM, which takes the highest. DefaultIfEmpty makes
                    // zero engines give 0 instead of throwing. Headings arrive in radians and are
                    // converted to degrees here.
                    _currentAircraftStatus = new SimAircraftStatus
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
                        FuelTotalGallons = fuelTotalGallons,
                        FuelTotalWeight = -1,
                        FuelWeight = -1,
                        GForce = result.GForce,
                        GroundSpeed = result.GroundVelocity,
                        HasAborted = false,
                        HasCrashed = (result.CrashFlag != 0),
                        InternationalUnits = -1,
                        IsConnected = true,
                        IsPaused = false,
                        Latitude = result.PlaneLatitude,
                        LoadedWeight = result.TotalWeight,
                        Longitude = result.PlaneLongitude,
                        OverspeedWarning = (result.OverspeedWarning == 1),
                        PayLoadDisplay = null,
                        Pitch = result.PlanePitchDegrees,
                        PlaneOnGround = (result.SimOnGround == 1),
                        PlaneOnRunway = false,
                        PressureAltitude = result.PressureAltitude,
                        RadioAltitude = result.RadioHeight,
                        SimulationRate = result.SimulationRate,
                        Slew = (result.IsSlewActive == 1),
                        StallWarning = (result.StallWarning == 1),
                        StatusDisplay = null,
                        TotalVelocity = result.GroundVelocity,
                        TrueAirspeed = result.AirspeedTrue,
                        VerticalSpeed = verticalSpeedMeterPerSec,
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
                        InCloud = (result.AmbientInCloud == 1),
                        VisibilityInMeters = result.AmbientVisibility,
                        TimeOfDay = tod,
                        PressurizationCabinAltitudeInFeet = result.PressurizationCabinAltitude,
                        UnlimitedFuel = result.UnlimitedFuel == 1,
                        RealismCrashDetection = result.RealismCrashDetection == 1,
                        HeadingMagnetic = SharedFormulae.RadianToDegree(result.PlaneHeadingDegreesMagnetic),
                        HeadingTrue = SharedFormulae.RadianToDegree(result.PlaneHeadingDegreesTrue),
                        LightBeaconOn = result.LightBeacon != 0,
                        LightLandingOn = result.LightLanding != 0,
                        LightNavOn = result.LightNav != 0,
                        LightStrobeOn = result.LightStrobe != 0,
                        LightTaxiOn = result.LightTaxy != 0,
                        LandingGearIsDown = result.GearTotalPctExtended > 0



                    };

                    // Saved after the snapshot so the next frame can detect a touchdown and the
                    // FS2020 skip test can compare touchdown velocities.
                    _lastIsOnGround = _currentAircraftStatus.PlaneOnGround;
                    _lastVerticalSpeed = _currentAircraftStatus.VerticalSpeed;
                    _lastPlaneTouchdownNormalVelocity = result.PlaneTouchdownNormalVelocity;
                    
                    // Events are computed before AircraftUpdated fires, so for a given frame
                    // SimEventFired subscribers hear first.
                    ComputeEvents(result);

                    AircraftUpdated?.Invoke(this, _currentAircraftStatus);
                    // AircraftCrashed fires on the frame where the crash flag becomes non-zero.
                    // Later frames with the flag still set fire nothing, and a frame with the flag
                    // back at 0 re-arms it.
                    if (result.CrashFlag != 0 && !_crashed)
                    {
                        _crashed = true;
                        AircraftCrashed?.Invoke(this, new EventArgs());
                    }
                    else
                    {
                        // fix when aborting a flight, reset the crash status
                        if (!_currentAircraftStatus.HasCrashed)
                        {
                            _crashed = false;
                        }
                    }
                    break;
            }
        }

        private void _simConnect_OnRecvOpen(SimConnect sender, SIMCONNECT_RECV_OPEN data)
        {

            // Only the FSX connector checks the application's major version. Any other major
            // version shows the warning once and drops the connection before anything is
            // registered.
            if(_connectorType == SimConnectorEnum.FSX)
            {
                // MSFS 64BIT IS version 10
                if (data.dwApplicationVersionMajor != 10)
                {
                    if (!_warningMSFS32BitDisplayed)
                    {
                        _warningMSFS32BitDisplayed = true;

                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, $"You need to use the 64bit version of BrariTec to connect to MSFS. You can download it here: https://www.flightcareer.example/downloads", "MSFS not compatible with BrariTec 32bit");
                        });
                        
                        
                    }
                    // Disconnect aborts the connection thread and disposes the session. Unlike the
                    // quit path, no new Connect follows.
                    Disconnect();
                    return;
                }
            }
            // Definitions are registered before the data request below, because each reply is
            // marshalled into the struct registered for its definition id.
            SetupDataStruct();
            SetupSetFuelStruct();
            SetupSetPayloadStruct();
            SetupSetPositionStruct();
            SetupSetIdentifierStruct();
            SetupSetPanelFailuresStruct();
            SetupGroundElevationStruct();
            SetupDisableSimStruct();

            // Notification group events
            _simConnect.MapClientEventToSimEvent(EVENTS.ZULU_YEAR_SET, "ZULU_YEAR_SET");
            // Each client event is mapped to the simulator event of the same name and placed in
            // its own group with bMaskable false.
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

            // FS2020 sends data every simulation frame and depends on the throttle in the data
            // handler; the others send one frame per second.
            if (_connectorType == SimConnectorEnum.FS2020)
            {
                _simConnect.RequestDataOnSimObject(REQUEST.DataStruct, DEFINITION.DataStruct, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_PERIOD.SIM_FRAME, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
            }
            else
            {
                _simConnect.RequestDataOnSimObject(REQUEST.DataStruct, DEFINITION.DataStruct, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_PERIOD.SECOND, SIMCONNECT_DATA_REQUEST_FLAG.DEFAULT, 0, 0, 0);
            }

            // The Crashed system event comes back to OnRecvEvent as EVENTS.CRASHED.
            _simConnect.SubscribeToSystemEvent(EVENTS.CRASHED, "Crashed");

            // Setting this ends the connection thread's retry loop. SimConnected fires only after
            // every registration above has gone through.
            _connected = true;

            SimConnected?.Invoke(this, new EventArgs());
        }

        private void _simConnect_OnRecvQuit(SimConnect sender, SIMCONNECT_RECV data)
        {
            // On quit: log, record the reason, tear down, notify, then start a fresh retry loop so
            // a restarted simulator is picked up.
            App.LogException(new Exception("_simConnect_OnRecvQuit " + data.dwID.ToString()), null, null);
            LastDisconnectReason = "SimQuit";
            Disconnect();
            SimDisonnected?.Invoke(this, new EventArgs());
            Connect();
        }

        /// <summary>
        /// Hooked into the main window. SimConnect posts WM_USER_SIMCONNECT there, and
        /// ReceiveMessage dispatches the pending replies to the handlers on this thread. Returning
        /// IntPtr.Zero without setting bHandled leaves every message to normal processing.
        /// </summary>
        private IntPtr WndProc(IntPtr hWnd, int iMsg, IntPtr hWParam, IntPtr hLParam, ref bool bHandled)
        {
            try
            {
                if (iMsg == WM_USER_SIMCONNECT)
                {
                    _simConnect?.ReceiveMessage();
                }
            }
            catch (Exception exc)
            {
                // Any failure while dispatching is treated as a lost session. It takes the same
                // teardown-and-reconnect path as a quit, with the exception type as the reason.
                App.LogException(exc, null, null);
                LastDisconnectReason = exc.GetType().Name;
                Disconnect();
                SimDisonnected?.Invoke(this, new EventArgs());
                Connect();
            }
            return IntPtr.Zero;
        }

        public void Disconnect()
        {
            // Aborting stops a retry loop that may still be sleeping. The field is cleared so
            // Connect can start again.
            if (_connectionThread != null)
            {
                _connectionThread.Abort();
                _connectionThread = null;
            }
            _connected = false;
            DisposeSimConnect();
        }

        /// <summary>
        /// Removes the window hook and the handlers before disposing. Failures during disposal are
        /// ignored, and the field is nulled in every case; that null is what IsConnected reports.
        /// </summary>
        private void DisposeSimConnect()
        {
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
            // True as soon as a SimConnect object exists, including the time before its open
            // message has arrived and set _connected.
            return _simConnect != null;
        }

        public bool IsUpToDate()
        {
            return true;
        }

        /// <summary>
        /// Compares each tracked value with the last one that produced an event. Gear, flaps,
        /// lights, parking brake and fuel pumps report their first value. The warnings do not, and
        /// they carry a cool-down measured on the simulator clock.
        /// </summary>
        private void ComputeEvents(FSDataStruct value)
        {
            TestValueAndFireEventIfNeeded("GearTotalPctExtended", value.GearTotalPctExtended, 0.1, FlightEventType.GearSet, true);
            TestValueAndFireEventIfNeeded("FlapsHandlePercent", value.FlapsHandlePercent, 0.1, FlightEventType.FlapsSet, true);
            TestValueAndFireEventIfNeeded("LightBeacon", value.LightBeacon, 0.1, FlightEventType.LightBeaconSet, true);
            TestValueAndFireEventIfNeeded("LightLanding", value.LightLanding, 0.1, FlightEventType.LightLandingSet, true);
            TestValueAndFireEventIfNeeded("LightNav", value.LightNav, 0.1, FlightEventType.LightNavSet, true);
            TestValueAndFireEventIfNeeded("LightStrobe", value.LightStrobe, 0.1, FlightEventType.LightStrobeSet, true);
            TestValueAndFireEventIfNeeded("LightTaxy", value.LightTaxy, 0.1, FlightEventType.LightTaxySet, true);
            // Below 150 ft radio height the stall value is not checked at all, so its stored value
            // stays as it was at the last check above that height.
            if (value.RadioHeight > 150)
            {
                // Ignore stall warnings close to ground
                TestValueAndFireEventIfNeeded("StallWarning", value.StallWarning, 0.1, FlightEventType.StallSet, false, TimeSpan.FromMinutes(5));
            }
            TestValueAndFireEventIfNeeded("OverspeedWarning", value.OverspeedWarning, 0.1, FlightEventType.OverspeedSet, false, TimeSpan.FromMinutes(3));
            TestValueAndFireEventIfNeeded("FlapSpeedExceeded", value.FlapSpeedExceeded, 0.1, FlightEventType.OverspeedFlapsSet, false, TimeSpan.FromMinutes(3));
            TestValueAndFireEventIfNeeded("GearSpeedExceeded", value.GearSpeedExceeded, 0.1, FlightEventType.OverspeedGearSet, false, TimeSpan.FromMinutes(3));
            TestValueAndFireEventIfNeeded("BrakeParkingPosition", value.BrakeParkingPosition, 0.1, FlightEventType.ParkingBreakSet, true);

            // True only when every pump among the first NumberOfEngines reads 1. All over an empty
            // sequence is true, so zero engines reports the pumps as on.
            var fuelPumpsAreOn = value.GeneralEngFuelPumpOnArray.Take(value.NumberOfEngines).All(p => p == 1);

            TestValueAndFireEventIfNeeded("GeneralEngFuelPumpOnArray", fuelPumpsAreOn ? 1 : 0, 0.1, FlightEventType.FuelPumpSet, true);

        }

        /// <summary>
        /// The first value for a name is stored, and fired only when fireDefaultValue is set. After
        /// that, an event needs a change above margin from the last fired value. It also needs no
        /// delay, more than delay of simulator time since the last event, or a new value of 0.
        /// Comparison is against the last fired value, so small steps add up: flaps 0.0, 0.05, 0.12
        /// fire at 0.12.
        /// </summary>
        private void TestValueAndFireEventIfNeeded(string name, double value, double margin, FlightEventType e, bool fireDefaultValue, TimeSpan delay = default(TimeSpan))
        {
            if (!_lastFiredValues.ContainsKey(name))
            {
                _lastFiredValues.Add(name, value);
                if (fireDefaultValue)
                {
                    SimEventFired?.Invoke(this, new FlightEventPoint { EventValue = value, Event = e });
                }
            }
            else
            {
                var lastValue = _lastFiredValues[name];
                // Without a stored time the start point is default(DateTime), so the first change
                // after the initial value passes any delay.
                var time = new DateTime();
                if (_lastFiredTimes.ContainsKey(name))
                {
                    time = _lastFiredTimes[name];
                }

                var difference = Math.Abs(value - lastValue);
                var now = _currentDateTime;
                var passedTime = now - time;

                // Example with a 5 minute delay: stall 1 at minute 10 fires, and 0 at minute 11
                // fires because 0 bypasses the delay. Then 1 at minute 13 is dropped (2 minutes
                // since the last event), and 1 at minute 17 fires. A dropped value leaves the
                // stored value and time unchanged.
                if (difference > margin)
                {
                    if (delay == default(TimeSpan) || passedTime > delay || value == 0)
                    {
                        _lastFiredValues[name] = value;
                        _lastFiredTimes[name] = _currentDateTime;
                        SimEventFired?.Invoke(this, new FlightEventPoint { EventValue = value, Event = e });
                    }
                }
            }
        }

        public SimAircraftAddon ReadAircraftAddon()
        {
            return _currentAircraftAddon;
        }

        public DateTime ReadUTCDate()
        {
            return _currentDateTime;
        }

        public bool Update()
        {
            return true;
        }

        public void WriteDateAndTime(DateTime utc)
        {
            // Sends year, day of year, hour and minute, in that order, as event data; seconds are
            // not set.
            _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.ZULU_YEAR_SET, (uint)utc.Year, NOTIF_GROUP.ZULU_YEAR_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
            _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.ZULU_DAY_SET, (uint)utc.DayOfYear, NOTIF_GROUP.ZULU_DAY_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
            _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.ZULU_HOURS_SET, (uint)utc.Hour, NOTIF_GROUP.ZULU_HOURS_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
            _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.ZULU_MINUTES_SET, (uint)utc.Minute, NOTIF_GROUP.ZULU_MINUTES_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
        }

        public void WriteFailure(SimFailure failure, bool active, double value = 0.0)
        {
            // One flag struct serves all six failures, because each failure definition holds a
            // single INT32. A failure type not listed in the switch writes nothing.
            var data = new FSSetPanelFailuresStruct { PartialPanelFailure = (active) ? 1 : 0 };

            switch (failure)
            {
                case SimFailure.PartialPanelAirspeed:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureAirspeed, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                    break;
                case SimFailure.PartialPanelAltimeter:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureAltimeter, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                    break;
                case SimFailure.PartialPanelAttitude:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureAttitude, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                    break;
                case SimFailure.PartialPanelCompass:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureCompass, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                    break;
                case SimFailure.PartialPanelHeading:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureHeading, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                    break;
                case SimFailure.PartialPanelVerticalVelocity:
                    _simConnect.SetDataOnSimObject(DEFINITION.SetPanelFailureVerticalVelocity, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                    break;
            }
        }

        public void WriteFlapsLevel(double flapsLevel)
        {
        }

        public void WriteFuel(List<SimFuelTank> fuelTanks)
        {
            var data = new FSSetFuelStruct();

            // For each entry, the checks walk the tanks with non-zero capacity in the same order
            // ComputeAircraftFuelTanks numbers them, counting up to the entry's SimOrder. Example:
            // with only left and right main tanks, SimOrder 0 is left main and 1 is right main.
            foreach (var f in fuelTanks)
            {
                int order = 0;
                // continue moves on to the next fuel tank entry, not to the next tank check.
                if (_lastDataStruct.FuelTankCenterCapacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankCenterLevel = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankCenter2Capacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankCenter2Level = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankCenter3Capacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankCenter3Level = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankExternal1Capacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankExternal1Level = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankExternal2Capacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankExternal2Level = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankLeftMainCapacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankLeftMainLevel = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankLeftAuxCapacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankLeftAuxLevel = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankLeftTipCapacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankLeftTipLevel = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankRightMainCapacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankRightMainLevel = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankRightAuxCapacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankRightAuxLevel = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }

                if (_lastDataStruct.FuelTankRightTipCapacity > 0)
                {
                    if (order == f.SimOrder)
                    {
                        data.FuelTankRightTipLevel = f.FuelPercent;
                        continue;
                    }
                    else
                        order++;
                }
            }
            // The whole struct is written at once. Any tank not matched by an entry gets the
            // initial value of the new FSSetFuelStruct, not its current level in the simulator.
            _simConnect.SetDataOnSimObject(DEFINITION.SetFuel, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
        }

        public void WriteMessage(string message, MessageTypeEnum type = MessageTypeEnum.Info, short seconds = 2)
        {
            try
            {
                // Colour follows the message type, and a type outside the four listed stays black.
                // Nothing is sent without a session, and errors while sending are ignored.
                SIMCONNECT_TEXT_TYPE simType = SIMCONNECT_TEXT_TYPE.PRINT_BLACK;
                switch (type)
                {
                    case MessageTypeEnum.Info:
                        simType = SIMCONNECT_TEXT_TYPE.PRINT_BLUE;
                        break;

                    case MessageTypeEnum.Success:
                        simType = SIMCONNECT_TEXT_TYPE.PRINT_GREEN;
                        break;

                    case MessageTypeEnum.Warning:
                        simType = SIMCONNECT_TEXT_TYPE.PRINT_YELLOW;
                        break;

                    case MessageTypeEnum.Error:
                        simType = SIMCONNECT_TEXT_TYPE.PRINT_RED;
                        break;
                }
                if (_simConnect != null)
                {
                    _simConnect.Text(simType, seconds, DEFINITION.Text, message);
                }
            }
            catch (Exception)
            { }

        }

        public void WritePayloads(List<SimPayload> payloads)
        {
            FSSetPayloadStruct data = new FSSetPayloadStruct();
            // Stations are filled by position after sorting by SimOrder: the lowest goes to
            // station 1, the next to station 2, and unused slots stay 0. The int cast truncates
            // weights, so 170.9 lbs becomes 170. More than 20 entries would run past the array.
            data.Payloads = new int[PAYLOADS_COUNT];
            var i = 0;
            foreach (var payload in payloads.OrderBy(p => p.SimOrder))
            {
                data.Payloads[i] = (int)payload.WeightLbs;
                i++;
            }

            _simConnect.SetDataOnSimObject(DEFINITION.SetPayload, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
        }

        public void WritePosition(Aircraft aircraft, SimAircraftStatus simAircraft)
        {
            // Runs in the background behind a wait message. Slew is switched on and given 300 ms
            // before the position is written. The altitude comes from the given status, or 0 when
            // there is none.
            Async.Run(
                () =>
                {
                    _simConnect.TransmitClientEvent(SimConnect.SIMCONNECT_OBJECT_ID_USER, EVENTS.SLEW_SET, 1, NOTIF_GROUP.SLEW_SET, SIMCONNECT_EVENT_FLAG.DEFAULT);
                    Thread.Sleep(300);

                    FSSetPositionStruct data = new FSSetPositionStruct();
                    data.PlaneLatitude = Convert.ToSingle(aircraft.Latitude);
                    data.PlaneLongitude = Convert.ToSingle(aircraft.Longitude);
                    // SetPosition registers heading in degrees, unlike the radians read in the
                    // data struct, so aircraft.Heading is expected in degrees.
                    data.PlaneHeadingDegreesTrue = Convert.ToSingle(aircraft.Heading);
                    if (simAircraft != null)
                    {
                        data.PlaneAltitude = Convert.ToSingle(simAircraft.Altitude);
                    }
                    else
                    {
                        data.PlaneAltitude = 0;
                    }

                    _simConnect.SetDataOnSimObject(DEFINITION.SetPosition, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
                },
                message: "Gathering data, please wait...");
        }

        public void WriteATCIdentifier(FSSetIdentifierStruct data)
        {
            _simConnect.SetDataOnSimObject(DEFINITION.SetIdentifier, SimConnect.SIMCONNECT_OBJECT_ID_USER, SIMCONNECT_DATA_SET_FLAG.DEFAULT, data);
        }

        public void WritePause(bool pause)
        {
        }

        public void ResetEvents()
        {
            // After clearing, the next frame treats every tracked value as new, so values with
            // fireDefaultValue set are reported again.
            _lastFiredValues.Clear();
            _lastFiredTimes.Clear();
        }

        /// <summary>
        /// Lists only tanks with non-zero capacity and numbers them 0, 1, 2… in a fixed order.
        /// WriteFuel walks the same order to turn a SimOrder back into a tank field, so the two
        /// must change together.
        /// </summary>
        private List<SimFuelTank> ComputeAircraftFuelTanks(FSDataStruct data)
        {
            var res = new List<SimFuelTank>();

            int order = 0;
            if (data.FuelTankCenterCapacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankCenterCapacity, FuelPercent = data.FuelTankCenterLevel, Name = "Center Tank", SimOrder = order++ });
            }
            if (data.FuelTankCenter2Capacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankCenter2Capacity, FuelPercent = data.FuelTankCenter2Level, Name = "Center Tank 2", SimOrder = order++ });
            }
            if (data.FuelTankCenter3Capacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankCenter3Capacity, FuelPercent = data.FuelTankCenter3Level, Name = "Center Tank 3", SimOrder = order++ });
            }
            if (data.FuelTankExternal1Capacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankExternal1Capacity, FuelPercent = data.FuelTankExternal1Level, Name = "External Tank", SimOrder = order++ });
            }
            if (data.FuelTankExternal2Capacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankExternal2Capacity, FuelPercent = data.FuelTankExternal2Level, Name = "External Tank 2", SimOrder = order++ });
            }
            if (data.FuelTankLeftMainCapacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankLeftMainCapacity, FuelPercent = data.FuelTankLeftMainLevel, Name = "Left Main Tank", SimOrder = order++ });
            }
            if (data.FuelTankLeftAuxCapacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankLeftAuxCapacity, FuelPercent = data.FuelTankLeftAuxLevel, Name = "Left Aux. Tank", SimOrder = order++ });
            }
            if (data.FuelTankLeftTipCapacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankLeftTipCapacity, FuelPercent = data.FuelTankLeftTipLevel, Name = "Left Tip Tank", SimOrder = order++ });
            }
            if (data.FuelTankRightMainCapacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankRightMainCapacity, FuelPercent = data.FuelTankRightMainLevel, Name = "Right Main Tank", SimOrder = order++ });
            }
            if (data.FuelTankRightAuxCapacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankRightAuxCapacity, FuelPercent = data.FuelTankRightAuxLevel, Name = "Right Aux Tank", SimOrder = order++ });
            }
            if (data.FuelTankRightTipCapacity > 0)
            {
                res.Add(new SimFuelTank { Capacity = data.FuelTankRightTipCapacity, FuelPercent = data.FuelTankRightTipLevel, Name = "Right Tip Tank", SimOrder = order++ });
            }

            return res;
        }


        /// <summary>
        /// Each AddToDataDefinition appends one field, and SimConnect fills the registered
        /// FSDataStruct in exactly this order. Adding, removing or moving a line here needs the
        /// same change in that struct, including fields this class never reads.
        /// </summary>
        private void SetupDataStruct()
        {
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "ATC MODEL", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "ATC TYPE", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "DESIGN SPEED VC", "knots", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "DESIGN SPEED VS0", "knots", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "DESIGN SPEED VS1", "knots", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "EMPTY WEIGHT", "pounds", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "ENGINE TYPE", null, SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "ESTIMATED FUEL FLOW", "pounds per hour", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK CENTER CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK CENTER2 CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK CENTER3 CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK LEFT MAIN CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK LEFT AUX CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK LEFT TIP CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK RIGHT MAIN CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK RIGHT AUX CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK RIGHT TIP CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK EXTERNAL1 CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK EXTERNAL2 CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TOTAL CAPACITY", "gallons", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "MAX GROSS WEIGHT", "pounds", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "NUMBER OF ENGINES", "number", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);

            for (int i = 0; i < PAYLOADS_COUNT; i++)
            {
                // Name and weight alternate per station, giving 40 entries for 20 stations.
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PAYLOAD STATION NAME:" + (i + 1).ToString(), null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PAYLOAD STATION WEIGHT:" + (i + 1).ToString(), "pounds", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "AIRSPEED TRUE", "knots", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "AIRSPEED INDICATED", "knots", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "INDICATED ALTITUDE", "feet", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PLANE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PLANE BANK DEGREES", "degrees", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "MAGNETIC COMPASS", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "G FORCE", "gforce", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "GROUND VELOCITY", "knots", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "CRASH FLAG", "enum", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PLANE LATITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PLANE LONGITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PLANE PITCH DEGREES", "degrees", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "SIM ON GROUND", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "RADIO HEIGHT", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "IS SLEW ACTIVE", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "VELOCITY WORLD Y", "feet per second", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "AMBIENT WIND DIRECTION", "degrees", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "AMBIENT WIND VELOCITY", "knots", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK CENTER LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK CENTER2 LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK CENTER3 LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK LEFT MAIN LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK LEFT AUX LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK LEFT TIP LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK RIGHT MAIN LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK RIGHT AUX LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK RIGHT TIP LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK EXTERNAL1 LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FUEL TANK EXTERNAL2 LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            // Per-engine blocks always read four slots; the data handler later uses only the first
            // NumberOfEngines.
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "RECIP ENG FUEL FLOW:" + i.ToString(), "pounds per hour", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "ABSOLUTE TIME", "seconds", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "TOTAL WEIGHT", "pounds", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "OVERSPEED WARNING", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PRESSURE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "STALL WARNING", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PAYLOAD STATION COUNT", "number", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PROP RPM:" + i.ToString(), "rpm", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "GENERAL ENG THROTTLE LEVER POSITION:" + i.ToString(), "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "TURB ENG MAX TORQUE PERCENT:" + i.ToString(), "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "GENERAL ENG OIL TEMPERATURE:" + i.ToString(), "celsius", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "GENERAL ENG OIL PRESSURE:" + i.ToString(), "psf", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "RECIP ENG CYLINDER HEAD TEMPERATURE:" + i.ToString(), "celsius", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "AMBIENT IN CLOUD", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "AMBIENT VISIBILITY", "meters", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "TIME OF DAY", "enum", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "SIMULATION RATE", "number", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "GEAR TOTAL PCT EXTENDED", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FLAPS HANDLE PERCENT", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "LIGHT BEACON", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "LIGHT TAXI", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "LIGHT NAV", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "LIGHT STROBE", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "LIGHT LANDING", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "GENERAL ENG FUEL PUMP ON:" + i.ToString(), "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "CABIN NO SMOKING ALERT SWITCH", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "CABIN SEATBELTS ALERT SWITCH", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "BRAKE PARKING POSITION", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "FLAP SPEED EXCEEDED", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "GEAR SPEED EXCEEDED", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PRESSURIZATION CABIN ALTITUDE", "feet", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "UNLIMITED FUEL", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "REALISM CRASH DETECTION", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            // Headings are read in radians and converted to degrees in the data handler.
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PLANE HEADING DEGREES TRUE", "radians", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PLANE HEADING DEGREES MAGNETIC", "radians", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "ATC SUGGESTED MIN RWY TAKEOFF", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "ATC SUGGESTED MIN RWY LANDING", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            for (int i = 1; i < (ENGINES_COUNT + 1); i++)
            {
                _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "GENERAL ENG COMBUSTION:" + i.ToString(), "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "TITLE", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.DataStruct, "PLANE TOUCHDOWN NORMAL VELOCITY", "feet per second", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.RegisterDataDefineStruct<FSDataStruct>(DEFINITION.DataStruct);
        }

        private void SetupGroundElevationStruct()
        {
            // Only the probe object's altitude is read, in its own definition, so the main struct
            // is left alone.
            _simConnect.AddToDataDefinition(DEFINITION.GroundElevationGet3DModelData, "PLANE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.RegisterDataDefineStruct<FSGroundElevationDataStruct>(DEFINITION.GroundElevationGet3DModelData);
        }

        private void SetupSetFuelStruct()
        {
            // Field order here must match FSSetFuelStruct, which WriteFuel fills tank by tank.
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK CENTER LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK CENTER2 LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK CENTER3 LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK LEFT MAIN LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK LEFT AUX LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK LEFT TIP LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK RIGHT MAIN LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK RIGHT AUX LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK RIGHT TIP LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK EXTERNAL1 LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetFuel, "FUEL TANK EXTERNAL2 LEVEL", "percent over 100", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);

            _simConnect.RegisterDataDefineStruct<FSSetFuelStruct>(DEFINITION.SetFuel);
        }

        private void SetupSetPayloadStruct()
        {
            for (int i = 0; i < PAYLOADS_COUNT; i++)
            {
                // Only weights are written, 20 in station order, matching the array WritePayloads
                // fills.
                _simConnect.AddToDataDefinition(DEFINITION.SetPayload, "PAYLOAD STATION WEIGHT:" + (i + 1).ToString(), "pounds", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            }

            _simConnect.RegisterDataDefineStruct<FSSetPayloadStruct>(DEFINITION.SetPayload);
        }

        private void SetupDisableSimStruct()
        {
            // Written with value 1 to an object created by Add3DModel when disableSim is set.
            _simConnect.AddToDataDefinition(DEFINITION.DisableSim, "SIM DISABLED", "bool", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.RegisterDataDefineStruct<FSDisableSimStruct>(DEFINITION.DisableSim);
        }

        private void SetupSetPositionStruct()
        {
            _simConnect.AddToDataDefinition(DEFINITION.SetPosition, "PLANE ALTITUDE", "feet", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetPosition, "PLANE LATITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetPosition, "PLANE LONGITUDE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetPosition, "PLANE HEADING DEGREES TRUE", "degrees", SIMCONNECT_DATATYPE.FLOAT64, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.RegisterDataDefineStruct<FSSetPositionStruct>(DEFINITION.SetPosition);
        }

        private void SetupSetPanelFailuresStruct()
        {
            _simConnect.AddToDataDefinition(DEFINITION.SetPanelFailureAirspeed, "PARTIAL PANEL AIRSPEED", "enum", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetPanelFailureAltimeter, "PARTIAL PANEL ALTIMETER", "enum", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetPanelFailureAttitude, "PARTIAL PANEL ATTITUDE", "enum", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetPanelFailureCompass, "PARTIAL PANEL COMPASS", "enum", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetPanelFailureHeading, "PARTIAL PANEL HEADING", "enum", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.AddToDataDefinition(DEFINITION.SetPanelFailureVerticalVelocity, "PARTIAL PANEL VERTICAL VELOCITY", "enum", SIMCONNECT_DATATYPE.INT32, 0.0f, SimConnect.SIMCONNECT_UNUSED);

            // Each failure has its own one-field definition, all bound to the same struct type so
            // WriteFailure can reuse one value.
            _simConnect.RegisterDataDefineStruct<FSSetPanelFailuresStruct>(DEFINITION.SetPanelFailureAirspeed);
            _simConnect.RegisterDataDefineStruct<FSSetPanelFailuresStruct>(DEFINITION.SetPanelFailureAltimeter);
            _simConnect.RegisterDataDefineStruct<FSSetPanelFailuresStruct>(DEFINITION.SetPanelFailureAttitude);
            _simConnect.RegisterDataDefineStruct<FSSetPanelFailuresStruct>(DEFINITION.SetPanelFailureCompass);
            _simConnect.RegisterDataDefineStruct<FSSetPanelFailuresStruct>(DEFINITION.SetPanelFailureHeading);
            _simConnect.RegisterDataDefineStruct<FSSetPanelFailuresStruct>(DEFINITION.SetPanelFailureVerticalVelocity);
        }

        private void SetupSetIdentifierStruct()
        {
            // Written by WriteATCIdentifier with a caller-built FSSetIdentifierStruct.
            _simConnect.AddToDataDefinition(DEFINITION.SetIdentifier, "ATC ID", null, SIMCONNECT_DATATYPE.STRING256, 0.0f, SimConnect.SIMCONNECT_UNUSED);
            _simConnect.RegisterDataDefineStruct<FSSetIdentifierStruct>(DEFINITION.SetIdentifier);
        }


        /// <summary>
        /// Calls are serialised by _semAdd3DModel because _modelId and _mreAdd3DModel are shared
        /// fields. The caller waits up to 2 s for the assigned id, plus a fixed 300 ms. It returns
        /// 0 when SimConnect is missing, no id arrives in time or an exception occurs.
        /// </summary>
        public uint Add3DModel(string name, double lat, double lng, double alt, bool onGround, bool disableSim, double heading = 0.0)
        {
            bool isReleaseNecessary = false;
            try
            {
                if ((_simConnect == null) || (_semAdd3DModel == null))
                {
                    App.LogException(new Exception($"Add3Model null {_simConnect} || {_semAdd3DModel}"), null, null);
                    return 0;
                }

                // The slot is held from here until every exit. isReleaseNecessary records whether
                // this call still owns it, so the catch releases it at most once.
                _semAdd3DModel.WaitOne();
                isReleaseNecessary = true;

                SIMCONNECT_DATA_INITPOSITION position = new SIMCONNECT_DATA_INITPOSITION();
                position.Latitude = lat;
                position.Longitude = lng;
                position.OnGround = (uint)((onGround) ? 1 : 0);
                position.Altitude = alt;
                position.Heading = heading;
                // The event is created before the request, so the reply sets the event this call
                // waits on. The reply is dispatched on the window thread. A call made from that
                // same thread would block the dispatch and end in the 2 s timeout.
                _mreAdd3DModel = new ManualResetEvent(false);
                _simConnect.AICreateSimulatedObject(name, position, REQUEST.Add3DModel);

                if (!_mreAdd3DModel.WaitOne(2000))
                {
                    _semAdd3DModel.Release();
                    isReleaseNecessary = false;
                    return 0;
                }

                if (disableSim)
                {
                    // SimDisabled is written to the new object using the id just received.
                    _simConnect.SetDataOnSimObject(DEFINITION.DisableSim, _modelId, SIMCONNECT_DATA_SET_FLAG.DEFAULT, new FSDisableSimStruct() { SimDisabled = 1 });
                }

                // The fixed 300 ms pause happens while the slot is still held, so back-to-back
                // calls are at least that far apart.
                Thread.Sleep(300);
                _semAdd3DModel.Release();
                isReleaseNecessary = false;
                Trace.TraceInformation($"model id: {_modelId}");
                return _modelId;
            }
            catch (Exception exc)
            {
                App.LogException(exc, $"P3DConnector Add3DModel {name}", null);

                if (isReleaseNecessary)
                {
                    _semAdd3DModel.Release();
                }
            }
            return 0;
        }

        public void Remove3DModel(uint id)
        {
            // Removes the simulator object with the given id, such as one returned by Add3DModel;
            // no reply is awaited.
            _simConnect.AIRemoveObject(id, REQUEST.Remove3DModel);
        }

        /// <summary>
        /// Passes the path straight to SimConnect. This method and the two below throw when there
        /// is no session.
        /// </summary>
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

        /// <summary>
        /// Places a ground-clamped object at the point and reads back its altitude in feet,
        /// returning -1 when no reply comes within 2 s. _semGroundElevation serialises the calls.
        /// Like Add3DModel, it must not run on the window thread that dispatches the replies.
        /// </summary>
        public double GetGroundElevation(double lat, double lng)
        {
            _semGroundElevation.WaitOne();
            _groundElevation = -1;
            string model = null;
            // The probe model name depends on the connector; any other connector value leaves it
            // null.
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
            try
            {
                // If the request throws, the slot is released before rethrowing so later calls are
                // not blocked.
                _simConnect.AICreateSimulatedObject(model, new SIMCONNECT_DATA_INITPOSITION() { Latitude = lat, Longitude = lng, OnGround = 1, Altitude = 0 }, REQUEST.GroundElevationAdd3DModel);
            }
            catch
            {
                _semGroundElevation.Release();
                throw;
            }

            _mreGroundElevation = new ManualResetEvent(false);
            _mreGroundElevation.WaitOne(2000);

            // The extra 500 ms is spent holding the slot, so consecutive probes are spaced out.
            Thread.Sleep(500);
            _semGroundElevation.Release();
            return _groundElevation;
        }

        /// <summary>
        /// Only FS2020 is probed: a boat model is spawned at 0,0, and the outcome arrives as an
        /// assigned id (true) or exception code 22 (false). On timeout the previously stored result
        /// is returned, which starts as false. Other simulators always report true.
        /// </summary>
        public bool CheckCommunityPackagesInstalled()
        { 
            if (_connectorType == SimConnectorEnum.FS2020)
            {
                _simConnect.AICreateSimulatedObject(P3DConnector.MODEL_SEA_INCIDENT_BOAT(), new SIMCONNECT_DATA_INITPOSITION() { Latitude = 0, Longitude = 0, OnGround = 0, Altitude = 0 }, REQUEST.Test3DModel);

                _mreTest3DModel = new ManualResetEvent(false);
                _mreTest3DModel.WaitOne(2000);
                return _communityPackagesInstalled;
            }

            return true;
        }
    }

}
