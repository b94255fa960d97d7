/*
 * Declares the enumerations that a remote service's data contracts use for game objects, states
 * and settings, so that DataContractSerializer can read and write them as XML. Each enum carries a
 * contract Name and one of three schema namespaces (Database, SharedBusiness or Business), and the
 * serializer matches enum values on the wire by member name, not by number. Renaming a member, or
 * changing a Name or Namespace, therefore breaks exchange with the service, while the numbers
 * matter only where code casts to or from int. Several enums reuse member names such as Pending,
 * Accepted, Freelance or Cargo with different numbers, so a value must never be cast from one enum
 * to another.
 */
using System;
using System.Runtime.Serialization;

namespace BrariTec.Api
{
    // Type MachineTypeShortId
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "MachineTypeShortId", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MachineTypeShortId
    {
        /// <summary>
        /// A field of this type that is never set holds 0, so it reads and serializes as
        /// HuntingCamp, not as an absent value; members run without gaps from 0 to 28, so any int
        /// in that range casts to a named member.
        /// </summary>
        [EnumMember()] HuntingCamp = 0,
        [EnumMember()] MeatSmoker = 1,
        [EnumMember()] Tannery = 2,
        [EnumMember()] FishingCamp = 3,
        [EnumMember()] FishSmoker = 4,
        [EnumMember()] FishOilExtractor = 5,
        [EnumMember()] MiningFacility = 6,
        [EnumMember()] OreRefinery = 7,
        [EnumMember()] LargeHuntingCamp = 8,
        [EnumMember()] FoodMixer = 9,
        [EnumMember()] CanningPlatform = 10,
        [EnumMember()] ElectronicsFacility = 11,
        [EnumMember()] MetalCuttingMachinery = 12,
        [EnumMember()] LoggingCamp = 13,
        [EnumMember()] Sawmill = 14,
        [EnumMember()] OpticalsFacility = 15,
        [EnumMember()] BatteriesFacility = 16,
        [EnumMember()] TravelTokensFacility = 17,
        [EnumMember()] BlastFurnace = 18,
        [EnumMember()] FactoryExtensionFacility = 19,
        [EnumMember()] AirportOwnershipKitFacility = 20,
        [EnumMember()] OilWell = 21,
        [EnumMember()] OilRefinery = 22,
        [EnumMember()] SmallMiningFacility = 23,
        [EnumMember()] SmallOreRefinery = 24,
        [EnumMember()] SmallOilWell = 25,
        [EnumMember()] SmallOilRefinery = 26,
        [EnumMember()] TrainingCenter = 27,
        /// <summary>
        /// GearFacility at 28 is the highest value; an int cast above it yields an unnamed value,
        /// which DataContractSerializer rejects because this enum has no Flags attribute.
        /// </summary>
        [EnumMember()] GearFacility = 28,
    }

    // Type MailType
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "MailType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MailType
    {
        /// <summary>
        /// Text is 0 and so is the value every unset MailType field holds.
        /// </summary>
        [EnumMember()] Text = 0,
        [EnumMember()] Hire = 1,
        [EnumMember()] FreelanceProposition = 2,
        [EnumMember()] AircraftSell = 3,
        [EnumMember()] AircraftRent = 4,
        [EnumMember()] Money = 5,
        [EnumMember()] Gift = 6,
        [EnumMember()] FlightPlanOFP = 7,
    }

    // Type ManagementMode
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "ManagementMode", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum ManagementMode
    {
        [EnumMember()] Freelance = 0,
        [EnumMember()] Advanced = 1,
    }
    
    // Type MapSurfaceType
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "MapSurfaceType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MapSurfaceType
    {
        /// <summary>
        /// The values are 1, 2 and 4 with None declared last at 0; declaration order does not
        /// change the numbers, so default(MapSurfaceType) is None. Without a Flags attribute these
        /// cannot be combined: Land | Water gives 3, which names no member and cannot be
        /// serialized.
        /// </summary>
        [EnumMember()] Land = 1,
        [EnumMember()] Water = 2,
        [EnumMember()] Forest = 4,
        [EnumMember()] None = 0,
    }

