/*
 * Chat message shapes. ChatParams carries outgoing text and a channel shortname, while
 * ChatBroadcast adds a company shortname, date, colour, anonymity flag, prefix and the full
 * ChatChannel definition. RequestSimulatorDataResult keeps its aircraft type and position
 * nullable.
 */
using System;

namespace BrariTec.SharedBusiness
{
	public class ChatParams
	{
		public string Message { get; set; }
		public string ChannelShortname { get; set; }
	}

	public class ChatBroadcast
	{
		public string CompanyShortname { get; set; }
		public string Message { get; set; }
		public string ChannelShortname { get; set; }
		public DateTime Date { get; set; }
		public bool IsAnonymous { get; set; }
		public string Color { get; set; }

		public ChatChannel ChannelDefinition { get; set; }
		public string Prefix { get; set; }
	}

	public class RequestSimulatorDataResult
	{
		public bool IsSimulatorConnected { get; set; }
		public Guid? AircraftTypeId { get; set; }
		public double? Latitude { get; set; }
		public double? Longitude { get; set; }
	}
}
