/*
 * Checks that the simulator aircraft is where a flight is due to start or resume, and watches for
 * implausible position jumps during the flight. CheckStartFlight sets Message, Message2 and
 * IsValid. These come from the distance to the start point, plus altitude when resuming or ground
 * state when starting fresh. EnsureStartFlight reruns that check and throws when it fails.
 * EnsureDuringFlight keeps the previous sim position and zulu time between calls and estimates
 * speed over intervals of at least five seconds, raising an IncorrectDate flight event at most
 * once per instance.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class TrackConditionLocation : TrackConditionBase
    {
        /// <summary>
        /// Largest accepted distance from the start or resume point, compared directly with
        /// Formulae.ComputeDistance results.
        /// </summary>
        private const double MAX_NM_DEPARTURE = 4;

        private string _message2;

        public string Message2
        {
            get { return _message2; }
            set
            {
                _message2 = value;
                OnPropertyChanged("Message2");
            }
        }

        /// <summary>
        /// Position sample from the previous speed check; it is seeded by the first
        /// EnsureDuringFlight call.
        /// </summary>
        private SimAircraftStatus _lastSpeedSimAircraft;
        private DateTime _lastSimSpeedDate;
        private Flight _flight;
        /// <summary>
        /// Latches after the first IncorrectDate event so that event is added once per instance.
        /// </summary>
        private bool _incorrectDate;

        public TrackConditionLocation(Flight flight)
        {
            _flight = flight;
            CanAutoSet = false;
            Name = "Location";
        }

        public override void CheckStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            // Gliders are recognised by the class short name "GLD" and are not required to be on
            // the ground.
            bool isGlider = (startDueAircraft.AircraftType.AircraftClass.ShortName == "GLD");
            double distance = 0;
            if (resumeDueAircraft != null)
            {
                distance = Formulae.ComputeDistance(
                    simAircraft.Latitude, simAircraft.Longitude,
                    resumeDueAircraft.Latitude, resumeDueAircraft.Longitude);
            } else
            {
                // On a fresh start the aircraft may be near either the aircraft's recorded
                // position or the departure airport, and the smaller distance counts; e.g. 1.2
                // from the aircraft and 5.0 from the airport gives 1.2, which passes the limit of
                // 4.
                double distanceStartAircraft = Formulae.ComputeDistance(
                    simAircraft.Latitude, simAircraft.Longitude,
                    startDueAircraft.Latitude, startDueAircraft.Longitude);
                distance = Math.Min(Formulae.ComputeDistance(
                    simAircraft.Latitude, simAircraft.Longitude,
                    _flight.DepartureAirport.Latitude, _flight.DepartureAirport.Longitude), distanceStartAircraft);
            }
            Message = string.Format("{0:N2} NM from starting position",
                distance);
            if (resumeDueAircraft == null)
            {
                if (isGlider)
                {
                    IsValid = distance <= MAX_NM_DEPARTURE;
                    
                } else
                {
                    IsValid = distance <= MAX_NM_DEPARTURE && simAircraft.PlaneOnGround;
                    if(simAircraft.PlaneOnGround)
                    {
                        Message2 = "On Ground";
                    } else
                    {
                        Message2 = "Not On Ground";
                    }
                }
            } else
            {
                // A resume must also match the saved altitude within 1000 ft either way; e.g. a
                // saved 5000 ft accepts 4000 through 6000 ft.
                double altitude = simAircraft.Altitude;
                double requiredAlt = resumeDueAircraft.Altitude;
                int ftToleranceAlt = 1000;
                Message2 = string.Format("Alt.: {0:N0} < {1:N0}ft < {2:N0}",
                    requiredAlt - ftToleranceAlt,
                    altitude,
                    requiredAlt + ftToleranceAlt);
                IsValid = distance <= MAX_NM_DEPARTURE && Math.Abs(altitude - requiredAlt) <= ftToleranceAlt;
            }
            // When the check fails and the sim position is within 3 of latitude 0, longitude 0,
            // the result is shown as "Not detected" instead of a distance and altitude.
            if (!IsValid && Formulae.ComputeDistance(simAircraft.Latitude, simAircraft.Longitude, 0, 0) < 3)
            {
                Message = "Not detected";
                Message2 = null;
            }
        }

        public override void EnsureStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            CheckStartFlight(startDueAircraft, resumeDueAircraft, simAircraft);
            if(!IsValid)
            {
                throw new Exception("Aircraft not at correct location");
            }
        }

        public override void EnsureDuringFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            // The first call only seeds the time and position baseline, so nothing is measured
            // until a later call.
            if (_lastSimSpeedDate == default(DateTime))
            {
                _lastSimSpeedDate = simAircraft.FSZuluTime;
            }
            if(_lastSpeedSimAircraft == null)
            {
                _lastSpeedSimAircraft = simAircraft;
            }
            DateTime nowDate = simAircraft.FSZuluTime;
            // Samples less than five seconds apart are skipped without moving the baseline, so the
            // next call measures over a longer interval.
            if (nowDate - _lastSimSpeedDate < TimeSpan.FromSeconds(5))
            {
                return;
            }
            double diffHours = (nowDate - _lastSimSpeedDate).TotalHours;
            double km = Formulae.ComputeDistance(
                _lastSpeedSimAircraft.Latitude, _lastSpeedSimAircraft.Longitude,
                simAircraft.Latitude, simAircraft.Longitude);
            // E.g. a distance of 10 covered in 5 s (about 0.00139 h) gives about 7200 per hour,
            // which is above the 3000 limit.
            double speedKmh = km / diffHours;

            if (speedKmh > 3000 && !_incorrectDate)
            {
                // Don't raise event around 0,0
                if (!(-0.05 <= simAircraft.Latitude && simAircraft.Latitude <= 0.05 && -0.05 <= simAircraft.Longitude && simAircraft.Longitude <= 0.05))
                {
                    VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.IncorrectDate);
                    _incorrectDate = true;
                }
            }
            // The baseline moves only after a full interval has been measured.
            _lastSimSpeedDate = nowDate;
            _lastSpeedSimAircraft = simAircraft;
        }
    }
}
