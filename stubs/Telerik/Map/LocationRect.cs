// Stand-in for Telerik UI for WPF: LocationRect, a geographic box between two corners.
namespace Telerik.Windows.Controls.Map
{
    public struct LocationRect
    {
        public LocationRect(Location corner1, Location corner2)
        {
            North = System.Math.Max(corner1.Latitude, corner2.Latitude);
            South = System.Math.Min(corner1.Latitude, corner2.Latitude);
            East = System.Math.Max(corner1.Longitude, corner2.Longitude);
            West = System.Math.Min(corner1.Longitude, corner2.Longitude);
        }

        public double North { get; set; }

        public double South { get; set; }

        public double East { get; set; }

        public double West { get; set; }

        /// <summary>Height in degrees of latitude.</summary>
        public double Height => North - South;

        /// <summary>Width in degrees of longitude.</summary>
        public double Width => East - West;

        /// <summary>True for a box with no area (as the parameterless one) or NaN corners.</summary>
        public bool IsEmpty => !(Height > 0) || !(Width > 0);

        public bool Contains(Location location)
        {
            return location.Latitude <= North && location.Latitude >= South
                && location.Longitude <= East && location.Longitude >= West;
        }

        public static bool operator ==(LocationRect a, LocationRect b) => a.Equals(b);

        public static bool operator !=(LocationRect a, LocationRect b) => !a.Equals(b);

        public override bool Equals(object obj)
        {
            return obj is LocationRect other && North.Equals(other.North) && South.Equals(other.South)
                && East.Equals(other.East) && West.Equals(other.West);
        }

        public override int GetHashCode()
        {
            return North.GetHashCode() ^ South.GetHashCode() * 17 ^ East.GetHashCode() * 31 ^ West.GetHashCode() * 397;
        }
    }
}
