/*
 * Detects simulator pause and resume for the flight tracker and records SimPaused and SimResumed
 * flight events. Compute first asks the sim connector for a pause state. When that state is known,
 * ComputeFromSim handles it and records a pause only after a 2-second debounce. Otherwise, while
 * airborne with landing detection enabled, a pause is inferred from a latitude and longitude
 * unchanged between two updates; X-Plane is skipped unless already paused. ForceSimResumeIfNeeded
 * clears all pause state and records a resume only if a pause had been announced.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;

namespace BrariTec.Client
{
    public class EventTrackerSimPause
    {
        private FlightTracker _flightTracker;

        private double _lastLatitude;
        private double _lastLongitude;
        private DateTime? _pausedSince;
        private bool _pauseRecorded;

        public bool IsSimPaused { get; set; }
        public bool IsPauseReadFromSim { get; private set; }

        public EventTrackerSimPause(FlightTracker flightTracker)
        {
            _flightTracker = flightTracker;
        }

        public void Compute(SimAircraftStatus e)
        {
            SimPauseState simPauseState = _flightTracker.SimConnector.GetSimPauseState();
            // Recomputed on every update. ForceSimResumeIfNeeded uses it to choose which flag
            // tells whether a pause was announced.
            IsPauseReadFromSim = simPauseState != SimPauseState.Unknown;

            if (IsPauseReadFromSim)
            {
                ComputeFromSim(simPauseState);
                return;
            }

            // This early return also skips the position update at the end, so the last stored
            // position stays unchanged while X-Plane is selected and not paused.
            if (!IsSimPaused && VMFlightTracking2.Instance.XPlaneSimSelected)
            {
                // XP doesn't give us any info on whether the sim is paused or not.
                return;
            }

            if (_flightTracker.StatusIsAirborne() && _flightTracker.EventTrackerBasics.EnableLandingDetection)
            {
                // This method is not bullet proof: if sim is paused on ground without any parking break or wheel chocks,
                // that will be considered as a Sim Pause event.
                if (!IsSimPaused && e.Latitude == _lastLatitude && e.Longitude == _lastLongitude)
                {
                    _flightTracker.AddFlightEvent(FlightEventType.SimPaused, 0, 0);
                    IsSimPaused = true;
                }

                // Resume needs both latitude and longitude to differ from the previous update.
                if (IsSimPaused && e.Latitude != _lastLatitude && e.Longitude != _lastLongitude)
                {
                    IsSimPaused = false;
                    _flightTracker.AddFlightEvent(FlightEventType.SimResumed, 0, 0);
                }
            }

            // Stored for the next update's comparison whenever the inferred path ends here.
            _lastLatitude = e.Latitude;
            _lastLongitude = e.Longitude;
        }

        /// <summary>
        /// A Paused state must last this long before a SimPaused event is recorded.
        /// </summary>
        static readonly TimeSpan SIM_PAUSE_DEBOUNCE = TimeSpan.FromSeconds(2);

        private void ComputeFromSim(SimPauseState simState)
        {
            if (simState == SimPauseState.Running)
            {
                ForceSimResumeIfNeeded();
                return;
            }

            // IsSimPaused becomes true at once, before the debounced event is recorded.
            IsSimPaused = true;
            DateTime now = DateTime.UtcNow;
            if (_pausedSince == null)
            {
                _pausedSince = now;
            }
            // Example: Paused is first seen at t=0 and sets _pausedSince. An update at t=1s
            // records nothing; the first update at t≥2s records SimPaused. _pauseRecorded then
            // stops any repeat until a resume clears it.
            if (!_pauseRecorded && now - _pausedSince.Value >= SIM_PAUSE_DEBOUNCE)
            {
                _pauseRecorded = true;
                _flightTracker.AddFlightEvent(FlightEventType.SimPaused, 0, 0);
            }
        }

        public void ForceSimResumeIfNeeded()
        {
            // When the state comes from the sim, only a recorded pause counts. A pause shorter
            // than 2 seconds therefore produces neither a pause nor a resume event. On the
            // inferred path, IsSimPaused is the flag.
            bool wasAnnouncedPaused = IsPauseReadFromSim ? _pauseRecorded : IsSimPaused;

            IsSimPaused = false;
            _pausedSince = null;
            _pauseRecorded = false;

            if (wasAnnouncedPaused)
            {
                _flightTracker.AddFlightEvent(FlightEventType.SimResumed, 0, 0);
            }
        }
    }
}
