/*
 * Holds application-wide state in one shared instance: the selected company and its derived data,
 * its people, employees and fleet, and services such as the SOAP client, navigation data,
 * simulator link and media player. Setting CurrentCompany immediately reloads People through the
 * lazily created SOAP client. The other refresh and load methods also read CurrentCompany's Id, so
 * a company must be selected before they are called. Two dispatcher timers run from construction:
 * one rebuilds the UTC text every 30 seconds and raises DateChanged, and the other calls
 * LocalRefresh on each loaded aircraft every 3 seconds. ClearBeforeExit stops these timers and
 * releases media, simulator and socket resources at shutdown.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using BrariTec.Client.LocalNavaidsDB;
using System.Speech.Synthesis;
using System.IO;
using System.Windows.Media;
using Telerik.Windows.Controls;
using System.Windows.Threading;

namespace BrariTec.Client
{
    public class GlobalData : BaseViewModel
    {
        #region SINGLETON
        /// <summary>
        /// Created when the class is first used. The constructor starts timers and initialises
        /// speech, so any failure there surfaces on that first access as the rethrown GLOBALDATA
        /// exception.
        /// </summary>
        public static readonly GlobalData Instance = new GlobalData();
        #endregion
        public MediaPlayer MediaPlayer;

        #region EVENTS
        public event EventHandler<DateChangedEventArgs> DateChanged;
        #endregion

        #region INDICE STUFF

        private WSCompanyData _currentCompanyData;
        public static List<Guid> ADMIN_USER_IDS = new List<Guid>
        {
            new Guid("B7F1B4E6-FE77-4E42-B35B-3C1D859C9578"),
            new Guid("5C68AC36-6C5C-4B27-80B8-A5208A37B3A8"),
        };
        public static bool IsAdmin = false;
        /// <summary>
        /// Sets the static IsAdmin flag to whether userId appears in ADMIN_USER_IDS. The flag stays
        /// false until this is called.
        /// </summary>
        public static void ComputeIsAdmin(Guid userId)
        {
            IsAdmin = ADMIN_USER_IDS.Contains(userId);
        }
        public WSCompanyData CurrentCompanyData
        {
            get => _currentCompanyData;
            // Raises change notification so that bindings to the company data update after each
            // refresh.
            set
            {
                _currentCompanyData = value;
                OnPropertyChanged("CurrentCompanyData");
            }
        }
        #endregion

        private WSBrariTecSoapClient _soapClient;
        /// <summary>
        /// The getter builds the client through WSConf.SoapWSClient on first access and reuses it
        /// afterwards. The setter discards the cached client whatever value is assigned, so the
        /// next get creates a fresh one.
        /// </summary>
        public WSBrariTecSoapClient SoapClient
        {
            get
            {
                if (_soapClient == null)
                {
                    _soapClient = WSConf.SoapWSClient();
                }
                return _soapClient;
            }
            set
            {
                _soapClient = null;
            }
        }
        public List<Company> OwnedCompanies { get; set; }

        private Company _currentCompany;
        public Company CurrentCompany
        {
            get => _currentCompany;
            // RefreshPeople runs synchronously before the notification, so assigning a company
            // makes a SOAP call and assigning null clears People. RefreshCompany also assigns
            // through this setter, which reloads People again.
            set
            {
                _currentCompany = value;
                RefreshPeople();
                OnPropertyChanged("CurrentCompany");
            }
        }
        public bool IsNewCompany { get; set; }
        public VA CurrentVA { get; set; }

        public World CurrentWorld { get; set; }

        public bool IsSubscribedVersion { get; set; }
       
        public TCPWorld TCPWorld { get; set; }
        /// <summary>
        /// Reads and deserializes the token file on every access and returns null when the file
        /// does not exist. Each SOAP call that passes AccessParams therefore re-reads the file.
        /// </summary>
        public AccessParams AccessParams
        {
            get
            {
                AccessParams AccessParams = null;
                if (File.Exists(FilesBusiness.AccessTokenFile))
                {
                    AccessParams = JsonConvert.DeserializeObject<AccessParams>(File.ReadAllText(FilesBusiness.AccessTokenFile));
                }
                return AccessParams;
            }

        }

        private People _people;
        public People People
        {
            get
            {
                return _people;
            }
            set
            {
                _people = value;
            }
        }
        
        private NavData _navData;
        public NavData NavData
        {
            get => _navData;
            set => _navData = value;
        }
        public SimLinkManager SimLinkManager { get; set; }
        public MainWindow MainWindow { get;  set; }
        public Random Random { get; set; }
        private string _utcDisplay;
		public string UTCDisplay
		{
			get => _utcDisplay;
			set
			{
				_utcDisplay = value;
				OnPropertyChanged(nameof(UTCDisplay));
			}
		}
		/// <summary>
		/// For example, Name "Alpha" and AirlineCode "ALP" give "Alpha (ALP)". With no company
		/// selected the result is an empty string.
		/// </summary>
		public string CompanyDisplayName => CurrentCompany == null ? "" : $"{CurrentCompany.Name} ({CurrentCompany.AirlineCode})";
        public string FreeVersionDisplay { get; set; }
        public List<VMGlobalAircraft> Aircrafts { get; set; }
        public ObservableRangeCollection<PeopleVM> Employees { get; set; }

        public VAMember CurrentVAMember { get; set; }
        #region TIMERS
		private DispatcherTimer _aircraftsLocalRefreshTimer;
        private DispatcherTimer _UTCRefreshTimer;
        #endregion

        /// <summary>
        /// tag records the last stage reached, so the wrapped exception message names the
        /// initialisation step that failed. That exception is logged and then rethrown.
        /// </summary>
        public GlobalData()
        {
            this.Random = new Random();
            string tag = "1";
            try
            {
                tag = "2";
                this.Employees = new ObservableRangeCollection<PeopleVM>();

				tag = "3";
                _UTCRefreshTimer = new DispatcherTimer();
                _UTCRefreshTimer.Tick += _UTCRefreshTimer_Tick;
                _UTCRefreshTimer.Interval = TimeSpan.FromMinutes(0.5);
                _UTCRefreshTimer.Start();

                // Calling the handler directly fills UTCDisplay at once rather than after the
                // first 30-second interval.
                _UTCRefreshTimer_Tick(this, null);
                _aircraftsLocalRefreshTimer = new DispatcherTimer();
                _aircraftsLocalRefreshTimer.Tick += _aircraftsLocalRefreshTimer_Tick;
                _aircraftsLocalRefreshTimer.Interval = TimeSpan.FromMilliseconds(3000);
                _aircraftsLocalRefreshTimer.Start();

                tag = "4";
                bool isSubsribed = this.IsSubscribedVersion;

                tag = "5";
                this.MediaPlayer = new MediaPlayer();
                tag = "6";
                this.NavData = new NavData();
                tag = "7";
                this.SimLinkManager = new SimLinkManager();
                
                tag = "8";
                this.TCPWorld = new TCPWorld();

                tag = "9";
                TextToSpeech.Init();
                VoicesBusiness.Init();
            }
            catch (Exception ex)
            {
                Exception ex2 = new Exception("GLOBALDATA " + tag + " " + ex.Message + " " + ex.StackTrace);
                App.LogException(ex2);
                throw ex2;
            }
        }
        
        /// <summary>
        /// Returns early when no aircraft are loaded. An exception from any LocalRefresh ends the
        /// whole pass, so later aircraft wait for the next 3-second tick.
        /// </summary>
        private void _aircraftsLocalRefreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                if (this.Aircrafts == null || this.Aircrafts.Count == 0)
                    return;

                for(int i = 0; i < this.Aircrafts.Count; i++)
                {
                    this.Aircrafts[i].LocalRefresh();
                }

            }
            catch(Exception ex)
            {

            }
        }
        private void _UTCRefreshTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                // DateChanged subscribers receive the same text together with the current UTC
                // time.
                this.UTCDisplay = DateTime.UtcNow.ToLongDateString() + " " + DateTime.UtcNow.ToShortTimeString() + " UTC";
                DateChanged?.Invoke(this, new DateChangedEventArgs()
                {
                    UTCDisplay = this.UTCDisplay,
                    DateTime = DateTime.UtcNow
                });
            }
            catch (Exception ex)
            {
            }
        }
        #region METHODS
        /// <summary>
        /// Fetches the people for the current company with the stored access token, or sets People
        /// to null when no company is selected.
        /// </summary>
        public void RefreshPeople()
        {
                if (this.CurrentCompany != null)
                {
                    this.People = this.SoapClient.GetUserPeopleByCompanyID(this.AccessParams, _currentCompany.Id);
                }
                else
                {
                    this.People = null;
                }
           
        }
       
        public void RefreshCompanyDataAsync()
        {
            // RefreshCompanyData runs on a thread-pool thread, so CurrentCompanyData's change
            // notification is raised from that thread.
            Task.Run(() =>
            {
                RefreshCompanyData();
            });
        }
        public void RefreshCompanyData()
        {
            if (this.CurrentCompany != null)
            {
                this.CurrentCompanyData = this.SoapClient.ComputeCompanyData(this.CurrentCompany.Id);
            }
        }
        public void RefreshCompany()
        {
            if (this.CurrentCompany != null)
            {
                // The company is reloaded by its own Id and assigned through the CurrentCompany
                // setter.
                this.CurrentCompany = this.SoapClient.GetCompanyById(this.CurrentCompany.Id);
            }
        }
        
        /// <summary>
        /// Fetches the employees and replaces the contents of Employees on the calling thread,
        /// keeping the same collection instance for bindings.
        /// </summary>
        public void LoadEmployees()
        {
            List<WSPeople> emps = this.SoapClient.GetMyEmployees(Instance.CurrentCompany.Id);
            this.Employees.Clear();
            this.Employees.AddRange(emps.Select(e => new PeopleVM(e)));
        }
        /// <summary>
        /// The SOAP call and view model creation run on the caller's thread. Only the collection
        /// update is marshalled to the UI thread, and the new view models are returned directly.
        /// </summary>
        public List<PeopleVM> LoadEmployeesInUIThread()
        {
            List<WSPeople> emps = this.SoapClient.GetMyEmployees(Instance.CurrentCompany.Id);
            var vms = emps.Select(e => new PeopleVM(e)).ToList();
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                this.Employees.Clear();
                this.Employees.AddRange(vms);
            });
            return vms;
        }
        public PeopleVM FindEmployee(Guid id)
        {
            // Returns null when no employee has that people Id.
            return this.Employees.FirstOrDefault(e => e.People.Id == id);
        }
        /// <summary>
        /// Replaces Aircrafts with a new list built from the company's aircraft, requested with the
        /// third argument set to true.
        /// </summary>
        public void LoadGlobalAircrafts()
        {
            this.Aircrafts = new List<VMGlobalAircraft>();
            var aircrafts = SoapClient.GetAircraftsByCompanyID(this.AccessParams, this.CurrentCompany.Id, true).Select(a => new VMGlobalAircraft(a));
            this.Aircrafts.AddRange(aircrafts);
        }
        public void LoadGlobalAircraftsInUIThread()
        {
            this.Aircrafts = new List<VMGlobalAircraft>();
            var was = SoapClient.GetAircraftsByCompanyID(this.AccessParams, this.CurrentCompany.Id, true);
            IEnumerable<VMGlobalAircraft> aircrafts = was.Select(a => new VMGlobalAircraft(a));
            // The Select query is lazy, so the VMGlobalAircraft objects are created when AddRange
            // enumerates it inside the dispatcher call, which runs on the UI thread.
            Application.Current.Dispatcher.Invoke(() =>
            {
                this.Aircrafts.Clear();
                this.Aircrafts.AddRange(aircrafts);
            });
        }
        /// <summary>
        /// An aircraft whose Id is already loaded is ignored. A new one is wrapped with no world
        /// aircraft attached.
        /// </summary>
        public void AddGlobalAircraft(Aircraft aircraft)
        {
            if (this.Aircrafts.Any(a => a.Aircraft.Id == aircraft.Id))
                return;
            WOExtendedAircraft woa = new WOExtendedAircraft();
            woa.Aircraft = aircraft;
            woa.WorldAircraft = null;
            this.Aircrafts.Add(new VMGlobalAircraft(woa));
        }
        public VMGlobalAircraft FindGlobalAircraft(Guid aircraftId)
        {
            return Aircrafts.FirstOrDefault(a => a.Aircraft.Id == aircraftId);
        }
        /// <summary>
        /// Does nothing when no loaded aircraft has that Id.
        /// </summary>
        public void RemoveGlobalAircraft(Guid aircraftId)
        {
            VMGlobalAircraft aircraft = this.Aircrafts.FirstOrDefault(a => a.Aircraft.Id == aircraftId);
            if(aircraft != null)
            {
                this.Aircrafts.Remove(aircraft);
            }
        }
        public void SaveFlightDB()
        {

        }
        /// <summary>
        /// Reads Navdata.bin from the current working directory. If opening fails, _navData is
        /// replaced by an empty NavData and a not-found message is returned. If Load throws, its
        /// exception message is returned and _navData keeps whatever Load left in it. On success
        /// the summary lists the airport, navaid, waypoint and airway counts.
        /// </summary>
        public string LoadNavData()
        {
            string ret = string.Empty;
            string navdataFilePath = Directory.GetCurrentDirectory() + "\\Navdata.bin";
            FileInfo theFile = new FileInfo(navdataFilePath);

            try
            {
                using (FileStream input = theFile.OpenRead())
                {
                    BinaryReader br = new BinaryReader(input);
                    try
                    {
                        _navData.Load(br);
                        ret = string.Format("Local Nav Data Imported - Airports : {0}, Navaids: {1}, Waypoints: {2}, Airways: {3}",
                            _navData.Airports.Count,
                            _navData.Navaids.Count,
                            _navData.WayPoints.Count,
                            _navData.Airways.Count);
                    }
                    catch (Exception ex)
                    {
                        ret = ex.Message;
                    }
                    finally
                    {
                        br.Close();
                    }
                }
            }
            catch
            {
                _navData = new NavData();
                ret = "File " + navdataFilePath + " not found !";
            }

            return ret;
        }

        public void ClearBeforeExit()
        {
            try
            {
                // Sends an empty info message to the simulator before the connection is closed
                // further down.
                SimLinkManager?.SimConnector?.WriteMessage("", MessageTypeEnum.Info, 10);

                // Any exception in this sequence skips all remaining steps without reporting, so
                // the order decides which resources are released. For example, a failure stopping
                // the media player leaves both timers running.
                this.MediaPlayer.Stop();
                this.MediaPlayer = null;
                _UTCRefreshTimer.Stop();
                _UTCRefreshTimer = null;
                _aircraftsLocalRefreshTimer.Stop();
                _aircraftsLocalRefreshTimer = null;

                SimLinkManager?.SimConnector?.Disconnect();

                Helper.DesktopAlertManager.CloseAllAlerts(false);

                BrariTec.Client.WebSocketServer.Instance.Close();
            }
            catch(Exception ex)
            {

            }
        }
        #endregion
    }

    /// <summary>
    /// Payload of DateChanged. It carries the formatted UTC text together with the time it was
    /// built from.
    /// </summary>
    public class DateChangedEventArgs
    {
        public string UTCDisplay { get; set; }
        public DateTime DateTime { get; set; }


    }
}
