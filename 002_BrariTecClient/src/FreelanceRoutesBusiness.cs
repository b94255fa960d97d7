/*
 * Builds a flight schedule for one aircraft type from a pool of candidate routes. The first entry
 * point invents routes between every ordered pair of favourite airports, with random UTC departure
 * times, and passes them to the second. The second filters routes by distance band, airport
 * usability and, optionally, average speed, then shuffles them. It then runs a depth-first search
 * (SelectRoutes) from each hub in turn for a chain of legs that returns to that hub. If no loop
 * exists, it looks for one leg fewer ending near the hub and appends a computed ferry leg. The
 * search reads static state, the filtered pool and per-airport caches, which the second entry
 * point resets before searching.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public static class FreelanceRoutesBusiness
    {
        /// <summary>
        /// Shared generator for departure times and for every shuffle; shuffles use it as a random
        /// sort key.
        /// </summary>
        private static Random _random = new Random();

        /// <summary>
        /// Upper speed factor of VC, used both by the speed filter and by the band in which arrival
        /// times are recomputed.
        /// </summary>
        const double SPEED_FACTOR_MAX = 1.2d;
        /// <summary>
        /// Fraction of VC assumed as cruise speed when arrival times are recomputed.
        /// </summary>
        const double SPEED_FACTOR_AVG = 0.85d;
        
        /// <summary>
        /// Shuffled routes per departure airport, filled lazily by SelectRoutes and cleared once
        /// per schedule generation, since they derive from _availableRoutes.
        /// </summary>
        private static Dictionary<Guid, List<VMAirlabsRoute>> _routesCacheDic = new Dictionary<Guid, List<VMAirlabsRoute>>();
        /// <summary>
        /// Maps an airport Id to the search depths already found to lead nowhere; entries depend on
        /// the start airport and leg count, so they are cleared before each hub search.
        /// </summary>
        private static Dictionary<Guid, List<int>> _searchedAirportsCacheDic = new Dictionary<Guid, List<int>>();
        /// <summary>
        /// Filtered, shuffled pool that SelectRoutes searches; it must be assigned before any
        /// search.
        /// </summary>
        private static List<VMAirlabsRoute> _availableRoutes;

        /// <summary>
        /// Throws unless at least two airports are given. Each ordered pair inside the inclusive
        /// distance band yields one synthetic route, so A to B and B to A are separate candidates
        /// with independent times. The result goes to the second overload with no airline and the
        /// speed filter on.
        /// </summary>
        public static FreelanceRouteSchedule GenerateFreelanceRouteSchedule(List<Airport> favAirports, AircraftType aircraftType, Airport selectedAirportHub, int flightsCount, int distanceMinNM, int distanceMaxNM, int startFlightNumber)
        {
            if (favAirports.Count <= 1)
            {
                throw new Exception("Please select at least 2 airports to generate a weekly schedule.");
            }

            // We search for a route between two airports which are located between distanceMinNM and distanceMaxNM

            var fr24Routes = new List<FR24Route>();

            foreach (var airport in favAirports)
            {
                var otherAirports = favAirports.Where(a => a.Id != airport.Id).ToList();

                foreach (var nextAirport in otherAirports)
                {
                    var distance = BrariTec.SharedBusiness.SharedFormulae.ComputeDistance(airport.Latitude, airport.Longitude, nextAirport.Latitude, nextAirport.Longitude);

                    if (distance < distanceMinNM || distance > distanceMaxNM)
                    {
                        continue;
                    }

                    /* Estimation approximative de l'heure de départ et d'arrivée */
                    double departureTime = 0;

                    if(airport.TimeOffsetInSec.HasValue)
                    {
                        // Subtracting the offset in hours turns a local hour into UTC; four draws
                        // of 0 to 6 sum to 0 to 24, peaking at 12, so local departures cluster
                        // near midday. Example: an offset of 7200 s and a sum of 12 give 10.0 UTC.
                        departureTime = - airport.TimeOffsetInSec.Value / 3600d + (_random.Next(7) + _random.Next(7) + _random.Next(7) + _random.Next(7));
                    }
                    else
                    {
                        // Without an offset, a uniform whole UTC hour from 0 to 23 is used.
                        departureTime = _random.Next(24);
                    }

                    // Jitter in 5-minute steps, from -30 to +25 minutes.
                    var cyclingTerm = (1.0 / 12) * (_random.Next(12) - 6);
                    departureTime += cyclingTerm;

                    // Single wrap into 0 to 24; exactly 24 is left as is.
                    if (departureTime < 0)
                    {
                        departureTime += 24;
                    }
                    else if (departureTime > 24)
                    {
                        departureTime -= 24;
                    }

                    // Duration is 0.9 × distance / VC hours, e.g. 450 NM at VC 300 gives 1.35 h;
                    // the arrival is not wrapped and may exceed 24.
                    var arrivalTime = departureTime + (distance / aircraftType.designSpeedVC * 0.9d);

                    var route = new FR24Route()
                    {
                        DepartureAirportId = airport.Id,
                        ArrivalAirportId = nextAirport.Id,
                        DepartureTimeHoursUTC = departureTime,
                        ArrivalTimeHoursUTC = arrivalTime,
                    };

                    fr24Routes.Add(route);
                }
            }

            var routes = fr24Routes.Select(r => new VMAirlabsRoute(r, null)).ToList();

            return GenerateFreelanceRouteSchedule(null, routes, aircraftType, selectedAirportHub, flightsCount, distanceMinNM, distanceMaxNM, true, startFlightNumber);
        }

        /// <summary>
        /// Throws when routes is empty or when no chain is found. Builds one FreelanceRouteFlight
        /// per selected route, in search order, plus a trailing ferry leg when the fallback search
        /// was used.
        /// </summary>
        public static FreelanceRouteSchedule GenerateFreelanceRouteSchedule(VMAirlabsAirline airline, List<VMAirlabsRoute> routes, AircraftType aircraftType, Airport selectedAirportHub, int flightsCount, int distanceMinNM, int distanceMaxNM, bool filterOnSpeed, int startFlightNumber)
        {
            if (routes.Count == 0)
            {
                throw new Exception("No routes available to generate a weekly schedule.");
            }

            // Routes with unresolved airports are dropped first, because every later filter and
            // the search dereference both airports.
            var availableRoutes = routes.Where(r => r.DepartureAirport != null && r.ArrivalAirport != null);
            availableRoutes = availableRoutes.Where(r => distanceMinNM <= r.FlightDistanceNM && r.FlightDistanceNM <= distanceMaxNM);
            availableRoutes = availableRoutes.Where(r => LocalAirportsCache.CanUse(r.DepartureAirport, aircraftType) && LocalAirportsCache.CanUse(r.ArrivalAirport, aircraftType));

            if (filterOnSpeed)
            {
                // With VC 300, the kept band is 135 to 360 kt, inclusive.
                var minSpeed = aircraftType.designSpeedVC * 0.45;
                var maxSpeed = aircraftType.designSpeedVC * SPEED_FACTOR_MAX;

                availableRoutes = availableRoutes.Where(r => minSpeed <= r.AverageSpeed && r.AverageSpeed <= maxSpeed);
            }

            // The lazy filter chain is evaluated once here, into a randomly ordered list.
            _availableRoutes = availableRoutes.OrderBy(r => _random.Next()).ToList();

            List<VMAirlabsRoute> selectedRoutes = null;
            // Per-airport lists cached from an earlier pool would be stale, so they are dropped.
            _routesCacheDic.Clear();

            var hubs = new List<Airport>();

            if (selectedAirportHub == null)
            {
                // Hubs are derived from the unfiltered routes argument, so a hub may have no
                // usable route; its search then fails and the next hub is tried.
                hubs = ComputeHubs(routes).OrderBy(r => _random.Next()).ToList();
            }
            else
            {
                hubs = new List<Airport>() { selectedAirportHub };
            }

            foreach (var hub in hubs)
            {
                _searchedAirportsCacheDic.Clear();

                // With one flight no return is required, and SelectRoutes takes any single route
                // from the hub.
                var roundTripNeeded = flightsCount > 1;
                selectedRoutes = SelectRoutes(hub, hub, 0, flightsCount, roundTripNeeded);

                // SelectRoutes can return an empty list rather than null when the hub has no route
                // and maxCount is 1, hence both checks.
                if (selectedRoutes != null && selectedRoutes.Count > 0)
                {
                    break;
                }
            }

            // Fallback : we try resolving without a roundtrip constraint
            var ferryDistanceConstraintsOn = false;

            // The fallback asks for flightsCount - 1 legs whose last leg ends within 150 of the
            // hub but not at it; the ferry added below restores the leg count. With flightsCount 2
            // the single-leg branch applies, so any route from the hub qualifies.
            if ((selectedRoutes == null || selectedRoutes.Count == 0) && flightsCount > 1)
            {
                ferryDistanceConstraintsOn = true;

                foreach (var hub in hubs)
                {
                    _searchedAirportsCacheDic.Clear();

                    selectedRoutes = SelectRoutes(hub, hub, 0, flightsCount - 1, false);

                    if (selectedRoutes != null && selectedRoutes.Count > 0)
                    {
                        break;
                    }
                }
            }

            if (selectedRoutes == null || selectedRoutes.Count == 0)
            {
                throw new Exception("Cannot find a weekly schedule with specified parameters.");
            }

            var flights = new List<FreelanceRouteFlight>();

            for (var i = 0; i < selectedRoutes.Count; i ++)
            {
                var route = selectedRoutes[i];
                var arrivalTime = route.ArrivalTime.TotalHours;

                // Routes faster than 0.85 × VC but not above 1.2 × VC get an arrival recomputed at
                // 0.85 × VC, wrapped once and rounded up to the next 5 minutes. Example: VC 300
                // gives 255 kt, and 500 NM takes 1.9608 h. A departure of 10.0 then gives 11.9608,
                // and ceil(143.53) / 12 = 12.0.
                if (aircraftType.designSpeedVC * SPEED_FACTOR_AVG < route.AverageSpeed && route.AverageSpeed <= aircraftType.designSpeedVC * SPEED_FACTOR_MAX)
                {
                    var distanceNM = route.FlightDistanceNM;
                    var speedKT = aircraftType.designSpeedVC * SPEED_FACTOR_AVG;
                    var timeInHrs = distanceNM / speedKT;

                    arrivalTime = route.DepartureTime.TotalHours + timeInHrs;

                    if (arrivalTime > 24)
                    {
                        arrivalTime -= 24;
                    }

                    arrivalTime = Math.Ceiling(arrivalTime * 12) / 12;
                }

                var flightNumber = string.Empty;

                // Airline schedules use the airline ICAO code plus the route's own number.
                // Otherwise the number is the company code plus startFlightNumber + i, e.g. 100,
                // 101, 102.
                if (airline != null)
                {
                    flightNumber = $"{airline.Airline.icao_code}{route.Route.flight_number}";
                }
                else
                {
                    flightNumber = $"{GlobalData.Instance.CurrentCompany.AirlineCode}{startFlightNumber + i}";
                }

                var freelanceRouteFlight = new FreelanceRouteFlight()
                {
                    ArrivalAirportId = route.ArrivalAirport.Id,
                    ArrivalAirport = route.ArrivalAirport,
                    ArrivalTimeUTCHours = arrivalTime,
                    DepartureAirport = route.DepartureAirport,
                    DepartureAirportId = route.DepartureAirport.Id,
                    DepartureTimeUTCHours = route.DepartureTime.TotalHours,
                    Order = i,
                    FR24Route = route.Route,
                    FR24RouteId = route.Route.Id,
                    FlightNumber = flightNumber
                };

                // An empty route Id is stored as a null foreign key instead of Guid.Empty.
                if (route.Route.Id == System.Guid.Empty)
                {
                    freelanceRouteFlight.FR24RouteId = null;
                }

                flights.Add(freelanceRouteFlight);
            }

            // The ferry runs from the last leg's arrival airport back to the first leg's departure
            // airport.
            if (ferryDistanceConstraintsOn)
            {
                var firstRouteFlight = flights.First();
                var lastRouteFlight = flights.Last();

                // The ferry departs 2 hours after the last leg's arrival time.
                var arrivalTimeUTCHours = lastRouteFlight.ArrivalTimeUTCHours + 2;

                if (arrivalTimeUTCHours > 24)
                {
                    arrivalTimeUTCHours -= 24;
                }

                // The last leg's distance over its scheduled duration, corrected by 24 h when it
                // crosses midnight, is reused as the ferry speed.
                var lastFlightDistanceNM = Formulae.ComputeDistance(lastRouteFlight.DepartureAirport.Latitude, lastRouteFlight.DepartureAirport.Longitude, lastRouteFlight.ArrivalAirport.Latitude, lastRouteFlight.ArrivalAirport.Longitude);
                var lastFlightHours = lastRouteFlight.ArrivalTimeUTCHours - lastRouteFlight.DepartureTimeUTCHours;

                if (lastFlightHours < 0)
                {
                    lastFlightHours += 24;
                }

                var averageSpeedLastFlight = lastFlightDistanceNM / lastFlightHours;

                const double PARKING_TIME = 20 / 60.0;

                // Estimation rucidus très approximative
                var timeInHours = Math.Round(Formulae.ComputeDistance(firstRouteFlight.DepartureAirport.Latitude, firstRouteFlight.DepartureAirport.Longitude, lastRouteFlight.ArrivalAirport.Latitude, lastRouteFlight.ArrivalAirport.Longitude) / averageSpeedLastFlight * 12) / 12
                    + PARKING_TIME; // 20 minutes de parking entre les deux
                
                // Ferry time is distance / speed rounded to 5 minutes, plus 20 minutes of parking.
                // Example: 120 at 240 kt gives 0.5 h + 0.333 h; departing at 23.5, it arrives at
                // 24.333, wrapped to 0.333.
                var ferryArrivalHours = arrivalTimeUTCHours + timeInHours;

                if (ferryArrivalHours > 24)
                {
                    ferryArrivalHours -= 24;
                }

                // Order takes flights.Count before the add, so it continues the leg indices.
                flights.Add(new FreelanceRouteFlight()
                {
                    ArrivalAirportId = firstRouteFlight.DepartureAirport.Id,
                    ArrivalAirport = firstRouteFlight.DepartureAirport,
                    ArrivalTimeUTCHours = ferryArrivalHours,
                    DepartureAirport = lastRouteFlight.ArrivalAirport,
                    DepartureAirportId = lastRouteFlight.ArrivalAirport.Id,
                    DepartureTimeUTCHours = arrivalTimeUTCHours,
                    Order = flights.Count,
                    FR24Route = null,
                    FR24RouteId = null,
                    FlightNumber = "Ferry",
                    IsFerry = true
                });
            }

            // Airline fields stay null when no airline was given; the company comes from
            // GlobalData.
            var schedule = new FreelanceRouteSchedule()
            {
                CompanyId = GlobalData.Instance.CurrentCompany.Id,
                Flights = flights,
                FR24Airline = airline?.Airline,
                FR24AirlineId = airline?.Airline?.Id,
                AircraftTypeId = aircraftType.Id,
                AircraftType = aircraftType
            };

            return schedule;
        }

        /// <summary>
        /// Depth-first search that returns the legs from departureAirport to the end of the chain,
        /// or null when none exists from this depth; currentCount is the number of legs already
        /// chosen. Intermediate legs may revisit airports, including the start.
        /// </summary>
        private static List<VMAirlabsRoute> SelectRoutes(Airport startAirport, Airport departureAirport, int currentCount, int maxCount, bool roundTripNeeded)
        {
            // An airport already exhausted at this same depth is skipped for the rest of this
            // hub's search.
            if (_searchedAirportsCacheDic.ContainsKey(departureAirport.Id) && _searchedAirportsCacheDic[departureAirport.Id].Contains(currentCount))
            {
                return null;
            }

            List<VMAirlabsRoute> airportRoutes = null;

            if (_routesCacheDic.ContainsKey(departureAirport.Id))
            {
                // Cached lists are reshuffled into a new list on every visit, so retries explore
                // in a different order.
                airportRoutes = _routesCacheDic[departureAirport.Id].OrderBy(r => _random.Next()).ToList();
            }
            else
            {
                /* Recherche des routes partant de l'aéroport courant */
                airportRoutes = _availableRoutes.Where(r => r.DepartureAirport.Id == departureAirport.Id).OrderBy(r => _random.Next()).ToList();
                _routesCacheDic[departureAirport.Id] = airportRoutes;
            }

            // With a single leg, the first route is taken with no arrival constraint; an empty
            // list, not null, comes back when the airport has no route.
            if (maxCount == 1)
            {
                return airportRoutes.Take(1).ToList();
            }
            else if (currentCount == maxCount - 1)
            {
                if (roundTripNeeded)
                {
                    // When no matching final route exists, the code falls through to the loop with
                    // an empty list, records the dead end and returns null.
                    airportRoutes = airportRoutes.Where(r => r.ArrivalAirport.Id == startAirport.Id).ToList();

                    if (airportRoutes.Count >= 1)
                    {
                        return airportRoutes.Take(1).ToList();
                    }
                }
                else
                {
                    // Open chains must end near the start, within 150 by Formulae.ComputeDistance,
                    // but not at it.
                    airportRoutes = airportRoutes.Where(r => r.ArrivalAirport.Id != startAirport.Id && Formulae.ComputeDistance(r.ArrivalAirport.Latitude, r.ArrivalAirport.Longitude, startAirport.Latitude, startAirport.Longitude) <= 150.0).ToList();

                    if (airportRoutes.Count >= 1)
                    {
                        return airportRoutes.Take(1).ToList();
                    }
                }
            }

            // The loop only recurses before the last leg, so the search stops at maxCount.
            foreach(var airportRoute in airportRoutes)
            {
                var routes = SelectRoutes(startAirport, airportRoute.ArrivalAirport, currentCount + 1, maxCount, roundTripNeeded);

                if (routes != null)
                {
                    // Successful results are built back to front, with each level prepending its
                    // own route.
                    routes.Insert(0, airportRoute);
                    return routes;
                }
            }

            if(!_searchedAirportsCacheDic.ContainsKey(departureAirport.Id))
            {
                _searchedAirportsCacheDic[departureAirport.Id] = new List<int>();
            }

            // Depth is recorded per airport because the same airport may still succeed at another
            // depth.
            _searchedAirportsCacheDic[departureAirport.Id].Add(currentCount);
            return null;
        }

        /// <summary>
        /// Counts departing routes per airport and keeps airports with at least 15. If none
        /// qualifies, only the most frequent one is kept, with ties going to the first seen because
        /// OrderByDescending is stable. Ids not resolved by GetAirportQuick are skipped, the result
        /// is sorted by ICAO, and no routes yields an empty list.
        /// </summary>
        public static List<Airport> ComputeHubs(List<VMAirlabsRoute> routes)
        {
            // On filtre en prenant les plus grands aéroports
            var airports = routes.Where(r => r.DepartureAirport != null).SelectMany(r => new List<Airport>() { r.DepartureAirport } ).ToList();

            var groups = airports.GroupBy(a => a.Id).OrderByDescending(g => g.Count()).ToList();
            var airportHubs = new List<Airport>();

            var validGroups = groups.Where(g => g.Count() >= 15).ToList();

            if (validGroups.Count == 0)
            {
                validGroups = groups.Take(1).ToList();
            }

            foreach (var group in validGroups)
            {
                var airportId = group.Key;
                var airport = LocalAirportsCache.Instance.GetAirportQuick(airportId);

                if (airport != null)
                {
                    airportHubs.Add(airport);
                }
            }

            airportHubs = airportHubs.OrderBy(r => r.ICAO).ToList();

            return airportHubs;
        }
    }
}
