/*
 * Holds the shared state of one incident attached to a cargo or charter job and turns it into map
 * shapes. The static factory methods pick the concrete subclass from the incident's mission type.
 * Each constructor stores the job and its destination airport, then InitIntern places the exact
 * incident point, sets the 3D-model radius and calls the subclass's Init. The subclass then
 * advances the mission through Compute on aircraft updates and through Resume from recorded flight
 * events. GenerateMapObjects fills MapObjects from the two radii and the exact point.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Windows.Media;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public abstract class VMIncident : BaseViewModel
    {
        #region ATTRIBUTES

        private string _instruction;
        private string _instruction2;
        private Location _location;
        private string _description;
        protected string _voice;

        /// <summary>
        /// Actual incident point. It equals the incident coordinates when the search and incident
        /// radii match; otherwise it is a random point inside the search radius, so it can differ
        /// from the displayed Location.
        /// </summary>
        protected MapLocation _exactLocation;
        /// <summary>
        /// Distance from _exactLocation within which a subclass places 3D models. It stays 0 for
        /// incident types other than Road, Sea and Land.
        /// </summary>
        protected double _3DModelRadiusNM;
        protected Airport _destinationAirport;
        protected MapEllipse _mapEllipseLand;
        protected MapEllipse _mapEllipseSearch;
        /// <summary>
        /// Grid lines drawn over the search area, built only when the exact location is not known.
        /// </summary>
        protected List<object> _searchZoneGrid;

        #endregion ATTRIBUTES

        #region PROPERTIES

        public string Instruction
        {
            get { return _instruction; }
            set
            {
                _instruction = value;
                OnPropertyChanged("Instruction");
            }
        }

        public string Instruction2
        {
            get { return _instruction2; }
            set
            {
                _instruction2 = value;
                OnPropertyChanged("Instruction2");
            }
        }

        public Location Location
        {
            get { return _location; }
            set
            {
                _location = value;
                OnPropertyChanged("Location");
            }
        }

        public string Description
        {
            get { return _description; }
            set
            {
                _description = value;
                OnPropertyChanged("Description");
            }
        }

        public bool IsValidated { get; set; }
        public int MapSize { get; set; }
        public List<object> MapObjects { get; set; }

        public Incident Incident { get; set; }
        public Cargo Cargo { get; set; }
        public Charter Charter { get; set; }

        public string ImageSource { get; set; }

        /// <summary>
        /// Set to true by the rescue subclass after it replaces the contents of MapObjects; nothing
        /// here resets it.
        /// </summary>
        public bool ShouldRefreshMapObjects { get; set; } = false;

        #endregion PROPERTIES

        #region METHODS

        /// <summary>
        /// Returns null for mission types without a matching subclass. TelrebexOffshore is handled
        /// only in FromCharter.
        /// </summary>
        public static VMIncident FromCargo(Cargo cargo, string voice)
        {
            switch (cargo.Incident.MissionType)
            {
                case IncidentMissionType.Rescue:
                    return new VMIncidentRescue(cargo, voice);

                case IncidentMissionType.Undercover:
                    return new VMIncidentUndercover(cargo, voice);

                default:
                    return null;
            }
        }

        public static VMIncident FromCharter(Charter charter, string voice)
        {
            switch (charter.Incident.MissionType)
            {
                case IncidentMissionType.Rescue:
                    return new VMIncidentRescue(charter, voice);

                case IncidentMissionType.Undercover:
                    return new VMIncidentUndercover(charter, voice);

                case IncidentMissionType.TelrebexOffshore:
                    return new VMIncidentTelrebexOffshore(charter, voice);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Simulator ids of the 3D models a subclass has spawned, kept so those models can be
        /// removed later.
        /// </summary>
        protected List<uint> _model3DIds = new List<uint>();

        public VMIncident(Cargo cargo, string voice)
        {
            Cargo = cargo;
            _destinationAirport = Cargo.DestinationAirport;
            InitIntern(cargo.Incident, voice);
        }

        public VMIncident(Charter charter, string voice)
        {
            Charter = charter;
            _destinationAirport = Charter.DestinationAirport;
            InitIntern(charter.Incident, voice);
        }

        /// <summary>
        /// Runs from the base constructor, so the subclass's Init executes before any subclass
        /// constructor body, though after subclass field initializers.
        /// </summary>
        private void InitIntern(Incident incident, string voice)
        {
            _voice = voice;
            MapObjects = new List<object>();

            Incident = incident;
            Location = new Location(Incident.Latitude, Incident.Longitude);

            // Equal radii make the incident point the exact point. Otherwise a heading from 0 to
            // 360 and a distance from 0 to SearchRadius place it inside the search circle; for
            // example, heading 90 and distance 4 NM put it 4 NM east of the center.
            if (incident.SearchRadius == incident.IncidentRadius)
            {
                _exactLocation = new MapLocation()
                {
                    Latitude = Incident.Latitude,
                    Longitude = Incident.Longitude,
                };
            }
            else
            {
                double heading = GlobalData.Instance.Random.NextDouble() * 360;
                double distance = GlobalData.Instance.Random.NextDouble() * incident.SearchRadius;
                _exactLocation = SharedFormulae.ComputePointOnGreatCircle2(Incident.Latitude, Incident.Longitude, heading, distance);
            }

            switch (incident.IncidentType)
            {
                case IncidentType.Road:
                    _3DModelRadiusNM = 5;
                    break;

                case IncidentType.Sea:
                    _3DModelRadiusNM = 15;
                    break;

                case IncidentType.Land:
                    _3DModelRadiusNM = 5;
                    break;
            }

            Init(incident);
        }

        protected abstract void Init(Incident incident);

        public abstract void Compute(SimAircraftStatus e);

        public abstract void Resume(IEnumerable<FlightEventPoint> flightEvents);

        /// <summary>
        /// Rebuilds MapObjects from scratch on each call. The land ellipse is always created and
        /// kept in _mapEllipseLand, but it is added here only when the exact location is known.
        /// Otherwise the search circle, grid and label are shown, and the land ellipse stays in
        /// _mapEllipseLand for a subclass to add later.
        /// </summary>
        public void GenerateMapObjects()
        {
            MapObjects.Clear();

            // Alpha 10 of 255 makes the fill nearly transparent while the orange outline stays
            // fully visible.
            _mapEllipseLand = new MapEllipse()
            {
                Fill = new SolidColorBrush(Color.FromArgb(10, Colors.Orange.R, Colors.Orange.G, Colors.Orange.B)),
                Stroke = Brushes.Orange,
                StrokeThickness = 2,
            };

            // The diameter is twice the incident radius, converted from nautical miles to miles
            // for the ellipse size. ComputeMapEllipseCenter derives the ellipse anchor from the
            // center point and this size.
            double miles = SharedFormulae.NMToMiles(Incident.IncidentRadius * 2);
            _mapEllipseLand.Width = miles;
            _mapEllipseLand.Height = miles;
            _mapEllipseLand.Location = VMFlightTracking2.Instance.ComputeMapEllipseCenter(_exactLocation.Latitude, _exactLocation.Longitude, miles, miles);

            if (Incident.IsExactLocationKnown == true)
            {
                MapObjects.Add(_mapEllipseLand);
            }
            else
            {
                _mapEllipseSearch = new MapEllipse()
                {
                    Fill = new SolidColorBrush(Color.FromArgb(10, Colors.Orange.R, Colors.Orange.G, Colors.Orange.B)),
                    Stroke = Brushes.Orange,
                    StrokeThickness = 2,
                };

                miles = SharedFormulae.NMToMiles(Incident.SearchRadius * 2);
                _mapEllipseSearch.Width = miles;
                _mapEllipseSearch.Height = miles;
                _mapEllipseSearch.Location = VMFlightTracking2.Instance.ComputeMapEllipseCenter(Incident.Latitude, Incident.Longitude, miles, miles);
                MapObjects.Add(_mapEllipseSearch);

                // Each grid step spans 2 × IncidentRadius. For example, SearchRadius 10 and
                // IncidentRadius 2 give squareCount 5, a 20 NM box and 4 NM steps, matching the
                // label. squareCount is a double, so a ratio of 2.5 still runs the loop three
                // times.
                double squareCount = Incident.SearchRadius / Incident.IncidentRadius;
                // These are the bounding box of the search circle: north and south latitudes and
                // west and east longitudes, found by moving SearchRadius along headings 0, 180,
                // 270 and 90.
                double north = SharedFormulae.ComputePointOnGreatCircle2(Incident.Latitude, Incident.Longitude, 0, Incident.SearchRadius).Latitude;
                double south = SharedFormulae.ComputePointOnGreatCircle2(Incident.Latitude, Incident.Longitude, 180, Incident.SearchRadius).Latitude;
                double west = SharedFormulae.ComputePointOnGreatCircle2(Incident.Latitude, Incident.Longitude, 270, Incident.SearchRadius).Longitude;
                double east = SharedFormulae.ComputePointOnGreatCircle2(Incident.Latitude, Incident.Longitude, 90, Incident.SearchRadius).Longitude;
                // g1 is negative because latitude decreases from north to south. Each line sits at
                // the middle of its step, (i + 0.5) steps in from the north or west edge.
                double g1 = (south - north) / squareCount;
                double g2 = (east - west) / squareCount;
                _searchZoneGrid = new List<object>();
                for (int i = 0; i < squareCount; i++)
                {
                    double currentNorth = north + (g1 * (i + 0.5));
                    double currentWest = west + (g2 * (i + 0.5));
                    _searchZoneGrid.Add(new MapLine()
                    {
                        Point1 = new Location(north, currentWest),
                        Point2 = new Location(south, currentWest),
                        Stroke = Brushes.DarkGray,
                        StrokeThickness = 2
                    });
                    _searchZoneGrid.Add(new MapLine()
                    {
                        Point1 = new Location(currentNorth, west),
                        Point2 = new Location(currentNorth, east),
                        Stroke = Brushes.DarkGray,
                        StrokeThickness = 2
                    });
                }
                MapObjects.AddRange(_searchZoneGrid);

                // The hotspot (0.5, 1) puts the pin's bottom center on the north edge at mid
                // longitude, so the label sits just above the grid.
                MapPinPoint mpp = new MapPinPoint() { Text = $"Search Grid Area - {Incident.IncidentRadius * 2:N0}NM squares", Foreground = Brushes.Black, FontSize = 16 };
                MapLayer.SetLocation(mpp, new Location(north, (west + east) / 2));
                MapLayer.SetHotSpot(mpp, new Telerik.Windows.Controls.HotSpot() { X = 0.5, Y = 1 });
                MapObjects.Add(mpp);
            }
        }

        #endregion METHODS
    }
}
