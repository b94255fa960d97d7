using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    /// <summary>
    /// Builds the inputs for freelance offer generation from the client caches
    /// (LocalAirportsCache / MissionsBusiness.All*Types / LocalPOIsCache) and the
    /// SOAP client (GetAircraftClasses / GetMissionTypes / GetIncidentLocations).
    ///
    /// The indexes are built under a lock and memoized so they are not rebuilt
    /// on every call; they are rebuilt when the underlying catalog reference changes.
    /// </summary>
    public static class FreelanceGenerationSources
    {
        /// <summary>
        /// Guards every memoized field below, so concurrent callers never see a half-rebuilt index
        /// or catalog.
        /// </summary>
        private static readonly object Lock = new object();

        // Catalog references backing the memoized indexes. A different reference
        // rebuilds the matching index. Incidents are refreshed only when the
        // departure airport changes.
        private static List<Airport> _indexedAirports;
        private static FreelanceAirportIndex _index;

        private static List<CargoType> _catalogCargoTypes;
        private static List<CharterType> _catalogCharterTypes;
        private static FreelanceTypeCatalog _types;

        private static List<POI> _catalogPois;
        private static FreelancePoiCatalog _pois;

        private static FreelanceAircraftClasses _aircraftClasses;
        private static List<MissionType> _missionTypes;
        private static Guid? _incidentsAirportId;
        private static List<IncidentLocation> _incidents;

        /// <summary>
        /// Returns a context built from shared memoized objects, so callers get the same instances
        /// across calls until a catalog reference changes. Holds the lock across the SOAP calls, so
        /// a slow first fetch blocks other callers.
        /// </summary>
        public static FreelanceGenerationContext BuildContext(Airport departure)
        {
            var soap = GlobalData.Instance.SoapClient;
            var accessParams = GlobalData.Instance.AccessParams;
            var company = GlobalData.Instance.CurrentCompany;

            // Memoized components:
            //   * airport index / types catalog / POI catalog: rebuilt whenever the
            //     raw catalog reference changes.
            //   * aircraft classes and mission types: fetched once.
            //   * incidents: refreshed only when the departure airport changes.
            lock (Lock)
            {
                var airports = LocalAirportsCache.Instance.SystemAirports;
                // This is a reference check, not a content check: a cache that is changed in place
                // keeps the stale index.
                if (_index == null || !ReferenceEquals(_indexedAirports, airports))
                {
                    _index = new FreelanceAirportIndex(airports);
                    _indexedAirports = airports;
                }

                // Both the cargo and the charter catalog must be unchanged to reuse the types
                // catalog; replacing either one rebuilds it from both.
                if (_types == null || !ReferenceEquals(_catalogCargoTypes, MissionsBusiness.AllCargoTypes)
                    || !ReferenceEquals(_catalogCharterTypes, MissionsBusiness.AllCharterTypes))
                {
                    _catalogCargoTypes = MissionsBusiness.AllCargoTypes;
                    _catalogCharterTypes = MissionsBusiness.AllCharterTypes;
                    _types = new FreelanceTypeCatalog(_catalogCargoTypes, _catalogCharterTypes);
                }

                // Loads POIs on demand so the catalog is never built from a null list on first
                // use.
                if (LocalPOIsCache.POIs == null)
                {
                    LocalPOIsCache.LoadPOIs();
                }
                if (_pois == null || !ReferenceEquals(_catalogPois, LocalPOIsCache.POIs))
                {
                    _catalogPois = LocalPOIsCache.POIs;
                    _pois = new FreelancePoiCatalog(_catalogPois);
                }

                // Fetched once per process; classes added on the server later are not seen until
                // restart.
                if (_aircraftClasses == null)
                {
                    _aircraftClasses = new FreelanceAircraftClasses(soap.GetAircraftClasses());
                }

                if (_missionTypes == null)
                {
                    // Memoized like the aircraft classes; the company id used is whichever company
                    // was current on the first call.
                    _missionTypes = soap.GetMissionTypes(accessParams, company.Id).Content;
                }

                // Starts null, so the first call always fetches. Departing twice from the same
                // airport reuses the earlier incidents.
                if (_incidentsAirportId != departure.Id)
                {
                    // A null Content is stored as an empty list so the context never carries null
                    // incidents.
                    _incidents = soap.GetIncidentLocations(accessParams, company.Id,
                        departure.Latitude, departure.Longitude, 0, 0).Content
                        ?? new List<IncidentLocation>();
                    _incidentsAirportId = departure.Id;
                }

                // A snapshot of the favorites taken now; favorites changed after this call do not
                // affect the returned lambda.
                var favorites = new HashSet<Guid>(
                    (LocalConf.Current.FavAirports ?? new List<LocalConf.FavAirport>()).Select(f => f.AirportId));

                return new FreelanceGenerationContext
                {
                    Airports = _index,
                    Types = _types,
                    Pois = _pois,
                    AircraftClasses = _aircraftClasses,
                    MissionTypes = _missionTypes,
                    Company = company,
                    IncidentLocations = _incidents,
                    IsFavoriteAirport = id => favorites.Contains(id),
                    // The level of the best company-loyalty boost covering the given airports.
                    FreelanceBoostLevel = ids =>
                    {
                        // A null result means no loyalty boost applies, giving a null level rather
                        // than zero.
                        AirportBoost best = LocalAirportsCache.Instance.GetBestBoost(ids, AirportBoostShortId.FreelanceRoute);
                        return best == null ? (int?)null : best.Level;
                    },
                    ComputeHash = MissionsBusiness.ComputeMissionHash
                };
            }
        }

        /// <summary>
        /// Removes missions that use airports not present in the vanilla scenery of the
        /// configured simulator, when the current company only uses vanilla airports.
        /// </summary>
        public static List<Mission> HideMissionsOutsideSimulator(List<Mission> missions)
        {
            var company = GlobalData.Instance.CurrentCompany;
            // Returns the same list instance, unfiltered, when the filter does not apply.
            if (company.NoSimulator || !company.UseOnlyVanillaAirports)
                return missions;

            // The simulator is read once per call, and every mission is checked against it.
            var sim = (SimConnectorEnum)LocalConf.Current.SimConnector;
            Func<Airport, bool> inSim = airport =>
            {
                // A null airport is treated as present, so missing data never hides a mission.
                if (airport == null)
                    return true;
                switch (sim)
                {
                    case SimConnectorEnum.P3Dx32:
                    case SimConnectorEnum.P3Dx64:
                        return !airport.IsNotInVanillaP3D;
                    case SimConnectorEnum.FS2020:
                        return !airport.IsNotInVanillaFS2020;
                    case SimConnectorEnum.FSX:
                        return !airport.IsNotInVanillaFSX;
                    case SimConnectorEnum.XPlane:
                        return !airport.IsNotInVanillaXPLANE;
                    default:
                        return true;
                }
            };

            // These mission types are never hidden by this check.
            var multiAirportExempt = new HashSet<string> { "SIGHT_SEEING", "RESCUE", "FIGHTER_TOUR", "UNDERCOVER" };

            // Always returns a new list, even when nothing is removed.
            return missions.Where(m =>
            {
                if (m.MissionType != null && multiAirportExempt.Contains(m.MissionType.ShortName))
                    return true;

                // Cargos come before charters in the concatenation, so when both share a leg index
                // the cargo's airports represent that leg. For example, cargo leg 0 A to B and
                // charter leg 0 A to C give only A to B.
                var legs = m.Cargos.Select(c => new
                    {
                        c.LegIndex,
                        From = c.DepartureAirport,
                        To = c.DestinationAirport
                    })
                    .Concat(m.Charters.Select(c => new
                    {
                        c.LegIndex,
                        From = c.DepartureAirport,
                        To = c.DestinationAirport
                    }))
                    .GroupBy(l => l.LegIndex)
                    .OrderBy(g => g.Key)
                    .Select(g => g.First())
                    .ToList();

                // The first leg's departure airport is not checked; every other
                // airport of the legs must exist in the simulator.
                string anchorIcao = legs.Count > 0 && legs[0].From != null
                    ? legs[0].From.ICAO
                    : null;

                // The anchor is excluded by ICAO, case-insensitively, wherever it appears, so a
                // later leg returning to the first departure airport is also not checked. A
                // mission with no legs passes, because All is true on an empty sequence.
                return legs.SelectMany(l => new[] { l.From, l.To })
                    .Where(a => a != null && !string.Equals(a.ICAO, anchorIcao, StringComparison.OrdinalIgnoreCase))
                    .All(inSim);
            }).ToList();
        }

    }
}
