/*
 * Builds what a flight map shows from the flights passed to LoadFlights: aircraft markers for
 * in-progress flights and, unless every flight is to be shown as in progress, colored curved
 * tracks and airports for registered flights. Setting SelectedAircraft marks that marker selected,
 * loads documents for its aircraft type, rebuilds that aircraft's own track and airports, and
 * zooms the map onto them. The zoom methods use the map control passed to SetupMap. Lists and
 * remote calls run on the calling thread, and only the bound collection changes go through
 * ViewModelBase.InvokeOnUIThread.
 */
using BrariTec.Api;
using SB = BrariTec.SharedBusiness;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMFlightsMap : BaseViewModel
    {
        private bool _showAirports;
        public bool ShowAirports
        {
            get { return _showAirports; }
            set
            {
                _showAirports = value;
                OnPropertyChanged("ShowAirports");
            }
        }

        private bool _showLegend;
        public bool ShowLegend
        {
            get { return _showLegend; }
            set
            {
                _showLegend = value;
                OnPropertyChanged("ShowLegend");
            }
        }

        private VMMapAircraft _selectedAircraft;
        public VMMapAircraft SelectedAircraft
        {
            get { return _selectedAircraft; }
            set
            {
                _selectedAircraft = value;
                OnPropertyChanged("SelectedAircraft");
            }
        }

        private VMDocuments _vmDocuments;
        public VMDocuments VMDocuments
        {
            get { return _vmDocuments; }
            set
            {
                _vmDocuments = value;
                OnPropertyChanged("VMDocuments");
            }
        }

        public string PageTitle { get; set; }

        private List<FlightVM> _flights;

        private RadMap _map;
        /// <summary>
        /// When true, every loaded flight becomes an aircraft marker, registered tracks are skipped
        /// and the legend is shown.
        /// </summary>
        private bool _showAllAsInProgress;

        public VMMapData VMMapData { get; set; }
        public ObservableRangeCollection<PathData> FlightsTracks { get; set; }
        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        public ObservableRangeCollection<VMMapAircraft> Aircrafts { get; set; }
        public ObservableRangeCollection<PathData> SelectedAircraftTracks { get; set; }
        public ObservableRangeCollection<AirportMapVM> SelectedAircraftAirports { get; set; }

        /// <summary>
        /// Stroke colors for registered-flight tracks, used in turn and restarted after the
        /// fifteenth.
        /// </summary>
        private string[] _colors = new string[15]
        {
            "#FF2215", "#FF7015", "#FFB100", "#F7FF15", "#D5E900", "#83E900", "#00BF17", "#00E991", "#00BFAC", "#008BE9", "#0049E9", "#6200D4",
            "#8115FF", "#FF15F3", "#FF005C"
        };

        public VMFlightsMap(bool showAllAsInProgress)
        {
            _showAllAsInProgress = showAllAsInProgress;

            FlightsTracks = new ObservableRangeCollection<PathData>();
            Airports = new ObservableRangeCollection<AirportMapVM>();
            Aircrafts = new ObservableRangeCollection<VMMapAircraft>();
            SelectedAircraftTracks = new ObservableRangeCollection<PathData>();
            SelectedAircraftAirports = new ObservableRangeCollection<AirportMapVM>();

            VMMapData = new VMMapData(false, true, false, true);
            ShowAirports = true;
            // The legend is visible only in the mode where all flights are shown as in progress.
            ShowLegend = showAllAsInProgress;
        }

        public void LoadFlights(List<FlightVM> flights)
        {
            // Kept for ComputeInitialMapZoom, which does nothing while this is still null.
            _flights = flights;

            LoadInProgressFlightsTracks(flights);
            LoadRegisteredFlightsTracks(flights);
        }

        #region In Progress Flights

        private void LoadInProgressFlightsTracks(List<FlightVM> flightVMs)
        {
            var filteredFlightVMs = flightVMs;
            // Outside show-all mode only unregistered flights get markers, because registered ones
            // are drawn as tracks instead.
            if (_showAllAsInProgress == false)
            {
                filteredFlightVMs = flightVMs.Where(f => f.Flight.Registered == false).ToList();
            }

            // Sorting newest StartTime first makes Distinct keep, for each aircraft Id, the marker
            // built from that aircraft's latest flight: with an earlier and a later flight of the
            // same aircraft, the later one wins. Flights without an aircraft are dropped because
            // VMMapAircraft reads the aircraft's coordinates.
            var aircrafts = filteredFlightVMs.OrderByDescending(f => f.Flight.StartTime).Where(f => f.Flight.Aircraft != null).Select(f => new VMMapAircraft(f)).Distinct(new IdEqualityComparer<VMMapAircraft>(a => a.Aircraft.Id)).ToList();

            // Clear then AddRange replaces all markers, so an empty filtered list leaves the map
            // with none.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Aircrafts.Clear();
                Aircrafts.AddRange(aircrafts);
            });
        }

        #endregion

        #region Registered Flights

        private void LoadRegisteredFlightsTracks(List<FlightVM> flightVMs)
        {
            // In show-all mode Airports and FlightsTracks are not touched and keep whatever they
            // held before.
            if (_showAllAsInProgress)
            {
                return;
            }

            // Both departure and actual-arrival airports are required because they become the
            // track's two endpoints.
            var flights = flightVMs.Select(f => f.Flight).Where(f => f.Registered == true && f.DepartureAirport != null && f.ArrivalActualAirport != null).ToList();
            // Each airport used as departure or arrival appears once, matched by Id.
            var airports = flights.SelectMany(f => new List<Airport>{f.DepartureAirport, f.ArrivalActualAirport}).Distinct(new IdEqualityComparer<Airport>(a => a.Id)).Select(a => new AirportMapVM(a)).ToList();

            ViewModelBase.InvokeOnUIThread(() =>
            {
                Airports.Clear();
                Airports.AddRange(airports);

                int i = 0;
                List<PathData> tracks = new List<PathData>();
                // Flights that start and end at the same airport are skipped, since they would
                // give a track with matching endpoints. Ordering by AircraftId gives the tracks of
                // one aircraft neighboring palette colors.
                var distinctFlights = flights.Where(f => f.DepartureAirportId != f.ArrivalActualAirportId ).OrderBy(f => f.AircraftId).ToList();
                foreach (var flight in distinctFlights)
                {
                    var data = new PathData();
                    var pathGeometryData = new PathGeometryData();
                    var d = new Location(flight.DepartureAirport.Latitude, flight.DepartureAirport.Longitude);
                    var a = new Location(flight.ArrivalActualAirport.Latitude, flight.ArrivalActualAirport.Longitude);
                    // The curve's MiddleLocation becomes the control point of a quadratic Bezier
                    // from departure to arrival, which bends the track toward that point instead
                    // of drawing a straight line.
                    var curve = new TripPartModel2(d, a, 8);
                    var qbs = new QuadraticBezierSegmentData()
                    {
                        Point1 = curve.MiddleLocation,
                        Point2 = a
                    };
                    var pathFigureData = new PathFigureData
                    {
                        StartPoint = d
                    };
                    pathFigureData.Segments.Add(qbs);
                    pathGeometryData.Figures.Add(pathFigureData);
                    data.Data = pathGeometryData;

                    // The index wraps at the palette length: tracks one to fifteen take entries 0
                    // to 14, the sixteenth takes entry 0 again, the seventeenth entry 1.
                    var hexColor = _colors[i];
                    i = i + 1;
                    if (i == _colors.Length)
                    {
                        i = 0;
                    }

                    // A null fill leaves only the three-unit stroke, so the open curve is drawn as
                    // a line.
                    data.ShapeFill = new MapShapeFill()
                    {
                        Fill = null,
                        Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString(hexColor)),
                        StrokeThickness = 3
                    };

                    tracks.Add(data);
                }

                // The whole list is built first and added in one range, replacing the previous
                // tracks.
                FlightsTracks.Clear();
                FlightsTracks.AddRange(tracks);
            });
        }

        #endregion

        /// <summary>
        /// Until this is called, ComputeSelectedAircraftMapZoom returns without zooming.
        /// </summary>
        public void SetupMap(RadMap map)
        {
            _map = map;
        }

        /// <summary>
        /// Previous selection, kept so its IsSelected can be reset, which retints its marker, when
        /// another aircraft is chosen.
        /// </summary>
        private VMMapAircraft _lastSelectedAircraft;
        /// <summary>
        /// Only a SelectedAircraft notification triggers the work below, so the VMDocuments
        /// notification raised inside it passes straight through.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "SelectedAircraft")
            {
                if (_lastSelectedAircraft != null)
                {
                    _lastSelectedAircraft.IsSelected = false;
                }

                if (SelectedAircraft != null)
                {
                    SelectedAircraft.IsSelected = true;

                    // A synchronous SOAP call on the thread that set the property. When the
                    // selection is cleared, VMDocuments keeps its last value.
                    var documents = GlobalData.Instance.SoapClient.GetDocumentsByAircraftTypeId(SelectedAircraft.Aircraft.AircraftTypeId);
                    VMDocuments = new VMDocuments(documents);
                }

                _lastSelectedAircraft = SelectedAircraft;

                // Tracks are rebuilt before the zoom, and both read the new SelectedAircraft.
                ComputeSelectedAircraftTracks();
                ComputeSelectedAircraftMapZoom();
            }
        }

        #region Selected Aicraft Tracks

        private void ComputeSelectedAircraftTracks()
        {
            // Clearing the selection empties the selected-aircraft tracks and airports on the UI
            // thread.
            if (SelectedAircraft == null)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    SelectedAircraftTracks.Clear();
                    SelectedAircraftAirports.Clear();
                });

                return;
            }

            var flight = SelectedAircraft.FlightVM.Flight;
            // Up to three airports; nulls are dropped and duplicates by Id removed, so an actual
            // arrival equal to the intended one gives a single marker.
            var airports = new List<Airport> { flight.DepartureAirport, flight.ArrivalActualAirport, flight.ArrivalIntendedAirport }.Where(a => a != null).Distinct(new IdEqualityComparer<Airport>(a => a.Id)).Select(a => new AirportMapVM(a)).ToList();

            List<SB.FlightEventPoint> flightEvents = null;
            // Recorded event points are fetched only for registered, non-AI flights. The content
            // arrives zipped, is unzipped to JSON and deserialized; if the call fails,
            // flightEvents stays null and the fallback drawing below is used.
            if (flight.IsAI == false && flight.Registered)
            {
                var result = GlobalData.Instance.SoapClient.GetFlightData(GlobalData.Instance.AccessParams, flight.Id);
                if (result.IsOk)
                {
                    var jsonStr = SB.ZipHelper.Unzip(result.Content);
                    flightEvents = JsonConvert.DeserializeObject<List<SB.FlightEventPoint>>(jsonStr);
                }
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                SelectedAircraftAirports.Clear();
                SelectedAircraftAirports.AddRange(airports);

                SelectedAircraftTracks.Clear();

                // Fallback without recorded points: a solid curve from departure to the aircraft's
                // current position, then a dashed straight line from the aircraft to the actual
                // arrival, or to the intended one if none. Nothing is drawn without a departure
                // and at least one arrival airport.
                if (flightEvents == null || flightEvents.Count == 0)
                {
                    if (flight.DepartureAirport == null || (flight.ArrivalActualAirport == null && flight.ArrivalIntendedAirport == null))
                    {
                        return;
                    }
                    var tracks = new List<PathData>();
                    var data = new PathData();
                    var pathGeometryData = new PathGeometryData();
                    var d = new Location(flight.DepartureAirport.Latitude, flight.DepartureAirport.Longitude);
                    Location a;
                    if (flight.ArrivalActualAirport != null)
                    {
                        a = new Location(flight.ArrivalActualAirport.Latitude, flight.ArrivalActualAirport.Longitude);
                    }
                    else
                    {
                        a = new Location(flight.ArrivalIntendedAirport.Latitude, flight.ArrivalIntendedAirport.Longitude);
                    }
                    // This curve ends at the aircraft's position rather than the arrival airport,
                    // showing the part already flown.
                    var curve = new TripPartModel2(d, SelectedAircraft.TelerikLocation, 8);
                    var qbs = new QuadraticBezierSegmentData()
                    {
                        Point1 = curve.MiddleLocation,
                        Point2 = SelectedAircraft.TelerikLocation
                    };
                    var pathFigureData = new PathFigureData
                    {
                        StartPoint = d
                    };
                    pathFigureData.Segments.Add(qbs);
                    pathGeometryData.Figures.Add(pathFigureData);
                    data.Data = pathGeometryData;

                    var hexColor = "#FF2215";
                    data.ShapeFill = new MapShapeFill()
                    {
                        Fill = null,
                        Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString(hexColor)),
                        StrokeThickness = 3
                    };
                    tracks.Add(data);

                    // The second path covers the remaining leg and is dashed to set it apart from
                    // the flown part.
                    var data2 = new PathData();
                    var pathGeometryData2 = new PathGeometryData();
                    var ls = new LineSegmentData();
                    ls.Point = a;
                    var pathFigureData2 = new PathFigureData
                    {
                        StartPoint = SelectedAircraft.TelerikLocation
                    };
                    pathFigureData2.Segments.Add(ls);
                    pathGeometryData2.Figures.Add(pathFigureData2);
                    data2.Data = pathGeometryData2;

                    var hexColor2 = "#FF2215";
                    data2.ShapeFill = new MapShapeFill()
                    {
                        Fill = null,
                        Stroke = new SolidColorBrush((Color)ColorConverter.ConvertFromString(hexColor2)),
                        StrokeThickness = 3,
                        StrokeDashArray = new DoubleCollection { 2, 2 },
                    };

                    tracks.Add(data2);
                    SelectedAircraftTracks.AddRange(tracks);
                }
                else
                {
                    // With recorded points the whole path comes from
                    // VMGroupedFlightEvent.ComputePathWithAltitudeColors.
                    var tracks = VMGroupedFlightEvent.ComputePathWithAltitudeColors(flightEvents, null, null);
                    SelectedAircraftTracks.AddRange(tracks);
                }
            });
        }

        #endregion

        /// <summary>
        /// Fits the map to the departure and the arrival, actual when known and otherwise intended,
        /// of every loaded flight.
        /// </summary>
        public void ComputeInitialMapZoom()
        {
            if (_flights == null)
            {
                return;
            }

            var locs = new List<Location>();
            var flights = _flights.Select(f => f.Flight).ToList();
            foreach (var flight in flights)
            {
                if (flight.DepartureAirport != null)
                {
                    locs.Add(new Location(flight.DepartureAirport.Latitude, flight.DepartureAirport.Longitude));
                }
                if (flight.ArrivalActualAirport != null)
                {
                    locs.Add(new Location(flight.ArrivalActualAirport.Latitude, flight.ArrivalActualAirport.Longitude));
                }
                else if (flight.ArrivalIntendedAirport != null)
                {
                    locs.Add(new Location(flight.ArrivalIntendedAirport.Latitude, flight.ArrivalIntendedAirport.Longitude));
                }
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                Helper.SetBestView( _map, locs);
            });
        }

        /// <summary>
        /// The aircraft's current position is included with its airports so the view covers both it
        /// and its route.
        /// </summary>
        public void ComputeSelectedAircraftMapZoom()
        {
            if (_map == null || SelectedAircraft == null)
            {
                return;
            }

            var locs = new List<Location>();
            var flight = SelectedAircraft.FlightVM.Flight;
            locs.Add(SelectedAircraft.TelerikLocation);
            if (flight.DepartureAirport != null)
            {
                locs.Add(new Location(flight.DepartureAirport.Latitude, flight.DepartureAirport.Longitude));
            }
            if (flight.ArrivalActualAirport != null)
            {
                locs.Add(new Location(flight.ArrivalActualAirport.Latitude, flight.ArrivalActualAirport.Longitude));
            }
            else if (flight.ArrivalIntendedAirport != null)
            {
                locs.Add(new Location(flight.ArrivalIntendedAirport.Latitude, flight.ArrivalIntendedAirport.Longitude));
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                Helper.SetBestView(_map, locs);
            });
        }

        /// <summary>
        /// Same fitting as the initial zoom but for one flight and without an aircraft position; a
        /// flight with no airports passes an empty list.
        /// </summary>
        public void ZoomOnFlight(Flight flight)
        {
            var locs = new List<Location>();
            if (flight.DepartureAirport != null)
            {
                locs.Add(new Location(flight.DepartureAirport.Latitude, flight.DepartureAirport.Longitude));
            }
            if (flight.ArrivalActualAirport != null)
            {
                locs.Add(new Location(flight.ArrivalActualAirport.Latitude, flight.ArrivalActualAirport.Longitude));
            }
            else if (flight.ArrivalIntendedAirport != null)
            {
                locs.Add(new Location(flight.ArrivalIntendedAirport.Latitude, flight.ArrivalIntendedAirport.Longitude));
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                Helper.SetBestView(_map, locs);
            });
        }

        /// <summary>
        /// Map marker for one aircraft, positioned from the aircraft's latitude and longitude read
        /// once at construction; LoadFlights builds new markers on each load.
        /// </summary>
        public class VMMapAircraft : BaseViewModel
        {
            private bool _isSelected;
            public bool IsSelected
            {
                get { return _isSelected; }
                set
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }

            private string _imageTint;
            public string ImageTint
            {
                get { return _imageTint; }
                set
                {
                    _imageTint = value;
                    OnPropertyChanged("ImageTint");
                }
            }

            public Location TelerikLocation { get; set; }
            public string ImageSource { get; set; }
            public Aircraft Aircraft { get; set; }
            public FlightVM FlightVM { get; set; }

            public VMMapAircraft(FlightVM flight)
            {
                FlightVM = flight;

                Aircraft = FlightVM.Flight.Aircraft;
                TelerikLocation = new Location(Aircraft.Latitude, Aircraft.Longitude);
                ImageSource = AircraftsBusiness.GetAircraftImage(Aircraft);

                // Computed here as well because the IsSelected notification only fires when the
                // property is set.
                ComputeImageTint();
            }

            /// <summary>
            /// Any change of IsSelected recomputes the tint, which is how the parent's selection
            /// handling recolors markers.
            /// </summary>
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);

                if (propertyName == "IsSelected")
                {
                    ComputeImageTint();
                }
            }

            /// <summary>
            /// Selection tint takes precedence over the AI tint, which takes precedence over the
            /// default tint.
            /// </summary>
            private void ComputeImageTint()
            {
                if (IsSelected)
                {
                    ImageTint = "#F92712";
                    return;
                }

                if (FlightVM.Flight.IsAI)
                {
                    ImageTint = "BlueViolet";
                    return;
                }

                ImageTint = "#F28E0A";
            }
        }
    }
}
