/*
 * En-route check that the landing lights are not on above 18000 ft on the altimeter. A violation
 * uses the warning penalty path, and every other update resets the warning.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_ENROUTE_LandingLightsOffAbove : VMFlightScoreTracker
	{
		public override string TrackerId => "VM_FST_ENROUTE_LandingLightsOffAbove";
		public VM_FST_ENROUTE_LandingLightsOffAbove(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override void InitIntern()
		{
			Name = "Landing lights off above FL 180";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
			// Both conditions are required: at exactly 18000 ft, or with the lights off at any
			// altitude, the else branch resets the warning.
			if (e.AltimeterAltitude > 18000 && e.LightLandingOn)
			{
				DecreaseScoreWithWarning(e, "Landing lights on above FL180");
			}
			else
			{
				ResetWarning(e);
			}
		}
	}
}
