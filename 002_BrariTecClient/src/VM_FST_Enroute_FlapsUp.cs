/*
 * En-route check, worth three points, that the flaps stay up. A FlapsLevel above 0.05 triggers the
 * warning penalty, and anything else resets it; no WarningDelay is set here.
 */
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
	public class VM_FST_ENROUTE_FlapsUp : VMFlightScoreTracker
	{
		public VM_FST_ENROUTE_FlapsUp(VMFlightScorePhase parent) : base(parent)
		{
		}

		/// <summary>
		/// The id differs in casing from the class name, so anything matching trackers by id needs
		/// this exact string.
		/// </summary>
		public override string TrackerId => "VM_FST_Enroute_FlapsUp";

		public override void InitIntern()
		{
			Name = "Flaps up";

			Score = 3;
			MaxScore = 3;
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			if (e.FlapsLevel > 0.05)
				DecreaseScoreWithWarning(e, "Flaps deployed");
			else
				ResetWarning(e);
		}
	}
}
