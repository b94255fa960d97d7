/*
 * Initial-climb check that the taxi lights are off. Lights on goes to the warning penalty with a
 * two-minute WarningDelay, and lights off resets the warning.
 */
using BrariTec.SharedBusiness;
using System;

namespace BrariTec.Client
{
	public class VM_FST_IC_TaxiLightsOff : VMFlightScoreTracker
	{
		public VM_FST_IC_TaxiLightsOff(VMFlightScorePhase parent) : base(parent)
		{
		}
		public override string TrackerId => "VM_FST_IC_TaxiLightsOff";

		public override void InitIntern()
		{
			Name = "Taxi lights off";

			Score = 1;
			MaxScore = 1;

			WarningDelay = TimeSpan.FromMinutes(2);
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
