/*
 * Checks MissionsBusiness.MatchesFilters one filter at a time, and the cargo-weight bounds of
 * VMFBOLogisticQuery. The filter test builds airports that each differ from a permissive plain
 * airport in one property. For every filter it shows that the dropped mission passes with no
 * filters, that a kept mission passes the filter, and that the dropped one fails it. The favourite
 * check writes to LocalConf.Current, shared client state, so the class joins the LocalConf
 * collection, whose tests xUnit never runs in parallel with one another.
 */
using System;
using System.Collections.Generic;
using BrariTec.Api;
using BrariTec.Client;
using Xunit;

namespace BrariTec.Tests
{
    [Collection("LocalConf")]
    public class MissionsBusinessTests
    {
        private static Airport NewAirport()
        {
            // Lit, with long hard and land runways, so it passes every filter until one property
            // is changed.
            return new Airport { Id = Guid.NewGuid(), HasLights = true, HasLandRunway = true, LongestRunwayLength = 6000, LongestHardRunwayLength = 6000 };
        }

        private static Mission NewMission(Airport from, Airport to)
        {
            return new Mission
            {
                Cargos = new List<Cargo>(),
                Charters = new List<Charter> { new Charter { PassengersNumber = 4, DepartureAirport = from, DepartureAirportId = from.Id, DestinationAirport = to, DestinationAirportId = to.Id } }
            };
        }

        [Fact]
        public void MatchesFilters_EachAirportFlagKeepsOneJobAndDropsAnother()
        {
            Airport plain = NewAirport();
            Airport military = NewAirport(); military.IsMilitary = true;
            Airport dark = NewAirport(); dark.HasLights = false;
            // Both runway lengths are zeroed so the heliport has no runway at all.
            Airport heliport = NewAirport(); heliport.HasNoRunways = true; heliport.HasHelipad = true; heliport.LongestRunwayLength = heliport.LongestHardRunwayLength = 0;
            Airport addon = NewAirport(); addon.IsNotInVanillaXPLANE = true;
            Airport shortStrip = NewAirport(); shortStrip.LongestRunwayLength = shortStrip.LongestHardRunwayLength = 2000;
            Mission kept = NewMission(plain, plain);
            MissionFilterParameters none = new MissionFilterParameters();
            // A minimum runway of 5000 rules out the 2000 strip.
            var jet = new AircraftType { MinRunwayLength = 5000, AircraftClass = new AircraftClass { ShortName = "JET" } };

            var cases = new List<(MissionFilterParameters Filters, Mission Kept, Mission Dropped)>
            {
                (new MissionFilterParameters { ExcludeMilitary = true }, kept, NewMission(plain, military)),
                (new MissionFilterParameters { ExcludeNoLights = true }, kept, NewMission(dark, plain)),
                (new MissionFilterParameters { ExcludeHeliports = true }, kept, NewMission(plain, heliport)),
                (new MissionFilterParameters { OnlyIncludeHeliports = true }, NewMission(heliport, heliport), NewMission(heliport, plain)),
                (new MissionFilterParameters { OnlyUseVanillaAirports = true, SelectedSim = SimConnectorEnum.XPlane }, kept, NewMission(plain, addon)),
                (new MissionFilterParameters { AircraftType = jet }, kept, NewMission(plain, shortStrip)),
            };
            foreach (var c in cases)
            {
                // Without this check, a dropped mission could fail for reasons other than the
                // filter under test.
                Assert.True(MissionsBusiness.MatchesFilters(c.Dropped, none));
                Assert.True(MissionsBusiness.MatchesFilters(c.Kept, c.Filters));
                Assert.False(MissionsBusiness.MatchesFilters(c.Dropped, c.Filters));
            }
            // The vanilla check follows the chosen simulator: the X-Plane add-on is stock in FS2020.
            Assert.True(MissionsBusiness.MatchesFilters(NewMission(plain, addon), new MissionFilterParameters { OnlyUseVanillaAirports = true, SelectedSim = SimConnectorEnum.FS2020 }));

            // Favourites are the ones the client holds in its local settings.
            var favorite = new MissionFilterParameters { OnlyUseFavoriteAirports = true };
            // Plain becomes a manual favourite, so plain to plain passes and plain to dark fails
            // because dark is not a favourite.
            LocalConf.Current.AddFavAirport(plain.Id, LocalConf.FavAirportSourceEnum.Manual, null);
            try
            {
                Assert.True(MissionsBusiness.MatchesFilters(kept, favorite));
                Assert.False(MissionsBusiness.MatchesFilters(NewMission(plain, dark), favorite));
            }
            finally
            {
                // Removed in finally so the shared settings do not keep it for other tests.
                LocalConf.Current.RemoveFavAirport(plain.Id);
            }
        }

        [Fact]
        public void LogisticQuery_MinCargoWeightIsKeptWhenItRaisesTheMax()
        {
            var query = new VMFBOLogisticQuery(Guid.NewGuid(), 0, null, true, new List<FBO>());

            query.MinCargoWeight = 1001;

            Assert.Equal(1001, query.MinCargoWeight);
            // Raising the minimum lifts the maximum to 200 above it instead of clamping the
            // minimum back.
            Assert.Equal(1201, query.MaxCargoWeight);
        }
    }
}
