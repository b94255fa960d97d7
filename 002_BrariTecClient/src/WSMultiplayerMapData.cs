/*
 * Holds the deserialized map payload. The constructor starts both lists empty, so a payload
 * without those members still yields empty lists.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;

namespace BrariTec.Client
{
	public class WSMultiplayerMapData
	{
		public List<People> Peoples { get; set; }
		public List<WOExtendedAircraft> Aircrafts { get; set; }
		public Nullable<DateTime> LastUpdateDate { get; set; }

		public WSMultiplayerMapData()
		{
			this.Peoples = new List<People>();
			this.Aircrafts = new List<WOExtendedAircraft>();
		}
	}
}
