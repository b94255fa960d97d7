/*
 * Runs a rescue mission as a state machine advanced by Compute on each aircraft status update. The
 * pilot starts the engines, flies into the area, finds the hidden exact point below 2000 ft when
 * needed, lands, stays stopped while passengers board, then takes off and carries them to an
 * airport. Every Compute call also manages simulator 3D models near the exact point and checks the
 * deadline before running the current state's handler. SetStatus applies each state's tracker side
 * effects, and SetInstruction builds the pilot text with the remaining time. Resume restores
 * status, deadline and lateness from recorded flight events.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMIncidentRescue : VMIncident
    {
        public const bool DEBUG = false;

        public RescueStatus Status { get; set; }
        public bool IsLate { get; set; }

        /// <summary>
        /// Rescue deadline in sim zulu time. It stays null until SetChronoStart runs, either on
        /// engine start or in Resume.
        /// </summary>
        private DateTime? _chronoEndDate = null;
        /// <summary>
        /// Sim time at which boarding ends. It is recomputed each time the aircraft has been
        /// stopped long enough, so an interrupted boarding starts over with its full duration.
        /// </summary>
        private DateTime _paxBoardingEndDate;
        /// <summary>
        /// Set to true as soon as a model spawn starts and back to false on removal; this stops the
        /// next updates from spawning a second set.
        /// </summary>
        protected bool _model3DAdded = false;
        /// <summary>
        /// Wall-clock time of the last below-2000 ft voice prompt. The MinValue start lets the
        /// first prompt play at once.
        /// </summary>
        private DateTime _lastRescueUnder2000ftSaid = DateTime.MinValue;
        /// <summary>
        /// Sim time when the aircraft was first seen stopped and low. It is reset to null whenever
        /// the aircraft moves or climbs.
        /// </summary>
        private DateTime? _aircraftStoppedStartDate = null;
        /// <summary>
        /// Wall-clock throttle for ComputeTransportPAX. The MinValue start makes the first call
        /// run.
        /// </summary>
        private DateTime _lastComputeTransportPAX = DateTime.MinValue;

        public VMIncidentRescue(Cargo cargo, string voice)
            : base(cargo, voice)
        {
            MapSize = 16;
        }

        public VMIncidentRescue(Charter charter, string voice)
            : base(charter, voice)
        {
            MapSize = 16;
        }

        /// <summary>
        /// Called from the base constructor. The image and description depend on whether the pilot
        /// must search for the exact point.
        /// </summary>
        protected override void Init(Incident incident)
        {
            Status = RescueStatus.WaitingForStart;

            if (incident.IsExactLocationKnown)
            {
                ImageSource = "/Views/Images/MissionTypes/RESCUE_" + Incident.IncidentType.ToString().ToUpper() + ".png";
            }
            else
            {
                ImageSource = "/Views/Images/MissionTypes/RESCUE_" + Incident.IncidentType.ToString().ToUpper() + "_WITH_SEARCH.png";
            }

            if (Incident.IsExactLocationKnown)
            {
                Description = "Incident Location";
            }
            else
            {
                Description = "Incident search area";
            }
        }

        /// <summary>
        /// ComputeChrono runs before the state handler, so the update that crosses the deadline
        /// already shows the late text in its instruction. A status without a case here does
        /// nothing.
        /// </summary>
        public override void Compute(SimAircraftStatus e)
        {
            Compute3DModel(e);
            ComputeChrono(e);

            switch (Status)
            {
                case RescueStatus.WaitingForStart:
                    ComputeWaitingForStart(e);
                    break;

                case RescueStatus.FlyToLocation:
                    ComputeFlyToLocation(e);
                    break;

                case RescueStatus.SearchExactLocation:
                    ComputeSearchExactLocation(e);
                    break;

                case RescueStatus.LandNear:
                    ComputeLandNear(e);
                    break;

                case RescueStatus.WaitingAircraftStopped:
                    ComputeWaitingAircraftStopped(e);
                    break;

                case RescueStatus.PAXBoarding:
                    ComputePAXBoarding(e);
                    break;

                case RescueStatus.PAXBoarded:
                    ComputePAXBoarded(e);
                    break;

                case RescueStatus.TransportPAX:
                    ComputeTransportPAX(e);
                    break;
            }
        }

        /// <summary>
        /// Rebuilds state after a restart from the recorded events. A validated incident, or a
        /// RescueValidated event for this incident, jumps to PAXBoarded through SetStatus, so the
        /// PAXBoarded side effects in SetStatus run again. The deadline restarts from the sim time
        /// of the first EngineOn event.
        /// </summary>
        public override void Resume(IEnumerable<FlightEventPoint> flightEvents)
        {
            var engineOn = flightEvents.FirstOrDefault(e => e.Event == FlightEventType.EngineOn);

            if (Incident.Validated)
            {
                SetStatus(RescueStatus.PAXBoarded);
                IsValidated = true;
            }

            if (engineOn != null)
            {
                SetChronoStart(engineOn.Aircraft.FSZuluTime);
            }

            // RescueLate events carry their incident id in RescueValidatedEventData, the same way
            // ComputeChrono writes them.
            this.IsLate = flightEvents.Any(ev => ev.Event == FlightEventType.RescueLate && ev.RescueValidatedEventData?.IncidentId == this.Incident.Id);

            if (flightEvents.Any(ev => ev.Event == FlightEventType.RescueValidated && ev.RescueValidatedEventData?.IncidentId == this.Incident.Id))
            {
                SetStatus(RescueStatus.PAXBoarded);
                IsValidated = true;
            }
        }

        private void ComputeWaitingForStart(SimAircraftStatus e)
        {
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            double headingDEG = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            SetInstruction(e, $"Fly to the incident location {distanceNM:N1} NM, heading {headingDEG:N0}");

            // Leaving this state depends only on engine state, not on position; the chrono starts
            // at the sim zulu time of that update, unless a resume already set it.
            if (e.EnginesAreOff == false)
            { // Engine(s) started
                if (_chronoEndDate == null) SetChronoStart(e.FSZuluTime);
                SetStatus(RescueStatus.FlyToLocation);
            }
        }

        /// <summary>
        /// Entry to the area is measured from the incident center, not from the exact point. When
        /// the location is known, the pilot goes straight to LandNear.
        /// </summary>
        private void ComputeFlyToLocation(SimAircraftStatus e)
        {
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            double headingDEG = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            SetInstruction(e, $"Fly to the incident location {distanceNM:N1} NM, heading {headingDEG:N0}");

            if (distanceNM < Incident.SearchRadius)
            {
                if (Incident.IsExactLocationKnown)
                {
                    SetStatus(RescueStatus.LandNear);
                }
                else
                {
                    SetStatus(RescueStatus.SearchExactLocation);
                    VoicesBusiness.PlayTrackingSound("rescue_entered_search_zone", _voice);
                }
            }
        }

        /// <summary>
        /// The search counts only below 2000 ft radio altitude. Above that height, neither finding
        /// the point nor leaving the area is checked.
        /// </summary>
        private void ComputeSearchExactLocation(SimAircraftStatus e)
        {
            double exactDistanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);

            double headingDEG = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);
            if (e.RadioAltitude > 2000)
            {
                SetInstruction(e, $"You need to be under 2000ft above ground level to locate the incident");
                // The reminder uses wall-clock time and repeats at most every 30 seconds while the
                // aircraft stays too high.
                if (DateTime.UtcNow - _lastRescueUnder2000ftSaid > TimeSpan.FromSeconds(30))
                {
                    VoicesBusiness.PlayTrackingSound("rescue_under_2000ft", _voice);
                    _lastRescueUnder2000ftSaid = DateTime.UtcNow;
                }
            }
            else
            {
                SetInstruction(e, $"Start a search pattern in the delimited area to find the incident location");
                // Coming within IncidentRadius of the hidden point reveals it. The map shrinks to
                // the land ellipse, Location moves to the exact point, and the ellipse and marker
                // are sent through WebSocketServer under the incident id.
                if (exactDistanceNM < Incident.IncidentRadius)
                {
                    MapObjects.Clear();
                    MapObjects.Add(_mapEllipseLand);
                    ShouldRefreshMapObjects = true;
                    Description = "Incident Location";
                    Location = new Location(_exactLocation.Latitude, _exactLocation.Longitude);

                    SetStatus(RescueStatus.LandNear);
                    VoicesBusiness.PlayTrackingSound("rescue_found_the_location", _voice);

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
                else if (distanceNM > Incident.SearchRadius * 1.1)
                {
                    // Leaving requires going 10% beyond the search radius. With SearchRadius 10
                    // NM, the area is entered under 10 NM but left only beyond 11 NM, which avoids
                    // flipping back and forth at the edge.
                    SetStatus(RescueStatus.FlyToLocation);
                    VoicesBusiness.PlayTrackingSound("rescue_exited_search_zone", _voice);
                }
            }
        }

        /// <summary>
        /// Any point under 100 ft radio altitude counts as landed. The distance to the exact point
        /// matters only later, through the boarding time.
        /// </summary>
        private void ComputeLandNear(SimAircraftStatus e)
        {
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);
            double headingDEG = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);

            SetInstruction(e, $"Land as close as possible to the incident {distanceNM:N1} NM, heading {headingDEG:N0}");

            if (e.RadioAltitude < 100)
            {
                SetStatus(RescueStatus.WaitingAircraftStopped);
            }
        }

        private void ComputeWaitingAircraftStopped(SimAircraftStatus e)
        {
            // Ground speed under 10 and radio altitude under 100 must hold on every update for
            // more than 5 seconds of sim time. A single failing update clears the timer.
            if (e.GroundSpeed < 10 && e.RadioAltitude < 100)
            {
                if (_aircraftStoppedStartDate == null)
                {
                    _aircraftStoppedStartDate = e.FSZuluTime;
                }
                else if (e.FSZuluTime - _aircraftStoppedStartDate.Value > TimeSpan.FromSeconds(5))
                {
                    double distanceNM = Formulae.ComputeDistance(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);
                    // Boarding lasts 1 minute plus 3 minutes per unit of distance from the exact
                    // point; for example, a distance of 0.5 gives 1 + 1.5 = 2.5 minutes.
                    _paxBoardingEndDate = e.FSZuluTime.AddMinutes(1 + (distanceNM * 3));
                    VoicesBusiness.PlayTrackingSound("rescue_boarding_started", _voice);
                    SetStatus(RescueStatus.PAXBoarding);
                }
            }
            else
            {
                _aircraftStoppedStartDate = null;
                SetInstruction(e, "Stop the aircraft to start boarding");
                // Climbing back above 100 ft returns to LandNear, while staying low but moving
                // keeps the state waiting.
                if (e.RadioAltitude > 100)
                {
                    SetStatus(RescueStatus.LandNear);
                }
            }
        }

        private void ComputePAXBoarding(SimAircraftStatus e)
        {
            // Moving faster than 10 or climbing above 100 ft before the end time sends the state
            // back to WaitingAircraftStopped, where a new end time is computed.
            if (e.FSZuluTime < _paxBoardingEndDate)
            {
                if (e.GroundSpeed > 10 || e.RadioAltitude > 100)
                {
                    SetStatus(RescueStatus.WaitingAircraftStopped);
                    return;
                }

                TimeSpan leftTimeSpan = _paxBoardingEndDate - e.FSZuluTime;
                string leftTimeString = leftTimeSpan.ToString("mm\\:ss");
                SetInstruction(e, $"Boarding in progress {leftTimeString}");
            }
            else
            {
                VoicesBusiness.PlayTrackingSound("rescue_boarding_finished", _voice);
                SetStatus(RescueStatus.PAXBoarded);
            }
        }

        private void ComputePAXBoarded(SimAircraftStatus e)
        {
            SetInstruction(e, "Boarding finished, take off and fly to any airport.");
            // Leaving the ground with the engines running starts the transport leg and marks the
            // incident validated.
            if (e.RadioAltitude > 10 && !e.EnginesAreOff)
            {
                SetStatus(RescueStatus.TransportPAX);
                IsValidated = true;
            }
        }

        private void ComputeTransportPAX(SimAircraftStatus e)
        {
            // This runs at most every 10 wall-clock seconds, so the instruction and its remaining
            // time refresh only at that rate in this state. No transition out of TransportPAX
            // happens here.
            if (DateTime.UtcNow - _lastComputeTransportPAX < TimeSpan.FromSeconds(10))
            {
                return;
            }
            _lastComputeTransportPAX = DateTime.UtcNow;

            // Guidance points to the nearest airport in the cache at each refresh, not to the
            // job's destination airport.
            var airport = LocalAirportsCache.Instance.NearestAirport(e.Latitude, e.Longitude, false, default);
            double distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, airport.Latitude, airport.Longitude);
            double headingDEG = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, airport.Latitude, airport.Longitude);
            SetInstruction(e, $"Transport injured passenger to any airport, land and shut down the engine(s). \r\nNearest Airport: {airport.ICAO} {distanceNM:N1} NM, heading {headingDEG:N0}");
        }

        private void Compute3DModel(SimAircraftStatus e)
        {
            // Nothing spawns when the setting is off. For incident types other than Road, Sea and
            // Land, _3DModelRadiusNM is 0, which also keeps the add condition false.
            if (LocalConf.Current.DisplayRescue3DModel == false)
            {
                return;
            }

            var distanceNM = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);

            // Models are added within _3DModelRadiusNM of the exact point and removed only beyond
            // 2.5 times that distance; for example, a road incident spawns under 5 NM and despawns
            // past 12.5 NM.
            if (_model3DAdded == false && distanceNM < _3DModelRadiusNM)
            {
                _model3DAdded = true;

                // The simulator calls run on a separate ThreadCatch thread, so Compute does not
                // wait for them. Each id is recorded as its model is added.
                ThreadCatch threadCatch = new ThreadCatch(() =>
                {
                    Random rand = new Random();
                    if (Incident.IncidentType == IncidentType.Road)
                    {
                        string model1 = FSConnector.MODEL_ROAD_INCIDENT_ASSISTANCE();
                        string model2 = FSConnector.MODEL_ROAD_INCIDENT_CARS();

                        var lat1 = _exactLocation.Latitude;
                        var lon1 = _exactLocation.Longitude;
                        var alt1 = 0;

                        // The second road model sits 5 to 9 m north and 5 to 9 m east of the exact
                        // point, because Random.Next excludes its upper bound. The longitude
                        // conversion uses the shifted latitude.
                        var lat2 = _exactLocation.Latitude + SharedFormulae.MetersToLatitudeDegree(rand.Next(5, 10));
                        var lon2 = _exactLocation.Longitude + SharedFormulae.MetersToLongitudeDegree(rand.Next(5, 10), lat2);
                        var alt2 = 0;

                        uint id1;
                        uint id2 = 0;
                        // A coin flip decides which model stands on the exact point and which
                        // stands at the offset.
                        if (rand.NextDouble() < 0.5d)
                        {
                            id1 = VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(model2, lat1, lon1, alt1, onGround: true, disableSim: false, heading: 0d);
                            id2 = VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(model1, lat2, lon2, alt2, onGround: true, disableSim: false, heading: 0d);
                        }
                        else
                        {
                            id1 = VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(model1, lat1, lon1, alt1, onGround: true, disableSim: false, heading: 0d);
                            id2 = VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(model2, lat2, lon2, alt2, onGround: true, disableSim: false, heading: 0d);
                        }
                        _model3DIds.Add(id1);
                        _model3DIds.Add(id2);
                    }
                    else if (Incident.IncidentType == IncidentType.Sea)
                    {
                        string model1 = FSConnector.MODEL_SEA_INCIDENT_BOAT();

                        var lat1 = _exactLocation.Latitude;
                        var lon1 = _exactLocation.Longitude;
                        var alt1 = 0;

                        var id1 = VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(model1, lat1, lon1, alt1, onGround: true, disableSim: false, heading: 0d);
                        _model3DIds.Add(id1);
                    }
                    else if (Incident.IncidentType == IncidentType.Land)
                    {
                        string model1 = FSConnector.MODEL_LAND_INCIDENT_AIRCRAFT();

                        var lat1 = _exactLocation.Latitude;
                        var lon1 = _exactLocation.Longitude;
                        var alt1 = 0;

                        var id1 = VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(model1, lat1, lon1, alt1, onGround: true, disableSim: false, heading: 0d);
                        _model3DIds.Add(id1);
                    }


                });
                threadCatch.Start();
            }
            else if (_model3DAdded && distanceNM > (_3DModelRadiusNM * 2.5))
            {
                _model3DAdded = false;
                // Removal sends each recorded id to the simulator and empties the list, so a later
                // approach spawns a fresh set.
                foreach (var id in _model3DIds)
                {
                    VMFlightTracking2.Instance.Tracker.SimConnector.Remove3DModel(id);
                }
                _model3DIds.Clear();
            }
        }

        /// <summary>
        /// Landing detection is on while flying to or searching the area and during transport, and
        /// off from LandNear through PAXBoarded, the states in which the pilot lands at the
        /// incident. The payload toggle gets false before PAXBoarded and true from PAXBoarded on.
        /// WaitingForStart has no case, so it has no side effects.
        /// </summary>
        public void SetStatus(RescueStatus status)
        {
            Status = status;
            switch (status)
            {
                case RescueStatus.FlyToLocation:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = true;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(this.Cargo?.Id, this.Charter?.Id, false);
                    break;

                case RescueStatus.SearchExactLocation:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = true;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(this.Cargo?.Id, this.Charter?.Id, false);
                    break;

                case RescueStatus.LandNear:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(this.Cargo?.Id, this.Charter?.Id, false);
                    break;

                case RescueStatus.WaitingAircraftStopped:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(this.Cargo?.Id, this.Charter?.Id, false);
                    break;

                case RescueStatus.PAXBoarding:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(this.Cargo?.Id, this.Charter?.Id, false);
                    break;

                case RescueStatus.PAXBoarded:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(this.Cargo?.Id, this.Charter?.Id, true);

                    // The incident's passenger count becomes a temporary charter to the job's
                    // destination airport.
                    int paxCount = Incident.PAXCount;

                    var currentAddon = VMFlightTracking2.Instance.Tracker.TrackConditionModel.CurrentAddon;
                    // A null add-on makes the lifted comparison false. The charter is therefore
                    // loaded only when an add-on is present and does not disable automatic
                    // payload.
                    if (currentAddon?.DisableAutoSetPayload == false)
                    {
                        VMFlightTracking2.Instance.Tracker.LoadTemporaryCharter(new BrariTec.Api.Charter()
                        {
                            PassengersNumber = paxCount,
                            Description = "Injured passenger(s)",
                            DestinationAirportId = _destinationAirport.Id,
                            DestinationAirport = _destinationAirport
                        });
                    }

                    // The event records this incident's id, which Resume later looks for. Its name
                    // is the cargo description, or the charter's when no cargo is set.
                    VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.RescueValidated, 0, 0, null, null, null, null, null, null, new RescueValidatedEventData()
                    {
                        IncidentId = Incident.Id,
                        Name = this.Cargo != null ? this.Cargo.Description : this.Charter.Description
                    }, null, null, null, null);
                    break;

                case RescueStatus.TransportPAX:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = true;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(this.Cargo?.Id, this.Charter?.Id, true);
                    break;
            }
        }

        /// <summary>
        /// Deadline = start + (distance / speed) hours + 7 minutes. Distance is the round trip from
        /// the destination airport to the incident center times 1.7, plus 2 × SearchRadius ×
        /// (SearchRadius / IncidentRadius) when a search is needed; speed is designSpeedVC capped
        /// at 200. Example: airport 30 away, radii 10 and 2, speed 150 gives 102 + 100 = 202, then
        /// 202 / 150 = 1.347 h ≈ 80.8 min, about 88 minutes with the extra 7.
        /// </summary>
        public void SetChronoStart(DateTime date)
        {
            AircraftType at = VMFlightTracking2.Instance.Tracker.GetAircraft().AircraftType;
            var distance = SharedFormulae.ComputeDistance(_destinationAirport.Latitude, _destinationAirport.Longitude, Incident.Latitude, Incident.Longitude) * 2;
            distance *= 1.7;
            if (Incident.SearchRadius != Incident.IncidentRadius)
            {
                distance += 2 * Incident.SearchRadius * (Incident.SearchRadius / Incident.IncidentRadius);
            }

            double maxSpeed = Math.Min(200, at.designSpeedVC);
            var time = TimeSpan.FromHours(distance / maxSpeed);
            var additionalTime = TimeSpan.FromMinutes(7);

            TimeSpan total = time.Add(additionalTime);
            _chronoEndDate = date.Add(total);
        }

        private void SetInstruction(SimAircraftStatus e, string instruction)
        {
            // IsLate replaces the countdown with a fixed 00:00 text. Before the chrono starts, the
            // time line is empty.
            string chronoString = null;
            if (IsLate)
            {
                chronoString = "Remaining time to bring passenger(s) back: 00:00. Penalties will be applied.";
            }
            else if (_chronoEndDate != null)
            {
                var leftTime = _chronoEndDate.Value - e.FSZuluTime;
                // The N0 format rounds the remaining TotalMinutes to whole minutes.
                string time = $"{leftTime.TotalMinutes:N0} minutes";
                chronoString = "Remaining time to bring passenger(s) back: " + time;
            }
            else
            {
                chronoString = "";
            }

            // Each constructor sets exactly one of Cargo and Charter, so the charter's description
            // is used when there is no cargo.
            string incidentDescription = Cargo != null ? Cargo.Description : Charter.Description;
            Instruction = incidentDescription + ": " + instruction + "\r\n" + chronoString;
            // A local variable, not the Instruction2 property, holds the variant with an added
            // <br/>, which goes to VMFlightTracking2 under the incident id. The plain text becomes
            // Instruction and LastInstruction.
            var Instruction2 = incidentDescription + ": " + instruction + "\r\n<br/>" + chronoString;
            VMFlightTracking2.Instance.SetInstruction(Incident.Id.ToString(), Instruction2);
            VMFlightTracking2.Instance.LastInstruction = Instruction;
        }

        private void ComputeChrono(SimAircraftStatus e)
        {
            // This fires once per incident: IsLate blocks repeats, and the lifted comparison is
            // false while no deadline exists. The event reuses RescueValidatedEventData to carry
            // the incident id that Resume matches.
            if (this.IsLate == false && _chronoEndDate != null && e.FSZuluTime > _chronoEndDate)
            {
                VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.RescueLate, 0, 0, null, null, null, null, null, null, new RescueValidatedEventData()
                {
                    IncidentId = Incident.Id,
                    Name = this.Cargo != null ? this.Cargo.Description : this.Charter.Description
                }, null, null, null, null);
                this.IsLate = true;
            }
        }
    }
}
