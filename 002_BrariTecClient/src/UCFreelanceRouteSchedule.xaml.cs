/*
 * Loads a freelance route schedule, either fetched from the server by id or taken as given, and
 * turns it into the flight list, airport markers and coloured route curves that the map view binds
 * to. Load builds the flight and airport view models, warns when the fastest required leg is close
 * to the aircraft's design speed, picks the best airport boost and refills the bound collections
 * before drawing tracks. SelectFlight moves the departure and arrival pins and redraws the tracks
 * so the selected leg stands out. The abandon command asks for confirmation, calls the server in
 * the background and then either leaves for the freelance dashboard or shows the server's message.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public partial class UCFreelanceRouteSchedule : UserControl
    {
        public UCFreelanceRouteSchedule()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Every constructor except the parameterless one calls Load synchronously, so a schedule id or
    /// schedule object must be supplied for the lists to be filled.
    /// </summary>
    public class VMFreelanceRouteSchedule : BaseViewModel
    {
        VMFreelanceRouteFlight _selectedFlight;
        AirportMapVM _selectedAirport;
        string _warningDisplay;
        bool _isScheduleCompleted;

        /// <summary>
        /// Set only by the Guid constructor; while it holds a value, every Load call fetches the
        /// schedule from the server again and replaces Schedule.
        /// </summary>
        Guid? _scheduleId;

        public VMFreelanceRouteFlight CurrentFlight { get; set; }
        public VMFreelanceRouteFlight SelectedFlight
        {
            get => _selectedFlight;
            set
            {
                _selectedFlight = value;
                OnPropertyChanged("SelectedFlight");
            }
        }
        public AirportMapVM SelectedAirport
        {
            get => _selectedAirport;
            set
            {
                _selectedAirport = value;
                OnPropertyChanged("SelectedAirport");
            }
        }
        public string WarningDisplay
        {
            get => _warningDisplay;
            set
            {
                _warningDisplay = value;
                OnPropertyChanged("WarningDisplay");
            }
        }
        public bool IsScheduleCompleted
        {
            get => _isScheduleCompleted;
            set
            {
                _isScheduleCompleted = value;
                OnPropertyChanged("IsScheduleCompleted");
            }
        }

        public BrariTec.Api.AirportBoost Boost { get; set; }
        public BrariTec.Api.FreelanceRouteSchedule Schedule { get; set; }

        public ObservableRangeCollection<VMFreelanceRouteFlight> Flights { get; set; }
        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        /// <summary>
        /// Not created in the constructor: it stays null until Load runs, and each Load assigns a
        /// new instance without raising a change notification.
        /// </summary>
        public ObservableRangeCollection<PathData> Tracks { get; set; }
        public ObservableRangeCollection<VMMapPin> SelectedFlightDeparture { get; set; }
        public ObservableRangeCollection<VMMapPin> SelectedFlightArrival { get; set; }

        public BaseCommand AbandonCommand { get; set; }

        public VMFreelanceRouteSchedule()
        {
            AbandonCommand = new BaseCommand(CMDAbandon);

            Flights = new ObservableRangeCollection<VMFreelanceRouteFlight>();
            Airports = new ObservableRangeCollection<AirportMapVM>();
            SelectedFlightDeparture = new ObservableRangeCollection<VMMapPin>();
            SelectedFlightArrival = new ObservableRangeCollection<VMMapPin>();
        }
        public VMFreelanceRouteSchedule(Guid scheduleId) : this()
        {
            _scheduleId = scheduleId;
            Load();
        }

        public VMFreelanceRouteSchedule(BrariTec.Api.FreelanceRouteSchedule schedule) : this()
        {
            Schedule = schedule;
            Load();
        }

        /// <summary>
        /// Order matters here: RecomputeTracks reads Flights and Tracks, so it runs only after both
        /// are ready, and the schedule fetch must come before anything reads Schedule.
        /// </summary>
        public void Load()
        {
            if (_scheduleId != null)
            {
                Schedule = SoapClient.GetFreelanceRouteSchedule(AccessParams, CurrentCompany.Id, _scheduleId.Value).Content;
            }
            // Sorting by Order keeps the list, CurrentFlight and the track drawing order in
            // schedule order.
            var flights = Schedule.Flights.OrderBy(f => f.Order).Select(f => new VMFreelanceRouteFlight(this, f)).ToList();
            Tracks = new ObservableRangeCollection<PathData>();
            // De-duplicating by Id stops an airport shared by consecutive legs from getting two
            // markers; legs A→B and B→C give the airports A, B and C.
            var airports = flights.SelectMany(f => new[] { f.Flight.DepartureAirport, f.Flight.ArrivalAirport }).Distinct(new IdEqualityComparer<BrariTec.Api.Airport>(a => a.Id)).ToList();
            var vmAirports = airports.Select(a => new AirportMapVM(a)).ToList();

            // Only the leg with the highest required average speed is checked. With designSpeedVC
            // 300 the limit is 270, so a leg needing 280 kts sets the warning and one needing 260
            // does not.
            var warning = flights.OrderByDescending(f => f.AverageAirSpeed).FirstOrDefault();
            if (warning != null)
            {
                if (warning.AverageAirSpeed > Schedule.AircraftType.designSpeedVC * 0.9)
                {
                    WarningDisplay = $"Flight #{warning.Flight.FlightNumber} must be flown at an average speed of {warning.AverageAirSpeed:N0}kts.\r\nYour aircraft seems not capable to make it on time, you won't get the rank points bonus if you complete a flight late.";
                }
            }
            // The first in-progress leg in schedule order; null when no leg is in progress.
            CurrentFlight = flights.FirstOrDefault(f => f.Flight.State == BrariTec.Api.FreelanceRouteFlightState.InProgress);

            var airportIds = airports.Select(a => a.Id).ToList();
            // The boost is looked up across every airport the schedule touches, not per flight.
            Boost = LocalAirportsCache.Instance.GetBestBoost(airportIds, BrariTec.Api.AirportBoostShortId.FreelanceRoute);

            ComputeIsScheduleCompleted();

            // Clearing and refilling the existing collections keeps the view's bindings on the
            // same instances.
            Flights.Clear();
            Flights.AddRange(flights);
            Airports.Clear();
            Airports.AddRange(vmAirports);
            RecomputeTracks();
        }

        /// <summary>
        /// True when each flight is Skipped or Completed; a schedule with no flights also counts as
        /// completed, because All returns true on an empty sequence.
        /// </summary>
        public void ComputeIsScheduleCompleted()
        {
            IsScheduleCompleted = Schedule.Flights.All(f => f.State == BrariTec.Api.FreelanceRouteFlightState.Skipped || f.State == BrariTec.Api.FreelanceRouteFlightState.Completed);
        }

        /// <summary>
        /// Passing null clears the previous selection and both pins and returns before the tracks
        /// are redrawn.
        /// </summary>
        public void SelectFlight(VMFreelanceRouteFlight flight)
        {
            if (SelectedFlight != null)
            {
                SelectedFlight.IsSelected = false;
            }
            SelectedFlightDeparture.Clear();
            SelectedFlightArrival.Clear();

            SelectedFlight = flight;
            if (flight == null)
            {
                return;
            }
            SelectedFlightDeparture.Add(new VMMapPin { Location = flight.DepartureLocation });
            SelectedFlightArrival.Add(new VMMapPin { Location = flight.ArrivalLocation });
            flight.IsSelected = true;
            RecomputeTracks();
        }

        void RecomputeTracks()
        {
            InvokeOnUIThread(() =>
            {
                Tracks.Clear();
                // False sorts before true, so unselected legs are added first and the selected leg
                // last; within each group, in-progress legs come after the others.
                foreach (var flight in Flights.OrderBy(f => f.IsSelected).ThenBy(f => f.Flight.State == BrariTec.Api.FreelanceRouteFlightState.InProgress))
                {
                    Tracks.Add(ComputePathData(flight));
                }
            });
        }

        /// <summary>
        /// Draws each leg as a quadratic Bezier from departure to arrival, using the middle
        /// location that TripPartModel2 computes as the control point, which gives a curved line.
        /// The stroke colour comes from the flight state, with black for any state not listed, and
        /// the selected leg gets a stroke of 5 instead of 3.
        /// </summary>
        PathData ComputePathData(VMFreelanceRouteFlight f)
        {
            var departure = f.Flight.DepartureAirport;
            var arrival = f.Flight.ArrivalAirport;

            var pathData = new PathData();
            var pathFigureData = new PathFigureData();
            var pathGeometryData = new PathGeometryData();

            var location1 = new Location(departure.Latitude, departure.Longitude);
            var location2 = new Location(arrival.Latitude, arrival.Longitude);
            var tp = new TripPartModel2(location1, location2, 8);

            var segment = new QuadraticBezierSegmentData { Point1 = tp.MiddleLocation, Point2 = location2 };

            pathFigureData.StartPoint = location1;
            pathFigureData.Segments.Add(segment);

            pathGeometryData.Figures.Add(pathFigureData);

            pathData.Data = pathGeometryData;
            Color baseColor = Colors.Black;
            switch (f.Flight.State)
            {
                case BrariTec.Api.FreelanceRouteFlightState.Pending:
                    baseColor = (Color)ColorConverter.ConvertFromString("#FF0583D2");
                    break;
                case BrariTec.Api.FreelanceRouteFlightState.InProgress:
                    baseColor = Colors.BlueViolet;
                    break;
                case BrariTec.Api.FreelanceRouteFlightState.Completed:
                    baseColor = Colors.Green;
                    break;
                case BrariTec.Api.FreelanceRouteFlightState.Skipped:
                    baseColor = Colors.Orange;
                    break;
            }
            var fillColor = new SolidColorBrush(baseColor);
            if (f.IsSelected)
            {
                pathData.ShapeFill = new MapShapeFill { Fill = null, Stroke = fillColor, StrokeThickness = 5 };
            }
            else
            {
                pathData.ShapeFill = new MapShapeFill { Fill = null, Stroke = fillColor, StrokeThickness = 3 };
            }

            return pathData;
        }

        void CMDAbandon()
        {
            // Any answer other than Cancel, such as OK or closing the box, goes on to abandon the
            // schedule.
            var result = MessageBox.Show(Application.Current.MainWindow, $"Abandon the current schedule?", "Cancel", MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.Cancel) { return; }
            // The server call runs in the background; navigation and message boxes are marshalled
            // back to the UI thread.
            Async.Run(() =>
            {
                var soapResult = SoapClient.AbandonFreelanceRouteSchedule(AccessParams, CurrentCompany.Id, Schedule.Id);
                InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        Navigation.NavigateToFreelanceDashboard(true);
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
            
        }
    }
}
