/*
 * Approach check that the taxi lights are off. Lights on feeds the warning-based penalty, which
 * uses the ten-second WarningDelay set at init, and any update with them off calls ResetWarning.
 */
using BrariTec.SharedBusiness;
using System;

namespace BrariTec.Client
{
	public class VM_FST_APPROACH_TaxiLightsOff : VMFlightScoreTracker
	{
		public VM_FST_APPROACH_TaxiLightsOff(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_APPROACH_TaxiLightsOff";

		public override void InitIntern()
		{
			Name = "Taxi lights off";

			Score = 1;
			MaxScore = 1;

			WarningDelay = TimeSpan.FromSeconds(10);
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			if (e.LightTaxiOn)
				DecreaseScoreWithWarning(e, "Taxi lights on");
			else
				ResetWarning(e);
		}
	}
}
