/*
 * View model for generating a freelance route schedule. The constructor restores the last
 * generation settings from LocalConf. Init and Refresh fetch the last scheduled aircraft type from
 * the server and rebuild the favourite-airport lists. A generate command runs on a worker thread.
 * It picks the aircraft type from the server or from the simulator, clamps the distances, and
 * builds a schedule from either the favourite airports or the selected airline's routes. It then
 * asks the server for pay and XP. Accepting sends the schedule back and navigates to the
 * dashboard. The map must be supplied through SetMap, because centering and best-view calls use
 * the airline selector's map.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls.Navigation;

namespace BrariTec.Client
{
    public class VMFreelanceRouteGeneration : BaseViewModel
    {
        private int _distanceMinNM;
        /// <summary>
        /// Lower bound, in nautical miles, for generated legs. OnPropertyChanged keeps it no higher
        /// than DistanceMaxNM.
        /// </summary>
        public int DistanceMinNM
        {
            get { return _distanceMinNM; }
            set
            {
                _distanceMinNM = value;
                OnPropertyChanged(nameof(DistanceMinNM));
            }
        }

        private int _distanceMaxNM;
        public int DistanceMaxNM
        {
            get { return _distanceMaxNM; }
            set
            {
                _distanceMaxNM = value;
                OnPropertyChanged(nameof(DistanceMaxNM));
            }
        }

        private int _flightsCount;
        public int FlightsCount
        {
            get { return _flightsCount; }
            set
            {
                _flightsCount = value;
                OnPropertyChanged(nameof(FlightsCount));
            }
        }

        /// <summary>
        /// Hub passed to the schedule generator; it is cleared whenever the dataset switches.
        /// </summary>
        private Airport _selectedAirportHub;
        public Airport SelectedAirportHub
        {
            get { return _selectedAirportHub; }
            set
            {
                _selectedAirportHub = value;
                OnPropertyChanged(nameof(SelectedAirportHub));
            }
        }

        private AirportMapVM _selectedAirport;
        public AirportMapVM SelectedAirport
        {
            get { return _selectedAirport; }
            set
            {
                _selectedAirport = value;
                OnPropertyChanged(nameof(SelectedAirport));
            }
        }

        private VMFreelanceRouteSchedule _VMFreelanceRouteSchedule;
        public VMFreelanceRouteSchedule VMFreelanceRouteSchedule
        {
            get { return _VMFreelanceRouteSchedule; }
            set
            {
                _VMFreelanceRouteSchedule = value;
                OnPropertyChanged(nameof(VMFreelanceRouteSchedule));
            }
        }

        private AircraftType _aircraftType;

        public AircraftType AircraftType
        {
            get { return _aircraftType; }
            set
            {
                _aircraftType = value;
                OnPropertyChanged(nameof(AircraftType));
            }
        }

        /// <summary>
        /// Aircraft type of the last schedule, as returned by the server in Load.
        /// GenerateWithLastAircraftTypeCommand uses it instead of the simulator.
        /// </summary>
        private AircraftType _lastAircraftType;
        public AircraftType LastAircraftType
        {
            get { return _lastAircraftType; }
            set
            {
                _lastAircraftType = value;
                OnPropertyChanged(nameof(LastAircraftType));
            }
        }

        /// <summary>
        /// Set only when the server returned a last aircraft type; otherwise it keeps its previous
        /// value.
        /// </summary>
        private string _generateButtonText;
        public string GenerateButtonText
        {
            get { return _generateButtonText; }
            set
            {
                _generateButtonText = value;
                OnPropertyChanged(nameof(GenerateButtonText));
            }
        }

        private bool _filterOnSpeed;
        public bool FilterOnSpeed
        {
            get { return _filterOnSpeed; }
            set
            {
                _filterOnSpeed = value;
                OnPropertyChanged(nameof(FilterOnSpeed));
            }
        }

        private int _selectedComboIndex;
        /// <summary>
        /// Dataset choice: index 1 means favourite airports, and any other index means the selected
        /// airline's routes. It is written to LocalConf on every change.
        /// </summary>
        public int SelectedComboIndex
        {
            get { return _selectedComboIndex; }
            set
            {
                _selectedComboIndex = value;
                OnPropertyChanged(nameof(SelectedComboIndex));
            }
        }

        private int _startFlightNumber;
        public int StartFlightNumber
        {
            get { return _startFlightNumber; }
            set
            {
                _startFlightNumber = value;
                OnPropertyChanged(nameof(StartFlightNumber));
            }
        }

        private bool _useFavAirports;
        public bool UseFavAirports
        {
            get { return _useFavAirports; }
            set
            {
                _useFavAirports = value;
                OnPropertyChanged(nameof(UseFavAirports));
            }
        }

        private bool _hasNoFavAirports;
        public bool HasNoFavAirports
        {
            get { return _hasNoFavAirports; }
            set
            {
                _hasNoFavAirports = value;
                OnPropertyChanged(nameof(HasNoFavAirports));
            }
        }

        public VMAirlabsAirlinesSelect VMAirlabsAirlinesSelect { get; set; }
        public ObservableRangeCollection<AirportMapVM> FavMapAirports { get; set; }
        public ObservableRangeCollection<Airport> FavAirports { get; set; }

        public BaseCommand ManageFavAirportsCommand { get; set; }
        public BaseCommand GenerateCommand { get; set; }
        public BaseCommand GenerateWithLastAircraftTypeCommand { get; set; }
        public BaseCommand AcceptCommand { get; set; }

        public RadMap Map { get; set; }


        public VMFreelanceRouteGeneration()
        {
            VMAirlabsAirlinesSelect = new VMAirlabsAirlinesSelect();
            FavMapAirports = new ObservableRangeCollection<AirportMapVM>();
            FavAirports = new ObservableRangeCollection<Airport>();

            FlightsCount = LocalConf.Current.LastFreelanceRouteFlightsCount;
            // A stored count below 2 is raised to 2; for example, a stored 0 becomes 2.
            if (FlightsCount < 2)
            {
                FlightsCount = 2;
            }
            // Min is set before max, and each setter runs the ordering rule. With stored values
            // 100 and 500, setting min 100 while max is still 0 first pushes max to 200, and then
            // max is overwritten with 500.
            DistanceMinNM = LocalConf.Current.LastFreelanceRouteDistanceMinNM;
            DistanceMaxNM = LocalConf.Current.LastFreelanceRouteDistanceMaxNM;
            FilterOnSpeed = LocalConf.Current.LastFreelanceRouteFilterOnSpeed;

            // Both generate commands share CMDGenerate; the flag only selects where the aircraft
            // type comes from.
            GenerateCommand = new BaseCommand(() => CMDGenerate(false));
            GenerateWithLastAircraftTypeCommand = new BaseCommand(() => CMDGenerate(true));
            AcceptCommand = new BaseCommand(CMDAccept);
            ManageFavAirportsCommand = new BaseCommand(() => Navigation.NavigateToFavAirports());

            // Next(1, 100) yields 1 to 99, so the start number is a multiple of 100 from 100 to
            // 9900; a draw of 37 gives 3700.
            StartFlightNumber = new Random().Next(1, 100) * 100;
        }

        private bool _init;

        /// <summary>
        /// Server and cache work happens first. Bound collections and flags are changed only inside
        /// InvokeOnUIThread.
        /// </summary>
        private void Load()
        {
            WSBrariTecResult<AircraftType> soapResult = SoapClient.GetFreelanceRouteLastScheduleAircraftType(AccessParams, CurrentCompany.Id);
            LastAircraftType = soapResult.Content;
            if (LastAircraftType != null)
            {
                GenerateButtonText = "Generate a Schedule for " + LastAircraftType.DisplayName;
            }

            List<Airport> favAirports = new List<Airport>();

            // Iterates over a ToList copy so that RemoveFavAirport can change the stored list
            // during the loop. Favourites whose airport is not found in the local cache are
            // dropped from the configuration.
            foreach (LocalConf.FavAirport favAirport in LocalConf.Current.FavAirports.ToList())
            {
                Airport airport = LocalAirportsCache.Instance.GetAirportQuick(favAirport.AirportId);
                if (airport == null)
                {
                    LocalConf.Current.RemoveFavAirport(favAirport.AirportId);
                }
                else
                {
                    favAirports.Add(airport);
                }
            }
            // Sorted by ICAO; the map view models are built in the same order.
            favAirports = favAirports.OrderBy(a => a.ICAO).ToList();
            List<AirportMapVM> favMapAirports = favAirports.Select(a => new AirportMapVM(a)).ToList();

            ViewModelBase.InvokeOnUIThread(() =>
            {
                FavAirports.Clear();
                FavAirports.AddRange(favAirports);

                FavMapAirports.Clear();
                FavMapAirports.AddRange(favMapAirports);

                HasNoFavAirports = favAirports.Count == 0;

                // The map is re-centered only while the favourites dataset is active.
                if (UseFavAirports)
                {
                    CenterMapOnFavAirports();
                }
            });
        }

        /// <summary>
        /// The airline selector is initialised before Load. Restoring the dataset index on the UI
        /// thread also runs the UseFavAirports cascade in OnPropertyChanged.
        /// </summary>
        public override void Init()
        {
            base.Init();

            VMAirlabsAirlinesSelect.Init();

            Load();

            ViewModelBase.InvokeOnUIThread(() =>
            {
                SelectedComboIndex = LocalConf.Current.LastFreelanceRouteDatasetIndex;
            });
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }
        public override bool ShouldAutoRefresh()
        {
            return true;
        }

        /// <summary>
        /// Keeps min no higher than max. Raising min above max sets max to twice min (min 300 with
        /// max 200 gives max 600). Lowering max below min sets min to half of max (max 100 with min
        /// 300 gives min 50). Each correction goes through a setter and is checked again, but the
        /// new pair already satisfies the rule.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(DistanceMinNM))
            {
                if (DistanceMinNM > DistanceMaxNM)
                {
                    DistanceMaxNM = DistanceMinNM * 2;
                }
            }
            else if (propertyName == nameof(DistanceMaxNM))
            {
                if (DistanceMinNM > DistanceMaxNM)
                {
                    DistanceMinNM = DistanceMaxNM / 2;
                }
            }
            else if (propertyName == nameof(SelectedComboIndex))
            {
                // The setter always raises its change, so the UseFavAirports branch runs on every
                // index assignment, even an unchanged one.
                UseFavAirports = SelectedComboIndex == 1;
                LocalConf.Current.LastFreelanceRouteDatasetIndex = SelectedComboIndex;
            }
            else if (propertyName == nameof(UseFavAirports))
            {
                // Switching to favourites clears the airline selection and fits the map to the
                // favourites. Switching away selects the first airline, or null when there are
                // none. Either way the previous schedule and hub are discarded.
                if (UseFavAirports)
                {
                    VMAirlabsAirlinesSelect.SelectAirline(null);
                    CenterMapOnFavAirports();
                }
                else
                {
                    VMAirlabsAirlinesSelect.SelectAirline(VMAirlabsAirlinesSelect.Airlines.FirstOrDefault());
                }
                VMFreelanceRouteSchedule = null;
                SelectedAirportHub = null;
            }
        }

        /// <summary>
        /// Runs on a ThreadCatch thread. The routes loader is shown first and hidden on every exit
        /// path: no aircraft detected, a generation exception, or after the server result has been
        /// queued to the UI thread.
        /// </summary>
        private void CMDGenerate(bool useLastAircraftType)
        {
            VMFreelanceRouteSchedule = null;
            VMAirlabsAirlinesSelect.ShowRoutesLoader = true;
            ThreadCatch thread = new ThreadCatch(() =>
            {
                FreelanceRouteSchedule schedule = null;
                if (useLastAircraftType)
                {
                    AircraftType = LastAircraftType;
                }
                else
                {
                    // The two messages cover a missing simulator and a missing aircraft. A null
                    // addon or an addon without a type stops generation.
                    AircraftAddon aircraftAddon = GlobalData.Instance.SimLinkManager.DetectAircraftAddonFromSim("No simulator detected. Please load the aircraft you want to use to fly the routes in your simulator.", "No aircraft detected. Please load the aircraft you want to use to fly the routes in your simulator.");
                    if(aircraftAddon==null || aircraftAddon.AircraftType == null)
                    {
                        VMAirlabsAirlinesSelect.ShowRoutesLoader = false;
                        return;
                    }
                    AircraftType = aircraftAddon.AircraftType;
                }

                try
                {
                    // Clamps to the aircraft's range, truncating any fraction. With max 3000, min
                    // 2800 and a range of 2500.7, max becomes 2500. That setter immediately lowers
                    // min to 1250, so the check below stays false.
                    if (DistanceMaxNM > AircraftType.maximumRangeInNM)
                    {
                        DistanceMaxNM = (int)AircraftType.maximumRangeInNM;
                    }
                    if (DistanceMinNM > DistanceMaxNM)
                    {
                        DistanceMinNM = 0;
                    }
                    // The favourites overload takes the airport list. The airline overload takes
                    // the selected airline, its routes and the speed filter.
                    if (UseFavAirports)
                    {
                        schedule = FreelanceRoutesBusiness.GenerateFreelanceRouteSchedule(FavAirports.ToList(), AircraftType, SelectedAirportHub, FlightsCount, DistanceMinNM, DistanceMaxNM, StartFlightNumber);
                    }
                    else
                    {
                        schedule = FreelanceRoutesBusiness.GenerateFreelanceRouteSchedule(VMAirlabsAirlinesSelect.SelectedAirline, VMAirlabsAirlinesSelect.Routes.ToList(), AircraftType, SelectedAirportHub, FlightsCount, DistanceMinNM, DistanceMaxNM, FilterOnSpeed, StartFlightNumber);
                    }
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(App.Current.MainWindow, ex.Message);
                    });
                    VMAirlabsAirlinesSelect.ShowRoutesLoader = false;
                    return;
                }

                // Sends the locally generated schedule so that the server can compute its pay and
                // XP.
                WSBrariTecResult<FreelanceRouteSchedule> soapResult = SoapClient.ComputeFreelanceRouteSchedulePayAndXP(AccessParams, CurrentCompany.Id, schedule);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    // Settings are persisted only on success, together with the schedule's airline
                    // id. The map is then fitted to the schedule.
                    if (soapResult.IsOk)
                    {
                        VMFreelanceRouteSchedule = new VMFreelanceRouteSchedule(soapResult.Content);
                        LocalConf.Current.LastFreelanceRouteAirlabsAirline = schedule.FR24AirlineId;
                        LocalConf.Current.LastFreelanceRouteFlightsCount = FlightsCount;
                        LocalConf.Current.LastFreelanceRouteDistanceMinNM = DistanceMinNM;
                        LocalConf.Current.LastFreelanceRouteDistanceMaxNM = DistanceMaxNM;
                        LocalConf.Current.LastFreelanceRouteFilterOnSpeed = FilterOnSpeed;
                        LocalConf.Current.Save(true);

                        VMFreelanceRoute.SetMapBestView(VMAirlabsAirlinesSelect.Map, schedule);
                    }
                    else
                    {
                        MessageBox.Show(App.Current.MainWindow, soapResult.Message);
                    }
                });
                VMAirlabsAirlinesSelect.ShowRoutesLoader = false;
            });
            thread.Start();
        }

        /// <summary>
        /// Sends the current schedule to the server under a wait message. On success the returned
        /// aircraft is added to the global aircraft and the app navigates to the freelance
        /// dashboard; otherwise the server message is shown.
        /// </summary>
        private void CMDAccept()
        {
            Async.Run(() =>
            {
                WSBrariTecResult<Aircraft> airFrame = SoapClient.AcceptFreelanceRouteSchedule(AccessParams, CurrentCompany.Id, VMFreelanceRouteSchedule.Schedule);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (airFrame.IsOk)
                    {
                        GlobalData.Instance.AddGlobalAircraft(airFrame.Content);
                        Navigation.NavigateToFreelanceDashboard(true);
                    }
                    else
                    {
                        MessageBox.Show(App.Current.MainWindow, airFrame.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Fits the selector's map to the latitude and longitude of every favourite airport.
        /// </summary>
        public void CenterMapOnFavAirports()
        {
            List<Location> locs = FavAirports.Select(a => new Location(a.Latitude, a.Longitude)).ToList();
            Helper.SetBestView(VMAirlabsAirlinesSelect.Map, locs);
        }

        /// <summary>
        /// The same map goes to the airline selector, whose Map is the one used by
        /// CenterMapOnFavAirports and SetMapBestView.
        /// </summary>
        public void SetMap(RadMap map)
        {
            Map = map;
            VMAirlabsAirlinesSelect.Map = map;
        }
    }
}
