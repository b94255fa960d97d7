/*
 * Scores one point for having the nav lights on during approach; any status update that reports
 * them off triggers a message-based score decrease through the base tracker.
 */
using System.Runtime.CompilerServices;

namespace BrariTec.Client
{
	public class VM_FST_APPROACH_NavLightsOn : VMFlightScoreTracker
	{
		public VM_FST_APPROACH_NavLightsOn(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_APPROACH_NavLightsOn";

		public override void InitIntern()
		{
			Name = "Nav lights on";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			if (!e.LightNavOn)
				DecreaseScoreWithMessage(e, "Nav lights off");
		}
	}
}
