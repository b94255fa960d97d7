/*
 * Wire enums, each with explicit integer values and a data-contract name and namespace.
 * Newtonsoft.Json without a string converter writes these as their numbers, while
 * DataContractSerializer writes member names, so both the number and the name of each member are
 * part of the wire format. The contract namespaces differ per enum between BrariTec.Database,
 * BrariTec.SharedBusiness and BrariTec.Business, and changing a Name or Namespace changes the XML
 * contract. No enum here refers to another.
 */
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace BrariTec.Api
{
    /// <summary>
    /// Values 0–3 are what JSON carries, so renumbering changes how stored or received numbers
    /// read; for example 2 would stop meaning Asset.
    /// </summary>
    [DataContract(Name = "AccountCategory", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum AccountCategory
    {
        [EnumMember] Revenues = 0,
        [EnumMember] Expenses = 1,
        [EnumMember] Asset = 2,
        [EnumMember] Liability = 3
    }

    /// <summary>
    /// [EnumMember] with no Value makes DataContractSerializer write the member name itself, so
    /// renaming InProgress changes the XML text while the JSON number 1 stays the same.
    /// </summary>
    [DataContract(Name = "ActivityStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum ActivityStatus
    {
        [EnumMember] NotStarted = 0,
        [EnumMember] InProgress = 1,
        [EnumMember] Finished = 2
    }

    /// <summary>
    /// Its contract namespace is BrariTec.SharedBusiness rather than BrariTec.Database, so it sits
    /// in a different XML namespace from most neighbours.
    /// </summary>
    [DataContract(Name = "AircraftAgentType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public enum AircraftAgentType
    {
        [EnumMember] FuelLoading = 0,
        [EnumMember] CargoLoading = 1,
        [EnumMember] PAXLoading = 2
    }

    [DataContract(Name = "AircraftLeaseStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public enum AircraftLeaseStatus
    {
        [EnumMember] Active = 0,
        [EnumMember] Ended = 1
    }

    /// <summary>
    /// Six states numbered 0 to 5 in listing order; NothingToDo is last at 5, so a check such as
    /// value &lt;= Missed leaves it out.
    /// </summary>
    [DataContract(Name = "AircraftMaintenanceScheduleState", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum AircraftMaintenanceScheduleState
    {
        [EnumMember] Waiting = 0,
        [EnumMember] Pending = 1,
        [EnumMember] Started = 2,
        [EnumMember] Warning = 3,
        [EnumMember] Missed = 4,
        [EnumMember] NothingToDo = 5
    }

    /// <summary>
    /// Shares its shape with CheckrideLevel (Low 0, Medium 1, then Realistic here and Real there at
    /// 2), but the types are distinct and only their numbers line up.
    /// </summary>
    [DataContract(Name = "AircraftRentLevel", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum AircraftRentLevel
    {
        [EnumMember] Low = 0,
        [EnumMember] Medium = 1,
        [EnumMember] Realistic = 2
    }

    /// <summary>
    /// Numbered 0–5 in listing order; since JSON carries only the number, a received 4 becomes Warp
    /// here whatever the sender names it.
    /// </summary>
    [DataContract(Name = "AircraftStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public enum AircraftStatus
    {
        [EnumMember] Idle = 0,
        [EnumMember] Maintenance = 1,
        [EnumMember] ApronWork = 2,
        [EnumMember] InFlight = 3,
        [EnumMember] Warp = 4,
        [EnumMember] Transport = 5
    }

    /// <summary>
    /// In JSON each member travels as its integer, for example FBO as 5 and XP as 2, while the XML
    /// form uses the names exactly as written.
    /// </summary>
    [DataContract(Name = "AirportBoostShortId", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum AirportBoostShortId
    {
        [EnumMember] LogisticCenter = 0,
        [EnumMember] Industry = 1,
        [EnumMember] XP = 2,
        [EnumMember] FreelanceRoute = 3,
        [EnumMember] RegularRoute = 4,
        [EnumMember] FBO = 5
    }

    /// <summary>
    /// Upper-case names such as RAMP_GA_SMALL are written unchanged as XML text because no
    /// EnumMember Value is set. ProductionZone at 16 is the only mixed-case member. RAMP_GA_EXTRA
    /// (14) and GATE_EXTRA (15) come after VEHICLE, so values do not group by prefix: RAMP_ members
    /// are 1–7 and 14.
    /// </summary>
    [DataContract(Name = "AirportLocationType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum AirportLocationType
    {
        [EnumMember] NONE = 0,
        [EnumMember] RAMP_GA = 1,
        [EnumMember] RAMP_GA_SMALL = 2,
        [EnumMember] RAMP_GA_MEDIUM = 3,
        [EnumMember] RAMP_GA_LARGE = 4,
        [EnumMember] RAMP_CARGO = 5,
        [EnumMember] RAMP_MIL_CARGO = 6,
        [EnumMember] RAMP_MIL_COMBAT = 7,
        [EnumMember] GATE_SMALL = 8,
        [EnumMember] GATE_MEDIUM = 9,
        [EnumMember] GATE_HEAVY = 10,
        [EnumMember] DOCK_GA = 11,
        [EnumMember] FUEL = 12,
        [EnumMember] VEHICLE = 13,
        [EnumMember] RAMP_GA_EXTRA = 14,
        [EnumMember] GATE_EXTRA = 15,
        [EnumMember] ProductionZone = 16
    }

    /// <summary>
    /// None is 0, so a property of this type left unset in a reply reads as None.
    /// </summary>
    [DataContract(Name = "AssignedWorkStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum AssignedWorkStatus
    {
        [EnumMember] None = 0,
        [EnumMember] Accepted = 1,
        [EnumMember] Declined = 2
    }

    /// <summary>
    /// The only enum here under the BrariTec.Business contract namespace.
    /// </summary>
    [DataContract(Name = "AssistantType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public enum AssistantType
    {
        [EnumMember] RecommendedJobs = 0,
        [EnumMember] BusinessReview = 1
    }

    /// <summary>
    /// Fourteen categories, 0–13. RegularRoute and Undercover also occur in CharterTypeCategory
    /// with other numbers (10 and 12 here, 5 and 6 there), so casting an integer from one type to
    /// the other mixes them up.
    /// </summary>
    [DataContract(Name = "CargoTypeCategory", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum CargoTypeCategory
    {
        [EnumMember] Goods = 0,
        [EnumMember] Medical = 1,
        [EnumMember] TimeConstrained = 2,
        [EnumMember] Dangerous = 3,
        [EnumMember] Quest = 4,
        [EnumMember] Container = 5,
        [EnumMember] Special = 6,
        [EnumMember] Fragile = 7,
        [EnumMember] Secret = 8,
        [EnumMember] Race = 9,
        [EnumMember] RegularRoute = 10,
        [EnumMember] Rescue = 11,
        [EnumMember] Undercover = 12,
        [EnumMember] Glider = 13
    }

    [DataContract(Name = "CharterTypeCategory", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum CharterTypeCategory
    {
        [EnumMember] Standard = 0,
        [EnumMember] Medical = 1,
        [EnumMember] Executive = 2,
        [EnumMember] SightSeeing = 3,
        [EnumMember] FighterTour = 4,
        [EnumMember] RegularRoute = 5,
        [EnumMember] Undercover = 6
    }

    [DataContract(Name = "CheckrideLevel", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum CheckrideLevel
    {
        [EnumMember] Low = 0,
        [EnumMember] Medium = 1,
        [EnumMember] Real = 2
    }

    /// <summary>
    /// The four Electron members are separate values 1–4, so a test for Electron alone matches only
    /// 1.
    /// </summary>
    [DataContract(Name = "ClientType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum ClientType
    {
        [EnumMember] Wpf = 0,
        [EnumMember] Electron = 1,
        [EnumMember] ElectronLinux = 2,
        [EnumMember] ElectronMac = 3,
        [EnumMember] ElectronWeb = 4
    }

    /// <summary>
    /// The numeric suffixes in the names are not the values: values run 0–25 in listing order, so
    /// FINANCE_Loans_110 is 1 and MISSION_Main_300 is 10. JSON matches members by that number and
    /// XML by the full name.
    /// </summary>
    [DataContract(Name = "CompanySkillEnum", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public enum CompanySkillEnum
    {
        [EnumMember] FINANCE_Main_100 = 0,
        [EnumMember] FINANCE_Loans_110 = 1,
        [EnumMember] FINANCE_ParkingFee_111 = 2,
        [EnumMember] FINANCE_WeeklyOwnership_120 = 3,
        [EnumMember] FINANCE_LandingFee_121 = 4,
        [EnumMember] FBO_MAIN_200 = 5,
        [EnumMember] FBO_Ateliers_210 = 6,
        [EnumMember] FBO_Mec_220 = 7,
        [EnumMember] FBO_FuelResell_230 = 8,
        [EnumMember] FBO_WorkshopResell_240 = 9,
        [EnumMember] MISSION_Main_300 = 10,
        /// <summary>
        /// The _DELETED members keep 11–13 so those numbers still have a name; since every value is
        /// explicit, removing them would not renumber MISSION_LastMinute_320 (14) or the members
        /// after it.
        /// </summary>
        [EnumMember] MISSION_LoadSpeedPAX_310_DELETED = 11,
        [EnumMember] MISSION_LoadSpeedFuel_311_DELETED = 12,
        [EnumMember] MISSION_LoadSpeedCargos_312_DELETED = 13,
        [EnumMember] MISSION_LastMinute_320 = 14,
        [EnumMember] MISSION_Medical_330 = 15,
        [EnumMember] MISSION_Dangerous_340 = 16,
        [EnumMember] AI_Main_400 = 17,
        [EnumMember] AI_TrainingEfficient_410 = 18,
        [EnumMember] AI_TrainingSpeed_411 = 19,
        [EnumMember] AI_Condition_420 = 20,
        [EnumMember] AI_LessFuel_421 = 21,
        [EnumMember] AI_TransportSpeed_422 = 22,
        [EnumMember] AI_MoreExp_430 = 23,
        /// <summary>
        /// FBO_EnhancedQueries (24) has no numeric suffix, and MISSION_ReturnJobs_350 (25) follows
        /// the AI group, so prefix groups are contiguous only up to 23.
        /// </summary>
        [EnumMember] FBO_EnhancedQueries = 24,
        [EnumMember] MISSION_ReturnJobs_350 = 25
    }

    /// <summary>
    /// LevelUp, Airport and Mission are 0, 1 and 2; LevelUp is also what an unset field holds.
    /// </summary>
    [DataContract(Name = "CompanySkillPointType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum CompanySkillPointType
    {
        [EnumMember] LevelUp = 0,
        [EnumMember] Airport = 1,
        [EnumMember] Mission = 2
    }

    [DataContract(Name = "CompanyType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum CompanyType
    {
        [EnumMember] Charter = 0,
        [EnumMember] Route = 1,
        [EnumMember] Industry = 2
    }

    /// <summary>
    /// ContractStatus and DemandStatus both put Completed at 1, but their 0 members (InProgress,
    /// Active) and 2 members (Expired, Canceled) differ.
    /// </summary>
    [DataContract(Name = "ContractStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum ContractStatus
    {
        [EnumMember] InProgress = 0,
        [EnumMember] Completed = 1,
        [EnumMember] Expired = 2
    }

    [DataContract(Name = "DemandStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum DemandStatus
    {
        [EnumMember] Active = 0,
        [EnumMember] Completed = 1,
        [EnumMember] Canceled = 2
    }

    /// <summary>
    /// All is 0, so an unset filter reads as All rather than as one of the restricted choices.
    /// </summary>
    [DataContract(Name = "DiscordWebhookFlightFilter", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum DiscordWebhookFlightFilter
    {
        [EnumMember] All = 0,
        [EnumMember] HumanOnly = 1,
        [EnumMember] AIOnly = 2
    }

    [DataContract(Name = "DocumentType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum DocumentType
    {
        [EnumMember] Image = 0,
        [EnumMember] Pdf = 1
    }

    /// <summary>
    /// Only NotBroken is 0, so value != NotBroken covers both BrokenBy cases, 1 and 2.
    /// </summary>
    [DataContract(Name = "EngineStatusEnum", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum EngineStatusEnum
    {
        [EnumMember] NotBroken = 0,
        [EnumMember] BrokenByPilot = 1,
        [EnumMember] BrokenByEngineCondition = 2
    }

    [DataContract(Name = "FBOLogisticQueryType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FBOLogisticQueryType
    {
        [EnumMember] AnyAirport = 0,
        [EnumMember] ToSelectedFBOs = 1
    }

    [DataContract(Name = "FactoryArchiveReason", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FactoryArchiveReason
    {
        [EnumMember] Inactivity = 0,
        [EnumMember] CompanyPaused = 1
    }

    [DataContract(Name = "FactoryCategoryShortId", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FactoryCategoryShortId
    {
        [EnumMember] Wilderness = 0,
        [EnumMember] Mining = 1,
        [EnumMember] Food = 2,
        [EnumMember] ManufacturedGoods = 3,
        [EnumMember] DispatchHub = 4,
        [EnumMember] Bankrupt = 5
    }

    [DataContract(Name = "FactoryState", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FactoryState
    {
        [EnumMember] Active = 0,
        [EnumMember] Archived = 1,
        [EnumMember] Frozen = 2,
        [EnumMember] Moving = 3,
        [EnumMember] UnderConstruction = 4
    }

    /// <summary>
    /// Crash is 0, so an unset reason reads as Crash, not ByUser.
    /// </summary>
    [DataContract(Name = "FlightCancelReason", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FlightCancelReason
    {
        [EnumMember] Crash = 0,
        [EnumMember] ByUser = 1,
        [EnumMember] Cheat = 2,
        [EnumMember] TooFarFromAnyAirport = 3
    }

    /// <summary>
    /// Each name is the XML form of its value; renaming REL_PC_WORLD_OPENERATION would change the
    /// XML for 6 while JSON still carries 6.
    /// </summary>
    [DataContract(Name = "FlightCategory", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FlightCategory
    {
        [EnumMember] Standard = 0,
        [EnumMember] Checkride = 1,
        [EnumMember] TestAircraft = 2,
        [EnumMember] Freelance = 3,
        [EnumMember] TrainingExercise = 4,
        [EnumMember] CarbonOffsetConstruction = 5,
        [EnumMember] REL_PC_WORLD_OPENERATION = 6
    }

    [DataContract(Name = "FlightCrewRole", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FlightCrewRole
    {
        [EnumMember] Pilot = 0,
        [EnumMember] Copilot = 1,
        [EnumMember] FlightAttendant = 2,
        [EnumMember] Passenger = 3,
        [EnumMember] Instructor = 4,
        [EnumMember] Mecano = 5
    }

    /// <summary>
    /// Each StateN holds the value N and None is 0, so a number from 0 to 10 maps directly; for
    /// example 7 is State7.
    /// </summary>
    [DataContract(Name = "FlightRegisterState", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FlightRegisterState
    {
        [EnumMember] None = 0,
        [EnumMember] State1 = 1,
        [EnumMember] State2 = 2,
        [EnumMember] State3 = 3,
        [EnumMember] State4 = 4,
        [EnumMember] State5 = 5,
        [EnumMember] State6 = 6,
        [EnumMember] State7 = 7,
        [EnumMember] State8 = 8,
        [EnumMember] State9 = 9,
        [EnumMember] State10 = 10
    }

    /// <summary>
    /// Unknown is 0, so an unset or missing simulator reads as Unknown; the named simulators are 1
    /// to 4.
    /// </summary>
    [DataContract(Name = "FlightSimulator", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FlightSimulator
    {
        [EnumMember] Unknown = 0,
        [EnumMember] MSFS2020 = 1,
        [EnumMember] MSFS2024 = 2,
        [EnumMember] P3D = 3,
        [EnumMember] XPlane = 4
    }

    /// <summary>
    /// This enum has four states with Pending at 0, while FreelanceRouteState starts at InProgress
    /// 0, so InProgress is 1 here and 0 there.
    /// </summary>
    [DataContract(Name = "FreelanceRouteFlightState", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FreelanceRouteFlightState
    {
        [EnumMember] Pending = 0,
        [EnumMember] InProgress = 1,
        [EnumMember] Completed = 2,
        [EnumMember] Skipped = 3
    }

    [DataContract(Name = "FreelanceRouteState", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum FreelanceRouteState
    {
        [EnumMember] InProgress = 0,
        [EnumMember] Completed = 1,
        [EnumMember] Abandoned = 2
    }

    /// <summary>
    /// None at 0 is what an unset value holds; H, Square, Circle and Medical are 1–4.
    /// </summary>
    [DataContract(Name = "HelipadType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum HelipadType
    {
        [EnumMember] None = 0,
        [EnumMember] H = 1,
        [EnumMember] Square = 2,
        [EnumMember] Circle = 3,
        [EnumMember] Medical = 4
    }

    /// <summary>
    /// Values 0–9 run in listing order up to EngineOff, then TakeOff 10 and Landing 11 are
    /// appended, so a range such as value &lt;= EngineOff leaves out TakeOff and Landing.
    /// </summary>
    [DataContract(Name = "InFlightStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public enum InFlightStatus
    {
        [EnumMember] AircraftPreparation = 0,
        [EnumMember] EngineOn = 1,
        [EnumMember] DepartureTaxi = 2,
        [EnumMember] InitialClimb = 3,
        [EnumMember] Climb = 4,
        [EnumMember] LevelFlight = 5,
        [EnumMember] Descent = 6,
        [EnumMember] Approach = 7,
        [EnumMember] ArrivalTaxi = 8,
        [EnumMember] EngineOff = 9,
        [EnumMember] TakeOff = 10,
        [EnumMember] Landing = 11
    }

    [DataContract(Name = "IncidentMissionType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum IncidentMissionType
    {
        [EnumMember] Rescue = 0,
        [EnumMember] Undercover = 1,
        [EnumMember] TelrebexOffshore = 2
    }

    [DataContract(Name = "IncidentType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum IncidentType
    {
        [EnumMember] Road = 0,
        [EnumMember] Sea = 1,
        [EnumMember] Land = 2
    }

    /// <summary>
    /// None 0 to High 3 rise with the number, so a check such as level &gt;= Medium matches Medium
    /// and High.
    /// </summary>
    [DataContract(Name = "LightLevel", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum LightLevel
    {
        [EnumMember] None = 0,
        [EnumMember] Low = 1,
        [EnumMember] Medium = 2,
        [EnumMember] High = 3
    }

    /// <summary>
    /// None is 0 and values 1–17 run without gaps, so every number from 0 to 17 has a name.
    /// </summary>
    [DataContract(Name = "LogAction", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum LogAction
    {
        [EnumMember] None = 0,
        [EnumMember] Mission = 1,
        [EnumMember] Flight = 2,
        [EnumMember] Aircraft = 3,
        [EnumMember] Airport = 4,
        [EnumMember] Mail = 5,
        [EnumMember] Partner = 6,
        [EnumMember] VAMembers = 7,
        [EnumMember] VAInvitations = 8,
        [EnumMember] MyAircrafts = 9,
        [EnumMember] RateTour = 10,
        [EnumMember] ResumeFlight = 11,
        [EnumMember] WorkOrders = 12,
        [EnumMember] AircraftPrepare = 13,
        [EnumMember] OpenEmployee = 14,
        [EnumMember] OpenMarket = 15,
        [EnumMember] OpenQuest = 16,
        [EnumMember] OpenSkillTree = 17
    }

    /// <summary>
    /// Values skip 9: FBO is 8 and Mail is 10, so no member has the number 9, and Industry at 20 is
    /// the highest.
    /// </summary>
    [DataContract(Name = "LogCategory", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum LogCategory
    {
        [EnumMember] Info = 0,
        [EnumMember] Error = 1,
        [EnumMember] Loan = 2,
        [EnumMember] Fuel = 3,
        [EnumMember] Maintenance = 4,
        [EnumMember] Wages = 5,
        [EnumMember] Job = 6,
        [EnumMember] Aircraft = 7,
        [EnumMember] FBO = 8,
        [EnumMember] Mail = 10,
        [EnumMember] Social = 11,
        [EnumMember] World = 12,
        [EnumMember] ImportantInfo = 13,
        [EnumMember] MainQuest = 14,
        [EnumMember] SecondaryQuest = 15,
        [EnumMember] SkillPoint = 16,
        [EnumMember] CRON = 17,
        [EnumMember] TCP = 18,
        [EnumMember] VA = 19,
        [EnumMember] Industry = 20
    }

    /// <summary>
    /// NotConstructed is 0 and so the default. Damaged, Starved and Stalled come after Destroyed at
    /// 6–8, so a check like value &lt; Closed covers 0–3 only and leaves them out.
    /// </summary>
    [DataContract(Name = "MachineStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MachineStatus
    {
        [EnumMember] NotConstructed = 0,
        [EnumMember] InConstruction = 1,
        [EnumMember] Idle = 2,
        [EnumMember] Prod = 3,
        [EnumMember] Closed = 4,
        [EnumMember] Destroyed = 5,
        [EnumMember] Damaged = 6,
        [EnumMember] Starved = 7,
        [EnumMember] Stalled = 8
    }
}
