/*
 * Decides when to log a Position flight event from a stream of sim status samples.
 * ComputePositionEvent compares each sample with baselines kept from earlier points: power,
 * heading, altitude, bank, and sim time since the last logged point. It adds a Position event to
 * the flight tracker when one of these rules fires.
 */
using BrariTec.SharedBusiness;
using System;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class EventTrackerPosition
    {
        /// <summary>
        /// -1 marks a baseline not yet taken. The first sample fills it, so the first comparison
        /// sees zero change.
        /// </summary>
        private double _lastEventHeading = -1;
        private double _lastEventAltitude = -1;
        private double _lastPower = -1;
        private const int STAT_POINT_DELAY_SEC = 120;
        private const int STAT_POINT_DELAY_FAST_SEC = 10;
        private DateTime _lastPositionSimDate;
        FlightTracker _flightTracker;
        BrariTec.Api.Aircraft _aircraft;   

        public EventTrackerPosition(FlightTracker flightTracker, BrariTec.Api.Aircraft aircraft)
        {
            _flightTracker = flightTracker;
            _aircraft = aircraft;
        }

        public void ComputePositionEvent(SimAircraftStatus e)
        {
            var stat = false;
            var currentSimDateTime = e.FSZuluTime;

            // _lastPositionSimDate starts at the DateTime default, so on the first call the gap is
            // huge and the bank or 120-second rule logs a point at once.
            var deltaSec = currentSimDateTime - _lastPositionSimDate;
            if (_lastEventHeading == -1)
            {
                _lastEventHeading = e.HeadingTrue;
            }

            if (_lastEventAltitude == -1)
            {
                _lastEventAltitude = e.Altitude;
            }

            double currentPower = 0;

            var aircraftClass = _aircraft.AircraftType.AircraftClass.ShortName;
            // Classes whose short name starts with SEP, MEP or ULM are measured by throttle
            // average; all others by torque average.
            if (aircraftClass.StartsWith("SEP") || aircraftClass.StartsWith("MEP") || aircraftClass.StartsWith("ULM"))
            {
                currentPower = e.EnginesThrottleAverage;
            }
            else
            {
                currentPower = e.EnginesTorqueAverage;
            }

            if (_lastPower == -1)
            {
                _lastPower = currentPower;
            }

            var headingDeltaDegrees = Math.Abs(_lastEventHeading - e.HeadingTrue);
            var altDelta = Math.Abs(_lastEventAltitude - e.Altitude);

            // Rules are tried in order and only the first match counts. Only that rule's own
            // baseline moves, while the time baseline moves for any logged point. The heading rule
            // has no time gate. Example: last heading 90 and now 101 gives a delta of 11, so a
            // point is logged.
            if (Math.Abs(_lastPower - currentPower) > 0.1 && deltaSec.TotalSeconds > 10)
            {
                stat = true;
                _lastPower = currentPower;
            }
            else if (headingDeltaDegrees > 10)
            {
                stat = true;
                _lastEventHeading = e.HeadingTrue;
            }
            else if (altDelta > 150 && deltaSec.TotalSeconds > 10)
            {
                stat = true;
                _lastEventAltitude = e.Altitude;
            }
            else if (Math.Abs(e.Bank) > 20)
            {
                // Math.Abs makes a sim clock that moved backwards count as elapsed time too.
                if (Math.Abs(deltaSec.TotalSeconds) >= STAT_POINT_DELAY_FAST_SEC)
                {
                    stat = true;
                }
            }
            else if (Math.Abs(deltaSec.TotalSeconds) >= STAT_POINT_DELAY_SEC)
            {
                stat = true;
            }

            if (stat)
            {
                _lastPositionSimDate = currentSimDateTime;
                _flightTracker.AddFlightEvent(FlightEventType.Position);
            }
        }
    }
}
