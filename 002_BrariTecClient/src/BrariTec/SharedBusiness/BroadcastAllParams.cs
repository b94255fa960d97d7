/*
 * Plain property classes for broadcasts, chat channel joins, tracker start, connected-company
 * queries and map data, with no logic. BroadcastAllParams carries an untyped Message alongside
 * both a nullable CompanyId and a CompanyIds list.
 */
using System;
using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
	public class StartTrackerParams
	{
		public Guid AircraftId { get; set; }
	}

	public class BroadcastAllParams
	{
		public BroadcastType BroadcastType { get; set; }
		public object Message { get; set; }
		public Guid? CompanyId { get; set; }
		public List<Guid> CompanyIds { get; set; }
	}

	public class ChatJoinChannelParams
	{
		public string ChannelShortname { get; set; }
	}

	public class BroadcastEmployeesParams
	{
		public Guid? FlightId { get; set; }
		public Guid? PeopleId { get; set; }
	}

	public class BroadcastAircraftParams
	{
		public BroadcastUpdateAircraft Aircraft { get; set; }
	}

	public class GetConnectedCompaniesParams
	{
		public Guid[] CompanyIds { get; set; }
	}

	/// <summary>
	/// Has no members at all.
	/// </summary>
	public class GetConnectedCompanyIdsParams
	{
	}

	public class GetMultiplayerMapDataParams
	{
		public Guid WorldId { get; set; }
	}
}