    // Type MerchandiseTypeShortId
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "MerchandiseTypeShortId", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MerchandiseTypeShortId
    {
        /// <summary>
        /// Members run from 0 to 65 with no gaps, so an unset field reads as ConstructionKit.
        /// People such as Foreman, Worker and Hunter are interleaved with goods, so no numeric
        /// range separates people from goods.
        /// </summary>
        [EnumMember()] ConstructionKit = 0,
        [EnumMember()] Lumber = 1,
        [EnumMember()] SteelBar = 2,
        [EnumMember()] ElectronicComponent = 3,
        [EnumMember()] RawMeat = 4,
        [EnumMember()] Foreman = 5,
        [EnumMember()] Fur = 6,
        [EnumMember()] FoodRations = 7,
        [EnumMember()] HuntingGear = 8,
        [EnumMember()] SulfuricAcid = 9,
        [EnumMember()] Battery = 10,
        [EnumMember()] Opticals = 11,
        [EnumMember()] LuxuryProducts = 12,
        [EnumMember()] SmokedMeat = 13,
        [EnumMember()] Pelt = 14,
        [EnumMember()] Leather = 15,
        [EnumMember()] Worker = 16,
        [EnumMember()] Hunter = 17,
        [EnumMember()] Builder = 18,
        [EnumMember()] FishingGear = 19,
        [EnumMember()] Fish = 20,
        [EnumMember()] Fisherman = 21,
        [EnumMember()] SmokedFish = 22,
        [EnumMember()] FishOil = 23,
        [EnumMember()] MiningGear = 24,
        [EnumMember()] LithiumOre = 25,
        [EnumMember()] Miner = 26,
        [EnumMember()] CopperOre = 27,
        [EnumMember()] LithiumBar = 28,
        [EnumMember()] CopperPlate = 29,
        [EnumMember()] OreDetector = 30,
        [EnumMember()] Vegetables = 31,
        [EnumMember()] Bauxite = 32,
        [EnumMember()] AluminiumPlate = 33,
        [EnumMember()] MixedFood = 34,
        [EnumMember()] Plastic = 35,
        [EnumMember()] AluminiumPart = 36,
        [EnumMember()] CopperPart = 37,
        [EnumMember()] LithiumPart = 38,
        [EnumMember()] Log = 39,
        [EnumMember()] Glass = 40,
        [EnumMember()] GraphiteOre = 41,
        [EnumMember()] GraphiteBlock = 42,
        [EnumMember()] TravelToken = 43,
        [EnumMember()] Lumberjack = 44,
        [EnumMember()] LoggingGear = 45,
        [EnumMember()] GraphitePart = 46,
        [EnumMember()] IronOre = 47,
        [EnumMember()] Coal = 48,
        [EnumMember()] Limestone = 49,
        [EnumMember()] FactoryExtensionKit = 50,
        [EnumMember()] IronBar = 51,
        [EnumMember()] AirportOwnershipKit = 52,
        [EnumMember()] OilWellGear = 53,
        [EnumMember()] CrudeOilTank = 54,
        [EnumMember()] Fuel100LLTank = 55,
        [EnumMember()] FuelJETTank = 56,
        [EnumMember()] Asphalt = 57,
        [EnumMember()] Trainer = 58,
        [EnumMember()] TrainingGear = 59,
        [EnumMember()] Cars = 60,
        [EnumMember()] Concrete = 61,
        [EnumMember()] Hydrogen = 62,
        [EnumMember()] Pallets = 63,
        [EnumMember()] RealEstate = 64,
        /// <summary>
        /// Servers at 65 is the last of 66 members; new members must take new names, since the wire
        /// carries the name.
        /// </summary>
        [EnumMember()] Servers = 65,
    }

    // Type MerchandiseTypeTransportationMode
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "MerchandiseTypeTransportationMode", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MerchandiseTypeTransportationMode
    {
        /// <summary>
        /// Cargo here is 0, while MissionCategory.Cargo is 8, so the two cannot be converted by
        /// casting.
        /// </summary>
        [EnumMember()] Cargo = 0,
        [EnumMember()] Charter = 1,
    }

    // Type MissionCategory
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "MissionCategory", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MissionCategory
    {
        /// <summary>
        /// Grind is 0 and the default; Freelance is 4 here but 0 in ManagementMode, and Cargo is 8
        /// here but 0 in MerchandiseTypeTransportationMode.
        /// </summary>
        [EnumMember()] Grind = 0,
        [EnumMember()] MainQuest = 1,
        [EnumMember()] SecondaryQuest = 2,
        [EnumMember()] Event = 3,
        [EnumMember()] Freelance = 4,
        [EnumMember()] WorkGroupRelief = 5,
        [EnumMember()] Regular = 6,
        [EnumMember()] Pax = 7,
        [EnumMember()] Cargo = 8,
        [EnumMember()] Ferry = 9,
    }

