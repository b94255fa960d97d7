/*
 * One-point landing check that the flaps were not fully retracted. It evaluates only the first
 * status after each phase activation.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_FlapsDeployed : VMFlightScoreTracker
	{
		public VM_FST_LANDING_FlapsDeployed(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_LANDING_FlapsDeployed";
		private bool _computed = false;

		public override void InitIntern()
		{
			Name = "Flaps deployed at touchdown";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			// After the first evaluation, later updates are ignored until OnPhaseActivated clears
			// the flag.
			if (_computed)
				return;
			// Exact comparison, so any nonzero FlapsLevel, however small, passes; a zero reading
			// records LandWithoutFlaps with that value.
			if(e.FlapsLevel == 0)
				DecreaseScoreWithEvent(e, FlightEventType.LandWithoutFlaps, e.FlapsLevel);
			_computed = true;
		}

		public override void OnPhaseActivated(SimAircraftStatus e, bool isReactivated)
		{
			base.OnPhaseActivated(e, isReactivated);
			// This rearms the one-shot check so that a reactivated phase evaluates again.
			_computed = false;
		}
	}
}
