/*
 * Five classes of settable properties with no constructors, checks or methods, so an instance
 * holds only what its caller assigns. Unassigned members keep the language defaults: null for the
 * lists and nullable Guids, Guid.Empty for plain Guids, zero for numbers, false for flags and
 * DateTime.MinValue for dates.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Api
{
    public class MissionRequestParameters
    {
        public Guid AirportId { get; set; }
        public MissionDirection Direction { get; set; }
        /// <summary>
        /// The two bounds are independent ints, and this class keeps no order between them, so a
        /// maximum below the minimum is stored as given.
        /// </summary>
        public int DistanceMaxNM { get; set; }
        public int DistanceMinNM { get; set; }
        public Guid RequestingCompanyId { get; set; }
        /// <summary>
        /// This is the only nullable Guid here, so it can be left null instead of holding
        /// Guid.Empty like the other identifiers.
        /// </summary>
        public Guid? WorldEventId { get; set; }
        public Guid WorldId { get; set; }
    }

    public class WSCreateAssignedWorkParameters
    {
        /// <summary>
        /// The class never creates these three lists, so each stays null, not empty, until
        /// assigned.
        /// </summary>
        public List<Guid> Aircrafts { get; set; }
        public List<Guid> Cargos { get; set; }
        public List<Guid> Charters { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public bool FriendsOnly { get; set; }
        public decimal Price { get; set; }
        public DateTime StartDate { get; set; }
    }

    public class WSCreateCompany2Params
    {
        public bool ActivateSurvival { get; set; }
        public string CompanyCode { get; set; }
        public string CompanyName { get; set; }
        public int DifficultyLevel { get; set; }
        public Guid HomeAirportId { get; set; }
        public bool NoSimulator { get; set; }
        public double PayBonusFactor { get; set; }
        public string PilotAvatar { get; set; }
        public DateTime PilotBirthday { get; set; }
        public string PilotPseudo { get; set; }
        public Guid WorldId { get; set; }
    }

    public class WSCreateFlightParameters
    {
        public Guid AircraftID { get; set; }
        public Guid AlternateAirportId { get; set; }
        public Guid ArrivalAirportId { get; set; }
        public List<Guid> AttendantsIds { get; set; }
        public FlightCategory Category { get; set; }
        public Guid CompanyID { get; set; }
        /// <summary>
        /// Pilot and copilot may be null, whereas AircraftID and CompanyID default to Guid.Empty.
        /// </summary>
        public Guid? CopilotID { get; set; }
        public bool IsAI { get; set; }
        public List<Guid> PassengersIds { get; set; }
        public Guid? PilotID { get; set; }
        /// <summary>
        /// This is a double, so offsets with fractions of an hour, such as 5.5, fit.
        /// </summary>
        public double UTCOffsetHours { get; set; }
        public bool UseFreelanceRouteSchedule { get; set; }
    }

    public class WSSetAircraftSellAndRentParams
    {
        public Guid AircraftId { get; set; }
        public bool AllowRent { get; set; }
        public bool AllowSell { get; set; }
        public decimal RentHourPrice { get; set; }
        public DateTime RentMaxDate { get; set; }
        public decimal SellPrice { get; set; }
    }
}
