/*
 * Taxi-in check that the nav lights are on while the aircraft is moving, with warnings delayed by
 * sixty seconds.
 */
using BrariTec.SharedBusiness;
using System;

namespace BrariTec.Client
{
	public class VM_FST_ARRTAXI_NavLightsOn : VMFlightScoreTracker
	{
		public VM_FST_ARRTAXI_NavLightsOn(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_ARRTAXI_NavLightsOn";

		public override void InitIntern()
		{
			Name = "Nav lights on";

			Score = 1;
			MaxScore = 1;

			WarningDelay = TimeSpan.FromSeconds(60);
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			// Both conditions must hold. Nav lights off at 3 kts ground speed resets the warning,
			// and so does 5 kts exactly; off at 12 kts penalizes.
			if (!e.LightNavOn && e.GroundSpeed > 5)
				DecreaseScoreWithWarning(e,"Nav lights off");
			else
				ResetWarning(e);
		}

	}
}
