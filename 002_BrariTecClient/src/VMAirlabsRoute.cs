/*
 * Builds a display row for one route. It resolves both airports through LocalAirportsCache, then
 * derives distance, heading, UTC times, duration and average speed.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;

namespace BrariTec.Client
{
    public class VMAirlabsRoute : BaseViewModel
    {
        private VMAirlabsAirlinesSelect _parentVM;
        public FR24Route Route { get; set; }
        public Airport DepartureAirport { get; set; }
        public Airport ArrivalAirport { get; set; }
        public TimeSpan DepartureTime { get; set; }
        public TimeSpan ArrivalTime { get; set; }
        public TimeSpan FlightDuration { get; set; }
        public double FlightDistanceNM { get; set; }
        public int AverageSpeed { get; set; }
        public int Heading { get; set; }
        public VMAirlabsRoute(FR24Route route, VMAirlabsAirlinesSelect parentVM)
        {
            _parentVM = parentVM;
            Route = route;
            // Airports come from LocalAirportsCache by id. If either lookup gives null, distance
            // and heading stay 0.
            DepartureAirport = LocalAirportsCache.Instance.GetAirportQuick(route.DepartureAirportId);
            ArrivalAirport = LocalAirportsCache.Instance.GetAirportQuick(route.ArrivalAirportId);
            if (DepartureAirport != null && ArrivalAirport != null)
            {
                FlightDistanceNM = SharedFormulae.ComputeDistance(DepartureAirport.Latitude, DepartureAirport.Longitude, ArrivalAirport.Latitude, ArrivalAirport.Longitude);
                // The heading is cast to int, which drops the fraction.
                Heading = (int)SharedFormulae.ComputeHeading(DepartureAirport.Latitude, DepartureAirport.Longitude, ArrivalAirport.Latitude, ArrivalAirport.Longitude);
            }
            DepartureTime = TimeSpan.FromHours(route.DepartureTimeHoursUTC);
            ArrivalTime = TimeSpan.FromHours(route.ArrivalTimeHoursUTC);
            // An arrival earlier than the departure is taken as the next day. Departure 22.5 h and
            // arrival 1.5 h give 1.5 + 24 − 22.5 = 3 h.
            if (ArrivalTime < DepartureTime)
            {
                FlightDuration = (ArrivalTime.Add(TimeSpan.FromHours(24))) - DepartureTime;
            }
            else
            {
                FlightDuration = ArrivalTime - DepartureTime;
            }

            // Equal departure and arrival times give a zero duration, so AverageSpeed stays 0
            // instead of dividing by zero.
            if (FlightDuration.TotalHours > 0)
            {
                // Distance over hours, rounded to the nearest integer: 1500 over 3 h gives 500.
                AverageSpeed = Convert.ToInt32(FlightDistanceNM / FlightDuration.TotalHours);
            }
        }
    }
}
