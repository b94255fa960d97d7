/*
 * Scores one point for having the landing lights on during approach; any status update that
 * reports them off takes the message-based penalty path of the base tracker.
 */
namespace BrariTec.Client
{
	public class VM_FST_APPROACH_LandingLightsOn : VMFlightScoreTracker
	{
		public VM_FST_APPROACH_LandingLightsOn(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_APPROACH_LandingLightsOn";

		public override void InitIntern()
		{
			Name = "Landing lights on";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			if (!e.LightLandingOn)
				DecreaseScoreWithMessage(e, "Landing lights off");
		}
	}
}
