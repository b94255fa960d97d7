/*
 * Contract for a flight-simulator connection. Callers connect, push aircraft position, fuel,
 * payload, date, failures and messages into the sim, read state back, and subscribe to events
 * raised as the sim changes.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;

namespace BrariTec.Client {
  public interface ISimConnector {
    /* Connection Management */
    bool Connect();
    void Disconnect();
    bool IsConnected();
    bool IsUpToDate();
    bool Update();
    void WritePause(bool pause);    
    /* Actions  */
    void WritePosition(Aircraft aircraft, SimAircraftStatus simAircraft);
    void WriteFuel(List<SimFuelTank> fuelTanks);
    void WritePayloads(List<SimPayload> payloads);
    void WriteDateAndTime(DateTime utc);
    void WriteFailure(SimFailure failure, bool active, double value = 0);
    /// <summary>
    /// When type and duration are omitted, the message defaults to Info for 2 seconds.
    /// </summary>
    void WriteMessage(string message, MessageTypeEnum type = MessageTypeEnum.Info, short seconds = 2);
    void WriteFlapsLevel(double flapsLevel);
    void WriteATCIdentifier(FSSetIdentifierStruct data);
    void ResetEvents();
    bool CheckCommunityPackagesInstalled();
    /// <summary>
    /// Returns a uint handle for the placed model; passing the same value to Remove3DModel removes
    /// it.
    /// </summary>
    uint Add3DModel(string name, double lat, double lng, double alt, bool onGround, bool disableSim, double heading = 0);
    void Remove3DModel(uint id);
    void FlightLoad(string path);
    void FlightSave(string path, string title, string desc);
    void FlightPlanLoad(string path);
    /* Get state */
    string LastDisconnectReason { get; }
    double GetGroundElevation(double lat, double lng);
    string GetDisplayName();
    DateTime ReadUTCDate();
    SimAircraftAddon ReadAircraftAddon();
    SimAircraftStatus GetLastAircraftStatus();
    SimPauseState GetSimPauseState();
    /* Events */
    event EventHandler<SimAircraftStatus> AircraftUpdated;
    event EventHandler AircraftCrashed;
    event EventHandler SimConnected;
    /// <summary>
    /// Raised on disconnection. The member is spelled SimDisonnected, and implementers and
    /// subscribers must use that name as written.
    /// </summary>
    event EventHandler SimDisonnected;
    event EventHandler<FlightEventPoint> SimEventFired;    
  }
  public enum MessageTypeEnum { 
    Info = 0,
    Success = 1,
    Warning = 2,
    Error = 3
  }

  /// <summary>
  /// Unknown is 0, so it is the default value of this enum.
  /// </summary>
  public enum SimPauseState { Unknown, Running, Paused }

  public enum SimPayloadCategory { Pilot, Copilot, Crew, Passenger, Cargo, Ignored }
}
