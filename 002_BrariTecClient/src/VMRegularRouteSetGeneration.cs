/*
 * Backs the screen that builds a set of regular routes for one aircraft. The user picks a distance
 * range, a count of distinct routes, a weekly frequency, a crew and an airport source: either
 * selected favourite airports or the routes of an airline in VMAirlabsAirlinesSelect.
 * OnPropertyChanged is the hub that keeps derived values consistent and saves choices to
 * LocalConf. CMDGenerate runs GenerateSet on a worker thread to fill _routes, then shows them as
 * VMRegularRoute items and map tracks. CMDAccept stamps crew and options onto _routes and sends
 * them to the server. The nested row view models call back into this class whenever their
 * selection changes.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMRegularRouteSetGeneration : BaseViewModel
    {
        /// <summary>
        /// Every property below raises OnPropertyChanged on each assignment, even when the value is
        /// unchanged, so its reactions in OnPropertyChanged run again.
        /// </summary>
        private int _distanceMinNM;        
        private int _distanceMaxNM;
        private int _numberofDistinctRoutes;
        private int _weeklyFlightFrequency;
        private int _maxWeeklyFlightFrequency;
        private int _flightsCount;
        private Api.Airport _selectedAirportHub;
        private AirportMapVM _selectedAirport;
        private int _selectedComboIndex;
        private int _startFlightNumber;
        private bool _useFavAirports;
        private bool _hasNoFavAirports;
        private VMSelectablePeople _selectedPilot;
        private VMSelectablePeople _selectedCopilot;
        private VMGlobalAircraft _selectedAircraft;
        private bool _showCopilots;
        private bool _showAttendants;
        private string _attendantsCountText;
        private string _attendantsCountColor;
        private int _neededAttendants;
        private bool _flyInSim;
        private bool _enableFlyInSim;
        private string _flyInSimTooltip;

        private VMRegularRoute _selectedRoute;
        private string _routeSetTag;
        private System.Windows.Media.Color _color;
        private bool _canGenerateSet;
        private bool _canAcceptSet;
        /// <summary>
        /// Generated routes from the last successful GenerateSet. Null until then, and CanAcceptSet
        /// stays false while it is null. CMDAccept edits these objects in place before sending
        /// them.
        /// </summary>
        private List<RegularRoute> _routes;

        public int DistanceMinNM
        {
            get { return _distanceMinNM; }
            set { _distanceMinNM = value; OnPropertyChanged("DistanceMinNM"); }
        }
        public int DistanceMaxNM
        {
            get { return _distanceMaxNM; }
            set { _distanceMaxNM = value; OnPropertyChanged("DistanceMaxNM"); }
        }
        public int NumberOfDistinctRoutes
        {
            get { return _numberofDistinctRoutes; }
            set { _numberofDistinctRoutes = value; OnPropertyChanged("NumberOfDistinctRoutes"); }
        }
        public int WeeklyFlightFrequency
        {
            get { return _weeklyFlightFrequency; }
            set { _weeklyFlightFrequency = value; OnPropertyChanged("WeeklyFlightFrequency"); }
        }
        public int MaxWeeklyFlightFrequency
        {
            get { return _maxWeeklyFlightFrequency; }
            set { _maxWeeklyFlightFrequency = value; OnPropertyChanged("MaxWeeklyFlightFrequency"); }
        }
        public int FlightsCount
        {
            get { return _flightsCount; }
            set { _flightsCount = value; OnPropertyChanged("FlightsCount"); }
        }
        public Api.Airport SelectedAirportHub
        {
            get { return _selectedAirportHub; }
            set { _selectedAirportHub = value; OnPropertyChanged("SelectedAirportHub"); }
        }
        public AirportMapVM SelectedAirport
        {
            get { return _selectedAirport; }
            set { _selectedAirport = value; OnPropertyChanged("SelectedAirport"); }
        }
        public int SelectedComboIndex
        {
            get { return _selectedComboIndex; }
            set { _selectedComboIndex = value; OnPropertyChanged("SelectedComboIndex"); }
        }
        public int StartFlightNumber
        {
            get { return _startFlightNumber; }
            set { _startFlightNumber = value; OnPropertyChanged("StartFlightNumber"); }
        }
        public bool UseFavAirports
        {
            get { return _useFavAirports; }
            set { _useFavAirports = value; OnPropertyChanged("UseFavAirports"); }
        }
        public bool HasNoFavAirports
        {
            get { return _hasNoFavAirports; }
            set { _hasNoFavAirports = value; OnPropertyChanged("HasNoFavAirports"); }
        }
        public VMSelectablePeople SelectedPilot
        {
            get { return _selectedPilot; }
            set { _selectedPilot = value; OnPropertyChanged("SelectedPilot"); }
        }
        public VMSelectablePeople SelectedCopilot
        {
            get { return _selectedCopilot; }
            set { _selectedCopilot = value; OnPropertyChanged("SelectedCopilot"); }
        }
        public VMGlobalAircraft SelectedAircraft
        {
            get { return _selectedAircraft; }
            set { _selectedAircraft = value; OnPropertyChanged("SelectedAircraft"); }
        }
        public bool ShowCopilots
        {
            get { return _showCopilots; }
            set { _showCopilots = value; OnPropertyChanged("ShowCopilots"); }
        }
        public bool ShowAttendants
        {
            get { return _showAttendants; }
            set { _showAttendants = value; OnPropertyChanged("ShowAttendants"); }
        }
        public string AttendantsCountText
        {
            get { return _attendantsCountText; }
            set { _attendantsCountText = value; OnPropertyChanged("AttendantsCountText"); }
        }
        public string AttendantsCountColor
        {
            get { return _attendantsCountColor; }
            set { _attendantsCountColor = value; OnPropertyChanged("AttendantsCountColor"); }
        }
        public int NeededAttendants
        {
            get { return _neededAttendants; }
            set { _neededAttendants = value; OnPropertyChanged("NeededAttendants"); }
        }
        public bool FlyInSim
        {
            get { return _flyInSim; }
            set { _flyInSim = value; OnPropertyChanged("FlyInSim"); }
        }
        public bool EnableFlyInSim
        {
            get { return _enableFlyInSim; }
            set { _enableFlyInSim = value; OnPropertyChanged("EnableFlyInSim"); }
        }
        public string FlyInSimTooltip
        {
            get { return _flyInSimTooltip; }
            set { _flyInSimTooltip = value; OnPropertyChanged("FlyInSimTooltip"); }
        }
        
        
        public VMRegularRoute SelectedRoute
        {
            get { return _selectedRoute; }
            set { _selectedRoute = value; OnPropertyChanged("SelectedRoute"); }
        }
        public string RouteSetTag
        {
            get { return _routeSetTag; }
            set { _routeSetTag = value; OnPropertyChanged("RouteSetTag"); }
        }
        public System.Windows.Media.Color Color
        {
            get { return _color; }
            set { _color = value; OnPropertyChanged("Color"); }
        }
        public bool CanGenerateSet
        {
            get { return _canGenerateSet; }
            set { _canGenerateSet = value; OnPropertyChanged("CanGenerateSet"); }
        }
        public bool CanAcceptSet
        {
            get { return _canAcceptSet; }
            set { _canAcceptSet = value; OnPropertyChanged("CanAcceptSet"); }
        }
        /// <summary>
        /// Supplies the airline and its routes when favourites are not used. It also owns the map
        /// that CenterMapOnFavAirports moves and the loader flag shown during generation.
        /// </summary>
        public VMAirlabsAirlinesSelect VMAirlabsAirlinesSelect { get; set; }
        /// <summary>
        /// Hub choices: only the favourites whose IsSelected is set, rebuilt by
        /// ComputeComboFavAirports.
        /// </summary>
        public ObservableRangeCollection<Api.Airport> ComboFavAirports { get; set; }
        /// <summary>
        /// Map markers for favourite airports. Load fills it with every favourite, and VMFavAirport
        /// adds or removes its own marker when toggled.
        /// </summary>
        public ObservableRangeCollection<AirportMapVM> FavMapAirports { get; set; }
        public ObservableRangeCollection<VMFavAirport> FavAirports { get; set; }
        public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }
        public ObservableRangeCollection<VMSelectablePeople> Pilots { get; set; }
        public ObservableRangeCollection<VMSelectablePeople> Copilots { get; set; }
        public ObservableRangeCollection<VMSelectablePeople> Attendants { get; set; }
        public ObservableRangeCollection<VMRegularRoute> Routes { get; set; }
        /// <summary>
        /// Tracks for all generated routes, rebuilt by ComputeTracks. SelectedRouteTracks holds at
        /// most the one track of SelectedRoute.
        /// </summary>
        public ObservableRangeCollection<Telerik.Windows.Controls.Map.PathData> RouteTracks { get; set; }
        public ObservableRangeCollection<Telerik.Windows.Controls.Map.PathData> SelectedRouteTracks { get; set; }
        
        public BaseCommand ManageFavAirportsCommand { get; set; }        
        public BaseCommand GenerateCommand { get; set; }
        public BaseCommand AcceptCommand { get; set; }



        public VMMapData VMMapData { get; set; }
        public Telerik.Windows.Controls.RadMap Map { get; set; }

        public World World { get; set; }

        /// <summary>
        /// Collections are created before any property is set, because setters such as Color reach
        /// OnPropertyChanged, which walks Routes and clears RouteTracks and SelectedRouteTracks.
        /// </summary>
        public VMRegularRouteSetGeneration()
        {
            this.VMAirlabsAirlinesSelect = new VMAirlabsAirlinesSelect();

            FavMapAirports = new ObservableRangeCollection<AirportMapVM>();
            ComboFavAirports = new ObservableRangeCollection<Api.Airport>();            

            FavAirports = new ObservableRangeCollection<VMFavAirport>();
            Pilots = new ObservableRangeCollection<VMSelectablePeople>();
            Copilots = new ObservableRangeCollection<VMSelectablePeople>();
            Attendants = new ObservableRangeCollection<VMSelectablePeople>();
            Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            Routes = new ObservableRangeCollection<VMRegularRoute>();
            RouteTracks = new ObservableRangeCollection<Telerik.Windows.Controls.Map.PathData>();            
            SelectedRouteTracks = new ObservableRangeCollection<Telerik.Windows.Controls.Map.PathData>();

            VMMapData = new VMMapData(false, false, false, true);
            VMMapData.ShowAirports = false;

            World = GlobalData.Instance.CurrentWorld;
            
            FlightsCount = LocalConf.Current.LastFreelanceRouteFlightsCount;
            if (FlightsCount < 2)
            {
                FlightsCount = 2;
            }

            // Max is set before min, so min is still 0 and cannot exceed it yet. Setting min
            // afterwards applies the min-greater-than-max rule. For example, stored min 500 and
            // max 300 raise max to 1000, and the new max is written back to LocalConf.
            DistanceMaxNM = LocalConf.Current.LastFreelanceRouteDistanceMaxNM;
            DistanceMinNM = LocalConf.Current.LastFreelanceRouteDistanceMinNM;
                        
            this.GenerateCommand = new BaseCommand(CMDGenerate);
            this.AcceptCommand = new BaseCommand(CMDAccept);
            ManageFavAirportsCommand = new BaseCommand(() => Navigation.NavigateToFavAirports());

            Random rand = new Random();
            // Random.Next excludes its upper bound, so the start number is a multiple of 100 from
            // 100 to 9900. For example, 37 gives 3700 and the tag "Set #3700".
            StartFlightNumber = rand.Next(1, 100) * 100;
            RouteSetTag = $"Set #{StartFlightNumber}";
            Color = System.Windows.Media.Colors.Blue;
            // Setting 3 routes gives a MaxWeeklyFlightFrequency of 7 in OnPropertyChanged. The
            // frequency of 2 then makes FlightsCount 3 × 2 = 6, and the call below recomputes the
            // same 6.
            NumberOfDistinctRoutes = 3;
            WeeklyFlightFrequency = 2;
            ComputeWeeklyFlightsCount();
        }
        /// <summary>
        /// Builds every list off the UI thread and then swaps the bound collections on the UI
        /// thread in one step. Init and Refresh both call it.
        /// </summary>
        private void Load()
        {
            List<VMFavAirport> favAirports = new List<VMFavAirport>();
            // Iterates a snapshot because a favourite whose airport is missing from the local
            // cache is removed from LocalConf inside the loop.
            foreach (LocalConf.FavAirport fav in LocalConf.Current.FavAirports.ToList())
            {
                Api.Airport a = LocalAirportsCache.Instance.GetAirportQuick(fav.AirportId);
                if (a == null)
                {
                    LocalConf.Current.RemoveFavAirport(fav.AirportId);
                    continue;
                }
                favAirports.Add(new VMFavAirport(this, fav));
            }
            favAirports = favAirports.OrderBy(a => { return a.Airport.ICAO; }).ToList();

            // Pilots start as pilot-category employees with no linked user, meaning AI pilots.
            List<PeopleVM> pilots = GlobalData.Instance.Employees.Where(e => e.People.Category == Api.PeopleCategory.Pilot && !e.People.UserID.HasValue).ToList();            
            
            // A virtual airline adds its members fetched over SOAP. Otherwise the single employee
            // with a UserID is added; First throws if there is none.
            if (CurrentCompany.IsVA)
            {
                var req = SoapClient.VAGetMembersPeoples(AccessParams, CurrentCompany.Id);
                List<Api.People> vaPeoples = req.Content;
                pilots.AddRange(vaPeoples.Select(m => new PeopleVM(m, Api.FlightCrewRole.Pilot)));
            }
            else
            {
                pilots.Add(GlobalData.Instance.Employees.First(e => e.People.UserID.HasValue));
            }

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                FavAirports.Clear();                
                FavAirports.AddRange(favAirports);

                FavMapAirports.Clear();
                FavMapAirports.AddRange(favAirports.Select(f => f.AirportMapVM));

                Pilots.Clear();
                // Each VMSelectablePeople sets IsSelected to false in its constructor, which calls
                // UpdateAttendants once per created row.
                Pilots.AddRange(pilots.OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));

                Copilots.Clear();
                // Copilots take every pilot-category employee, including user-linked ones, but no
                // virtual airline members.
                Copilots.AddRange(GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.Pilot).OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));

                Attendants.Clear();
                Attendants.AddRange(GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.CabinCrew).OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));

                Aircrafts.Clear();
                // Freelance aircraft are excluded; the rest are ordered by identifier.
                var fleet = GlobalData.Instance.Aircrafts.Where(x => x.Aircraft.IsFreelanceAircraft == false).OrderBy(a => a.Aircraft.Identifier);
                Aircrafts.AddRange(fleet);

                HasNoFavAirports = favAirports.Count == 0;

                if (UseFavAirports)
                {
                    CenterMapOnFavAirports();
                }

                // Rebuilds the hub list from the newly loaded favourites and keeps the previous
                // hub if it is still among them.
                this.ComputeComboFavAirports();
            });
        }

        /// <summary>
        /// Child view models are initialised before Load so that map data and the airline list
        /// exist when the lists are filled.
        /// </summary>
        public override void Init()
        {
            base.Init();

            this.VMMapData.Init();
            this.VMAirlabsAirlinesSelect.Init();

            this.Load();

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                // Restoring the index runs the SelectedComboIndex reaction, which switches the
                // airport source and saves the index again. It is queued after Load, so the
                // favourites are in place if centering runs.
                SelectedComboIndex = LocalConf.Current.LastFreelanceRouteDatasetIndex;
            });
        }

        public override void Refresh()
        {
            base.Refresh();
            this.Load();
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
        /// Calls base first so bindings see the new value. Setters called here re-enter this
        /// method, and each re-entry must settle without looping back.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "DistanceMinNM")
            {
                // For example, min 800 against max 500 makes max 1600. The nested DistanceMaxNM
                // call then finds min ≤ max and only saves.
                if (DistanceMinNM > DistanceMaxNM)
                {
                    DistanceMaxNM = DistanceMinNM * 2;
                }
                LocalConf.Current.LastFreelanceRouteDistanceMinNM = DistanceMinNM;
            }
            else if (propertyName == "DistanceMaxNM")
            {
                if (DistanceMinNM > DistanceMaxNM)
                {
                    // For example, max 300 against min 500 makes min 150. Equal values are left
                    // alone.
                    DistanceMinNM = DistanceMaxNM / 2;
                }
                LocalConf.Current.LastFreelanceRouteDistanceMaxNM = DistanceMaxNM;
            }
            else if (propertyName == "SelectedComboIndex")
            {
                // Index 1 means favourite airports; any other index means airline data.
                UseFavAirports = SelectedComboIndex == 1;
                LocalConf.Current.LastFreelanceRouteDatasetIndex = SelectedComboIndex;
            }
            else if (propertyName == "UseFavAirports")
            {
                // Switching to favourites clears the airline choice and frames the favourites.
                // Switching back selects the first airline, or null if the list is empty.
                if (UseFavAirports)
                {
                    this.VMAirlabsAirlinesSelect.SelectAirline(null);
                    CenterMapOnFavAirports();
                }
                else
                {
                    this.VMAirlabsAirlinesSelect.SelectAirline(this.VMAirlabsAirlinesSelect.Airlines.FirstOrDefault());
                }
                
                // The hub came from the previous source, so it is dropped on every switch.
                SelectedAirportHub = null;
            }
            // A separate chain from the one above, so crew, route and colour reactions are checked
            // independently of the distance and source reactions.
            if (propertyName == "SelectedAircraft")
            {
                if (SelectedAircraft == null)
                {
                    ShowCopilots = false;
                }
                else
                {
                    // Copilots are shown only when the aircraft type needs one. The following
                    // calls refresh certification, attendant needs and buttons in that order, so
                    // buttons see the cleared selections.
                    ShowCopilots = SelectedAircraft.AircraftType.needsCopilot;
                }
                ComputeCrewAvailability();
                UpdateAttendants();
                ComputeButtons();
            }
            else if (propertyName == "SelectedPilot")
            {
                // A pilot with a UserID is the player, so flying in the simulator is forced on and
                // locked. An AI pilot unlocks the option and resets it to off.
                if (SelectedPilot != null && SelectedPilot.People.UserID != null)
                {
                    EnableFlyInSim = false;
                    FlyInSimTooltip = "Fly by yourself in the simulator.";
                    FlyInSim = true;
                }
                else
                {
                    EnableFlyInSim = true;
                    FlyInSimTooltip = "Enable the 'Fly in simulator' option to take the role of the AI pilot and fly by yourself in the simulator.";
                    FlyInSim = false;
                }                
                ComputeButtons();
            }
            else if (propertyName == "SelectedCopilot")
            {                
                ComputeButtons();
            }
            else if (propertyName == "SelectedRoute")
            {
                ComputeSelectedRouteTrack();
            }
            else if (propertyName == "Color")
            {
                // Pushes the new colour string onto each displayed route and redraws both track
                // layers so the map shows it.
                foreach (var route in this.Routes)
                {
                    route.Route.Color = this.Color.ToString();
                }

                ComputeTracks();
                ComputeSelectedRouteTrack();
            }
            // Caps the weekly frequency by the route count, using a three-hour reference flight:
            // ceiling(routes / 3) gives the divisor of 7. Routes 1–3 allow 7, 4–6 allow 3, 7–9
            // allow 2, 10–21 allow 1, and 22 or more give a divisor of 8 and a cap of 0. Zero
            // routes give divisor 0 and a cap of 7.
            if (propertyName == "NumberOfDistinctRoutes")
            {
                double transatlanticDurationInMin = 3 * 60;
                int weeklyTransatlanticFlightsForOneDestination = (int)Math.Ceiling(NumberOfDistinctRoutes / (transatlanticDurationInMin / 60));

                MaxWeeklyFlightFrequency = weeklyTransatlanticFlightsForOneDestination > 0 ? 7 / weeklyTransatlanticFlightsForOneDestination : 7;

                // Lowering the frequency here re-enters through WeeklyFlightFrequency; the count
                // is then recomputed once more below.
                if (WeeklyFlightFrequency > MaxWeeklyFlightFrequency)
                {
                    WeeklyFlightFrequency = MaxWeeklyFlightFrequency;
                }

                ComputeWeeklyFlightsCount();
            }
            else if (propertyName == "WeeklyFlightFrequency")
            {
                ComputeWeeklyFlightsCount();
            }

        }

        /// <summary>
        /// Total flights per week: for example, 3 routes × 2 weekly flights = 6.
        /// </summary>
        private void ComputeWeeklyFlightsCount()
        {
            FlightsCount = NumberOfDistinctRoutes * WeeklyFlightFrequency;
        }        

        private void ComputeButtons()
        {
            int selectedAttendantsCount = this.Attendants.Count(a => a.IsSelected);
            // Needs an aircraft, positive routes and frequency, a pilot, a copilot only when
            // copilots are shown, and exactly the needed number of attendants; too many blocks it
            // as well.
            this.CanGenerateSet = SelectedAircraft != null && NumberOfDistinctRoutes > 0 && WeeklyFlightFrequency > 0 && SelectedPilot != null && (!ShowCopilots || (ShowCopilots && SelectedCopilot != null)) && NeededAttendants == selectedAttendantsCount;
            // Accept also needs generated routes. Changing inputs after generating keeps _routes,
            // but Accept stays enabled only while the inputs remain valid.
            this.CanAcceptSet = _routes != null && CanGenerateSet;            
        }

        /// <summary>
        /// Called on aircraft change and by every attendant row when its IsSelected changes, so the
        /// counter and buttons follow each tick.
        /// </summary>
        public void UpdateAttendants()
        {
            if (SelectedAircraft == null)
            {
                NeededAttendants = 0;
                ShowAttendants = false;
                AttendantsCountText = null;
                this.ComputeButtons();
                return;
            }
            Aircraft ac = SelectedAircraft.Aircraft;
            // The needed cabin crew derives from the sum of the three configured seat classes.
            int seats = ac.ConfigEcoSeats + ac.ConfigBusSeats + ac.ConfigFirstSeats;
            NeededAttendants = BrariTec.SharedBusiness.SharedFlightBusiness.GetNeededCrew(seats);
            ShowAttendants = NeededAttendants > 0;

            int selectedAttendantsCount = this.Attendants.Count(a => a.IsSelected);

            // Shows selected/needed, for example "(2/3)", in red until the two counts match.
            AttendantsCountText = $"({selectedAttendantsCount}/{NeededAttendants})";
            if (selectedAttendantsCount == NeededAttendants)
            {
                this.AttendantsCountColor = ConstPalette.MainForegroundColor.ToString();
            }
            else
            {
                this.AttendantsCountColor = "Red";
            }
            this.ComputeButtons();
        }

        /// <summary>
        /// A null aircraft makes everyone available. Unavailable rows are deselected inside
        /// ComputeAvailability, and each deselection triggers UpdateAttendants.
        /// </summary>
        private void ComputeCrewAvailability()
        {
            foreach (var p in this.Pilots)
            {
                p.ComputeAvailability(SelectedAircraft?.Aircraft);
            }
            foreach (var p in this.Copilots)
            {
                p.ComputeAvailability(SelectedAircraft?.Aircraft);
            }
            foreach (var p in this.Attendants)
            {
                p.ComputeAvailability(SelectedAircraft?.Aircraft);
            }

            if (SelectedPilot != null && SelectedPilot.IsAvailable == false)
            {
                SelectedPilot = null;
            }
            // The copilot is also cleared when the new aircraft needs no copilot, so CMDAccept
            // never sends a hidden copilot.
            if (!ShowCopilots || (SelectedCopilot != null && SelectedCopilot.IsAvailable == false))
            {
                SelectedCopilot = null;
            }
        }
        /// <summary>
        /// Clears first, so a null route or a null track leaves the highlight layer empty.
        /// </summary>
        private void ComputeSelectedRouteTrack()
        {
            SelectedRouteTracks.Clear();
            if (SelectedRoute == null)
            {
                return;
            }
            var track = SelectedRoute.ComputeRouteTrack(true);
            if (track != null)
            {
                SelectedRouteTracks.Add(track);
            }
        }

        
        /// <summary>
        /// Does nothing without an aircraft, because GenerateSet reads it unconditionally.
        /// </summary>
        private void CMDGenerate()
        {
            if (SelectedAircraft == null)
            {
                return;
            }
            this.VMAirlabsAirlinesSelect.ShowRoutesLoader = true;
            ThreadCatch thread = new ThreadCatch(() =>
            {
                try
                {
                    GenerateSet();

                    // Wrappers are built on the worker thread; only the collection swap and track
                    // drawing go to the UI thread.
                    List<VMRegularRoute> routesVMs = _routes.Select(r => new VMRegularRoute(null, r)).ToList();

                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        this.Routes.Clear();
                        this.Routes.AddRange(routesVMs);

                        ComputeTracks();

                        // Selecting the first route triggers its highlight track through
                        // OnPropertyChanged.
                        this.SelectedRoute = this.Routes.FirstOrDefault();
                    });
                }
                catch (Exception ex)
                {
                    App.LogException(ex);
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, ex.Message);
                    });
                    // On failure the loader is hidden and the method returns before
                    // ComputeButtons, so buttons keep their earlier state.
                    this.VMAirlabsAirlinesSelect.ShowRoutesLoader = false;
                    return;
                }
                // After a successful run _routes is set, so this is where CanAcceptSet can become
                // true.
                this.ComputeButtons();
                this.VMAirlabsAirlinesSelect.ShowRoutesLoader = false;
            });
            thread.Start();
        }

        /// <summary>
        /// Runs the server call in the background behind a wait message.
        /// </summary>
        private void CMDAccept()
        {
            Async.Run(() =>
            {
                // One crew list is built and the same instance is assigned to every route. A
                // copilot is added only if copilots are shown, and attendants only if any are
                // needed.
                List<RegularRouteCrew> crew = new List<RegularRouteCrew>();
                if (this.SelectedPilot != null)
                {
                    crew.Add(new RegularRouteCrew { PeopleId = this.SelectedPilot.People.Id, People = this.SelectedPilot.People, Role = FlightCrewRole.Pilot });
                }
                if (this.SelectedCopilot != null && ShowCopilots)
                {
                    crew.Add(new RegularRouteCrew { PeopleId = this.SelectedCopilot.People.Id, People = this.SelectedCopilot.People, Role = FlightCrewRole.Copilot });
                }

                if (ShowAttendants)
                {
                    crew.AddRange(this.Attendants.Where(a => a.IsSelected).Select(a => new RegularRouteCrew { PeopleId = a.People.Id, People = a.People, Role = FlightCrewRole.FlightAttendant }));
                }

                // Fly-in-sim, colour and set name are re-read here because the user may change
                // them after generating.
                foreach (var route in _routes)
                {
                    route.CrewMembers = crew;
                    route.FlyInSim = this.FlyInSim;
                    route.Color = this.Color.ToString();
                    route.RouteSetName = this.RouteSetTag;
                }

                var soapResult = SoapClient.CreateRegularRouteSet(AccessParams, CurrentCompany.Id, _routes);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    // Success leaves for the regular routes page; failure shows the server message
                    // and stays on this screen.
                    if (soapResult.IsOk)
                    {
                        Navigation.NavigateToRegularRoutes(true);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }
        /// <summary>
        /// Gathers tracks first and then replaces the collection with one clear and one range add.
        /// Routes whose track is null are skipped.
        /// </summary>
        private void ComputeTracks()
        {
            List<Telerik.Windows.Controls.Map.PathData> tracks = new List<Telerik.Windows.Controls.Map.PathData>();
            foreach (var r in Routes)
            {
                var track = r.ComputeRouteTrack(false);
                if (track != null)
                {
                    tracks.Add(track);
                }
            }
            RouteTracks.Clear();
            RouteTracks.AddRange(tracks);
        }


        /// <summary>
        /// Picks the demand heatmap: passenger unless the aircraft is mostly a cargo carrier. It
        /// assumes 190 lbs per seat against 40 % of the maximum cargo weight less 190. For example,
        /// 150 seats give 28 500 lbs against 0.4 × 49 810 = 19 924 for a 50 000 lbs type, so
        /// passenger. Ten seats give 1900, so cargo. No aircraft means passenger.
        /// </summary>
        private bool ShouldUsePAXHeatmap()
        {
            if (SelectedAircraft == null)
            {
                return true;
            }

            Api.Aircraft ac = SelectedAircraft.Aircraft;
            double theoMaximumPayloadLbs = ac.CurrentSeats * 190.0;
            int maxCargoPayload = ac.AircraftType.maximumCargoWeight - 190;

            if (theoMaximumPayloadLbs > maxCargoPayload * 0.4)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Runs on the worker thread. It builds one RegularRoute per flight of the generated
        /// schedule, with times, weekdays and load, and stores the list in _routes.
        /// </summary>
        private void GenerateSet()
        {
            Random rand = new Random();
            Api.Aircraft ac = SelectedAircraft.Aircraft;
            Api.AircraftType acType = SelectedAircraft.AircraftType;
            
            // Clamping max re-enters OnPropertyChanged. For example, min 2500, max 3000 and range
            // 2000 set max to 2000, and the reaction halves it into min 1000 before the next check
            // runs.
            if (this.DistanceMaxNM > acType.maximumRangeInNM)
            {
                this.DistanceMaxNM = (int)acType.maximumRangeInNM;
            }
            if (this.DistanceMinNM > this.DistanceMaxNM)
            {
                this.DistanceMinNM = 0;
            }
            
            FreelanceRouteSchedule fSchedule = null; 
            // The favourite source uses only selected favourites; the airline source uses the
            // airline's route list. Both take the hub, route count, distance range and start
            // flight number.
            if (this.UseFavAirports)
            {
                fSchedule = FreelanceRoutesBusiness.GenerateFreelanceRouteSchedule(this.FavAirports.Where(a => a.IsSelected).Select(a => a.Airport).ToList(), acType, this.SelectedAirportHub, this.NumberOfDistinctRoutes, this.DistanceMinNM, this.DistanceMaxNM, StartFlightNumber);
            }
            else
            {
                fSchedule = FreelanceRoutesBusiness.GenerateFreelanceRouteSchedule(this.VMAirlabsAirlinesSelect.SelectedAirline, this.VMAirlabsAirlinesSelect.Routes.ToList(), acType, this.SelectedAirportHub, this.NumberOfDistinctRoutes, this.DistanceMinNM, this.DistanceMaxNM, false, StartFlightNumber);
            }
           
            

            _routes = new List<RegularRoute>();

            // Decided once per set, since it depends only on the aircraft.
            bool usePAXHeatmap = ShouldUsePAXHeatmap();

            int flightNumber = StartFlightNumber;
            // Integer days between repeats: frequency 2 gives 3, 3 gives 2, and 4–7 give 1. A slot
            // is that cycle in hours divided among the routes. For example, 3 days × 24 / 3 routes
            // = 24 hours per slot.
            int weeklyDayFlightFrequency = 7 / WeeklyFlightFrequency;
            double slotDuration = weeklyDayFlightFrequency * 24.0 / NumberOfDistinctRoutes;
            for (int i = 0; i < fSchedule.Flights.Count; i++)
            {
                // Flight i may depart in hours [floor(i × slot), floor(i × slot + slot)), counted
                // from the start of the week. With 24-hour slots, i = 1 covers hours 24–47.
                int slotNumber = (int)(i * slotDuration);
                int slotMax = (int)(slotNumber + slotDuration);

                FreelanceRouteFlight flight = fSchedule.Flights[i];
                Api.Airport depAirport = flight.DepartureAirport;
                Api.Airport arrAirport = flight.ArrivalAirport;
                Api.Airport altAirport = LocalAirportsCache.Instance.GetAlternateAirport(arrAirport, ac);

                int timeOffset = 0;
                if (flight.DepartureAirport.TimeOffsetInSec.HasValue)
                {
                    // Whole-hour offset from seconds: for example, 19 800 s becomes 5.
                    timeOffset = (int)(flight.DepartureAirport.TimeOffsetInSec.Value / 60 / 60);
                }

                double[,] heatmap = null;

                if (usePAXHeatmap)
                {
                    heatmap = BrariTec.SharedBusiness.SharedHeatmapBusiness.GenerateAirportWeeklyPAXHeatmap(flight.DepartureAirportId, timeOffset);
                }
                else
                {
                    heatmap = BrariTec.SharedBusiness.SharedHeatmapBusiness.GenerateAirportWeeklyCargoHeatmap(flight.DepartureAirportId, timeOffset);
                }

                List<int> possibleSlotTimes = new List<int>();
                // Hours whose heatmap value is at least 0.95 are candidates; hour m maps to day m
                // / 24 and hour m % 24.
                for (int m = slotNumber; m < slotMax; m++)
                {
                    int currentDay = m / 24;
                    int currentHour = m - (currentDay * 24);

                    if (heatmap[currentDay, currentHour] >= 0.95)
                    {
                        possibleSlotTimes.Add(m);
                    }
                }

                // Picks a random candidate hour, or the slot's first hour if none qualifies.
                int depTime = 0;
                if (possibleSlotTimes.Count > 0)
                {

                    depTime = possibleSlotTimes[rand.Next(possibleSlotTimes.Count)];
                }
                else
                {
                    depTime = slotNumber;
                }

                // For example, depTime 29 gives day 1 and hour 5.
                int day = depTime / 24;
                int hourUTC = depTime - (day * 24);

                // The flight time comes from the great-circle distance and the type's design
                // speed. Arrival wraps once past 24: hour 22 plus 3.5 h gives 1.5, while exactly
                // 24 is kept.
                double standardFlightDurationHours = BrariTec.SharedBusiness.SharedRegularRoutesBusiness.GetStandardFlightDuration(BrariTec.SharedBusiness.SharedFormulae.ComputeDistance(depAirport.Latitude, depAirport.Longitude, arrAirport.Latitude, arrAirport.Longitude), acType.designSpeedVC).TotalHours;
                double arrTimeUTC = hourUTC + standardFlightDurationHours;
                if (arrTimeUTC > 24)
                {
                    arrTimeUTC -= 24;
                }

                // The arrival window opens half an hour earlier and wraps below zero: arrival 0.2
                // gives 23.7.
                double arrSlotStartTime = arrTimeUTC - 0.5;
                if (arrSlotStartTime < 0)
                {
                    arrSlotStartTime += 24;
                }

                List<int> weeklyDays = new List<int>();
                // Steps from the departure day by the repeat spacing while staying inside the
                // week. Day 1, spacing 3 and frequency 2 give days 1 and 4, but day 5 gives only
                // day 5.
                while (day < 7 && weeklyDays.Count < this.WeeklyFlightFrequency)
                {
                    weeklyDays.Add(day);
                    day += weeklyDayFlightFrequency;
                }

                // Staff count uses the larger of needed and selected attendants, for both weight
                // and seat deduction.
                int neededStaff = Math.Max(this.NeededAttendants, this.Attendants.Count(a => a.IsSelected));

                double distanceNM = Api.Formulae.ComputeDistance(depAirport.Latitude, depAirport.Longitude, arrAirport.Latitude, arrAirport.Longitude);
                // The fuel figure takes the route distance plus the alternate-to-arrival distance.
                double distanceForFuelNM = Api.Formulae.ComputeDistance(altAirport.Latitude, altAirport.Longitude, arrAirport.Latitude, arrAirport.Longitude);

                double neededFuelGallons = BrariTec.SharedBusiness.SharedRegularRoutesBusiness.GetNeededFuelGallons(distanceNM, distanceForFuelNM, acType.designSpeedVC, acType.estimatedCruiseFF, acType.fuelType);

                VMAircraftWeights weights = new VMAircraftWeights();

                weights.ComputeWeights(ac, new List<Cargo>(), new List<Charter>(), neededFuelGallons, neededStaff, 0, true, ac.AircraftType.needsCopilot);

                // Available payload after fuel and staff is scaled by a random 94–98 % load
                // factor.
                double loadFactor = 0.94 + 0.04 * rand.NextDouble(); // load factor randomized between 94 and 98%
                double payloadLbs = weights.WeightAvailablePayload * loadFactor;

                // Passenger seats exclude staff and one copilot seat if needed, capped by payload
                // at 190 lbs each. Classes fill in the order first, business, economy, and
                // leftover payload becomes cargo. For example, 19 200 lbs and 147 free seats cap
                // at 101 passengers; with 8 first, 20 business and 120 economy seats that is 8, 20
                // and 73, leaving 10 lbs of cargo.
                int passengerseats = ac.CurrentSeats - neededStaff;
                if (acType.needsCopilot)
                {
                    passengerseats -= 1;
                }
                passengerseats = Math.Min(passengerseats, (int)(payloadLbs / 190));

                int firstclassPAX = 0;
                int businessPAX = 0;
                int ecoPAX = 0;
                int cargoLbs = 0;

                firstclassPAX = Math.Min(ac.ConfigFirstSeats, passengerseats);
                passengerseats -= firstclassPAX;
                payloadLbs -= firstclassPAX * 190;

                businessPAX = Math.Min(ac.ConfigBusSeats, passengerseats);
                passengerseats -= businessPAX;
                payloadLbs -= businessPAX * 190;

                ecoPAX = Math.Min(ac.ConfigEcoSeats, passengerseats);
                passengerseats -= ecoPAX;
                payloadLbs -= ecoPAX * 190;

                cargoLbs = (int)payloadLbs;

                // Flight numbers count up from StartFlightNumber, for example 3700, 3701 and so
                // on. Both slots last one hour, day flags use 0 for Sunday, and crew stays empty
                // until CMDAccept fills it.
                RegularRoute route = new RegularRoute
                {
                    Id = new Guid(),
                    DepartureAirportId = flight.DepartureAirportId,
                    DepartureAirport = depAirport,
                    ArrivalAirportId = flight.ArrivalAirportId,
                    ArrivalAirport = arrAirport,
                    AlternateAirportId = altAirport.Id,
                    AlternateAirport = altAirport,
                    Color = Color.ToString(),
                    FlightNumber = flightNumber++,
                    DepartureTimeUTC = hourUTC,
                    DepartureSlotStartTimeUTC = hourUTC,
                    DepartureSlotDuration = 1.0,
                    ArrivalTimeUTC = arrTimeUTC,
                    ArrivalSlotStartTimeUTC = arrSlotStartTime,
                    ArrivalSlotDuration = 1.0,
                    AutomaticallySetOptimalPrices = true,
                    Reliability = 0.5,
                    CompanyId = CurrentCompany.Id,
                    DaySunday = weeklyDays.Contains(0),
                    DayMonday = weeklyDays.Contains(1),
                    DayTuesday = weeklyDays.Contains(2),
                    DayWednesday = weeklyDays.Contains(3),
                    DayThursday = weeklyDays.Contains(4),
                    DayFriday = weeklyDays.Contains(5),
                    DaySaturday = weeklyDays.Contains(6),
                    Flights = new List<RegularRouteFlight>(),
                    CrewMembers = new List<RegularRouteCrew>(),
                    AircraftId = ac.Id,
                    Aircraft = ac,
                    FillRate = 1.0,
                    RouteSetName = this.RouteSetTag,
                    EcoSeats = ecoPAX,
                    BusSeats = businessPAX,
                    FCSeats = firstclassPAX,
                    CargoLbs = cargoLbs,
                    FlyInSim = this.FlyInSim
                };              
               
                _routes.Add(route);
            }
        }

        /// <summary>
        /// Frames every favourite, selected or not, on the map held by VMAirlabsAirlinesSelect,
        /// which SetMap provides.
        /// </summary>
        public void CenterMapOnFavAirports ()
        {
            List<Telerik.Windows.Controls.Map.Location> airportsPos = this.FavAirports.Select(a => new Telerik.Windows.Controls.Map.Location(a.Airport.Latitude, a.Airport.Longitude)).ToList();
            Helper.SetBestView(this.VMAirlabsAirlinesSelect.Map, airportsPos);
        }

        /// <summary>
        /// The current hub is captured before the list is rebuilt and restored by Id. It becomes
        /// null if it is no longer among the selected favourites or there was none.
        /// </summary>
        public void ComputeComboFavAirports ()
        {
            List<Api.Airport> airports = this.FavAirports.Where( f => f.IsSelected).Select(f => f.Airport).ToList();

            Api.Airport selectedHub = this.SelectedAirportHub;

            this.ComboFavAirports.Clear();
            this.ComboFavAirports.AddRange(airports);
            this.SelectedAirportHub = this.ComboFavAirports.FirstOrDefault(a => a.Id == selectedHub?.Id);
        }

        /// <summary>
        /// Shares the one map with both child view models so centering and map data draw on the
        /// same control.
        /// </summary>
        public void SetMap(Telerik.Windows.Controls.RadMap map)
        {
            Map = map;
            this.VMAirlabsAirlinesSelect.Map = map;
            this.VMMapData.SetMap(map);
        }

        /// <summary>
        /// A crew row for the pilot, copilot or attendant lists. Every IsSelected change, including
        /// the false set in the constructor and deselection on lost availability, calls the
        /// parent's UpdateAttendants.
        /// </summary>
        public class VMSelectablePeople : BaseViewModel
        {
            private bool _isSelected;
            public bool IsSelected
            {
                get { return _isSelected; }
                set { _isSelected = value; OnPropertyChanged("IsSelected"); }
            }

            private bool _isAvailable;
            private string _isAvailableTooltip;

            public bool IsAvailable
            {
                get { return _isAvailable; }
                set { _isAvailable = value; OnPropertyChanged("IsAvailable"); }
            }

            public string IsAvailableTooltip
            {
                get { return _isAvailableTooltip; }
                set { _isAvailableTooltip = value; OnPropertyChanged("IsAvailableTooltip"); }
            }

            public BrariTec.Api.People People { get; set; }
            public string DisplayName { get; set; }

            private VMRegularRouteSetGeneration _parent;

            public VMSelectablePeople(VMRegularRouteSetGeneration parent, PeopleVM p)
            {
                _parent = parent;
                this.People = p.People;
                this.IsSelected = false;
                // The label is the pseudo, suffixed with the current aircraft identifier, or else
                // with the ICAO of the current airport.
                this.DisplayName = this.People.Pseudo?? "";

                if (this.People.CurrentAircraft != null)
                {
                    this.DisplayName += " - " + this.People.CurrentAircraft.Identifier;
                }
                else if (this.People.CurrentAirportId != null)
                {
                    this.DisplayName += " - " + BrariTec.Client.LocalAirportsCache.Instance.GetAirportQuick(this.People.CurrentAirportId.Value).ICAO;
                }
            }

            /// <summary>
            /// Available when no aircraft is chosen or when any class certification matches the
            /// aircraft's class. Otherwise the row is marked unavailable, deselected and given a
            /// tooltip naming the class and type.
            /// </summary>
            public void ComputeAvailability(Api.Aircraft aircraft)
            {
                if (aircraft == null)
                {
                    this.IsAvailable = true;
                    IsAvailableTooltip = null;
                    return;
                }
                if (this.People.ClassCertifications.Any(c => c.AircraftClassId == aircraft.AircraftType.AircraftClassId))
                {
                    this.IsAvailable = true;
                    IsAvailableTooltip = null;
                    return;
                }
                

                this.IsAvailable = false;
                IsSelected = false;
                IsAvailableTooltip = $"Not certified for the selected aircraft type. ({aircraft.AircraftType.AircraftClass.ShortName} {aircraft.AircraftType.DisplayName})";
               
            }

            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);

                if (propertyName == "IsSelected")
                {
                    _parent.UpdateAttendants();
                }
            }
        }

        /// <summary>
        /// A favourite airport row. Its selection drives the map markers and hub choices and is
        /// saved back into the LocalConf favourite.
        /// </summary>
        public class VMFavAirport : BaseViewModel
        {
            private bool _isSelected;
            public bool IsSelected
            {
                get { return _isSelected; }
                set { _isSelected = value; OnPropertyChanged("IsSelected"); }
            }

            public Api.Airport Airport { get; set; }
            public AirportMapVM AirportMapVM { get; set; }
            private BrariTec.Client.LocalConf.FavAirport _favAirport;

            private VMRegularRouteSetGeneration _parent;
            private bool _init;

            public VMFavAirport(VMRegularRouteSetGeneration parent, BrariTec.Client.LocalConf.FavAirport favAirport)
            {
                _parent = parent;
                _favAirport = favAirport;
                this.Airport = LocalAirportsCache.Instance.GetAirportQuick(favAirport.AirportId);
                this.AirportMapVM = new AirportMapVM(this.Airport);
                // _init is still false here, so the initial selection does not touch the parent's
                // collections, which Load fills afterwards.
                this.IsSelected = _favAirport.IsSelected;
                
                // Only from this point do selection changes reach the parent.
                _init = true;
            }

            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);

                if (propertyName == "IsSelected" && _init)
                {
                    // The Contains guards keep each marker in the collection at most once, and the
                    // hub list is rebuilt only when a marker was actually added or removed.
                    if (this.IsSelected && !_parent.FavMapAirports.Contains(this.AirportMapVM))
                    {
                        _parent.FavMapAirports.Add(this.AirportMapVM);
                        _parent.ComputeComboFavAirports();
                    }
                    else if (!this.IsSelected && _parent.FavMapAirports.Contains(this.AirportMapVM))
                    {
                        _parent.FavMapAirports.Remove(this.AirportMapVM);
                        _parent.ComputeComboFavAirports();
                    }

                    // The choice is saved on every change after construction, whether or not the
                    // marker list changed.
                    _favAirport.IsSelected = this.IsSelected;
                }
            }
        }
    }
}
