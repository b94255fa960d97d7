/*
 * Runs a WebSocket server on localhost that pushes flight tracking data as JSON to connected
 * clients, and defines the message classes it serializes. Listen accepts TCP connections on a pool
 * thread and wraps each one in a WebSocketSession. A session joins the shared Clients list only
 * after its handshake and leaves it when it disconnects. Each Send method wraps its payload in a
 * WebSocketObject tagged with a WebSocketObjectType and broadcasts it to a snapshot of Clients.
 * Aircraft position and status instruction updates are throttled to one per second. A newly
 * connected client gets the current tracking state after a two-second delay.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls.Map;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Automation.Peers;
using System.IO;

namespace BrariTec.Client
{
    public class WebSocketServer
    {
        /// <summary>
        /// Created on first access to Instance and reused for every later access.
        /// </summary>
        private static WebSocketServer _instance;
        public static WebSocketServer Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new WebSocketServer();
                }

                return _instance;
            }
        }

        /// <summary>
        /// Holds sessions whose handshake has completed. Adds, removes and copies lock on the list
        /// itself.
        /// </summary>
        public readonly List<WebSocketSession> Clients = new List<WebSocketSession>();
        private bool _listening = false;
        /// <summary>
        /// The listener owned by the current accept loop. Close and a new Listen replace it, and
        /// the loop exits as soon as it no longer matches its own listener.
        /// </summary>
        private volatile System.Net.Sockets.TcpListener _server = null;
        /// <summary>
        /// UTC time of the last aircraft position actually sent; it stays null until the first
        /// send, so the first position always goes out.
        /// </summary>
        private DateTime? _lastSendAircraftPosition = null;
        private DateTime? _lastSendFlightStatusInstructions = null;

        public event EventHandler<WebSocketSession> ClientConnected;
        public event EventHandler<WebSocketSession> ClientDisconnected;

        /// <summary>
        /// Clears the flag and the field before stopping the listener. The blocked AcceptTcpClient
        /// call then fails, the loop sees it is no longer current, and it exits without counting a
        /// retry.
        /// </summary>
        public void Close()
        {
            _listening = false;
            var server = _server;
            _server = null;
            server?.Stop();
        }

        public void Listen(int port)
        {
            // The server refuses to start while the debug option is on, and Send also stays silent
            // in that mode.
            if (LocalConf.Current.EnableDebugOption)
            {
                throw new Exception("WebSocket deactivated, enable debug option");
            }

            if (_listening)
            {
                throw new Exception("Already listening!");
            }

            _listening = true;

            var server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Parse("127.0.0.1"), port);
            server.Start();
            _server = server;

            // The accept loop runs on a pool thread and captures this call's listener. After Close
            // and a new Listen, the old loop stops while a fresh one serves the new listener.
            ThreadPool.QueueUserWorkItem(_ =>
            {
                int retryCount = 0;
                int maxRetry = 3;

                while (_listening && _server == server)
                {
                    try
                    {
                        var session = new WebSocketSession(server.AcceptTcpClient());
                        // A session is added to Clients only once its handshake completes.
                        // InitAfterConnected then sends the tracking state.
                        session.HandshakeCompleted += (__, ___) =>
                        {
                            lock (Clients)
                            {
                                Clients.Add(session);
                            }
                            InitAfterConnected();
                        };
                        // On disconnect the session is removed, ClientDisconnected is raised, and
                        // then the session is disposed, in that order.
                        session.Disconnected += (__, ___) =>
                        {
                            lock (Clients)
                            {
                                Clients.Remove(session);
                            }

                            ClientDisconnected?.Invoke(this, session);
                            session.Dispose();
                        };
                        // ClientConnected fires before the handshake starts, so the session is not
                        // yet in Clients and receives no broadcasts at that point.
                        ClientConnected?.Invoke(this, session);
                        session.Start();

                        // A successful accept resets the error count, so only three failures in a
                        // row end the loop.
                        retryCount = 0;
                    }
                    catch (Exception ex)
                    {
                        // An exception caused by Close or by a newer Listen ends the loop quietly
                        // instead of counting as an error.
                        if (!_listening || _server != server)
                        {
                            break;
                        }

                        retryCount++;

                        App.LogException(ex, "WEBSOCKET-ACCEPT-LOOP " + retryCount + "/" + maxRetry);

                        // The third consecutive failure ends the loop, for example after counts 1,
                        // 2 and 3. Between failures the loop waits 100 ms.
                        if (retryCount >= maxRetry)
                        {
                            App.LogException(ex, "WEBSOCKET-ACCEPT-LOOP-ABORTED");
                            break;
                        }

                        Thread.Sleep(100);
                    }
                }

                // Whatever ends the loop, the listener is stopped and, unless Close already ran,
                // the flag is cleared, so Listen can be called again.
                if (_server == server)
                {
                    _listening = false;
                }
                try
                {
                    server.Stop();
                }
                catch
                {
                }
            });
        }

        /// <summary>
        /// Sends nothing unless all three airports are given. Errors while building the airport
        /// data are logged rather than thrown.
        /// </summary>
        public void SendSetFlightPlan(Airport departure, Airport destination, Airport alternate)
        {
            if (departure == null || destination == null || alternate == null)
            {
                return;
            }

            try
            {
                Send(WebSocketObjectType.SetFlightPlan, new WebSocketSetFlightPlan()
                {
                    DepartureAirport = new WebSocketAirportData(departure),
                    DestinationAirport = new WebSocketAirportData(destination),
                    AlternateAirport = new WebSocketAirportData(alternate)
                });
            }
            catch (Exception ex)
            {
                App.LogException(ex);
            }
        }

        public void SendAddFlightEvent(WebSocketAddFlightEvent ev)
        {
            // Wraps a single event in a one-item list, so clients always receive the
            // AddFlightEvents form with an Events array.
            Send(WebSocketObjectType.AddFlightEvents, new WebSocketAddFlightEvents()
            {
                Events = new List<WebSocketAddFlightEvent>() { ev }
            });
        }

        public void SendAddFlightEvents(WebSocketAddFlightEvents evs)
        {
            Send(WebSocketObjectType.AddFlightEvents, evs);
        }

        public void SendSetEllipse(WebSocketEllipse el)
        {
            // Single ellipses also travel as a one-item SetEllipses message.
            SendSetEllipses(new WebSocketEllipses()
            {
                Ellipses = new List<WebSocketEllipse>() { el }
            });
        }

        public void SendSetEllipses(WebSocketEllipses obj)
        {
            Send(WebSocketObjectType.SetEllipses, obj);
        }

        public void SendFlightTrackingStatus(WebSocketFlightTrackingStatus obj)
        {
            Send(WebSocketObjectType.FlightTrackingStatus, obj);
        }

        /// <summary>
        /// Fills HTML_PANEL_PAYLOAD_TEMPLATE.html from the Content folder with cargo, passenger and
        /// crew tables and their weights, then sends the HTML with the total weight. Any failure,
        /// such as a missing template file or a null list, is logged and nothing is sent.
        /// </summary>
        public void SendSetPayload(double totalweight, List<CargoVM> cargos, List<CharterVM> charters, List<PeopleVM> crew)
        {
            try
            {
                string templateContent = System.IO.File.ReadAllText(Path.Combine(".", "Content", "HTML_PANEL_PAYLOAD_TEMPLATE.html"));

                var totalPax = charters.Sum(c => c.NbPassengers);
                // Counts 190 weight units per passenger before conversion. For example, charters
                // of 3 and 4 passengers give 7 PAX and 1330.
                var totalPaxWeight = WeightConverter.Convert(charters.Sum(c => c.NbPassengers * 190.0));
                // Text cells are HTML-encoded, and the degree sign is stripped from the distance
                // and heading text before encoding.
                var cargoRows = cargos.Select(c => $@"<tr>
        <td>{System.Net.WebUtility.HtmlEncode(c.DepartureICAO)}</td>
        <td>{System.Net.WebUtility.HtmlEncode(c.DestinationICAO)}</td>
        <td>{System.Net.WebUtility.HtmlEncode(c.DistanceHeadingDisplay.Replace("°", ""))}</td>
        <td>{System.Net.WebUtility.HtmlEncode(c.Description)}</td>
        <td>{WeightConverter.Convert(c.Weight)}</td>
    </tr>");
                var joinedCargoRows = string.Join("", cargoRows);
                var charterRows = charters.Select(c => $@"<tr>
        <td>{System.Net.WebUtility.HtmlEncode(c.DepartureICAO)}</td>
        <td>{System.Net.WebUtility.HtmlEncode(c.DestinationICAO)}</td>
        <td>{System.Net.WebUtility.HtmlEncode(c.DistanceHeadingDisplay.Replace("°", ""))}</td>
        <td>{System.Net.WebUtility.HtmlEncode(c.Description)}</td>
        <td>{c.NbPassengers} PAX</td>
    </tr>");
                var joinedCharterRows = string.Join("", charterRows);
                // Each crew row shows the person's avatar and an icon from images/crew named after
                // the person's category.
                var crewRows = crew.Select(c => $@"<tr>
        <td><img src='{System.Net.WebUtility.HtmlEncode(c.WSPeople.AvatarUrl)}' /></td>
        <td><img src='images/crew/{System.Net.WebUtility.HtmlEncode(c.WSPeople.People.Category.ToString())}.png' /></td>
        <td>{System.Net.WebUtility.HtmlEncode(c.WSPeople.People.Pseudo)}</td>
    </tr>");
                var joinedCrewRows = string.Join("", crewRows);

                // Replace substitutes every occurrence of each bracketed placeholder; a
                // placeholder absent from the template just inserts nothing.
                string payloadContent = templateContent
                    .Replace("[CARGO_WEIGHT]", WeightConverter.Convert(cargos.Sum(c => c.Weight)))
                    .Replace("[CARGOS_TABLE]", joinedCargoRows)
                    .Replace("[PAX_WEIGHT]", $"{totalPaxWeight} ({totalPax} PAX)")
                    .Replace("[PAX_TABLE]", joinedCharterRows)
                    .Replace("[CREW_TABLE]", joinedCrewRows)
                    ;

                WebSocketSetPayload data = new WebSocketSetPayload()
                {
                    Content = payloadContent,
                    TotalWeightDisplay = WeightConverter.Convert(totalweight)
                };

                Send(WebSocketObjectType.SetPayload, data);
            }
            catch (Exception ex)
            {
                App.LogException(ex);
            }
        }

        public void SendAircraftPosition(WebSocketAircraftPosition obj)
        {
            // Drops calls that arrive within one second of the last sent position. For example,
            // after a send at 10.0 s, a call at 10.6 s is skipped and one at 11.0 s goes out.
            if (_lastSendAircraftPosition != null && DateTime.UtcNow - TimeSpan.FromSeconds(1) < (DateTime)_lastSendAircraftPosition)
            {
                return;
            }

            Send(WebSocketObjectType.AircraftPosition, obj);
            // The timestamp updates only after Send returns, so skipped calls never push the next
            // allowed send further back.
            _lastSendAircraftPosition = DateTime.UtcNow;
        }

        public void SendFlightStatusInstructions(SimAircraftStatus e)
        {
            if (_lastSendFlightStatusInstructions != null && DateTime.UtcNow - TimeSpan.FromSeconds(1) < (DateTime)_lastSendFlightStatusInstructions)
            {
                // Display data only every seconds
                return;
            }

            // Nothing is built until a tracking view model and its tracker exist. The throttle
            // timestamp then stays unchanged, so the next call tries again.
            var currentTracker = VMFlightTracking2.Instance;
            if (currentTracker == null)
            {
                return;
            }

            var tracker = currentTracker.Tracker;
            if (tracker == null)
            {
                return;
            }

            // Placeholder {8} prints nothing when there is no compass or destination data, because
            // the null-conditional chain yields null and string.Format renders null as empty.
            var wsData = new WebSocketSetInstruction();

            wsData.Id = "flight_status";
            // The HTML is built here; the FOB is converted from pounds to the chosen unit, which
            // placeholder {2} names.
            wsData.Instruction = string.Format("Fuel On Board: <strong>{0:N0}</strong> gal, <strong>{1:N0}</strong> {2}\r\n<br/>" +
                "AGL: <strong>{3:N0}</strong> ft, GForce: <strong>{4:N2}</strong>\r\n<br/>" +
                "Sim rate: <strong>{5:N2}</strong>\r\n<br/>" +
                "Flight State: {6}\r\n<br/>" +
                "Session duration: {7}\r\n<br/>" +
                "{8}",
                    e.FuelTotalGallons,
                    WeightConverterNoUnit.Convert(tracker.FOBInLbs),
                    WeightConverterOnlyUnit.Convert(),
                    e.RadioAltitude,
                    e.GForce,
                    e.SimulationRate,
                    tracker.FlightStatus,
                    tracker.SessionDuration,
                    currentTracker.CompassAirportData?.DestinationAirportData?.DisplayInfoText
                );

            SendSetInstruction(wsData);
            _lastSendFlightStatusInstructions = DateTime.UtcNow;
        }

        public void SendSetMarkers(WebSocketSetMarkers obj)
        {
            Send(WebSocketObjectType.SetMarkers, obj);
        }

        public void SendSetInstruction(WebSocketSetInstruction obj)
        {
            Send(WebSocketObjectType.SetInstruction, obj);
        }

        public void SendUpdateMarker(WebSocketMarker obj)
        {
            Send(WebSocketObjectType.UpdateMarker, obj);
        }

        public void SendSetRunways(IEnumerable<object> mapLinesAndPinPoints)
        {
            // Splits the mixed sequence by type; items that are neither MapLine nor MapPinPoint
            // are ignored.
            var mapLines = mapLinesAndPinPoints.Where(p => p is MapLine).Select(p => p as MapLine).ToList();
            var pinPoints = mapLinesAndPinPoints.Where(p => p is MapPinPoint).Select(p => p as MapPinPoint).ToList();

            // Runway lines always go out in red. Each pin point becomes a 32x24 label marker
            // anchored at its centre, with id RUNWAY_ plus its text, so two pins with the same
            // text share an id.
            var obj = new WebSocketSetRunways()
            {
                Lines = mapLines.Select(l => new WebSocketLine()
                {
                    Latitude1 = l.Point1.Latitude,
                    Longitude1 = l.Point1.Longitude,
                    Latitude2 = l.Point2.Latitude,
                    Longitude2 = l.Point2.Longitude,
                    Color = "#ff0000"
                }).ToList(),

                PinPoints = pinPoints.Select(p => new WebSocketMarker()
                {
                    Latitude = MapLayer.GetLocation(p).Latitude,
                    Longitude = MapLayer.GetLocation(p).Longitude,
                    Label = p.Text,
                    Id = "RUNWAY_" + p.Text,
                    Title = p.Text,
                    Icon = "RUNWAY_LABEL",
                    Width = 32,
                    Height = 24,
                    AnchorX = 16,
                    AnchorY = 12,
                    Color = "black"
                }).ToList()
            };

            Send(WebSocketObjectType.SetRunways, obj);
        }

        public void SendSetNavLogs(List<VMNavLog> navLogs)
        {
            // Only the position and identifier of each nav log entry are sent.
            var obj = new WebSocketSetNavLogs()
            {
                NavLogs = navLogs.Select(l => new WebSocketNavLog()
                {
                    Latitude = l.Location.Latitude,
                    Longitude = l.Location.Longitude,
                    Label = l.Identifier
                }).ToList()
            };

            Send(WebSocketObjectType.SetNavLogs, obj);
        }

        /// <summary>
        /// Does nothing when no client is connected or the debug option is on. The message is
        /// serialized once and sent to a copy of Clients taken under the lock, so sessions that
        /// join or leave during the loop do not disturb it. An exception from any client's
        /// SendMessage is logged, and the remaining clients in that broadcast are skipped.
        /// </summary>
        private void Send(WebSocketObjectType type, object data)
        {
            try
            {
                if (Clients.Count == 0 || LocalConf.Current.EnableDebugOption)
                {
                    return;
                }

                var json = JsonConvert.SerializeObject(new WebSocketObject()
                {
                    Type = type,
                    Data = data
                });

                List<WebSocketSession> clients;
                lock (Clients)
                {
                    clients = Clients.ToList();
                }
                foreach (var c in clients)
                {
                    c.SendMessage(json);
                }
            }
            catch (Exception ex)
            {
                App.LogException(ex);
            }
        }

        private void InitAfterConnected()
        {
            // Thread to prevent blocking when handshake
            var thatConnected = new ThreadCatch(() =>
            {
                // Wait synchronisation between simulator and addon
                Thread.Sleep(2000);

                // A tracker that is already running re-sends its start-tracking message so the new
                // client catches up. Otherwise a NotStarted status is broadcast to every connected
                // client, not only the new one. Exceptions here go through ThreadCatch to the
                // application handler.
                if (VMFlightTracking2.Instance.TrackingStarted)
                {
                    VMFlightTracking2.Instance.Tracker.SendStartTrackingWebSocket();
                }
                else
                {
                    SendFlightTrackingStatus(new WebSocketFlightTrackingStatus()
                    {
                        Status = WebSocketFlightTrackingStatusEnum.NotStarted
                    });
                }
            });
            thatConnected.Start();
        }
    }

    public class WebSocketEllipses
    {
        public List<WebSocketEllipse> Ellipses { get; set; }
    }

    public class WebSocketEllipse
    {
        public string Id { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double RadiusNM { get; set; }
        public string StrokeColor { get; set; }
        public string FillColor { get; set; }

        public WebSocketEllipse()
        {
        }

        /// <summary>
        /// Copies the incident's id, position and search radius, drawn with the same orange for
        /// stroke and fill.
        /// </summary>
        public WebSocketEllipse(Incident incident)
        {
            Id = incident.Id.ToString();
            Latitude = incident.Latitude;
            Longitude = incident.Longitude;
            RadiusNM = incident.SearchRadius;
            StrokeColor = "#FFA500";
            FillColor = "#FFA500";
        }
    }

    public class WebSocketSetNavLogs
    {
        public List<WebSocketNavLog> NavLogs { get; set; }
    }

    public class WebSocketNavLog
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Label { get; set; }
    }

    /// <summary>
    /// The envelope Send serializes for every message, pairing the type tag with its payload
    /// object.
    /// </summary>
    public class WebSocketObject
    {
        public WebSocketObjectType Type { get; set; }
        public object Data { get; set; }
    }

    public class WebSocketSetRunways
    {
        public List<WebSocketLine> Lines { get; set; }
        public List<WebSocketMarker> PinPoints { get; set; }
    }

    public class WebSocketLine
    {
        public double Latitude1 { get; set; }
        public double Longitude1 { get; set; }
        public double Latitude2 { get; set; }
        public double Longitude2 { get; set; }
        public string Color { get; set; }
    }

    public class WebSocketFlightTrackingStatus
    {
        public WebSocketFlightTrackingStatusEnum Status { get; set; }
    }

    public class WebSocketAddFlightEvents
    {
        public List<WebSocketAddFlightEvent> Events { get; set; }
    }

    public class WebSocketAddFlightEvent
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
        public string MapColor { get; set; }
        public FlightEventType Type { get; set; }
    }

    public class WebSocketAircraftPosition
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Heading { get; set; }
    }

    public class WebSocketAirport
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string ICAO { get; set; }
        public int Size { get; set; }
    }

    public class WebSocketSetMarkers
    {
        public List<WebSocketMarker> Markers { get; set; }
    }

    public class WebSocketMarker
    {
        public string Id { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Icon { get; set; }
        public string Title { get; set; }
        public string Label { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public int AnchorX { get; set; }
        public int AnchorY { get; set; }
        public string Color { get; set; }

        /// <summary>
        /// The default marker is 32x32 with its anchor at the centre. SendSetRunways overrides the
        /// size to 32x24.
        /// </summary>
        public WebSocketMarker()
        {
            Width = 32;
            Height = 32;
            AnchorX = 16;
            AnchorY = 16;
        }

        /// <summary>
        /// Airport markers are 48x48, centred and white, and take their icon from the airport size;
        /// for example, size 2 gives AIRPORT_2.
        /// </summary>
        public WebSocketMarker(Airport airport)
        {
            Id = airport.Id.ToString();
            Latitude = airport.Latitude;
            Longitude = airport.Longitude;
            Label = airport.ICAO;
            Title = airport.Name;
            Icon = string.Format($"AIRPORT_{airport.Size}");
            Width = 48;
            Height = 48;
            AnchorX = 24;
            AnchorY = 24;
            Color = "white";
        }
    }

    public class WebSocketSetInstruction
    {
        public string Id { get; set; }
        public string Instruction { get; set; }
        public bool ShowPopup { get; set; }
    }

    /// <summary>
    /// Built by SendSetFlightPlan, which sends it only when all three airports are present.
    /// </summary>
    public class WebSocketSetFlightPlan
    {
        public WebSocketAirportData DepartureAirport { get; set; }
        public WebSocketAirportData DestinationAirport { get; set; }
        public WebSocketAirportData AlternateAirport { get; set; }
    }

    /// <summary>
    /// Carries the finished HTML panel and the formatted total weight that SendSetPayload builds.
    /// </summary>
    public class WebSocketSetPayload
    {
        public string Content { get; set; }
        public string TotalWeightDisplay { get; set; }
    }
}
