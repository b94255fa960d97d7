/*
 * Checks the shared route rules by calling their public static methods directly with fixed inputs
 * and comparing against hand-worked figures. The rules covered are hourly demand forecasts, slot
 * fee quotations, standard flight durations, weekly schedule dates and rank thresholds. No state
 * is shared between the tests.
 */
using System;
using BrariTec.SharedBusiness;
using Xunit;

namespace BrariTec.Tests
{
    public class RoutesTests
    {
        /// <summary>
        /// Fixes every forecast input except the airport and the UTC hour: fill rate 1, a UTC+2
        /// offset given in seconds (7200), day 3, 100 economy seats and 10000 cargo weight. Results
        /// can then be read directly against those capacities.
        /// </summary>
        private static RegularRouteForecast Forecast(Guid airportId, int hourUtc)
        {
            return SharedRegularRoutesBusiness.GetForecast(new GetForecastParameters
            {
                RouteFillRate = 1,
                DepartureAirportId = airportId,
                DepartureAirportTimeOffsetInSec = 2 * 3600,
                Day = 3,
                DepartureTimeUTC = hourUtc,
                AircraftEcoSeats = 100,
                AircraftMaximumCargoWeight = 10000
            });
        }

        [Fact]
        public void Forecast_MorningRushInLocalTime_QuietNight()
        {
            // Twenty fresh airport ids are tried because the forecast depends on the airport id,
            // and the peak and night ranges must hold for any of them.
            for (int i = 0; i < 20; i++)
            {
                Guid airport = Guid.NewGuid();
                // At UTC+2 the 7-8 h local passenger peak falls at 5-6 h UTC; 0-3 h local
                // (22-1 h UTC) has no peak.
                Assert.InRange(Forecast(airport, 5).EcoSeats, 60, 100);
                Assert.InRange(Forecast(airport, 6).EcoSeats, 60, 100);
                Assert.InRange(Forecast(airport, 22).EcoSeats, 0, 10);
                Assert.InRange(Forecast(airport, 1).EcoSeats, 0, 10);
                RegularRouteForecast f = Forecast(airport, 5);
                // Seats and cargo are the heat-map values scaled by the aircraft's capacity and
                // rounded. For example, a PAX value of 0.734 gives round(73.4) = 73 seats.
                Assert.Equal((int)Math.Round(100 * f.HeatMapPAXValue), f.EcoSeats);
                Assert.Equal((int)Math.Round(10000 * f.HeatMapCargoValue), f.CargoLbs);
            }
            // The same airport gets the same forecast.
            Guid same = Guid.NewGuid();
            // Two calls with one id must agree, so the per-airport variation is repeatable rather
            // than drawn anew on each call.
            Assert.Equal(Forecast(same, 13).CargoLbs, Forecast(same, 13).CargoLbs);
        }

        [Fact]
        public void SlotFee_OwnerAndSmallAirportsPayNothing_FloorOf50()
        {
            // With these arguments the whole quotation comes from the departure side, so Amount
            // equals AmountDeparture + AmountArrival = 375 + 0.
            RegularRouteSlotsFeeQuotation q = SharedRegularRoutesBusiness.GetSlotsFeeQuotation(10000m, 1.5, 2, false, true);
            Assert.Equal(375m, q.AmountDeparture);
            Assert.Equal(0m, q.AmountArrival);
            Assert.Equal(375m, q.Amount);

            // Here the departure side drops to 0 and the description names the size 0 and 1
            // exemption, while the arrival side still charges 100.
            q = SharedRegularRoutesBusiness.GetSlotsFeeQuotation(1000m, 0, 2, false, false);
            Assert.Equal(0m, q.AmountDeparture);
            Assert.Equal(100m, q.AmountArrival);
            Assert.Contains("No slot fee on airports size 0 and 1", q.Description);
        }

        /// <summary>
        /// Durations are compared in minutes to six decimal places, since 20 / 60.0 is not exact in
        /// binary.
        /// </summary>
        [Fact]
        public void FlightDuration_FirstHourAtClimbSpeed_Plus20Minutes()
        {
            // 85 NM at 200 kt: under an hour at 170 kt climb speed.
            Assert.Equal(TimeSpan.FromHours(0.5 + 20 / 60.0).TotalMinutes, SharedRegularRoutesBusiness.GetStandardFlightDuration(85, 200).TotalMinutes, 6);
            // 570 NM: 170 NM in the first hour, then 400 NM at 200 kt.
            Assert.Equal(TimeSpan.FromHours(3 + 20 / 60.0).TotalMinutes, SharedRegularRoutesBusiness.GetStandardFlightDuration(570, 200).TotalMinutes, 6);
        }

        [Fact]
        public void WeekSchedule_BeginsSundayMidnight()
        {
            // A midweek afternoon maps back to the preceding Sunday at 00:00. A time one minute
            // before Sunday ends still maps to that same Sunday, so the week starts at Sunday
            // midnight.
            Assert.Equal(new DateTime(2024, 5, 12), SharedRegularRoutesBusiness.GetCurrentWeekScheduleBeginDate(new DateTime(2024, 5, 15, 13, 30, 0)));
            Assert.Equal(new DateTime(2024, 5, 12), SharedRegularRoutesBusiness.GetCurrentWeekScheduleBeginDate(new DateTime(2024, 5, 12, 23, 59, 0)));
            // Day -1 lands on the week's last day: 6 × 24 + 7.5 = 151.5 hours after the week
            // begins.
            Assert.Equal(TimeSpan.FromHours(6 * 24 + 7.5), SharedRegularRoutesBusiness.GetRouteWeekDepartureTime(-1, 7.5));
        }

        [Fact]
        public void Ranks_RouteLevelsAndClassHourThresholds()
        {
            // 200 is the first value at rank level 1 and 2000 the first at level 4, while 1999 is
            // still level 3.
            Assert.Equal(0, SharedFreelanceRouteBusiness.GetRankLevel(199));
            Assert.Equal(1, SharedFreelanceRouteBusiness.GetRankLevel(200));
            Assert.Equal(3, SharedFreelanceRouteBusiness.GetRankLevel(1999));
            Assert.Equal(4, SharedFreelanceRouteBusiness.GetRankLevel(2000));
            // Each class short name has its own hour thresholds, and a name with no entry gives
            // null rather than an empty array.
            Assert.Equal(new[] { 0, 20, 50, 100, 300 }, SharedUserRanksBusiness.GetFlightHoursArray("SEPL"));
            Assert.Equal(new[] { 0, 50, 100, 500, 1000 }, SharedUserRanksBusiness.GetFlightHoursArray("HEAVYJET"));
            Assert.Null(SharedUserRanksBusiness.GetFlightHoursArray("ZEPPELIN"));
        }
    }
}
