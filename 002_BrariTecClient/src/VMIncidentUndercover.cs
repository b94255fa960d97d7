/*
 * Runs an undercover passenger mission as a state machine that is advanced once per simulator
 * update through Compute: fly to the area, optionally search for the exact spot, land, stop, board
 * or deboard passengers, then fly to the destination airport. Alongside the mission, and until it
 * fails, Compute keeps spawning random circular detection zones ahead of the aircraft and counts
 * down to failure while the aircraft stays too high inside one. SetStatus is the single place
 * where a phase change also reconfigures the flight tracker and records flight events. Resume
 * rebuilds the phase from those recorded events. Positions, map objects and the voice come from
 * the base incident.
 */
using BrariTec.Api;
using BrariTec.Client.Views;
using BrariTec.Environment;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls.Map;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// VM Incident
    /// </summary>
    public class VMIncidentUndercover : VMIncident
    {
        public const bool DEBUG = false;

        /// <summary>
        /// Altitude thresholds form a hysteresis band: the aircraft is flagged above 120 ft but
        /// only counts as safe again below 100 ft, so hovering near one value does not flip the
        /// warning on and off every tick.
        /// </summary>
        private const int RADAR_ZONE_ALTITUDE_IN = 120; //ft
        private const int RADAR_ZONE_ALTITUDE_OUT = 100; //ft

        /// <summary>
        /// Sub-state of the detection-zone logic, tracked separately from Status so zones keep
        /// being checked during every mission phase except Failed.
        /// </summary>
        private UndercoverRadarStatus _radarStatus;

        /// <summary>
        /// Exactly one of these is set by Init, from whether the incident came with a Cargo (pick)
        /// or a Charter (drop); if neither is present both stay false and text falls back to the
        /// drop wording.
        /// </summary>
        private bool _isPick;
        private bool _isDrop;
        /// <summary>
        /// Guards that make the 3D spawn helpers idempotent, because they are called on every tick
        /// of the phases that use them.
        /// </summary>
        private bool _paxModel3DAdded;
        private bool _flagModel3DAdded;
        /// <summary>
        /// Written by the background spawn task once Add3DModel returns, and used later to remove
        /// the boarded passengers' model.
        /// </summary>
        private uint _paxModelId;

        /// <summary>
        /// Null until the aircraft is first airborne; once set it stays set and only moves forward,
        /// so the zone logic runs from then on.
        /// </summary>
        private DateTime? _nextRadarZoneSpawn;
        /// <summary>
        /// Zones are only ever added here, so every zone spawned during the flight still counts
        /// when checking whether the aircraft is inside one.
        /// </summary>
        private List<UndercoverRadarZone> _radarZones;

        /// <summary>
        /// Start of the current continuous stop; reset to null whenever the aircraft moves or
        /// climbs, so the 5 s wait restarts from zero.
        /// </summary>
        private DateTime? _aircraftStoppedStartDate;
        private DateTime _paxPickOrDropEndDate;
        /// <summary>
        /// Simulator time at which the aircraft was last flagged too high inside a zone; the 30 s
        /// countdown is measured from it.
        /// </summary>
        private DateTime _radarWarningStart;
        /// <summary>
        /// Limits the spoken bad-altitude warning on first zone entry to once per mission; the
        /// warning tone still plays every time.
        /// </summary>
        private bool _voiceBadAltitudePlayed;

        public UndercoverStatus Status { get; set; }

        /// <summary>
        /// Constructor for Cargo
        /// </summary>
        public VMIncidentUndercover(Cargo cargo, string voice)
            : base(cargo, voice)
        {
            MapSize = 16;
        }

        /// <summary>
        /// Constructor for Charter
        /// </summary>
        public VMIncidentUndercover(Charter charter, string voice)
            : base(charter, voice)
        {
            MapSize = 16;
        }

        /// <summary>
        /// Initialize
        /// </summary>
        protected override void Init(Incident incident)
        {
            // Resets the zone list and starts at WaitingForStart; the icon and description depend
            // on pick versus drop and on whether the exact spot is already known or must be
            // searched for.
            _radarZones = new List<UndercoverRadarZone>();

            Status = UndercoverStatus.WaitingForStart;

            if (Cargo != null)
            {
                _isPick = true;

                if (incident.IsExactLocationKnown)
                {
                    ImageSource = "/Views/Images/MissionTypes/UNDERCOVER_PICK_PAX.png";
                    Description = "Pick up location";
                }
                else
                {
                    ImageSource = "/Views/Images/MissionTypes/UNDERCOVER_PICK_PAX_WITH_SEARCH.png";
                    Description = "Search area location";
                }
            }
            else if (Charter != null)
            {
                _isDrop = true;

                if (incident.IsExactLocationKnown)
                {
                    ImageSource = "/Views/Images/MissionTypes/UNDERCOVER_DROP_PAX.png";
                    Description = "Drop location";
                }
                else
                {
                    ImageSource = "/Views/Images/MissionTypes/UNDERCOVER_DROP_PAX_WITH_SEARCH.png";
                    Description = "Drop area location";
                }
            }
        }

        /// <summary>
        /// Resume
        /// </summary>
        public override void Resume(IEnumerable<FlightEventPoint> flightEvents)
        {
            // A failure event is checked after the validation checks, so when both exist the
            // mission ends up Failed.
            if (Incident.Validated)
            {
                SetStatus(UndercoverStatus.PAXPickOrDropFinished);
            }

            // Matches only events carrying this incident's Id, because several incidents can log
            // the same event type in one flight.
            var isPAXDeboarded = flightEvents.Any(ev => ev.Event == FlightEventType.UndercoverValidated && ev.UndercoverEventData?.IncidentId == Incident.Id);

            if (flightEvents.Any(ev => ev.Event == FlightEventType.UndercoverFailed && ev.UndercoverEventData?.IncidentId == Incident.Id))
            {
                SetStatus(UndercoverStatus.Failed);
            }
            else if (isPAXDeboarded)
            {
                SetStatus(UndercoverStatus.PAXPickOrDropFinished);
                IsValidated = true;
            }

            // Zone membership is recomputed from scratch on the next Compute, so the resumed
            // sub-state starts clean.
            _radarStatus = UndercoverRadarStatus.None;
        }

        /// <summary>
        /// Compute
        /// </summary>
        public override void Compute(SimAircraftStatus e)
        {
            // Detection zones are evaluated before the phase handler, so a failure raised inside
            // ComputeRadarZones is shown by the Failed handler on the very next tick.
            if (Status != UndercoverStatus.Failed)
            {
                ComputeRadarZones(e);
            }

            switch (Status)
            {

                case UndercoverStatus.WaitingForStart:
                    ComputeWaitingForStart(e);
                    break;
                case UndercoverStatus.FlyToLocation:
                    ComputeFlyToLocation(e);
                    break;
                case UndercoverStatus.SearchExactLocation:
                    ComputeSearchExactLocation(e);
                    break;
                case UndercoverStatus.LandNear:
                    ComputeLandNear(e);
                    break;
                case UndercoverStatus.WaitingAircraftStopped:
                    ComputeWaitingAircraftStopped(e);
                    break;
                case UndercoverStatus.PAXPickOrDrop:
                    ComputePAXPickOrDrop(e);
                    break;
                case UndercoverStatus.PAXPickOrDropFinished:
                    ComputePAXPickOrDropFinished(e);
                    break;
                case UndercoverStatus.FlyToArrival:
                    ComputeFlyToArrival(e);
                    break;
                case UndercoverStatus.Failed:
                    ComputeFailed(e);
                    break;

            }
        }

        private void ComputeWaitingForStart(SimAircraftStatus e)
        {
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            double headingDeg = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);

            SetInstruction(e, $"Fly to {GetLocationName()} {distanceNM:N1} NM, heading {headingDeg:N0}");

            // The mission starts on the first tick where engines are running, not at takeoff.
            if (e.EnginesAreOff == false)
            {
                SetStatus(UndercoverStatus.FlyToLocation);
            }
        }

        private void ComputeFlyToLocation(SimAircraftStatus e)
        {
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            double headingDeg = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);

            SetInstruction(e, $"Fly to {GetLocationName()} {distanceNM:N1} NM, heading {headingDeg:N0}");

            // Entering the search radius either goes straight to landing, when the exact spot is
            // known, or starts a search. The flag and, for a pick, the waiting passengers are
            // placed at the exact location either way, offset by 0.00003 degrees so the model does
            // not sit on the flag.
            if (distanceNM < Incident.SearchRadius)
            {
                if (Incident.IsExactLocationKnown)
                {
                    SetStatus(UndercoverStatus.LandNear);
                }
                else
                {
                    SetStatus(UndercoverStatus.SearchExactLocation);

                    if (_isPick)
                    {
                        VoicesBusiness.PlayTrackingSound("undercover_pick_entered_search_zone", _voice, false);
                    }
                    else
                    {
                        VoicesBusiness.PlayTrackingSound("undercover_drop_entered_search_zone", _voice, false);
                    }
                }

                AddFlag3DModel();

                if (_isPick)
                {
                    AddPAX3DModel(_exactLocation.Latitude + 0.00003, _exactLocation.Longitude + 0.00003);
                }
            }
        }

        private void ComputeSearchExactLocation(SimAircraftStatus e)
        {
            // Two distances are needed: distance to the hidden exact spot decides the find, and
            // distance to the incident centre decides whether the pilot has left the search area.
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);
            double distanceIncidentNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);

            SetInstruction(e, $"Start a search pattern in the delimited area to find {GetLocationName()}");

            // Once within IncidentRadius of the exact spot, the search-area graphics are replaced
            // by the landing ellipse, and the desktop map and websocket clients receive the
            // revealed position under the incident Id.
            if (distanceNM < Incident.IncidentRadius)
            {
                MapObjects.Clear();
                MapObjects.Add(_mapEllipseLand);
                ShouldRefreshMapObjects = true;

                this.Description = GetLocationName();
                this.Location = new Location(_exactLocation.Latitude, _exactLocation.Longitude);

                SetStatus(UndercoverStatus.LandNear);

                if (_isPick)
                {
                    VoicesBusiness.PlayTrackingSound("undercover_pick_found_the_location", _voice, false);
                }
                else
                {
                    VoicesBusiness.PlayTrackingSound("undercover_drop_found_the_location", _voice, false);
                }

                WebSocketServer.Instance.SendSetEllipse(new WebSocketEllipse()
                {
                    Id = Incident.Id.ToString(),
                    Latitude = _exactLocation.Latitude,
                    Longitude = _exactLocation.Longitude,
                    RadiusNM = Incident.IncidentRadius
                });
                WebSocketServer.Instance.SendUpdateMarker(new WebSocketMarker()
                {
                    Id = Incident.Id.ToString(),
                    Latitude = _exactLocation.Latitude,
                    Longitude = _exactLocation.Longitude
                });
            }
            else if (distanceIncidentNM > Incident.SearchRadius * 1.1)
            {
                SetStatus(UndercoverStatus.FlyToLocation);
                VoicesBusiness.PlayTrackingSound("undercover_exited_search_zone", _voice, false);
            }
        }

        private void ComputeLandNear(SimAircraftStatus e)
        {
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);
            double headingDeg = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);

            SetInstruction(e, $"Land as close as possible to {GetLocationName()} {distanceNM:N1} NM, heading {headingDeg:N0}");

            // Below 10 ft radio altitude the aircraft is treated as landed; WaitingAircraftStopped
            // only sends it back here above 100 ft, giving a wide band for taxiing or hovering.
            if (e.RadioAltitude < 10d)
            {
                SetStatus(UndercoverStatus.WaitingAircraftStopped);
            }
        }

        private void ComputeWaitingAircraftStopped(SimAircraftStatus e)
        {
            // The aircraft must stay under 10 kt and below 100 ft for more than 5 s of simulator
            // time in a row; the first qualifying tick only records the start.
            if (e.GroundSpeed < 10 && e.RadioAltitude < RADAR_ZONE_ALTITUDE_OUT)
            {
                if (_aircraftStoppedStartDate is null)
                {
                    _aircraftStoppedStartDate = e.FSZuluTime;
                }
                else if (e.FSZuluTime - _aircraftStoppedStartDate > TimeSpan.FromSeconds(5))
                {
                    if (_isPick)
                    {
                        double distanceNM = Formulae.ComputeDistance(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);

                        VoicesBusiness.PlayTrackingSound("undercover_pick_started", _voice, false);
                        // Boarding time grows with landing distance from the exact spot: landing
                        // 0.5 NM away gives 1 + 0.5 × 3 = 2.5 minutes, landing on the spot gives 1
                        // minute. Deboarding is a fixed 15 s.
                        _paxPickOrDropEndDate = e.FSZuluTime + TimeSpan.FromMinutes(1 + (distanceNM * 3));
                    }
                    else
                    {
                        VoicesBusiness.PlayTrackingSound("undercover_drop_started", _voice, false);
                        _paxPickOrDropEndDate = e.FSZuluTime + TimeSpan.FromSeconds(15);
                    }

                    SetStatus(UndercoverStatus.PAXPickOrDrop);
                }
            }
            else
            {
                _aircraftStoppedStartDate = null;

                if (_isPick)
                {
                    SetInstruction(e, $"Stop the aircraft to pick");
                }
                else
                {
                    SetInstruction(e, $"Stop the aircraft to drop");
                }

                if (e.RadioAltitude > RADAR_ZONE_ALTITUDE_OUT)
                {
                    SetStatus(UndercoverStatus.LandNear);
                }
            }
        }

        private void ComputePAXPickOrDrop(SimAircraftStatus e)
        {
            if (e.FSZuluTime < _paxPickOrDropEndDate)
            {
                // Moving or lifting off before the end time aborts the transfer; the stop timer
                // restarts and a fresh end time is computed, so no progress is kept.
                if (e.GroundSpeed > 10 || e.RadioAltitude > 10)
                {
                    _aircraftStoppedStartDate = null;
                    SetStatus(UndercoverStatus.WaitingAircraftStopped);
                }
                else
                {
                    TimeSpan remainingTime = _paxPickOrDropEndDate - e.FSZuluTime;
                    // Escaped colon needed by TimeSpan custom formatting; only minutes and seconds
                    // are shown, so a remaining time of an hour or more would not display its
                    // hours.
                    string timeStr = remainingTime.ToString("mm\\:ss");

                    if (_isPick)
                    {
                        SetInstruction(e, $"Boarding in progress {timeStr}");
                    }
                    else
                    {
                        SetInstruction(e, $"Deboarding in progress {timeStr}");
                    }
                }
            }
            else
            {
                if (_isPick)
                {
                    VoicesBusiness.PlayTrackingSound("undercover_pick_finished", _voice, false);
                }
                else
                {
                    VoicesBusiness.PlayTrackingSound("undercover_drop_finished", _voice, false);
                }
                SetStatus(UndercoverStatus.PAXPickOrDropFinished);
            }
        }

        private void ComputePAXPickOrDropFinished(SimAircraftStatus e)
        {
            // Runs every tick until departure; the pick removes the passenger model, while the
            // drop spawns it once beside the aircraft through the idempotent helper.
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _destinationAirport.Latitude, _destinationAirport.Longitude);
            double headingDeg = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, _destinationAirport.Latitude, _destinationAirport.Longitude);

            if (_isPick)
            {
                VMFlightTracking2.Instance.Tracker.SimConnector.Remove3DModel(_paxModelId);

                SetInstruction(e, $"PAX boarded, take off and fly to {_destinationAirport.ICAO} {distanceNM:N1} NM, heading {headingDeg:N0}");
            }
            else
            {
                AddPAX3DModel(e.Latitude + 0.00003, e.Longitude + 0.00003);

                SetInstruction(e, $"PAX deboarded, take off and fly to {_destinationAirport.ICAO} {distanceNM:N1} NM, heading {headingDeg:N0}");
            }

            // Departure is recognised only when above 10 ft with engines running; this is also
            // where the incident counts as validated for a live flight.
            if (e.RadioAltitude > 10 && e.EnginesAreOff == false)
            {
                SetStatus(UndercoverStatus.FlyToArrival);
                IsValidated = true;
            }
        }

        private void ComputeFlyToArrival(SimAircraftStatus e)
        {
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _destinationAirport.Latitude, _destinationAirport.Longitude);
            double headingDeg = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, _destinationAirport.Latitude, _destinationAirport.Longitude);

            SetInstruction(e, $"Fly to {_destinationAirport.ICAO}, land and shut down the engine(s). {distanceNM:N1} NM, heading {headingDeg:N0}");
        }

        private void ComputeFailed(SimAircraftStatus e)
        {
            Instruction2 = null;

            SetInstruction(e, "You have been detected, your mission failed.");
        }

        /// <summary>
        /// Applies tracker side effects for the new phase: landing detection is on only while
        /// travelling (to the area, while searching, and to the arrival), and payload tracking is
        /// turned on from PAXPickOrDropFinished onward. WaitingForStart and Failed only change
        /// Status.
        /// </summary>
        public void SetStatus(UndercoverStatus status)
        {
            Status = status;

            switch (status)
            {
                case UndercoverStatus.FlyToLocation:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = true;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);
                    break;
                case UndercoverStatus.SearchExactLocation:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = true;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);
                    break;
                case UndercoverStatus.LandNear:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);
                    break;
                case UndercoverStatus.WaitingAircraftStopped:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);
                    break;
                case UndercoverStatus.PAXPickOrDrop:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);
                    break;
                case UndercoverStatus.PAXPickOrDropFinished:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, true);

                    if (_isPick)
                    {
                        int pax = Incident.PAXCount;

                        // The comparison is with false, so when CurrentAddon is null the result is
                        // null, not false, and no temporary charter is loaded.
                        if (VMFlightTracking2.Instance.Tracker.TrackConditionModel.CurrentAddon?.DisableAutoSetPayload == false)
                        {
                            VMFlightTracking2.Instance.Tracker.LoadTemporaryCharter(new Charter()
                            {
                                PassengersNumber = pax,
                                Description = $"{pax} PAX",
                                DestinationAirportId = _destinationAirport.Id,
                                DestinationAirport = _destinationAirport
                            });
                        }

                        // These UndercoverValidated events carrying the incident Id are what
                        // Resume searches for to restore the finished state.
                        VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.UndercoverValidated, 0d, 0d, null, null, null, null, null, null, null, new UndercoverEventData()
                        {
                            IncidentId = Incident.Id,
                            Name = "PAX boarded"
                        });
                    }
                    else
                    {
                        // A drop unloads the charter itself; the pick instead relies on the
                        // temporary charter loaded above to represent the boarded passengers.
                        VMFlightTracking2.Instance.Tracker.UnloadCharter(Charter.Id);

                        VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.UndercoverValidated, 0d, 0d, null, null, null, null, null, null, null, new UndercoverEventData()
                        {
                            IncidentId = Incident.Id,
                            Name = "PAX deboarded"
                        });
                    }
                    break;
                case UndercoverStatus.FlyToArrival:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = true;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, true);
                    break;
            }
        }

        /// <summary>
        /// Every instruction is prefixed with the cargo or charter description; when Cargo is null
        /// this reads Charter, so one of them must be set. The text is keyed by incident Id in the
        /// shared tracking view.
        /// </summary>
        private void SetInstruction(SimAircraftStatus e, string instruction)
        {
            string baseDescription = Cargo != null ? Cargo.Description : Charter.Description;

            this.Instruction = baseDescription + ": " + instruction;
            VMFlightTracking2.Instance.SetInstruction(Incident.Id.ToString(), Instruction, true);
        }

        private string GetLocationName()
        {
            if (_isPick)
            {
                return "the pick up location";
            }
            else
            {
                return "the drop location";
            }
        }

        /// <summary>
        /// The flag is raised before the background task runs, so later ticks return immediately
        /// even while the spawn is still in progress.
        /// </summary>
        private void AddFlag3DModel()
        {
            if (_flagModel3DAdded)
            {
                return;
            }
            _flagModel3DAdded = true;

            ThreadCatch threadCatchAFO = new ThreadCatch(() =>
            {
                string simObjectFilename = "Flag_Yellow";

                VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(simObjectFilename, _exactLocation.Latitude, _exactLocation.Longitude, 0, true, false);
            });
            threadCatchAFO.Start();
        }

        /// <summary>
        /// Position is passed in because a pick places passengers near the exact location, while a
        /// drop places them next to the aircraft.
        /// </summary>
        private void AddPAX3DModel(double lat, double lng)
        {
            if (_paxModel3DAdded)
            {
                return;
            }
            _paxModel3DAdded = true;

            ThreadCatch threadCatchPAX = new ThreadCatch(() =>
            {
                string simObjectFilename = FSConnector.MODEL_UNDERCOVER_PAX();

                _paxModelId = VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(simObjectFilename, lat, lng, 0, true, false);
            });
            threadCatchPAX.Start();
        }

        private void ComputeRadarZones(SimAircraftStatus e)
        {
            // The first spawn time is scheduled only once the aircraft leaves the ground, so no
            // zone appears before takeoff.
            if (_nextRadarZoneSpawn is null)
            {
                if (!e.PlaneOnGround)
                {
                    GenerateNextRadarZoneSpawn(e);
                }
            }
            else
            {
                switch (_radarStatus)
                {
                    case UndercoverRadarStatus.None:
                        ComputeRadarStatusNone(e);
                        break;
                    case UndercoverRadarStatus.InsideRadarZoneBadAltitude:
                        ComputeInsideRadarZoneBadAltitude(e);
                        break;
                    case UndercoverRadarStatus.InsideRadarZoneOKAltitude:
                        ComputeInsideRadarZoneOKAltitude(e);
                        break;
                }
            }
        }

        private void ComputeRadarStatusNone(SimAircraftStatus e)
        {
            // Clears the secondary warning line each tick while outside all zones.
            Instruction2 = string.Empty;

            // Inside any zone, the aircraft is classified by altitude: above 120 ft starts the
            // countdown, otherwise it is treated as safely low.
            if (_radarZones.Any(r => r.IsInside(e)))
            {
                if (e.RadioAltitude > RADAR_ZONE_ALTITUDE_IN)
                {
                    VoicesBusiness.PlayTrackingSound("undercover_warning_sound", "common", false);
                    if (!_voiceBadAltitudePlayed)
                    {
                        VoicesBusiness.PlayTrackingSound("undercover_entered_detection_zone_bad_altitude", _voice, false);
                        _voiceBadAltitudePlayed = true;
                    }

                    _radarStatus = UndercoverRadarStatus.InsideRadarZoneBadAltitude;
                    _radarWarningStart = e.FSZuluTime;
                }
                else
                {
                    VoicesBusiness.PlayTrackingSound("undercover_entered_detection_zone_ok_altitude", _voice, false);
                    _radarStatus = UndercoverRadarStatus.InsideRadarZoneOKAltitude;
                }
            }
            else
            {
                // New zones spawn only while the aircraft is outside all zones, and each spawn
                // schedules the next one.
                if (e.FSZuluTime > _nextRadarZoneSpawn)
                {
                    GenerateNewRadarZone(e);
                    GenerateNextRadarZoneSpawn(e);
                }
            }
        }

        private void ComputeInsideRadarZoneBadAltitude(SimAircraftStatus e)
        {
            if (CheckExitedRadarZone(e))
            {
                return;
            }

            // Descending below 100 ft (not 120) clears the warning, per the hysteresis band.
            if (e.RadioAltitude < RADAR_ZONE_ALTITUDE_OUT)
            {
                VoicesBusiness.PlayTrackingSound("undercover_safe_sound", "common", false);
                VoicesBusiness.PlayTrackingSound("undercover_safe_altitude", _voice, false);
                _radarStatus = UndercoverRadarStatus.InsideRadarZoneOKAltitude;
            }
            else
            {
                TimeSpan elapsedTime = e.FSZuluTime - _radarWarningStart;
                // Fixed 30 s allowance: 12 s after the warning started this shows 18 sec, and the
                // mission fails on the first tick after 30 s.
                double remainingSeconds = 30 - elapsedTime.TotalSeconds;
                Instruction2 = $"You are in a detection zone, you will be detected in {remainingSeconds:N0} sec if you are still above {RADAR_ZONE_ALTITUDE_OUT}ft";

                if (remainingSeconds < 0)
                {
                    VoicesBusiness.PlayTrackingSound("undercover_failed", _voice, false);
                    SetStatus(UndercoverStatus.Failed);
                }
            }
        }

        private void ComputeInsideRadarZoneOKAltitude(SimAircraftStatus e)
        {
            if (CheckExitedRadarZone(e))
            {
                return;
            }

            Instruction2 = $"Warning, you are in a detection zone, stay below {RADAR_ZONE_ALTITUDE_OUT}ft to remain undetected";

            // Climbing back above 120 ft restarts a full 30 s countdown from this tick.
            if (e.RadioAltitude > RADAR_ZONE_ALTITUDE_IN)
            {
                VoicesBusiness.PlayTrackingSound("undercover_warning_sound", "common", false);
                if (!_voiceBadAltitudePlayed)
                {
                    VoicesBusiness.PlayTrackingSound("undercover_bad_altitude", _voice, false);
                    _voiceBadAltitudePlayed = false;
                }

                _radarStatus = UndercoverRadarStatus.InsideRadarZoneBadAltitude;
                _radarWarningStart = e.FSZuluTime;
            }
        }

        /// <summary>
        /// Leaving every zone schedules the next spawn 1 to 6 minutes ahead and returns true so the
        /// caller skips its own checks for this tick.
        /// </summary>
        private bool CheckExitedRadarZone(SimAircraftStatus e)
        {
            if (_radarZones.Any(r => r.IsInside(e)) == false)
            {
                VoicesBusiness.PlayTrackingSound("undercover_detection_zone_exited", _voice, false);
                GenerateNextRadarZoneSpawn(e);
                _radarStatus = UndercoverRadarStatus.None;
                return true;
            }

            return false;
        }

        private void GenerateNewRadarZone(SimAircraftStatus e)
        {
            // Radius is the distance covered in one minute at the aircraft type's design cruise
            // speed, divided by 60: a design speed of 120 gives 2 NM.
            double radiusNM = VMFlightTracking2.Instance.Tracker.GetAircraft().AircraftType.designSpeedVC / 60d;
            // Random.Next excludes its upper bound, so the offset is from −45° to +44° around the
            // current true heading.
            double headingTrue = e.HeadingTrue + GlobalData.Instance.Random.Next(0, 90) - 45;

            // The centre lies at 0.9 of the radius from the aircraft, so the aircraft starts just
            // inside the new zone; with a 2 NM radius the centre is 1.8 NM ahead.
            var center = SharedFormulae.ComputePointOnGreatCircle2(e.Latitude, e.Longitude, headingTrue, radiusNM * 0.9d);

            var r = new UndercoverRadarZone()
            {
                Latitude = center.Latitude,
                Longitude = center.Longitude,
                RadiusNM = radiusNM,
            };
            _radarZones.Add(r);

            MapEllipse mapEllipse = new MapEllipse()
            {
                Fill = new SolidColorBrush(System.Windows.Media.Color.FromArgb(30, Colors.DarkViolet.R, Colors.DarkViolet.G, Colors.DarkViolet.B)),
                Stroke = Brushes.DarkViolet,
                StrokeThickness = 2,
            };
            // The map ellipse is sized from the diameter converted from nautical to statute miles,
            // and the helper turns the circle centre into the ellipse's placement location.
            double mapEllipseWidth = SharedFormulae.NMToMiles(r.RadiusNM * 2);
            mapEllipse.Width = mapEllipseWidth;
            mapEllipse.Height = mapEllipseWidth;
            mapEllipse.Location = VMFlightTracking2.Instance.ComputeMapEllipseCenter(r.Latitude, r.Longitude, mapEllipseWidth, mapEllipseWidth);
            MapObjects.Add(mapEllipse);

            WebSocketServer.Instance.SendSetEllipse(new WebSocketEllipse()
            {
                Id = $"RADAR_{Incident.Id}_{Guid.NewGuid()}",
                Latitude = center.Latitude,
                Longitude = center.Longitude,
                RadiusNM = radiusNM,
                FillColor = "#9400D3",
                StrokeColor = "#9400D3",
            });
            ShouldRefreshMapObjects = true;
        }

        private void GenerateNextRadarZoneSpawn(SimAircraftStatus e)
        {
            // Random.Next(1, 7) yields 1 to 6 whole minutes of simulator time.
            int randomInterval = GlobalData.Instance.Random.Next(1, 7);

            _nextRadarZoneSpawn = e.FSZuluTime.AddMinutes(randomInterval);
        }
    }

    /// <summary>
    /// Radar Zone
    /// </summary>
    public class UndercoverRadarZone
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double RadiusNM { get; set; }

        /// <summary>
        /// Great-circle distance from the zone centre; a point exactly on the radius counts as
        /// outside.
        /// </summary>
        public bool IsInside(SimAircraftStatus e)
        {
            double distanceNM = SharedFormulae.ComputeDistance(Latitude, Longitude, e.Latitude, e.Longitude);

            return distanceNM < RadiusNM;
        }
    }
}
