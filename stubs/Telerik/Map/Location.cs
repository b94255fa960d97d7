// Stand-in for Telerik UI for WPF: Location, a geographic point in degrees.
using System;
using System.Windows;

namespace Telerik.Windows.Controls.Map
{
    public struct Location
    {
        /// <summary>The location with no coordinates (both NaN).</summary>
        public static readonly Location Empty = new Location(double.NaN, double.NaN);

        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public bool IsEmpty => double.IsNaN(Latitude) || double.IsNaN(Longitude);

        /// <summary>The location under a point of the map's surface.</summary>
        public static Location GetCoordinates(RadMap map, Point point)
        {
            return map.GetLocation(point);
        }

        public static bool operator ==(Location a, Location b) => a.Equals(b);

        public static bool operator !=(Location a, Location b) => !a.Equals(b);

        public override bool Equals(object obj)
        {
            return obj is Location other && Latitude.Equals(other.Latitude) && Longitude.Equals(other.Longitude);
        }

        public override int GetHashCode()
        {
            return Latitude.GetHashCode() ^ (Longitude.GetHashCode() * 397);
        }

        public override string ToString()
        {
            return FormattableString.Invariant($"{Latitude},{Longitude}");
        }
    }
}
