/*
 * Taxi-in check that the taxi lights are on while moving, warned after a sixty-second
 * WarningDelay.
 */
using BrariTec.SharedBusiness;
using System;

namespace BrariTec.Client
{
	public class VM_FST_ARRTAXI_TaxiLightsOn : VMFlightScoreTracker
	{
		public VM_FST_ARRTAXI_TaxiLightsOn(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_ARRTAXI_TaxiLightsOn";

		public override void InitIntern()
		{
			Name = "Taxi lights on";

			Score = 1;
			MaxScore = 1;

			WarningDelay = TimeSpan.FromSeconds(60);
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{

			// Below or at 5 kts ground speed the lights are not required, so a stopped aircraft
			// with lights off resets the warning instead of penalizing.
			if (!e.LightTaxiOn && e.GroundSpeed > 5)
				DecreaseScoreWithWarning(e, "Taxi lights off");
			else
				ResetWarning(e);
		}
	}
}
