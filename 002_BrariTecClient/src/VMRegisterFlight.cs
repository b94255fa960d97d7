/*
 * Shows the outcome of a tracked flight and sends it to the server for registration. The
 * constructor builds the commands. Init looks for a construction kit in the aircraft's cargo and,
 * unless the TCP world reports a disconnection after tracking, runs RegisterFlightCommand at once.
 * Registration runs on a worker thread: it reads the local flight file, zips the event points and
 * score, grades a checkride first when needed, uploads, then fills the bound properties and
 * collections on the UI thread from the returned WSRegisterFlightResult. OKCommand then follows
 * the result's redirect, or goes home or closes the detached window, while the XP bar animates on
 * its own high-priority thread.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Speech.Synthesis;
using System.Threading;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// View model for the post-flight screen. Each settable property raises OnPropertyChanged with
    /// its own name so bindings refresh, and several of them are written from worker threads during
    /// registration and XP animation.
    /// </summary>
    public class VMRegisterFlight : BaseViewModel
    {
        private bool _showLoader;
        /// <summary>
        /// True while registration is in progress; the register worker resets it to false on every
        /// exit: missing file, exception, rejected result and accepted result.
        /// </summary>
        public bool ShowLoader
        {
            get { return _showLoader; }
            set
            {
                _showLoader = value;

                this.OnPropertyChanged("ShowLoader");
            }
        }

        private bool _showOKButton;
        /// <summary>
        /// Becomes true only once the server has answered, in both the rejected and the accepted
        /// branch, at the same moment ShowRegisterButton turns false, so the two buttons swap.
        /// </summary>
        public bool ShowOKButton
        {
            get { return _showOKButton; }
            set
            {
                _showOKButton = value;

                this.OnPropertyChanged("ShowOKButton");
            }
        }

        private bool _showRegisterButton;
        /// <summary>
        /// Starts true and stays true when the local file cannot be read or the upload throws, so
        /// the user can try again.
        /// </summary>
        public bool ShowRegisterButton
        {
            get { return _showRegisterButton; }
            set
            {
                _showRegisterButton = value;

                this.OnPropertyChanged("ShowRegisterButton");
            }
        }

        private string _status;
        /// <summary>
        /// Single text line for progress and outcome. It is overwritten with the server's Message
        /// when the flight is rejected, warped or a test flight, and with fixed texts when the file
        /// is missing or an error occurs.
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;

                this.OnPropertyChanged("Status");
            }
        }

        private bool _showRestCrewButton;
        /// <summary>
        /// Shown only when the returned flight has more than one crew entry; RestCrew hides it
        /// after a rest request, whatever that request's result.
        /// </summary>
        public bool ShowRestCrewButton
        {
            get { return _showRestCrewButton; }
            set
            {
                _showRestCrewButton = value;

                this.OnPropertyChanged("ShowRestCrewButton");
            }
        }

        private WSRegisterFlightResult _registerFlightResult;
        /// <summary>
        /// Server answer to the upload. It stays null until registration returns, which is why
        /// OKCommand checks it before reading RedirectAction.
        /// </summary>
        public WSRegisterFlightResult RegisterFlightResult
        {
            get { return _registerFlightResult; }
            set
            {
                _registerFlightResult = value;

                this.OnPropertyChanged("RegisterFlightResult");
            }
        }

        private double _levelProgression;
        /// <summary>
        /// Fill fraction of the XP bar, computed as XP divided by the level's max XP.
        /// AnimateLevelProgression steps it many times from the XP thread.
        /// </summary>
        public double LevelProgression
        {
            get { return _levelProgression; }
            set
            {

                _levelProgression = value;
                this.OnPropertyChanged("LevelProgression");
            }
        }

        private string _levelStatus;
        public string LevelStatus
        {
            get { return _levelStatus; }
            set
            {
                _levelStatus = value;
                this.OnPropertyChanged("LevelStatus");
            }
        }

        private string _levelDisplay;
        /// <summary>
        /// Ends as XPEnd over LevelEndMaxXP, for example "700/1000", whether or not a level was
        /// gained.
        /// </summary>
        public string LevelDisplay
        {
            get { return _levelDisplay; }
            set
            {
                _levelDisplay = value;
                this.OnPropertyChanged("LevelDisplay");
            }
        }



        /// <summary>
        /// Missions discovered during the flight. They are cleared and refilled on an accepted
        /// registration and only cleared on a rejected one.
        /// </summary>
        public ObservableRangeCollection<MissionVM2> SecondaryMissions { get; set; }

        /// <summary>
        /// One PeopleVM per crew entry of the returned flight, built with that entry's person and
        /// role.
        /// </summary>
        public ObservableRangeCollection<PeopleVM> CrewVMs { get; set; }

        /// <summary>
        /// Filled by ComputeCheckride from the local checkride file, replacing any earlier content.
        /// </summary>
        public ObservableRangeCollection<CheckrideTestBase> CheckrideTests { get; set; }

        /// <summary>
        /// Resolved through LocalAirportsCache from the returned flight's DepartureAirportId.
        /// </summary>
        private Airport _departureAirport;
        public Airport DepartureAirport
        {
            get { return _departureAirport; }
            set
            {
                _departureAirport = value;
                this.OnPropertyChanged("DepartureAirport");
            }
        }
        /// <summary>
        /// Resolved from the returned flight's ArrivalActualAirportId; the radio command and
        /// auto-play use it and do nothing while it is null.
        /// </summary>
        private Airport _arrivalAirport;
        public Airport ArrivalAirport
        {
            get { return _arrivalAirport; }
            set
            {
                _arrivalAirport = value;
                this.OnPropertyChanged("ArrivalAirport");
            }
        }

        private Flight _flight;
        /// <summary>
        /// Flight handed to the constructor; RestCrew uses its Id.
        /// </summary>
        public Flight Flight
        {
            get { return _flight; }
            set
            {
                _flight = value;
                this.OnPropertyChanged("Flight");
            }
        }

        private Aircraft _aircraft;
        public Aircraft Aircraft
        {
            get { return _aircraft; }
            set
            {
                _aircraft = value;
                this.OnPropertyChanged("Aircraft");
            }
        }



        /// <summary>
        /// Created with the flight id in the constructor. Its Init runs once the server has
        /// answered, before the rejected/accepted split, so history loads in both cases.
        /// </summary>
        public VMFlightHistory VMFlightHistory { get; set; }

        private double _totalReputationChange;
        /// <summary>
        /// Sum of Delta over the result's ReputationImpacts; impacts of +5 and -2 give 3.
        /// </summary>
        public double TotalReputationChange
        {
            get
            {
                return _totalReputationChange;
            }
            set
            {
                _totalReputationChange = value;
                this.OnPropertyChanged("TotalReputationChange");
            }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                this.OnPropertyChanged("Title");
            }
        }

        private bool _isTestFlight;
        /// <summary>
        /// Set only by the constructor, for the TestAircraft category.
        /// </summary>
        public bool IsTestFlight
        {
            get
            {
                return _isTestFlight;
            }
            set
            {
                _isTestFlight = value;

                this.OnPropertyChanged("IsTestFlight");
            }
        }


        private bool _displayXPBonuses;
        /// <summary>
        /// True when the result carries a non-null, non-empty XPImpacts list.
        /// </summary>
        public bool DisplayXPBonuses
        {
            get
            {
                return _displayXPBonuses;
            }
            set
            {
                _displayXPBonuses = value;

                this.OnPropertyChanged("DisplayXPBonuses");
            }
        }

        private string _checkrideResult;
        /// <summary>
        /// Sentence built by ComputeCheckride with the pass or fail verdict and the exercise count.
        /// </summary>
        public string CheckrideResult
        {
            get
            {
                return _checkrideResult;
            }
            set
            {
                _checkrideResult = value;

                this.OnPropertyChanged("CheckrideResult");
            }
        }

        private bool _isCheckride;
        /// <summary>
        /// Set only by the constructor, for the Checkride category.
        /// </summary>
        public bool IsCheckride
        {
            get
            {
                return _isCheckride;
            }
            set
            {
                _isCheckride = value;

                this.OnPropertyChanged("IsCheckride");
            }
        }


        private string _timesTextDisplay;

        /// <summary>
        /// Both branches of the register worker set the colour to "Green"; only the text depends on
        /// WrongDateDetected.
        /// </summary>
        public string TimesTextDisplay
        {
            get
            {
                return _timesTextDisplay;
            }
            set
            {
                _timesTextDisplay = value;
                this.OnPropertyChanged("TimesTextDisplay");
            }
        }


        private string _timesTextColor;

        public string TimesTextColor
        {
            get
            {
                return _timesTextColor;
            }
            set
            {
                _timesTextColor = value;
                this.OnPropertyChanged("TimesTextColor");
            }
        }


        private string _engineOnDisplay;
        /// <summary>
        /// "N/A" when the aircraft class short name is "GLD". Otherwise the engine time is
        /// formatted as month/day/year hour:minute, and the property is left unset when the time
        /// has no value.
        /// </summary>
        public string EngineOnDisplay
        {
            get { return _engineOnDisplay; }
            set
            {
                _engineOnDisplay = value;
                this.OnPropertyChanged("EngineOnDisplay");
            }
        }
        private string _engineOffDisplay;
        public string EngineOffDisplay
        {
            get { return _engineOffDisplay; }
            set
            {
                _engineOffDisplay = value;
                this.OnPropertyChanged("EngineOffDisplay");
            }
        }


        /// <summary>
        /// Uploads the tracked flight; Init also executes it automatically.
        /// </summary>
        public BaseCommand RegisterFlightCommand { get; set; }

        public BaseCommand OKCommand { get; set; }

        public BaseCommand FlightMapCommand { get; set; }

        public BaseCommand RestCrewCommand { get; set; }

        public BaseCommand InstallCampCommand { get; set; }

        private bool _showInstallCampButton;
        /// <summary>
        /// Turned on by Init when a construction-kit cargo is on board, and off again after a
        /// successful install navigation.
        /// </summary>
        public bool ShowInstallCampButton
        {
            get
            {
                return _showInstallCampButton;
            }
            set
            {
                _showInstallCampButton = value;
                this.OnPropertyChanged("ShowInstallCampButton");
            }
        }

        /// <summary>
        /// Merchandise id of the first construction-kit cargo that Init finds. InstallCamp clears
        /// it after a successful navigation, so the same kit cannot be installed twice from this
        /// screen.
        /// </summary>
        private Guid? _constructionKitId;

        /// <summary>
        /// Passes through to the navigation singleton's radio so the view binds to the shared
        /// player.
        /// </summary>
        public VMRadio VMRadio { get { return VMNavigation.Instance.VMRadio; } }

        public BaseCommand PlayLocalRadioCommand { get; set; }
        /// <summary>
        /// Backed by LocalConf, which is saved immediately on each change, so the choice is kept
        /// without a separate save step.
        /// </summary>
        public bool AutoPlayLocalRadio
        {
            get
            {
                return LocalConf.Current.AutoPlayLocalRadio;
            }
            set
            {
                LocalConf.Current.AutoPlayLocalRadio = value;
                LocalConf.Current.Save(true);
                this.OnPropertyChanged("AutoPlayLocalRadio");
            }
        }

        /// <summary>
        /// When set, OK closes the detachable window with this id instead of navigating home.
        /// </summary>
        public String DetachedWindowId { get; set; }


        /// <summary>
        /// Seeds the screen in its pre-registration state: loader off, register button on, OK off,
        /// empty collections. The commands capture the aircraft, simAircraft and flight parameters
        /// for later use.
        /// </summary>
        public VMRegisterFlight(Aircraft aircraft, SimAircraftStatus simAircraft, Flight flight)
        {
            this.ShowLoader = false;
            this.Status = "Register your flight for Aircraft " + aircraft.Identifier;
            this.Aircraft = aircraft;
            this.Flight = flight;
            this.ShowRegisterButton = true;
            this.ShowOKButton = false;
            this.VMFlightHistory = new VMFlightHistory(flight.Id);
            this.SecondaryMissions = new ObservableRangeCollection<MissionVM2>();
            this.CrewVMs = new ObservableRangeCollection<PeopleVM>();
            this.CheckrideTests = new ObservableRangeCollection<CheckrideTestBase>();


            // Category picks the title and the checkride/test flags. A category outside these four
            // leaves Title null and both flags false.
            if (flight.Category == FlightCategory.Standard)
                this.Title = "Your flight has been monitored by BrariTec";
            else if (flight.Category == FlightCategory.CarbonOffsetConstruction)
                this.Title = "Your flight has been monitored by BrariTec";
            else if (flight.Category == FlightCategory.Checkride)
            {
                this.Title = "Your Checkride has been monitored by BrariTec";
                this.IsCheckride = true;
            }
            else if (flight.Category == FlightCategory.TestAircraft)
            {
                this.Title = "Your Test has been monitored by BrariTec";
                this.IsTestFlight = true;
            }

            // Assign properties
            this.RestCrewCommand = new BaseCommand(() =>
            {
                RestCrew();
            });

            // Plays the arrival airport's radio on demand; there is no fallback to the departure
            // airport.
            this.PlayLocalRadioCommand = new BaseCommand(()=>{
                if (this.ArrivalAirport != null)
                {
                    VMNavigation.Instance.VMRadio.PlayFromAirport(this.ArrivalAirport);
                }
            });

            // Status and loader are set on the calling thread before the worker starts, so
            // feedback appears at once.
            this.RegisterFlightCommand = new BaseCommand(() =>
            {
                this.Status = "Valid Flight";
                this.ShowLoader = true;


                new ThreadCatch(() =>
                {
                    try
                    {
                        this.ShowLoader = true;
                        // Reads the locally recorded flight. A null result stops here without
                        // contacting the server and leaves the register button visible for a
                        // retry.
                        LocalFlightData flightData = FlightTracker.LoadFlightFile(flight.Id);

                        if (flightData == null)
                        {
                            this.ShowLoader = false;
                            this.Status = "Unable to read the local flight file. Check antivirus or sync software on the BrariTec Company folder in Documents, then try again.";
                            return;
                        }
                        List<FlightEventPoint> floghtPoints = flightData.StatPoints;
 
                        // Event points are serialized to JSON with Newtonsoft and zipped. The
                        // score is optional and is sent as null when no score JSON exists for the
                        // flight.
                        byte[] _flightPointsBytes = ZipHelper.Zip(Newtonsoft.Json.JsonConvert.SerializeObject(floghtPoints));

                        byte[] flightScoreBytes = null;
                        string flightScore = FlightScoreBusiness.LoadJson(flight.Id);
                        if (flightScore != null)
                        {
                            flightScoreBytes = ZipHelper.Zip(flightScore);
                        }

                        bool obtainedCertification = false;
                        // Grading runs before the upload because the server's certification answer
                        // is passed on to UpdateAircraftAfterPlayerFlight.
                        if (flight.Category == FlightCategory.Checkride)
                        {
                            obtainedCertification = this.ComputeCheckride(flight);
                        }

                        // The full aircraft record is fetched here only to read its class short
                        // name for the engine-time display.
                        var aircraftComplete = this.SoapClient.GetAircraftByID(aircraft.Id);

                        // With several touchdowns, such as a touch-and-go followed by the final
                        // landing, the last Landed event supplies the vertical speed.
                        var eventTouchDown = floghtPoints.LastOrDefault(e => e.Event == FlightEventType.Landed);
                        if (eventTouchDown != null)
                        {
                            flight.VerticalSpeedAtTouchdownMpS = eventTouchDown.Aircraft.VerticalSpeedAtTouchdown;
                        }

                        // Fill information for the stats
                        flight.HasStalled = floghtPoints.Any(e => e.Event == FlightEventType.StallSet && e.EventValue == 1);
                        // Bank and pitch use absolute values, so left and right (or nose up and
                        // down) count alike. With no points these Max and Min calls throw, and the
                        // outer catch reports the failure.
                        flight.HasOverspeeded = floghtPoints.Any(e => e.Event == FlightEventType.OverspeedSet && e.EventValue == 1);
                        flight.MaxBank = floghtPoints.Max(e => Math.Abs(e.Aircraft.Bank));
                        flight.MaxGForce = floghtPoints.Max(e => e.Aircraft.GForce);
                        flight.MinGForce = floghtPoints.Min(e => e.Aircraft.GForce);
                        flight.MaxPitch = floghtPoints.Max(e => Math.Abs(e.Aircraft.Pitch));

                        
                        // Sends the converted sim aircraft state, the enriched flight, the zipped
                        // points, the zipped score and the checkride verdict in one call.
                        this.RegisterFlightResult = GlobalData.Instance.SoapClient.UpdateAircraftAfterPlayerFlight(GlobalData.Instance.AccessParams, 
                            Helper.SimAircraftToWebServiceModel(simAircraft),
                            flight, 
                            _flightPointsBytes,
                            flightScoreBytes,
                            obtainedCertification);
                        
                        // The local file is rewritten with the server's flight so the stored copy
                        // matches. A save failure is only logged, because the server already holds
                        // the flight.
                        if (this.RegisterFlightResult.Flight != null)
                        {
                            try
                            {
                                flightData.Flight = this.RegisterFlightResult.Flight;
                                FlightTracker.SaveFlightFile(flightData);
                            }
                            catch (Exception ex)
                            {
                                App.LogException(ex, "SaveFlightFile after successful register", null);
                                // Ignore - server returned the flight successfully
                            }

                            if (aircraftComplete.AircraftType.AircraftClass.ShortName == "GLD")
                            {
                                EngineOnDisplay = "N/A";
                                EngineOffDisplay = "N/A";
                            }
                            else
                            {
                                if (this.RegisterFlightResult.Flight.EngineOnTime.HasValue)
                                {
                                    EngineOnDisplay = String.Format("{0:MM/dd/yyyy HH:mm}", this.RegisterFlightResult.Flight.EngineOnTime);
                                }
                                if (this.RegisterFlightResult.Flight.EngineOffTime.HasValue)
                                {
                                    EngineOffDisplay = String.Format("{0:MM/dd/yyyy HH:mm}", this.RegisterFlightResult.Flight.EngineOffTime);
                                }
                            }
                        }

                        // WrongDateDetected only changes the explanatory text.
                        if(this.RegisterFlightResult.WrongDateDetected == true)
                        {
                            TimesTextColor = "Green";
                            TimesTextDisplay = "Time correction needed, adjusted in flight log.";
                        }
                        else
                        {
                            TimesTextColor = "Green";
                            TimesTextDisplay = "All times are read from the simulator UTC clock.";
                        }
                        

                        // Only shows the bonus area when there is at least one XP impact.
                        this.DisplayXPBonuses = this.RegisterFlightResult.XPImpacts != null && this.RegisterFlightResult.XPImpacts.Count > 0;

                        this.TotalReputationChange = this.RegisterFlightResult.ReputationImpacts.Sum(r => r.Delta);

                        // Init the flight history and previous records
                        this.VMFlightHistory.Init();
                        // A rejected flight shows the server message, clears crew and missions,
                        // and offers only OK. This path never calls DeleteFlightFile, so the local
                        // file stays on disk.
                        if (this.RegisterFlightResult.CheatDetected || this.RegisterFlightResult.TooFarFromAnyAirport || this.RegisterFlightResult.OverstressDetected)
                        {
                            this.Status = this.RegisterFlightResult.Message;
                            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                            {
                                CrewVMs.Clear();
                                SecondaryMissions.Clear();

                                this.ShowLoader = false;
                                this.ShowRegisterButton = false;
                                this.ShowOKButton = true;
                            });
                        }
                        else
                        {
                            // Bound collections and most display fields are changed on the UI
                            // thread. The lists are cleared first so a repeated registration does
                            // not duplicate entries.
                            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                            {
                                // Verify if this is a holiday flight and play announcement
                                if (this.RegisterFlightResult.RedirectAction == WSRegisterFlightResultRedirectionActionEnum.XMas)
                                {
                                    Helper.PlaySound("Resources\\Sounds\\xmas_flight_registered.wav", true);
                                }

                                this.CrewVMs.Clear();
                                this.SecondaryMissions.Clear();


                                // Airports and crew come only from the returned flight; without it
                                // they keep their previous values.
                                if (this.RegisterFlightResult.Flight != null)
                                {
                                    this.ArrivalAirport = LocalAirportsCache.Instance.GetAirport(this.RegisterFlightResult.Flight.ArrivalActualAirportId);
                                    this.DepartureAirport = LocalAirportsCache.Instance.GetAirport(this.RegisterFlightResult.Flight.DepartureAirportId);


                                    // Init the crew members
                                    if (this.RegisterFlightResult?.Flight?.FlightCrews != null)
                                    {
                                        this.CrewVMs.AddRange(this.RegisterFlightResult.Flight.FlightCrews.Select(rf => new PeopleVM(rf.People, rf.Role)));
                                        // A single crew member means there is no crew to rest, so
                                        // the button needs at least two entries.
                                        this.ShowRestCrewButton = this.RegisterFlightResult.Flight.FlightCrews.Count > 1;
                                    }
                                }
                                // A warped flight shows the server message instead of the XP
                                // animation.
                                if (this.RegisterFlightResult.WarpDetected)
                                {
                                    // If warp, no results
                                    this.Status = this.RegisterFlightResult.Message;
                                }
                                else
                                {
                                    this.ComputeXP(this.RegisterFlightResult);
                                }



                                if (this.RegisterFlightResult.DiscoveredMissions != null)
                                {
                                    this.SecondaryMissions.AddRange(this.RegisterFlightResult.DiscoveredMissions.Select(m=> new MissionVM2(m)).ToList());
                                }
                                
                                // Test flights replace the status with the server message even
                                // when XP was computed.
                                if (flight.Category == FlightCategory.TestAircraft)
                                {
                                    this.Status = this.RegisterFlightResult.Message;
                                }
                                
                                this.ShowLoader = false;
                                this.ShowRegisterButton = false;
                                this.ShowOKButton = true;

                                // The local flight file is deleted only on this accepted path,
                                // after the results have been placed on screen.
                                FlightTracker.DeleteFlightFile(flight.Id);

                                // Auto-play needs both the saved preference and a resolved arrival
                                // airport.
                                if (LocalConf.Current.AutoPlayLocalRadio && this.ArrivalAirport!=null)
                                {
                                    VMNavigation.Instance.VMRadio.PlayFromAirport(this.ArrivalAirport);
                                }
                            });
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception in reading, zipping, grading or uploading ends here. The
                        // register button stays visible so the user can try again.
                        this.ShowLoader = false;
                        this.Status = "Unable to register flight. Verify your Internet connection.";

                        App.HandleException(ex);
                    }
                }).Start();
            });

            // Navigation and window closing run on the UI thread, because OK can also be reached
            // right after the worker-driven state changes.
            this.OKCommand = new BaseCommand(() =>
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    // A redirect from the server takes priority. An enum value not matched below
                    // does nothing, and the screen stays open.
                    if (this.RegisterFlightResult != null && this.RegisterFlightResult.RedirectAction.HasValue)
                    {
                        switch (this.RegisterFlightResult.RedirectAction) {
                            case WSRegisterFlightResultRedirectionActionEnum.FreelanceRoute:
                                {
                                    Navigation.NavigateToFreelanceDashboard(true);
                                }; break;
                            case WSRegisterFlightResultRedirectionActionEnum.RegularRoute:
                                {
                                    Navigation.NavigateToRegularRoutes(true);
                                }; break;
                            case WSRegisterFlightResultRedirectionActionEnum.XMas:
                                {
                                    Navigation.NavigateToXmas(true);
                                }; break;
                        }
                    }
                    else
                    {
                        // Without a detached window id, the screen is assumed to be hosted in the
                        // main navigation.
                        if (this.DetachedWindowId == null)
                        {
                            Navigation.NavigateToHome();
                        }
                        else
                        {
                            Views.WDetachable w = Navigation.FindDetachableWindow(this.DetachedWindowId);
                            if (w != null)
                            {
                                w.Close();
                            }
                        }
                    }
                });
            });

            // Opens the history view for the same flight id the screen was built with.
            this.FlightMapCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToFlightHistory(flight.Id);
            });


            InstallCampCommand = new BaseCommand(() =>
            {
                InstallCamp();
            });
        }

        /// <summary>
        /// Does nothing when Init found no construction kit. The button and the id are cleared only
        /// when navigation reports success, so a refused navigation can be retried.
        /// </summary>
        private void InstallCamp()
        {
            if (_constructionKitId == null)
            {
                return;
            }

            bool ok = Navigation.NavigateToBaseCampInstall(_constructionKitId.Value);

            if (ok)
            {
                ShowInstallCampButton = false;
                _constructionKitId = null;
            }
        }

        /// <summary>
        /// Asks for confirmation, then sends the rest request for the current company and flight
        /// through Async.Run. A failed result shows its message in a message box on the UI thread.
        /// </summary>
        private void RestCrew()
        {
            MessageBoxResult res = MessageBox.Show("Rest all flight crew for 8 hours?", "Rest Crew", MessageBoxButton.OKCancel);
            if (res == MessageBoxResult.OK)
            {
                        Async.Run(() =>
                        {
                            WSBrariTecResult<bool> soapResult = this.SoapClient.RestFlightCrew(AccessParams, CurrentCompany.Id, Flight.Id);

                            if (!soapResult.IsOk)
                            {
                                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                                {
                                    MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                                });
                            }
                         
                        // Hidden after any answer, successful or not, so the request is not sent
                        // twice from this screen.
                        this.ShowRestCrewButton = false;

                        }, message: "Gathering data, please wait...");


            }
        }

        /// <summary>
        /// Loads the saved checkride tests, shows them, and counts passed tests as the grade. The
        /// server decides certification from the grade and the total. Without a checkride file it
        /// returns false without a server call and leaves CheckrideResult unset.
        /// </summary>
        private bool ComputeCheckride(Flight flight)
        {
            bool obtainedCertification = false;
            CheckrideSaveFlightData saveFlightData = EventTrackerCheckride.LoadCheckrideFile(flight.Id);
            if (saveFlightData != null)
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.CheckrideTests.Clear();
                    this.CheckrideTests.AddRange(saveFlightData.Tests);
                });


                // Grade is the number of Passed tests; 7 passed out of 9 gives "(7 out of 9
                // exercises succeeded)."
                int grade = saveFlightData.Tests.Count(t => t.Status == CheckrideTestBase.CheckrideStatus.Passed);

                // The pass threshold is not applied here; GrantCertification returns the verdict.
                obtainedCertification = GlobalData.Instance.SoapClient.GrantCertification(GlobalData.Instance.AccessParams, GlobalData.Instance.People.Id, _aircraft.Id, grade, saveFlightData.Tests.Count);
                string gradeDetails = $"({grade} out of {saveFlightData.Tests.Count} exercises succeeded)." ;
                string textResult = "";
                if(obtainedCertification)
                {
                    textResult = "You passed your practical exam " + gradeDetails;
                }
                else
                {
                    textResult = "You failed your practical exam, you can pass it again as soon you are ready " + gradeDetails;
                }
                this.CheckrideResult = textResult;
                // Aircraft data is reloaded after grading, whatever the verdict.
                GlobalData.Instance.LoadGlobalAircraftsInUIThread();
            }
            return obtainedCertification;
        }

        /// <summary>
        /// Runs blocking SOAP calls. The construction-kit lookup comes before the automatic
        /// registration, so the camp button state is set before registration starts.
        /// </summary>
        public override void Init()
        {
            base.Init();


            //find out if the current flight allows to build a base camp on arrival
            var cargoToDeliver = SoapClient.GetCargosAndChartersInAircraft(this.AccessParams, this.CurrentCompany.Id, this.Aircraft.Id)
                .Cargos.FirstOrDefault(c=> c.Merchandise?.MerchandiseType?.ShortId == MerchandiseTypeShortId.ConstructionKit);
            // Only the first construction-kit cargo is used, even when several are loaded.
            if (cargoToDeliver != null)
            {
                _constructionKitId = cargoToDeliver.MerchandiseId;
                ShowInstallCampButton = true;
            }




            // Check for chained missions and automatically register flight!
            if(!GlobalData.Instance.TCPWorld.CheckDisconnectionAfterFlightTracking())
            {
                // When no disconnection is reported after tracking, registration starts without
                // the user pressing the button.
                this.RegisterFlightCommand.Execute(null);
            }
        }
        /// <summary>
        /// Animates the XP bar on a separate high-priority thread so the sleeps in
        /// AnimateLevelProgression do not block the UI thread that calls it. When the player levels
        /// up, the bar fills to 1, resets to 0, plays a ding, switches the level label, then fills
        /// to the new level's fraction.
        /// </summary>
        private void ComputeXP(WSRegisterFlightResult flightResult)
        {
            ThreadCatch threadCatch = new ThreadCatch(() =>
            {
                this.LevelStatus = $"Level {flightResult.LevelStart}";
                // With XPStart 300 and LevelStartMaxXP 1000 the bar starts at 0.3. With no level
                // up and XPEnd 700 it animates to 0.7.
                this.LevelProgression = (double)flightResult.XPStart / (double)flightResult.LevelStartMaxXP;
                if (flightResult.LevelUp)
                {
                    AnimateLevelProgression(this.LevelProgression, 1);
                    this.LevelProgression = 0;
                    Helper.PlaySound("Resources\\Sounds\\ding.mp3", false);
                    this.LevelStatus = $"Level {flightResult.LevelEnd}";
                    // The fraction on the new level uses LevelEndMaxXP; XPEnd 200 of 1500 gives
                    // about 0.133.
                    double level2Progression = (double)flightResult.XPEnd / (double)flightResult.LevelEndMaxXP;
                    AnimateLevelProgression(this.LevelProgression, level2Progression);
                }
                else
                {
                    double level1Progression = (double)flightResult.XPEnd / (double)flightResult.LevelStartMaxXP;
                    AnimateLevelProgression(this.LevelProgression, level1Progression);
                }

                this.LevelDisplay=$"{flightResult.XPEnd}/{flightResult.LevelEndMaxXP}";
            });
            // Priority must be set before Start, while the thread has not yet run.
            threadCatch.Thread.Priority = ThreadPriority.Highest;
            threadCatch.Start();
        }

        /// <summary>
        /// Steps LevelProgression linearly from start to end every 16 ms, taking about 5 seconds
        /// per half bar. It blocks the calling thread for the whole animation, then sets the exact
        /// end value.
        /// </summary>
        private void AnimateLevelProgression(double start, double end)
        {
            int interval = 16; //ms
            double delta = end - start;
            // Delta 0.4 gives 0.4 / 0.5 * 5000 / 16 = 250 steps, about 4 s; a full bar gives 625
            // steps. A zero or negative delta gives no steps, and the bar jumps straight to end.
            int times = (int)(delta / 0.5 * 5000 / interval);
            for (double i = 0; i < times; i++)
            {
                double k = i / times;
                this.LevelProgression = start + k * delta;
                System.Threading.Thread.Sleep(interval);
            }
            // The loop stops one step short of end, so this final assignment lands the bar exactly
            // on end.
            this.LevelProgression = end;
        }
    }
}
