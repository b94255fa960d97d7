/*
 * Tests for importing flight plans from SimBrief OFP XML, MSFS PLN and sim save FLT text, for the
 * airport range search, and for the landing rating. All the import tests resolve airports against
 * the LocalAirportsCache singleton, which the constructor refills with four test airports before
 * each test. The range test replaces that list and builds its grid itself. The rating tests build
 * a Flight that carries only a stall speed, plus a list of flight events, and check the letter,
 * text and colour that come back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using BrariTec.Api;
using BrariTec.Client;
using BrariTec.SharedBusiness;
using Xunit;

namespace BrariTec.Tests
{
    /// <summary>
    /// xUnit never runs tests in one collection in parallel. That matters here because they all
    /// write the shared LocalAirportsCache instance, and one test also changes the thread culture.
    /// </summary>
    [Collection("LocalConf")]
    public class FlightPlanTests
    {
        /// <summary>
        /// These coordinates are the ones the OFP and FLT inputs below carry, to within rounding,
        /// so the import can match airports by position.
        /// </summary>
        private static readonly Airport Zurich = NewAirport("LSZH", 47.4647, 8.5492, false);
        private static readonly Airport Geneva = NewAirport("LSGG", 46.2381, 6.1089, false);
        private static readonly Airport Basel = NewAirport("LFSB", 47.5896, 7.5299, false);
        /// <summary>
        /// Closed and only about 0.001° north and east of Geneva, so a position lookup near Geneva
        /// has to pass over it.
        /// </summary>
        private static readonly Airport ClosedNearGeneva = NewAirport("LSXX", 46.2390, 6.1100, true);

        /// <summary>
        /// Every flag and runway length is the same for all test airports, so only the ICAO code,
        /// the position and the closed flag tell them apart. The 10000 ft runways are longer than
        /// the jet's 5000 ft minimum.
        /// </summary>
        private static Airport NewAirport(string icao, double lat, double lng, bool closed)
        {
            return new Airport
            {
                Id = Guid.NewGuid(), ICAO = icao, Latitude = lat, Longitude = lng, IsClosed = closed, Size = 4,
                IsValid = true, IsInSimbrief = true, HasLandRunway = true, LongestRunwayLength = 10000, LongestHardRunwayLength = 10000
            };
        }

        /// <summary>
        /// xUnit creates a new instance for every test, so this list is reset even after the range
        /// test has replaced it.
        /// </summary>
        public FlightPlanTests()
        {
            // The import resolves airports from positions against the airports the client holds.
            LocalAirportsCache.Instance.AllAirports = new List<Airport> { Zurich, Geneva, Basel, ClosedNearGeneva };
        }

        /// <summary>
        /// The jet fuel type sets which fuel density the OFP fuel conversion uses.
        /// </summary>
        private static Aircraft Jet()
        {
            return new Aircraft { AircraftType = new AircraftType { fuelType = (int)FuelTypeEnum.FuelJET, MinRunwayLength = 5000 } };
        }

        [Fact]
        public void SimBriefOfp_AirportsFromPositions_FuelInKgToGallons_EveryFixKept()
        {
            const string ofp = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<OFP>
  <params><units>kgs</units></params>
  <origin><icao_code>LSZH</icao_code><pos_lat>47.464722</pos_lat><pos_long>8.549167</pos_long></origin>
  <destination><icao_code>LSGG</icao_code><pos_lat>46.238056</pos_lat><pos_long>6.108889</pos_long></destination>
  <alternate><icao_code>LFSB</icao_code><pos_lat>47.589583</pos_lat><pos_long>7.529917</pos_long></alternate>
  <navlog>
    <fix><ident>GIPOL</ident><name>GIPOL</name><pos_lat>47.2</pos_lat><pos_long>8.1</pos_long><altitude_feet>12000</altitude_feet></fix>
    <fix><ident>TOC</ident><name>TOP OF CLIMB</name><pos_lat>47.0</pos_lat><pos_long>7.6</pos_long><altitude_feet>24000</altitude_feet></fix>
    <fix><ident>LSGG</ident><name>GENEVA</name><pos_lat>46.238056</pos_lat><pos_long>6.108889</pos_long><altitude_feet>1411</altitude_feet></fix>
  </navlog>
  <fuel><plan_ramp>1000</plan_ramp></fuel>
</OFP>";

            // Assert.Same below checks that the plan holds the cache's own Airport objects, not
            // copies.
            ImportedFlightPlan plan = FlightPlanImportBusiness.ParseFile(ofp, Jet());

            Assert.Same(Zurich, plan.DepartureAirport);
            Assert.Same(Geneva, plan.DestinationAirport);
            Assert.Same(Basel, plan.AlternateAirport);
            // 1000 kg = 2204.6 lbs of jet fuel at 6.7 lbs/gal.
            Assert.Equal(329.05, plan.FuelGallons, 2);
            // In an OFP navlog the TOC fix and the destination fix stay in the list, which differs
            // from the PLN case below.
            Assert.Equal(new[] { "GIPOL", "TOC", "LSGG" }, plan.NavLogs.Select(n => n.Identifier));
            Assert.Equal("TOP OF CLIMB", plan.NavLogs[1].Name);
            Assert.Equal(24000, plan.NavLogs[1].AltitudeFt);
            Assert.Equal(47.2, plan.NavLogs[0].Latitude);
        }

        [Fact]
        public void SimBriefApiParams_DepartureRunwayWithSideLetterOrBlank_IsRead()
        {
            // This deserializes the API parameters directly, with no OFP around them.
            var serializer = new System.Xml.Serialization.XmlSerializer(typeof(OFPApi_params));

            OFPApi_params sideLetter = (OFPApi_params)serializer.Deserialize(new System.IO.StringReader(
                "<OFPApi_params><origrwy>27L</origrwy><destrwy>05</destrwy></OFPApi_params>"));
            OFPApi_params automatic = (OFPApi_params)serializer.Deserialize(new System.IO.StringReader(
                "<OFPApi_params><origrwy></origrwy><destrwy></destrwy></OFPApi_params>"));

            Assert.Equal("27L", sideLetter.origrwy);
            Assert.Equal("05", sideLetter.destrwy);
            // An empty element gives an empty string, not null, so a blank runway means the runway
            // is picked automatically.
            Assert.Equal("", automatic.origrwy);
        }

        [Fact]
        public void MsfsPln_DmsPositions_DropsEndpointsFromNavLog_PicksAnAlternate()
        {
            const string pln = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<SimBase.Document Type=""AceXML"" version=""1,0"">
  <Descr>AceXML Document</Descr>
  <FlightPlan.FlightPlan>
    <Title>LSZH to LSGG</Title>
    <FPType>IFR</FPType>
    <DepartureID>LSZH</DepartureID>
    <DepartureLLA>N47° 27' 52.99"",E8° 32' 57.12"",+001416.00</DepartureLLA>
    <DestinationID>LSGG</DestinationID>
    <DestinationLLA>N46° 14' 17.00"",E6° 6' 32.00"",+001411.00</DestinationLLA>
    <ATCWaypoint id=""LSZH""><ATCWaypointType>Airport</ATCWaypointType><WorldPosition>N47° 27' 52.99"",E8° 32' 57.12"",+001416.00</WorldPosition></ATCWaypoint>
    <ATCWaypoint id=""WILLISAU""><ATCWaypointType>VOR</ATCWaypointType><WorldPosition>N47° 10' 30.00"",E7° 54' 0.00"",+000000.00</WorldPosition></ATCWaypoint>
    <ATCWaypoint id=""PASSEIRY""><ATCWaypointType>VOR</ATCWaypointType><WorldPosition>S46° 9' 36.00"",W6° 0' 18.00"",+000000.00</WorldPosition></ATCWaypoint>
    <ATCWaypoint id=""LSGG""><ATCWaypointType>Airport</ATCWaypointType><WorldPosition>N46° 14' 17.00"",E6° 6' 32.00"",+001411.00</WorldPosition></ATCWaypoint>
  </FlightPlan.FlightPlan>
</SimBase.Document>";

            // Positions are in degrees, minutes and seconds. For example, N47° 10' 30" is 47 +
            // 10/60 + 30/3600 = 47.175.
            ImportedFlightPlan plan = FlightPlanImportBusiness.ParseFile(pln, Jet());

            Assert.Same(Zurich, plan.DepartureAirport);
            // The closed field next to Geneva is never the destination.
            Assert.Same(Geneva, plan.DestinationAirport);
            // The PLN names no alternate, so the import has to choose one, and it must not be the
            // destination.
            Assert.NotNull(plan.AlternateAirport);
            Assert.NotSame(Geneva, plan.AlternateAirport);
            // The departure and destination waypoints are taken out of the navlog, leaving only
            // the en-route fixes.
            Assert.Equal(new[] { "WILLISAU", "PASSEIRY" }, plan.NavLogs.Select(n => n.Identifier));
            Assert.Equal(47.175, plan.NavLogs[0].Latitude, 3);
            Assert.Equal(7.9, plan.NavLogs[0].Longitude, 3);
            // South and west are negative.
            Assert.Equal(-46.16, plan.NavLogs[1].Latitude, 3);
            // W6° 0' 18" is 6 + 18/3600 = 6.005, so the expected value is -6.005.
            Assert.Equal(-6.005, plan.NavLogs[1].Longitude, 3);
        }

        [Fact]
        public void SimSaveFlt_ReadsRequestedPlanSection_RenamesClimbAndDescentPoints()
        {
            // FLT positions use degrees and decimal minutes. N47° 27.88' is 47 + 27.88/60 ≈
            // 47.4647, which is Zurich's latitude. Only the [ATC_RequestedFlightPlan.0] section
            // may be read, so [Main] and [Other] must not add waypoints.
            const string flt = "[Main]\r\nTitle=Flight\r\n\r\n[ATC_RequestedFlightPlan.0]\r\ncruising_altitude=24000\r\n"
                + "waypoint.0=, LSZH, , LSZH, A, N47° 27.88', E8° 32.95', +001416.00,\r\n"
                + "waypoint.1=, TIMECRUIS, , TIMECRUIS, U, N47° 10.50', E7° 54.00', +024000.00,\r\n"
                + "waypoint.2=, TIMEDSCNT, , TIMEDSCNT, U, N46° 30.00', E6° 30.00', +024000.00,\r\n"
                + "waypoint.3=, LFSB, , LFSB, A, N47° 35.38', E7° 31.80', +000885.00,\r\n\r\n[Other]\r\n";

            ImportedFlightPlan plan = FlightPlanImportBusiness.ParseFile(flt, Jet());

            // TIMECRUIS and TIMEDSCNT come out named TOC and TOD, and the other names pass through
            // unchanged.
            Assert.Equal(new[] { "LSZH", "TOC", "TOD", "LFSB" }, plan.NavLogs.Select(n => n.Name));
            Assert.Equal(24000, plan.NavLogs[1].AltitudeFt);
            Assert.Same(Zurich, plan.DepartureAirport);
            Assert.Same(Basel, plan.DestinationAirport);
        }

        [Fact]
        public void SimSaveFlt_DotDecimalsReadTheSameUnderACommaCulture()
        {
            // Altitudes here carry dot decimals. Under de-DE the dot is a group separator, so
            // parsing with the current culture would not give 1416.5.
            const string flt = "[Main]\r\n[ATC_RequestedFlightPlan.0]\r\ncruising_altitude=+024000.000000\r\n"
                + "waypoint.0=, LSZH, , LSZH, A, N47° 27.88', E8° 32.95', +001416.50,\r\n"
                + "waypoint.1=, LFSB, , LFSB, A, N47° 35.38', E7° 31.80', +000885.00,\r\n\r\n";
            // The culture is saved so the finally block can restore it. Otherwise the rest of the
            // collection would run under de-DE.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ImportedFlightPlan plan = FlightPlanImportBusiness.ParseFile(flt, Jet());

                // 1416.5 can only come out if "+001416.50" was parsed with a dot as the decimal
                // separator.
                Assert.Equal(new[] { 1416.5, 885.0 }, plan.NavLogs.Select(n => n.AltitudeFt));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void RangeSearch_FarNorth_FindsAirportsEastAndWest()
        {
            // At 69.68° N, 5 degrees of longitude are about 104 NM.
            LocalAirportsCache.Instance.AllAirports = new List<Airport>
            {
                NewAirport("ENTC", 69.68, 18.92, false), NewAirport("ENEA", 69.68, 23.92, false), NewAirport("ENWE", 69.68, 13.92, false)
            };
            // The grid is rebuilt after the list is swapped, so the search runs over these three
            // airports.
            LocalAirportsCache.Instance.BuildGrid();

            // The search is centred on ENTC itself, at distance 0, with its neighbours about 104
            // NM east and west, inside 150. A longitude window sized in degrees as if at the
            // equator would miss them. The assertion also fixes the order of the result.
            Assert.Equal(new[] { "ENEA", "ENTC", "ENWE" }, LocalAirportsCache.Instance.GetAirportsInRange(69.68, 18.92, 0, 150).Select(a => a.ICAO));
        }

        [Fact]
        public void UnknownContent_GivesNoPlan()
        {
            // JSON matches none of the OFP, PLN or FLT layouts, so the result is null rather than
            // an exception.
            Assert.Null(FlightPlanImportBusiness.ParseFile("{\"route\":\"LSZH DCT LSGG\"}", Jet()));
        }

        /// <summary>
        /// Only the VS0 stall speed is set, and the landing speed limits scale with it.
        /// </summary>
        private static Flight FlightOf(double vs0)
        {
            return new Flight { Aircraft = new Aircraft { AircraftType = new AircraftType { designSpeedVS0 = vs0 } } };
        }

        /// <summary>
        /// The InitialClimb point carries extreme values (-20 m/s, 3 G). A rating that used it
        /// instead of the Landed point would be far worse than expected.
        /// </summary>
        private static List<FlightEventPoint> Landing(double verticalSpeedMps, double g, double knots)
        {
            return new List<FlightEventPoint>
            {
                new FlightEventPoint { Event = FlightEventType.InitialClimb, Aircraft = new SimAircraftStatus { VerticalSpeedAtTouchdown = -20, GForce = 3 } },
                new FlightEventPoint { Event = FlightEventType.Landed, Aircraft = new SimAircraftStatus { VerticalSpeedAtTouchdown = verticalSpeedMps, GForce = g, AirpeedKnots = knots } },
            };
        }

        [Fact]
        public void LandingRating_TakesTheWorstOfRateGForceAndSpeed()
        {
            // -1.2 m/s is 236 fpm (B), 1.15 G (B), 100 kt against 1.3 x 50 = 65 kt (D).
            FlightRating rating = FlightRatingBusiness.ComputeLandingResult(FlightOf(50), Landing(-1.2, 1.15, 100));

            // The overall letter is the worst of the three part ratings, so the D from speed wins
            // over the two Bs.
            Assert.Equal(FlightRatingEnum.D, rating.Rating);
            Assert.Equal("Hard", rating.Text);
            Assert.Equal("Orange", rating.Color);

            // The same touchdown at 70 kt is a smooth landing.
            Assert.Equal(FlightRatingEnum.B, FlightRatingBusiness.ComputeLandingResult(FlightOf(50), Landing(-1.2, 1.15, 70)).Rating);
        }

        [Fact]
        public void LandingRating_NegativeGCountsDouble_NoLandingGivesNone()
        {
            // -0.6 G counts as 1.2 G: C.
            Assert.Equal(FlightRatingEnum.C, FlightRatingBusiness.ComputeLandingResult(FlightOf(50), Landing(-0.5, -0.6, 60)).Rating);
            // A very slow stall speed is floored at 25 kt: 1.3 x 25 + 40 = 72.5 kt is already E.
            Assert.Equal(FlightRatingEnum.E, FlightRatingBusiness.GetLandingSpeedRating(new SimAircraftStatus { AirpeedKnots = 73 }, FlightOf(10)).Rating);
            // Take(1) leaves only the InitialClimb event, with no Landed point, so no rating is
            // produced.
            Assert.Null(FlightRatingBusiness.ComputeLandingResult(FlightOf(50), Landing(-1, 1, 60).Take(1).ToList()));
        }
    }
}
