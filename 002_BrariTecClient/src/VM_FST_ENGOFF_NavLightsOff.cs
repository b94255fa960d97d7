/*
 * Engine-off check that the nav lights are off; each update reporting them on triggers a
 * message-based score decrease worth one point.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_ENGOFF_NavLightsOff : VMFlightScoreTracker
	{
		public VM_FST_ENGOFF_NavLightsOff(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_ENGOFF_NavLightsOff";

		public override void InitIntern()
		{
			Name = "Nav lights off";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
			if (e.LightNavOn)
				DecreaseScoreWithMessage(e, "Nav lights on");
		}
	}
}
