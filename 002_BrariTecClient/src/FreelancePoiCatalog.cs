/*
 * Picks a random enabled point of interest within a distance band around a position, from a list
 * fixed at construction.
 */
using System.Collections.Generic;
using System.Linq;

using BrariTec.Api;

namespace BrariTec.Client
{
    public class FreelancePoiCatalog
    {
        private readonly List<POI> _pois;

        public FreelancePoiCatalog(List<POI> pois)
        {
            _pois = pois ?? new List<POI>();
        }

        /// <summary>
        /// Every call rescans the full list; both band ends are inclusive, and null is returned
        /// when nothing qualifies, so minNM 10 with maxNM 5 always yields null.
        /// </summary>
        public POI GetRandomPOIInRange(FreelanceRandom rand, double lat, double lng, double minNM, double maxNM)
        {
            List<POI> pool = _pois.Where(p =>
            {
                if (p.IsDisabled)
                    return false;
                double d = FreelanceGeo.Haversine(lat, lng, p.Latitude, p.Longitude);
                return minNM <= d && d <= maxNM;
            }).ToList();
            if (pool.Count == 0)
                return null;
            return pool[rand.Next(0, pool.Count)];
        }
    }
}
