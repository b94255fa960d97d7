/*
 * Runs an offshore passenger-drop mission from each aircraft telemetry update. Compute picks one
 * handler by Status; that handler recomputes distance and heading to its current target, refreshes
 * the instruction, and moves the mission on through SetStatus once its condition is met. SetStatus
 * alone switches landing detection and payload tracking. On reaching PAXDropFinished it also
 * unloads the charter and records a validation flight event, which Resume later reads back to skip
 * straight to the post-drop stage. The stop timer and the drop deadline live in fields so they
 * carry across updates.
 */
using BrariTec.Api;
using BrariTec.Environment;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMIncidentTelrebexOffshore : VMIncident
    {
        /// <summary>
        /// Lets AddPAX3DModel spawn the model once, even though the post-drop handler runs on every
        /// update in that stage.
        /// </summary>
        bool _paxModel3DAdded = false;
        bool _flagModel3DAdded = false;
        uint _paxModelId;
        /// <summary>
        /// Null means the aircraft is not currently stopped; the first stopped update stores its
        /// sim time to start the 5-second hold.
        /// </summary>
        DateTime? _aircraftStoppedStartDate;
        /// <summary>
        /// Deadline for the drop stage, set 15 seconds of sim time after the hold succeeds.
        /// </summary>
        DateTime _paxPickOrDropEndDate;

        public TelrebexOffshoreStatus Status { get; set; }

        public VMIncidentTelrebexOffshore(Charter charter, string voice) : base(charter, voice)
        {
            MapSize = 32;
        }

        protected override void Init(Incident incident)
        {
            Status = TelrebexOffshoreStatus.WaitingForStart;
            // NeedToLand picks the map image here and, in ComputeLandNear, whether landing is
            // required or a hover is enough.
            if (incident.NeedToLand)
            {
                ImageSource = "/Views/Images/MissionTypes/TELREBEX_TO_SMALL_STRUCTURES_MAP.png";
            }
            else
            {
                ImageSource = "/Views/Images/MissionTypes/TELREBEX_PILOTE_DE_NAVIRE_MAP.png";
            }            
            Description = incident.Description;
        }

        public override void Resume(IEnumerable<FlightEventPoint> flightEvents)
        {
            // Either source of validation moves the mission to PAXDropFinished, whose SetStatus
            // case also unloads the charter and adds a validation flight event.
            if (Incident.Validated)
            {
                SetStatus(TelrebexOffshoreStatus.PAXDropFinished);
                IsValidated = true;
            }
            // Only events whose data carries this incident's Id count, so validations of other
            // incidents in the same flight are ignored.
            var validateEv = flightEvents.Any(ev => ev.Event == FlightEventType.TelrebexOffshoreValidated && ev.UndercoverEventData?.IncidentId == Incident.Id);
            if (validateEv)
            {
                SetStatus(TelrebexOffshoreStatus.PAXDropFinished);
                IsValidated = true;
            }
        }

        /// <summary>
        /// Called for each telemetry update; only the current stage's handler runs, and each
        /// handler changes the stage at most once per call. FlyToArrival has no transition and only
        /// keeps the instruction current.
        /// </summary>
        public override void Compute(SimAircraftStatus e)
        {
            switch (Status)
            {
                case TelrebexOffshoreStatus.WaitingForStart:
                    ComputeWaitingForStart(e);
                    break;
                case TelrebexOffshoreStatus.FlyToLocation:
                    ComputeFlyToLocation(e);
                    break;
                case TelrebexOffshoreStatus.LandNear:
                    ComputeLandNear(e);
                    break;
                case TelrebexOffshoreStatus.WaitingAircraftStopped:
                    ComputeWaitingAircraftStopped(e);
                    break;
                case TelrebexOffshoreStatus.PAXDrop:
                    ComputePAXPickOrDrop(e);
                    break;
                case TelrebexOffshoreStatus.PAXDropFinished:
                    ComputePAXPickOrDropFinished(e);
                    break;
                case TelrebexOffshoreStatus.FlyToArrival:
                    ComputeFlyToArrival(e);
                    break;
            }
        }

        void ComputeWaitingForStart(SimAircraftStatus e)
        {
            double distance = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            double heading = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            SetInstruction(e, $"Fly to {Description} {distance:N1} NM, heading {heading:N0}");            
            // The instruction is shown even while the engines are off; starting any engine begins
            // the flight leg.
            if (!e.EnginesAreOff)
            {
                SetStatus(TelrebexOffshoreStatus.FlyToLocation);
            }
        }

        void ComputeFlyToLocation(SimAircraftStatus e)
        {
            double distance = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            double heading = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, Incident.Latitude, Incident.Longitude);
            SetInstruction(e, $"Fly to {Description} {distance:N1} NM, heading {heading:N0}");
            // SearchRadius is compared directly with the distance shown in NM; for example, a
            // radius of 2 and a distance of 1.8 switch to LandNear.
            if (distance < Incident.SearchRadius)
            {
                SetStatus(TelrebexOffshoreStatus.LandNear);
            }
        }     

        void ComputeLandNear(SimAircraftStatus e)
        {
            // From here the target is _exactLocation rather than the incident's position, so the
            // distance shown can change when the stage switches.
            double distance = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);
            double heading = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, _exactLocation.Latitude, _exactLocation.Longitude);
            if (Incident.NeedToLand)
            {                
                SetInstruction(e, $"Land at {Description} {distance:N1} NM, heading {heading:N0}");
                if (e.PlaneOnGround)
                {
                    SetStatus(TelrebexOffshoreStatus.WaitingAircraftStopped);
                }
            }
            else
            {
                SetInstruction(e, $"Land or hover over {Description} {distance:N1} NM, heading {heading:N0}");
                // Without NeedToLand, dropping below 100 on the radio altimeter counts as a hover
                // and is treated like touching down.
                if (e.RadioAltitude < 100)
                {
                    SetStatus(TelrebexOffshoreStatus.WaitingAircraftStopped);
                }
            }
        }

        void ComputeWaitingAircraftStopped(SimAircraftStatus e)
        {
            // Stopped means ground speed under 10 and radio altitude under 100, held for more than
            // 5 seconds of sim Zulu time. For example, the first stopped update at 12:00:00 stores
            // the start; an update at 12:00:06 starts the drop with a deadline of 12:00:21.
            if (e.GroundSpeed < 10 && e.RadioAltitude < 100)
            {
                if (_aircraftStoppedStartDate == null)
                {
                    _aircraftStoppedStartDate = e.FSZuluTime;
                }
                else if (e.FSZuluTime - _aircraftStoppedStartDate.Value > TimeSpan.FromSeconds(5))
                {
                    // While the hold is running, no new instruction is set, so the last one stays
                    // on screen.
                    VoicesBusiness.PlayTrackingSound("undercover_drop_started", _voice, false);
                    _paxPickOrDropEndDate = e.FSZuluTime.AddSeconds(15);
                    SetStatus(TelrebexOffshoreStatus.PAXDrop);                    
                }
            }
            else
            {
                _aircraftStoppedStartDate = null;
                SetInstruction(e, $"Stop the aircraft to drop");
                // Moving on the surface keeps this stage with the stop instruction; only climbing
                // above 100 returns to LandNear.
                if (e.RadioAltitude > 100)
                {
                    SetStatus(TelrebexOffshoreStatus.LandNear);
                }
            }
        }

        void ComputePAXPickOrDrop(SimAircraftStatus e)
        {
            // Before the deadline, moving faster than 10 or climbing above 100 goes back to
            // WaitingAircraftStopped, and the next entry into PAXDrop sets a new 15-second
            // deadline.
            if (e.FSZuluTime < _paxPickOrDropEndDate)
            {
                if (e.GroundSpeed > 10 || e.RadioAltitude > 100)
                {
                    SetStatus(TelrebexOffshoreStatus.WaitingAircraftStopped);
                }
                else
                {
                    var time =_paxPickOrDropEndDate - e.FSZuluTime;
                    // Shows the time left as minutes and seconds; with a 15-second deadline it
                    // counts down from about 00:15.
                    string timeStr = time.ToString(@"mm\:ss");
                    SetInstruction(e, $"Deboarding in progress " + timeStr);
                }
            }
            else
            {
                // Reached on the first update at or after the deadline, so the drop always lasts
                // its full 15 seconds of sim time.
                VoicesBusiness.PlayTrackingSound("undercover_drop_finished", _voice, false);
                SetStatus(TelrebexOffshoreStatus.PAXDropFinished);
            }
        }

        void ComputePAXPickOrDropFinished(SimAircraftStatus e)
        {
            double distance = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _destinationAirport.Latitude, _destinationAirport.Longitude);
            double heading = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, _destinationAirport.Latitude, _destinationAirport.Longitude);
            // Offsets of 0.00003 degrees in both latitude and longitude place the model just
            // north-east of the aircraft. Only the first call adds it, so it stays where the
            // aircraft was on the first update of this stage.
            AddPAX3DModel(e.Latitude + 0.00003, e.Longitude + 0.00003);
            SetInstruction(e, $"PAX deboarded, take off and fly to {_destinationAirport.ICAO} {distance:N1} NM, heading {heading:N0}");
            // Take-off is counted at radio altitude above 10 with engines running; IsValidated is
            // set here as well as in Resume.
            if (e.RadioAltitude > 10 && !e.EnginesAreOff)
            {
                SetStatus(TelrebexOffshoreStatus.FlyToArrival);
                IsValidated = true;
            }
        }

        void ComputeFlyToArrival(SimAircraftStatus e)
        {
            double distance = SharedFormulae.ComputeDistance(e.Latitude, e.Longitude, _destinationAirport.Latitude, _destinationAirport.Longitude);
            double heading = SharedFormulae.ComputeHeading(e.Latitude, e.Longitude, _destinationAirport.Latitude, _destinationAirport.Longitude);                      
            SetInstruction(e, $"Fly to {_destinationAirport.ICAO}, land and shut down the engine(s). {distance:N1} NM, heading {heading:N0}");
        }

        /// <summary>
        /// Landing detection is turned on only for FlyToLocation and FlyToArrival. The payload
        /// toggle gets true only for PAXDropFinished and FlyToArrival. WaitingForStart changes
        /// nothing.
        /// </summary>
        public void SetStatus(TelrebexOffshoreStatus status)
        {
            Status = status;
            switch (status)
            {
                case TelrebexOffshoreStatus.WaitingForStart:
                    break;
                case TelrebexOffshoreStatus.FlyToLocation:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = true;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);
                    break;
                case TelrebexOffshoreStatus.LandNear:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);
                    break;
                case TelrebexOffshoreStatus.WaitingAircraftStopped:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);                    
                    break;
                case TelrebexOffshoreStatus.PAXDrop:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, false);
                    break;
                case TelrebexOffshoreStatus.PAXDropFinished:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = false;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, true);
                    VMFlightTracking2.Instance.Tracker.UnloadCharter(Charter.Id);
                    // The IncidentId in this event is what Resume matches to restore the mission.
                    VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.TelrebexOffshoreValidated, 0, 0, null, null, null, null, null, null, null, null, null, null, new TelrebexOffshoreEventData()
                    {
                        IncidentId = Incident.Id,
                        Name = "PAX deboarded"
                    });
                    break;
                case TelrebexOffshoreStatus.FlyToArrival:
                    VMFlightTracking2.Instance.Tracker.EventTrackerBasics.EnableLandingDetection = true;
                    VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.TogglePayload(Cargo?.Id, Charter?.Id, true);
                    break;
            }
        }

        void SetInstruction(SimAircraftStatus e, string instruction)
        {
            // A null instruction becomes an empty string, and the incident Id is passed as its
            // key.
            Instruction = instruction ?? "";
            VMFlightTracking2.Instance.SetInstruction(Incident.Id.ToString(), Instruction, true);
        }         

        void AddPAX3DModel(double lat, double lng)
        {
            if (_paxModel3DAdded)
            {
                return;
            }
            _paxModel3DAdded = true;
            // The flag is set before the work is handed to ThreadCatch, so later updates don't
            // start it again; _paxModelId is written from that work once Add3DModel returns.
            var t = new ThreadCatch(() =>
            {
                string modelPath = FSConnector.MODEL_UNDERCOVER_PAX();
                _paxModelId = VMFlightTracking2.Instance.Tracker.SimConnector.Add3DModel(modelPath, lat, lng, 0, true, false, 0);
            });
            t.Start();
        }
    }
}
