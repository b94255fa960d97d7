/*
 * Holds a departure and an arrival location and derives a raised midpoint between them. The
 * midpoint sits at the mean longitude, and its latitude is raised above the higher endpoint by the
 * longitude span divided by a tension value.
 */
using BrariTec.Api;
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
	public class TripPartModel2
	{
		private int _tension;

		public TripPartModel2(Location start, Location end, int tension = 8)
		{
			DepartureLocation = start;
			ArrivalLocation = end;
			_tension = tension;
		}

		public Location DepartureLocation { get; set; }

		public Location ArrivalLocation { get; set; }

		public Location MiddleLocation
		{
			get
			{
				return CalculateMiddleLocation(this.DepartureLocation, this.ArrivalLocation, _tension);
			}
		}

		public static Location CalculateMiddleLocation(Location start, Location end, double tension)
		{
			var ret = new Location();
			ret.Longitude = (start.Longitude + end.Longitude) / 2;
			// Example: latitudes 10 and 20, longitudes 0 and 40, tension 8 give longitude 20 and
			// latitude 20 + 40 / 8 = 25; a larger tension gives a smaller rise.
			ret.Latitude = Math.Max(start.Latitude, end.Latitude) + (Math.Abs(start.Longitude - end.Longitude) / tension);
			return ret;
		}
	}
}
