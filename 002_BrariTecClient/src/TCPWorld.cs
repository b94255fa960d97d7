/*
 * Keeps the client's live session with the BrariTec World server. Login connects the TCP client,
 * attaches its Disconnected and BroadcastReceived handlers, logs in, waits briefly for a pong and
 * then starts a once-a-minute ping loop. Each incoming broadcast is a four-byte type code followed
 * by UTF-8 JSON. Pongs are handled at once; every other type goes into a queue that one background
 * thread, started in the constructor, drains in order. HandleBroadcast dispatches on the type,
 * moves UI work to the WPF dispatcher and logs each decoded message to a file for this instance.
 * Disconnect stops the ping, detaches the handlers and empties the queue.
 */
using BrariTec.Api;
using BrariTec.Client.Business.Tips;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;

namespace BrariTec.Client
{
    public class TCPWorld
    {
        #region Events
        /// <summary>
        /// Raised from HandleBroadcast on the UI thread, after the matching local fleet entry, if
        /// any, has been updated or removed.
        /// </summary>
        public event EventHandler<BroadcastUpdateAircraft> UpdateAircraftReceived;
        /// <summary>
        /// Raised on the broadcast-processing thread rather than through the dispatcher, so
        /// handlers run off the UI thread.
        /// </summary>
        public event EventHandler<Aircraft> UpdateCargosChartersReceived;

        #endregion

        #region Properties

