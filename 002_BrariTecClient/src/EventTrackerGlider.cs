/*
 * Tracks whether a glider flight is gliding and drives its glider missions. Each sim status sample
 * goes to Compute, which moves a three-step state (not started, in progress, ended), logs
 * GlideStarted and GlideEnded flight events and writes a status line to the shared instruction
 * display. Compute then hands the same sample to every mission. Resume rebuilds the state from
 * saved flight events before sampling continues. Missions hold a back-reference and read
 * GlidingState, so updating it before their Compute runs lets them react on the same tick.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class EventTrackerGlider : BaseViewModel
    {
        /// <summary>
        /// Last text written to the instruction display; SetText compares against it to skip repeat
        /// writes.
        /// </summary>
        private string _text;
        public string Text
        {
            get { return _text; }
            set
            {
                _text = value;
                OnPropertyChanged(nameof(Text));
            }
        }

        private bool _isEnabled;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                OnPropertyChanged(nameof(IsEnabled));
            }
        }

        /// <summary>
        /// Sim-time bounds of the glide, set either live from FSZuluTime or from the SimDate of
        /// resumed events. The start date must be set before the in-progress branch runs, since
        /// that branch reads its Value.
        /// </summary>
        public DateTime? GlidingStartDate { get; set; }
        public DateTime? GlidingEndDate { get; set; }

        public GlidingState GlidingState { get; set; }

        public List<VMGliderMission> GliderMissions { get; set; }

        private FlightTracker _tracker;

        public EventTrackerGlider(FlightTracker tracker, Aircraft aircraft, List<Mission> missions, List<Cargo> cargos, List<Charter> charters)
        {
            GliderMissions = new List<VMGliderMission>();
            _tracker = tracker;
            var availableMissions = missions
                .Where(m => m.GliderMissionInfo != null)
                .Select(m => new VMGliderMission(tracker, this, m))
                .ToList();
            GliderMissions.AddRange(availableMissions);

            // Tracking is on only when the aircraft class short name is exactly "GLD". When it is
            // off, Resume and Compute return at once, so the missions are never computed either.
            IsEnabled = aircraft.AircraftType.AircraftClass.ShortName == "GLD";
        }

        /// <summary>
        /// Forwards to every mission so sightseeing missions can collect their POIs; this must run
        /// before any such mission reaches its in-progress check.
        /// </summary>
        public void InitSightSeeingPOIsInfos()
        {
            foreach (VMGliderMission gliderMission in GliderMissions)
            {
                gliderMission.InitSightSeeingPOIsInfos();
            }
        }

        public void Resume(IEnumerable<FlightEventPoint> resumedPoints)
        {
            if (!IsEnabled)
            {
                return;
            }

            // Only the first matching event of each kind is used. If both exist, the ended check
            // runs second and wins, leaving GlidingState at Ended with both dates filled.
            var gliderStartedEvent = resumedPoints.FirstOrDefault(p => p.Event == FlightEventType.GlideStarted);
            var gliderEndedEvent = resumedPoints.FirstOrDefault(p => p.Event == FlightEventType.GlideEnded);

            if (gliderStartedEvent != null)
            {
                this.GlidingStartDate = gliderStartedEvent.SimDate;
                this.GlidingState = GlidingState.InProgress;
            }

            if (gliderEndedEvent != null)
            {
                this.GlidingEndDate = gliderEndedEvent.SimDate;
                this.GlidingState = GlidingState.Ended;
            }

            foreach (VMGliderMission gliderMission in GliderMissions)
            {
                gliderMission.Resume(resumedPoints);
            }
        }

        public void Compute(SimAircraftStatus e)
        {
            if (!IsEnabled)
            {
                return;
            }

            // GlidingState defaults to NotStarted, so a fresh tracker begins in the first branch.
            switch (this.GlidingState)
            {
                case GlidingState.NotStarted:
                    ComputeGlidingNotStarted(e);
                    break;
                case GlidingState.InProgress:
                    ComputeGlidingInProgress(e);
                    break;
                case GlidingState.Ended:
                    ComputeGlidingEnded(e);
                    break;
            }

            // Missions run after the state step above, so a glide that starts or ends on this
            // sample is already visible to them.
            foreach (VMGliderMission gliderMission in GliderMissions)
            {
                gliderMission.Compute(e);
            }
        }

        private void ComputeGlidingNotStarted(SimAircraftStatus e)
        {
            // A glide begins only when the tracker reports airborne, the engines are off and no
            // tow is connected; a single sample meeting all three is enough.
            if (_tracker.StatusIsAirborne() && e.EnginesAreOff && !e.TowConnection)
            {
                _tracker.AddFlightEvent(FlightEventType.GlideStarted);
                this.GlidingStartDate = e.FSZuluTime;
                this.GlidingState = GlidingState.InProgress;
            }
            else
            {
                SetText("Gliding not started");
            }
        }

        private void ComputeGlidingInProgress(SimAircraftStatus e)
        {
            // Any one of these ends the glide: engines running, being on the ground, or a tow
            // connection. Nothing moves the state from Ended back to NotStarted, so only the first
            // glide of the flight is tracked.
            if (!e.EnginesAreOff || !_tracker.StatusIsAirborne() || e.TowConnection)
            {
                this.GlidingEndDate = e.FSZuluTime;
                this.GlidingState = GlidingState.Ended;
                _tracker.AddFlightEvent(FlightEventType.GlideEnded);
            }
            else
            {
                // Elapsed time comes from GetSimElapsedTime over the flight events, not from a
                // plain subtraction. Example: 125.7 s gives minuteCount 2 and secondsCount
                // (int)(125.7 - 120) = 5, shown as "2 min 5 sec".
                var totalTime = SharedFlightBusiness.GetSimElapsedTime(_tracker.FlightEvents, this.GlidingStartDate.Value, e.FSZuluTime);
                var minuteCount = (int)totalTime.TotalMinutes;
                var secondsCount = (int)(totalTime.TotalSeconds - (minuteCount * 60));
                SetText($"Gliding in progress: {minuteCount:N0} min {secondsCount} sec");
            }
        }

        private void ComputeGlidingEnded(SimAircraftStatus e)
        {
            // The cause is checked in order, ground first and then engines. Any other cause, such
            // as a tow connection, is shown as "?".
            if (!_tracker.StatusIsAirborne())
            {
                SetText("Gliding ended: aircraft is on ground.");
            }
            else if (!e.EnginesAreOff)
            {
                SetText("Gliding ended: engines are on.");
            }
            else
            {
                SetText("Gliding ended: ?");
            }
        }

        /// <summary>
        /// Writes only when the text has changed, so repeated identical samples don't re-send the
        /// "GLIDE" instruction.
        /// </summary>
        private void SetText(string text)
        {
            if (text == this.Text)
            {
                return;
            }

            this.Text = text;
            VMFlightTracking2.Instance.SetInstruction("GLIDE", this.Text, true);
        }
    }
}
