/*
 * Checks, on only the first status sample after InitIntern, whether tracking began with the
 * engines running. If it did, it decreases the score with a StartTrackingWithEngineOn event and
 * notifies the damaged-payloads event tracker of VMFlightTracking2.Instance. Later calls return
 * immediately, and calling InitIntern again re-arms the check.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FST_ACPREP_EngineOffAtStart : VMFlightScoreTracker
    {
        bool _isFirstFrame;

        public override string TrackerId => "VM_FST_ACPREP_EngineOffAtStart";


        public VM_FST_ACPREP_EngineOffAtStart(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override void InitIntern()
        {
            Name = "Start tracking with engines off";
            Score = 3;
            MaxScore = 3;
            // The step of 3 matches MaxScore 3.
            ScoreUpdateStep = 3;
            _isFirstFrame = true;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            if (!_isFirstFrame)
            {
                return;
            }

            if (!e.EnginesAreOff)
            {
                DecreaseScoreWithEvent(e, FlightEventType.StartTrackingWithEngineOn);
                VMFlightTracking2.Instance.Tracker.EventTrackerDamagedPayloads.ComputeStartTrackingWithEngineOn();
            }

            // The flag is cleared after either outcome, so the test never repeats until InitIntern
            // runs again.
            _isFirstFrame = false;
        }
    }
}
