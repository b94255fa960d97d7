/*
 * Builds randomized freelance mission boards and free-flight offers for a given departure airport
 * and aircraft type. GenerateBoard and GenerateFreeFlight are the entry points; they call
 * per-category generators for cargo/passenger trips, rescue, sightseeing, medical, return-to-base
 * and direct charter. Each generator picks airports, POIs or incident locations from the context,
 * sizes passengers and freight against the aircraft's weight and fuel limits, and prices the
 * mission as its last step. All random choices come from one seeded FreelanceRandom held by the
 * instance, so the order of calls decides which value each draw receives. Failures to find a
 * destination surface as exceptions that the retry loops and the Safe wrapper swallow, so a
 * category can come back short or empty without breaking the board.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class FreelanceGenerator
    {
        /// <summary>
        /// Weight charged for each passenger and each working crew member; it is subtracted from
        /// the same aircraft weight limits as the fuel pounds in CapPaxByMass and GetMaxPayload.
        /// </summary>
        private const double STANDARD_PASSENGER_WEIGHT = 190;
        /// <summary>
        /// Reserve time in hours; FuelWithReserveLbs multiplies it by the cruise fuel flow, and
        /// nothing else reads it.
        /// </summary>
        private const double FREELANCE_FUEL_RESERVE_H = 0.75;
        /// <summary>
        /// Relative draw weight of a favourite airport against a weight of 1 for any other airport
        /// in PickAirportPreferringFavorites.
        /// </summary>
        private const int FAVORITE_AIRPORT_WEIGHT = 3;
        /// <summary>
        /// Upper bound in NM on how far a sampled rescue point may lie from the departure airport;
        /// it is passed as maxRange to GetLocationFromIncidentLocation.
        /// </summary>
        private const int RESCUE_MISSION_MAX_SEARCH_RANGE = 100;
        /// <summary>
        /// Consecutive pairs form the rescue distance bands 5-10, 10-25 and 25-100 NM, measured
        /// from departure to the incident location; the last entry only closes the final band.
        /// </summary>
        private static readonly int[] RESCUE_MISSION_RANGES = { 5, 10, 25, 100 };

        // Leg-duration profiles (factor, minHours, maxHours).
        private static readonly double[][] LegDurations =
        {
            new[] { 0.70, 0.01, 0.5 },
            new[] { 0.80, 0.5, 1.0 },
            new[] { 0.90, 1.0, 1.5 },
            new[] { 0.92, 1.5, 2.5 },
            new[] { 0.95, 2.5, 4.0 },
            new[] { 0.97, 4.0, 8.0 }
        };

        /// <summary>
        /// Source of airports, types, POIs, company data and optional callbacks; IsFavoriteAirport,
        /// FreelanceBoostLevel, ComputeHash and MissionTypes are null-checked before use, the other
        /// members are used directly.
        /// </summary>
        private readonly FreelanceGenerationContext _ctx;
        /// <summary>
        /// Single seeded random sequence shared by every generator method; adding, removing or
        /// reordering a draw shifts every later value for the same seed.
        /// </summary>
        private readonly FreelanceRandom _rand;
        /// <summary>
        /// Own copy of the context's incident locations, because ToList makes a new list; rescue
        /// generation removes point locations from it as they are used without touching the
        /// context's list.
        /// </summary>
        private readonly List<IncidentLocation> _incidentLocations;

        public FreelanceGenerator(FreelanceGenerationContext ctx, int seed)
        {
            _ctx = ctx;
            _rand = new FreelanceRandom(seed);
            // A null list from the context becomes an empty one, so GenerateRescueMissions returns
            // nothing instead of failing.
            _incidentLocations = (ctx.IncidentLocations ?? new List<IncidentLocation>()).ToList();
        }

        /// <summary>
        /// Runs each category through Safe, so a generator that throws contributes nothing instead
        /// of failing the whole board. Rescue is offered only to aircraft with at most 18 seats and
        /// sightseeing only to aircraft with at most 24; cargo/passenger and medical missions are
        /// always tried. A return-to-base offer, when one is produced, is placed ahead of every
        /// other mission in the result.
        /// </summary>
        public List<FreelanceGeneratedMission> GenerateBoard(FreelanceAirport departure, AircraftType aircraftType,
            int minAirportSize, FreelanceAirport homeAirport)
        {
            var missions = new List<FreelanceGeneratedMission>();
            var seatingCapacity = aircraftType.seats;

            missions.AddRange(Safe("cargo-pax", () => GenerateCargoPAXMissions(departure, aircraftType, minAirportSize)));
            if (seatingCapacity <= 18)
                missions.AddRange(Safe("rescue", () => GenerateRescueMissions(departure, aircraftType)));
            if (seatingCapacity <= 24)
                missions.AddRange(Safe("sightseeing", () => GenerateSightseeingMissions(departure, aircraftType)));
            missions.AddRange(Safe("medical", () => GenerateMedicalMissions(departure, aircraftType, minAirportSize)));

            var result = new List<FreelanceGeneratedMission>();
            // Compared by ICAO ignoring case here, while GenerateReturnToBaseMission also returns
            // null when the Ids match; either way no return-to-base offer is made from the home
            // airport itself.
            if (homeAirport != null && !string.Equals(homeAirport.ICAO, departure.ICAO,
                    StringComparison.OrdinalIgnoreCase))
            {
                try
                {
                    var generated = GenerateReturnToBaseMission(departure, aircraftType, homeAirport);
                    if (generated != null)
                        result.Add(new FreelanceGeneratedMission { Category = "return-to-base", Mission = generated });
                }
                catch (Exception)
                {
                    // A category with no possible mission must not break the whole board.
                }
            }
            result.AddRange(missions);
            return result;
        }

        /// <summary>
        /// Runs the generator immediately and tags each mission with the category string. ToList
        /// forces the Select inside the try, so an exception from generate is caught here and turns
        /// into an empty list for that category only.
        /// </summary>
        private static List<FreelanceGeneratedMission> Safe(string category, Func<List<Mission>> generate)
        {
            try
            {
                return generate().Select(m => new FreelanceGeneratedMission { Category = category, Mission = m }).ToList();
            }
            catch (Exception)
            {
                return new List<FreelanceGeneratedMission>();
            }
        }

        /// <summary>
        /// Builds the offers for a flight to a chosen destination: a fixed free-flight mission,
        /// plus a one-leg passenger/cargo charter to the same airport when one can be generated.
        /// The free-flight call is outside any try, so a null destination throws
        /// FreelanceNoResultException to the caller. Failures of the charter are swallowed and
        /// leave a one-item list.
        /// </summary>
        public List<FreelanceGeneratedMission> GenerateFreeFlight(FreelanceAirport departure, AircraftType aircraftType,
            FreelanceAirport destination)
        {
            var result = new List<FreelanceGeneratedMission>
            {
                new FreelanceGeneratedMission { Category = "free-flight", Mission = GenerateFreeFlightMission(departure, aircraftType, destination) }
            };
            try
            {
                var directCharter = GenerateDirectCharterMission(departure, aircraftType, destination);
                if (directCharter != null)
                    result.Add(new FreelanceGeneratedMission { Category = "free-flight", Mission = directCharter });
            }
            catch (Exception)
            {
            }
            return result;
        }

        // --- Small builders ---------------------------------------------------

        private MissionType GetMissionType(string shortName)
        {
            // Looks the short name up in the context's mission types. When the list is null or has
            // no match, a bare MissionType carrying only the short name is returned, so its Id and
            // Name keep their defaults and the callers' descriptions fall back to their literal
            // names.
            var type = _ctx.MissionTypes == null ? null : _ctx.MissionTypes.FirstOrDefault(t => t.ShortName == shortName);
            if (type == null)
                type = new MissionType { ShortName = shortName };
            return type;
        }

        private int AirportXP(FreelanceAirport airport)
        {
            // A missing TypeSize counts as size 0 in the XP lookup; the company's
            // advanced-management flag is passed along with the airport's Simbrief and lights
            // flags.
            return BrariTec.SharedBusiness.SharedFreelancePayBusiness.GetXPForAirport(
                airport.TypeSize ?? 0, airport.IsInSimbrief, airport.HasLights, _ctx.Company.IsAdvancedManagementModeUnlocked);
        }

        /// <summary>
        /// Picks a destination whose distance from departure falls in the given band and meets the
        /// size filter, then drops military fields, heliports, seaplane bases and airports not in
        /// Simbrief. With a heading, only airports within 45 degrees either side of it, as seen
        /// from departure, remain. Throws FreelanceNoResultException when nothing is left, which
        /// the retry loops upstream rely on.
        /// </summary>
        private FreelanceAirport GetAirportInRange(AircraftType aircraftType, FreelanceAirport departure,
            int rangeMin, int rangeMax, int minSize, double? heading, string excludeIcao = null, bool preferFavorites = false)
        {
            var airports = _ctx.Airports
                .GetAirportsInRange(departure.Latitude, departure.Longitude, rangeMin, rangeMax, minSize, excludeIcao,
                    aircraftType, _ctx.AircraftClasses)
                .Where(a => !a.IsMilitary && a.IsInSimbrief && !a.IsHeliport && !a.IsSeaplaneBase)
                .ToList();

            if (heading.HasValue)
            {
                // The 90-degree window wraps across north. Example: heading 0 gives -45..45, kept
                // as h >= 315 or h <= 45; heading 350 gives 305..395, kept as h >= 305 or h <= 35;
                // heading 180 uses the plain 135..225 range.
                double minH = heading.Value - 45;
                double maxH = heading.Value + 45;
                airports = airports.Where(a =>
                {
                    double h = FreelanceGeo.ComputeHeading(departure.Latitude, departure.Longitude,
                        a.Latitude, a.Longitude);
                    if (minH < 0)
                        return h >= 360 + minH || h <= maxH;
                    if (maxH > 360)
                        return h >= minH || h <= maxH - 360;
                    return minH <= h && h <= maxH;
                }).ToList();
            }

            if (airports.Count == 0)
                throw new FreelanceNoResultException("No airports available with specified criteria");

            // Favourite weighting applies only when the caller asks for it and the context
            // supplies the IsFavoriteAirport callback; otherwise every remaining airport has the
            // same chance.
            if (preferFavorites && _ctx.IsFavoriteAirport != null)
                return PickAirportPreferringFavorites(airports);
            return airports[_rand.Next(airports.Count)];
        }

        private FreelanceAirport PickAirportPreferringFavorites(List<FreelanceAirport> airports)
        {
            var flags = airports.Select(a => _ctx.IsFavoriteAirport(a.Id)).ToList();
            int favoriteCount = flags.Count(f => f);
            if (favoriteCount == 0)
                return airports[_rand.Next(airports.Count)];

            // Each favourite counts FAVORITE_AIRPORT_WEIGHT times and every other airport once.
            // Example: 4 airports with 1 favourite give total 4 + 1 * 2 = 6, so the favourite wins
            // 3 of the 6 roll values and each other airport wins 1.
            int total = airports.Count + favoriteCount * (FAVORITE_AIRPORT_WEIGHT - 1);
            int roll = _rand.Next(total);
            // Walks the list, subtracting each airport's weight from the roll until it goes
            // negative; the airport whose weight crosses zero is chosen.
            for (int i = 0; i < airports.Count; i++)
            {
                roll -= flags[i] ? FAVORITE_AIRPORT_WEIGHT : 1;
                if (roll < 0)
                    return airports[i];
            }
            // Returns the last airport if the walk ends without the roll going negative.
            return airports[airports.Count - 1];
        }

        private CargoType RandomCargoType(FreelanceAirport airport, params CargoTypeCategory[] categories)
        {
            // Type choice is delegated to the context's type catalogue, which receives the shared
            // random sequence, the airport and the airport source; the categories restrict which
            // types may be drawn.
            return _ctx.Types.GetRandomCargoType(_rand, airport, _ctx.Airports, categories);
        }

        private CharterType RandomCharterType(FreelanceAirport airport, params CharterTypeCategory[] categories)
        {
            return _ctx.Types.GetRandomCharterType(_rand, airport, _ctx.Airports, categories);
        }

        private static void MakeCargoFragile(Cargo cargo)
        {
            // Besides the bank, pitch and g-load limits, this sets Condition, and SetFreelancePay
            // passes to ComputePay whether any cargo of the mission has a Condition value.
            cargo.MaxBank = 35;
            cargo.MaxPitch = 30;
            cargo.MaxGForce = 1.8;
            cargo.Condition = 1;
            cargo.HumanOnly = true;
        }

        private static void MakeCharterFragile(Charter charter)
        {
            // Applies the same limits as MakeCargoFragile to a passenger charter; medical missions
            // use it for their patients.
            charter.MaxBank = 35;
            charter.MaxPitch = 30;
            charter.MaxGForce = 1.8;
            charter.Condition = 1;
            charter.HumanOnly = true;
        }

        // --- Pax / Cargo legs -------------------------------------------------

        private int GetPaxNumber(int availableSeats)
        {
            // Draws how many passengers fill one seat class. An empty class gives 0, and a single
            // seat is filled with probability 0.8. Classes of up to 5 seats draw from
            // _rand.Next(1, seats - 1). Larger classes draw between a third and 80 percent of the
            // seats, both floored. Example: 12 seats give _rand.Next(4, 9).
            if (availableSeats == 0)
                return 0;
            if (availableSeats == 1)
                return _rand.NextDouble() < 0.8 ? 1 : 0;
            if (availableSeats <= 5)
                return _rand.Next(1, availableSeats - 1);
            return _rand.Next((int)Math.Floor(availableSeats / 3.0), (int)Math.Floor(availableSeats * 0.8));
        }

        private int GetMaxPayload(AircraftType aircraftType, int paxCount, int fuelNeededLbs)
        {
            // Working crew is the pilot, a copilot when the type needs one, and the count
            // GetNeededCrew returns for the seat number; each is charged the standard passenger
            // weight.
            int numWorkingCrew = 1 + (aircraftType.needsCopilot ? 1 : 0)
                                 + BrariTec.SharedBusiness.SharedFlightBusiness.GetNeededCrew(aircraftType.seats);
            double paxAndCrewWeight = (paxCount + numWorkingCrew) * STANDARD_PASSENGER_WEIGHT;
            // Example: maximumCargoWeight 3000, fuel with reserve 800, and 3 passengers plus 1
            // crew (760) leave 1440. The factor 0.2 plus 0.3 times NextDouble then scales that,
            // giving about 288 to 720 lbs of freight.
            double available = aircraftType.maximumCargoWeight - FuelWithReserveLbs(aircraftType, fuelNeededLbs) - paxAndCrewWeight;
            // A negative margin means fuel and people already exceed the limit; it clamps to 0 so
            // no freight is offered.
            if (available < 0)
                available = 0;
            return (int)Math.Floor(available * (0.2 + _rand.NextDouble() * 0.3));
        }

        // The leg's fuel burn plus a 45-minute reserve at cruise fuel flow, capped at the tank capacity.
        private static int FuelWithReserveLbs(AircraftType aircraftType, int fuelNeededLbs)
        {
            // Example: cruise fuel flow 400 gives a 300 lbs reserve, so a 500 lbs leg needs 800.
            // With a 700 lbs tank the result is max(500, 700) = 700. A tank capacity of 0 disables
            // the cap and returns the full 800.
            int reserveLbs = (int)Math.Floor(FREELANCE_FUEL_RESERVE_H * aircraftType.estimatedCruiseFF);
            int tankCapacityLbs = (int)Math.Floor(FuelGallonsToLbs(aircraftType.fuelType, aircraftType.FuelTotalCapacityInGallons));
            int needed = fuelNeededLbs + reserveLbs;
            return tankCapacityLbs > 0 && needed > tankCapacityLbs ? Math.Max(fuelNeededLbs, tankCapacityLbs) : needed;
        }

        // Caps the passengers (downgrading classes first) so the loadout respects the aircraft's weight
        // limits, taking the fuel load into account.
        private static void CapPaxByMass(AircraftType aircraftType, int fuelNeededLbs,
            ref int eco, ref int bus, ref int first)
        {
            // Crew is counted the same way as in GetMaxPayload and charged at the standard
            // passenger weight.
            int crew = 1 + (aircraftType.needsCopilot ? 1 : 0)
                       + BrariTec.SharedBusiness.SharedFlightBusiness.GetNeededCrew(aircraftType.seats);
            double crewWeight = crew * STANDARD_PASSENGER_WEIGHT;
            bool limited = false;
            double availableWeight = double.MaxValue;
            // Each limit is used only when its weights are positive. The passenger budget is the
            // smaller of the cargo limit minus crew, and gross weight minus empty weight, fuel
            // with reserve and crew.
            if (aircraftType.maximumCargoWeight > 0)
            {
                availableWeight = Math.Min(availableWeight, aircraftType.maximumCargoWeight - crewWeight);
                limited = true;
            }
            if (aircraftType.maximumGrossWeight > 0 && aircraftType.emptyWeight > 0)
            {
                availableWeight = Math.Min(availableWeight,
                    aircraftType.maximumGrossWeight - aircraftType.emptyWeight - FuelWithReserveLbs(aircraftType, fuelNeededLbs) - crewWeight);
                limited = true;
            }
            // With neither limit known, the drawn counts are left unchanged.
            if (!limited)
                return;

            // Seats are removed from economy first, then business, then first class, until the
            // total fits; a negative overflow removes nothing. Example: a 620 lbs budget gives
            // floor(620 / 190) = 3 passengers, so eco 2, bus 1, first 1 (total 4) becomes eco 1,
            // bus 1, first 1.
            int maxPax = Math.Max(0, (int)Math.Floor(availableWeight / STANDARD_PASSENGER_WEIGHT));
            int overflow = eco + bus + first - maxPax;
            int reduce;
            reduce = Math.Min(eco, Math.Max(0, overflow)); eco -= reduce; overflow -= reduce;
            reduce = Math.Min(bus, Math.Max(0, overflow)); bus -= reduce; overflow -= reduce;
            reduce = Math.Min(first, Math.Max(0, overflow)); first -= reduce;
        }

        private static double FuelGallonsToLbs(int fuelType, double gallons)
        {
            // Uses 6 lbs per gallon for fuelType 0 and 6.7 for any other value.
            return gallons * (fuelType == 0 ? 6 : 6.7);
        }

        private void SetFreelancePay(Mission mission, AircraftType aircraftType, bool medevac)
        {
            // The leg count is the highest LegIndex over all cargos and charters, never below 1,
            // so a mission with no loads still prices as one leg.
            int numLegs = Math.Max(1, mission.Cargos.Select(c => c.LegIndex)
                .Concat(mission.Charters.Select(c => c.LegIndex)).DefaultIfEmpty(1).Max());
            // Collects every non-null departure and destination id, duplicates included, for the
            // optional boost-level callback; with no callback the boost level stays null.
            var airportIds = mission.Cargos.SelectMany(c => new Guid?[] { c.DepartureAirportId, c.DestinationAirportId })
                .Concat(mission.Charters.SelectMany(c => new Guid?[] { c.DepartureAirportId, c.DestinationAirportId }))
                .Where(id => id.HasValue).ToList();
            int? boostLevel = _ctx.FreelanceBoostLevel == null ? (int?)null : _ctx.FreelanceBoostLevel(airportIds);
            // Pay is derived from total distance, leg count, design speed, the fighter flag,
            // company reputation, whether the company is in freelance management mode, the boost
            // level and the cargo condition flag.
            var pay = BrariTec.SharedBusiness.SharedFreelancePayBusiness.ComputePay(
                mission.TotalDistance, numLegs, aircraftType.designSpeedVC, aircraftType.IsFighter,
                _ctx.Company.Reputation, _ctx.Company.ManagementMode == ManagementMode.Freelance, boostLevel,
                mission.Cargos.Any(c => c.Condition.HasValue));
            // Medical missions pass medevac = true, so the shared medevac adjustment is applied on
            // top of the base pay.
            if (medevac)
                pay = BrariTec.SharedBusiness.SharedFreelancePayBusiness.ApplyMedevac(pay);
            ApplyPay(mission, pay);
        }

        private void ApplyPay(Mission mission, BrariTec.SharedBusiness.FreelancePay pay)
        {
            // RealPay starts equal to Pay and RealPenality starts at zero.
            mission.Pay = Convert.ToDecimal(pay.Pay);
            mission.Penality = Convert.ToDecimal(pay.Penality);
            mission.RealPay = mission.Pay;
            mission.RealPenality = 0m;
            mission.ValuePerLbsPerDistance = BrariTec.SharedBusiness.SharedFreelancePayBusiness.GetValuePerLbsPerDistance(pay);
            // The hash callback runs after every pay field is set and after the caller has filled
            // the rest of the mission, so ApplyPay stays the last step of each generator. A field
            // changed after this line does not change the stored Hash.
            mission.Hash = _ctx.ComputeHash == null ? null : _ctx.ComputeHash(mission);
        }

        private Mission NewMission(MissionType missionType, FreelanceAirport baseAirport)
        {
            // Freelance missions carry no company id, while NewCargo and NewCharter give their
            // loads the company id. The world id comes from the company, and both load lists start
            // empty.
            return new Mission
            {
                Id = Guid.NewGuid(),
                BaseAirportId = baseAirport.Id,
                CanAccess = true,
                Category = MissionCategory.Freelance,
                CompanyId = null,
                CreationDate = DateTime.UtcNow,
                MissionTypeId = missionType.Id,
                MissionType = missionType,
                WorldId = _ctx.Company.WorldId,
                Cargos = new List<Cargo>(),
                Charters = new List<Charter>()
            };
        }

        private Cargo NewCargo(CargoType cargoType, FreelanceAirport from, FreelanceAirport to, double distance,
            double heading, int legIndex)
        {
            // The load's current and departure airports are both `from`. Weight, fragility and a
            // custom description are left to the caller.
            return new Cargo
            {
                Id = Guid.NewGuid(),
                CargoTypeId = cargoType.Id,
                CargoType = cargoType,
                CompanyId = _ctx.Company.Id,
                Description = cargoType.Name,
                CurrentAirportId = from.Id,
                CurrentAirport = from.Source,
                DepartureAirportId = from.Id,
                DepartureAirport = from.Source,
                DestinationAirportId = to.Id,
                DestinationAirport = to.Source,
                Distance = distance,
                Heading = heading,
                HumanOnly = true,
                LegIndex = legIndex
            };
        }

        private Charter NewCharter(CharterType charterType, FreelanceAirport from, FreelanceAirport to,
            double distance, double heading, int legIndex)
        {
            // Counterpart of NewCargo for passengers; PassengersNumber and the seat class are set
            // by the caller.
            return new Charter
            {
                Id = Guid.NewGuid(),
                CharterTypeId = charterType.Id,
                CharterType = charterType,
                CompanyId = _ctx.Company.Id,
                Description = charterType.Name,
                CurrentAirportId = from.Id,
                CurrentAirport = from.Source,
                DepartureAirportId = from.Id,
                DepartureAirport = from.Source,
                DestinationAirportId = to.Id,
                DestinationAirport = to.Source,
                Distance = distance,
                Heading = heading,
                HumanOnly = true,
                LegIndex = legIndex
            };
        }

        /// <summary>
        /// Produces the cargo/passenger board from 57 requests in six groups by leg count and
        /// round-trip mode, each retried up to ten times by GenerateCargoPAXMission. Requests that
        /// never succeed are skipped, so the result can hold fewer. Single-leg requests leave
        /// RoundTrip null and get a coin flip, which cannot change a one-leg trip. Favourite
        /// airports are weighted for every request.
        /// </summary>
        public List<Mission> GenerateCargoPAXMissions(FreelanceAirport departure, AircraftType aircraftType, int minAirportSize)
        {
            // (count, legs, roundTrip)
            (int Count, int Legs, bool? RoundTrip)[] groups =
            {
                (25, 1, null),
                (5, 2, false),
                (15, 2, true),
                (5, 3, true),
                (4, 4, true),
                (3, 5, true)
            };
            var missions = new List<Mission>();
            foreach (var group in groups)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    var mission = GenerateCargoPAXMission(new CargoPAXParameters
                    {
                        AircraftType = aircraftType,
                        Departure = departure,
                        LegsCount = group.Legs,
                        RoundTrip = group.RoundTrip,
                        MinAirportSize = minAirportSize,
                        PreferFavorites = true
                    });
                    if (mission != null)
                        missions.Add(mission);
                }
            }
            return missions;
        }

        private Mission GenerateCargoPAXMission(CargoPAXParameters parameters)
        {
            // Each attempt randomizes a fresh copy of the caller's parameters, so fields left null
            // get new draws every time. Any exception, such as FreelanceNoResultException from
            // GetAirportInRange, just starts the next attempt, and null is returned after ten
            // failures.
            for (int attempt = 0; attempt < 10; attempt++)
            {
                try
                {
                    return GenerateCargoPAXMissionIntern(RandomizeParameters(parameters));
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        private CargoPAXParameters RandomizeParameters(CargoPAXParameters p)
        {
            // Copy is shallow: the aircraft type and airport references are shared with the
            // original.
            var p2 = p.Copy();
            if (p2.LegDuration == null)
                p2.LegDuration = p.AircraftType.seats > 14 ? _rand.Next(1, LegDurations.Length) : _rand.Next(LegDurations.Length);
            if (p2.LegsCount == 0)
                p2.LegsCount = _rand.Next(1, 6);
            if (p2.FirstLegDirection == null)
                p2.FirstLegDirection = _rand.Next(8);
            if (p2.RoundTrip == null)
                p2.RoundTrip = _rand.NextDouble() < 0.5;
            return p2;
        }

        private Mission GenerateCargoPAXMissionIntern(CargoPAXParameters p)
        {
            var aircraftType = p.AircraftType;
            var missionType = GetMissionType("BUSTRIP");
            var departure = p.Departure;
            bool roundTrip = p.RoundTrip == true;
            var cargos = new List<Cargo>();
            var charters = new List<Charter>();
            FreelanceAirport mainAirport = null;
            var current = departure;
            double totalDistance = 0, maxDistance = 0;
            var totalXP = AirportXP(departure);

            var layout = BrariTec.SharedBusiness.SharedFreelanceBusiness.GetFreelanceSeatingLayout(
                aircraftType.seats, aircraftType.LuxeFactor);
            // An out-of-range profile index falls back to profile 0. The row's columns are a speed
            // factor, the hours for the minimum leg and the hours for the maximum leg.
            var legDuration = LegDurations[p.LegDuration.Value >= 0 && p.LegDuration.Value < LegDurations.Length
                ? p.LegDuration.Value : 0];
            // A maximumRangeInHour of 0 counts as 99 hours, so only the profile hours limit the
            // leg.
            double maxRangeInHour = aircraftType.maximumRangeInHour != 0 ? aircraftType.maximumRangeInHour : 99;
            double hopMaxHours = Math.Min(legDuration[1], maxRangeInHour * 0.9);
            double legMaxHours = Math.Min(legDuration[2], maxRangeInHour);
            double cruiseSpeed = aircraftType.designSpeedVC * legDuration[0];
            // Example: designSpeedVC 150 with profile 2 (0.90, 1.0, 1.5) and a 5-hour range gives
            // a cruise speed of 135, hop hours min(1.0, 4.5) = 1.0 and leg hours min(1.5, 5) =
            // 1.5. Airports are then searched 135 to 202 NM away. The floors of 2 and 10 NM keep
            // the band open for very slow or short-ranged types.
            int rangeMin = (int)Math.Max(2, Math.Floor(hopMaxHours * cruiseSpeed));
            int rangeMax = (int)Math.Max(10, Math.Floor(legMaxHours * cruiseSpeed));

            for (int i = 0; i < p.LegsCount; i++)
            {
                FreelanceAirport destination;
                // A fixed destination overrides every branch, so each leg ends there and the range
                // band is ignored. Otherwise leg 0 follows the random first direction. In a round
                // trip, the second-to-last leg heads roughly home without landing at departure,
                // and the last leg returns to departure. With 2 legs the i == 0 branch wins for
                // the first leg, so the trip is out and back.
                if (p.Destination != null)
                    destination = p.Destination;
                else if (i == 0)
                    destination = GetAirportInRange(aircraftType, current, rangeMin, rangeMax, p.MinAirportSize,
                        p.FirstLegDirection.Value * 45, preferFavorites: p.PreferFavorites);
                else if (roundTrip && i == p.LegsCount - 2)
                {
                    double headingHome = FreelanceGeo.ComputeHeading(current.Latitude, current.Longitude,
                        departure.Latitude, departure.Longitude);
                    destination = GetAirportInRange(aircraftType, current, rangeMin, rangeMax, p.MinAirportSize,
                        headingHome, departure.ICAO, p.PreferFavorites);
                }
                else if (roundTrip && i == p.LegsCount - 1)
                    destination = departure;
                else
                    destination = GetAirportInRange(aircraftType, current, rangeMin, rangeMax, p.MinAirportSize, null,
                        preferFavorites: p.PreferFavorites);

                // The main airport is the first leg's destination; its heading from departure
                // becomes MainAirportHeading.
                if (mainAirport == null)
                    mainAirport = destination;

                double distance = FreelanceGeo.ComputeDistance(current.Latitude, current.Longitude,
                    destination.Latitude, destination.Longitude);
                double heading = FreelanceGeo.ComputeHeading(current.Latitude, current.Longitude,
                    destination.Latitude, destination.Longitude);
                totalDistance += distance;
                maxDistance = Math.Max(maxDistance, distance);

                // Fuel for the leg is flight time at design speed times cruise fuel flow, capped
                // at the tank capacity so sizing never assumes more fuel than fits.
                var fuelNeededLbs = (int)Math.Floor(distance / aircraftType.designSpeedVC * aircraftType.estimatedCruiseFF);
                double fuelCapacityLbs = FuelGallonsToLbs(aircraftType.fuelType, aircraftType.FuelTotalCapacityInGallons);
                if (fuelNeededLbs > fuelCapacityLbs)
                    fuelNeededLbs = (int)fuelCapacityLbs;

                // Each class is drawn independently from the seating layout, then CapPaxByMass
                // trims the counts to the weight budget.
                int eco = GetPaxNumber(layout.EcoSeats);
                int bus = GetPaxNumber(layout.BusinessSeats);
                int first = GetPaxNumber(layout.FirstClassSeats);
                CapPaxByMass(aircraftType, fuelNeededLbs, ref eco, ref bus, ref first);
                // Freight sizing uses the passenger total after capping, so fewer passengers leave
                // more room for freight.
                int cargoLbs = GetMaxPayload(aircraftType, eco + bus + first, fuelNeededLbs);
                // A leg with no passengers and no freight still gets a 5 lbs cargo, so every leg
                // carries something.
                if (eco == 0 && bus == 0 && first == 0 && cargoLbs == 0)
                    cargoLbs = 5;

                int leg = i + 1;
                // One charter is created per non-empty class; business and first class may draw
                // Standard or Executive charter types, economy only Standard.
                if (eco > 0)
                {
                    var charter = NewCharter(RandomCharterType(current, CharterTypeCategory.Standard), current, destination,
                        distance, heading, leg);
                    charter.MinPAXSeatConf = PAXSeatConf.Eco;
                    charter.PassengersNumber = eco;
                    charters.Add(charter);
                }
                if (bus > 0)
                {
                    var charter = NewCharter(RandomCharterType(current, CharterTypeCategory.Standard, CharterTypeCategory.Executive),
                        current, destination, distance, heading, leg);
                    charter.MinPAXSeatConf = PAXSeatConf.Business;
                    charter.PassengersNumber = bus;
                    charters.Add(charter);
                }
                if (first > 0)
                {
                    var charter = NewCharter(RandomCharterType(current, CharterTypeCategory.Standard, CharterTypeCategory.Executive),
                        current, destination, distance, heading, leg);
                    charter.MinPAXSeatConf = PAXSeatConf.First;
                    charter.PassengersNumber = first;
                    charters.Add(charter);
                }
                if (cargoLbs > 0)
                {
                    // About 15 percent of freight loads are fragile: they draw from the Fragile
                    // category and get the tighter flight limits.
                    bool fragile = _rand.NextDouble() < 0.15;
                    var categories = new[] { fragile ? CargoTypeCategory.Fragile : CargoTypeCategory.Goods };
                    var cargo = NewCargo(RandomCargoType(current, categories), current, destination, distance, heading, leg);
                    cargo.Weight = cargoLbs;
                    cargos.Add(cargo);
                    if (fragile)
                        MakeCargoFragile(cargo);
                }

                // The next leg starts where this one ended, and the XP of every airport landed at
                // is added.
                current = destination;
                totalXP += AirportXP(destination);
            }

            var mission = NewMission(missionType, departure);
            // A mission type without a name, such as the bare fallback from GetMissionType, gives
            // the description Freelance Charter.
            mission.Description = "Freelance " + (string.IsNullOrEmpty(missionType.Name) ? "Charter" : missionType.Name);
            mission.Cargos = cargos;
            mission.Charters = charters;
            mission.MainAirportId = mainAirport.Id;
            mission.MainAirport = mainAirport.Source;
            mission.MainAirportHeading = FreelanceGeo.ComputeHeading(departure.Latitude, departure.Longitude,
                mainAirport.Latitude, mainAirport.Longitude);
            mission.TotalDistance = totalDistance;
            // Example: 3 legs give 0.003 + 3 * 0.0003 = 0.0039.
            mission.ReputationImpact = 0.003 + p.LegsCount * 0.0003;
            mission.MaxDistance = maxDistance;
            mission.TotalCargoTransported = cargos.Sum(c => c.Weight);
            mission.TotalPaxTransported = charters.Sum(c => c.PassengersNumber);
            mission.XP = totalXP + BrariTec.SharedBusiness.SharedFreelancePayBusiness.GetXPForDistance(totalDistance);
            // Pricing runs last because ApplyPay hashes the finished mission.
            SetFreelancePay(mission, aircraftType, false);
            return mission;
        }

        /// <summary>
        /// Offers a one-leg trip from departure to the player's home airport through the same
        /// retrying cargo/passenger path, without favourite weighting. A missing home airport
        /// throws FreelanceNoResultException, and being at home by Id returns null. The fixed
        /// destination bypasses the airport search, so the randomized range band does not limit the
        /// leg length.
        /// </summary>
        public Mission GenerateReturnToBaseMission(FreelanceAirport departure, AircraftType aircraftType,
            FreelanceAirport baseAirport)
        {
            if (baseAirport == null)
                throw new FreelanceNoResultException("No home airport set for the player");
            if (baseAirport.Id == departure.Id)
                return null;
            return GenerateCargoPAXMission(new CargoPAXParameters
            {
                AircraftType = aircraftType,
                Departure = departure,
                Destination = baseAirport,
                LegsCount = 1,
                RoundTrip = false
            });
        }

        // --- Medical missions -------------------------------------------------

        public List<Mission> GenerateMedicalMissions(FreelanceAirport departure, AircraftType aircraftType, int minAirportSize)
        {
            (int Count, int Min, int Max)[] groups =
            {
                (10, 75, 150),
                (10, 150, 500)
            };
            // Tries ten medical flights in a 75-150 NM band and ten in a 150-500 NM band, one
            // attempt each. A request whose airport search or sizing throws is skipped silently,
            // so the list can be shorter than 20.
            var missions = new List<Mission>();
            foreach (var group in groups)
            {
                for (int i = 0; i < group.Count; i++)
                {
                    try
                    {
                        var mission = GenerateMedicalMissionIntern(departure, aircraftType, group.Min, group.Max, minAirportSize);
                        if (mission != null)
                            missions.Add(mission);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return missions;
        }

        private int GetMedicalPaxNumber(int availableSeats)
        {
            // Counts patients from the aircraft's total seats rather than a class layout. One seat
            // gives exactly 1, up to 5 seats draw _rand.Next(1, seats - 1), and larger aircraft
            // draw _rand.Next(1, 5).
            if (availableSeats == 0)
                return 0;
            if (availableSeats == 1)
                return 1;
            if (availableSeats <= 5)
                return _rand.Next(1, availableSeats - 1);
            return _rand.Next(1, 5);
        }

        private Mission GenerateMedicalMissionIntern(FreelanceAirport departure, AircraftType aircraftType,
            int minRangeNM, int maxRangeNM, int minAirportSize)
        {
            // Builds a single-leg medical flight to an airport in the requested band, with no
            // heading filter and no favourite weighting.
            var missionType = GetMissionType("MEDICAL");
            const int legsCount = 1;
            var cargos = new List<Cargo>();
            var charters = new List<Charter>();
            double totalDistance = 0, maxDistance = 0;
            var current = departure;
            var totalXP = AirportXP(departure);

            for (int i = 0; i < legsCount; i++)
            {
                var destination = GetAirportInRange(aircraftType, current, minRangeNM, maxRangeNM, minAirportSize, null);
                double distance = FreelanceGeo.ComputeDistance(current.Latitude, current.Longitude,
                    destination.Latitude, destination.Longitude);
                double heading = FreelanceGeo.ComputeHeading(current.Latitude, current.Longitude,
                    destination.Latitude, destination.Longitude);
                totalDistance += distance;
                maxDistance = Math.Max(maxDistance, distance);

                // Fuel is flight time at design speed times cruise fuel flow; FuelWithReserveLbs
                // applies the tank cap during sizing.
                var fuelNeededLbs = (int)Math.Floor(distance / aircraftType.designSpeedVC * aircraftType.estimatedCruiseFF);
                int paxNumber = GetMedicalPaxNumber(aircraftType.seats);
                int eco = paxNumber, bus = 0, first = 0;
                CapPaxByMass(aircraftType, fuelNeededLbs, ref eco, ref bus, ref first);
                // If the weight cap removed every patient, one is put back, so a drawn patient
                // always travels.
                if (paxNumber > 0 && eco == 0)
                    eco = 1;
                int cargoLbs = GetMaxPayload(aircraftType, eco, fuelNeededLbs);
                // Medical freight is limited to 210 lbs, and only a payload above 30 lbs yields a
                // load, drawn from _rand.Next(30, cargoLbs). Example: a payload of 500 lbs is cut
                // to 210 and gives _rand.Next(30, 210); a payload of 25 gives no freight.
                if (cargoLbs > 210)
                    cargoLbs = 210;
                int freightLbs = cargoLbs > 30 ? _rand.Next(30, cargoLbs) : 0;

                int leg = i + 1;
                if (eco > 0)
                {
                    var charter = NewCharter(RandomCharterType(current, CharterTypeCategory.Medical), current, destination,
                        distance, heading, leg);
                    charter.MinPAXSeatConf = PAXSeatConf.Eco;
                    charter.PassengersNumber = eco;
                    // Patients get the same fragile flight limits as the medical freight.
                    MakeCharterFragile(charter);
                    charters.Add(charter);
                }
                if (freightLbs > 0)
                {
                    var cargo = NewCargo(RandomCargoType(current, CargoTypeCategory.Medical), current, destination,
                        distance, heading, leg);
                    cargo.Weight = freightLbs;
                    MakeCargoFragile(cargo);
                    cargos.Add(cargo);
                }

                current = destination;
                totalXP += AirportXP(destination);
            }

            var mission = NewMission(missionType, departure);
            mission.Description = "Freelance " + (string.IsNullOrEmpty(missionType.Name) ? "Medical" : missionType.Name);
            mission.Cargos = cargos;
            mission.Charters = charters;
            // With a single leg, current is the destination at this point, so the main airport is
            // where the patient is flown.
            mission.MainAirportId = current.Id;
            mission.MainAirport = current.Source;
            mission.MainAirportHeading = FreelanceGeo.ComputeHeading(departure.Latitude, departure.Longitude,
                current.Latitude, current.Longitude);
            mission.TotalDistance = totalDistance;
            mission.ReputationImpact = 0.0033;
            mission.MaxDistance = maxDistance;
            mission.TotalCargoTransported = cargos.Sum(c => c.Weight);
            mission.TotalPaxTransported = charters.Sum(c => c.PassengersNumber);
            mission.XP = totalXP + BrariTec.SharedBusiness.SharedFreelancePayBusiness.GetXPForDistance(totalDistance);
            // medevac = true adds the medevac adjustment to the pay.
            SetFreelancePay(mission, aircraftType, true);
            return mission;
        }

        // --- Rescue missions --------------------------------------------------

        public List<Mission> GenerateRescueMissions(FreelanceAirport departure, AircraftType aircraftType)
        {
            // Without incident locations no rescue can be built. Otherwise each distance band is
            // paired with road, land and sea incidents and tried five times each, for up to 45
            // missions. A try returns null when no matching location, seat or point exists.
            var missions = new List<Mission>();
            if (_incidentLocations.Count == 0)
                return missions;

            for (int idx = 0; idx < RESCUE_MISSION_RANGES.Length - 1; idx++)
            {
                int rangeMin = RESCUE_MISSION_RANGES[idx];
                int rangeMax = RESCUE_MISSION_RANGES[idx + 1];
                foreach (IncidentType incidentType in new[] { IncidentType.Road, IncidentType.Land, IncidentType.Sea })
                {
                    for (int i = 0; i < 5; i++)
                    {
                        var mission = GenerateRescueMissionIntern(departure, aircraftType, incidentType, rangeMin, rangeMax);
                        if (mission != null)
                            missions.Add(mission);
                    }
                }
            }
            return missions;
        }

        private Mission GenerateRescueMissionIntern(FreelanceAirport departure, AircraftType aircraftType,
            IncidentType incidentType, int rangeMin, int rangeMax)
        {
            var missionType = GetMissionType("RESCUE");
            // Every rescue uses the first cargo type in the Rescue category; with none, no rescue
            // mission is built.
            var cargoTypes = _ctx.Types.GetCargoTypesForCategories(CargoTypeCategory.Rescue);
            if (cargoTypes.Count == 0)
                return null;
            var cargoType = cargoTypes[0];

            // This discarded draw still advances the seeded sequence; removing it changes every
            // later value for the same seed.
            _rand.NextDouble();
            // The incident radius runs from 0.5 to 2.0 NM. Road incidents always search exactly
            // that radius. Land and sea incidents have an even chance of a wider 3 to 10 NM search
            // buffer instead.
            double exactSearchRadius = 0.5 + _rand.NextDouble() * 1.5;
            double searchBuffer;
            if (incidentType == IncidentType.Road)
                searchBuffer = exactSearchRadius;
            else
                searchBuffer = _rand.NextDouble() < 0.5 ? exactSearchRadius : 3 + _rand.NextDouble() * 7;

            // Candidates must match the incident type and lie within the band measured from
            // departure, ends included.
            var incidentLocations = _incidentLocations.Where(l =>
            {
                if (l.IncidentType != incidentType)
                    return false;
                double d = FreelanceGeo.ComputeDistance(l.Latitude, l.Longitude, departure.Latitude, departure.Longitude);
                return rangeMin <= d && d <= rangeMax;
            }).ToList();
            if (incidentLocations.Count == 0)
                return null;

            var incidentLocation = incidentLocations[_rand.Next(0, incidentLocations.Count)];
            // A point location (RadiusNM 0) is taken out of this generator's list once chosen, so
            // later tries cannot reuse the same spot; area locations stay available. The removal
            // happens before the seat and position checks below, so a try that returns null can
            // still use up a point.
            if (incidentLocation.RadiusNM == 0)
                _incidentLocations.Remove(incidentLocation);

            double heading = FreelanceGeo.ComputeHeading(departure.Latitude, departure.Longitude,
                incidentLocation.Latitude, incidentLocation.Longitude);

            // One survivor is the usual case; when NextDouble exceeds 0.7, the count comes from
            // _rand.Next(2, 7).
            int paxNumber = 1;
            if (_rand.NextDouble() > 0.7)
                paxNumber = _rand.Next(2, 7);
            // Only the pilot and an optional copilot are taken off the seats here, and the mission
            // is dropped when the survivors do not fit.
            int numWorkingCrew = 1 + (aircraftType.needsCopilot ? 1 : 0);
            int availableSeats = Math.Max(0, aircraftType.seats - numWorkingCrew);
            if (paxNumber > availableSeats)
                return null;

            // Turns the location into coordinates: the point itself, or a random spot inside its
            // area no farther than RESCUE_MISSION_MAX_SEARCH_RANGE from departure.
            if (!GetLocationFromIncidentLocation(incidentLocation, departure.Latitude, departure.Longitude,
                    RESCUE_MISSION_MAX_SEARCH_RANGE, out double latitude, out double longitude))
                return null;

            double distance = FreelanceGeo.ComputeDistance(departure.Latitude, departure.Longitude, latitude, longitude);

            // IsExactLocationKnown is true exactly when the search buffer was set equal to the
            // incident radius, which always happens for road incidents.
            var incident = new Incident
            {
                Id = Guid.NewGuid(),
                CreationDate = DateTime.UtcNow,
                Description = incidentLocation.Description,
                IncidentType = incidentLocation.IncidentType,
                Latitude = latitude,
                Longitude = longitude,
                Order = 0,
                PAXCount = paxNumber,
                NeedToLand = true,
                IncidentRadius = exactSearchRadius,
                SearchRadius = searchBuffer,
                IsExactLocationKnown = exactSearchRadius == searchBuffer,
                MissionType = IncidentMissionType.Rescue
            };

            // The SAR number only labels the tasking text.
            int sarNumber = _rand.Next(1000, 100000);
            // The rescue cargo departs from and returns to the departure airport, and its Incident
            // reference carries the tasking. TotalDistance below doubles the one-way distance to
            // the incident point.
            var cargo = NewCargo(cargoType, departure, departure, distance, heading, 1);
            cargo.Description = RescueTaskingWording(incident.IncidentType, paxNumber, sarNumber);
            cargo.Weight = 5;
            cargo.IncidentId = incident.Id;
            cargo.Incident = incident;
            MakeCargoFragile(cargo);

            double totalDistance = distance * 2;
            int xp = BrariTec.SharedBusiness.SharedFreelancePayBusiness.GetRescueXP(totalDistance, AirportXP(departure));

            // The suffix is used only in the sea and land names, since road rescues always have an
            // exact location.
            string victimSuffix = incident.IsExactLocationKnown ? " with precise location" : " needing search";
            string missionName;
            switch (incident.IncidentType)
            {
                case IncidentType.Road:
                    missionName = "Road rescue mission";
                    break;
                case IncidentType.Sea:
                    missionName = "Water rescue mission" + victimSuffix;
                    break;
                case IncidentType.Land:
                    missionName = "Offroad rescue" + victimSuffix;
                    break;
                default:
                    missionName = "Rescue mission";
                    break;
            }

            var mission = NewMission(missionType, departure);
            mission.Description = missionName;
            mission.Cargos = new List<Cargo> { cargo };
            mission.MainAirportId = departure.Id;
            mission.MainAirport = departure.Source;
            mission.MainAirportHeading = heading;
            mission.TotalDistance = totalDistance;
            mission.ReputationImpact = 0.002;
            mission.MaxDistance = totalDistance;
            mission.TotalCargoTransported = cargo.Weight;
            // Survivors are recorded on the incident, not counted as transported passengers.
            mission.TotalPaxTransported = 0;
            mission.XP = xp;
            // Rescue pay comes from ComputeRescuePay and bypasses SetFreelancePay, so no boost
            // level or medevac adjustment applies. ComputeRescuePay works from the round-trip
            // distance, speed, survivor count and both radii. ApplyPay still computes the hash
            // last.
            ApplyPay(mission, BrariTec.SharedBusiness.SharedFreelancePayBusiness.ComputeRescuePay(
                totalDistance, aircraftType.designSpeedVC, paxNumber, searchBuffer, exactSearchRadius));
            return mission;
        }

        /// <summary>
        /// Builds the cargo description from the incident type, survivor count and SAR number.
        /// Example: a sea incident with 3 people and SAR number 4521 gives Water rescue — 3
        /// survivors (SAR #4521), and a single road casualty gives Road accident medevac — 1
        /// casualty.
        /// </summary>
        private static string RescueTaskingWording(IncidentType incidentType, int paxNumber, int sarNumber)
        {
            string label, countText;
            switch (incidentType)
            {
                case IncidentType.Road:
                    label = "Road accident medevac";
                    countText = paxNumber == 1 ? "1 casualty" : paxNumber + " casualties";
                    break;
                case IncidentType.Sea:
                    label = "Water rescue";
                    countText = paxNumber == 1 ? "1 survivor" : paxNumber + " survivors";
                    break;
                case IncidentType.Land:
                    label = "Wilderness medevac";
                    countText = paxNumber == 1 ? "1 casualty" : paxNumber + " casualties";
                    break;
                default:
                    label = "Medevac";
                    countText = paxNumber == 1 ? "1 casualty" : paxNumber + " casualties";
                    break;
            }
            return label + " — " + countText + " (SAR #" + sarNumber + ")";
        }

        /// <summary>
        /// Chooses where the victims are, and a point location returns its own coordinates. For an
        /// area, PointOnGreatCircle builds two boxes, one around departure reaching maxRange and
        /// one around the location reaching 95 percent of its radius, and the overlap is sampled.
        /// Whatever the variable names say, the values from bearings 180 and 0 bound the sampled
        /// latitude and the values from bearings 270 and 90 bound the longitude.
        /// </summary>
        private bool GetLocationFromIncidentLocation(IncidentLocation loc, double centerLat, double centerLng,
            int maxRange, out double latitude, out double longitude)
        {
            if (loc.RadiusNM == 0)
            {
                latitude = loc.Latitude;
                longitude = loc.Longitude;
                return true;
            }

            const double AREA_MIN_BUFFER = 0.95;
            double buffer = loc.RadiusNM * AREA_MIN_BUFFER;

            FreelanceGeo.PointOnGreatCircle(centerLat, centerLng, 180, maxRange, out double locationMaxWest, out _);
            FreelanceGeo.PointOnGreatCircle(centerLat, centerLng, 0, maxRange, out double locationMaxEast, out _);
            FreelanceGeo.PointOnGreatCircle(centerLat, centerLng, 270, maxRange, out _, out double locationMaxSouth);
            FreelanceGeo.PointOnGreatCircle(centerLat, centerLng, 90, maxRange, out _, out double locationMaxNorth);

            FreelanceGeo.PointOnGreatCircle(loc.Latitude, loc.Longitude, 180, buffer, out double minWest, out _);
            FreelanceGeo.PointOnGreatCircle(loc.Latitude, loc.Longitude, 0, buffer, out double minEast, out _);
            FreelanceGeo.PointOnGreatCircle(loc.Latitude, loc.Longitude, 270, buffer, out _, out double minSouth);
            FreelanceGeo.PointOnGreatCircle(loc.Latitude, loc.Longitude, 90, buffer, out _, out double minNorth);

            // The overlap of the two boxes keeps the tighter bound on each side.
            double maxEast = Math.Min(locationMaxEast, minEast);
            double maxWest = Math.Max(locationMaxWest, minWest);
            double maxNorth = Math.Min(locationMaxNorth, minNorth);
            double maxSouth = Math.Max(locationMaxSouth, minSouth);

            // Rejection sampling accepts a point only if it lies within the full radius of the
            // location and within maxRange of departure. After 10000 misses the method returns
            // false with zero coordinates, and the rescue try is dropped.
            for (int i = 0; i < 10000; i++)
            {
                double lat = maxWest + _rand.NextDouble() * (maxEast - maxWest);
                double lon = maxSouth + _rand.NextDouble() * (maxNorth - maxSouth);
                double d1 = FreelanceGeo.ComputeDistance(lat, lon, loc.Latitude, loc.Longitude);
                double d2 = FreelanceGeo.ComputeDistance(lat, lon, centerLat, centerLng);
                if (d1 <= loc.RadiusNM && d2 <= maxRange)
                {
                    latitude = lat;
                    longitude = lon;
                    return true;
                }
            }

            latitude = 0;
            longitude = 0;
            return false;
        }

        // --- Sightseeing missions ---------------------------------------------

        public List<Mission> GenerateSightseeingMissions(FreelanceAirport departure, AircraftType aircraftType)
        {
            // Makes fifteen tries: five each for one, two and three points of interest, and tries
            // that find no POI return null and are skipped. Unlike the medical loop, exceptions
            // are not caught per try, so one throwing try ends the whole category inside Safe.
            var missions = new List<Mission>();
            foreach (int numberOfPOIs in new[] { 1, 2, 3 })
            {
                for (int i = 0; i < 5; i++)
                {
                    var mission = GenerateSightseeingMissionIntern(departure, aircraftType, numberOfPOIs);
                    if (mission != null)
                        missions.Add(mission);
                }
            }
            return missions;
        }

        private Mission GenerateSightseeingMissionIntern(FreelanceAirport departure, AircraftType aircraftType, int numberOfPOIs)
        {
            var mappings = new List<CharterPOIMapping>();
            double totalDistance = 0, mainHeading = 0, maxDistance = 0;
            POI previous = null;

            for (int i = 0; i < numberOfPOIs; i++)
            {
                POI poi;
                if (i == 0)
                {
                    // The first POI is looked for 5 to 100 NM from departure and, failing that,
                    // 100 to 250 NM; with none the mission is dropped. Its heading from departure
                    // becomes the mission heading.
                    poi = _ctx.Pois.GetRandomPOIInRange(_rand, departure.Latitude, departure.Longitude, 5, 100)
                          ?? _ctx.Pois.GetRandomPOIInRange(_rand, departure.Latitude, departure.Longitude, 100, 250);
                    if (poi == null)
                        return null;
                    totalDistance = FreelanceGeo.ComputeDistance(departure.Latitude, departure.Longitude,
                        poi.Latitude, poi.Longitude);
                    mainHeading = FreelanceGeo.ComputeHeading(departure.Latitude, departure.Longitude,
                        poi.Latitude, poi.Longitude);
                    maxDistance = totalDistance;
                }
                else
                {
                    // Each further POI must lie 5 to 30 NM from the previous one; when none is
                    // found the tour stops early, so a mission can list fewer POIs than requested.
                    poi = _ctx.Pois.GetRandomPOIInRange(_rand, previous.Latitude, previous.Longitude, 5, 30);
                    if (poi == null)
                        break;
                    double distance = FreelanceGeo.ComputeDistance(previous.Latitude, previous.Longitude,
                        poi.Latitude, poi.Longitude);
                    totalDistance += distance;
                    if (maxDistance < distance)
                        maxDistance = distance;
                }
                previous = poi;

                // Validation uses a radar altitude in steps of 50 ft, a radius in steps of 0.1 NM
                // and a hold time in steps of 20 s, each drawn from the _rand.Next bounds shown.
                int validationRadarAltitudeFt = _rand.Next(10, 31) * 50;
                double validationRadiusNM = _rand.Next(5, 16) * 0.1;
                int validationTimeSec = _rand.Next(3, 10) * 20;
                mappings.Add(new CharterPOIMapping
                {
                    Id = Guid.NewGuid(),
                    Order = i + 1,
                    PoiId = poi.Id,
                    POI = poi,
                    POIValidated = false,
                    ValidationRadarAltitudeFt = validationRadarAltitudeFt,
                    ValidationRadiusNM = validationRadiusNM,
                    ValidationTimeSec = validationTimeSec
                });
            }
            // A null here is possible only when numberOfPOIs is 0, since a missing first POI
            // already returned.
            if (previous == null)
                return null;
            // The leg from the last POI back to departure closes the tour; maxDistance leaves that
            // leg out.
            totalDistance += FreelanceGeo.ComputeDistance(departure.Latitude, departure.Longitude,
                previous.Latitude, previous.Longitude);

            var missionType = GetMissionType("SIGHT_SEEING");
            var charterType = RandomCharterType(departure, CharterTypeCategory.SightSeeing);
            var layout = BrariTec.SharedBusiness.SharedFreelanceBusiness.GetFreelanceSeatingLayout(
                aircraftType.seats, aircraftType.LuxeFactor);
            // At least one economy seat is assumed even when the layout has none. Example: 8
            // economy seats give _rand.Next(1, 5) passengers.
            int availableEcoSeats = Math.Max(1, layout.EcoSeats);
            int paxNumber = availableEcoSeats == 1 ? 1 : _rand.Next(1, Math.Min(5, availableEcoSeats));
            string missionName = charterType.Name + " " + string.Join(", ", mappings.Select(m => m.POI.Name));

            // The charter starts and ends at departure. Its distance is rounded up to whole NM,
            // while the mission keeps the unrounded total.
            var charter = NewCharter(charterType, departure, departure, Math.Ceiling(totalDistance), mainHeading, 1);
            charter.CharterPOIMappings = mappings;
            charter.BoardedPAXSeat = PAXSeatConf.Eco;
            charter.Description = missionName;
            charter.PassengersNumber = paxNumber;

            var mission = NewMission(missionType, departure);
            mission.Description = missionName;
            mission.Charters = new List<Charter> { charter };
            mission.MainAirportId = departure.Id;
            mission.MainAirport = departure.Source;
            mission.MainAirportHeading = mainHeading;
            mission.TotalDistance = totalDistance;
            // Example: three POIs give 0.001 + 3 * 0.0001 = 0.0013.
            mission.ReputationImpact = 0.001 + mappings.Count * 0.0001;
            mission.MaxDistance = maxDistance;
            mission.TotalCargoTransported = 0;
            mission.TotalPaxTransported = paxNumber;
            mission.XP = BrariTec.SharedBusiness.SharedFreelancePayBusiness.GetSightseeingXP(
                totalDistance, AirportXP(departure), mappings.Count);
            SetFreelancePay(mission, aircraftType, false);
            return mission;
        }

        // --- Free flights -----------------------------------------------------

        private Mission GenerateFreeFlightMission(FreelanceAirport departure, AircraftType aircraftType,
            FreelanceAirport destination)
        {
            // A destination is required; without one, FreelanceNoResultException reaches
            // GenerateFreeFlight's caller.
            if (destination == null)
                throw new FreelanceNoResultException("Please select a destination for the free flight.");

            var missionType = GetMissionType("GOODS");
            var distance = FreelanceGeo.ComputeDistance(departure.Latitude, departure.Longitude,
                destination.Latitude, destination.Longitude);
            var heading = FreelanceGeo.ComputeHeading(departure.Latitude, departure.Longitude,
                destination.Latitude, destination.Longitude);
            int totalXP = AirportXP(departure) + AirportXP(destination)
                          + BrariTec.SharedBusiness.SharedFreelancePayBusiness.GetXPForDistance(distance);

            // The manifest is a 5 lbs time-constrained cargo whose type is drawn with a null
            // airport. Its description uses the first five characters of the cargo's Guid.
            var categories = new[] { CargoTypeCategory.TimeConstrained };
            var cargoType = RandomCargoType(null, categories);
            var cargo = NewCargo(cargoType, departure, destination, distance, heading, 1);
            cargo.Description = "Free flight manifest #" + cargo.Id.ToString().Substring(0, 5);
            cargo.Weight = 5;

            var mission = NewMission(missionType, departure);
            mission.Description = "Free flight";
            mission.Cargos = new List<Cargo> { cargo };
            mission.MainAirportId = departure.Id;
            mission.MainAirport = departure.Source;
            // The free flight names departure as its main airport with heading 0. Its XP adds the
            // XP of both airports and the distance XP.
            mission.MainAirportHeading = 0;
            mission.TotalDistance = distance;
            mission.ReputationImpact = 0.0033;
            mission.MaxDistance = distance;
            mission.TotalCargoTransported = 5;
            mission.TotalPaxTransported = 0;
            mission.XP = totalXP;
            SetFreelancePay(mission, aircraftType, false);
            return mission;
        }

        /// <summary>
        /// Takes the same one-leg path as GenerateReturnToBaseMission but to the chosen
        /// destination; returns null when departure and destination are the same airport by Id.
        /// </summary>
        private Mission GenerateDirectCharterMission(FreelanceAirport departure, AircraftType aircraftType,
            FreelanceAirport destination)
        {
            if (destination == null)
                throw new FreelanceNoResultException("Please select a destination for the free flight.");
            if (destination.Id == departure.Id)
                return null;
            return GenerateCargoPAXMission(new CargoPAXParameters
            {
                AircraftType = aircraftType,
                Departure = departure,
                Destination = destination,
                LegsCount = 1,
                RoundTrip = false
            });
        }

        /// <summary>
        /// Holds the inputs for one cargo/passenger mission. RandomizeParameters fills a LegsCount
        /// of 0 and a null LegDuration, FirstLegDirection or RoundTrip with random picks. A
        /// non-null Destination makes every leg end there.
        /// </summary>
        private class CargoPAXParameters
        {
            public AircraftType AircraftType;
            public FreelanceAirport Departure;
            public FreelanceAirport Destination;
            public int LegsCount;
            public bool? RoundTrip;
            public int MinAirportSize;
            public int? LegDuration;
            public int? FirstLegDirection;
            public bool PreferFavorites;

            public CargoPAXParameters Copy()
            {
                // MemberwiseClone copies field values, so the clone shares the AircraftType and
                // airport objects with the original.
                return (CargoPAXParameters)MemberwiseClone();
            }
        }
    }
}
