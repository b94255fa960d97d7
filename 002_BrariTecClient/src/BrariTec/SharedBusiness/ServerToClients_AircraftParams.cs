/*
 * Request and result shapes for aircraft operations, held as plain properties.
 * GetAircraftAgentsResult.AircraftAgent and LaunchAircraftParams.FlightPlanPoint are nested, so
 * outside code names them through their outer type.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
	public class GetAircraftAgentsParams
	{
		public Guid AircraftId { get; set; }
	}

	public class GetAircraftAgentsResult
	{
		public class AircraftAgent
		{
			public AircraftAgentType Type { get; set; }
			public Guid AircraftId { get; set; }

			public DateTime StartTime { get; set; }
			public DateTime EndTime { get; set; }
			public double Completion { get; set; }

			public double LoadDeltaValue { get; set; }
			public double UnloadDeltaValue { get; set; }
		}

		/// <summary>
		/// Stays null until assigned, because nothing here creates an empty list.
		/// </summary>
		public List<AircraftAgent> Agents { get; set; }
	}

	public class AddAircraftAgentResult
	{
		public bool Success { get; set; }
		public string Error { get; set; }
	}

	public class RemoveAircraftParams
	{
		public Guid AircraftId { get; set; }
		/// <summary>
		/// Both flags are independent and stay false unless set.
		/// </summary>
		public bool ForceKillWithoutComplete { get; set; }
		public bool IsPlayerAircraft { get; set; }
	}

	public class PauseAircraftParams
	{
		public Guid AircraftId { get; set; }
	}

	public class RemovePlayerAircraftParams
	{
		public Guid PeopleId { get; set; }
		public Guid AircraftId { get; set; }
	}

	public class SetPlayerAircraftValuesFromSimParams
	{
		public Guid PeopleId { get; set; }
		public Guid AircraftId { get; set; }

		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public double Altitude { get; set; }
		public double Heading { get; set; }
		public double Speed { get; set; }
		public double VerticalSpeed { get; set; }
		public double FOB { get; set; }
	}

	/// <summary>
	/// Identifies the launch by flight id alone, whereas LaunchAircraftParams spells out aircraft,
	/// route and crew.
	/// </summary>
	public class LaunchAircraftParams2
	{
		public Guid FlightId { get; set; }
	}

	public class LaunchAircraftParams
	{
		public class FlightPlanPoint
		{
			public string ICAO { get; set; }
			public string Name { get; set; }
			public double Latitude { get; set; }
			public double Longitude { get; set; }
			public double Altitude { get; set; }		 
		}

		public Guid AircraftId { get; set; }

		/// <summary>
		/// FlightPlan, CrewIDs and PaxIDs all stay null until assigned.
		/// </summary>
		public List<FlightPlanPoint> FlightPlan { get; set; }

		public double FlightLevel { get; set; }

		//userId of the pilot of the flight
		public Guid PilotID { get; set; }

		//userId of the copilot, if there is one
		public Guid? CoPilotID { get; set; }

		//array of userIDs of crew members on the flight.
		public List<Guid> CrewIDs { get; set; }

		//array of userIDs of charter PAX on the flight.
		public List<Guid> PaxIDs { get; set; }
	}

	/// <summary>
	/// CompanyId may be null and AircraftIds may be left null, while Index and NumberOfAircrafts
	/// are 0 unless set.
	/// </summary>
	public class GetAircraftsParams
	{
		public Guid? CompanyId { get; set; }

		public Guid[] AircraftIds { get; set; }
		public int Index { get; set; }
		public int NumberOfAircrafts { get; set; }
	}

	public class GetFlyingAircraftIdsParams
	{
		/// <summary>
		/// Both flags start false explicitly, so a request that sets neither sends both as false.
		/// </summary>
		public bool IncludeAIs { get; set; } = false;

		public bool IncludePlayers { get; set; } = false;
	}

	public class GetFlyingAircraftIdsResult
	{
		public Guid[] AircraftIds { get; set; }
	}
}
