/*
 * Engine-off check that the landing lights are off; each update that finds them on decreases the
 * single point through the message penalty path.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FST_ENGOFF_LandingLightsOff : VMFlightScoreTracker
	{
		public VM_FST_ENGOFF_LandingLightsOff(VMFlightScorePhase parent) : base(parent)
		{
		}
		public override string TrackerId => "VM_FST_ENGOFF_LandingLightsOff";

		public override void InitIntern()
		{
			Name = "Landing lights off";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
			if (e.LightLandingOn)
				DecreaseScoreWithMessage(e, "Landing lights on");
		}
	}
}