    // Type MissionDirection
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "MissionDirection", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MissionDirection
    {
        /// <summary>
        /// Both is its own member, not a combination: From | To is 0 | 1 = 1, which is To, so Both
        /// needs the separate value 2.
        /// </summary>
        [EnumMember()] From = 0,
        [EnumMember()] To = 1,
        [EnumMember()] Both = 2,
    }

    // Type MissionState
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "MissionState", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum MissionState
    {
        /// <summary>
        /// Declined is 0, so an unset MissionState reads as Declined rather than Open.
        /// </summary>
        [EnumMember()] Declined = 0,
        [EnumMember()] Accepted = 1,
        [EnumMember()] Open = 2,
    }

    // Type OutputMode
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "OutputMode", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum OutputMode
    {
        /// <summary>
        /// Storage is 0 and therefore the default output mode for any unset field.
        /// </summary>
        [EnumMember()] Storage = 0,
        [EnumMember()] Transport = 1,
        [EnumMember()] TradingHall = 2,
        [EnumMember()] InternalTransport = 3,
        [EnumMember()] FBORefueling = 4,
        [EnumMember()] LocalDealer = 5,
    }

    // Type PAXSeatConf
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "PAXSeatConf", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public enum PAXSeatConf
    {
        /// <summary>
        /// This enum sits in the SharedBusiness schema namespace, unlike most enums here, and its
        /// contract Namespace must keep matching that.
        /// </summary>
        [EnumMember()] Eco = 0,
        [EnumMember()] Business = 1,
        [EnumMember()] First = 2,
        [EnumMember()] PilotSeat = 3,
        [EnumMember()] CoPilotSeat = 4,
    }

    // Type PeopleCategory
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "PeopleCategory", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum PeopleCategory
    {
        /// <summary>
        /// All is 0, so an unset PeopleCategory field reads as All, not as a single category.
        /// </summary>
        [EnumMember()] All = 0,
        [EnumMember()] Pilot = 1,
        [EnumMember()] CabinCrew = 2,
        [EnumMember()] Mechanic = 3,
        [EnumMember()] Passenger = 4,
        [EnumMember()] Management = 5,
    }

    // Type PeopleStatus
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "PeopleStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum PeopleStatus
    {
        /// <summary>
        /// Values run 0 to 12 without gaps; Idle is 0 and the default.
        /// </summary>
        [EnumMember()] Idle = 0,
        [EnumMember()] Resting = 1,
        [EnumMember()] Training = 2,
        [EnumMember()] Transporting = 3,
        [EnumMember()] PreparingFlight = 4,
        [EnumMember()] Flying = 5,
        [EnumMember()] Working = 6,
        [EnumMember()] Ready = 7,
        [EnumMember()] Relocating = 8,
        [EnumMember()] DebriefingFlight = 9,
        [EnumMember()] MovingAsPax = 10,
        [EnumMember()] Warp = 11,
        [EnumMember()] Sleeping = 12,
    }

    // Type PlayStyle
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "PlayStyle", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum PlayStyle
    {
        /// <summary>
        /// AllTypes is 0, so an unset PlayStyle means AllTypes.
        /// </summary>
        [EnumMember()] AllTypes = 0,
        [EnumMember()] BushPilot = 1,
        [EnumMember()] MediumAircraft = 2,
        [EnumMember()] BigAircraft = 3,
    }

    // Type PlayerStatsTrend
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "PlayerStatsTrend", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum PlayerStatsTrend
    {
        /// <summary>
        /// New is 0, so a trend that was never assigned reads as New.
        /// </summary>
        [EnumMember()] New = 0,
        [EnumMember()] Up = 1,
        [EnumMember()] Down = 2,
        [EnumMember()] Same = 3,
    }

    // Type QuizPurpose
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "QuizPurpose", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum QuizPurpose
    {
        [EnumMember()] Reward = 0,
        [EnumMember()] SkillReset = 1,
        [EnumMember()] Event = 2,
    }

