/*
 * Holds one tracked flight event together with the aircraft state and an optional payload object
 * for its kind. Everything shown about the event is derived from the Event kind. GetEventColor
 * sorts each kind into a position, info, success, warning or penalty colour, and
 * ShouldDisplayInSim reuses that colour to decide on in-simulator messages. GetEventDisplay builds
 * the text from EventValue, Message and the payload objects. Ignore and IsRealisticProcedure
 * classify points for recording. No method changes the point's state, so they can be called in any
 * order.
 */
using System;

namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// One point of a flight track: the event, the aircraft state when it happened and the
    /// payload of the event kinds that carry one. Saved in the flight file and sent when the
    /// flight is registered.
    /// </summary>
    public class FlightEventPoint
    {
        /// <summary>
        /// ShouldDisplayInSim recognises warnings and penalties by comparing the returned string
        /// with these constants, so the five values must stay distinct.
        /// </summary>
        private const string COLOR_POSITION = "#9AA4B0";
        private const string COLOR_INFO = "#2859A1";
        private const string COLOR_SUCCESS = "#21AF4B";
        private const string COLOR_WARNING = "#EE8700";
        private const string COLOR_PENALTY = "#EB432C";

        public FlightEventType Event { get; set; }
        /// <summary>
        /// Its meaning depends on Event. It is 1 when a stall or overspeed begins and another value
        /// when it ends. It is positive when a light, pump, sign, brake or gear is on or down. It
        /// is a fraction for flaps, hours of fuel for the reserve event and minutes for DateReset.
        /// For Landed it is a vertical speed passed to SharedFormulae.MpSToFpM. For a Failure with
        /// no FailureEventData it is a SimFailure number.
        /// </summary>
        public double EventValue { get; set; }
        /// <summary>
        /// No method of this class reads EventValue2.
        /// </summary>
        public double EventValue2 { get; set; }
        /// <summary>
        /// When set, Message replaces the default text of several kinds and is the whole text of a
        /// Message event. For Landed it is appended after the vertical speed with a comma.
        /// </summary>
        public string Message { get; set; }
        public DateTime SimDate { get; set; }
        public DateTime LocalComputerDate { get; set; }
        public Api.SimAircraftStatus Aircraft { get; set; }
        public string AircraftClassShortName { get; set; }
        /// <summary>
        /// Appended after "Tracking interrupted: " when not null.
        /// </summary>
        public string TrackingInterruptedData { get; set; }

        /// <summary>
        /// Each payload is meaningful only for its own event kind and null otherwise.
        /// GetEventDisplay guards each one with a null check or ?. before reading it.
        /// </summary>
        public DamagedPayloadEventData DamagedPayloadEventData { get; set; }
        public POIEventData POIEventData { get; set; }
        public RaceWaypointEventData RaceWaypointEventData { get; set; }
        public RefuelWithContainerEventData RefuelWithContainerEventData { get; set; }
        public FailureEventData FailureEventData { get; set; }
        public RescueValidatedEventData RescueValidatedEventData { get; set; }
        public UndercoverEventData UndercoverEventData { get; set; }
        public GliderMissionData GliderMissionData { get; set; }
        public TelrebexOffshoreEventData TelrebexOffshoreEventData { get; set; }

        public static string GetFailureName(Api.SimFailure failure)
        {
            switch (failure)
            {
                case Api.SimFailure.Flaps: return "flaps";
                // Any mixture failure reported as MinMixtureEngine1 is named just "engine".
                case Api.SimFailure.MinMixtureEngine1: return "engine";
                case Api.SimFailure.PartialPanelAirspeed: return "airspeed indicator";
                case Api.SimFailure.PartialPanelAltimeter: return "altimeter";
                case Api.SimFailure.PartialPanelAttitude: return "attitude indicator";
                case Api.SimFailure.PartialPanelCompass: return "compass";
                case Api.SimFailure.PartialPanelHeading: return "heading indicator";
                case Api.SimFailure.PartialPanelVerticalVelocity: return "vertical speed indicator";
                // Failures without a friendly name show their enum name unchanged.
                default: return failure.ToString();
            }
        }

        /// <summary>
        /// State changes that no score reads and that say nothing about the flight's procedures:
        /// they are not recorded.
        /// </summary>
        public bool Ignore()
        {
            // Gear, flaps and parking brake changes still have display text in GetEventDisplay,
            // even though Ignore marks them.
            return Event == FlightEventType.GearSet
                || Event == FlightEventType.FlapsSet
                || Event == FlightEventType.ParkingBreakSet;
        }

        /// <summary>
        /// Lights, fuel pump and cabin signs, and the faults in their use: recorded only when the
        /// company flies with realistic procedures, never during a race or an incident.
        /// </summary>
        public bool IsRealisticProcedure()
        {
            // The set holds both the switch events and the four faults built on them. Those faults
            // also count as penalties in GetEventColor, so they are both filtered and coloured.
            switch (Event)
            {
                case FlightEventType.LightBeaconSet:
                case FlightEventType.LightStrobeSet:
                case FlightEventType.LightLandingSet:
                case FlightEventType.LightNavSet:
                case FlightEventType.LightTaxySet:
                case FlightEventType.FuelPumpSet:
                case FlightEventType.CabinNoSmokingAlertSet:
                case FlightEventType.CabinSeatBeltsAlertSet:
                case FlightEventType.NoBeaconNoStrobeAtEngineOn:
                case FlightEventType.LightsOnAtEngineOff:
                case FlightEventType.LandingLightsOnAbove12000:
                case FlightEventType.LandingLightsOffBelowAltitude:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Faults and warnings are also written in the simulator, except those whose tracker
        /// writes its own message there (failures, damaged payloads) and interruptions, which
        /// happen while the simulator is not flying.
        /// </summary>
        public bool ShouldDisplayInSim()
        {
            // This must run before the colour test. Failure and DamagedPayload are penalty colours
            // and TrackingInterrupted is a warning colour, so all three would otherwise be
            // displayed.
            if (Event == FlightEventType.Failure || Event == FlightEventType.DamagedPayload || Event == FlightEventType.TrackingInterrupted)
            {
                return false;
            }
            string color = GetEventColor();
            // Success, info and position events never reach the simulator. Stall and overspeed
            // events reach it only on onset, when EventValue is 1.
            return color == COLOR_PENALTY || color == COLOR_WARNING;
        }

        public string GetEventColor()
        {
            switch (Event)
            {
                case FlightEventType.Position:
                    return COLOR_POSITION;
                case FlightEventType.StallSet:
                case FlightEventType.OverspeedSet:
                case FlightEventType.OverspeedFlapsSet:
                case FlightEventType.OverspeedGearSet:
                    // An EventValue of 1 marks the start of the condition and gets the penalty
                    // colour. Any other value, such as the end event at 0, gets the info colour.
                    return EventValue == 1 ? COLOR_PENALTY : COLOR_INFO;
                case FlightEventType.GForceExcess:
                case FlightEventType.BankExcess:
                case FlightEventType.PitchExcess:
                case FlightEventType.AirborneWithoutFlaps:
                case FlightEventType.LandWithoutFlaps:
                case FlightEventType.Speed250LimitExcess:
                case FlightEventType.LandWithoutSafetyFuelReserve:
                case FlightEventType.HardLanding:
                case FlightEventType.NoBeaconNoStrobeAtEngineOn:
                case FlightEventType.LightsOnAtEngineOff:
                case FlightEventType.LandingLightsOnAbove12000:
                case FlightEventType.LandingLightsOffBelowAltitude:
                case FlightEventType.StartTrackingWithEngineOn:
                case FlightEventType.Failure:
                case FlightEventType.DamagedPayload:
                case FlightEventType.Crash:
                case FlightEventType.TaxiSpeedLimitationExceeded:
                case FlightEventType.UndercoverFailed:
                case FlightEventType.GliderMissionFailed:
                case FlightEventType.Bounce:
                case FlightEventType.ScoreDecreased:
                case FlightEventType.IncorrectDate:
                    return COLOR_PENALTY;
                case FlightEventType.Speed250LimitExcessWarning:
                case FlightEventType.TrackingInterrupted:
                case FlightEventType.RescueLate:
                case FlightEventType.DateReset:
                case FlightEventType.EmergencyDeclared:
                    return COLOR_WARNING;
                case FlightEventType.POIValidated:
                case FlightEventType.RaceWPValidated:
                case FlightEventType.RescueValidated:
                case FlightEventType.UndercoverValidated:
                case FlightEventType.GliderMissionValidated:
                case FlightEventType.TelrebexOffshoreValidated:
                case FlightEventType.SoftLanding:
                case FlightEventType.Landed:
                case FlightEventType.EmergencyResolved:
                    return COLOR_SUCCESS;
                default:
                    // Every kind not listed, such as POIEntered, Resume, Pause or the phase
                    // events, gets the info colour.
                    return COLOR_INFO;
            }
        }

        public string GetEventDisplay()
        {
            switch (Event)
            {
                case FlightEventType.Position: return "Position";
                case FlightEventType.EngineOn: return "Engine on";
                case FlightEventType.InitialClimb: return "Take off";
                case FlightEventType.Landed:
                    // The speed is rounded to a whole number by N0. A non-null Message follows
                    // after ", ".
                    return $"Landed: {SharedFormulae.MpSToFpM(EventValue):N0} ft/min" + (Message != null ? ", " + Message : "");
                case FlightEventType.EngineOff: return "Engine off";
                // Any positive value reads as gear down; 0 or a negative value reads as up.
                case FlightEventType.GearSet: return $"Gear {(EventValue > 0 ? "down" : "up")}";
                // P0 multiplies by 100 and rounds, so 0.5 shows as 50 percent. The placement of
                // the percent sign depends on the culture.
                case FlightEventType.FlapsSet: return $"Flaps {EventValue:P0}";
                case FlightEventType.LightBeaconSet: return $"Beacon light {OnOff()}";
                case FlightEventType.LightStrobeSet: return $"Strobe lights {OnOff()}";
                case FlightEventType.LightLandingSet: return $"Landing lights {OnOff()}";
                case FlightEventType.LightNavSet: return $"Nav lights {OnOff()}";
                case FlightEventType.LightTaxySet: return $"Taxi lights {OnOff()}";
                case FlightEventType.FuelPumpSet: return $"Fuel pump {OnOff()}";
                case FlightEventType.StallSet: return EventValue == 1 ? "Stall" : "Stall ended";
                case FlightEventType.OverspeedSet: return EventValue == 1 ? "Overspeed" : "Overspeed ended";
                case FlightEventType.CabinNoSmokingAlertSet: return $"No smoking sign {OnOff()}";
                case FlightEventType.CabinSeatBeltsAlertSet: return $"Seat belts sign {OnOff()}";
                case FlightEventType.GForceExcess: return $"G-force excess: {EventValue:N2} G";
                // Math.Abs drops the sign, so left and right excesses read the same. For example,
                // -35.6 shows as "Bank excess: 36°".
                case FlightEventType.BankExcess: return $"Bank excess: {Math.Abs(EventValue):N0}°";
                case FlightEventType.PitchExcess: return $"Pitch excess: {Math.Abs(EventValue):N0}°";
                case FlightEventType.AirborneWithoutFlaps: return "Take off without flaps";
                case FlightEventType.LandWithoutFlaps: return "Landing without flaps";
                case FlightEventType.Speed250LimitExcess: return $"Speed above 250 kts below 10,000 ft: {EventValue:N0} kts";
                case FlightEventType.Speed250LimitExcessWarning: return $"Warning: speed above 250 kts below 10,000 ft: {EventValue:N0} kts";
                // EventValue is in hours: 0.25 times 60 shows as "15 min left".
                case FlightEventType.LandWithoutSafetyFuelReserve: return $"Landed without safety fuel reserve: {EventValue * 60:N0} min left";
                case FlightEventType.HardLanding: return Message ?? "Hard landing";
                case FlightEventType.SoftLanding: return Message ?? "Soft landing";
                case FlightEventType.NoBeaconNoStrobeAtEngineOn: return "Engine started without beacon or strobe lights";
                case FlightEventType.LightsOnAtEngineOff: return "Lights on at engine shutdown";
                case FlightEventType.LandingLightsOnAbove12000: return "Landing lights on above 12,000 ft";
                case FlightEventType.LandingLightsOffBelowAltitude: return "Landing lights off at low altitude";
                case FlightEventType.ParkingBreakSet: return $"Parking brake {OnOff()}";
                case FlightEventType.OverspeedFlapsSet: return EventValue == 1 ? "Flaps overspeed" : "Flaps overspeed ended";
                case FlightEventType.OverspeedGearSet: return EventValue == 1 ? "Gear overspeed" : "Gear overspeed ended";
                case FlightEventType.StartTrackingWithEngineOn: return "Tracking started with engine on";
                case FlightEventType.Failure:
                    // Without FailureEventData, the value is cast to int first, so a fractional
                    // EventValue such as 3.7 is truncated to failure number 3.
                    return "Failure: " + GetFailureName(FailureEventData != null ? FailureEventData.FailureType : (Api.SimFailure)(int)EventValue);
                case FlightEventType.DamagedPayload:
                    // The Type enum name is shown in parentheses when the payload is present.
                    return DamagedPayloadEventData == null ? "Payload damaged" : $"Payload damaged ({DamagedPayloadEventData.Type})";
                // With a null POIEventData the interpolation inserts nothing, so the text starts
                // with a space, as in " validated".
                case FlightEventType.POIValidated: return $"{POIEventData?.POIName} validated";
                case FlightEventType.POIEntered: return $"{POIEventData?.POIName} area entered";
                case FlightEventType.POIExited: return $"{POIEventData?.POIName} area exited";
                case FlightEventType.Resume: return "Tracking resumed";
                case FlightEventType.RaceWPValidated:
                    // Colons must be escaped in a TimeSpan custom format. For example, ChronoSec
                    // 3725 shows as 01:02:05.
                    return RaceWaypointEventData == null ? "Waypoint validated" : $"{RaceWaypointEventData.WaypointName} validated: {TimeSpan.FromSeconds(RaceWaypointEventData.ChronoSec):hh\\:mm\\:ss}";
                case FlightEventType.RefuelWithContainer:
                    // N1 rounds to one decimal, so 12.345 gallons shows as 12.3 gal.
                    return RefuelWithContainerEventData == null ? "Refuel" : $"Refuel: {RefuelWithContainerEventData.GallonsUsed:N1} gal.";
                case FlightEventType.TrackingInterrupted: return "Tracking interrupted" + (TrackingInterruptedData != null ? ": " + TrackingInterruptedData : "");
                case FlightEventType.RescueValidated: return $"Rescue validated: {RescueValidatedEventData?.Name}";
                case FlightEventType.IncorrectDate: return "Incorrect sim date";
                case FlightEventType.RescueLate: return $"Rescue late: {RescueValidatedEventData?.Name}";
                case FlightEventType.Crash: return "Crash";
                // A speed of 0 or less leaves the number out of the text.
                case FlightEventType.TaxiSpeedLimitationExceeded: return EventValue > 0 ? $"Taxi speed exceeded: {EventValue:N0} kts" : "Taxi speed exceeded";
                case FlightEventType.UndercoverValidated: return $"Undercover: {UndercoverEventData?.Name}";
                case FlightEventType.UndercoverFailed: return $"Undercover failed: {UndercoverEventData?.Name}";
                case FlightEventType.Pause: return "Tracking paused";
                case FlightEventType.GlideStarted: return "Glide started";
                case FlightEventType.GlideEnded: return "Glide ended";
                case FlightEventType.GliderMissionValidated: return $"Glider mission validated: {GliderMissionData?.Name}";
                case FlightEventType.GliderMissionFailed: return $"Glider mission failed: {GliderMissionData?.Name}";
                case FlightEventType.GliderMissionStarted: return $"Glider mission started: {GliderMissionData?.Name}";
                case FlightEventType.SimPaused: return "Simulator paused";
                case FlightEventType.SimResumed: return "Simulator resumed";
                case FlightEventType.TelrebexOffshoreValidated: return $"Offshore: {TelrebexOffshoreEventData?.Name}";
                case FlightEventType.ClimbStarted: return "Climb";
                case FlightEventType.EnrouteStarted: return "Cruise";
                case FlightEventType.DescentStarted: return "Descent";
                case FlightEventType.ApproachStarted: return Message ?? "Approach";
                case FlightEventType.DateReset: return $"Sim date reset ({EventValue:N0} min jump)";
                case FlightEventType.Bounce: return "Bounce";
                case FlightEventType.ScoreDecreased: return Message ?? "Score decreased";
                case FlightEventType.PhaseStarted: return Message ?? "Phase started";
                // A Message event returns Message as is, so its text is null when Message is null.
                case FlightEventType.Message: return Message;
                case FlightEventType.EmergencyDeclared: return Message ?? "Emergency declared";
                case FlightEventType.EmergencyResolved: return Message ?? "Emergency resolved";
                // Any kind with no case of its own shows Message, or the enum name when Message is
                // null.
                default: return Message ?? Event.ToString();
            }
        }

        private string OnOff()
        {
            // Only a positive value reads as on; 0 and negative values read as off.
            return EventValue > 0 ? "on" : "off";
        }
    }
}
