/*
 * Result classes of settable properties with no logic, so each reports only what its producer
 * assigned and derives nothing from its other members. Three of them, WSBuyAircraftResult,
 * WSBuyFuelFromLocalDealerResult and WSRegisterFlightResult, extend WSBrariTecResult and tag each
 * of their own properties with DataMember from System.Runtime.Serialization. The others declare no
 * base class and no attributes. No list is created here, so an unassigned list is null rather than
 * empty, and nullable members are null when unset.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Api
{
    public class TafsResult
    {
    }

    public class WSBuyAircraftResult : WSBrariTecResult
    {
        [System.Runtime.Serialization.DataMember]
        public Aircraft BuyedAircraft { get; set; }
    }

    public class WSBuyFuelFromLocalDealerResult : WSBrariTecResult
    {
        [System.Runtime.Serialization.DataMember]
        public FBO FBO { get; set; }
    }

    public class WSCheckRideStartValidationResult
    {
        /// <summary>
        /// The two flags and the message are set independently, and ErrorMessage is null unless
        /// assigned.
        /// </summary>
        public bool CanBuyFuel { get; set; }
        public bool CanStartCheckRide { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class WSGetAircraftsForOutsourceResult
    {
        public List<OutsourceAircraft> Aircrafts { get; set; }
    }

    public class WSGetAircraftsToSell
    {
        public Aircraft NewAircraft { get; set; }
        public List<Aircraft> UsedAircrafts { get; set; }
    }

    public class WSGetAirportLandingFeesResult
    {
    }

    public class WSGetAvailablePeopleResult
    {
        /// <summary>
        /// CanAccess and Peoples are independent, so the list may be set or null whatever the flag
        /// holds.
        /// </summary>
        public bool CanAccess { get; set; }
        public List<WSPeople> Peoples { get; set; }
    }

    public class WSGetAvatarsResult
    {
        public List<Avatar> Avatars { get; set; }
    }

    public class WSGetCargosAndChartersCurrentlyAtAirportResult
    {
        public List<Cargo> Cargos { get; set; }
        public List<Charter> Charters { get; set; }
        public List<Mission> Missions { get; set; }
        public List<RegularRoute> RegularRoutes { get; set; }
    }

    public class WSGetCargosAndChartersInAircraftResult
    {
        public List<Cargo> Cargos { get; set; }
        public List<Charter> Charters { get; set; }
    }

    public class WSGetCashFlowResult
    {
        public List<ChartDateDoublePoint> DayPoints { get; set; }
    }

    public class WSGetCompanyBalanceSheet
    {
        public List<AccountEntry> Assets { get; set; }
        /// <summary>
        /// This is stored as assigned, not summed from Assets or Ownership.
        /// </summary>
        public decimal DeltaBalance { get; set; }
        public List<AccountEntry> Ownership { get; set; }
    }

    public class WSGetCompanyCashFlow
    {
        /// <summary>
        /// This is kept apart from Entries, and the class never totals the entries into this
        /// figure.
        /// </summary>
        public decimal CompanyCurrentCash { get; set; }
        public List<AccountEntry> Entries { get; set; }
        public decimal LastReportAmount { get; set; }
        public DateTime LastReportDate { get; set; }
    }

    public class WSGetCompanyIncomes
    {
        public List<AccountEntry> Expenses { get; set; }
        public List<AccountEntry> Revenues { get; set; }
    }

    public class WSGetLoansProposalResult
    {
        public bool CanAccess { get; set; }
        public List<Loan> Loans { get; set; }
    }

    public class WSGetMaintenanceInfosForAircraftResult
    {
        /// <summary>
        /// The flag and its display string are set independently of each other.
        /// </summary>
        public bool MustDoMaintenance { get; set; }
        public string MustDoMaintenanceDisplay { get; set; }
    }

    public class WSGetSkillTreeResult
    {
        public List<CompanySkill> AcquiredSkills { get; set; }
        /// <summary>
        /// This is a stored count and is not derived from AcquiredSkills.
        /// </summary>
        public int RemainingPoints { get; set; }
    }

    /// <summary>
    /// Holds start and end values for level and XP, a LevelUp flag, five detection flags and three
    /// lists. No member is computed from another.
    /// </summary>
    public class WSRegisterFlightResult : WSBrariTecResult
    {
        [System.Runtime.Serialization.DataMember]
        public bool CheatDetected { get; set; }
        [System.Runtime.Serialization.DataMember]
        public List<Mission> DiscoveredMissions { get; set; }
        [System.Runtime.Serialization.DataMember]
        public Flight Flight { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int LevelEnd { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int LevelEndMaxXP { get; set; }
        /// <summary>
        /// Start and end values sit side by side. Any difference, such as XPEnd 1450 minus XPStart
        /// 1200 giving 250, is left to whoever reads the result.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public int LevelStart { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int LevelStartMaxXP { get; set; }
        /// <summary>
        /// LevelUp is its own flag. Nothing here sets it from LevelStart and LevelEnd, so it is
        /// read as stored rather than by comparing the two levels.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool LevelUp { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool OverstressDetected { get; set; }
        /// <summary>
        /// This is a nullable enum: null means no action was set, which is distinct from every enum
        /// value.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public WSRegisterFlightResultRedirectionActionEnum? RedirectAction { get; set; }
        [System.Runtime.Serialization.DataMember]
        public List<FlightImpact> ReputationImpacts { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool TooFarFromAnyAirport { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool WarpDetected { get; set; }
        [System.Runtime.Serialization.DataMember]
        public bool WrongDateDetected { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int XPEnd { get; set; }
        [System.Runtime.Serialization.DataMember]
        public List<FlightImpact> XPImpacts { get; set; }
        [System.Runtime.Serialization.DataMember]
        public int XPStart { get; set; }
    }

    public class WSReplaceWorkGroupResult
    {
        public Machine Machine { get; set; }
    }

    public class BriefingResult
    {
    }

    public class BusinessReviewResult
    {
    }

    public class CheckAirlineCodeAvailableResult
    {
        /// <summary>
        /// The options list is separate from IsAvailable and stays null unless assigned.
        /// </summary>
        public List<string> AvailableOptions { get; set; }
        public bool IsAvailable { get; set; }
    }

    public class CreateFlightResult
    {
        public int FreelanceRemainingPasses { get; set; }
        /// <summary>
        /// This is null when unset, while PassConsumed and FreelanceRemainingPasses default to
        /// false and zero.
        /// </summary>
        public DateTime? FreelanceSessionEnd { get; set; }
        public bool PassConsumed { get; set; }
    }

    public class FlightBriefingResult
    {
    }
}