    // Type RegularRouteFlightStatus
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "RegularRouteFlightStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum RegularRouteFlightStatus
    {
        /// <summary>
        /// Completed is 2 here but 3 in RegularRouteLogStatus, and Pending is 0 here but 1 there,
        /// so statuses of the two kinds must be mapped by name.
        /// </summary>
        [EnumMember()] Pending = 0,
        [EnumMember()] InProgress = 1,
        [EnumMember()] Completed = 2,
        [EnumMember()] Error = 3,
        [EnumMember()] Canceled = 4,
        [EnumMember()] NextWeek = 5,
    }

    // Type RegularRouteLogStatus
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "RegularRouteLogStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum RegularRouteLogStatus
    {
        /// <summary>
        /// TicketsSelling takes 0, which shifts Pending, InProgress, Completed and Error one higher
        /// than the same names in RegularRouteFlightStatus.
        /// </summary>
        [EnumMember()] TicketsSelling = 0,
        [EnumMember()] Pending = 1,
        [EnumMember()] InProgress = 2,
        [EnumMember()] Completed = 3,
        [EnumMember()] Error = 4,
    }

    // Type SimConnectorEnum
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "SimConnectorEnum", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public enum SimConnectorEnum
    {
        /// <summary>
        /// Uses the Business schema namespace. P3Dx32 is 0 and P3Dx64 is 3, so the two P3D members
        /// are not adjacent and no numeric range covers both.
        /// </summary>
        [EnumMember()] P3Dx32 = 0,
        [EnumMember()] XPlane = 1,
        [EnumMember()] FS2020 = 2,
        [EnumMember()] P3Dx64 = 3,
        [EnumMember()] FSX = 4,
    }

    // Type SimFailure
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "SimFailure", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public enum SimFailure
    {
        /// <summary>
        /// Values 0 to 7 without a Flags attribute, so one SimFailure value holds a single failure;
        /// several failures need a collection.
        /// </summary>
        [EnumMember()] Flaps = 0,
        [EnumMember()] MinMixtureEngine1 = 1,
        [EnumMember()] PartialPanelAirspeed = 2,
        [EnumMember()] PartialPanelAltimeter = 3,
        [EnumMember()] PartialPanelAttitude = 4,
        [EnumMember()] PartialPanelCompass = 5,
        [EnumMember()] PartialPanelHeading = 6,
        [EnumMember()] PartialPanelVerticalVelocity = 7,
    }

    // Type SocialStatus
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "SocialStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum SocialStatus
    {
        [EnumMember()] Pending = 0,
        [EnumMember()] Accepted = 1,
        [EnumMember()] Declined = 2,
    }

    // Type SurfaceType
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "SurfaceType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum SurfaceType
    {
        /// <summary>
        /// Members are upper-case and go over the wire exactly as written; values run 0 to 24, skip
        /// 25, continue 26 to 32 and jump to 254 and 255.
        /// </summary>
        [EnumMember()] CONCRETE = 0,
        [EnumMember()] GRASS = 1,
        [EnumMember()] WATER_FSX = 2,
        [EnumMember()] GRASS_BUMPY = 3,
        [EnumMember()] ASPHALT = 4,
        [EnumMember()] SHORT_GRASS = 5,
        [EnumMember()] LONG_GRASS = 6,
        [EnumMember()] HARD_TURF = 7,
        [EnumMember()] SNOW = 8,
        [EnumMember()] ICE = 9,
        [EnumMember()] URBAN = 10,
        [EnumMember()] FOREST = 11,
        [EnumMember()] DIRT = 12,
        [EnumMember()] CORAL = 13,
        [EnumMember()] GRAVEL = 14,
        [EnumMember()] OIL_TREATED = 15,
        [EnumMember()] STEEL_MATS = 16,
        [EnumMember()] BITUMINUS = 17,
        [EnumMember()] BRICK = 18,
        [EnumMember()] MACADAM = 19,
        [EnumMember()] PLANKS = 20,
        [EnumMember()] SAND = 21,
        [EnumMember()] SHALE = 22,
        [EnumMember()] TARMAC = 23,
        [EnumMember()] WRIGHT_FLYER_TRACK = 24,
        /// <summary>
        /// No member has 25, so an int 25 cast to SurfaceType is unnamed and cannot be serialized.
        /// WATER_FSX at 2 and WATER at 27 are distinct members.
        /// </summary>
        [EnumMember()] OCEAN = 26,
        [EnumMember()] WATER = 27,
        [EnumMember()] POND = 28,
        [EnumMember()] LAKE = 29,
        [EnumMember()] RIVER = 30,
        [EnumMember()] WASTE_WATER = 31,
        [EnumMember()] PAINT = 32,
        /// <summary>
        /// UNKNOWN and UNDEFINED are separate members, so a check for one does not match the other.
        /// </summary>
        [EnumMember()] UNKNOWN = 254,
        [EnumMember()] UNDEFINED = 255,
    }

