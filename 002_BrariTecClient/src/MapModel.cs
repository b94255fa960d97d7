/*
 * Builds the view models and map shapes for showing a flight on a Telerik map: summary stats,
 * flight-plan waypoints, clustered event markers and track lines. Waypoints come from a
 * flight-plan file, either fetched zipped from the server or read from disk, and are parsed into
 * VMNavLog items whose locations can be chained into one path from departure to arrival. Recorded
 * event points are clustered by position with a distance-based comparer. Each cluster becomes one
 * marker with tooltip text, and the clusters' first points become the vertices of track lines,
 * drawn either as a single line or as a series of lines coloured by a FlightTracksColorer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Windows.Media;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// Holds one titled value in a flight summary, with an optional warning and rating; the
    /// constructor sets every property.
    /// </summary>
    public class VMStat : BaseViewModel
    {
        public string Title { get; set; }
        public string Data { get; set; }
        public string Warning { get; set; }

        public FlightRating FlightRating { get; set; }

        public VMStat(string title, string data, string warning = null, FlightRating rating = null)
        {
            Title = title;
            Data = data;
            Warning = warning;
            FlightRating = rating;
        }
    }

    public class VMNavLog : BaseViewModel
    {
        public Location Location { get; set; }
        public string Identifier { get; set; }
        public string Description { get; set; }

        public VMNavLog(NavLog navlog)
        {
            // Description puts the waypoint name on the first line and its altitude on the second,
            // with thousands separators and no decimals.
            Location = new Location(navlog.Latitude, navlog.Longitude);
            Identifier = navlog.Identifier;
            Description = $"{navlog.Name}\r\nAltitude: {navlog.AltitudeFt:N0}ft";
        }

        /// <summary>
        /// Returns null when the server reply is not OK, has no content, or the unzip or parse
        /// throws; otherwise it returns one VMNavLog per parsed nav log, in plan order.
        /// </summary>
        public static List<VMNavLog> LoadFromServer(Guid flightId)
        {

            List<VMNavLog> vmsNavLogs = null;
            var data = GlobalData.Instance.SoapClient.GetFlightPlanData(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, flightId);

            if (data.IsOk && data.Content != null)
            {
                // The flight is fetched for its aircraft, which the plan parser takes as input.
                var flight = GlobalData.Instance.SoapClient.GetFlightById(GlobalData.Instance.AccessParams, flightId, GlobalData.Instance.CurrentCompany.Id).Content;

                try
                {
                    // The plan content arrives compressed and is unzipped to text before parsing.
                    var txt = ZipHelper.Unzip(data.Content);
                    var plan = FlightPlanImportBusiness.ParseFile(txt, flight.Aircraft);

                    vmsNavLogs = plan.NavLogs.Select(n => new VMNavLog(n)).ToList();
                }
                catch (Exception )
                {
                    return vmsNavLogs;
                }
            }

            return vmsNavLogs;
        }

        /// <summary>
        /// Follows the same result rules as LoadFromServer but reads plain text from disk,
        /// returning null when the file does not exist or parsing throws.
        /// </summary>
        public static List<VMNavLog> LoadFromFile(string filepath, Aircraft aircraft)
        {
            List<VMNavLog> vmsNavLogs = null;
            if (!System.IO.File.Exists(filepath)) return vmsNavLogs;

            try
            {
                var txt = System.IO.File.ReadAllText(filepath);
                var plan = FlightPlanImportBusiness.ParseFile(txt, aircraft);

                vmsNavLogs = plan.NavLogs.Select(n => new VMNavLog(n)).ToList();
            }
            catch (Exception )
            {
                return vmsNavLogs;
            }

            return vmsNavLogs;
        }

        /// <summary>
        /// Builds one open polyline that starts at the departure airport, adds a line to each
        /// waypoint in order, and ends at the arrival airport when one is given. It returns null
        /// only when logs is null; an empty logs still yields a path from the departure airport.
        /// </summary>
        public static PathData ComputePath(Airport departureAirport, IEnumerable<VMNavLog> logs, Airport arrivalAirport)
        {
            if (logs == null) return null;


            var path = new PathData
            {
                Data = new PathGeometryData()
            };

            var f = new PathFigureData
            {
                StartPoint = new Location(departureAirport.Latitude, departureAirport.Longitude)
            };

            (path.Data as PathGeometryData).Figures.Add(f);

            foreach (var log in logs)
            {
                f.Segments.Add(new LineSegmentData { 

                    Point = new Location(log.Location.Latitude, log.Location.Longitude)
                });
            }

            if (arrivalAirport != null)
            {
                f.Segments.Add(new LineSegmentData
                {
                    Point = new Location(arrivalAirport.Latitude, arrivalAirport.Longitude)
                });
            }

            return path;
        }
    }

    public class VMGroupedFlightEvent : BaseViewModel
    {
        /// <summary>
        /// Treats two event points as equal when the distance between their aircraft positions is
        /// below a fixed threshold, so that GroupBy clusters nearby points.
        /// </summary>
        public class EqualityComparer : IEqualityComparer<FlightEventPoint>
        {
            public bool Equals(FlightEventPoint x, FlightEventPoint y)
            {
                return SharedFormulae.ComputeDistance(x.Aircraft.Latitude, x.Aircraft.Longitude, y.Aircraft.Latitude, y.Aircraft.Longitude) < 0.00161987;
            }

            /// <summary>
            /// A constant hash puts every point in the same bucket, so GroupBy decides membership
            /// only through Equals, comparing each point with the first point of each earlier
            /// group.
            /// </summary>
            public int GetHashCode(FlightEventPoint obj)
            {
                return 1;
            }
        }

        public Location Location { get; set; }
        public string Description { get; set; }
        public string FillColor { get; set; }

        /// <summary>
        /// Marker diameter, set by GetEventSize: 8 for plain position points and 16 for any other
        /// event.
        /// </summary>
        public int Size { get; set; }

        public VMGroupedFlightEvent(List<FlightEventPoint> group, AircraftAddon aircraftAddon)
        {

            // Thins the cluster. A cluster of only position points keeps its first and last, and a
            // cluster with any other event keeps just those events. A single point is kept as is.
            // Example: [Pos, Takeoff, Pos] becomes [Takeoff], and [Pos, Pos, Pos] becomes [Pos,
            // Pos].
            if (group.Count >= 2 && group.All(e => e.Event == FlightEventType.Position))
            {
                group = new List<FlightEventPoint> { group.First(), group.Last() };
            }
            else
            if (group.Count >= 2 && group.Any(e => e.Event != FlightEventType.Position))
            {
                group = group.Where(e => e.Event != FlightEventType.Position).ToList();
            }

            var first = group.First();
            this.Location = new Location(first.Aircraft.Latitude, first.Aircraft.Longitude);

            // Location, size and colour all come from the first remaining point, so an event point
            // decides the marker's look over any positions near it.
            var p = group[0];
            Size = GetEventSize(p);
            FillColor = p.GetEventColor();

            // With several points left, the tooltip shows the first point's aircraft state once,
            // then one timestamped line per point; with one point, it shows that point's time,
            // event and state.
            if (group.Count > 1)
            {

                Description = $"Altitude: Indicated {first.Aircraft.AltimeterAltitude:N0} ft, AGL {first.Aircraft.RadioAltitude:N0} ft, Pressure {first.Aircraft.PressureAltitude:N0} ft" +
                   $"\r\nTAS: {first.Aircraft.TrueAirspeed:N0} kts (Indicated: {first.Aircraft.AirpeedKnots:N0} kts)" +
                   $"\r\nHeading: {first.Aircraft.HeadingTrue:N0}°" +
                   $"\r\nFuel on board: {first.Aircraft.FuelTotalGallons:N1} gal.\r\n";

                foreach (var e in group)
                {
                    Description += $"\r\n{e.SimDate}: {e.GetEventDisplay()}";
                }
            }
            else
            {
                Description = $"{p.SimDate}\r\n{p.GetEventDisplay()}" +
                    $"\r\nAltitude: {p.Aircraft.Altitude:N0} ft (AGL: {p.Aircraft.RadioAltitude:N0} ft, Pressure: {p.Aircraft.PressureAltitude:N0} ft)" +
                    $"\r\nTAS: {p.Aircraft.TrueAirspeed:N0} kts (Indicated: {first.Aircraft.AirpeedKnots:N0} kts)" +
                    $"\r\nHeading: {p.Aircraft.HeadingTrue:N0}°" +
                    $"\r\nFuel on board: {p.Aircraft.FuelTotalGallons:N1} gal.";

                // Engine details are added only when an addon is given and its simulatorVersion is
                // anything other than 111.
                var aircraftAddonDontProvideTorque = aircraftAddon != null && aircraftAddon.simulatorVersion != 111;
                
                if (aircraftAddonDontProvideTorque)
                {
                    
                    Description += $"\r\nSimulation rate: {p.Aircraft.SimulationRate:N1}" +
                        $"\r\nRPM: {p.Aircraft.EnginesRPMAverage:N0}";
                    var power = "";
                    // Torque is shown when its average is positive and throttle otherwise; both
                    // are formatted as whole percentages, so 0.75 shows as 75%.
                    if (p.Aircraft.EnginesTorqueAverage > 0)
                        power += $", Torque: {p.Aircraft.EnginesTorqueAverage:P0}";
                    else
                        power += $", Throttle: {p.Aircraft.EnginesThrottleAverage:P0}";

                    Description += power;
                }
            }

        }

        private int GetEventSize(FlightEventPoint p)
        {
            int size = 0;
            if (p.Event == FlightEventType.Position) size = 8;
            else size = 16;

            return size;
        }


        /// <summary>
        /// Clusters the points with EqualityComparer, in the order each cluster first appears, and
        /// makes one marker per cluster.
        /// </summary>
        public static List<VMGroupedFlightEvent> ComputeGroupedEvents(IEnumerable<FlightEventPoint> events, AircraftAddon aircraftAddon)
        {
            var groupedEvents = events.GroupBy(ev => ev, new EqualityComparer()).Select(ev => ev.ToList()).ToList();

            var l = new List<VMGroupedFlightEvent>();
            var start = events.First();
            foreach (var g in groupedEvents)
            {
                var first = g.First();
                l.Add(new VMGroupedFlightEvent(g, aircraftAddon));
            }
            return l;
        }

        /// <summary>
        /// Draws one line with a red stroke and a semi-transparent cyan fill. It starts at the
        /// first event, adds a vertex at each cluster's first point, and ends at the live aircraft
        /// position e when one is given.
        /// </summary>
        public static PathData ComputePath(IEnumerable<FlightEventPoint> events, SimAircraftStatus e = null)
        {
            var groupedEvents = events.GroupBy(ev => ev, new EqualityComparer()).Select(ev => ev.ToList()).ToList();

            var start = events.First();
            var path = new PathData()
            {
                ShapeFill = new MapShapeFill
                {
                    Fill = new SolidColorBrush(Color.FromArgb(127, 0, 240, 255)),
                    Stroke = new SolidColorBrush(Colors.Red),
                    StrokeThickness = 2
                }
            };

            path.Data = new PathGeometryData();


            var f = new PathFigureData
            {
                StartPoint = new Location(start.Aircraft.Latitude, start.Aircraft.Longitude)
            };

            (path.Data as PathGeometryData).Figures.Add(f);

            foreach (var group in groupedEvents)
            {
                var first = group.First();
                f.Segments.Add(new LineSegmentData
                {
                    Point = new Location(first.Aircraft.Latitude, first.Aircraft.Longitude)
                });
            }

            if (e != null)
            {
                f.Segments.Add(new LineSegmentData
                {
                    Point = new Location(e.Latitude, e.Longitude)
                });
            }

            return path;
        }

        /// <summary>
        /// Splits the track into runs of one colour each, using the AGL colourer when none is
        /// given. A cluster is skipped when its first point has a latitude outside -90..90 or a
        /// longitude outside -180..180.
        /// </summary>
        public static List<PathData> ComputePathWithAltitudeColors(IEnumerable<FlightEventPoint> events, SimAircraftStatus e = null, FlightTracksColorer colorer = null)
        {
            if (colorer == null) colorer = new FlightTracksAltitudeAGLColorer();

            var l = new List<PathData>();

            var groupedEvents = events.GroupBy(ev => ev, new EqualityComparer()).Select(ev => ev.ToList()).ToList();

            var path = new List<FlightEventPoint>();
            Color? previousColor = null;
            foreach (var group in groupedEvents)
            {
                var first = group.First();
                var color = colorer.GetColor(first);

                if (-90 <= first.Aircraft.Latitude && first.Aircraft.Latitude <= 90
                    && -180 <= first.Aircraft.Longitude && first.Aircraft.Longitude <= 180)
                {
                    path.Add(first);

                    // When the colour changes, the points gathered so far become a line in the
                    // previous colour, and the new point starts the next run so adjacent lines
                    // join. Example: A red, B red, C blue gives a red line A-B-C, then a blue run
                    // starting at C.
                    if (previousColor != null && previousColor != color)
                    {
                        l.Add(GeneratePathData(path, previousColor.Value));
                        path.Clear();
                        path.Add(first);
                    }
                    previousColor = color;
                }
            }

            // The live aircraft position, when given, extends the last run and is drawn in its
            // colour.
            if (e != null)
            {
                path.Add(new FlightEventPoint
                {
                    Aircraft = e
                });
            }

            l.Add(GeneratePathData(path, previousColor.Value));

            return l;
        }

        /// <summary>
        /// Makes one line, 4 units wide, in the given colour through the points in order, starting
        /// at the first; events must not be empty, since First is called on it.
        /// </summary>
        static PathData GeneratePathData(List<FlightEventPoint> events, Color color)
        {
            var path = new PathData
            {
                ShapeFill = new MapShapeFill
                {
                    Stroke = new SolidColorBrush(color),
                    StrokeThickness = 4.0
                }
            };

            var first = events.First();

            path.Data = new PathGeometryData();


            var f = new PathFigureData
            {
                StartPoint = new Location(first.Aircraft.Latitude, first.Aircraft.Longitude)
            };

            (path.Data as PathGeometryData).Figures.Add(f);

            foreach (var e in events)
            {
                f.Segments.Add(new LineSegmentData
                {
                    Point = new Location(e.Aircraft.Latitude, e.Aircraft.Longitude)
                });
            }

            return path;
        }

        /// <summary>
        /// Returns the same hex string the AGL colourer picks for this point, without parsing it
        /// into a Color.
        /// </summary>
        public static string GetAltitudeColorStr(FlightEventPoint ev)
        {
            double alt = ev.Aircraft.RadioAltitude;
            string colorStr = null;
            if (alt < 500) colorStr = "#F4781E";
            else if (alt < 1000) colorStr = "#FCAA1B";
            else if (alt < 1500) colorStr = "#F3EC19";
            else if (alt < 2000) colorStr = "#89C541";
            else if (alt < 2500) colorStr = "#21AF4B";
            else if (alt < 3000) colorStr = "#0EA1C6";
            else if (alt < 4000) colorStr = "#1A60AD";
            else if (alt < 5000) colorStr = "#283695";
            else if (alt < 7500) colorStr = "#4B3E9C";
            else if (alt < 10000) colorStr = "#622D91";
            else colorStr = "#A03894";

            return colorStr;
        }

    }
}
