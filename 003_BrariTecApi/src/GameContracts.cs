/*
 * Declares plain data classes made only of public auto-properties, with no constructors, methods
 * or checks, so each value is whatever the code that fills an instance puts in. Many classes point
 * at a related object twice, once as a reference (Airport) and once by its Guid id (AirportId).
 * These are independent properties and nothing here keeps them in step, so setting one leaves the
 * other unchanged. List properties have no initializers and stay null until assigned. Nullable
 * Guid and DateTime properties mark links or times that can be absent, while non-nullable ones
 * always hold some value.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.Api
{
    /// <summary>
    /// A single point tagged with a MapSurfaceType; latitude and longitude are unchecked doubles,
    /// so out-of-range coordinates are stored exactly as given.
    /// </summary>
    public class AirportTerrainMarker
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public MapSurfaceType MapSurfaceType { get; set; }
    }

    /// <summary>
    /// AI and non-AI flight counts are kept as separate ints and no total is stored, so any
    /// combined figure must be summed by the reader.
    /// </summary>
    public class AirportTransitedGoodsEntry
    {
        public int AIFlightsCount { get; set; }
        public DateTime CreationDate { get; set; }
        public int NonAIFlightsCount { get; set; }
        public Guid WorldId { get; set; }
    }

    public class ApiQuotaStatus
    {
    }

    /// <summary>
    /// AssignedFromCompanyId is a required Guid while AssignedToCompanyId is nullable, so work can
    /// exist with no assignee; EndDate and ExpirationDate are non-nullable and hold
    /// default(DateTime) if never set.
    /// </summary>
    public class AssignedWork
    {
        public Guid AssignedFromCompanyId { get; set; }
        /// <summary>
        /// Independent of AssignedToCompanyId below; a null reference here does not mean the id is
        /// null, or the other way round.
        /// </summary>
        public Company AssignedToCompany { get; set; }
        public Guid? AssignedToCompanyId { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public Guid Id { get; set; }
        public AssignedWorkStatus Status { get; set; }
    }

    /// <summary>
    /// Carries the sender as a full Company object rather than an id, so a message without a loaded
    /// Company has no sender link at all.
    /// </summary>
    public class ChatMessage
    {
        public Company Company { get; set; }
        public DateTime Date { get; set; }
        public string Message { get; set; }
    }

    public class ChristmasAirliftDelivery
    {
    }

    public class ChristmasAirliftDeliveryBoost
    {
    }

    public class ChristmasAirliftElves
    {
    }

    public class ChristmasAirliftFlight
    {
    }

    public class ChristmasAirliftTake
    {
    }

    public class ChristmasAirliftWorkshopOffer
    {
    }

    public class CompanionRequirements
    {
    }

    /// <summary>
    /// Pairs a Guid-typed ApiKey, which can never be null, with a string-typed
    /// SayIntentionsPilotKey, which can.
    /// </summary>
    public class CompanyKeys
    {
        public Guid ApiKey { get; set; }
        public string SayIntentionsPilotKey { get; set; }
    }

    public class CompanyNotation
    {
    }

    public class CompanyPartnerTag
    {
    }

    /// <summary>
    /// Quantities are plain ints with no bounds, so nothing here stops DeliveredQuantity from going
    /// past RequiredQuantity or below zero.
    /// </summary>
    public class Demand
    {
        public Airport Airport { get; set; }
        public Guid AirportId { get; set; }
        public Guid CompanyId { get; set; }
        /// <summary>
        /// Null until assigned; ContractsQuantity is a separate int and is not kept equal to this
        /// list's length.
        /// </summary>
        public List<Contract> Contracts { get; set; }
        public int ContractsQuantity { get; set; }
        public int DeliveredQuantity { get; set; }
        public Guid Id { get; set; }
        public MerchandiseType MerchandiseType { get; set; }
        public Guid MerchandiseTypeId { get; set; }
        /// <summary>
        /// A decimal, so multiplying by the int quantities works through implicit int-to-decimal
        /// conversion, but mixing it with double fields needs an explicit cast.
        /// </summary>
        public decimal PricePerUnit { get; set; }
        public int RequiredQuantity { get; set; }
        public DemandStatus Status { get; set; }
    }

    /// <summary>
    /// Links its type both by Type and by DiscordWebhookTypeId, with the usual caveat that the two
    /// are not synchronized.
    /// </summary>
    public class DiscordWebhookSetting
    {
        public string AvatarUrl { get; set; }
        public Guid CompanyId { get; set; }
        /// <summary>
        /// A separate string from DefaultContentTemplate on the type; nothing here falls back to
        /// the default when this is null.
        /// </summary>
        public string ContentTemplate { get; set; }
        public Guid DiscordWebhookTypeId { get; set; }
        public DiscordWebhookFlightFilter FlightFilter { get; set; }
        public bool IsActive { get; set; }
        public DiscordWebhookType Type { get; set; }
        public string Url { get; set; }
        public string Username { get; set; }
    }

    /// <summary>
    /// AvailableVariables and DefaultContentTemplate are free strings with no parsing or structure
    /// imposed here.
    /// </summary>
    public class DiscordWebhookType
    {
        public string AvailableVariables { get; set; }
        public string DefaultContentTemplate { get; set; }
        public Guid Id { get; set; }
    }

    public class Document
    {
        public Guid AircraftTypeId { get; set; }
        /// <summary>
        /// The array is held by reference, so changing its bytes after assignment changes this
        /// document's content too.
        /// </summary>
        public byte[] Data { get; set; }
        public DocumentType DocumentType { get; set; }
        public string Name { get; set; }
        public string SourceDescription { get; set; }
        public string SourceUrl { get; set; }
    }

    /// <summary>
    /// Condition is a double while MaxCondition is an int, and nothing clamps Condition to
    /// MaxCondition or to zero.
    /// </summary>
    public class Engine
    {
        public double Condition { get; set; }
        public double EngineHours { get; set; }
        public Guid Id { get; set; }
        public int MaxCondition { get; set; }
        public int Number { get; set; }
    }

    public class ExtraPackage
    {
        public string DeploymentDir { get; set; }
        public string DownloadUrl { get; set; }
        public string Name { get; set; }
        public string Tag { get; set; }
        /// <summary>
        /// An int, so comparing two packages' versions is integer comparison, not string ordering.
        /// </summary>
        public int Version { get; set; }
    }

    /// <summary>
    /// Three independent flags; nothing here makes AccessWorkshopLevel2 imply AccessWorkshopLevel1.
    /// </summary>
    public class FBOAccess
    {
        public bool AccessAircraftTieDowns { get; set; }
        public bool AccessWorkshopLevel1 { get; set; }
        public bool AccessWorkshopLevel2 { get; set; }
    }

    public class FBOWorkshopDetails
    {
    }

    /// <summary>
    /// Layout sizes (Height, Width, InputSectionWidth, OutputSectionWidth) are unchecked ints, so
    /// section widths are not verified to fit inside Width.
    /// </summary>
    public class Factory
    {
        public Airport Airport { get; set; }
        public Guid AirportId { get; set; }
        public Company Company { get; set; }
        public Guid CompanyId { get; set; }
        /// <summary>
        /// Connectors, Containers and Machines are each null until assigned, so code that walks a
        /// factory must test for null before iterating.
        /// </summary>
        public List<Connector> Connectors { get; set; }
        public List<Container> Containers { get; set; }
        public FactoryCategory FactoryCategory { get; set; }
        /// <summary>
        /// Nullable, unlike AirportId and CompanyId, so a factory can exist with no category and no
        /// main output type.
        /// </summary>
        public Guid? FactoryCategoryId { get; set; }
        public int Height { get; set; }
        public Guid Id { get; set; }
        public int InputSectionWidth { get; set; }
        public DateTime LastActivityDate { get; set; }
        public List<Machine> Machines { get; set; }
        public MerchandiseType MainOutputMerchandiseType { get; set; }
        public Guid? MainOutputMerchandiseTypeId { get; set; }
        public string Name { get; set; }
        public int OutputSectionWidth { get; set; }
        public FactoryState State { get; set; }
        public int Tier { get; set; }
        public int Width { get; set; }
    }

    public class FactoryCategory
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public FactoryCategoryShortId ShortId { get; set; }
    }

    /// <summary>
    /// Both prices are decimals per gallon, one for each fuel kind, with no shared base or ratio
    /// between them.
    /// </summary>
    public class FuelPrice
    {
        public decimal Fuel100LLPricePerGal { get; set; }
        public decimal FuelJETPricePerGal { get; set; }
    }

    /// <summary>
    /// IncidentRadius and SearchRadius are separate doubles; nothing ties one to the other or
    /// orders them.
    /// </summary>
    public class Incident
    {
        public DateTime CreationDate { get; set; }
        public string Description { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// Comparing with IncidentLocation.RadiusNM works by implicit int-to-double conversion, but
        /// going the other way needs an explicit cast that truncates, e.g. 2.7 becomes 2.
        /// </summary>
        public double IncidentRadius { get; set; }
        public IncidentType IncidentType { get; set; }
        public bool IsExactLocationKnown { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public IncidentMissionType MissionType { get; set; }
        public bool NeedToLand { get; set; }
        public int Order { get; set; }
        public int PAXCount { get; set; }
        public double SearchRadius { get; set; }
        public bool Validated { get; set; }
    }

    public class IncidentLocation
    {
        public string Description { get; set; }
        public IncidentType IncidentType { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int RadiusNM { get; set; }
    }

    /// <summary>
    /// Principal and WeeklyPayment are decimals; nothing here keeps WeeklyPaymentNumber within
    /// DurationInWeeks.
    /// </summary>
    public class Loan
    {
        public int DurationInWeeks { get; set; }
        public Guid Id { get; set; }
        public decimal Principal { get; set; }
        public decimal WeeklyPayment { get; set; }
        public int WeeklyPaymentNumber { get; set; }
    }

    /// <summary>
    /// Every link is a nullable id with no navigation object, so one entry can point at none or
    /// several of aircraft, airport, mail, mission and tour at once.
    /// </summary>
    public class Log
    {
        public LogAction Action { get; set; }
        public Guid? AircraftId { get; set; }
        public Guid? AirportId { get; set; }
        public LogCategory Category { get; set; }
        public string Description { get; set; }
        public Guid Id { get; set; }
        public bool IsRead { get; set; }
        public Guid? MailId { get; set; }
        public Guid? MissionId { get; set; }
        public Guid? TourId { get; set; }
        /// <summary>
        /// The DateTime's Kind is whatever the setter supplies; nothing here converts it to UTC.
        /// </summary>
        public DateTime ZuluEventTime { get; set; }
    }

    /// <summary>
    /// Holds both grid coordinates (PosX, PosY) and geographic ones (Latitude, Longitude); neither
    /// set is derived from the other.
    /// </summary>
    public class Machine
    {
        /// <summary>
        /// Construction and production windows are nullable, so a machine can have a start with no
        /// end, or no window at all.
        /// </summary>
        public DateTime? ConstructionEndTime { get; set; }
        public DateTime? ConstructionStartTime { get; set; }
        public double CurrentProductionTimeInHours { get; set; }
        public bool DisplaySceneryInSim { get; set; }
        public double Efficiency { get; set; }
        public Guid FactoryId { get; set; }
        public double GlobalEfficiency { get; set; }
        public double Heading { get; set; }
        public Guid Id { get; set; }
        public string IdleReason { get; set; }
        public List<Container> InputContainers { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public MachineType MachineType { get; set; }
        public List<Container> OutputContainers { get; set; }
        public int PosX { get; set; }
        public int PosY { get; set; }
        public int ProductionCyclesCount { get; set; }
        public DateTime? ProductionEndTime { get; set; }
        public DateTime? ProductionStartTime { get; set; }
        public Recipe Recipe { get; set; }
        /// <summary>
        /// Non-nullable, so a machine always carries some recipe id even when Recipe itself is
        /// null.
        /// </summary>
        public Guid RecipeId { get; set; }
        public MachineStatus Status { get; set; }
        /// <summary>
        /// InputContainers, OutputContainers and WorkGroups are null until assigned, like the other
        /// lists here.
        /// </summary>
        public List<WorkGroup> WorkGroups { get; set; }
    }

    /// <summary>
    /// Width and Height are ints like those on Factory; nothing here checks that a machine of this
    /// size fits a factory.
    /// </summary>
    public class MachineType
    {
        public MapSurfaceType AuthorizedMapSurfaceType { get; set; }
        public int ConstructionCostIndustryPoints { get; set; }
        public List<MerchandiseIO> ConstructionMerchandises { get; set; }
        public List<MachineTypeFactoryCategoryMapping> FactoryCategoriesMappings { get; set; }
        public int Height { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// A plain flag; Recipes and other members stay populated whether or not it is set.
        /// </summary>
        public bool IsDisabled { get; set; }
        public string Model3DName { get; set; }
        public string Name { get; set; }
        public List<Recipe> Recipes { get; set; }
        public MachineTypeShortId ShortId { get; set; }
        public int Width { get; set; }
        public List<WorkGroupDefinition> WorkGroupDefinitions { get; set; }
    }

    /// <summary>
    /// ReadDate is nullable while CreationDate is not, so a mail always has a creation time but may
    /// have no read time.
    /// </summary>
    public class Mail
    {
        public string Body { get; set; }
        /// <summary>
        /// A separate string from Body; nothing here parses it.
        /// </summary>
        public string Data { get; set; }
        public Company FromCompany { get; set; }
        public DateTime CreationDate { get; set; }
        public Guid FromCompanyId { get; set; }
        public Guid Id { get; set; }
        public DateTime? ReadDate { get; set; }
        public string Subject { get; set; }
        public Company ToCompany { get; set; }
        public Guid ToCompanyId { get; set; }
        public MailType Type { get; set; }
    }

    public class MaintenanceCostsData
    {
        public decimal AnnualCheckupBaseCost { get; set; }
        public decimal Average100hoursCost { get; set; }
        public decimal EnginePrice { get; set; }
    }

    /// <summary>
    /// CurrentAircraftId is nullable but CurrentAirportId is not, so every record carries an
    /// airport id value even when an aircraft id is also set.
    /// </summary>
    public class Merchandise
    {
        public bool AllowSell { get; set; }
        public Company Company { get; set; }
        public Guid CompanyId { get; set; }
        public Aircraft CurrentAircraft { get; set; }
        public Guid? CurrentAircraftId { get; set; }
        public Airport CurrentAirport { get; set; }
        public Guid CurrentAirportId { get; set; }
        public Guid Id { get; set; }
        public MerchandiseType MerchandiseType { get; set; }
        public Guid MerchandiseTypeId { get; set; }
        public decimal PricePerUnit { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// A nested object whose quantities are unchecked ints; nothing here caps Quantity at
        /// Supply.MaxQuantity.
        /// </summary>
        public MerchandiseSupply Supply { get; set; }
        public Guid WorldId { get; set; }
    }

    public class MissionType
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
    }

    public class News
    {
    }

    public class POI
    {
        public Guid Id { get; set; }
        public bool IsDisabled { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Most links and dates are nullable, so a person can exist with no company, airport, aircraft
    /// or duty window.
    /// </summary>
    public class People
    {
        public string AvatarUrl { get; set; }
        public DateTime BirthDate { get; set; }
        public DateTime? BusyUntil { get; set; }
        public PeopleCategory Category { get; set; }
        public List<ClassCertification> ClassCertifications { get; set; }
        public double Comfort { get; set; }
        public Company Company { get; set; }
        public Guid? CompanyId { get; set; }
        public Aircraft CurrentAircraft { get; set; }
        public Guid? CurrentAircraftId { get; set; }
        public Airport CurrentAirport { get; set; }
        public Guid? CurrentAirportId { get; set; }
        public DateTime? FlightDutyEnd { get; set; }
        public DateTime? FlightDutyStart { get; set; }
        public DateTime? FreelanceSince { get; set; }
        public DateTime? FreelanceUntil { get; set; }
        public DateTime? HiredSince { get; set; }
        public Airport HomeAirport { get; set; }
        public Guid? HomeAirportId { get; set; }
        public Guid Id { get; set; }
        public bool IsOnline { get; set; }
        public DateTime LastStatusChange { get; set; }
        /// <summary>
        /// PerFlightHourSalary is decimal while PerFlightHourWages is int; they are two distinct
        /// fields and nothing converts or syncs between them.
        /// </summary>
        public decimal PerFlightHourSalary { get; set; }
        public int PerFlightHourWages { get; set; }
        public string Pseudo { get; set; }
        public double Punctuality { get; set; }
        public PeopleStatus Status { get; set; }
        public AircraftClass TrainingAircraftClass { get; set; }
        /// <summary>
        /// Non-nullable while TrainingAircraftClass is a separate reference that may be null.
        /// </summary>
        public Guid TrainingAircraftClassId { get; set; }
        public Guid? UserID { get; set; }
        public decimal WeeklyGarantedSalary { get; set; }
    }

    public class PlayerStats
    {
        public decimal CompanyValue { get; set; }
        /// <summary>
        /// An int beside the decimal CompanyValue; combining them relies on implicit int-to-decimal
        /// conversion.
        /// </summary>
        public int OutsourcedJobsExpenses { get; set; }
        public double PlayerCruiseHours { get; set; }
        public double PlayerHours { get; set; }
        public DateTime ReportDate { get; set; }
        public double Reputation { get; set; }
        public double ReturnOnAssets { get; set; }
    }

    /// <summary>
    /// Waypoints and Leaderboards are lists that stay null until assigned; AllowedAircraft is a
    /// free string with no parsing here.
    /// </summary>
    public class Race
    {
        public string AllowedAircraft { get; set; }
        public Guid DepartureAirportId { get; set; }
        public double DistanceNM { get; set; }
        public bool EnableLeaderboard { get; set; }
        public Guid Id { get; set; }
        public List<RaceLeaderboard> Leaderboards { get; set; }
        public string MapUrl { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        public ActivityStatus Status { get; set; }
        /// <summary>
        /// Nothing sorts this list; the Order property on each RaceWaypoint is the only ordering
        /// data, so readers must sort by it themselves.
        /// </summary>
        public List<RaceWaypoint> Waypoints { get; set; }
    }

    public class RegularRouteFillRateComputation
    {
        public double FillRate { get; set; }
    }

    /// <summary>
    /// Each Override member is nullable, so null is the only way to express that no override
    /// applies.
    /// </summary>
    public class RegularRouteFlight
    {
        public string Comment { get; set; }
        public Flight CompletionFlight { get; set; }
        public Guid? CompletionFlightId { get; set; }
        /// <summary>
        /// System.DayOfWeek, where Sunday is 0 and Saturday is 6.
        /// </summary>
        public DayOfWeek Day { get; set; }
        public DateTime DepartureDate { get; set; }
        public Guid Id { get; set; }
        public bool IsLate { get; set; }
        public string LastComment { get; set; }
        public DateTime? LastFlightEngineOffTime { get; set; }
        public Aircraft OverrideAircraft { get; set; }
        public Guid? OverrideAircraftId { get; set; }
        public List<RegularRouteCrew> OverrideCrewMembers { get; set; }
        /// <summary>
        /// A nullable bool with three states: true, false, or null for no override.
        /// </summary>
        public bool? OverrideFlyInSim { get; set; }
        public RegularRoute RegularRoute { get; set; }
        public Guid RegularRouteId { get; set; }
        public RegularRouteFlightStatus Status { get; set; }
    }

    public class RegularRouteLog
    {
    }

    public class RegularRouteRefPrices
    {
        public decimal BusSeatRefPrice { get; set; }
        public decimal Cargo1000LbsRefPrice { get; set; }
        public decimal EcoSeatRefPrice { get; set; }
        public decimal FCSeatRefPrice { get; set; }
    }

    /// <summary>
    /// PeriodStart and PeriodEnd are unchecked, so nothing ensures the end comes after the start.
    /// </summary>
    public class RentInfos
    {
        public double CurrentHours { get; set; }
        public double MinimumHoursPerDay { get; set; }
        public DateTime PeriodEnd { get; set; }
        public DateTime PeriodStart { get; set; }
    }

    /// <summary>
    /// All text fields are free strings; CompanyId is nullable, so an error can be recorded with no
    /// company.
    /// </summary>
    public class ReportedClientError
    {
        public string Application { get; set; }
        public Guid? CompanyId { get; set; }
        public string Context { get; set; }
        public string Message { get; set; }
        public string Stacktrace { get; set; }
        public string Version { get; set; }
    }

    /// <summary>
    /// Length, ThresholdElevation and IlsFrequency are ints while coordinates and heading are
    /// doubles; none are range-checked.
    /// </summary>
    public class Runway
    {
        public int IlsFrequency { get; set; }
        public string IlsName { get; set; }
        public double Latitude { get; set; }
        public int Length { get; set; }
        public double Longitude { get; set; }
        public double MagneticHeading { get; set; }
        public string Name { get; set; }
        public int ThresholdElevation { get; set; }
    }

    public class ScheduledMaintenance
    {
        public DateTime MaintenanceDate { get; set; }
    }

    public class Sim3DModel
    {
        public double Altitude { get; set; }
        public bool DisableSim { get; set; }
        public double Heading { get; set; }
        public Guid Id { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Name { get; set; }
        public bool OnGround { get; set; }
    }

    /// <summary>
    /// Directional: the From and To sides are distinct properties, so a mapping from A to B is a
    /// different record from one from B to A.
    /// </summary>
    public class SocialMapping
    {
        public Company FromCompany { get; set; }
        public Guid FromCompanyId { get; set; }
        public string FromCompanyMessage { get; set; }
        public SocialStatus Status { get; set; }
        public Company ToCompany { get; set; }
        public Guid ToCompanyId { get; set; }
    }

    /// <summary>
    /// MinEmptyWeight and MaxEmptyWeight are unchecked ints, so nothing ensures Min does not exceed
    /// Max.
    /// </summary>
    public class Tour
    {
        public string Area { get; set; }
        public string Author { get; set; }
        public Guid CreatedByUserId { get; set; }
        public string Description { get; set; }
        public string IconUrl { get; set; }
        public Guid Id { get; set; }
        public bool IsBrariTecOfficial { get; set; }
        public bool IsRepeatable { get; set; }
        public bool IsRestrictedToMyVA { get; set; }
        public List<TourJob> Jobs { get; set; }
        public string MainTrip { get; set; }
        public string MapUrl { get; set; }
        public int MaxEmptyWeight { get; set; }
        public int MinEmptyWeight { get; set; }
        public string Name { get; set; }
        public List<TourRating> Ratings { get; set; }
        public string Requirements { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// State and Status are separate properties of different types and are not kept consistent
        /// here.
        /// </summary>
        public TourState State { get; set; }
        public ActivityStatus Status { get; set; }
        public string Tags { get; set; }
        public string ThumbnailUrl { get; set; }
    }

    public class VAMemberAircraft
    {
        public Guid AircraftId { get; set; }
    }

    public class VAMemberPeople
    {
        public Guid EmployeeId { get; set; }
    }

    /// <summary>
    /// Pay is held in three independent forms: PayPerFlightHour and PayWeekly as decimals,
    /// PayPercent as a double.
    /// </summary>
    public class VARole
    {
        public string Color { get; set; }
        public Guid Id { get; set; }
        public bool IsDefaultNewRole { get; set; }
        public bool IsHidden { get; set; }
        public string Name { get; set; }
        public decimal PayPerFlightHour { get; set; }
        public double PayPercent { get; set; }
        public decimal PayWeekly { get; set; }
        public VAMemberPermission Permission { get; set; }
        /// <summary>
        /// The two Restrict flags are independent; setting one does not affect the other.
        /// </summary>
        public bool RestrictLoadingNonVAJobsIntoVAAircraft { get; set; }
        public bool RestrictLoadingVAJobsIntoNonVAAircraft { get; set; }
        public Guid VAId { get; set; }
    }

    public class VAShareHolder
    {
        public Company Company { get; set; }
        public Guid CompanyId { get; set; }
        public Guid Id { get; set; }
        /// <summary>
        /// OwnerEquity always holds a value, while OwnerEquityProposal is nullable and can be
        /// absent.
        /// </summary>
        public int OwnerEquity { get; set; }
        public int? OwnerEquityProposal { get; set; }
    }

    /// <summary>
    /// Pairs an Aircraft with a WorldAircraft; nothing here checks that the two describe the same
    /// aircraft.
    /// </summary>
    public class WOExtendedAircraft
    {
        public Aircraft Aircraft { get; set; }
        public WorldAircraft WorldAircraft { get; set; }
    }

    public class WSAirportScenery
    {
        public Airport Airport { get; set; }
        public List<Container> Containers { get; set; }
        public List<AirportSceneryDecoration> Decorations { get; set; }
        public List<Machine> Machines { get; set; }
        public bool ShouldDisplay { get; set; }
    }

    public class WSAssistantQuote
    {
    }

    /// <summary>
    /// A set of unchecked int counters plus Cash as decimal; XP and XPNeeded are stored side by
    /// side and nothing compares them.
    /// </summary>
    public class WSCompanyData
    {
        public decimal Cash { get; set; }
        public int NumberOfActiveAircrafts { get; set; }
        public int NumberOfActivesMissions { get; set; }
        public int NumberOfAircrafts { get; set; }
        public int NumberOfCompletedMissions { get; set; }
        public int NumberOfEmployees { get; set; }
        public int NumberOfFBOs { get; set; }
        public int XP { get; set; }
        public int XPNeeded { get; set; }
    }

    public class WSDocument
    {
        public Guid Id { get; set; }
    }

    /// <summary>
    /// Carries changed Connectors, Containers and Machines as lists; removal is expressed only for
    /// connectors, by id.
    /// </summary>
    public class WSFactoryUpdate
    {
        public List<Connector> Connectors { get; set; }
        public List<Container> Containers { get; set; }
        public List<Machine> Machines { get; set; }
        /// <summary>
        /// Ids only, with no connector objects; any of these lists may be null if unset.
        /// </summary>
        public List<Guid> RemovedConnectorIds { get; set; }
    }

    public class WSQuizAnswer
    {
    }

    public class WSQuizQuestion
    {
    }

    public class WSQuizSessionStart
    {
    }

    public class WSQuizSessionState
    {
    }

    /// <summary>
    /// Order is an int with no uniqueness check, so two definitions may share the same value.
    /// </summary>
    public class WorkGroupDefinition
    {
        public Guid Id { get; set; }
        public MerchandiseType MerchandiseType { get; set; }
        public Guid MerchandiseTypeId { get; set; }
        public int Order { get; set; }
        public int Quantity { get; set; }
    }

    /// <summary>
    /// Actions is a list whose items carry their own Order; nothing here sorts or renumbers them.
    /// </summary>
    public class WorkOrder
    {
        public List<WorkOrderAction> Actions { get; set; }
        public Aircraft Aircraft { get; set; }
        public Guid? AircraftId { get; set; }
        public Guid CompanyId { get; set; }
        public List<WorkOrderCrew> Crews { get; set; }
        public Guid? DepartureAirportId { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public DateTime StartDate { get; set; }
        public WorkOrderStatus Status { get; set; }
    }

    /// <summary>
    /// Base prices are decimals; IsHumanOnly, IsSurvival and IsUnderMaintenance are independent
    /// flags.
    /// </summary>
    public class World
    {
        public decimal Fuel100LLBasePrice { get; set; }
        public decimal FuelJetBasePrice { get; set; }
        public Guid Id { get; set; }
        public bool IsHumanOnly { get; set; }
        public bool IsSurvival { get; set; }
        public bool IsUnderMaintenance { get; set; }
        public string MaintenanceMessage { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
    }

    /// <summary>
    /// Groups a company, its summary data, VA membership and world into one object; any of these
    /// references may be null.
    /// </summary>
    public class WorldData
    {
        public Company Company { get; set; }
        public WSCompanyData CompanyData { get; set; }
        public VA VA { get; set; }
        public VAMember VAMember { get; set; }
        public World World { get; set; }
    }

    public class WorldEvent
    {
        /// <summary>
        /// Nullable, so a WorldEvent instance can exist without an id.
        /// </summary>
        public Guid? Id { get; set; }
        public bool IsActive { get; set; }
        public string Name { get; set; }
        public List<WorldEventProgressBar> ProgressBars { get; set; }
        public int Stage { get; set; }
        public string Tag { get; set; }
    }

    /// <summary>
    /// Score and Value1 to Value3 are separate doubles; none is computed from the others here.
    /// </summary>
    public class WorldEventLeaderboardEntry
    {
        public Company Company { get; set; }
        public Guid CompanyId { get; set; }
        public DateTime CreationDate { get; set; }
        public double Score { get; set; }
        public double Value1 { get; set; }
        public double Value2 { get; set; }
        public double Value3 { get; set; }
    }

    /// <summary>
    /// Inputs and Outputs are lists of MerchandiseIO that stay null until assigned;
    /// ProductionTimeInHours is a double, so fractional hours are allowed.
    /// </summary>
    public class Recipe
    {
        public Guid Id { get; set; }
        public List<MerchandiseIO> Inputs { get; set; }
        public Guid MachineTypeId { get; set; }
        public string Name { get; set; }
        public List<MerchandiseIO> Outputs { get; set; }
        public int ProductionCycleIndustryPoints { get; set; }
        public double ProductionTimeInHours { get; set; }
    }

    /// <summary>
    /// StartedTime and EndedTime are nullable, so an action can be unstarted, running or finished;
    /// nothing orders the two times.
    /// </summary>
    public class WorkOrderAction
    {
        public double? ActualFOBAtDepartureBeforeRefuel { get; set; }
        /// <summary>
        /// Independent of FuelToLoadGallons; both can be set at once, and nothing here resolves the
        /// conflict.
        /// </summary>
        public bool DontLoadFuel { get; set; }
        public DateTime? EndedTime { get; set; }
        public bool FinishedAtAlternate { get; set; }
        public Guid? FlyAlternateAirportId { get; set; }
        public Guid? FlyDestinationAirportId { get; set; }
        public bool ForceCrewToRestAtEnd { get; set; }
        public double FuelToLoadGallons { get; set; }
        public Guid Id { get; set; }
        public List<WorkOrderActionLoad> Loads { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public List<WorkOrderActionPassenger> Passengers { get; set; }
        public DateTime? StartedTime { get; set; }
        public WorkOrderActionStatus Status { get; set; }
        public string StatusDisplay { get; set; }
        public WorkOrderActionStep Step { get; set; }
        public bool WaitingForCargoPAX { get; set; }
    }

    /// <summary>
    /// Cargo and Charter links are both nullable, and nothing enforces that exactly one of them is
    /// set.
    /// </summary>
    public class WorkOrderActionLoad
    {
        public Cargo Cargo { get; set; }
        public Guid? CargoId { get; set; }
        public double CargoWeight { get; set; }
        public Charter Charter { get; set; }
        public Guid? CharterId { get; set; }
        public int PassengerNumber { get; set; }
        public bool Required { get; set; }
    }

    public class WorkOrderActionPassenger
    {
        public Guid PeopleId { get; set; }
    }

    /// <summary>
    /// People and PeopleId are separate; the non-nullable PeopleId always holds a value even when
    /// People is null.
    /// </summary>
    public class WorkOrderCrew
    {
        public Guid Id { get; set; }
        public People People { get; set; }
        public Guid PeopleId { get; set; }
        public FlightCrewRole Role { get; set; }
    }

    /// <summary>
    /// WorkGroupDefinitionId is nullable, so a group can have no definition; Efficiency is an
    /// unchecked double.
    /// </summary>
    public class WorkGroup
    {
        public double Efficiency { get; set; }
        public bool IsNourished { get; set; }
        public WorkGroupDefinition WorkGroupDefinition { get; set; }
        public Guid? WorkGroupDefinitionId { get; set; }
    }

    public class OutsourceAircraft
    {
        public Guid Id { get; set; }
    }

    public class Avatar
    {
        public string Key { get; set; }
    }

    /// <summary>
    /// Amount is a signed decimal with no constraint, so entries can carry negative values.
    /// </summary>
    public class AccountEntry
    {
        public Guid AccountId { get; set; }
        public decimal Amount { get; set; }
        public bool CarryForward { get; set; }
        public Guid CompanyId { get; set; }
        public DateTime CreationDate { get; set; }
        public string Description { get; set; }
        public Guid Id { get; set; }
        public string Key { get; set; }
    }

    /// <summary>
    /// The five description slots are fixed properties; MaxBulles is an int that is not tied to
    /// that count.
    /// </summary>
    public class CompanySkillInfo
    {
        public string BackgroundImage { get; set; }
        public string Bulle1Desc { get; set; }
        public string Bulle2Desc { get; set; }
        public string Bulle3Desc { get; set; }
        public string Bulle4Desc { get; set; }
        public string Bulle5Desc { get; set; }
        public int BulleCost { get; set; }
        public bool CanAccess { get; set; }
        public int MaxBulles { get; set; }
        public CompanySkillEnum Skill { get; set; }
        public string Title { get; set; }
    }

    public class FBOUpdateQuotationItem
    {
        public string Description { get; set; }
        public decimal Price { get; set; }
        public double TimeInMinutes { get; set; }
    }

    public class RaceLeaderboard
    {
        public List<RaceLeaderboardEntry> LeaderboardEntries { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// TimeSec and AverageSpeedKts are stored separately; neither is derived from the other or from
    /// the race distance here.
    /// </summary>
    public class RaceLeaderboardEntry
    {
        public double AverageSpeedKts { get; set; }
        public Flight Flight { get; set; }
        public Guid FlightId { get; set; }
        public int Rank { get; set; }
        public int TimeSec { get; set; }
    }

    /// <summary>
    /// Order is an int with no uniqueness rule; the three Validation members are independent
    /// values.
    /// </summary>
    public class RaceWaypoint
    {
        public Guid Id { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Name { get; set; }
        public int Order { get; set; }
        public int ValidationRadarAltitudeFt { get; set; }
        public double ValidationRadiusNM { get; set; }
        public int ValidationTimeSec { get; set; }
    }

    public class ChartDateDoublePoint
    {
    }

    /// <summary>
    /// CurrentValue and MaxValue are unchecked doubles, so CurrentValue can exceed MaxValue or be
    /// negative.
    /// </summary>
    public class WorldEventProgressBar
    {
        public double CurrentValue { get; set; }
        public double MaxValue { get; set; }
        public string Name { get; set; }
        public string Tag { get; set; }
    }

    public class FlightImpact
    {
        public double Delta { get; set; }
    }

    public class MachineTypeFactoryCategoryMapping
    {
        public FactoryCategory FactoryCategory { get; set; }
        public Guid FactoryCategoryId { get; set; }
    }

    /// <summary>
    /// DailyGeneratedQuantity and MaxQuantity are independent ints; nothing caps the first by the
    /// second.
    /// </summary>
    public class MerchandiseSupply
    {
        public int DailyGeneratedQuantity { get; set; }
        public int MaxQuantity { get; set; }
    }

    public class ClassCertification
    {
        public AircraftClass AircraftClass { get; set; }
        public Guid AircraftClassId { get; set; }
    }
}
