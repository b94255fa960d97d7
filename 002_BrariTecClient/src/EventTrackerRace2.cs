/*
 * Runs a waypoint race for one cargo. VMRace orders the race waypoints, marks the first as start
 * and the last as finish, draws a map path through them and tracks which waypoint is next. On each
 * aircraft status, Compute refreshes the chrono and asks the next VMRaceWaypoint whether it is now
 * validated. When it is, Compute records a flight event, starts or stops timing at the start or
 * finish waypoint, and moves on. VMRaceWaypoint judges validation from distance and altitude and
 * shows or removes a marker 3D model in the simulator on background threads guarded by a lock.
 * Resume rebuilds the state from recorded validation events.
 */
using Microsoft.FlightSimulator.SimConnect;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMRace : BaseViewModel
    {
        #region Datatables
        private string _chronoDisplay;
        public string ChronoDisplay
        {
            get
            {
                return _chronoDisplay;
            }
            set
            {
                _chronoDisplay = value;
                OnPropertyChanged(nameof(ChronoDisplay));
            }
        }


        private VMRaceWaypoint _nextWaypoint;
        public VMRaceWaypoint NextWaypoint
        {
            get
            {
                return _nextWaypoint;
            }
            set
            {
                _nextWaypoint = value;
                OnPropertyChanged(nameof(NextWaypoint));
            }
        }

        public Race Race { get; set; }
        public List<VMRaceWaypoint> Waypoints { get; set; }
        public PathData PathData { get; set; }

        public bool InProgress { get; set; }
        #endregion

        #region Constructor
        public VMRace(Cargo cargo)
        {
            _cargo = cargo;
            Race = cargo.Race;

            // Waypoints are sorted by Order, and both the view-model list and the path follow that
            // order. With no waypoints, the First calls below throw.
            var waypoints = Race.Waypoints.OrderBy(p => p.Order);

            Waypoints = waypoints.Select(p => new VMRaceWaypoint(p)).ToList();
            // Start and finish come only from position in the list, so a race with one waypoint
            // marks it as both.
            Waypoints.First().SetIsStart();
            Waypoints.Last().SetIsFinish();

            RaceWaypoint first = waypoints.First();
            PathGeometryData geometryData = new PathGeometryData();
            // The path starts at the first waypoint, and each later waypoint adds a straight
            // segment, so N waypoints give N-1 segments.
            PathFigureData figureDate = new PathFigureData { StartPoint = new Location(first.Latitude, first.Longitude) };
            geometryData.Figures.Add(figureDate);

            foreach (RaceWaypoint wp in waypoints.Skip(1))
            {
                figureDate.Segments.Add(new LineSegmentData()
                {
                    Point = new Location(wp.Latitude, wp.Longitude)
                });
            }

            PathData = new PathData
            {
                Data = geometryData
            };



            // Before anything is validated, the start waypoint is next.
            NextWaypoint = Waypoints.First();
        }

        private Cargo _cargo;
        /// <summary>
        /// Elapsed seconds from the last ComputeChrono call; this is the value stored in each
        /// waypoint event.
        /// </summary>
        private double _chronoSec;
        /// <summary>
        /// Both times stay null until the start or finish is validated, either live or through
        /// Resume.
        /// </summary>
        private DateTime? _startTime = null;
        private DateTime? _endTime = null;
        #endregion

        #region Compute
        public void Compute(SimAircraftStatus e, FlightTracker tracker)
        {
            // The chrono runs before the check, so the message shows the time as of this status.
            // For the start waypoint _startTime is still unset at this point, so the message shows
            // 0'00".
            ComputeChrono(e);

            // NextWaypoint is null once every waypoint is validated, so nothing more happens after
            // the finish.
            if (NextWaypoint != null && NextWaypoint.Compute(e, tracker))
            {
                // Add Event
                AddEvent(FlightEventType.RaceWPValidated, e, NextWaypoint.Waypoint);

                // Display
                string display = NextWaypoint.Waypoint.Name + " validated " + ChronoDisplay;
                if (NextWaypoint.IsStart) // First OK - Start !
                {
                    Helper.PlaySound("Resources\\Sounds\\race_start.mp3");
                    InProgress = true;
                    _startTime = e.FSZuluTime;
                }
                else if (NextWaypoint.IsFinish) // Last OK - Finish !!!
                {
                    Helper.PlaySound("Resources\\Sounds\\race_end.mp3");
                    InProgress = false;
                    _endTime = e.FSZuluTime;
                }

                SelectNextWaypoint();

                // This call lets the same status validate the following waypoint at once if the
                // aircraft already meets its conditions. Recursion ends at the first waypoint that
                // is not validated or when none remain, and the inner messages are written before
                // this one.
                Compute(e, tracker); // Trigger again on NextWaypoint

                if (NextWaypoint != null)
                {
                    // Display was just refreshed by the recursive Compute, so it reflects the
                    // current status.
                    display = display + "\n" + NextWaypoint.Waypoint.Name + ": " + NextWaypoint.Display;
                }

                tracker.SimConnector.WriteMessage(display, MessageTypeEnum.Success, 2);
            }
        }

        private void AddEvent(FlightEventType type, SimAircraftStatus e, RaceWaypoint waypoint)
        {
            // The event goes through the global tracker instance rather than the tracker passed to
            // Compute. It carries the waypoint's validation settings and the current chrono.
            VMFlightTracking2.Instance.Tracker.AddFlightEvent(type, 0, 0, null, null, null, new RaceWaypointEventData()
            {
                CargoId = _cargo.Id,
                WaypointId = waypoint.Id,
                WaypointLatitude = waypoint.Latitude,
                WaypointLongitude = waypoint.Longitude,
                WaypointName = waypoint.Name,
                WaypointValidationRadarAltitudeFt = waypoint.ValidationRadarAltitudeFt,
                WaypointValidationRadiusNM = waypoint.ValidationRadiusNM,
                WaypointValidationTimeSec = waypoint.ValidationTimeSec,
                ChronoSec = _chronoSec
            }, null, null, null, null, null, null, null);
        }
        #endregion

        #region Xhrono
        public void ComputeChrono(SimAircraftStatus e)
        {
            var sec = TimeSpan.FromSeconds(0);


            if (_startTime.HasValue && !_endTime.HasValue) // In progress
            {
                // While the race is in progress, elapsed time is the simulator zulu time minus the
                // start. Once finished, it is frozen at finish minus start, and before the start
                // it stays zero.
                sec = e.FSZuluTime - _startTime.Value;
            }
            else if (_startTime.HasValue && _endTime.HasValue) // Finished
            {
                sec = _endTime.Value - _startTime.Value;
            }

            // Example: 125.7 s gives TotalMinutes 2.095, so minutes is 2 and seconds is
            // (int)(125.7 - 120) = 5, displayed as 2'05".
            int minutes = (int)sec.TotalMinutes;
            int seconds = (int)(sec.TotalSeconds - (minutes * 60));
            _chronoSec = sec.TotalSeconds;

            ChronoDisplay = string.Format("{0}'{1:00}\"", minutes, seconds);
        }
        #endregion

        #region Resume
        public void Resume(IEnumerable<FlightEventPoint> resumedPoints)
        {
            var start = Waypoints.First(p => p.IsStart);
            var finish = Waypoints.First(p => p.IsFinish);

            foreach (VMRaceWaypoint wp in Waypoints)
            {
                // A waypoint counts as validated if any RaceWPValidated event names its Id, and
                // the first such event supplies the start or finish time.
                var eventPoint = resumedPoints.FirstOrDefault(p => p.Event == FlightEventType.RaceWPValidated && p.RaceWaypointEventData.WaypointId == wp.Waypoint.Id);
                wp.IsValidated = eventPoint != null;
                if (wp.IsValidated && wp.IsStart)
                {
                    _startTime = eventPoint.Aircraft.FSZuluTime;
                }
                else if (wp.IsValidated && wp.IsFinish)
                {
                    _endTime = eventPoint.Aircraft.FSZuluTime;
                }
                wp.Update();
            }

            if (Waypoints.Any(p => p.IsValidated))
            {
                InProgress = true;
            }

            // Next is the first unvalidated waypoint in order, so if an earlier waypoint has no
            // event it becomes next again even when later ones were validated.
            SelectNextWaypoint();
        }
        #endregion

        private void SelectNextWaypoint()
        {
            // Returns null when all waypoints are validated, and Compute then stops checking.
            NextWaypoint = Waypoints.FirstOrDefault(w => w.IsValidated == false);
        }
    }

    public class VMRaceWaypoint : BaseViewModel
    {
        #region Datatables
        private bool _isValidated;
        public bool IsValidated
        {
            get
            {
                return _isValidated;
            }
            set
            {
                _isValidated = value;
                OnPropertyChanged(nameof(IsValidated));
            }
        }

        private string _fillColor;
        public string FillColor
        {
            get
            {
                return _fillColor;
            }
            set
            {
                _fillColor = value;
                OnPropertyChanged(nameof(FillColor));
            }
        }

        private string _display;
        public string Display
        {
            get
            {
                return _display;
            }
            set
            {
                _display = value;
                OnPropertyChanged(nameof(Display));
            }
        }

        public RaceWaypoint Waypoint { get; set; }
        public Location Location { get; set; }
        public bool IsStart { get; set; }
        public bool IsFinish { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// -1 means the ground elevation is unknown. Otherwise the value is ground elevation plus
        /// the waypoint's radar altitude, used as an absolute target height.
        /// </summary>
        private double _poiRealAltitude = -1;

        public VMRaceWaypoint(RaceWaypoint w)
        {
            Waypoint = w;
            Location = new Location(w.Latitude, w.Longitude);
            FillColor = "White";
        }
        #endregion

        #region Compute
        private int _previousZoom;

        public bool Compute(SimAircraftStatus e, FlightTracker tracker)
        {
            // Distance is in nautical miles, matching ValidationRadiusNM and the 3, 5 and 7
            // thresholds below.
            var distance = Formulae.ComputeDistance(e.Latitude, e.Longitude, Waypoint.Latitude, Waypoint.Longitude);
            var heading = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, Waypoint.Latitude, Waypoint.Longitude);

            if (IsValidated)
            {
                return false;
            }

            // Only waypoints with ValidationTimeSec 0 within 3 NM zoom the map to 13, and only
            // when the zoom differs.
            if (Waypoint.ValidationTimeSec == 0 && distance < 3)
            {
                int zoomTarget = 13;
                if (VMFlightTracking2.Instance.Zoom != zoomTarget)
                {
                    _previousZoom = VMFlightTracking2.Instance.Zoom;
                    ChangeMapZoom(zoomTarget);
                }
            }

            // The model is removed beyond 7 NM and shown within 5 NM. The gap between the two
            // keeps it from being added and removed repeatedly when the distance hovers near one
            // value.
            if (LocalConf.Current.DisplayRace3DModel && distance > 7 && _model3DDisplayed) // Remove 3D Model
            {
                Remove3DModel();
            }

            if (distance <= 5 && !_model3DDisplayed && !IsValidated) // Display 3DModel
            {
                // The flag is set before the thread starts, so the next status does not start a
                // second add.
                _model3DDisplayed = true;

                ThreadCatch th3DModel = new ThreadCatch(() =>
                {
                    ComputeElevationForTracking(tracker.SimConnector);

                    // Fallback height: altitude minus radio altitude gives the terrain under the
                    // aircraft, plus the radar altitude. For example, 3000 - 1000 + 500 = 2500 ft.
                    double meshalt = _poiRealAltitude;
                    if (meshalt == -1)
                        meshalt = (e.Altitude - e.RadioAltitude) + Waypoint.ValidationRadarAltitudeFt;

                    if (LocalConf.Current.DisplayRace3DModel)
                    {
                        lock (_model3DLock)
                        {
                            _model3DId = GlobalData.Instance.SimLinkManager.SimConnector.Add3DModel("oa-racemarker", Waypoint.Latitude, Waypoint.Longitude, meshalt, false, false);
                            // If Remove3DModel cleared the flag while the model was being added,
                            // the new model is removed at once. The lock keeps this in order with
                            // the removal thread.
                            if (!_model3DDisplayed)
                            {
                                GlobalData.Instance.SimLinkManager.SimConnector.Remove3DModel(_model3DId);
                                _model3DId = 0;
                            }
                        }
                    }
                });
                th3DModel.Start();
            }

            // Compute validation
            bool validation = false;
            // Example: with a radar altitude of 500, validation needs a radio altitude of at most
            // 620 ft. With _poiRealAltitude at 2500, it needs an altitude of at most 2620 ft.
            int altTolerance = 120;
            // _poiRealAltitude is filled by the model thread, so once the elevation is known the
            // check switches from radio altitude to absolute altitude.
            if (_poiRealAltitude == -1)
            {
                validation = e.RadioAltitude <= Waypoint.ValidationRadarAltitudeFt + altTolerance;
            }
            else
            {
                validation = e.Altitude <= _poiRealAltitude + altTolerance;
            }

            if (distance <= Waypoint.ValidationRadiusNM && validation)
            {
                Validate(e);
            }

            if (_poiRealAltitude == -1)
                Display = string.Format("{0:N1}NM hd:{1:N0} {2}ft AGL", distance, heading, Waypoint.ValidationRadarAltitudeFt);
            else
                Display = string.Format("{0:N1}NM hd:{1:N0} {2}ft", distance, heading, (int)_poiRealAltitude);

            // Returns true only on the call that validates, because an already validated waypoint
            // returns false at the top.
            return IsValidated;
        }

        private void Validate(SimAircraftStatus e)
        {
            IsValidated = true;
            Update();
            Helper.PlaySound("Resources\\Sounds\\poi_validated.mp3");
            Remove3DModel();
        }

        public void Update()
        {
            if (IsValidated)
            {
                // The colour only turns green and is never set back to white.
                FillColor = "Green";
            }

        }

        private bool _model3DDisplayed;
        private uint _model3DId;
        private readonly object _model3DLock = new object();

        private void Remove3DModel()
        {
            _model3DDisplayed = false;

            ThreadCatch thRemove3DModel = new ThreadCatch(() =>
            {
                lock (_model3DLock)
                {
                    GlobalData.Instance.SimLinkManager.SimConnector.Remove3DModel(_model3DId);
                    _model3DId = 0;
                }
            });
            thRemove3DModel.Start();
        }
        #endregion

        public void ComputeElevationForTracking(ISimConnector connector)
        {
            // The connector returns -1 when it cannot give an elevation, and the fallback is kept.
            double realAltitude = connector.GetGroundElevation(Waypoint.Latitude, Waypoint.Longitude);
            if (realAltitude != -1)
            {
                _poiRealAltitude = realAltitude + Waypoint.ValidationRadarAltitudeFt;
            }
            else
            {
                _poiRealAltitude = -1;
            }
        }

        private void ChangeMapZoom(int zoom)
        {
            InvokeOnUIThread(() =>
            {
                // The zoom changes only while the camera is locked on the aircraft.
                if (VMFlightTracking2.Instance.LockCameraOnAircraft)
                    VMFlightTracking2.Instance.Zoom = zoom;
            });
        }

        public void SetIsStart()
        {
            IsStart = true;
        }

        public void SetIsFinish()
        {
            IsFinish = true;
        }
    }
}
