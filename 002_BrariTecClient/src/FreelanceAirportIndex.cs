/*
 * Builds an airport index once in the constructor, then answers lookups by Id or ICAO and searches
 * for airports within a distance band around a point. Each airport with an ICAO becomes a
 * FreelanceAirport entry stored in a list and two lookup tables. Every entry that is not closed is
 * also bucketed by the floor of its latitude and longitude. GetAirportsInRange works out which
 * cells can hold matches, scans only those buckets, filters each entry and returns the survivors
 * sorted by ICAO.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using BrariTec.Api;

namespace BrariTec.Client
{
    /// <summary>
    /// Fast range queries over the airport list: bucket by 1° lat/lng grid cell and scan only
    /// the cells overlapping the search annulus.
    /// </summary>
    public class FreelanceAirportIndex
    {
        private readonly List<FreelanceAirport> _list = new List<FreelanceAirport>();
        private readonly Dictionary<string, FreelanceAirport> _byIcao = new Dictionary<string, FreelanceAirport>();
        private readonly Dictionary<Guid, FreelanceAirport> _byId = new Dictionary<Guid, FreelanceAirport>();
        /// <summary>
        /// Keys are "floorLat,floorLng" strings; an airport at 47.3, -122.9 lands in cell "47,-123"
        /// because Math.Floor rounds negatives down.
        /// </summary>
        private readonly Dictionary<string, List<FreelanceAirport>> _grid = new Dictionary<string, List<FreelanceAirport>>();

        public FreelanceAirportIndex(IEnumerable<Airport> airports)
        {
            foreach (Airport a in airports)
            {
                if (string.IsNullOrEmpty(a.ICAO))
                    continue;

                FreelanceAirport entry = ToEntry(a);
                _list.Add(entry);
                // A repeated ICAO or Id replaces the earlier entry in the lookup table, while the
                // list keeps both.
                _byIcao[entry.ICAO] = entry;
                if (entry.Id != Guid.Empty)
                    _byId[entry.Id] = entry;

                // Type is "closed" only when the source airport is closed, and such entries never
                // come out of GetAirportsInRange because it reads only the grid.
                if (entry.Type == "closed")
                    continue; // closed airports are included in list/search but not grid-indexed

                string key = ((int)Math.Floor(entry.Latitude)) + "," + ((int)Math.Floor(entry.Longitude));
                if (!_grid.TryGetValue(key, out List<FreelanceAirport> bucket))
                {
                    bucket = new List<FreelanceAirport>();
                    _grid[key] = bucket;
                }
                bucket.Add(entry);
            }
        }

        public static FreelanceAirport FromAirport(Airport airport)
        {
            return airport == null ? null : ToEntry(airport);
        }

        private static FreelanceAirport ToEntry(Airport a)
        {
            int flags = 0;
            if (a.HasLights) flags |= 1;
            if (a.IsMilitary) flags |= 2;
            if (a.HasHelipad) flags |= 8;
            if (a.HasWaterRunway) flags |= 16;

            bool heli = a.HasHelipad && a.HasNoRunways;
            bool sea = a.HasWaterRunway && !a.HasLandRunway;

            // Precedence is closed, then heli (helipad and no runways), then sea (water runway and
            // no land runway), then size; Size 3 gives "s3", while Size 7 or -1 gives "s0".
            string type;
            if (a.IsClosed)
                type = "closed";
            else if (heli)
                type = "heli";
            else if (sea)
                type = "sea";
            else
                type = (a.Size >= 0 && a.Size <= 5) ? "s" + a.Size : "s0";

            // Negative runway lengths become null, which FreelanceRunwayRule treats as unknown and
            // so never as a reason to reject.
            return new FreelanceAirport
            {
                Source = a,
                Id = a.Id,
                ICAO = a.ICAO,
                Latitude = a.Latitude,
                Longitude = a.Longitude,
                Type = type,
                Flags = flags,
                LongestRunwayLength = a.LongestRunwayLength < 0 ? (int?)null : a.LongestRunwayLength,
                LongestHardRunwayLength = a.LongestHardRunwayLength < 0 ? (int?)null : a.LongestHardRunwayLength,
                IsInSimbrief = a.IsInSimbrief
            };
        }

        public FreelanceAirport GetById(Guid id)
        {
            return _byId.TryGetValue(id, out FreelanceAirport a) ? a : null;
        }

        public FreelanceAirport GetByIcao(string icao)
        {
            if (string.IsNullOrEmpty(icao))
                return null;
            // Only the query is upper-cased; stored keys are the ICAO strings exactly as the
            // source airports supplied them.
            return _byIcao.TryGetValue(icao.ToUpperInvariant(), out FreelanceAirport a) ? a : null;
        }

        public List<FreelanceAirport> GetAirportsInRange(double lat, double lng, double minNM, double maxNM,
            int minSize, string excludeIcao, AircraftType aircraftTypeForAccess,
            FreelanceAircraftClasses classes)
        {
            var result = new List<FreelanceAirport>();

            double d2r = Math.PI / 180;
            // One degree of latitude is about 60 NM, so 30 NM of slack is added and at least one
            // degree is kept; maxNM 90 gives a 2° margin, and lat 45.5 scans rows 43 to 47.
            double latDegMargin = Math.Max((maxNM + 30) / 60.0, 1);
            int minLat = (int)Math.Max(-90, Math.Floor(lat - latDegMargin));
            int maxLat = (int)Math.Min(90, Math.Floor(lat + latDegMargin));

            double cosLat = Math.Cos(lat * d2r);
            // The longitude half-width is asin(sin(margin)/cos(lat)); near the poles this ratio
            // reaches 1 or becomes infinite, and the negated comparison also catches NaN, so all
            // 360 columns are scanned.
            double sinRatio = latDegMargin >= 90 ? double.PositiveInfinity : Math.Sin(latDegMargin * d2r) / cosLat;
            int minLng, lngCount;
            if (!(sinRatio < 1) || latDegMargin >= 180)
            {
                minLng = -180;
                lngCount = 360;
            }
            else
            {
                // Continuing the example with lng 10.2: sin 2° / cos 45.5° ≈ 0.0498, asin gives
                // about 2.86°, so columns 7 to 13 are read (lngCount 7).
                double lngDegMargin = Math.Max(Math.Asin(sinRatio) / d2r, 1);
                if (lngDegMargin >= 180)
                {
                    minLng = -180;
                    lngCount = 360;
                }
                else
                {
                    minLng = (int)Math.Floor(lng - lngDegMargin);
                    lngCount = (int)Math.Min(360, Math.Floor(lng + lngDegMargin) - minLng + 1);
                }
            }

            for (int gLat = minLat; gLat <= maxLat; gLat++)
            {
                for (int i = 0; i < lngCount; i++)
                {
                    if (!_grid.TryGetValue(gLat + "," + WrapLng(minLng + i), out List<FreelanceAirport> bucket))
                        continue;

                    foreach (FreelanceAirport c in bucket)
                    {
                        if (excludeIcao != null && c.ICAO == excludeIcao)
                            continue;

                        // An entry with no TypeSize passes only when minSize is 0 or less.
                        if (c.TypeSize.HasValue ? c.TypeSize.Value < minSize : minSize > 0)
                            continue;

                        if (aircraftTypeForAccess != null && FreelanceRunwayRule.Rejects(aircraftTypeForAccess, c, classes))
                            continue;

                        double d = FreelanceGeo.Haversine(lat, lng, c.Latitude, c.Longitude);
                        // Both ends of the band are inclusive; the cell scan is only coarse, so
                        // this is the real distance test.
                        if (d < minNM || d > maxNM)
                            continue;

                        result.Add(c);
                    }
                }
            }

            // Sorting uses the fixed en-US culture with StringSort, so the order does not depend
            // on the machine's current culture.
            return result.OrderBy(a => a.ICAO, Comparer<string>.Create((x, y) => IcaoCompare.Compare(x, y, CompareOptions.StringSort))).ToList();
        }

        // Culture-aware ICAO comparison.
        private static readonly CompareInfo IcaoCompare = CultureInfo.GetCultureInfo("en-US").CompareInfo;

        // Keep wrapped lng in [-180, 180).
        private static int WrapLng(int deg)
        {
            // Adding 360 before the second modulo keeps negative remainders positive; 181 maps to
            // -179 and -181 maps to 179.
            return ((deg + 180) % 360 + 360) % 360 - 180;
        }
    }
}
