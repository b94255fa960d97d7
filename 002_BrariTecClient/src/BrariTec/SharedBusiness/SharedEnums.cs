namespace BrariTec.SharedBusiness {
  /// <summary>
  /// These enums are shared with the game server, so members are matched by position; append new
  /// members at the end and never reorder or remove.
  /// </summary>
  public enum AircraftAgentType { FuelLoading, CargoLoading, PAXLoading }

  public enum AircraftLeaseStatus { Active, Ended }

  public enum AircraftStatus { Idle, Maintenance, ApronWork, InFlight, Warp, Transport }

  public enum BroadcastPopupEnum { Level, SkillPoint }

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
    WorldBack,
    Ping
  }

  /// <summary>
  /// Numbers are explicit and have gaps; reusing a missing number would collide with whatever the
  /// other side still maps to it.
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
  /// Obsolete members stay in place with a DELETED suffix so the position of every later member is
  /// preserved; FBO_EnhancedQueries and MISSION_ReturnJobs_350 were appended at the end for the
  /// same reason.
  /// </summary>
  public enum CompanySkillEnum { 
    FINANCE_Main_100,
    FINANCE_Loans_110,
    FINANCE_ParkingFee_111,
    FINANCE_WeeklyOwnership_120,
    FINANCE_LandingFee_121,
    FBO_MAIN_200,
    FBO_Ateliers_210,
    FBO_Mec_220,
    FBO_FuelResell_230,
    FBO_WorkshopResell_240, 
    MISSION_Main_300,
    MISSION_LoadSpeedPAX_310_DELETED, 
    MISSION_LoadSpeedFuel_311_DELETED,
    MISSION_LoadSpeedCargos_312_DELETED,
    MISSION_LastMinute_320,
    MISSION_Medical_330, 
    MISSION_Dangerous_340,
    AI_Main_400,
    AI_TrainingEfficient_410, 
    AI_TrainingSpeed_411, 
    AI_Condition_420, 
    AI_LessFuel_421, 
    AI_TransportSpeed_422, 
    AI_MoreExp_430,
    FBO_EnhancedQueries,
    MISSION_ReturnJobs_350
  }

  public enum DamagedPayloadType { 
    Bank,
    Pitch,
    GForce,
    Altitude,
    Corridor,
    StartTrackingWithEngineOn
  }

  /// <summary>
  /// Event types are exchanged by their numeric value, so new kinds go after EmergencyResolved
  /// regardless of topic.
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

  /// <summary>
  /// Order does not follow the flight sequence; TakeOff and Landing come after EngineOff to keep
  /// earlier values unchanged.
  /// </summary>
  public enum InFlightStatus { 
    AircraftPreparation,
    EngineOn,
    DepartureTaxi,
    InitialClimb,
    Climb,
    LevelFlight,
    Descent,
    Approach,
    ArrivalTaxi,
    EngineOff,
    TakeOff,
    Landing
  }

  public enum LoginSource { Exe, Companion }

  public enum MailFreelanceDataStatus { None, Accepted, Decline }

  public enum MissionDirectionShared { From, To  }

  public enum PAXSeatConf { Eco, Business, First }

  /// <summary>
  /// Passed to ISimConnector.WriteFailure; each backend maps these members to its own simulator
  /// failure.
  /// </summary>
  public enum SimFailure { Flaps, MinMixtureEngine1, PartialPanelAirspeed, PartialPanelAltimeter, PartialPanelAttitude, PartialPanelCompass, PartialPanelHeading, PartialPanelVerticalVelocity }

  public enum TimeOfDay { Day, DuskOrDawn, Night }
}
