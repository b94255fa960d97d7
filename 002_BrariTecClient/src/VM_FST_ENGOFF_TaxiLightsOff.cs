/*
 * Engine-off check that the taxi lights are off; any update reporting them on triggers a
 * message-based decrease of the single point.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_ENGOFF_TaxiLightsOff : VMFlightScoreTracker
	{
		public VM_FST_ENGOFF_TaxiLightsOff(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_ENGOFF_TaxiLightsOff";

		public override void InitIntern()
		{
			Name = "Taxi lights off";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
			if (e.LightTaxiOn)
				DecreaseScoreWithMessage(e, "Taxi lights on");
		}
	}
}
