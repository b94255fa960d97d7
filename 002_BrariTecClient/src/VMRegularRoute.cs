/*
 * View model for one regular route, built from the API route. The constructor turns the route's
 * decimal UTC hours into times and derives local times, duration, distance and average speed. It
 * then wraps every flight, orders them once into _allFlights, and picks the next departure.
 * ComputeDisplayedRouteFlights and ComputeForecasts both read _allFlights, so they run only after
 * it is filled. ComputeDisplayedRouteFlights narrows the list to the parent's selected week and
 * sets the row's status, colour and icon. The commands hand off to the parent, navigation, a
 * background SOAP duplicate, or the parent's map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// A REGULAR ROUTE
    /// </summary>
    public class VMRegularRoute : BaseViewModel
    {
        #region Private members

        /// <summary>
        /// Backing fields for the properties whose setters raise OnPropertyChanged, so bound views
        /// refresh when selection or status changes; the auto-properties below raise no
        /// notification, so later changes to them are not pushed to the view.
        /// </summary>
        private bool _isSelected = false;
        private string _statusDisplay;
        private string _statusIcon;
        private string _statusIconTooltip;
        private string _backgroundColor;
        private VMRegularRouteFlight _currentFlight;

        #endregion Private members

        #region Properties

        //if the route is selected
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        //for display on screen
        public string StatusDisplay
        {
            get
            {
                return _statusDisplay;
            }
            set
            {
                _statusDisplay = value;
                OnPropertyChanged("StatusDisplay");
            }
        }

        //for display on screen
        public string StatusIcon
        {
            get
            {
                return _statusIcon;
            }
            set
            {
                _statusIcon = value;
                OnPropertyChanged("StatusIcon");
            }
        }

        //for display on screen
        public string StatusIconTooltip
        {
            get
            {
                return _statusIconTooltip;
            }
            set
            {
                _statusIconTooltip = value;
                OnPropertyChanged("StatusIconTooltip");
            }
        }

        //for display on screen
        public string BackgroundColor
        {
            get
            {
                return _backgroundColor;
            }
            set
            {
                _backgroundColor = value;
                OnPropertyChanged("BackgroundColor");
            }
        }

        //if exists, the current flight in the week preiod
        public VMRegularRouteFlight CurrentFlight
        {
            get
            {
                return _currentFlight;
            }
            set
            {
                _currentFlight = value;
                OnPropertyChanged("CurrentFlight");
            }
        }

        //the best boost for the route
        public AirportBoost Boost { get; set; }

        //display
        public string DepartureDisplay { get; set; }

        //display
        public string ArrivalDisplay { get; set; }

        //if the route will be filed in the simulator
        public bool FlyInSim { get; set; }

        //the color of the VA
        public string VABackgroundColor { get; set; }

        /// <summary>
        /// Aircraft type name plus the ICAO of the aircraft's current airport, or "flying" when it
        /// has no current airport; stays null when the route has no aircraft.
        /// </summary>
        public string AircraftTooltip { get; set; }

        //the departure airport
        public Airport? DepartureAirport { get; set; }

        //the arrival airport
        public Airport? ArrivalAirport { get; set; }

        //the next departure date
        public DateTime NextDepartureDate { get; set; }

        //the distance in NM
        public double DistanceNM { get; set; }

        //the planned flight time between the departure and arrival times
        public TimeSpan FlightDuration { get; set; }

        //the average AS considering the distance and the FlightDuration
        public double AverageAirSpeed { get; set; }

        //if the user can edit this line
        public bool CanEditRoute { get; set; }

        /// <summary>
        /// True only when there is a current flight whose Flight carries a CompletionFlightId;
        /// reassigned every time ComputeDisplayedRouteFlights runs.
        /// </summary>
        public bool CurrentFlightIsCompleted { get; set; }

        //duplicate
        public BaseCommand DuplicateCommand { get; set; }

        //edit setup
        public BaseCommand SetupCommand { get; set; }

        //select this route
        public BaseCommand SelectCommand { get; set; }

        //source route
        public RegularRoute Route { get; set; }

        //all the flights - observable on to be refreshed
        public ObservableRangeCollection<VMRegularRouteFlight> Flights { get; set; }

        //the week forecast
        public List<VMRegularRouteDayForecast> Forecasts { get; set; }

        //the parent
        public VMRegularRoutes Parent { get; set; }
        /// <summary>
        /// UTC times from the route's decimal hours, with ArrivalTime moved to the next day for
        /// overnight routes; the local times add the airport offset and fall back to these UTC
        /// values.
        /// </summary>
        public TimeSpan DepartureTime { get; set; }
        public TimeSpan ArrivalTime { get; set; }
        public TimeSpan DepartureLocalTime { get; set; }
        public TimeSpan ArrivalLocalTime { get; set; }
        public BaseCommand ShowAircraftOnMapCommand { get; set; }

        #endregion Properties

        #region Private properties

        /// <summary>
        /// Every flight of the route, in the order set by the constructor; Flights is rebuilt from
        /// this list whenever the week filter is applied.
        /// </summary>
        private List<VMRegularRouteFlight> _allFlights { get; set; }

        #endregion Private properties

        #region Constructor

        public VMRegularRoute(VMRegularRoutes parent, RegularRoute route)
        {
            this.Parent = parent;
            this.Flights = new ObservableRangeCollection<VMRegularRouteFlight>();

            //commands
            SetupCommand = new BaseCommand(() => CMDSetup());
            DuplicateCommand = new BaseCommand(() => CMDDuplicate());
            SelectCommand = new BaseCommand(() => CMDSelect());
            ShowAircraftOnMapCommand = new BaseCommand(CMDShowAircraftOnMap);

            Route = route;
            // Row colour of the owning company, looked up by the route's CompanyId.
            VABackgroundColor = VABusiness.GetColor(route.CompanyId);

            // Decimal hours become a TimeSpan, e.g. 22.5 gives 22:30 and 1.25 gives 01:15.
            this.DepartureTime = TimeSpan.FromHours(route.DepartureTimeUTC);
            this.ArrivalTime = TimeSpan.FromHours(route.ArrivalTimeUTC);

            // For an overnight route, e.g. departure 22:30 and arrival 01:15, a day is added so
            // ArrivalTime becomes 1.01:15 and stays after DepartureTime.
            if (this.ArrivalTime < this.DepartureTime)
            {
                this.ArrivalTime = this.ArrivalTime.Add(TimeSpan.FromDays(1));
            }

            DepartureAirport = route.DepartureAirport;
            ArrivalAirport = route.ArrivalAirport;
            // Uses the raw arrival hours, so an overnight arrival still shows as 01:15.
            ArrivalDisplay = TimeSpan.FromHours(route.ArrivalTimeUTC).ToString("hh\\:mm");

            // The offset in seconds is turned into hours and added before conversion, e.g. 22.5 h
            // plus 7200 s gives 24.5 h, which is 1.00:30; the result is not wrapped back into a
            // single day.
            if (DepartureAirport != null && DepartureAirport.TimeOffsetInSec.HasValue)
                DepartureLocalTime = TimeSpan.FromHours(route.DepartureTimeUTC + DepartureAirport.TimeOffsetInSec.Value / 3600d);
            else DepartureLocalTime = DepartureTime;

            if (ArrivalAirport != null && ArrivalAirport.TimeOffsetInSec.HasValue)
                ArrivalLocalTime = TimeSpan.FromHours(route.ArrivalTimeUTC + ArrivalAirport.TimeOffsetInSec.Value / 3600d);
            else ArrivalLocalTime = ArrivalTime;

            // After the overnight shift, ArrivalTime is already later than DepartureTime in most
            // cases, e.g. 1.01:15 − 22:30 = 2:45. The else branch is left for equal times, which
            // count as a 24-hour flight rather than zero.
            if (ArrivalTime > DepartureTime) FlightDuration = ArrivalTime - DepartureTime;
            else FlightDuration = ArrivalTime.Add(TimeSpan.FromHours(24)) - DepartureTime;
            if (DepartureAirport != null && ArrivalAirport != null)
            {
                // Average speed is distance over hours, e.g. 550 NM over 2.75 h gives 200. Without
                // both airports, distance and speed are both 0.
                DistanceNM = Formulae.ComputeDistance(DepartureAirport.Latitude, DepartureAirport.Longitude, ArrivalAirport.Latitude, ArrivalAirport.Longitude);
                AverageAirSpeed = DistanceNM / FlightDuration.TotalHours;
            }
            else
            {
                DistanceNM = 0;
                AverageAirSpeed = 0;
            }

            // Sorting descending on the boolean puts flights in the current week schedule first.
            // Each group is then ordered by departure date.
            _allFlights = route.Flights
                .Select(l => new VMRegularRouteFlight(this, route, l))
                .OrderByDescending(l => l.IsInCurrentWeekSchedule)
                .ThenBy(l => l.Flight.DepartureDate)
                .ToList();

            DepartureDisplay = TimeSpan.FromHours(route.DepartureTimeUTC).ToString("hh\\:mm") ?? "";

            // A pending flight found first in that order sets the next departure, so a
            // current-week one wins. Without one, the first flagged weekday, counted with Sunday
            // as 0, is added to the current week's start plus the departure time. For example,
            // Tuesday gives weekStart + 2 days + 22:30.
            VMRegularRouteFlight? scheduled = _allFlights.FirstOrDefault(f => f.Flight.Status == RegularRouteFlightStatus.Pending);
            if (scheduled != null)
                NextDepartureDate = scheduled.Flight.DepartureDate;
            else
            {
                DayOfWeek next = GetNextDepartureDay();
                DateTime weekStart = SharedBusiness.SharedRegularRoutesBusiness.GetCurrentWeekScheduleBeginDate(DateTime.UtcNow);
                NextDepartureDate = weekStart.AddDays((int)next) + DepartureTime;
            }

            // Must follow the filling of _allFlights and NextDepartureDate; it also sets
            // CurrentFlight and the status properties used by the row.
            ComputeDisplayedRouteFlights();

            FlyInSim = route.FlyInSim;

            // Only routes owned by the current company can be edited.
            CanEditRoute = route.CompanyId == CurrentCompany.Id;

            ComputeForecasts();

            // Both airport ids are passed, null where an airport is missing, and the best
            // RegularRoute boost among them is kept.
            Boost = LocalAirportsCache.Instance.GetBestBoost(new List<Guid?> { DepartureAirport?.Id, ArrivalAirport?.Id }, AirportBoostShortId.RegularRoute);

            if (this.Route.Aircraft != null)
            {
                string co;
                if (Route.Aircraft.CurrentAirportId is not null)
                {
                    co = LocalAirportsCache.Instance.GetAirport(this.Route.Aircraft.CurrentAirportId)?.ICAO;
                }
                else
                {
                    co = "flying";
                }
                AircraftTooltip = this.Route.Aircraft?.AircraftType?.DisplayName + " - " + co;
            }
        }

        #endregion Constructor

        #region Private methods

        /// <summary>
        /// Builds one forecast per weekday, Sunday to Saturday, each with the route's flag for that
        /// day and the full flight list. Forecasts stays null when the route has no aircraft or no
        /// departure airport, so consumers must handle null.
        /// </summary>
        private void ComputeForecasts()
        {
            if (Route.Aircraft == null || Route.DepartureAirport == null)
            {
                Forecasts = null;
                return;
            }

            Forecasts = new List<VMRegularRouteDayForecast>
            {
                new VMRegularRouteDayForecast(this.Route, _allFlights, DayOfWeek.Sunday, this.Route.DaySunday),
                new VMRegularRouteDayForecast(this.Route, _allFlights, DayOfWeek.Monday, this.Route.DayMonday),
                new VMRegularRouteDayForecast(this.Route, _allFlights, DayOfWeek.Tuesday, this.Route.DayTuesday),
                new VMRegularRouteDayForecast(this.Route, _allFlights, DayOfWeek.Wednesday, this.Route.DayWednesday),
                new VMRegularRouteDayForecast(this.Route, _allFlights, DayOfWeek.Thursday, this.Route.DayThursday),
                new VMRegularRouteDayForecast(this.Route, _allFlights, DayOfWeek.Friday, this.Route.DayFriday),
                new VMRegularRouteDayForecast(this.Route, _allFlights, DayOfWeek.Saturday, this.Route.DaySaturday),
            };
        }

        //compute the route path
        public PathData? ComputeRouteTrack(bool isSelected)
        {
            // Without both airports there is nothing to draw and null is returned.
            Airport departure = Route.DepartureAirport;
            Airport arrival = Route.ArrivalAirport;
            if (departure == null || arrival == null)
            {
                return null;
            }

            PathData myPath = new PathData();
            PathGeometryData myPathGeometry = new PathGeometryData();

            Location from = new Location(departure.Latitude, departure.Longitude);
            Location to = new Location(arrival.Latitude, arrival.Longitude);

            // The model's middle location serves as the control point of a quadratic Bezier, so
            // the track bows between the two airports instead of being a straight segment.
            TripPartModel2 bzTuneModel = new TripPartModel2(from, to, 8);

            QuadraticBezierSegmentData bezier = new QuadraticBezierSegmentData
            {
                Point1 = bzTuneModel.MiddleLocation,
                Point2 = to
            };

            PathFigureData myPathFigure = new PathFigureData
            {
                StartPoint = from
            };

            myPathFigure.Segments.Add(bezier);

            myPathGeometry.Figures.Add(myPathFigure);
            myPath.Data = myPathGeometry;

            // The stroke colour is parsed from the route's colour string by the WPF
            // ColorConverter; selected routes are drawn 5 thick instead of 2.
            myPath.ShapeFill = new MapShapeFill
            {
                Fill = null,
                Stroke = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(Route.Color)),
                StrokeThickness = isSelected ? 5 : 2
            };

            return myPath;
        }

        private void CMDSelect()
        {
            // Selection is handled by the parent, which receives this view model; nothing happens
            // without a parent.
            Parent?.SelectRoute(this);
        }

        private void CMDDuplicate()
        {
            // Only an OK answer proceeds. The SOAP duplicate runs on a background task behind a
            // busy message, and its result is handled back on the UI thread. There, a success
            // appends a new view model for the returned route to Parent.Routes, and a failure
            // shows the server's message.
            if (System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Duplicate this Regular Route?", "Regular Route", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.OK)
            {
                BrariTec.Client.Async.Run(() =>
                {
                    WSBrariTecResult<RegularRoute> result = SoapClient.DuplicateRegularRoute(AccessParams, CurrentCompany.Id, this.Route.Id);
                    InvokeOnUIThread(() =>
                    {
                        if (result.IsOk)
                        {
                            Parent.Routes.Add(new VMRegularRoute(Parent, result.Content));
                        }
                        else System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, result.Message);
                    });
                }, "Gathering data, please wait...");
            }
        }

        private void CMDSetup()
        {
            // Opens the edit screen for this route's id.
            Navigation.NavigateToRegularRouteEdit(Route.Id, false);
        }

        private void CMDShowAircraftOnMap()
        {
            // Returns at once when the route has no aircraft. Otherwise it centers the parent's
            // map on the aircraft's global location and raises the zoom to at least 8, never
            // lowering a closer zoom.
            if (!Route.AircraftId.HasValue) return;

            VMGlobalAircraft vmGlobalAircraft = GlobalData.Instance.FindGlobalAircraft(Route.AircraftId.Value);
            this.Parent.Map.Center = vmGlobalAircraft.TelerikLocation;
            
            if(this.Parent.Map.ZoomLevel < 8)
                this.Parent.Map.ZoomLevel = 8;
        }

        #endregion Private methods

        #region Public methods

        //compute displayed route flights
        public void ComputeDisplayedRouteFlights()
        {
            // Null when there is no parent or no selected week; all flights are then shown.
            VMWeekFilter vmWeekFilter = Parent?.SelectedVMWeekFilter;

            //recompute flights
            Flights.Clear();
            if (vmWeekFilter == null) Flights.AddRange(_allFlights);
            else
            {
                // Both week bounds are inclusive, so a flight departing exactly at StartDate or
                // EndDate is kept.
                List<VMRegularRouteFlight> filtered = _allFlights.Where(f => f.Flight.DepartureDate >= vmWeekFilter.StartDate && f.Flight.DepartureDate <= vmWeekFilter.EndDate).ToList();
                Flights.AddRange(filtered);
            }

            //Status
            if (Route.Active)
            {
                // The current flight is the first displayed flight that is neither canceled nor
                // completed. When the route is inactive, CurrentFlight is not assigned here and
                // keeps whatever value it had.
                CurrentFlight = Flights.FirstOrDefault(f => f.Flight.Status != RegularRouteFlightStatus.Canceled && f.Flight.Status != RegularRouteFlightStatus.Completed);
            }

            // Grey row unless a current flight supplies its own colour; the status branches below
            // may override it.
            if (CurrentFlight == null) BackgroundColor = "#ececec";
            else BackgroundColor = CurrentFlight.BackgroundColor;

            CurrentFlightIsCompleted = CurrentFlight != null && CurrentFlight.Flight.CompletionFlightId.HasValue;

            // Cases are tried in order: a current flight, then any completed flight, then no
            // flights at all. The last branch is reached when flights exist but none is current or
            // completed, which means every one was canceled.
            if (Route.Active)
            {
                if (CurrentFlight != null)
                {
                    // StatusDisplay is cleared so the flight's icon and its last comment carry the
                    // status.
                    StatusDisplay = null;
                    StatusIcon = CurrentFlight.StatusIcon;
                    StatusIconTooltip = CurrentFlight.Flight.LastComment;
                }
                else if (Flights.Any(f => f.Flight.Status == RegularRouteFlightStatus.Completed))
                {
                    BackgroundColor = "#BFFCC6";
                    StatusDisplay = "Week completed";
                    StatusIcon = "/Views/Routes/Images/Status/Completed.png";
                }
                else if (!Flights.Any())
                {
                    BackgroundColor = "#FFD8B0";
                    StatusDisplay = "No flights scheduled";
                    StatusIcon = "/Views/Routes/Images/Status/Inactive.png";
                    StatusIconTooltip = "No flights were scheduled for this week. If your company was paused when the weekly schedule was generated (Sunday 00:00 UTC), flights resume next week.";
                }
                else
                {
                    BackgroundColor = "#FFC9C9";
                    StatusDisplay = "Week missed";
                    StatusIcon = "/Views/Routes/Images/Status/Canceled.png";
                    StatusIconTooltip = "All flights scheduled for this week expired without being flown.";
                }
            }
            else
            {
                // Inactive routes always end up yellow, whatever colour was set above.
                BackgroundColor = "#FFF5BA";
                StatusDisplay = "Inactive";
                StatusIcon = "/Views/Routes/Images/Status/Inactive.png";
            }
        }

        //the appropriate departure day
        private DayOfWeek GetNextDepartureDay()
        {
            // Returns the first flagged day in Sunday-to-Saturday order, not the next one after
            // today. It falls back to Sunday when no day is flagged.
            if (Route.DaySunday) return DayOfWeek.Sunday;
            if (Route.DayMonday) return DayOfWeek.Monday;
            if (Route.DayTuesday) return DayOfWeek.Tuesday;
            if (Route.DayWednesday) return DayOfWeek.Wednesday;
            if (Route.DayThursday) return DayOfWeek.Thursday;
            if (Route.DayFriday) return DayOfWeek.Friday;
            if (Route.DaySaturday) return DayOfWeek.Saturday;
            return DayOfWeek.Sunday;
        }
        #endregion Public methods
    }
}
