/*
 * Taxi-in check that the landing lights are off. Lights on goes to the warning-based penalty with
 * a 180-second WarningDelay, and each update with them off clears the warning through
 * ResetWarning.
 */
using BrariTec.SharedBusiness;
using System;

namespace BrariTec.Client
{
	public class VM_FST_ARRTAXI_LandingLightsOff : VMFlightScoreTracker
	{
		public VM_FST_ARRTAXI_LandingLightsOff(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_ARRTAXI_LandingLightsOff";

		public override void InitIntern()
		{
			Name = "Landing lights off";

			Score = 1;
			MaxScore = 1;

			WarningDelay = TimeSpan.FromSeconds(180);
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			if (e.LightLandingOn)
				DecreaseScoreWithWarning(e, "Landing lights on");
			else
				ResetWarning(e);
		}
	}
}
