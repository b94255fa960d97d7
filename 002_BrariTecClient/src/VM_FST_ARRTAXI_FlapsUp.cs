/*
 * Taxi-in check that the flaps are retracted, worth one point. Deployed flaps go through the
 * warning-based penalty with a two-minute WarningDelay, and a retracted reading resets the
 * warning.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
	public class VM_FST_ARRTAXI_FlapsUp : VMFlightScoreTracker
	{
		public VM_FST_ARRTAXI_FlapsUp(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_ARRTAXI_FlapsUp";

		public override void InitIntern()
		{
			Name = "Flaps up";

			Score = 1;
			MaxScore = 1;

			WarningDelay = TimeSpan.FromMinutes(2);
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
			// The comparison is strict, so 0.05 still counts as up: a reading of 0.1 penalizes,
			// while 0.05 or 0 resets the warning.
			if (e.FlapsLevel > 0.05)
				DecreaseScoreWithWarning(e, "Flaps deployed");
			else
				ResetWarning(e);
		}
	}
}
