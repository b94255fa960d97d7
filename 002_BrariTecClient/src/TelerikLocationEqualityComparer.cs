/*
 * Compares map locations, treating two of them as equal when their latitude and longitude match
 * exactly.
 */
using System.Collections.Generic;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class TelerikLocationEqualityComparer : IEqualityComparer<Location>
    {
        public bool Equals(Location x, Location y)
        {
            return x.Latitude == y.Latitude && x.Longitude == y.Longitude;
        }

        public int GetHashCode(Location obj)
        {
            return obj.GetHashCode();
        }
    }
}
