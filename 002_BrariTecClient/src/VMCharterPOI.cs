/*
 * Tracks one sightseeing point of interest for a charter or cargo flight: it builds the display
 * text, draws a validation circle on the map and, on each aircraft status update, decides whether
 * the point is validated. Compute is the per-update entry point. It refreshes distance and
 * heading, checks that the aircraft is inside the validation radius and low enough, and adds
 * sim-clock time to Progress until it reaches 1, when Validate fires. A 3D marker is added to the
 * sim on a background thread; a counter shared under a lock makes a stale add remove its own
 * marker. InitGliderMissionInfo should run before Compute so that updates are skipped while the
 * linked glider mission is not in progress.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using System.Windows.Media;

namespace BrariTec.Client
{
    public class VMCharterPOI : BaseViewModel
    {
        private bool _isValidated;
        private string _progressFillColor;
        private double _progress;
        private string _instruction;
        private double _distanceFromAircraft;
        private double _headingFromAircraft;
        private bool _isValidating;
        /// <summary>
        /// Sim zulu time of the last progress step; the elapsed time since it is what Progress
        /// grows by.
        /// </summary>
        private DateTime _lastValidationDate;
        /// <summary>
        /// Map zoom to restore once the point is validated.
        /// </summary>
        private int _previousZoom;
        /// <summary>
        /// Position from the previous update; an identical position on the next update stops
        /// evaluation and resets the progress clock.
        /// </summary>
        private double _lastLatitude;
        private double _lastLongitude;
        /// <summary>
        /// Set before the marker is actually added, so later updates do not start a second add
        /// while one is pending.
        /// </summary>
        private bool _model3DDisplayed;
        /// <summary>
        /// Sim id of the current marker, 0 when none is recorded.
        /// </summary>
        private uint _model3DId;
        private readonly object _model3DLock = new object();
        /// <summary>
        /// Raised by every add request and every removal; an add whose captured value no longer
        /// matches was superseded.
        /// </summary>
        private int _model3DVersion;
        
        /// <summary>
        /// Only one of _charter and _cargo is set, depending on the constructor used; it supplies
        /// the mission id and the destination airport.
        /// </summary>
        private BrariTec.Api.Charter _charter;
        private Cargo _cargo;

        public bool IsValidated
        {
            get
            {
                return _isValidated;
            }
            set
            {
                _isValidated = value;
                OnPropertyChanged("IsValidated");
            }
        }

        public string ProgressFillColor
        {
            get
            {
                return _progressFillColor;
            }
            set
            {
                _progressFillColor = value;
                OnPropertyChanged("ProgressFillColor");
            }
        }

        public double Progress
        {
            get
            {
                return _progress;
            }
            set
            {
                _progress = value;
                OnPropertyChanged("Progress");
            }
        }

        public string Instruction
        {
            get
            {
                return _instruction;
            }
            set
            {
                _instruction = value;
                OnPropertyChanged("Instruction");
            }
        }

        public double DistanceFromAircraft
        {
            get
            {
                return _distanceFromAircraft;
            }
            set
            {
                _distanceFromAircraft = value;
                OnPropertyChanged("DistanceFromAircraft");
            }
        }

        public double HeadingFromAircraft
        {
            get
            {
                return _headingFromAircraft;
            }
            set
            {
                _headingFromAircraft = value;
                OnPropertyChanged("HeadingFromAircraft");
            }
        }

        public Location Location { get; set; }

        public CharterPOIMapping POIMapping { get; set; }

        public POI POI { get; set; }

        public string Description { get; set; }

        public MapEllipse MapEllipse { get; set; }

        public string LatLngDisplay { get; set; }

        public VMGliderMission GliderMission { get; set; }

        /// <summary>
        /// Cargo variant; cargo.DestinationAirport must be set. A ValidationTimeSec of 30 gives
        /// "Stay 30 seconds", while 1 or less gives "Fly over".
        /// </summary>
        public VMCharterPOI(CharterPOIMapping poiMapping, Cargo cargo)
        {
            _cargo = cargo;
            POIMapping = poiMapping;
            POI = poiMapping.POI;
            Location = new Location(poiMapping.POI.Latitude, poiMapping.POI.Longitude);
            IsValidated = poiMapping.POIValidated;
            // Runs after IsValidated is copied, so an already validated mapping starts at full
            // progress and green.
            UpdateProgress();
            LatLngDisplay = string.Format("{0:N4};{1:N4}", POI.Latitude, POI.Longitude);
            string text = "";
            text = ((!(POIMapping.ValidationTimeSec <= 1.0)) ? $"Stay {POIMapping.ValidationTimeSec:N0} seconds" : "Fly over");
            Description = string.Format("- {0}  \r\n- within {1:N2} NM \r\n- below radar altitude of {2} ft\r\n- deboard the PAX at {3}", text, POIMapping.ValidationRadiusNM, POIMapping.ValidationRadarAltitudeFt, cargo.DestinationAirport.ICAO);
        }

        public VMCharterPOI(CharterPOIMapping poiMapping, BrariTec.Api.Charter charter)
        {
            _charter = charter;
            POIMapping = poiMapping;
            POI = poiMapping.POI;
            Location = new Location(poiMapping.POI.Latitude, poiMapping.POI.Longitude);
            IsValidated = poiMapping.POIValidated;
            UpdateProgress();
            LatLngDisplay = string.Format("{0:N4};{1:N4}", POI.Latitude, POI.Longitude);
            string text = "";
            text = ((!(POIMapping.ValidationTimeSec <= 1.0)) ? $"Stay {POIMapping.ValidationTimeSec:N0} seconds" : "Fly over");
            Description = string.Format("- {0}  \r\n- within {1:N2} NM \r\n- below radar altitude of {2} ft\r\n- deboard the PAX at {3}", text, POIMapping.ValidationRadiusNM, POIMapping.ValidationRadarAltitudeFt, charter.DestinationAirport.ICAO);
        }

        /// <summary>
        /// Links this point to the glider mission with the same mission id; GliderMission stays
        /// null when none matches, and Compute is then not gated.
        /// </summary>
        public void InitGliderMissionInfo(FlightTracker tracker)
        {
            EventTrackerGlider eventTrackerGlider = tracker.EventTrackerGlider;
            if (_charter != null)
            {
                GliderMission = eventTrackerGlider.GliderMissions.FirstOrDefault((VMGliderMission m) => m.Mission.Id == _charter.MissionId);
            }
            else if (_cargo != null)
            {
                GliderMission = eventTrackerGlider.GliderMissions.FirstOrDefault((VMGliderMission m) => m.Mission.Id == _cargo.MissionId);
            }
        }

        public void GenerateMapEllipse(RadMap map = null)
        {
            MapEllipse = new MapEllipse
            {
                Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(5, 0, byte.MaxValue, 0)),
                Stroke = Brushes.Green,
                StrokeThickness = 2.0
            };
            // The ellipse spans twice the radius, converted by NMToMiles, so a 0.5 NM radius gives
            // a 1 NM diameter before conversion.
            double diameter = SharedFormulae.NMToMiles(POIMapping.ValidationRadiusNM * 2.0);
            MapEllipse.Width = diameter;
            MapEllipse.Height = diameter;
            MapEllipse.Location = VMFlightTracking2.Instance.ComputeMapEllipseCenter(POI.Latitude, POI.Longitude, diameter, diameter, map);
        }

        /// <summary>
        /// -1 means the ground elevation is unknown; otherwise it holds the absolute ceiling,
        /// ground elevation plus radar altitude.
        /// </summary>
        private double _poiRealAltitude = -1.0;

        /// <summary>
        /// Returns true only on the update that validates the point, because an already validated
        /// point returns false before the final IsValidated check.
        /// </summary>
        public bool Compute(SimAircraftStatus e, FlightTracker tracker)
        {
            if (GliderMission != null && GliderMission.GliderMissionState != GliderMissionState.InProgress)
            {
                return false;
            }
            POI poi = POI;
            CharterPOIMapping poiMapping = POIMapping;
            double distance = Formulae.ComputeDistance(e.Latitude, e.Longitude, poi.Latitude, poi.Longitude);
            DistanceFromAircraft = distance;
            HeadingFromAircraft = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, poi.Latitude, poi.Longitude);
            // The clock is moved forward here so that time spent at an unchanged position is not
            // added to Progress later; distance and heading are still updated.
            if (e.Latitude == _lastLatitude && e.Longitude == _lastLongitude)
            {
                _lastValidationDate = e.FSZuluTime;
                return false;
            }
            if (IsValidated)
            {
                // Once validated, the point only releases the selection when the aircraft is more
                // than three radii away, e.g. beyond 1.5 for a 0.5 radius.
                if (VMFlightTracking2.Instance.Tracker != null && VMFlightTracking2.Instance.Tracker.EventTrackerSightSeeing.SelectedCharterPOI == this && distance > poiMapping.ValidationRadiusNM * 3.0)
                {
                    VMFlightTracking2.Instance.Tracker.EventTrackerSightSeeing.SelectedCharterPOI = null;
                }
                return false;
            }
            // While this point is timing, it takes back the selection from a selected point that
            // is already validated.
            if (VMFlightTracking2.Instance.Tracker != null && _isValidating && VMFlightTracking2.Instance.Tracker.EventTrackerSightSeeing.SelectedCharterPOI != null && VMFlightTracking2.Instance.Tracker.EventTrackerSightSeeing.SelectedCharterPOI.IsValidated)
            {
                VMFlightTracking2.Instance.Tracker.EventTrackerSightSeeing.SelectedCharterPOI = this;
            }
            // Fly-over points zoom the map in close to the target and save the current zoom for
            // later.
            if (POIMapping.ValidationTimeSec == 0.0 && distance < 3.0)
            {
                int flyOverZoom = 13;
                if (VMFlightTracking2.Instance.Zoom != flyOverZoom)
                {
                    _previousZoom = VMFlightTracking2.Instance.Zoom;
                    ChangeMapZoom(flyOverZoom);
                }
            }
            // Removal starts at 12 and adding at 10, so the marker does not flicker near one
            // boundary.
            if (LocalConf.Current.DisplaySightSeeing3DModel && distance > 12.0 && _model3DDisplayed)
            {
                Remove3DModel();
            }
            if (distance <= 10.0 && !_model3DDisplayed && !IsValidated)
            {
                _model3DDisplayed = true;
                int version;
                // The version is captured under the lock before the thread starts, so a
                // Remove3DModel that runs meanwhile can be detected.
                lock (_model3DLock)
                {
                    version = ++_model3DVersion;
                }
                ThreadCatch threadCatch = new ThreadCatch(delegate
                {
                    ComputeElevationForTracking(tracker.SimConnector);
                    double markerAltitude = _poiRealAltitude;
                    // Without a known ground elevation, the ground under the aircraft (altitude
                    // minus radio altitude) plus the radar altitude is used, e.g. 1500 - 1000 +
                    // 500 = 1000 ft.
                    if (markerAltitude == -1.0)
                    {
                        markerAltitude = e.Altitude - e.RadioAltitude + (double)poiMapping.ValidationRadarAltitudeFt;
                    }
                    if (LocalConf.Current.DisplaySightSeeing3DModel)
                    {
                        uint addedId = GlobalData.Instance.SimLinkManager.SimConnector.Add3DModel("oa-marker", poi.Latitude, poi.Longitude, markerAltitude, false, false, 0.0);
                        bool current;
                        lock (_model3DLock)
                        {
                            current = version == _model3DVersion;
                            if (current)
                            {
                                _model3DId = addedId;
                            }
                        }
                        if (!current)
                        {
                            GlobalData.Instance.SimLinkManager.SimConnector.Remove3DModel(addedId);
                        }
                    }
                });
                threadCatch.Start();
            }
            bool isLowEnough = false;
            // With a known elevation, true altitude is compared to the ceiling; otherwise radio
            // altitude is compared to the radar threshold. The background thread sets
            // _poiRealAltitude, so the test can switch between the two across updates.
            isLowEnough = ((!(_poiRealAltitude == -1.0)) ? (e.Altitude <= _poiRealAltitude) : (e.RadioAltitude <= (double)poiMapping.ValidationRadarAltitudeFt));
            if (isLowEnough)
            {
                // Being on the ground never counts as low enough.
                isLowEnough = !e.PlaneOnGround;
            }
            if (distance <= poiMapping.ValidationRadiusNM & isLowEnough)
            {
                if (!_isValidating)
                {
                    // Only a time of exactly zero validates on entry; any positive time goes
                    // through the timed path.
                    if (POIMapping.ValidationTimeSec == 0.0)
                    {
                        Validate(e);
                        UpdateProgress();
                        ChangeMapZoom(_previousZoom);
                    }
                    else
                    {
                        // Starts the timer from this update's sim time, so the first progress is
                        // added on the next update.
                        _isValidating = true;
                        _lastValidationDate = e.FSZuluTime;
                        AddEvent(FlightEventType.POIEntered, e);
                        VMFlightTracking2.Instance.Tracker.EventTrackerSightSeeing.SelectedCharterPOI = this;
                        _previousZoom = VMFlightTracking2.Instance.Zoom;
                        ChangeMapZoom(14);
                        Helper.PlaySound("Resources\\Sounds\\poi_area_entered.mp3");
                    }
                }
                else
                {
                    // Progress grows by elapsed sim seconds over the required seconds, e.g. 3 s of
                    // a 30 s requirement adds 0.1.
                    double totalSeconds = (e.FSZuluTime - _lastValidationDate).TotalSeconds;
                    Progress += totalSeconds / poiMapping.ValidationTimeSec;
                    _lastValidationDate = e.FSZuluTime;
                    if (Progress > 1.0)
                    {
                        Progress = 1.0;
                    }
                    PlayRandomPhotoSound();
                    // The exact comparison holds because overshoot was clamped to 1.0 just above.
                    if (Progress == 1.0)
                    {
                        Validate(e);
                        ChangeMapZoom(_previousZoom);
                    }
                    UpdateProgress();
                }
            }
            else if (_isValidating)
            {
                // Leaving the area stops the timing but keeps Progress, so re-entering continues
                // from where it stopped.
                _isValidating = false;
                UpdateProgress();
                AddEvent(FlightEventType.POIExited, e);
                Helper.PlaySound("Resources\\Sounds\\poi_area_exited.mp3");
            }
            // Stored last, so the stall check on the next update compares against this update.
            _lastLatitude = e.Latitude;
            _lastLongitude = e.Longitude;
            UpdateInstruction();
            return IsValidated;
        }

       
        /// <summary>
        /// Runs on Compute's background thread; a -1 result from the connector leaves the ceiling
        /// unknown, so Compute falls back to radio altitude.
        /// </summary>
        public void ComputeElevationForTracking(ISimConnector connector)
        {
            double groundElevation = connector.GetGroundElevation(POI.Latitude, POI.Longitude);
            if (groundElevation != -1.0)
            {
                _poiRealAltitude = groundElevation + (double)POIMapping.ValidationRadarAltitudeFt;
            }
            else
            {
                _poiRealAltitude = -1.0;
            }
        }

        /// <summary>
        /// Null until the first photo sound is scheduled.
        /// </summary>
        private DateTime? _nextCameraSound;
        /// <summary>
        /// Records the validation event, removes the sim marker and pushes a marker update with the
        /// validated icon to WebSocket clients.
        /// </summary>
        private void Validate(SimAircraftStatus e)
        {
            Progress = 1.0;
            IsValidated = true;
            AddEvent(FlightEventType.POIValidated, e);
            Helper.PlaySound("Resources\\Sounds\\poi_validated.mp3");
            Remove3DModel();
            WebSocketServer.Instance.SendUpdateMarker(new WebSocketMarker
            {
                Id = POIMapping.Id.ToString(),
                Latitude = POIMapping.POI.Latitude,
                Longitude = POIMapping.POI.Longitude,
                Title = POIMapping.POI.Name,
                Icon = "SIGHTSEEING_VALIDATED"
            });
        }

        /// <summary>
        /// The id is taken and cleared at once and sent to the sim on a background thread; the
        /// flag is cleared at once so a marker can be placed again.
        /// </summary>
        private void Remove3DModel()
        {
            _model3DDisplayed = false;
            uint id;
            lock (_model3DLock)
            {
                // Raising the version here makes any add still in flight discard its marker.
                _model3DVersion++;
                id = _model3DId;
                _model3DId = 0u;
            }
            ThreadCatch threadCatch = new ThreadCatch(delegate
            {
                GlobalData.Instance.SimLinkManager.SimConnector.Remove3DModel(id);
            });
            threadCatch.Start();
        }

        private void PlayRandomPhotoSound()
        {
            // Next excludes its upper bound, so the delay is 5 to 19 seconds of wall-clock time,
            // not sim time.
            int delaySeconds = new Random().Next(5, 20);
            // The first call only schedules, so no sound plays as soon as timing starts.
            if (!_nextCameraSound.HasValue)
            {
                _nextCameraSound = DateTime.UtcNow.AddSeconds(delaySeconds);
            }
            if (DateTime.UtcNow > _nextCameraSound)
            {
                Helper.PlaySound("Resources\\Sounds\\poi_camera.mp3");
                _nextCameraSound = DateTime.UtcNow.AddSeconds(delaySeconds);
            }
        }

        /// <summary>
        /// Runs on the UI thread and is ignored unless the camera is locked on the aircraft.
        /// </summary>
        private void ChangeMapZoom(int zoom)
        {
            ViewModelBase.InvokeOnUIThread(delegate
            {
                if (VMFlightTracking2.Instance.LockCameraOnAircraft)
                {
                    VMFlightTracking2.Instance.Zoom = zoom;
                }
            });
        }

        /// <summary>
        /// A validated point is forced to 1. The fill is White below 1 and Green at 1.
        /// </summary>
        public void UpdateProgress()
        {
            if (IsValidated)
            {
                Progress = 1.0;
            }
            if (Progress < 1.0)
            {
                ProgressFillColor = "White";
            }
            else
            {
                ProgressFillColor = "Green";
            }
        }

        /// <summary>
        /// Requires VMFlightTracking2.Instance.Tracker to be set. The event stores the point's
        /// settings with the aircraft's radio altitude and total speed at that moment.
        /// </summary>
        private void AddEvent(FlightEventType type, SimAircraftStatus e)
        {
            VMFlightTracking2.Instance.Tracker.AddFlightEvent(type, 0.0, 0.0, null, null, new POIEventData
            {
                POIId = POI.Id,
                POIName = POI.Name,
                CharterPOIMappingId = POIMapping.Id,
                POIValidationRadarAltitudeFt = POIMapping.ValidationRadarAltitudeFt,
                POILatitude = POI.Latitude,
                POILongitude = POI.Longitude,
                POIValidationRadiusNM = POIMapping.ValidationRadiusNM,
                POIValidationTimeSec = POIMapping.ValidationTimeSec,
                RadioAltitudeFt = e.RadioAltitude,
                SpeedKts = e.TotalVelocity
            });
        }

        private void UpdateInstruction()
        {
            string text = null;
            if (!IsValidated)
            {
                string requirement;
                if (POIMapping.ValidationTimeSec <= 1.0)
                {
                    requirement = "Fly over";
                }
                else
                {
                    // The remaining time follows Progress, e.g. 60 s at 0.25 progress shows "Stay
                    // 45 seconds".
                    double secondsLeft = POIMapping.ValidationTimeSec * (1.0 - Progress);
                    requirement = $"Stay {secondsLeft:N0} seconds";
                }
                text = $"{requirement} within {POIMapping.ValidationRadiusNM:N1} NM below radar altitude of {POIMapping.ValidationRadarAltitudeFt} ft";
            }
            else if (_cargo != null)
            {
                text = "deboard the PAX at " + _cargo.DestinationAirport.ICAO;
            }
            else if (_charter != null)
            {
                text = "deboard the PAX at " + _charter.DestinationAirport.ICAO;
            }
            Instruction = POI.Name + ": " + text;
            // The instruction is only sent to the tracking view after tracking has started, keyed
            // by the mapping id with the timing flag.
            if (VMFlightTracking2.Instance.TrackingStarted)
            {
                VMFlightTracking2.Instance.SetInstruction(POIMapping.Id.ToString(), Instruction, _isValidating);
            }
        }
    }
}
