/*
 * Computes regular route figures: fuel to load, demand forecasts read from the departure airport's
 * weekly heatmaps, standard flight duration, week schedule dates and slot fee quotations.
 * GetForecast takes its inputs in a GetForecastParameters object and returns a
 * RegularRouteForecast. GetSlotsFeeQuotation returns a RegularRouteSlotsFeeQuotation holding the
 * amounts and a text breakdown. Week positions count days from Sunday, and the schedule week
 * begins at midnight.
 */
using System;
using System.Linq;

namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// Day and DepartureTimeUTC index the heatmaps directly, so they must be 0..6 and below 24; a
    /// null time offset builds the heatmaps with timezone 0.
    /// </summary>
    public class GetForecastParameters
    {
        public Double RouteFillRate { get; set; }
        public Guid DepartureAirportId { get; set; }
        public Double? DepartureAirportTimeOffsetInSec { get; set; }
        public int Day { get; set; }
        public Double DepartureTimeUTC { get; set; }
        public int AircraftEcoSeats { get; set; }
        public int AircraftBusSeats { get; set; }
        public int AircraftFCSeats { get; set; }
        public int AircraftMaximumCargoWeight { get; set; }
        public Double AircraftExtraWeightCapacity { get; set; }
    }

    /// <summary>
    /// Amount is the sum of AmountDeparture and AmountArrival; an end owned by the route owner, or
    /// one with a zero duration, contributes 0.
    /// </summary>
    public class RegularRouteSlotsFeeQuotation
    {
        public string Description { get; set; }
        public Decimal Amount { get; set; }
        public Decimal AmountDeparture { get; set; }
        public Decimal AmountArrival { get; set; }
    }

    /// <summary>
    /// The seat and cargo counts are already rounded; the fill rates are RouteFillRate times the
    /// raw heatmap values, which are returned alongside them.
    /// </summary>
    public class RegularRouteForecast
    {
        public Int32 EcoSeats { get; set; }
        public Int32 BusSeats { get; set; }
        public Int32 FCSeats { get; set; }
        public Int32 CargoLbs { get; set; }
        public Double HeatMapPAXValue { get; set; }
        public double PAXFillRate { get; set; }
        public Double HeatMapCargoValue { get; set; }
        public double CargoFillRate { get; set; }
    }

    public static class SharedRegularRoutesBusiness
    {
        /// <summary>
        /// GetCurrentWeekScheduleBeginDate adds this to the Sunday date, so at 0 hours the week
        /// begins at midnight.
        /// </summary>
        public static TimeSpan SCHEDULE_BEGIN_TIME = TimeSpan.FromHours(0);

        // Reliability
        public const double DEFAULT_RELIABILITY = 0.5;
        public const double RELIABILITY_SUCCESS_BONUS = 0.05;
        public const double RELIABILITY_SKIPPED_MALUS = 0.05;
        public const double RELIABILITY_LATE_MALUS = 0.01;

        // Week schedules begin on Sunday.
        public const DayOfWeek SCHEDULE_BEGIN_DAY = DayOfWeek.Sunday;

        /// <summary>
        /// Sizes the fuel load of a regular route leg from the arrival and alternate distances plus one hour,
        /// then converts the weight to gallons with the fuel type.
        /// </summary>
        public static double GetNeededFuelGallons(double distanceArr, double distanceAlt, double aircraftDesignSpeedVC, double aircraftEstimatedCruiseFF, int fuelType)
        {
            // Cruise is taken at 90% of design speed, plus one hour: 300 to arrival and 60 to
            // alternate at 200 knots gives 360 / 180 + 1 = 3 hours, and 500 lbs per hour needs
            // 1500 lbs.
            double totalHours = (distanceArr + distanceAlt) / (aircraftDesignSpeedVC * 0.9d) + 1d;
            double neededFuelLbs = aircraftEstimatedCruiseFF * totalHours;
            return SharedFormulae.FuelLbsToGallons(fuelType, neededFuelLbs);
        }

        /// <summary>
        /// Forecast of a regular route departure. The PAX and cargo demand come from the airport heatmaps,
        /// indexed at the departure day and hour.
        /// </summary>
        public static RegularRouteForecast GetForecast(GetForecastParameters p)
        {
            int timeOffsetAirDepart = 0;
            if (p.DepartureAirportTimeOffsetInSec.HasValue)
            {
                // Converts seconds to whole hours, truncated toward zero: 19800 (5.5 h) gives 5
                // and -12600 gives -3.
                timeOffsetAirDepart = (int)(p.DepartureAirportTimeOffsetInSec.Value / 60.0d / 60.0d);
            }

            // Both heatmaps are rebuilt on every call and come out identical for the same airport,
            // timezone and week.
            double[,] heatMapPAX = SharedHeatmapBusiness.GenerateAirportWeeklyPAXHeatmap(p.DepartureAirportId, timeOffsetAirDepart);
            double[,] heatMapCARGO = SharedHeatmapBusiness.GenerateAirportWeeklyCargoHeatmap(p.DepartureAirportId, timeOffsetAirDepart);

            // Truncating DepartureTimeUTC picks the hour cell, so 14.75 reads hour 14.
            double hourlyDiscretePAX = heatMapPAX[p.Day, (int)p.DepartureTimeUTC];
            double hourlyDiscreteCargo = heatMapCARGO[p.Day, (int)p.DepartureTimeUTC];

            // RouteFillRate scales the heatmap value, so 0.8 times a cell of 0.9 gives 0.72.
            double hourlyPAX = p.RouteFillRate * hourlyDiscretePAX;
            double hourlyLbs = p.RouteFillRate * hourlyDiscreteCargo;

            int ecoSeats = 0;
            int busSeats = 0;
            int fcSeats = 0;
            int lbs = 0;

            // Each cabin is rounded on its own with Math.Round, which rounds halves to even, so
            // 150 economy seats at 0.72 give 108; cargo capacity adds the extra weight capacity to
            // the maximum cargo weight.
            ecoSeats = (int)Math.Round(p.AircraftEcoSeats * hourlyPAX);
            busSeats = (int)Math.Round(p.AircraftBusSeats * hourlyPAX);
            fcSeats = (int)Math.Round(p.AircraftFCSeats * hourlyPAX);
            lbs = (int)Math.Round((p.AircraftMaximumCargoWeight + p.AircraftExtraWeightCapacity) * hourlyLbs);

            return new RegularRouteForecast
            {
                EcoSeats = ecoSeats,
                BusSeats = busSeats,
                FCSeats = fcSeats,
                CargoLbs = lbs,
                CargoFillRate = hourlyLbs,
                PAXFillRate = hourlyPAX,
                HeatMapCargoValue = hourlyDiscreteCargo,
                HeatMapPAXValue = hourlyDiscretePAX
            };
        }

        public static TimeSpan GetStandardFlightDuration(double distance, double aircraftDesignSpeedVC)
        {
            double flightTime = 0.0d;

            // The floors of 45 and 50 knots stop a zero or tiny design speed from dividing by
            // zero.
            double initialClimbSpeed = Math.Max(45.0d, aircraftDesignSpeedVC * 0.85d);
            double cruiseSpeed = Math.Max(50.0d, aircraftDesignSpeedVC * 1.0d);

            // This is the time in hours the whole distance would take at climb speed; when it
            // exceeds one hour, the first hour covers initialClimbSpeed distance and the rest is
            // flown at cruise speed.
            double distanceNeededToReachCruiseSpeed = distance / initialClimbSpeed;

            // For 400 at VC 200 the climb speed is 170 and the ratio is 2.35, so 1 + 230 / 200 =
            // 2.15 hours plus 20 minutes; 100 gives about 0.59 hours plus 20 minutes.
            if (distanceNeededToReachCruiseSpeed > 1) // First hour at initial climb speed
            {
                double LengthForCallibratingARtimeAt1HourCruiseSpeed = initialClimbSpeed;

                double cruiseToDoOnLeftDistance = (distance - LengthForCallibratingARtimeAt1HourCruiseSpeed) / cruiseSpeed;

                flightTime = 1 + cruiseToDoOnLeftDistance;
            }
            else
            {
                flightTime = distanceNeededToReachCruiseSpeed;
            }
            return TimeSpan.FromHours(flightTime + (20.0 / 60.0) /* Average departure time + TAxying */);
        }

        public static DateTime GetCurrentWeekScheduleBeginDate(DateTime utcNow)
        {
            // Counts the days since Sunday, wrapped into 0..6: a Wednesday gives 3, so the week
            // starts three days earlier, cut to the date and shifted by SCHEDULE_BEGIN_TIME.
            int offset = (int)utcNow.DayOfWeek - (int)SCHEDULE_BEGIN_DAY;
            if (offset < 0)
            {
                offset += 7;
            }
            var week = utcNow.AddDays(- 1 * offset);
            week = week.Date;
            return week.Add(SCHEDULE_BEGIN_TIME);
        }

        public static TimeSpan GetRouteWeekDepartureTime(int day, double timeOfDayHours)
        {
            // A negative day is shifted by one week only once, so -1 becomes 6; day 2 at 14.5
            // hours gives 2 days 14:30.
            int dayOffset = day;
            if (dayOffset < 0)
            {
                dayOffset += 7;
            }
            return TimeSpan.FromDays(dayOffset).Add(TimeSpan.FromHours(timeOfDayHours));
        }

        /// <summary>
        /// Computes the slot fee of a regular route departure: the 1h slot price is 2.5% of the route
        /// max pay, at least 50, times the slot duration at each end. The airport owner does not pay its own slot.
        /// </summary>
        /// <param name="isOwnerOfDeparture">The departure airport is managed by the route owner.</param>
        /// <param name="isOwnerOfArrival">The arrival airport is managed by the route owner.</param>
        public static RegularRouteSlotsFeeQuotation GetSlotsFeeQuotation(Decimal routeMaxPay,
            double departureSlotDuration, double arrivalSlotDuration, Boolean isOwnerOfDeparture, Boolean isOwnerOfArrival)
        {
            // The cast truncates before the 50 floor applies: a max pay of 10000 gives 250, while
            // 1000 gives 25, which is raised to 50.
            int slotPrice1h = Math.Max(50, (int)(routeMaxPay * 0.025M));
            Decimal totalAmount = 0.0M;
            String departureSlotFormula = null;
            String arrivalSlotFormula = null;
            Decimal slotDepartureAmount = 0.0M;
            Decimal slotArrivalAmount = 0.0M;

            // Ownership is checked before duration, so an owned airport shows the owner text even
            // with a nonzero slot duration; the arrival end makes the same three-way choice.
            if (isOwnerOfDeparture)
            {
                departureSlotFormula = "0 Cr. No slot fee for airport owner.";
            }
            else if (departureSlotDuration == 0)
            {
                departureSlotFormula = "0 Cr. No slot fee on airports size 0 and 1.";
            }
            else
            {
                // The hourly price times the duration in hours, so 250 x 1.5 = 375, which is added
                // to the total.
                slotDepartureAmount = Convert.ToDecimal(slotPrice1h * departureSlotDuration);
                totalAmount += slotDepartureAmount;
                departureSlotFormula = String.Format("{0:N2} x {1:N1} = {2:N2} Cr.", slotPrice1h, departureSlotDuration, slotDepartureAmount);
            }

            if (isOwnerOfArrival)
            {
                arrivalSlotFormula = "0 Cr. No slot fee for airport owner.";
            }
            else if (arrivalSlotDuration == 0)
            {
                arrivalSlotFormula = "0 Cr. No slot fee on airports size 0 and 1.";
            }
            else
            {
                slotArrivalAmount = Convert.ToDecimal(slotPrice1h * arrivalSlotDuration);
                totalAmount += slotArrivalAmount;
                arrivalSlotFormula = String.Format("{0:N2} x {1:N1} = {2:N2} Cr.", slotPrice1h, arrivalSlotDuration, slotArrivalAmount);
            }

            // Both formula strings are always set by this point; the N2 figures follow the current
            // culture, and the spaces after each CRLF become part of the text.
            string description = $"Slot 1h price: {slotPrice1h:N2} Cr.\r\n\r\n            Departure slot price: {departureSlotFormula}\r\n            Arrival slot price: {arrivalSlotFormula}";

            return new RegularRouteSlotsFeeQuotation
            {
                Amount = totalAmount,
                AmountDeparture = slotDepartureAmount,
                AmountArrival = slotArrivalAmount,
                Description = description
            };
        }
    }
}
