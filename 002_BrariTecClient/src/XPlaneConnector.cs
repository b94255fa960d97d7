/*
 * Connects the client to an X-Plane plugin in three ways: it installs the plugin binary and a
 * version marker, it reads aircraft state from the plugin over TCP, and it sends commands back
 * through files. A background thread started by Connect accepts one TCP client at a time and reads
 * fixed-size binary frames. Each frame becomes a live-data struct and an aircraft-type struct,
 * which are range-checked. On the UI dispatcher each frame then becomes a SimAircraftAddon, a
 * SimAircraftStatus raised through AircraftUpdated, and change-driven SimEventFired events.
 * Commands such as position, date, fuel, payload, pause and on-screen text are written as
 * marshalled structs or plain text into files in the plugin folder. Disconnect stops the thread's
 * loops by clearing the listen flag and closing the sockets.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Shared state below is written by the background receive thread and by code it runs
    /// synchronously on the UI dispatcher; CloseTCP resets the frame structs and addon whenever a
    /// connection ends.
    /// </summary>
    public class XPlaneConnector : ISimConnector
    {
        public event EventHandler<SimAircraftStatus> AircraftUpdated;
        public event EventHandler AircraftCrashed;
        public event EventHandler SimConnected;
        public event EventHandler SimDisonnected;
        public event EventHandler<FlightEventPoint> SimEventFired;
        /// <summary>
        /// Used when server_port.txt is missing or its text does not parse as an integer; Connect
        /// also writes it into that file on a local setup when the file is absent.
        /// </summary>
        public const int DEFAULT_SERVER_PORT = 43230;
        public const string DEFAULT_SERVER_IP = "127.0.0.1";
        /// <summary>
        /// Compared verbatim with the whole content of version.oair by IsUpToDate, and written
        /// there by Update after a successful copy.
        /// </summary>
        public const string VERSION = "460feb30-924f-42c7-a2a9-7b7af0e89b7f";
        public string LastDisconnectReason { get; private set; }
        private string _xplaneDirPath;
        private string _versionFilePath;
        private string _serverPortFilePath;
        private string _serverIPFilePath;
        /// <summary>
        /// The write_*.oair files receive raw bytes from StructToBytes, while the draw_text_*.txt
        /// files receive plain text, one file per MessageTypeEnum value.
        /// </summary>
        private string _writePositionFilePath;
        private string _writeDateFilePath;
        private string _writePayloadFilePath;
        private string _writeFuelFilePath;
        private string _writePauseFilePath;
        private string _writeTextInfoFilePath;
        private string _writeTextSuccessFilePath;
        private string _writeTextWarningFilePath;
        private string _writeTextErrorFilePath;
        /// <summary>
        /// Per event name, the value last reported through SimEventFired; the presence of a key
        /// means the first sample for that name has already been handled.
        /// </summary>
        private Dictionary<string, double> _lastFiredValues = new Dictionary<string, double>();
        /// <summary>
        /// Set only when a change fires after the first sample, so a name missing here is compared
        /// against DateTime's default value, and any positive delay then counts as elapsed.
        /// </summary>
        private Dictionary<string, DateTime> _lastFiredTimes = new Dictionary<string, DateTime>();
        private SimAircraftStatus _currentAircraftStatus;
        /// <summary>
        /// Latch so that AircraftCrashed fires once per crash and can fire again only after
        /// HasCrashed has left 1.
        /// </summary>
        private bool _isCrashed;
        private SimAircraftAddon _currentAircraftAddon;
        /// <summary>
        /// Latest frame as unmarshalled, possibly with lat/long patched from the previous frame;
        /// reset to default values by CloseTCP.
        /// </summary>
        private XPlaneLiveAircraftStruct _currentAircraftLiveStruct;
        private XPlaneAircraftTypeStruct _currentAircraftTypeStruct;
        private TcpListener _tcpListener;
        private TcpClient _client;
        private bool _listenTcp;
        /// <summary>
        /// Previous frame's on-ground flag and vertical speed, kept so FireUpdateEvent can detect
        /// the air-to-ground transition.
        /// </summary>
        private bool _lastIsOnGround;
        private double _lastVerticalSpeed;
        private double _verticalSpeedAtTouchdown;
        /// <summary>
        /// Time of the last fully processed frame, or of the last accept; an exception in the
        /// receive loop disconnects only when this is more than 10 seconds old.
        /// </summary>
        private DateTime _lastValidFrame;
        private ThreadCatch _acceptThread;
        /// <summary>
        /// Last zulu time returned by ReadUTCDate, used to settle which day applies when the
        /// local/UTC offset is exactly 12 hours.
        /// </summary>
        private DateTime? _lastUtcDate;
        /// <summary>
        /// When set, the receive loop clears the on-screen message once this UTC time has passed;
        /// WriteMessage sets or clears it.
        /// </summary>
        private DateTime? _removeCurrentMessageDate;

        /// <summary>
        /// Only builds paths under Resources\plugins\BrariTec.XPlanePlugin\64 beneath the given
        /// directory; nothing is created or checked here.
        /// </summary>
        public XPlaneConnector(string xplaneDirPath)
        {
            _xplaneDirPath = xplaneDirPath;
            _serverPortFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\server_port.txt");
            _serverIPFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\server_ip.txt");
            _versionFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\version.oair");
            _writePositionFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\write_position.oair");
            _writeDateFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\write_date.oair");
            _writePayloadFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\write_payload.oair");
            _writeFuelFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\write_fuel.oair");
            _writePauseFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\write_pause.oair");
            _writeTextInfoFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\draw_text_info.txt");
            _writeTextSuccessFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\draw_text_success.txt");
            _writeTextWarningFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\draw_text_warning.txt");
            _writeTextErrorFilePath = Path.Combine(_xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64\draw_text_error.txt");
        }

        /// <summary>
        /// With a remote X-Plane computer the plugin is not managed locally, so the answer is
        /// always true. Otherwise the version file must exist and match VERSION exactly, so extra
        /// whitespace or a trailing newline counts as out of date.
        /// </summary>
        public bool IsUpToDate()
        {
            if (LocalConf.Current.XPlaneRemoteComputer)
                return true;
            bool isUpToDate = false;
            if (File.Exists(_versionFilePath))
            {
                isUpToDate = File.ReadAllText(_versionFilePath) == VERSION;
            }
            return isUpToDate;
        }

        /// <summary>
        /// Each check below shows a message box and returns false on failure. The plugin is copied
        /// into the directory from LocalConf, while the version marker goes to the path built from
        /// the constructor's directory.
        /// </summary>
        public bool Update()
        {
            if (LocalConf.Current.XPlaneRemoteComputer)
            {
                MessageBox.Show("You need to manually install XPlane plugin in the remote computer running XPlane.");
                return false;
            }

            var xplaneDirPath = LocalConf.Current.XPlaneSimConnectorDirPath;
            if (String.IsNullOrWhiteSpace(xplaneDirPath))
            {
                MessageBox.Show("You must configure the X-Plane Directory in the Settings.");
                return false;
            }
            if (!Directory.Exists(xplaneDirPath))
            {
                MessageBox.Show($"Folder {xplaneDirPath} does not exist. Set X-Plane directory from the Global Settings.");
                return false;
            }

            //
            // Check if the folder is valid
            //
            if (!Directory.EnumerateFiles(xplaneDirPath).Select(f => Path.GetFileName(f)).Any(f => f.Equals("X-Plane.exe", StringComparison.OrdinalIgnoreCase)))
            {
                MessageBox.Show("X-Plane.exe not found in this directory.");
                return false;
            }

            // Resolved against the process's current working directory, not necessarily the
            // executable's folder.
            FileInfo srcFile = new FileInfo(Path.Combine(".", "Content", "win.xpl"));
            FileInfo dstFile = new FileInfo(Path.Combine(xplaneDirPath, @"Resources\plugins\BrariTec.XPlanePlugin\64", "win.xpl"));

            try
            {
                // Creates the nested 64 folder when it is missing; it is a no-op when the folder
                // already exists.
                Directory.CreateDirectory(Path.GetDirectoryName(dstFile.FullName));

                // Overwrites any existing plugin file; a copy that fails, for example because
                // X-Plane holds the file open, lands in the catch below.
                File.Copy(srcFile.FullName, dstFile.FullName, true);

                MessageBox.Show("BrariTec X-Plane Plugin successfully installed.");

                // Written only after the copy succeeds, so IsUpToDate turns true only after a real
                // install.
                File.WriteAllText(_versionFilePath, VERSION);
                return true;
            }
            catch (Exception)
            {
                MessageBox.Show("We couldn't install the plugin into X-Plane directory.\r\nExit X-Plane if it’s running.");
                return false;
            }
        }

        /// <summary>
        /// On a local setup, missing port and IP files are first seeded with the defaults, and
        /// failing to write them returns false before any thread starts. The method returns false
        /// on every path; a successful connection shows up later as SimConnected raised from the
        /// background thread.
        /// </summary>
        public bool Connect()
        {
            // Set before the thread starts so that both of its loops run; Disconnect clears it to
            // end them.
            _listenTcp = true;
            if (!LocalConf.Current.XPlaneRemoteComputer)
            {
                try
                {
                    if (!File.Exists(_serverPortFilePath))
                        File.WriteAllText(_serverPortFilePath, DEFAULT_SERVER_PORT.ToString());
                    if (!File.Exists(_serverIPFilePath))
                        File.WriteAllText(_serverIPFilePath, DEFAULT_SERVER_IP);
                }
                catch (Exception) { return false; }
            }


            // A thread from an earlier Connect is aborted and dropped, and any error from Abort is
            // ignored; the new thread calls CloseTCP before each listen.
            if (_acceptThread != null)
            {
                try
                {
                    _acceptThread.Abort();
                    _acceptThread = null;
                }
                catch (Exception) { }
            }

            _acceptThread = new ThreadCatch(() =>
            {
                // The port is read once per thread start. int.TryParse tolerates surrounding
                // whitespace, so "43231\r\n" gives 43231, while "abc" or a missing file keeps
                // 43230.
                int port = DEFAULT_SERVER_PORT;
                if (File.Exists(_serverPortFilePath))
                {
                    string portText = File.ReadAllText(_serverPortFilePath);
                    if (int.TryParse(portText, out int i))
                    {
                        port = i;
                    }
                }
                // With a remote X-Plane computer the listener binds to all interfaces so the
                // plugin can reach it over the network.
                IPAddress listenAddress = IPAddress.Any;
                if (!LocalConf.Current.XPlaneRemoteComputer)
                {
                    // The plugin runs on this computer: listen on the loopback interface unless it is configured to reach another local address
                    listenAddress = IPAddress.Loopback;
                    if (File.Exists(_serverIPFilePath)
                        && IPAddress.TryParse(File.ReadAllText(_serverIPFilePath).Trim(), out IPAddress configuredIP)
                        && !IPAddress.IsLoopback(configuredIP))
                    {
                        listenAddress = IPAddress.Any;
                    }
                }
                // Each pass tears down the previous listener and client, listens again and serves
                // one client until it is dropped, then loops back to accept the next one.
                while (_listenTcp)
                {
                    try
                    {
                        IPEndPoint endPoint = new IPEndPoint(listenAddress, port);
                        CloseTCP();
                        _tcpListener = new TcpListener(endPoint);
                        _tcpListener.Start();
                        // Blocks until a client connects. Disconnect stops the listener, which
                        // makes this throw; because _listenTcp is then false, the catch skips the
                        // sleep and the loop ends.
                        _client = _tcpListener.AcceptTcpClient();
                        // Keep-alive lets the OS detect a dead peer on a connection that would
                        // otherwise stay idle.
                        _client.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
                    }
                    catch (Exception)
                    {
                        // When Accept fails, _client is null and the receive loop is skipped, so
                        // the outer loop waits before it retries. SimConnected does not fire on that path.
                        _client = null;
                        if (_listenTcp)
                            Thread.Sleep(3000);
                    }
                    if (_client != null)
                        SimConnected?.Invoke(this, new EventArgs());
                    // Resetting this here makes the 10-second error grace period count from the
                    // new connection, not from an older frame.
                    _lastValidFrame = DateTime.UtcNow;


                    // Receiving frames from the plugin
                    while (_listenTcp && _client != null)
                    {
                        try
                        {
                            byte[] buff = new byte[4096];
                            // The timeout is in microseconds, so 5,000,000 means up to 5 seconds;
                            // Poll returns true when data is readable or the peer has closed.
                            // Because message expiry is checked once per iteration, an expired
                            // message can stay up to about 5 seconds longer on an idle link.
                            bool hasResponse = _client.Client.Poll(5000000, SelectMode.SelectRead);
                            if (_removeCurrentMessageDate.HasValue && _removeCurrentMessageDate.Value < DateTime.UtcNow)
                            {
                                // Writing an empty text with seconds -1 also clears
                                // _removeCurrentMessageDate, so the clearing happens once; only
                                // the info file is emptied.
                                WriteMessage("", MessageTypeEnum.Info, -1);
                            }
                            if (hasResponse)
                            {
                                // A readable socket with no bytes available means the peer closed
                                // the connection. Closing here nulls _client, which ends the inner
                                // loop so the outer loop listens again.
                                if (_client.Client.Available > 0)
                                {
                                    // Exactly one frame is read, across as many Receive calls as
                                    // needed: the live struct followed directly by the type
                                    // struct. Bytes of a following frame stay in the socket.
                                    byte[] frameBuff = new byte[Marshal.SizeOf(typeof(XPlaneLiveAircraftStruct))];
                                    byte[] typeBuff = new byte[Marshal.SizeOf(typeof(XPlaneAircraftTypeStruct))];
                                    int frameSize = frameBuff.Length + typeBuff.Length;
                                    int received = 0;
                                    while (received < frameSize)
                                    {
                                        // Each Receive fills buff from offset received onward and
                                        // asks only for the bytes still missing. A zero-byte read
                                        // means the peer closed in the middle of a frame, which is
                                        // reported as an IOException.
                                        int read = _client.Client.Receive(buff, received, frameSize - received, SocketFlags.None);
                                        if (read == 0)
                                            throw new IOException("Connection closed during frame");
                                        received += read;
                                    }
                                    // The first bytes of the frame are the live struct and the
                                    // remaining bytes are the type struct, in the order the sizes
                                    // above were summed.
                                    Array.Copy(buff, frameBuff, frameBuff.Length);
                                    Array.Copy(buff, frameBuff.Length, typeBuff, 0, typeBuff.Length);

                                    // The previous live struct is kept so its position can replace
                                    // a 0/0 reading in the new frame.
                                    XPlaneLiveAircraftStruct prev = _currentAircraftLiveStruct;
                                    _currentAircraftLiveStruct = BytesToStruct<XPlaneLiveAircraftStruct>(frameBuff);
                                    _currentAircraftTypeStruct = BytesToStruct<XPlaneAircraftTypeStruct>(typeBuff);
                                    // Throws on incoherent values, which skips the dispatcher work
                                    // and the _lastValidFrame update; if bad frames continue for
                                    // more than 10 seconds, the catch disconnects.
                                    EnsureXPlaneVars();

                                    // X-Plane wrongly send 0/0 value occasionally
                                    if (Api.Formulae.ComputeDistance(_currentAircraftLiveStruct.Latitude, _currentAircraftLiveStruct.Longitude, 0.0, 0.0) < 3)
                                    {
                                        _currentAircraftLiveStruct.Latitude = prev.Latitude;
                                        _currentAircraftLiveStruct.Longitude = prev.Longitude;
                                    }
                                    // Invoke is synchronous, so the receive thread waits while
                                    // these run on the UI thread. The order matters:
                                    // FireUpdateEvent reads fields of the addon built first, and
                                    // ComputeEvents returns early while no addon exists.
                                    Application.Current.Dispatcher.Invoke(() =>
                                    {
                                        ComputeAircraftAddon();
                                        FireUpdateEvent();
                                        ComputeEvents(_currentAircraftLiveStruct);
                                    });

                                    _lastValidFrame = DateTime.UtcNow;
                                }
                                else
                                {
                                    CloseTCP();
                                    SimDisonnected?.Invoke(this, new EventArgs());
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            // Logs the current structs as JSON along with the exception so that a
                            // bad frame can be inspected.
                            var stateInfo = JsonConvert.SerializeObject(_currentAircraftLiveStruct) + "********" + JsonConvert.SerializeObject(_currentAircraftTypeStruct);
                            App.LogException(ex, "TAG_XPlaneConnector1", stateInfo);
                            // Within 10 seconds of the last good frame the loop sleeps 3 seconds
                            // and keeps the same connection; past that, it drops the client and
                            // raises SimDisonnected.
                            if (DateTime.UtcNow - _lastValidFrame > TimeSpan.FromSeconds(10))
                            {
                                CloseTCP();
                                SimDisonnected?.Invoke(this, new EventArgs());
                            }
                            else Thread.Sleep(3000);
                        }

                    }
                }
            });
            _acceptThread.Start();
            return false;
        }

        /// <summary>
        /// Rejects a frame by throwing. Total tank fuel must lie between 0.00001 and 1e9, so a
        /// frame with all tanks at 0 is rejected. Latitude and longitude may be exactly 0 but not a
        /// non-zero magnitude below 0.00001, such as 0.000005, nor above 999. Validation must equal
        /// 1234567890.
        /// </summary>
        private void EnsureXPlaneVars()
        {
            var fuel = _currentAircraftLiveStruct.FuelTanksWeightsInKg.Sum(t => t);
            if (fuel < 0.000_01 || fuel > 1_000_000_000)
                throw new Exception($"Incoherent fuel: {fuel}");

            var latitude = Math.Abs(_currentAircraftLiveStruct.Latitude);
            if ((0 < latitude && latitude < 0.000_01) || latitude > 999)
                throw new Exception($"Incoherent latitude: {_currentAircraftLiveStruct.Latitude}");

            var longitude = Math.Abs(_currentAircraftLiveStruct.Longitude);
            if ((0 < longitude && longitude < 0.000_01) || longitude > 999)
                throw new Exception($"Incoherent longitude: {_currentAircraftLiveStruct.Longitude}");

            if (_currentAircraftLiveStruct.Validation != 1234567890)
                throw new Exception($"Incoherent validation var: {_currentAircraftLiveStruct.Validation}");

        }

        /// <summary>
        /// Returns null until the first frame has been processed; afterwards it returns the status
        /// built by the latest FireUpdateEvent.
        /// </summary>
        public SimAircraftStatus GetLastAircraftStatus()
        {
            return _currentAircraftStatus;
        }

        public SimPauseState GetSimPauseState()
        {
            return SimPauseState.Unknown;
        }

        /// <summary>
        /// The flag is cleared before closing so that the thread exits instead of retrying;
        /// stopping the listener also releases a blocked AcceptTcpClient.
        /// </summary>
        public void Disconnect()
        {
            _listenTcp = false;
            CloseTCP();
        }

        /// <summary>
        /// Called both from the receive thread and from Disconnect. Besides closing the sockets, it
        /// resets the frame structs and the addon, so no data from a previous connection carries
        /// over.
        /// </summary>
        private void CloseTCP()
        {
            _currentAircraftLiveStruct = new XPlaneLiveAircraftStruct();
            _currentAircraftAddon = null;
            _currentAircraftTypeStruct = new XPlaneAircraftTypeStruct();
            if (_client != null)
            {
                _client.Close();
                _client = null;
            }
            if (_tcpListener != null)
            {
                _tcpListener.Stop();
                _tcpListener = null;
            }
        }

        /// <summary>
        /// True from a successful accept until CloseTCP runs.
        /// </summary>
        public bool IsConnected()
        {
            return _client != null;
        }

        public SimAircraftAddon ReadAircraftAddon()
        {
            return _currentAircraftAddon;
        }

        /// <summary>
        /// On the first call, the estimate is seeded from the tracked flight's TimeOffset, when a
        /// flight exists. The offset is local minus zulu seconds, rounded and folded into the range
        /// -12 to 12 hours. Local time is the real current year's 1 January plus DateLocalDays and
        /// DateLocalSeconds, and zulu is local minus the offset. For example, local 36000 s and
        /// zulu 7200 s give offset 8, so 31 days and 36000 s yield 1 February 10:00 local and 02:00
        /// zulu. Local 3600 and zulu 82800 give -22, folded to +2.
        /// </summary>
        public DateTime ReadUTCDate()
        {
            if (!_lastUtcDate.HasValue)
            {
                var flight = VMFlightTracking2.Instance.GetFlight();
                if (flight != null)
                    _lastUtcDate = DateTime.UtcNow.AddHours(flight.TimeOffset);
            }

            int localDays = _currentAircraftLiveStruct.DateLocalDays;
            float localSeconds = _currentAircraftLiveStruct.DateLocalSeconds;
            float zuluSeconds = _currentAircraftLiveStruct.DateUTCSeconds;
            double offsetInHours = (Math.Round(localSeconds) - Math.Round(zuluSeconds)) / 3600d;

            if (offsetInHours < -12) offsetInHours += 24;
            else if (offsetInHours > 12) offsetInHours -= 24;

            DateTime localTime = new DateTime(DateTime.UtcNow.Year, 1, 1);
            localTime = localTime.AddDays(localDays).AddSeconds(localSeconds);
            DateTime zuluTime = localTime.AddHours(-offsetInHours);

            if (_lastUtcDate != null)
            {
                // if X-Plane UTC time is close o the border, we need to check if we should add or remove one day
                // and before that, check if we have some historic to confirm
                if (offsetInHours == 12 || offsetInHours == -12)
                {
                    var delta = _lastUtcDate.Value - zuluTime;
                    if (delta > TimeSpan.FromHours(23.3))
                    {
                        zuluTime = zuluTime.AddHours(24);
                    }
                    else if (delta < TimeSpan.FromHours(-23.3))
                    {
                        zuluTime = zuluTime.AddHours(-24);
                    }
                }
            }
            // Stored on every call, so later calls compare against the most recent answer.
            _lastUtcDate = zuluTime;

            return zuluTime;
        }

        #region FireEvents

        /// <summary>
        /// Returns until an addon exists because the fuel-pump test needs its engine count. Each
        /// tracked value goes through TestValueAndFireEventIfNeeded under a fixed name, with a
        /// margin of 0.1 that suits 0/1 flags.
        /// </summary>
        private void ComputeEvents(XPlaneLiveAircraftStruct value)
        {
            if (_currentAircraftAddon == null)
                return;

            // Gear
            TestValueAndFireEventIfNeeded("GearHandleDown", value.GearHandleDown, 0.1, FlightEventType.GearSet, true);
            // Flaps
            TestValueAndFireEventIfNeeded("FlapHandleDeployRatio", value.FlapHandleDeployRatio, 0.1, FlightEventType.FlapsSet, true);
            // Lights
            TestValueAndFireEventIfNeeded("beacon_lights_on", value.beacon_lights_on, 0.1, FlightEventType.LightBeaconSet, true);
            TestValueAndFireEventIfNeeded("landing_lights_on", value.landing_lights_on, 0.1, FlightEventType.LightLandingSet, true);
            TestValueAndFireEventIfNeeded("nav_lights_on", value.nav_lights_on, 0.1, FlightEventType.LightNavSet, true);
            TestValueAndFireEventIfNeeded("strobe_lights_on", value.strobe_lights_on, 0.1, FlightEventType.LightStrobeSet, true);
            TestValueAndFireEventIfNeeded("taxi_light_on", value.taxi_light_on, 0.1, FlightEventType.LightTaxySet, true);

            // Stall
            if (value.RadioAltitude > 150)
                TestValueAndFireEventIfNeeded("stallwarning", value.stallwarning, 0.1, FlightEventType.StallSet, false, TimeSpan.FromMinutes(5));

            // Overspeed
            var overspeed = value.IndicatedAirSpeedKts > this._currentAircraftTypeStruct.DesignSpeedVne ? 1 : 0;
            TestValueAndFireEventIfNeeded("warn_overspeed", overspeed, 0.1, FlightEventType.OverspeedSet, false);

            // Flaps speed
            int overspeedFlaps = 0;
            if (value.FlapHandleDeployRatio > 0 && value.IndicatedAirSpeedKts > _currentAircraftTypeStruct.DesignSpeedVfe)
                overspeedFlaps = 1;
            TestValueAndFireEventIfNeeded("WarnOverspeedFlaps", overspeedFlaps, 0.1, FlightEventType.OverspeedFlapsSet, false);

            // Fuel Pump
            var fuelpump = value.fuel_pump_on.Take(_currentAircraftAddon.NumberOfEngines).All(p => p == 1) ? 1 : 0;
            TestValueAndFireEventIfNeeded("fuel_pump_on", fuelpump, 0.1, FlightEventType.FuelPumpSet, true);
        }

        /// <summary>
        /// The first sample for a name is only stored, and it fires when fireDefaultValue is true.
        /// Later samples fire when they differ from the stored value by more than margin and either
        /// more sim time than delay has passed since the last fire or the new value is 0. A
        /// suppressed change leaves the stored value alone, so it fires on the first frame after
        /// the delay. For stall: 0 to 1 fires, 1 to 0 fires at once, and 0 to 1 within 5 minutes
        /// waits.
        /// </summary>
        private void TestValueAndFireEventIfNeeded(string name, double value, double margin, FlightEventType e, bool fireDefaultValue, TimeSpan delay = default(TimeSpan))
        {
            if (!_lastFiredValues.ContainsKey(name))
            {
                _lastFiredValues.Add(name, value);
                if (fireDefaultValue)
                {
                    SimEventFired?.Invoke(this, new FlightEventPoint() { Event = e, EventValue = value });
                }
            }

            else
            {
                var lastValue = _lastFiredValues[name];
                var lastTime = default(DateTime);
                if (_lastFiredTimes.ContainsKey(name))
                {
                    lastTime = _lastFiredTimes[name];
                }
                // Elapsed time is measured in simulator zulu time, not wall-clock time; this call
                // also updates _lastUtcDate.
                var currentTime = ReadUTCDate();

                // The comparison is against the last fired value, not the previous frame, so a
                // slow drift from 0.5 through 0.55 to 0.65 fires once, at 0.65.
                var delta = Math.Abs(value - lastValue);
                var fromLastEvent = currentTime - lastTime;
                if (delta > margin)
                {
                    // Fire again only after the delay, except when the value goes back to zero
                    if (fromLastEvent > delay || value == 0)
                    {
                        _lastFiredValues[name] = value;
                        _lastFiredTimes[name] = currentTime;
                        SimEventFired?.Invoke(this, new FlightEventPoint() { Event = e, EventValue = value });
                    }
                }
            }

        }
        #endregion

        #region WriteData
        /// <summary>
        /// The offset is computed from the latest frame as in ReadUTCDate but without rounding. For
        /// example, UTC 23:00 on day-of-year 60 with offset +2 gives local 01:00 on day 61, so
        /// DateDays is 60 and DateZuluSeconds is 82800.
        /// </summary>
        public void WriteDateAndTime(DateTime utc)
        {
            XPlaneWriteDateStruct date = new XPlaneWriteDateStruct();
            float localSeconds = _currentAircraftLiveStruct.DateLocalSeconds;
            float zuluSeconds = _currentAircraftLiveStruct.DateUTCSeconds;
            float offsetInHours = (localSeconds - zuluSeconds) / 3600f;

            if (offsetInHours < -12) offsetInHours += 24;
            else if (offsetInHours > 12) offsetInHours -= 24;

            DateTime localTime = utc.AddHours(offsetInHours);
            DateTime day0 = new DateTime(utc.Year, utc.Month, utc.Day);
            var secondsInDay = (utc - day0).TotalSeconds;

            date.DateDays = localTime.DayOfYear - 1;
            date.DateZuluSeconds = Convert.ToSingle(secondsInDay);

            var buff = StructToBytes(date);
            File.WriteAllBytes(_writeDateFilePath, buff);
        }

        public void WriteFailure(SimFailure failure, bool active, double value = 0)
        {
        }

        public void WriteFlapsLevel(double flapsLevel)
        {

        }

        /// <summary>
        /// Fills nine slots indexed by SimOrder; tanks outside 0 to 8 are skipped and unlisted
        /// slots stay 0. Each tank is converted as percent times capacity in gallons, then to
        /// pounds by the addon's fuel type, then to kilograms. For example, 0.5 of a 40-gallon tank
        /// is 20 gallons. It reads _currentAircraftAddon, so a frame must already have been
        /// received.
        /// </summary>
        public void WriteFuel(List<SimFuelTank> fuelTanks)
        {
            XPlaneWriteFuelStruct fuel = new XPlaneWriteFuelStruct();
            fuel.FuelTanksWeightsInKg = new float[9];
            var lbsToKg = 0.453592909435639740;
            foreach (var t in fuelTanks)
            {
                if (t.SimOrder >= 0 && t.SimOrder < fuel.FuelTanksWeightsInKg.Length)
                {
                    var capacity = t.Capacity;
                    var fuelGallons = t.FuelPercent * capacity;
                    var fuelKg = (SharedFormulae.FuelGallonsToLbs(_currentAircraftAddon.FuelType, fuelGallons) * lbsToKg);
                    fuel.FuelTanksWeightsInKg[t.SimOrder] = Convert.ToSingle(fuelKg);
                }
            }

            var buff = StructToBytes(fuel);
            File.WriteAllBytes(_writeFuelFilePath, buff);
        }

        /// <summary>
        /// A positive seconds value sets an expiry that the receive loop enforces, and zero or less
        /// means the text stays. A single expiry covers all message types, but expiry clears only
        /// the info file. File write errors are swallowed.
        /// </summary>
        public void WriteMessage(string message, MessageTypeEnum type = MessageTypeEnum.Info, short seconds = 2)
        {
            if (seconds > 0)
                _removeCurrentMessageDate = DateTime.UtcNow.AddSeconds(seconds);
            else
                _removeCurrentMessageDate = null;
            try
            {
                switch (type)
                {
                    case MessageTypeEnum.Info: File.WriteAllText(_writeTextInfoFilePath, message); break;
                    case MessageTypeEnum.Success: File.WriteAllText(_writeTextSuccessFilePath, message); break;
                    case MessageTypeEnum.Warning: File.WriteAllText(_writeTextWarningFilePath, message); break;
                    case MessageTypeEnum.Error: File.WriteAllText(_writeTextErrorFilePath, message); break;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Only the first payload's weight is sent, converted from pounds to kilograms; an empty
        /// list makes First throw.
        /// </summary>
        public void WritePayloads(List<SimPayload> payloads)
        {
            var lbsToKgs = 0.453592909435639740;
            XPlaneWritePayloadStruct payload = new XPlaneWritePayloadStruct();
            payload.WeightInKg = Convert.ToSingle(payloads.First().WeightLbs * lbsToKgs);
            var buff = StructToBytes(payload);
            File.WriteAllBytes(_writePayloadFilePath, buff);
        }

        /// <summary>
        /// Values are narrowed to float for the struct; without a simAircraft the altitude stays 0.
        /// </summary>
        public void WritePosition(BrariTec.Api.Aircraft aircraft, SimAircraftStatus simAircraft)
        {
            XPlaneWritePositionStruct position = new XPlaneWritePositionStruct();
            position.Latitude = Convert.ToSingle(aircraft.Latitude);
            position.Longitude = Convert.ToSingle(aircraft.Longitude);
            position.Heading = Convert.ToSingle(aircraft.Heading);
            if (simAircraft != null)
            {
                position.Altitude = Convert.ToSingle(simAircraft.Altitude);
            }
            var buff = StructToBytes(position);
            File.WriteAllBytes(_writePositionFilePath, buff);
        }

        public void WriteATCIdentifier(FSSetIdentifierStruct data)
        {
        }

        /// <summary>
        /// Write failures are logged and not rethrown, so callers never see them.
        /// </summary>
        public void WritePause(bool pause)
        {
            try
            {
                XPlaneWritePauseStruct p = new XPlaneWritePauseStruct();
                p.Pause = pause;
                var buff = StructToBytes(p);
                File.WriteAllBytes(_writePauseFilePath, buff);
            }
            catch (Exception ex)
            {
                App.LogException(ex, "Xplane WritePause", null);
            }
        }

        /// <summary>
        /// Afterwards each event name counts as new again, so fireDefaultValue events report their
        /// current values on the next frame. _lastFiredTimes is kept, so delays measured from
        /// earlier fires still apply.
        /// </summary>
        public void ResetEvents()
        {
            _lastUtcDate = null;
            _lastFiredValues.Clear();
        }
        #endregion

        #region private methods
        /// <summary>
        /// Rebuilds the addon from the type struct on every frame while connected. Debug1 collects
        /// path breadcrumbs and Debug2 marks the last completed stage, and both go into the log if
        /// anything throws. On failure the previous addon stays in place, or none if there was
        /// none.
        /// </summary>
        private void ComputeAircraftAddon()
        {
            SimAircraftAddon addon = null;
            if (IsConnected())
            {
                var Debug1 = "";
                var Debug2 = "1";
                try
                {
                    var type = _currentAircraftTypeStruct;
                    addon = new SimAircraftAddon();
                    try
                    {
                        Debug1 = JsonConvert.SerializeObject(type.OutPath) + " ||||1 " + Path.DirectorySeparatorChar;
                    }
                    catch (Exception ex)
                    {
                        Debug1 = "crash ! " + ex.Message;
                    }

                    // OutPath is a NUL-terminated char array. If it contains no NUL, IndexOf
                    // returns -1, the String constructor throws, and the failure is logged.
                    var path = new String(type.OutPath, 0, Array.IndexOf(type.OutPath, '\0'));
                    try
                    {
                        Debug1 = Debug1 + " ||||2 " + path;
                    }
                    catch (Exception ex)
                    {
                        Debug1 = Debug1 + " crash ! 2" + ex.Message;
                    }

                    var fileName = Path.GetFileName(path);
                    try
                    {
                        Debug1 = Debug1 + " ||||3 " + fileName;
                    }
                    catch (Exception ex)
                    {
                        Debug1 = Debug1 + " crash ! 3" + ex.Message;
                    }

                    // The title is the name of the folder that holds the file; for example,
                    // A\B\plane.acf gives file name "plane.acf" and title "B".
                    var title = Path.GetFileName(Path.GetDirectoryName(path).TrimEnd(Path.DirectorySeparatorChar));

                    addon.AircraftAirFile = fileName;
                    addon.AircraftType = fileName;
                    addon.AircraftName = title;
                    Debug2 = "3";
                    addon.SimulatorVersion = 111;

                    // When VC is missing but Vne is known, both speeds are derived from Vne; for
                    // example, Vne 200 gives VC 150 and VS0 120.
                    if (type.DesignSpeedVC <= 0 && type.DesignSpeedVne > 0)
                    {
                        addon.DesignSpeedVC = type.DesignSpeedVne * 0.75;
                        addon.DesignSpeedVS0 = type.DesignSpeedVne * 0.6;
                    }
                    else
                    {
                        addon.DesignSpeedVC = type.DesignSpeedVC;
                        addon.DesignSpeedVS0 = type.DesignSpeedVS0;
                    }
                    Debug2 = "4";

                    // Maps type-struct codes to addon codes: 0, 1 and any unlisted code give 0; 2,
                    // 8, 9 and 10 give 5; 4 to 7 give 1; 3 throws, so no addon is built for that
                    // code.
                    if (type.EngineType == 0 || type.EngineType == 1)
                        addon.EngineType = 0;
                    else if (type.EngineType == 2 || type.EngineType == 8 || type.EngineType == 9 || type.EngineType == 10)
                        addon.EngineType = 5;
                    else if (type.EngineType == 3)
                        throw new Exception("Electric aircraft are not supported yet");
                    else if (type.EngineType == 4 || type.EngineType == 5 || type.EngineType == 6 || type.EngineType == 7)
                        addon.EngineType = 1;
                    else
                        addon.EngineType = 0;

                    Debug2 = "5";
                    addon.NumberOfEngines = type.NumberOfEngines;
                    var kgToLbs = 2.20462;
                    // Kilograms are converted to pounds and truncated to int; for example, 1000 kg
                    // becomes 2204.
                    addon.MaximumGrossWeight = (int)(type.MaximumGrossWeightInKg * kgToLbs);
                    addon.EmptyWeight = (int)(type.EmptyWeightInKg * kgToLbs);

                    addon.FuelTanks = new List<SimFuelTank>();
                    // Piston engines get gasoline and every other engine code gets kerosene; later
                    // fuel conversions in WriteFuel and FireUpdateEvent use this type.
                    int fuelType = addon.EngineType == (int)EngineType.Piston ? (int)FuelType.Gasoline : (int)FuelType.Kerosene;
                    addon.FuelType = fuelType;
                    Debug2 = "6";
                    // Tanks with zero capacity are skipped, yet the names keep index i + 1, so
                    // numbering can have gaps. FuelPercent is a fraction, for example 50 kg in a
                    // 200 kg tank gives 0.25, and the live weights are indexed by the same i.
                    for (int i = 0; i < type.FuelTanks.Length; i++)
                    {
                        XPlaneFuelTankStruct f = type.FuelTanks[i];
                        var fl = _currentAircraftLiveStruct.FuelTanksWeightsInKg[i];
                        if (f.CapacityInKg > 0) // USe strictly 0 because X-Plane doesn't send negative values when capacity is not defined
                        {
                            addon.FuelTanks.Add(new SimFuelTank()
                            {
                                Name = "Fuel Tank #" + (i + 1),
                                Capacity = SharedFormulae.FuelLbsToGallons(fuelType, (f.CapacityInKg * kgToLbs)),
                                SimOrder = f.SimOrder,
                                FuelPercent = fl / f.CapacityInKg
                            });
                        }
                    }
                    addon.FuelTotalCapacity = addon.FuelTanks.Sum(t => t.Capacity);
                    Debug2 = "7";
                    addon.Payloads = new List<SimPayload>();
                    addon.Payloads.Add(new SimPayload()
                    {
                        Name = "Payload",
                        SimOrder = 0,
                        WeightLbs = _currentAircraftLiveStruct.PayloadWeightInKg * kgToLbs
                    });

                    // This counts the full capacity of every tank, including tanks skipped above,
                    // not the fuel currently on board.
                    var fuelWeight = type.FuelTanks.Sum(t => t.CapacityInKg) * kgToLbs;
                    Debug2 = "8";
                    try
                    {
                        // Seats are the weight left after empty weight and full fuel, divided by
                        // 225, rounded by Convert.ToInt32 and capped at 400. For example, (2400 -
                        // 1500 - 300) / 225 = 2.67 gives 3. Results Convert.ToInt32 cannot
                        // represent fall back to 1.
                        addon.Seats = Math.Min(400, Convert.ToInt32(((double)addon.MaximumGrossWeight - (double)addon.EmptyWeight - (double)fuelWeight) / 225));
                    }
                    catch (Exception)
                    {
                        addon.Seats = 1;
                    }
                    Debug2 = "9";
                    _currentAircraftAddon = addon;
                }
                catch (Exception ex)
                {
                    App.LogException(new Exception(Debug1 + " ***---*** " + Debug2 + " ***---*** " + ex.Message + " " + ex.StackTrace, ex), "TAG_XPlaneConnector2");
                }
            }
        }

        /// <summary>
        /// Converts the latest frame into a SimAircraftStatus and raises AircraftUpdated. It uses
        /// _currentAircraftAddon for fuel type, empty weight and names, which is why the dispatcher
        /// builds the addon first. The four fuel-flow reads need at least four engine slots.
        /// </summary>
        private void FireUpdateEvent()
        {
            XPlaneLiveAircraftStruct t = _currentAircraftLiveStruct;

            double kgToLbs = 2.20462;
            // Converts kg per second to pounds per hour; for example, 0.01 kg/s becomes 0.01 ×
            // 2.20462 × 3600, about 79.4.
            double Fuel1 = t.EnginesFFInKgPSec[0] * kgToLbs * 3600;
            double Fuel2 = t.EnginesFFInKgPSec[1] * kgToLbs * 3600;
            double Fuel3 = t.EnginesFFInKgPSec[2] * kgToLbs * 3600;
            double Fuel4 = t.EnginesFFInKgPSec[3] * kgToLbs * 3600;
            double FuelTotal = t.FuelTanksWeightsInKg.Sum(w => w * kgToLbs);
            double FuelTotalGallon = SharedFormulae.FuelLbsToGallons(_currentAircraftAddon.FuelType, FuelTotal);
            double meterPerSecToKnots = 1.94384;
            double meterToFoot = 3.28084;
            double LoadedWeight = (t.PayloadWeightInKg * kgToLbs) + (FuelTotal) + _currentAircraftAddon.EmptyWeight;
            // Only the first NumberOfEngines entries count, and any non-zero value among them
            // means that state is active.
            var engineBurning = t.EngineIsBurningFuel.Take(_currentAircraftTypeStruct.NumberOfEngines).Any(r => r != 0);
            var engineRunning = t.EngineIsRunning.Take(_currentAircraftTypeStruct.NumberOfEngines).Any(r => r != 0);

            bool EnginesAreOff = !engineBurning && !engineRunning;
            #region Compute Touchdown

            // This gives the vertical speed of the aircraft when it touches the ground.
            // So we need to catch the last value when aircraft wasn't on ground to have at least one negative value
            if (!_lastIsOnGround && t.PlaneOnGround == 1)
            {
                _verticalSpeedAtTouchdown = _lastVerticalSpeed;
            }

            #endregion

            // Ground and true speed go from m/s to knots (100 m/s gives 194.4) and elevation and
            // radio altitude from meters to feet. Bank has its sign inverted, vertical speed is
            // passed in m/s unchanged, and FSZuluTime calls ReadUTCDate, which updates its state.
            _currentAircraftStatus = new SimAircraftStatus()
            {

                AirpeedKnots = t.IndicatedAirSpeedKts,
                AltimeterAltitude = (int)t.AltimeterAltitude,
                Altitude = t.Elevation * meterToFoot,
                Bank = -(int)t.Bank,
                Compass = t.HeadingMagnetic,

                Eng1FF = Fuel1,
                Eng2FF = Fuel2,
                Eng3FF = Fuel3,
                Eng4FF = Fuel4,
                EnginesAreOff = EnginesAreOff,

                FuelTotalGallons = FuelTotalGallon,

                GForce = t.GForce,
                GroundSpeed = t.GroundSpeedMpS * meterPerSecToKnots,
                Latitude = t.Latitude,
                Longitude = t.Longitude,
                LoadedWeight = LoadedWeight,
                Pitch = (int)t.Pitch,
                PlaneOnGround = t.PlaneOnGround == 1,
                PressureAltitude = t.AltimeterAltitude,

                RadioAltitude = t.RadioAltitude * meterToFoot,
                TotalVelocity = t.TrueAirSpeedMpS * meterPerSecToKnots,

                TrueAirspeed = t.TrueAirSpeedMpS * meterPerSecToKnots,
                VerticalSpeed = t.VerticalSpeedMetersPerSecond,

                AircraftAIRFile = _currentAircraftAddon.AircraftAirFile,
                AircraftName = _currentAircraftAddon.AircraftName,
                AircraftType = _currentAircraftAddon.AircraftType,

                InCloud = false,
                VisibilityInMeters = (int)t.visibility_reported_m,

                FlapsLevel = t.FlapHandleDeployRatio,
                OverspeedWarning = t.IndicatedAirSpeedKts > _currentAircraftTypeStruct.DesignSpeedVne,
                StallWarning = t.stallwarning == 1,
                UnlimitedFuel = false,
                RealismCrashDetection = true,
                Slew = false,
                FSZuluTime = ReadUTCDate(),
                HeadingTrue = t.HeadingTrue,
                HeadingMagnetic = t.HeadingMagnetic,
                VerticalSpeedAtTouchdown = _verticalSpeedAtTouchdown,

                LightBeaconOn = t.beacon_lights_on != 0,
                LightLandingOn = t.landing_lights_on != 0,
                LightNavOn = t.nav_lights_on != 0,
                LightStrobeOn = t.strobe_lights_on != 0,
                LightTaxiOn = t.taxi_light_on != 0,

                WindDirection = (int)t.wind_heading_deg_mag,
                WindSpeedKT = (int)t.wind_speed_kts,

                LandingGearIsDown = t.GearHandleDown != 0

            };
            AircraftUpdated?.Invoke(this, _currentAircraftStatus);
            // Updated after raising the event, so the next frame's touchdown check compares
            // against this frame.
            _lastVerticalSpeed = t.VerticalSpeedMetersPerSecond;
            _lastIsOnGround = t.PlaneOnGround == 1;

            // Fires once when HasCrashed becomes 1; the latch resets only on a frame where it is
            // not 1.
            if (t.HasCrashed == 1 && !_isCrashed)
            {
                _isCrashed = true;
                AircraftCrashed?.Invoke(this, new EventArgs());
            }
            else if (t.HasCrashed != 1) _isCrashed = false;
        }

        /// <summary>
        /// Pins the array so its address stays fixed while the marshaller copies it into T; the
        /// array must hold at least Marshal.SizeOf(T) bytes.
        /// </summary>
        T BytesToStruct<T>(byte[] bytes)
        {
            var handle = GCHandle.Alloc(bytes, GCHandleType.Pinned);
            var toRet = (T)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(T));
            handle.Free();
            return toRet;
        }

        /// <summary>
        /// Marshals the struct into temporary unmanaged memory of its native size, copies those
        /// bytes into a managed array, and frees the memory in finally even when marshalling
        /// throws.
        /// </summary>
        byte[] StructToBytes(object t)
        {
            int size = Marshal.SizeOf(t);
            byte[] rawdatas = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.StructureToPtr(t, buffer, true);
                Marshal.Copy(buffer, rawdatas, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return rawdatas;
        }
        #endregion

        public string GetDisplayName()
        {
            return "X-Plane";
        }

        /// <summary>
        /// No model is created; the returned id is always 0.
        /// </summary>
        public uint Add3DModel(string name, double lat, double lng, double alt, bool onGround, bool disableSim, double heading = 0)
        {
            return 0;
        }

        public void Remove3DModel(uint id)
        {

        }

        public void FlightLoad(string path)
        {
            
        }
        public void FlightSave(string path, string title, string desc)
        {
            
        }
        public void FlightPlanLoad(string path)
        {
            
        }

        /// <summary>
        /// Returns -1 for every input; no elevation is looked up.
        /// </summary>
        public double GetGroundElevation(double lat, double lng)
        {
            return -1;
        }

        /// <summary>
        /// Always reports the packages as installed.
        /// </summary>
        public bool CheckCommunityPackagesInstalled()
        {
            return true;
        }
    }

}
