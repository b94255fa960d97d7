/*
 * Builds the forecast cell for one weekday of a regular route. It finds that day's flight in the
 * current week schedule and asks SharedRegularRoutesBusiness for fill-rate forecasts from the
 * route and aircraft data. It then turns the forecast into bar heights, an ellipse opacity and
 * tooltip text. A disabled day stops early with only its tooltip set.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using BrariTec.SharedBusiness;

namespace BrariTec.Client;

public class VMRegularRouteDayForecast
{
    public VMRegularRouteDayForecast(RegularRoute route, List<VMRegularRouteFlight> allFlights, System.DayOfWeek day, bool isEnabled)
    {
        this.IsEnabled = isEnabled;
        // Takes the first flight on this weekday that VMRegularRouteFlight flagged as in the
        // current week schedule, or null when there is none.
        this.VMRegularRouteFlight = allFlights.FirstOrDefault(f => f.Flight.Day == day && f.IsInCurrentWeekSchedule);

        this.ShowCompletionStatusEllipse = this.VMRegularRouteFlight != null && 
            (this.VMRegularRouteFlight.Flight.Status == RegularRouteFlightStatus.Completed || this.VMRegularRouteFlight.Flight.Status == RegularRouteFlightStatus.Error || this.VMRegularRouteFlight.Flight.Status == RegularRouteFlightStatus.InProgress);

        // Returning here leaves Forecast null and the heights and opacity at 0, so bindings must
        // cope with a disabled day that has no forecast.
        if (!this.IsEnabled)
        {
            this.Tooltip = $"Route is not scheduled on {day}.";
            return;
        }

        var aircraft = route.Aircraft;
        this.Forecast = SharedRegularRoutesBusiness.GetForecast(new GetForecastParameters()
        {
            Day = (int)day,
            RouteFillRate = route.FillRate,
            AircraftEcoSeats = aircraft.ConfigEcoSeats,
            AircraftBusSeats = aircraft.ConfigBusSeats,
            AircraftFCSeats = aircraft.ConfigFirstSeats,
            AircraftExtraWeightCapacity = aircraft.ExtraWeightCapacity,
            AircraftMaximumCargoWeight = aircraft.AircraftType.maximumCargoWeight,
            DepartureAirportId = route.DepartureAirport.Id,
            DepartureAirportTimeOffsetInSec = route.DepartureAirport.TimeOffsetInSec,
            DepartureTimeUTC = route.DepartureTimeUTC,
        });

        // Fill rates scale a bar 16 units high: a CargoFillRate of 0.75 gives 12.
        this.CargoForecastHeight = 16 * this.Forecast.CargoFillRate;
        this.PAXForecastHeight = 16 * this.Forecast.PAXFillRate;

        // With no flight this week yet, a dimmed 0.4 ellipse and an extra tooltip line mark the
        // day as planned for next week's schedule.
        if (this.VMRegularRouteFlight == null)
        {
            this.EllipseOpacity = 0.4;
            this.Tooltip = @$"{day} flight:
    - PAX Fill rate: {route.FillRate:P0} x {Forecast.HeatMapPAXValue:P0} = {Forecast.PAXFillRate:P0}
    - Cargo Fill rate: {route.FillRate:P0} x {Forecast.HeatMapCargoValue:P0} = {Forecast.CargoFillRate:P0}

This flight will be added to next week schedule.";
        }
        else
        {
            this.EllipseOpacity = 1;
            this.Tooltip = $@"{day} flight:
    - PAX Fill rate: {route.FillRate:P0} x {Forecast.HeatMapPAXValue:P0} = {Forecast.PAXFillRate:P0}
    - Cargo Fill rate: {route.FillRate:P0} x {Forecast.HeatMapCargoValue:P0} = {Forecast.CargoFillRate:P0}";
        }
    }

    public bool IsEnabled { get; set; }
    public RegularRouteForecast Forecast { get; set; }
    public string Tooltip { get; set; }

    public double CargoForecastHeight { get; set; }
    public double PAXForecastHeight { get; set; }

    public VMRegularRouteFlight VMRegularRouteFlight { get; set; }
    public bool ShowCompletionStatusEllipse { get; set; }

    public double EllipseOpacity { get; set; }
}
