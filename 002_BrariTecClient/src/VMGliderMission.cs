/*
 * Tracks one glider mission for the glider tracker that owns it. On each sample, Compute moves the
 * mission to in progress once the glide is under way inside the departure altitude window. It then
 * moves it to ended on success or failure, logging started, failed and validated flight events.
 * Status text goes to an instruction line keyed by the mission. Free-flight missions succeed on
 * gliding time and sightseeing missions when all their POIs are validated. The owner's
 * GlidingState drives failure, and Resume restores state from saved events.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMGliderMission : BaseViewModel
    {
        /// <summary>
        /// Half-width of the departure window around MaxDepartureAltitude, compared against
        /// RadioAltitude.
        /// </summary>
        private const int ALT_MAX_DELTA = 100;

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

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

        public GliderMissionState GliderMissionState {  get; set; }
        public Mission Mission { get; set; }

        private EventTrackerGlider _eventTrackerGlider;
        private FlightTracker _tracker;
        private List<VMCharterPOI> _pois;
        /// <summary>
        /// Set on failure so ComputeEnded can tell failed from completed; success leaves it false.
        /// </summary>
        private bool _failed;

        public VMGliderMission(FlightTracker tracker, EventTrackerGlider eventTrackerGlider, Mission mission)
        {
            _tracker = tracker;
            _eventTrackerGlider = eventTrackerGlider;
            this.Mission = mission;
        }

        /// <summary>
        /// GliderMissionState defaults to NotStarted; the default branch covers only values outside
        /// the three handled states.
        /// </summary>
        public void Compute(SimAircraftStatus e)
        {
            switch (this.GliderMissionState)
            {
                default: return;
                case GliderMissionState.NotStarted: ComputeNotStarted(e); return;
                case GliderMissionState.InProgress: ComputeInProgress(e); return;
                case GliderMissionState.Ended: ComputeEnded(e); return;
            }
        }

        public void Resume(IEnumerable<FlightEventPoint> resumedPoints)
        {
            // Events are matched by type and by this mission's Id. The three checks run in order,
            // so a validated event still leaves the state Ended. If a failed event was also
            // present, _failed stays true and the mission reads as failed.
            var missionStartedEvent = resumedPoints.FirstOrDefault(e => e.Event == FlightEventType.GliderMissionStarted && e.GliderMissionData.MissionId == this.Mission.Id);
            if ( missionStartedEvent != null )
            {
                this.StartDate = missionStartedEvent.SimDate;
                this.GliderMissionState = GliderMissionState.InProgress;
            }

            var missionFailedEvent = resumedPoints.FirstOrDefault(e => e.Event == FlightEventType.GliderMissionFailed && e.GliderMissionData.MissionId == this.Mission.Id);
            if (missionFailedEvent != null)
            {
                this.EndDate = missionFailedEvent.SimDate;
                this.GliderMissionState = GliderMissionState.Ended;
                _failed = true;
            }

            var missionValidatedEvent = resumedPoints.FirstOrDefault(e => e.Event == FlightEventType.GliderMissionValidated && e.GliderMissionData.MissionId == this.Mission.Id);
            if (missionValidatedEvent != null)
            {
                this.EndDate = missionValidatedEvent.SimDate;
                this.GliderMissionState = GliderMissionState.Ended;
            }
        }

        private void ComputeNotStarted(SimAircraftStatus e)
        {
            // If the glide ended before the mission started, the mission fails at once.
            if (_eventTrackerGlider.GlidingState == GlidingState.Ended)
            {
                SetFailed();
            }
            else
            {
                // Example: a MaxDepartureAltitude of 2000 gives a window of 1900 to 2100,
                // inclusive, on RadioAltitude. Outside it, or while gliding has not started, the
                // text repeats the window.
                int altBegin = this.Mission.GliderMissionInfo.MaxDepartureAltitude - ALT_MAX_DELTA;
                int altEnd = this.Mission.GliderMissionInfo.MaxDepartureAltitude + ALT_MAX_DELTA;
                if (_eventTrackerGlider.GlidingState == GlidingState.InProgress && altBegin <= e.RadioAltitude && e.RadioAltitude <= altEnd)
                {
                    this.StartDate = e.FSZuluTime;
                    this.GliderMissionState = GliderMissionState.InProgress;
                    _tracker.AddFlightEvent(FlightEventType.GliderMissionStarted, gliderMissionData: new GliderMissionData() { MissionId = Mission.Id, Name = Mission.Description });
                    Helper.PlaySound("Resources\\Sounds\\poi_area_entered.mp3", true, -1);
                }
                else
                {
                    SetText($"The challenge will start when you glide between {altBegin}ft and {altEnd}ft above ground level (AGL).");
                }
            }
        }

        private void ComputeInProgress(SimAircraftStatus e)
        {
            // Ending the glide at any time before success fails the mission.
            if (_eventTrackerGlider.GlidingState == GlidingState.Ended)
            {
                SetFailed();
            }
            else
            {
                // StartDate is set whenever the state became InProgress, either in
                // ComputeNotStarted or in Resume, so Value is present here.
                var simTotalGlidingTime = SharedFlightBusiness.GetSimElapsedTime(_tracker.FlightEvents, this.StartDate.Value, e.FSZuluTime);
                if (this.Mission.MissionType.ShortName == "GLIDER_FREE_FLIGHT")
                {
                    var expectedTime = TimeSpan.FromMinutes(this.Mission.GliderMissionInfo.MinFlightTimeMinutes);
                    // The check is strictly greater, so at exactly the minimum time the mission
                    // stays open. Example: a 10 min minimum with 8 min 29.6 s flown leaves 90.4 s,
                    // shown as "1 min 30 sec".
                    if (simTotalGlidingTime > expectedTime)
                    {
                        SetSuccess();
                    }
                    else
                    {
                        var remainingTime = expectedTime - simTotalGlidingTime;
                        var minuteCount = (int)remainingTime.TotalMinutes;
                        var secondsCount = (int)(remainingTime.TotalSeconds - (minuteCount * 60));
                        SetText($"Remaining time to complete the glide: {minuteCount:N0} min {secondsCount:N0} sec");
                    }
                }
                else if (this.Mission.MissionType.ShortName == "GLIDER_SIGHTSEEING")
                {
                    // _pois is filled only by InitSightSeeingPOIsInfos, which must run first for
                    // sightseeing missions. With no matching POIs, All returns true and the
                    // mission succeeds on its first in-progress sample.
                    if (_pois.All(p => p.IsValidated))
                    {
                        SetSuccess();
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every sample once ended and re-sends the final text each time, because this
        /// SetText has no change check.
        /// </summary>
        private void ComputeEnded(SimAircraftStatus e)
        {
            if (_failed)
            {
                SetText(this.Mission.Description + " failed");
            }
            else
            {
                SetText(this.Mission.Description + " completed");
            }
        }

        private void SetFailed()
        {
            // _failed is set before the state changes, so the next ComputeEnded reports failure.
            _failed = true;
            _tracker.AddFlightEvent(FlightEventType.GliderMissionFailed, gliderMissionData: new GliderMissionData() { MissionId = Mission.Id, Name = Mission.Description });
            Helper.PlaySound("Resources\\Sounds\\poi_area_exited.mp3", true, -1);
            this.GliderMissionState = GliderMissionState.Ended;
        }

        private void SetSuccess()
        {
            _tracker.AddFlightEvent(FlightEventType.GliderMissionValidated, gliderMissionData: new GliderMissionData() { MissionId = Mission.Id, Name = Mission.Description });
            Helper.PlaySound("Resources\\Sounds\\poi_validated.mp3", true, -1);
            this.GliderMissionState = GliderMissionState.Ended;
        }

        private void SetText(string text)
        {
            this.Text = text;
            // Keyed by GliderMissionInfoId, so each mission keeps its own instruction line.
            VMFlightTracking2.Instance.SetInstruction($"{this.Mission.GliderMissionInfoId}", this.Text, true);
        }

        /// <summary>
        /// Takes the sightseeing tracker's POIs linked to this mission by Mission Id; for other
        /// mission types _pois stays null.
        /// </summary>
        public void InitSightSeeingPOIsInfos()
        {
            if ( this.Mission.MissionType.ShortName== "GLIDER_SIGHTSEEING")
            {
                _pois = _tracker.EventTrackerSightSeeing.POIs
                   .Where(p => p.GliderMission.Mission.Id == this.Mission.Id)
                   .ToList();
            }
        }
    }
}
