/*
 * One-point landing check that the gear is down; an update that reports it up decreases the score
 * through the message path.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_LandingGearDown : VMFlightScoreTracker
	{
		public VM_FST_LANDING_LandingGearDown(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_LANDING_LandingGearDown";
		private bool _computed = false;



		public override void InitIntern()
		{
			Name = "Landing gear down";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			// The flag is cleared in OnPhaseActivated, and this method returns early only while it
			// is set.
			if (_computed)
				return;
			if(!e.LandingGearIsDown)
				DecreaseScoreWithMessage(e,"Landing gear up");
		}

		public override void OnPhaseActivated(SimAircraftStatus e, bool isReactivated)
		{
			base.OnPhaseActivated(e, isReactivated);
			_computed = false;
		}
	}
}
