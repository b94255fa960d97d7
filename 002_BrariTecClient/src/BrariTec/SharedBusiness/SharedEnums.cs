/*
 * Enumerations shared across the client's business code: broadcast and command kinds, flight event
 * kinds, damaged-payload reasons, fuel types, login sources, mail freelance status and mission
 * direction. Members without explicit values are numbered from 0 in declaration order, so
 * default(T) is always the first member.
 */
namespace BrariTec.SharedBusiness {
  public enum BroadcastPopupEnum { Level, SkillPoint }

  /// <summary>
  /// Values are implicit (UpdateAircraft = 0 up to WorldBack = 15), so inserting or reordering
  /// members shifts every later number, and any stored or transmitted integer would then map to a
  /// different kind.
  /// </summary>
  public enum BroadcastType { 
    UpdateAircraft,
    UpdateEmployees,
    Push, 
    AutoDisconnect, 
    AutoKill, 
    UpdateCargosAndCharters,
    Popup,
    Chat,
    ReloadAircrafts,
    ReloadVA,
    Pong,
    StartTracker,
    RequestSimulatorData,
    SubmitSimulatorData,
    WorldRestarting,
    WorldBack
  }

  /// <summary>
  /// Explicit numbers pin each command's integer value regardless of declaration order. The values
  /// 5, 6, 8, 9 and 19 are unassigned, so casting one of those integers gives an unnamed value
  /// rather than an error.
  /// </summary>
  public enum CommandType { 
    LaunchAircraft = 1, 
    GetAircrafts = 2, 
    SaveWorld = 3,
    RemoveAircraft = 4,
    PauseAircraft = 7,
    Login = 10,
    GetServerStatus = 11, 
    AddPlayerAircraft = 12,
    UpdatePlayerAircraftValuesFromSim = 13,
    RefreshAircraftAfterSell = 14,
    Push = 15,
    GetConnectedCompanies = 16,
    AddWarpAgent = 17, 
    BroadcastAircraft = 18,
    BroadcastEmployees = 20,
    BroadcastPopup = 21,
    BroadcastAll = 22,
    Chat = 23, 
    Broadcast = 24, 
    ChatJoinChannel = 25,
    Ping = 26,
    GetConnectedCompanyIds = 27,
    GetFlyingAircraftIds = 28,
    StartTracker = 29,
    RequestSimulatorData = 30,
    SubmitSimulatorData = 31,
    ServerAuth = 32
  }

  /// <summary>
  /// StartTrackingWithEngineOn is 5 here but 32 in FlightEventType, so converting between the two
  /// enums by integer cast does not keep matching names.
  /// </summary>
  public enum DamagedPayloadType { 
    Bank,
    Pitch,
    GForce,
    Altitude,
    Corridor,
    StartTrackingWithEngineOn
  }

  /// <summary>
  /// Members are numbered implicitly from Position = 0 to NONE = 71. Because NONE is last rather
  /// than first, default(FlightEventType) is Position, not NONE.
  /// </summary>
  public enum FlightEventType {
    Position,
    EngineOn,
    InitialClimb,
    Landed,
    EngineOff,
    GearSet,
    FlapsSet,
    LightBeaconSet,
    LightStrobeSet,
    LightLandingSet,
    LightNavSet,
    LightTaxySet,
    FuelPumpSet,
    StallSet,
    OverspeedSet,
    CabinNoSmokingAlertSet,
    CabinSeatBeltsAlertSet,
    GForceExcess,
    BankExcess,
    PitchExcess,
    AirborneWithoutFlaps,
    LandWithoutFlaps,
    Speed250LimitExcess,
    LandWithoutSafetyFuelReserve,
    HardLanding,
    NoBeaconNoStrobeAtEngineOn,
    LightsOnAtEngineOff,
    LandingLightsOnAbove12000,
    LandingLightsOffBelowAltitude,
    ParkingBreakSet,
    OverspeedFlapsSet,
    OverspeedGearSet,
    StartTrackingWithEngineOn,
    Failure,
    DamagedPayload,
    POIValidated,
    POIEntered,
    POIExited,
    Resume,
    RaceWPValidated,
    RefuelWithContainer,
    TrackingInterrupted,
    RescueValidated,
    IncorrectDate,
    RescueLate,
    SoftLanding,
    Speed250LimitExcessWarning,
    Crash,
    TaxiSpeedLimitationExceeded,
    UndercoverValidated,
    UndercoverFailed,
    Pause,
    GlideStarted,
    GlideEnded,
    GliderMissionValidated, 
    GliderMissionFailed, 
    GliderMissionStarted,
    SimPaused,
    SimResumed,
    TelrebexOffshoreValidated,
    ClimbStarted,
    EnrouteStarted,
    DescentStarted,
    ApproachStarted,
    DateReset,
    Bounce,
    ScoreDecreased,
    PhaseStarted,
    Message,
    EmergencyDeclared,
    EmergencyResolved,
    NONE
  }

  public enum FuelTypeEnum { Fuel100LL, FuelJET }

  public enum LoginSource { Exe, Companion }

  public enum MailFreelanceDataStatus { None, Accepted, Decline }

  public enum MissionDirectionShared { From, To  }
}
