/*
 * Treats two POI objects as equal when their Id values match, and hashes by Id so Distinct drops
 * repeats.
 */
using BrariTec.Api;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class POIEqualityComparer : IEqualityComparer<POI>
    {
        public bool Equals(POI x, POI y)
        {
            return x.Id == y.Id;
        }
        public int GetHashCode(POI obj)
        {
            return obj.Id.GetHashCode();
        }
    }
}
