/*
 * Data carriers with no behaviour beyond the BroadcastUpdateAircraft constructor. Each type
 * bundles the ids and values of one request or update. BroadcastUpdateAircraft, which
 * BroadcastAircraftParams carries, nests its own engine type.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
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
	/// The status enums and the flags are non-nullable, so unset ones fall to their defaults of
	/// zero and false.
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
	/// Uses public fields rather than properties, unlike every other type in these files.
	/// </summary>
	public class SimAircraftFuelTank
	{
		public double PercentFuel;
		public double Condition;
		public int SimOrder;
	}

	public class BroadcastUpdateAircraft
	{
		/// <summary>
		/// Stamps Date in UTC at construction, so a sender wanting another time must overwrite it
		/// afterwards.
		/// </summary>
		public BroadcastUpdateAircraft()
		{
			this.Date = DateTime.UtcNow;
		}

		/// <summary>
		/// Delete, Date and AircraftId are the only members that always carry a value, and every
		/// other member can be null.
		/// </summary>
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

		/// <summary>
		/// Null unless the sender fills it, and each entry carries its own engine Number.
		/// </summary>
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

		/// <summary>
		/// Nested, so outside code names it BroadcastUpdateAircraft.BroadcastUpdateAircraftEngine.
		/// </summary>
		public class BroadcastUpdateAircraftEngine
		{
			public int Number { get; set; }
			public double Condition { get; set; }
			public double Hours { get; set; }
		}
	}
}
