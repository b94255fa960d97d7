/*
 * Indexes cargo and charter types by category and by owning airport, then picks a random type for
 * an airport through a chain of fallbacks. It tries types tied to the airport itself first, then
 * types tied to airports within 50 NM found through the airport index, then types with no airport.
 * After that it falls back to any type in the requested categories, and finally to the first
 * loaded type, throwing when none were loaded. Nearby airport Ids are memoized per airport as the
 * catalog is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrariTec.Api;

namespace BrariTec.Client
{
    /// <summary>
    /// Reference cargo/charter stereotypes plus airport-specific pools.
    /// </summary>
    public class FreelanceTypeCatalog
    {
        private readonly List<CargoType> _cargoTypes;
        private readonly List<CharterType> _charterTypes;
        /// <summary>
        /// _cargoByCategory holds every type, the Global map only types without an AirportId, and
        /// the airport map only those with one; the charter maps repeat this split.
        /// </summary>
        private readonly Dictionary<CargoTypeCategory, List<CargoType>> _cargoByCategory = new Dictionary<CargoTypeCategory, List<CargoType>>();
        private readonly Dictionary<CargoTypeCategory, List<CargoType>> _cargoByCategoryGlobal = new Dictionary<CargoTypeCategory, List<CargoType>>();
        private readonly Dictionary<Guid, List<CargoType>> _cargoByAirport = new Dictionary<Guid, List<CargoType>>();
        private readonly Dictionary<CharterTypeCategory, List<CharterType>> _charterByCategory = new Dictionary<CharterTypeCategory, List<CharterType>>();
        private readonly Dictionary<CharterTypeCategory, List<CharterType>> _charterByCategoryGlobal = new Dictionary<CharterTypeCategory, List<CharterType>>();
        private readonly Dictionary<Guid, List<CharterType>> _charterByAirport = new Dictionary<Guid, List<CharterType>>();
        /// <summary>
        /// Filled lazily by GetNearbyAirportIds, never cleared and keyed by airport Id only, so
        /// later calls reuse the list even when a different index is passed.
        /// </summary>
        private readonly Dictionary<Guid, List<Guid>> _nearbyIdsByAirport = new Dictionary<Guid, List<Guid>>();

        public FreelanceTypeCatalog(List<CargoType> cargoTypes, List<CharterType> charterTypes)
        {
            _cargoTypes = cargoTypes ?? new List<CargoType>();
            _charterTypes = charterTypes ?? new List<CharterType>();

            foreach (CargoType t in _cargoTypes)
            {
                Add(_cargoByCategory, t.CargoTypeCategory, t);
                if (!t.AirportId.HasValue)
                    Add(_cargoByCategoryGlobal, t.CargoTypeCategory, t);
                else
                    Add(_cargoByAirport, t.AirportId.Value, t);
            }

            foreach (CharterType t in _charterTypes)
            {
                Add(_charterByCategory, t.CharterTypeCategory, t);
                if (!t.AirportId.HasValue)
                    Add(_charterByCategoryGlobal, t.CharterTypeCategory, t);
                else
                    Add(_charterByAirport, t.AirportId.Value, t);
            }
        }

        private static void Add<TKey, TValue>(Dictionary<TKey, List<TValue>> dic, TKey key, TValue value)
        {
            if (!dic.TryGetValue(key, out List<TValue> l))
            {
                l = new List<TValue>();
                dic[key] = l;
            }
            l.Add(value);
        }

        /// <summary>
        /// A repeated category is added twice, doubling its weight in a random pick; an empty array
        /// gives an empty list.
        /// </summary>
        private static List<TValue> ForCategories<TKey, TValue>(Dictionary<TKey, List<TValue>> dic, TKey[] categories)
        {
            var result = new List<TValue>();
            foreach (TKey c in categories)
            {
                if (dic.TryGetValue(c, out List<TValue> l))
                    result.AddRange(l);
            }
            return result;
        }

        public List<CargoType> GetCargoTypesForCategories(params CargoTypeCategory[] categories)
        {
            return ForCategories(_cargoByCategory, categories);
        }

        private List<Guid> GetNearbyAirportIds(FreelanceAirport airport, FreelanceAirportIndex index)
        {
            if (_nearbyIdsByAirport.TryGetValue(airport.Id, out List<Guid> cached))
                return cached;
            // Searches 0 to 50 NM with the airport's own ICAO excluded and no size or runway
            // filter; closed airports never appear because they are not in the grid, and entries
            // with an empty Id are dropped.
            var ids = index.GetAirportsInRange(airport.Latitude, airport.Longitude, 0, 50, 0, airport.ICAO, null, null)
                .Where(a => a.Id != Guid.Empty)
                .Select(a => a.Id)
                .ToList();
            _nearbyIdsByAirport[airport.Id] = ids;
            return ids;
        }

        private List<TType> Resolve<TType, TCat>(FreelanceAirport airport, FreelanceAirportIndex index,
            TCat[] categories,
            Dictionary<Guid, List<TType>> byAirport,
            Dictionary<TCat, List<TType>> global,
            Func<TType, TCat> category)
        {
            // Without a usable Id there is nothing airport-specific to look up, so only
            // airport-independent types are used.
            if (airport == null || airport.Id == Guid.Empty)
                return ForCategories(global, categories);

            var cats = new HashSet<TCat>(categories);
            // Own-airport types win only if at least one matches a requested category; otherwise
            // the search widens instead of returning an empty list.
            if (byAirport.TryGetValue(airport.Id, out List<TType> atExact) && atExact.Count > 0)
            {
                List<TType> filtered = atExact.Where(t => cats.Contains(category(t))).ToList();
                if (filtered.Count > 0)
                    return filtered;
            }

            var pool = new List<TType>();
            foreach (Guid id in GetNearbyAirportIds(airport, index))
            {
                if (byAirport.TryGetValue(id, out List<TType> l))
                    pool.AddRange(l.Where(t => cats.Contains(category(t))));
            }

            // Nearby types are merged across all airports in range, so an airport with many
            // matching types carries more weight in the random pick.
            return pool.Count > 0 ? pool : ForCategories(global, categories);
        }

        public CargoType GetRandomCargoType(FreelanceRandom rand, FreelanceAirport airport, FreelanceAirportIndex index, params CargoTypeCategory[] categories)
        {
            List<CargoType> pool = Resolve(airport, index, categories, _cargoByAirport, _cargoByCategoryGlobal, t => t.CargoTypeCategory);
            // Resolve comes back empty only when no airport-independent type matches either; this
            // step then also admits airport-specific types from anywhere for those categories.
            if (pool.Count == 0)
            {
                List<CargoType> global = ForCategories(_cargoByCategory, categories);
                if (global.Count == 0)
                    return _cargoTypes.Count > 0 ? _cargoTypes[0] : throw new Exception("Cargo type reference data not loaded");
                return global[rand.Next(global.Count)];
            }
            return pool[rand.Next(pool.Count)];
        }

        public CharterType GetRandomCharterType(FreelanceRandom rand, FreelanceAirport airport, FreelanceAirportIndex index, params CharterTypeCategory[] categories)
        {
            List<CharterType> pool = Resolve(airport, index, categories, _charterByAirport, _charterByCategoryGlobal, t => t.CharterTypeCategory);
            // Same fallback chain as the cargo method, applied to charter types and their category
            // maps.
            if (pool.Count == 0)
            {
                List<CharterType> global = ForCategories(_charterByCategory, categories);
                if (global.Count == 0)
                    return _charterTypes.Count > 0 ? _charterTypes[0] : throw new Exception("Charter type reference data not loaded");
                return global[rand.Next(global.Count)];
            }
            return pool[rand.Next(pool.Count)];
        }
    }
}