        /// <summary>
        /// Created in the constructor and reused across Login and Disconnect cycles; Login
        /// re-attaches its event handlers each time.
        /// </summary>
        public BrariTecTCPClient TCPClient { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Identifies the current ping loop; a loop keeps running only while it is the one stored
        /// here, so replacing it ends the older loop.
        /// </summary>
        private ThreadCatch _pingThread = null;
        /// <summary>
        /// Cleared by StopPing or by a failed ping; the loop reads it only once per minute.
        /// </summary>
        private bool _continuePing = false;
        /// <summary>
        /// Set once per instance; LogPush appends each decoded broadcast to this file.
        /// </summary>
        private string _logsFilePath;
        /// <summary>
        /// Recreated at each Login and set by a Pong broadcast; Login waits on it to fill
        /// PongReceived.
        /// </summary>
        private ManualResetEvent _mrePong;
        /// <summary>
        /// Non-pong broadcasts waiting for the single consumer thread; Disconnect drains whatever
        /// is still queued.
        /// </summary>
        private readonly BlockingCollection<byte[]> _broadcasts = new BlockingCollection<byte[]>();

        #endregion

        #region Constructor

        public TCPWorld()
        {
            TCPClient = new BrariTecTCPClient();
            // A new log file is created for each TCPWorld instance.
            _logsFilePath = FilesBusiness.NewTCPLogsFile();

            //broadcasts processing
            var broadcastsPT = new Thread(ProcessBroadcasts)
            {
                Name = "World broadcasts",
                IsBackground = true
            };
            // Being a background thread, it does not keep the process alive at exit; it blocks on
            // the queue until broadcasts arrive.
            broadcastsPT.Start();
        }

        #endregion

        #region Login / Logout

        /// <summary>
        /// Runs on the dedicated thread: GetConsumingEnumerable blocks until an item is added and
        /// yields items in arrival order, so broadcasts are handled one at a time and in order.
        /// Nothing in this class calls CompleteAdding, so the loop lasts for the life of the
        /// process.
        /// </summary>
        private void ProcessBroadcasts()
        {
            foreach (var b in _broadcasts.GetConsumingEnumerable())
            {
                HandleBroadcast(b);
            }
        }

        /// <summary>
        /// Starts a loop only if none is recorded or the previous one has been told to stop;
        /// calling it while a loop is active does nothing. The first ping is sent at once, then one
        /// per minute.
        /// </summary>
        public void StartPing()
        {
            if (_pingThread == null || !_continuePing)
            {
                _continuePing = true;
                ThreadCatch pingLoop = null;
                pingLoop = new ThreadCatch(() =>
                {
                    // The second condition ends this loop as soon as a later StartPing has stored
                    // a newer loop, so two loops do not keep pinging side by side.
                    while (_continuePing && _pingThread == pingLoop)
                    {
                        try
                        {
                            TCPClient.Ping();
                        }
                        catch (Exception ex)
                        {
                            // A failing ping ends the loop but does not call Disconnect; the
                            // connection state is left as it is.
                            _continuePing = false;
                            App.LogException(ex);
                        }
                        // The flag is checked after the sleep, so a stop can take up to a minute
                        // to take effect; a StartPing in that minute starts a new loop and this
                        // one then ends.
                        Thread.Sleep(TimeSpan.FromMinutes(1));
                    }
                    // Clears the slot only if no newer loop has replaced this one, so an old loop
                    // that is ending cannot erase a newer loop's reference.
                    if (_pingThread == pingLoop)
                    {
                        _pingThread = null;
                    }
                });
                _pingThread = pingLoop;
                _pingThread.Start();
            }
        }

        /// <summary>
        /// Only clears the flag; the loop notices it after its current one-minute sleep.
        /// </summary>
        public void StopPing()
        {
            _continuePing = false;
        }

        public async Task<LoginResult> Login(Guid companyId)
        {
            // Created before connecting so a pong that arrives while LoginAsync is still running
            // is not lost: a ManualResetEvent stays signalled until reset, so the later WaitOne
            // returns at once.
            _mrePong = new ManualResetEvent(false);
            // Detaching before attaching keeps exactly one subscription per handler when Login
            // runs again on the same client, so no broadcast is queued twice.
            TCPClient.Disconnected -= TCPClient_Disconnected;
            TCPClient.Disconnected += TCPClient_Disconnected;
            TCPClient.BroadcastReceived -= TCPClient_BroadcastReceived;
            TCPClient.BroadcastReceived += TCPClient_BroadcastReceived;
            TCPClient.ConnectClient(listenAsync: true);
            var result = await TCPClient.LoginAsync(new LoginParams()
            {
                CompanyId = companyId,
                Token = GlobalData.Instance.AccessParams.BrariTecParams.AccessToken,
                CheckSum = SharedBusiness.TCPClient.ComputeCheckSum(companyId),
                LoginSource = LoginSource.Exe
            });
            // Blocks for up to five seconds; a missing pong only sets PongReceived to false and
            // does not change whether the login counts as successful.
            var receivedPong = _mrePong.WaitOne(TimeSpan.FromSeconds(5));
            result.PongReceived = receivedPong;

            // A rejected login goes through the full Disconnect, so the ping, handlers and queue
            // are reset just as on a normal logout.
            if (!result.Logged)
            {
                Disconnect();
            }
            else
            {
                //ping all minutes
                StartPing();
            }
            return result;
        }

        /// <summary>
        /// Stops the ping first; the handlers are detached before TCPClient.Disconnect is called,
        /// so TCPClient_Disconnected does not run for any Disconnected event raised after that
        /// point.
        /// </summary>
        public void Disconnect()
        {
            StopPing();
            VMChat.Instance.Clean();
            TCPClient.Disconnected -= TCPClient_Disconnected;
            TCPClient.BroadcastReceived -= TCPClient_BroadcastReceived;
            TCPClient.Disconnect();

            // Throws away broadcasts still waiting in the queue so they are not handled after
            // logout; one already taken by the consumer thread may still finish.
            while (_broadcasts.TryTake(out var b)) { }

            VMNavigation.Instance.WorldRestarting = false;
        }

        /// <summary>
        /// Appends one line per broadcast, such as 14:03:07.250 Chat followed by the JSON, with the
        /// time in UTC; any write error is swallowed, so logging cannot stop the broadcast from
        /// being handled.
        /// </summary>
        private void LogPush(BroadcastType type, string json)
        {
            try
            {
                File.AppendAllText(_logsFilePath, $"{DateTime.UtcNow.ToString("HH:mm:ss.fff")} {type.ToString()} {json}{System.Environment.NewLine}");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The length check keeps a message shorter than four bytes from being read as a type here;
        /// such a message is queued and fails later in HandleBroadcast, where the error is logged.
        /// </summary>
        private void TCPClient_BroadcastReceived(object sender, byte[] bytes)
        {
            // Pong messages skip the queue and are handled on the receiving thread at once;
            // everything else waits its turn behind earlier messages.
            if (bytes.Length >= 4 && BitConverter.ToInt32(bytes, 0) == (int)BroadcastType.Pong)
            {
                HandleBroadcast(bytes);
                return;
            }
            _broadcasts.Add(bytes);
        }

        /// <summary>
        /// Bytes 0 to 3 hold the BroadcastType as an Int32 in BitConverter's byte order, and the
        /// rest is UTF-8 JSON. Any exception in decoding or in a branch is logged by the outer
        /// catch, and the consumer thread moves on to the next broadcast.
        /// </summary>
        private void HandleBroadcast(byte[] bytes)
        {
            string json = null;
            try
            {
                var prefixBytes = bytes.Take(4).ToArray();
                var jsonBytes = bytes.Skip(4).ToArray();
                BroadcastType type = (BroadcastType)BitConverter.ToInt32(prefixBytes, 0);
                json = Encoding.UTF8.GetString(jsonBytes);
                LogPush(type, json);

                if (type == BroadcastType.Pong)
                {
                    // Null only before the first Login.
                    if (_mrePong != null)
                    {
                        _mrePong.Set();
                    }
                }
                else if (type == BroadcastType.WorldRestarting ||
                  type == BroadcastType.WorldBack)
                {
                    // Dispatcher.Invoke is synchronous, so the calling thread waits for the UI
                    // update and later broadcasts are not handled before it finishes.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        VMNavigation.Instance.WorldRestarting = type == BroadcastType.WorldRestarting;
                    });
                }
                else if (type == BroadcastType.Chat)
                {
                    var chatMessage = Newtonsoft.Json.JsonConvert.DeserializeObject<ChatBroadcast>(json);
                    VMChat.Instance.AddMessage(chatMessage);
                }
                else if (type == BroadcastType.StartTracker)
                {
                    var startParams = Newtonsoft.Json.JsonConvert.DeserializeObject<StartTrackerParams>(json);
                    // The tracking page opens only for an aircraft already in the local fleet
                    // list; unknown ids are ignored.
                    var aircraft = GlobalData.Instance.FindGlobalAircraft(startParams.AircraftId);
                    if (aircraft != null)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            Navigation.NavigateToFlightTracking(startParams.AircraftId, removeBackEntry: true);
                        });
                    }
                }
                else if (type is BroadcastType.UpdateAircraft)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Has its own try/catch because this code runs on the UI thread inside the
                        // dispatcher call.
                        try
                        {
                            BroadcastUpdateAircraft aircraftUpdate = Newtonsoft.Json.JsonConvert.DeserializeObject<BroadcastUpdateAircraft>(json);
                            var VM = GlobalData.Instance.Aircrafts.FirstOrDefault(a => a.Aircraft.Id == aircraftUpdate.AircraftId);
                            // An id that is not in the local list changes nothing locally, but the
                            // event below is still raised.
                            if (VM != null) //hire or update aircraft fleet
                            {
                                if (aircraftUpdate.Delete)
                                {
                                    GlobalData.Instance.RemoveGlobalAircraft(aircraftUpdate.AircraftId);
                                }
                                else
                                {
                                    VM.UpdateAircraftAfterBroadcast(aircraftUpdate);
                                }
                            }
                            UpdateAircraftReceived?.Invoke(this, aircraftUpdate);

                            // Aborts the tracked flight when the server reports that same aircraft
                            // in any status other than InFlight; an update with no status never
                            // aborts.
                            if (VMFlightTracking2.Instance.TrackingStarted &&
                                VMFlightTracking2.Instance.Aircraft != null &&
                                VMFlightTracking2.Instance.Aircraft.Id == aircraftUpdate.AircraftId &&
                                aircraftUpdate.AircraftStatus.HasValue &&
                                aircraftUpdate.AircraftStatus.Value != AircraftStatus.InFlight)
                            {
                                VMFlightTracking2.Instance.Tracker.AbortFlight(FlightCancelReason.ByUser);
                            }
                        }
                        catch (Exception ex)
                        {
                            App.LogException(ex);
                        }
                    });
                }
                else if (type is BroadcastType.ReloadAircrafts)
                {
                    // Runs on the receiving thread, not through the dispatcher.
                    GlobalData.Instance.LoadGlobalAircrafts();
                }
                else if (type is BroadcastType.ReloadVA)
                {
                    // Two blocking SOAP calls refresh the virtual-airline data before the
                    // navigation view is told to update.
                    GlobalData.Instance.CurrentVA = GlobalData.Instance.SoapClient.VAGetVA(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
                    GlobalData.Instance.CurrentVAMember = GlobalData.Instance.SoapClient.VAGetMember(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
                    VMNavigation.Instance.UpdateVA();
                }
                else if (type is BroadcastType.UpdateEmployees)
                {
                    var people = Newtonsoft.Json.JsonConvert.DeserializeObject<List<People>>(json);
                    // A null or empty list leaves everything unchanged and raises no collection
                    // notification.
                    if (people != null && people.Count > 0)
                    {
                        foreach (var p in people)
                        {
                            // The list may contain the signed-in user; that entry also replaces
                            // GlobalData's own People object.
                            if (p.Id == GlobalData.Instance.People.Id)
                            {
                                GlobalData.Instance.People = p;
                            }
                            var VM = GlobalData.Instance.Employees.FirstOrDefault(eVM => eVM.WSPeople.People.Id == p.Id);
                            if (VM != null)
                            {
                                VM.Update(p);
                            }
                        }
                        // One change notification for the whole batch instead of one per employee.
                        GlobalData.Instance.Employees.InvokeOnCollectionChanged();
                    }
                }
                else if (type is BroadcastType.Push)
                {
                    Log push = null;
                    try
                    {
                        push = Newtonsoft.Json.JsonConvert.DeserializeObject<Log>(json, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.IgnoreAndPopulate });
                    }
                    catch (Exception ex) //old version before 1.0
                    {
                        // Retries with Amount and AccountId fields added before every closing
                        // brace in the text; if this parse also fails, the outer catch logs it and
                        // no notification is shown.
                        json = json.Replace("}", ", \"Amount\": 0.0, \"AccountId\": \"0a87319b-86d7-4347-9d6b-468beba130b6\" }");
                        push = Newtonsoft.Json.JsonConvert.DeserializeObject<Log>(json, new Newtonsoft.Json.JsonSerializerSettings { NullValueHandling = Newtonsoft.Json.NullValueHandling.Ignore, DefaultValueHandling = Newtonsoft.Json.DefaultValueHandling.IgnoreAndPopulate });
                    }
                    // Mail pushes refresh the unread count before the notification is added.
                    if (push != null && push.Category == LogCategory.Mail)
                    {
                        VMAdvancedRadMenu.Instance.UpdateUnreadMailsCount();
                    }
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        var notif = VMDashboard.Instance.AddNotification(push);
                        // The notification is always stored on the dashboard; the popup appears
                        // only when the local setting allows it.
                        if (LocalConf.Current.DisplayNotifications)
                        {
                            Helper.DisplayPush(notif);
                        }
                    });
                }
                else if (type is BroadcastType.AutoDisconnect)
                {
                    // MessageBox.Show is modal and Dispatcher.Invoke waits for it, so the
                    // broadcast thread stays blocked until the user closes the box, and further
                    // broadcasts wait in the queue meanwhile.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        VMNavigation.Instance.ChangeCompany();
                        MessageBox.Show(Application.Current.MainWindow, "A session has been opened from an other computer.");
                    });
                }
                else if (type is BroadcastType.AutoKill)
                {
                    // A shutdown request is ignored while flight tracking is running, so an active
                    // flight is not cut off.
                    if (!VMFlightTracking2.Instance.TrackingStarted)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            VMNavigation.Instance.ChangeCompany();
                            MessageBox.Show(Application.Current.MainWindow, "The application must close now for a scheduled maintenance. No data will be lost. If you are flying in your simulator, you can continue and register when the maintenance is finished.");
                            Application.Current.Shutdown();
                        });
                    }
                }
                else if (type is BroadcastType.UpdateCargosAndCharters)
                {
                    // Raised on the broadcast thread, not through the dispatcher.
                    var aircraft = Newtonsoft.Json.JsonConvert.DeserializeObject<Aircraft>(json);
                    UpdateCargosChartersReceived?.Invoke(this, aircraft);
                }
                else if (type is BroadcastType.Popup)
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        var popup = Newtonsoft.Json.JsonConvert.DeserializeObject<BroadcastPopup>(json);
                        Navigation.NavigateToPopup(popup);
                    });
                }
                else if (type is BroadcastType.RequestSimulatorData)
                {
                    var simLinkManager = GlobalData.Instance.SimLinkManager;
                    var simConnector = GlobalData.Instance.SimLinkManager.SimConnector;
                    RequestSimulatorDataResult res = new RequestSimulatorDataResult();

                    // When no simulator link is up, the reply carries only IsSimulatorConnected
                    // set to false.
                    if (simConnector == null || !simConnector.IsConnected())
                    {
                        res.IsSimulatorConnected = false;
                    }
                    else
                    {
                        res.IsSimulatorConnected = true;

                        var simaircraftUid = simLinkManager.GetAircraftAddonFromSim(showWarning: false);
                        var simStatus = simConnector.GetLastAircraftStatus();

                        // Maps the simulator aircraft to an aircraft type through a SOAP call; if
                        // this or any earlier step throws, no reply is submitted and the error is
                        // only logged.
                        var sim = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, simaircraftUid, GlobalData.Instance.People.UserID.Value).Content;
                        res.AircraftTypeId = sim.AircraftTypeId;
                        res.Latitude = simStatus.Latitude;
                        res.Longitude = simStatus.Longitude;
                    }
                    TCPClient.SubmitSimulatorData(res);
                }
            }
            catch (Exception ex)
            {
                App.LogException(ex);
            }
        }

        #endregion

        #region Public methods

        public bool IsConnected()
        {
            // Reads TcpClient.Connected, which reflects the socket state as of the last I/O
            // operation rather than a live check.
            return TCPClient.TcpClient.Connected;
        }

        /// <summary>
        /// Shows the lost-connection message and returns true when disconnected; returns false
        /// otherwise.
        /// </summary>
        public bool CheckDisconnectionAfterFlightTracking()
        {
            if (!IsConnected())
            {
                InternetConnection.Losted("We were unable to reach BrariTec World during your flight. Check your internet connection in order to register the flight. (My Company > Flights > Resume)", "origin: 387");
                return true;
            }
            return false;
        }

        /// <summary>
        /// On disconnection, goes back to the company-loading page through the UI thread and
        /// returns true.
        /// </summary>
        public bool CheckDisconnectionAfterAbort()
        {
            if (!IsConnected())
            {
                Application.Current.Dispatcher.Invoke(() =>
                {
                    Navigation.NavigateToLoadCompany(GlobalData.Instance.CurrentCompany, false, false, false);
                });
                return true;
            }
            return false;
        }

        #endregion

        #region Events

        /// <summary>
        /// Only logs and reports the loss; it does not call Disconnect, so the ping loop and
        /// handlers stay as they are until logout or a new Login.
        /// </summary>
        private void TCPClient_Disconnected(object sender, Exception e)
        {
            App.LogException(e);
            InternetConnection.Losted("Cannot reach BrariTec World.", "origin: 1001");
        }

        #endregion
    }
}
