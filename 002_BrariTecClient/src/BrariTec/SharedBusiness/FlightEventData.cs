/*
 * Plain data classes made only of auto-properties, one for each event kind that carries extra
 * detail. A FlightEventPoint holds them through its payload properties and builds its display text
 * from fields such as Type, FailureType, POIName, WaypointName, ChronoSec, GallonsUsed and Name.
 * None of the classes validate or initialise anything, so every reference and list may be null.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// Payloads carried by a FlightEventPoint; they are saved with the flight's events and sent
    /// when the flight is registered.
    /// </summary>
    public class DamagedPayloadEventData
    {
        public DamagedPayloadType Type { get; set; }
        public double TypeMaxValue { get; set; }
        /// <summary>
        /// One entry per damaged payload. The list is not initialised here, so readers must allow
        /// for null.
        /// </summary>
        public List<DamagedPayload> DamagedPayloads { get; set; }
    }

    public class DamagedPayload
    {
        /// <summary>
        /// Both ids are nullable and nothing here ties one to the other, so either, both or neither
        /// may be set.
        /// </summary>
        public Guid? CargoId { get; set; }
        public Guid? CharterId { get; set; }
        public string PayloadName { get; set; }
        public double DeltaCondition { get; set; }
        public double NewCondition { get; set; }
        public int DurationInSeconds { get; set; }
    }

    public class FailureEventData
    {
        /// <summary>
        /// When a point has no FailureEventData, GetEventDisplay takes the failure from EventValue
        /// cast to SimFailure instead.
        /// </summary>
        public Api.SimFailure FailureType { get; set; }
        public double Condition { get; set; }
    }

    public class GliderMissionData
    {
        public Guid MissionId { get; set; }
        public string Name { get; set; }
    }

    public class POIEventData
    {
        public Guid CharterPOIMappingId { get; set; }
        public Guid POIId { get; set; }
        public string POIName { get; set; }
        public double POILatitude { get; set; }
        public double POILongitude { get; set; }
        public double POIValidationRadarAltitudeFt { get; set; }
        public double POIValidationRadiusNM { get; set; }
        public double POIValidationTimeSec { get; set; }
        public double RadioAltitudeFt { get; set; }
        public double SpeedKts { get; set; }
    }

    public class RaceWaypointEventData
    {
        public Guid CargoId { get; set; }
        public Guid WaypointId { get; set; }
        public string WaypointName { get; set; }
        public double WaypointLatitude { get; set; }
        public double WaypointLongitude { get; set; }
        public double WaypointValidationRadarAltitudeFt { get; set; }
        public double WaypointValidationRadiusNM { get; set; }
        public double WaypointValidationTimeSec { get; set; }
        /// <summary>
        /// Seconds on the race clock. GetEventDisplay shows this as a TimeSpan, so its hh field
        /// holds only the hours within a day, and a time of 25 hours or more loses its whole days.
        /// </summary>
        public double ChronoSec { get; set; }
    }

    public class RefuelWithContainerEventData
    {
        public Guid CargoId { get; set; }
        /// <summary>
        /// The event text shows GallonsUsed to one decimal; LbsUsed is not part of that text.
        /// </summary>
        public double GallonsUsed { get; set; }
        public double LbsUsed { get; set; }
    }

    public class RescueValidatedEventData
    {
        public Guid IncidentId { get; set; }
        /// <summary>
        /// GetEventDisplay reads this Name for both RescueValidated and RescueLate events.
        /// </summary>
        public string Name { get; set; }
    }

    public class UndercoverEventData
    {
        public Guid IncidentId { get; set; }
        public string Name { get; set; }
    }

    public class TelrebexOffshoreEventData
    {
        public Guid IncidentId { get; set; }
        public string Name { get; set; }
    }
}
