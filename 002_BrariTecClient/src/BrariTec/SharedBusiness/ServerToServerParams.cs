using System;
using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
	/// <summary>
	/// WarpEndTime is the moment the warp for the flight finishes.
	/// </summary>
	public class AddWarpAgentParams
	{
		public Guid FlightId { get; set; }
		public DateTime WarpEndTime { get; set; }
	}

	public class PushParams
	{
		public Guid LogId { get; set; }
	}

	public class RefreshAircraftAfterSellParams
	{
		public Guid AircraftId { get; set; }

		public Guid CompanyId { get; set; }
	}

	public class AddPlayerAircraftParams
	{
		public Guid AircraftId { get; set; }
		public Guid FlightId { get; set; }
	}

	/// <summary>
	/// Status update for a player's aircraft, built from simulator data. Completed marks the final
	/// update of the flight. ForceBroadcast requests a broadcast even when it would not otherwise
	/// be sent.
	/// </summary>
	public class UpdatePlayerAircraftFromSimParams
	{
		public Guid AircraftId { get; set; }
		public Guid PeopleId { get; set; }
		public SimAircraftStatus SimAircraftStatus { get; set; }
		public InFlightStatus InFlightStatus { get; set; }
		public bool Completed { get; set; }
		public bool ForceBroadcast { get; set; }
	}

	/// <summary>
	/// Snapshot of simulator values for one aircraft. Units follow each property's name where the
	/// name gives one, such as feet, knots, meters or gallons. Both FuelIsUnlimited and
	/// UnlimitedFuel exist and are separate properties; changing one does not change the other.
	/// </summary>
	public class SimAircraftStatus
	{
		public string StatusDisplay { get; set; }
		public double SimulationRate { get; set; }
		public short AltimeterSetting { get; set; }
		public int ZeroFuelWeight { get; set; }

		public bool Slew { get; set; }
		public bool EnginesAreOff { get; set; }
		public bool InCloud { get; set; }
		public int VisibilityInMeters { get; set; }
		public TimeOfDay TimeOfDay { get; set; }

		public int PressurizationCabinAltitudeInFeet { get; set; }
		public short InternationalUnits { get; set; }
		public bool PlaneOnGround { get; set; }

		public bool StallWarning { get; set; }
		public bool OverspeedWarning { get; set; }
		public bool ApMasterSwitch { get; set; }

		public double VerticalSpeed { get; set; }
		public double VerticalSpeedAtTouchdown { get; set; }
		public int Pitch { get; set; }
		public int Bank { get; set; }

		public int AltimeterAltitude { get; set; }
		public double GForce { get; set; }
		public double TotalVelocity { get; set; }
		public double PressureAltitude { get; set; }
		public double TrueAirspeed { get; set; }

		public double Longitude { get; set; }
		public double Latitude { get; set; }
		public double Altitude { get; set; }
		public double RadioAltitude { get; set; }
		public double Compass { get; set; }
		public double AirpeedKnots { get; set; }

		public double DistanceFromDestination { get; set; }
		public double BearingToDestination { get; set; }

		public double GroundSpeed { get; set; }
		public bool PlaneOnRunway { get; set; }
		public DateTime FSTime { get; set; }
		public DateTime FSZuluTime { get; set; }

		public bool IsConnected { get; set; }
		public bool HasCrashed { get; set; }
		public bool IsPaused { get; set; }
		public bool HasAborted { get; set; }

		public string AircraftName { get; set; }
		public string AircraftType { get; set; }
		public string PayLoadDisplay { get; set; }

		public double HeadingTrue { get; set; }
		public double HeadingMagnetic { get; set; }
		public double FuelTotalGallons { get; set; }

		/// <summary>
		/// Fuel flow for engines one to four. The slots for engines an aircraft does not have are
		/// left at the value the sender sets.
		/// </summary>
		public double Eng1FF { get; set; }
		public double Eng2FF { get; set; }
		public double Eng3FF { get; set; }
		public double Eng4FF { get; set; }
		public double LoadedWeight { get; set; }
		public int FuelTotalWeight { get; set; }
		public byte FuelIsUnlimited { get; set; }
		public short FuelWeight { get; set; }

		public double FlapsLevel { get; set; }

		public int WindDirection { get; set; }
		public int WindSpeedKT { get; set; }
		public int WindGustKT { get; set; }

		public bool UnlimitedFuel { get; set; }
		public bool RealismCrashDetection { get; set; }

		public string AircraftAIRFile { get; set; }

		public double EnginesRPMAverage { get; set; }
		public double EnginesThrottleAverage { get; set; }
		public double EnginesTorqueAverage { get; set; }
		public double EnginesOilTemperatureAverage { get; set; }
		public double EnginesOilPressurePsfAverage { get; set; }
		public double EnginesCylinderHeadTemperatureAverage { get; set; }

		public bool TowConnection { get; set; }
		public bool LightBeaconOn { get; set; }
		public bool LightStrobeOn { get; set; }
		public bool LightNavOn { get; set; }
		public bool LightTaxiOn { get; set; }
		public bool LightLandingOn { get; set; }
		public bool LandingGearIsDown { get; set; }
	}

	/// <summary>
	/// Public fields rather than properties, so serializers that read only properties will skip
	/// them.
	/// </summary>
	public class SimAircraftFuelTank
	{
		public double PercentFuel;
		public double Condition;
		public int SimOrder;
	}

	/// <summary>
	/// Partial aircraft update. Nullable members can be left null when they are not being sent.
	/// Delete marks the aircraft for removal.
	/// </summary>
	public class BroadcastUpdateAircraft
	{
		public BroadcastUpdateAircraft()
		{
			// Date is stamped in UTC when the object is created, not when it is sent.
			this.Date = DateTime.UtcNow;
		}

		public bool Delete { get; set; }
		public DateTime Date { get; set; }
		public Guid AircraftId { get; set; }
		public int? CurrentStatusDurationInMinutes { get; set; }
		public Guid? DepartureAirportId { get; set; }
		public Guid? DestinationAirportId { get; set; }
		public string CurrentRunwayName { get; set; }
		public string FromTo { get; set; }
		public string Status { get; set; }
		public DateTime? EstimatedArrivalTime { get; set; }

		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
		public double? Altitude { get; set; }
		public double? TotalFuel { get; set; }
		public double? Heading { get; set; }
		public double? Speed { get; set; }
		public double? VerticalSpeed { get; set; }
		public bool? IsControlledByAI { get; set; }
		public double? FOB { get; set; }

		public int? NextStatusUpdateSeconds { get; set; }
		public DateTime? LastStatusChange { get; set; }

		public AircraftStatus? AircraftStatus { get; set; }

		public double? AirframeCondition { get; set; }
		public double? AirframeHours { get; set; }

		public Guid? CurrentAirportId { get; set; }
		public Guid? RentCompanyId { get; set; }
		public Guid? CompanyId { get; set; }
		public Guid? AircraftLeaseId { get; set; }
		public AircraftLeaseStatus? AircraftLeaseStatus { get; set; }

		public InFlightStatus? InFlightStatus { get; set; }

		public List<BroadcastUpdateAircraftEngine> Engines { get; set; }

		public double? HoursBefore100HInspection { get; set; }
		public DateTime? Last100hInspection { get; set; }
		public DateTime? LastAnnualCheckup { get; set; }
		public double? ExtraWeightCapacity { get; set; }

		public double? ConfigBusSeats { get; set; }
		public double? ConfigFirstSeats { get; set; }
		public double? ConfigEcoSeats { get; set; }
		public int? CurrentSeats { get; set; }

		public double? RemainingMaintenanceWorkHours { get; set; }
		public Guid? MaintenanceFBOId { get; set; }
		public bool? MustDoMaintenance { get; set; }
		public string MustDoMaintenanceDisplay { get; set; }
		public bool? MustDoMaintenanceSoon { get; set; }
		public string MustDoMaintenanceSoonDisplay { get; set; }
		public string MaintenanceDisplay { get; set; }
		public Guid? CurrentWorkOrderId { get; set; }

		public class BroadcastUpdateAircraftEngine
		{
			public int Number { get; set; }
			public double Condition { get; set; }
			public double Hours { get; set; }
		}
	}
}
