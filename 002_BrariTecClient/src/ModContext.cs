/*
 * Status enums for rescue and undercover missions, web-socket flight tracking, and from/to search
 * selection.
 */
namespace BrariTec.Client {
  public enum RescueStatus { 
    WaitingForStart, 
    FlyToLocation, 
    SearchExactLocation, 
    LandNear,
    WaitingAircraftStopped,
    PAXBoarding,
    PAXBoarded,
    TransportPAX
  }

  public enum UndercoverRadarStatus { 
    None, 
    InsideRadarZoneBadAltitude,
    InsideRadarZoneOKAltitude

  }
  /// <summary>
  /// The first five members and their values (0 to 4) match RescueStatus; the two enums diverge
  /// from value 5 onward.
  /// </summary>
  public enum UndercoverStatus { 
    WaitingForStart, 
    FlyToLocation,
    SearchExactLocation,
    LandNear,
    WaitingAircraftStopped,
    PAXPickOrDrop,
    PAXPickOrDropFinished,
    FlyToArrival,
    Failed
  }

  public enum WebSocketFlightTrackingStatusEnum { 
    NotStarted,
    Started
  }

  /// <summary>
  /// Explicit values 10 through 20 fix each message kind's number regardless of member order.
  /// </summary>
  public enum WebSocketObjectType {
    FlightTrackingStatus = 10,
    AddFlightEvents = 11,
    AircraftPosition = 12,
    SetMarkers = 13,
    SetInstruction = 14,
    UpdateMarker = 15,
    SetRunways = 16,
    SetNavLogs = 17,
    SetEllipses = 18,
    SetFlightPlan = 19,
    SetPayload = 20
  }

  public enum SearchFromToEnum2 { 
    OnlyFrom,
    OnlyTo,
    Both
  }
}