    // Type TimeOfDay
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "TimeOfDay", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public enum TimeOfDay
    {
        /// <summary>
        /// Day is 0 and the default.
        /// </summary>
        [EnumMember()] Day = 0,
        [EnumMember()] DuskOrDawn = 1,
        [EnumMember()] Night = 2,
    }

    // Type TourJobType
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "TourJobType", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum TourJobType
    {
        [EnumMember()] SightSeeing = 0,
        [EnumMember()] Rescue = 1,
        [EnumMember()] Transport = 2,
    }

    // Type TourState
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "TourState", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum TourState
    {
        [EnumMember()] Draft = 0,
        [EnumMember()] Published = 1,
        [EnumMember()] Unpublished = 2,
    }

    // Type VAMemberPermission
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "VAMemberPermission", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum VAMemberPermission
    {
        /// <summary>
        /// Values rise in steps of 100, with Founder lowest at 0, so numeric comparison orders the
        /// members as listed. Values between steps, such as 150, name no member and cannot be
        /// serialized.
        /// </summary>
        [EnumMember()] Founder = 0,
        [EnumMember()] Manager = 100,
        [EnumMember()] Dispatcher = 200,
        [EnumMember()] Pilot = 300,
        [EnumMember()] NotAcceptedInvitation = 400,
        [EnumMember()] NotAcceptedMembershipProposal = 500,
    }

    // Type WSRegisterFlightResultRedirectionActionEnum
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "WSRegisterFlightResultRedirectionActionEnum", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public enum WSRegisterFlightResultRedirectionActionEnum
    {
        /// <summary>
        /// Uses the Business schema namespace; FreelanceRoute is 0 and the default.
        /// </summary>
        [EnumMember()] FreelanceRoute = 0,
        [EnumMember()] RegularRoute = 1,
        [EnumMember()] XMas = 2,
    }

    // Type WorkOrderActionStatus
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "WorkOrderActionStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum WorkOrderActionStatus
    {
        /// <summary>
        /// Idle and InProgress share 0 and 1 with WorkOrderStatus, but Failed is 3 here and 5
        /// there, so action and order statuses must be mapped by name.
        /// </summary>
        [EnumMember()] Idle = 0,
        [EnumMember()] InProgress = 1,
        [EnumMember()] Finished = 2,
        [EnumMember()] Failed = 3,
        [EnumMember()] StandbyUntilNextSchedule = 4,
    }

    // Type WorkOrderActionStep
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "WorkOrderActionStep", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum WorkOrderActionStep
    {
        /// <summary>
        /// Start is 0 and the default; numbers follow declaration order, so WaitingForFlightToStart
        /// at 3 is numerically after FlightInProgress.
        /// </summary>
        [EnumMember()] Start = 0,
        [EnumMember()] Loading = 1,
        [EnumMember()] FlightInProgress = 2,
        [EnumMember()] WaitingForFlightToStart = 3,
    }

    // Type WorkOrderStatus
    /// <summary>(no description provided by wsdl file)</summary>
    [DataContract(Name = "WorkOrderStatus", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public enum WorkOrderStatus
    {
        /// <summary>
        /// Values run 0 to 6 without gaps; Deleted at 3 sits between Done and
        /// WaitingForPreviousToFinish, so numeric ranges do not separate finished orders from
        /// active ones.
        /// </summary>
        [EnumMember()] Idle = 0,
        [EnumMember()] InProgress = 1,
        [EnumMember()] Done = 2,
        [EnumMember()] Deleted = 3,
        [EnumMember()] WaitingForPreviousToFinish = 4,
        [EnumMember()] Failed = 5,
        [EnumMember()] OnPause = 6,
    }
}
