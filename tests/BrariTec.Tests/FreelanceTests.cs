/*
 * Drives FreelanceGenerator over a synthetic world to check which offers a freelance board holds
 * and how SharedFreelancePayBusiness prices missions and airports. World builds airports, incident
 * spots, POIs and type catalogues into one FreelanceGenerationContext. Each test then creates a
 * generator with a fixed seed, so a board can be rebuilt identically. NewAirport places every
 * point by a flat-earth offset from the departure coordinates, so distances are roughly the NM
 * passed in. The pay tests call the static pricing methods directly with worked numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using BrariTec.Client;
using BrariTec.SharedBusiness;
using Xunit;

namespace BrariTec.Tests
{
    public class FreelanceTests
    {
        /// <summary>
        /// Every generated point is measured from these coordinates.
        /// </summary>
        private const double DepLat = 45.0, DepLng = 5.0;

        private static Airport NewAirport(string icao, double distanceNM, double heading)
        {
            // One degree of latitude is taken as 60 NM, and longitude is widened by 1/cos(45°).
            // For example, 60 NM at heading 90 gives latitude 45 and longitude 5 + 1.414.
            double rad = heading * Math.PI / 180;
            return new Airport
            {
                Id = Guid.NewGuid(),
                ICAO = icao,
                Latitude = DepLat + distanceNM / 60 * Math.Cos(rad),
                Longitude = DepLng + distanceNM / 60 * Math.Sin(rad) / Math.Cos(DepLat * Math.PI / 180),
                Size = 3,
                IsValid = true,
                IsInSimbrief = true,
                HasLights = true,
                HasLandRunway = true,
                LongestRunwayLength = 6000,
                LongestHardRunwayLength = 6000
            };
        }

        /// <summary>
        /// A small world around LFDD: a ring of airports every 45 degrees out to 800 NM, three
        /// fields the board must never offer, incident spots and POIs within 100 NM.
        /// </summary>
        private sealed class World
        {
            public readonly List<Airport> Airports = new List<Airport>();
            /// <summary>
            /// Distance 0 puts the departure exactly at the reference point.
            /// </summary>
            public readonly Airport Departure = NewAirport("LFDD", 0, 0);
            public readonly Airport Home;
            public readonly Airport Military, ShortHardRunway, NotInSimbrief;
            public readonly FreelanceGenerationContext Context;

            public World()
            {
                Airports.Add(Departure);
                int n = 0;
                // Rings run from d = 30 to 780 NM, which is 26 rings of 8 airports, named T000 to
                // T207. Adding d % 40 turns each ring (+30° at 30 NM, +20° at 60, 0° at 120) so
                // the rings do not line up.
                for (int d = 30; d <= 800; d += 30)
                    for (int h = 0; h < 360; h += 45)
                        Airports.Add(NewAirport("T" + (n++).ToString("000"), d, h + d % 40));
                // T010 is the third airport of the second ring: 60 NM at heading 90 + 20 = 110.
                Home = Airports.First(a => a.ICAO == "T010");
                // Within 120 NM, well inside a 450 NM range, so only the airport flags can explain
                // their absence from a board.
                Military = NewAirport("XMIL", 100, 10);
                Military.IsMilitary = true;
                ShortHardRunway = NewAirport("XSRT", 110, 100);
                // Only the hard runway is short; LongestRunwayLength stays 6000, so the field
                // still has a long runway that is not hard.
                ShortHardRunway.LongestHardRunwayLength = 1200;
                NotInSimbrief = NewAirport("XNSB", 120, 200);
                NotInSimbrief.IsInSimbrief = false;
                // Added after Home is picked and named outside the T series, so the ring numbering
                // is unchanged.
                Airports.AddRange(new[] { Military, ShortHardRunway, NotInSimbrief });

                var incidents = new List<IncidentLocation>();
                // There are 12 spots, 3 types at 4 distances from 8 to 70 NM, all inside the 5 to
                // 100 NM band the rescue test expects.
                foreach (IncidentType type in new[] { IncidentType.Road, IncidentType.Land, IncidentType.Sea })
                    foreach (int d in new[] { 8, 15, 40, 70 })
                    {
                        // NewAirport is used here only for its coordinates.
                        Airport spot = NewAirport("-", d, d * 7 + (int)type * 90);
                        incidents.Add(new IncidentLocation { IncidentType = type, Latitude = spot.Latitude, Longitude = spot.Longitude, RadiusNM = 1, Description = type + " " + d });
                    }
                // Twelve POIs from 10 to 65 NM, one every 30 degrees, for sightseeing charters.
                var pois = Enumerable.Range(0, 12).Select(i =>
                {
                    Airport p = NewAirport("-", 10 + i * 5, i * 30);
                    return new POI { Id = Guid.NewGuid(), Latitude = p.Latitude, Longitude = p.Longitude, Name = "POI " + i };
                }).ToList();

                var cargoTypes = new[] { CargoTypeCategory.Goods, CargoTypeCategory.Fragile, CargoTypeCategory.TimeConstrained, CargoTypeCategory.Medical, CargoTypeCategory.Rescue }
                    .Select(c => new CargoType { Id = Guid.NewGuid(), Name = c.ToString(), CargoTypeCategory = c }).ToList();
                var charterTypes = new[] { CharterTypeCategory.Standard, CharterTypeCategory.Executive, CharterTypeCategory.SightSeeing, CharterTypeCategory.Medical }
                    .Select(c => new CharterType { Id = Guid.NewGuid(), Name = c.ToString(), CharterTypeCategory = c }).ToList();

                // Aircraft classes and mission types are left empty, and no airport is a
                // favourite.
                Context = new FreelanceGenerationContext
                {
                    Airports = new FreelanceAirportIndex(Airports),
                    Types = new FreelanceTypeCatalog(cargoTypes, charterTypes),
                    Pois = new FreelancePoiCatalog(pois),
                    AircraftClasses = new FreelanceAircraftClasses(new List<AircraftClass>()),
                    MissionTypes = new List<MissionType>(),
                    Company = new Company { Id = Guid.NewGuid(), WorldId = Guid.NewGuid(), Reputation = 0.5, ManagementMode = ManagementMode.Freelance },
                    IncidentLocations = incidents,
                    IsFavoriteAirport = id => false
                };
            }

            public FreelanceAirport Get(Airport a) => Context.Airports.GetById(a.Id);

            public List<FreelanceGeneratedMission> Board(AircraftType type, Airport home, int seed = 4242)
            {
                return new FreelanceGenerator(Context, seed).GenerateBoard(Get(Departure), type, 0, home == null ? null : Get(home));
            }
        }

        /// <summary>
        /// Range is 3 h × 150 kt = 450 NM. A minimum runway of 2500 is above XSRT's 1200 hard
        /// runway.
        /// </summary>
        private static AircraftType Twin(int seats)
        {
            return new AircraftType
            {
                Id = Guid.NewGuid(),
                seats = seats,
                designSpeedVC = 150,
                maximumRangeInHour = 3,
                estimatedCruiseFF = 100,
                FuelTotalCapacityInGallons = 150,
                maximumCargoWeight = 3000,
                MinRunwayLength = 2500,
                AcceptsUnpavedRunways = false,
                AircraftClass = new AircraftClass { ShortName = "MEPL" }
            };
        }

        /// <summary>
        /// Every leg's destination across both cargo and charter legs.
        /// </summary>
        private static IEnumerable<Guid?> Destinations(Mission m)
        {
            return m.Cargos.Select(c => c.DestinationAirportId).Concat(m.Charters.Select(c => c.DestinationAirportId));
        }

        [Fact]
        public void CharterBoard_SeededOffersWithinRange_ReturnToBaseFirst()
        {
            World world = new World();
            AircraftType twin = Twin(8);

            List<FreelanceGeneratedMission> board = world.Board(twin, world.Home);

            // Being away from home, the first offer must take the aircraft back there.
            Assert.Equal("return-to-base", board[0].Category);
            Assert.All(Destinations(board[0].Mission), id => Assert.Equal(world.Home.Id, id));
            Assert.Single(board, g => g.Category == "return-to-base");

            List<Mission> charters = board.Where(g => g.Category == "cargo-pax").Select(g => g.Mission).ToList();
            Assert.True(charters.Count >= 30, "cargo-pax offers: " + charters.Count);
            // No leg goes further than the aircraft flies in its range hours at design speed.
            double rangeNM = twin.maximumRangeInHour * twin.designSpeedVC;
            // Each leg must be between 1 and 450 NM.
            Assert.All(charters.SelectMany(m => m.Cargos.Select(c => c.Distance).Concat(m.Charters.Select(c => c.Distance))),
                d => Assert.InRange(d, 1, rangeNM));
            // At least one mission chains more than two legs.
            Assert.Contains(charters, m => m.Cargos.Concat<object>(m.Charters).Count() > 2);
            Assert.All(charters, m => Assert.True(m.Pay >= 1000m));

            // The same seed gives the same board.
            List<FreelanceGeneratedMission> again = world.Board(twin, world.Home);
            // Compares category, description, pay and main airport, offer by offer and in order.
            Assert.Equal(board.Select(g => g.Category + "|" + g.Mission.Description + "|" + g.Mission.Pay + "|" + g.Mission.MainAirportId),
                again.Select(g => g.Category + "|" + g.Mission.Description + "|" + g.Mission.Pay + "|" + g.Mission.MainAirportId));
        }

        [Fact]
        public void CharterBoard_NeverOffersMilitaryNonSimbriefOrTooShortFields()
        {
            World world = new World();

            // With no home there is no return-to-base, so only regular offers are pooled here.
            var offered = new HashSet<Guid?>(world.Board(Twin(8), null).SelectMany(g => Destinations(g.Mission)));

            Assert.True(offered.Count > 20);
            Assert.DoesNotContain(world.Military.Id, offered);
            Assert.DoesNotContain(world.NotInSimbrief.Id, offered);
            Assert.DoesNotContain(world.ShortHardRunway.Id, offered);

            // The same strip is fine for an aircraft that lands on grass.
            AircraftType bush = Twin(8);
            bush.AcceptsUnpavedRunways = true;
            var offeredToBush = new HashSet<Guid?>();
            // Tries seeds until the strip appears or 40 seeds are used; any one seed may happen
            // not to pick it.
            for (int seed = 1; seed <= 40 && !offeredToBush.Contains(world.ShortHardRunway.Id); seed++)
                offeredToBush.UnionWith(world.Board(bush, null, seed).SelectMany(g => Destinations(g.Mission)));
            Assert.Contains(world.ShortHardRunway.Id, offeredToBush);
        }

        [Fact]
        public void CharterBoard_AtHome_HasNoReturnToBase()
        {
            World world = new World();

            // Home equals departure, so there is nothing to return to.
            List<FreelanceGeneratedMission> board = world.Board(Twin(8), world.Departure);

            Assert.DoesNotContain(board, g => g.Category == "return-to-base");
            Assert.Equal("cargo-pax", board[0].Category);
        }

        /// <summary>
        /// Rows: 8 seats get both categories, 20 only sightseeing, 30 neither; medical is expected
        /// at every size.
        /// </summary>
        [Theory]
        [InlineData(8, true, true)]
        [InlineData(20, false, true)]
        [InlineData(30, false, false)]
        public void CharterBoard_RescueUpTo18Seats_SightseeingUpTo24(int seats, bool rescue, bool sightseeing)
        {
            World world = new World();

            List<FreelanceGeneratedMission> board = world.Board(Twin(seats), null);

            Assert.Equal(rescue, board.Any(g => g.Category == "rescue"));
            Assert.Equal(sightseeing, board.Any(g => g.Category == "sightseeing"));
            Assert.Contains(board, g => g.Category == "medical");
            Assert.All(board.Where(g => g.Category == "rescue"), g =>
            {
                // A rescue is one cargo flown back to the departure, tied to an incident 5 to 100
                // NM out.
                Cargo c = g.Mission.Cargos.Single();
                Assert.Equal(world.Departure.Id, c.DestinationAirportId);
                Assert.NotNull(c.Incident);
                Assert.InRange(c.Distance, 5, 100);
            });
            Assert.All(board.Where(g => g.Category == "sightseeing"), g =>
                Assert.InRange(g.Mission.Charters.Single().CharterPOIMappings.Count, 1, 3));
        }

        [Fact]
        public void FreeFlight_WithoutDestination_Throws()
        {
            World world = new World();
            var generator = new FreelanceGenerator(world.Context, 7);

            // Free flight needs a destination; null gives FreelanceNoResultException rather than
            // an empty list.
            Assert.Throws<FreelanceNoResultException>(() => generator.GenerateFreeFlight(world.Get(world.Departure), Twin(8), null));

            // A fresh generator with the same seed, so the earlier throw cannot shift its random
            // sequence.
            List<FreelanceGeneratedMission> flight = new FreelanceGenerator(world.Context, 7).GenerateFreeFlight(world.Get(world.Departure), Twin(8), world.Get(world.Home));
            Assert.Equal(5, flight[0].Mission.TotalCargoTransported);
            Assert.Equal(world.Home.Id, flight[0].Mission.Cargos.Single().DestinationAirportId);
        }

        [Fact]
        public void RescuePay_SearchMissionPaysLessPerMileButAddsSearchBonus()
        {
            // Exact location: (1000 + 18 x 100 + 250) x (1 + 1.5 x 0.067) = 3356.53, floored to 10.
            FreelancePay exact = SharedFreelancePayBusiness.ComputeRescuePay(100, 120, 2, 0.5, 0.5);
            // Search: (1000 + 8 x 100 + 250 + 1500 + 500 x 4) x 1.1005 = 6107.78.
            FreelancePay search = SharedFreelancePayBusiness.ComputeRescuePay(100, 120, 2, 6, 0.5);

            Assert.Equal(3350, exact.Pay);
            Assert.Equal(6100, search.Pay);
            // Hours are checked only for the exact-location case.
            Assert.Equal(1.0, exact.PlannedFlightHours);
        }

        [Fact]
        public void Pay_FighterAndFragileBonusesAndMedevac()
        {
            // 350 NM at 200 kt, one leg: 2.1 + 0.65 = 2.75 h x 1200 = 3300; +500 fighter = 3800;
            // x1.25 fragile = 4750; + 1000 = 5750, floored to 100.
            FreelancePay pay = SharedFreelancePayBusiness.ComputePay(350, 1, 200, true, 1, false, null, true);
            // 5750 floored to the hundred below gives 5700.
            Assert.Equal(5700, pay.Pay);

            // In Freelance management mode the hourly rate is 1.3 times higher: 2.75 x 1560 + 1000.
            Assert.Equal(5200, SharedFreelancePayBusiness.ComputePay(350, 1, 200, false, 1, true, null, false).Pay);

            FreelancePay medevac = SharedFreelancePayBusiness.ApplyMedevac(pay);
            // 8550 is 1.5 × 5700, and the penalty 1710 is 20% of 8550.
            Assert.Equal(8550, medevac.Pay);
            Assert.Equal(1710, medevac.Penality);
        }

        [Theory]
        [InlineData(2, true, true, false, 120)]
        [InlineData(2, false, false, false, 315)]
        [InlineData(2, false, false, true, 105)]
        public void AirportXP_SmallUnlitNonSimbriefFieldsPayMore(int size, bool simbrief, bool lights, bool advanced, int xp)
        {
            // In the advanced case 105 is a third of the 315 paid for the same unlit, non-Simbrief
            // field.
            Assert.Equal(xp, SharedFreelancePayBusiness.GetXPForAirport(size, simbrief, lights, advanced));
        }
    }
}
