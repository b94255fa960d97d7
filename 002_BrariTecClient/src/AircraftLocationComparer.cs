/*
 * Treats two aircraft view models as equal when Formulae.ComputeDistance between their
 * TelerikLocation points is below 5.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
	public class AircraftLocationComparer : IEqualityComparer<VMGlobalAircraft>
	{
		public bool Equals(VMGlobalAircraft x, VMGlobalAircraft y)
		{
			var dis = Formulae.ComputeDistance(x.TelerikLocation.Latitude, x.TelerikLocation.Longitude, y.TelerikLocation.Latitude, y.TelerikLocation.Longitude);
			if (dis < 5)
			{
				return true;
			}
			return false;
		}

		public int GetHashCode(VMGlobalAircraft obj)
		{
			// A constant hash sends every comparison on to Equals, because a proximity test yields
			// no value that nearby aircraft could share.
			return 1;
		}

	}
}
