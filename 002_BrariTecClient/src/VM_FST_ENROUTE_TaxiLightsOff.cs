/*
 * En-route check worth one point: each update with the taxi lights on decreases the score through
 * the message path.
 */
namespace BrariTec.Client
{
	public class VM_FST_ENROUTE_TaxiLightsOff : VMFlightScoreTracker
	{
		public VM_FST_ENROUTE_TaxiLightsOff(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override string TrackerId => "VM_FST_ENROUTE_TaxiLightsOff";

		public override void InitIntern()
		{
			Name = "Taxi lights off";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(Api.SimAircraftStatus e)
		{
			if (e.LightTaxiOn)
				DecreaseScoreWithMessage(e, "Taxi lights on");
		}
	}
}
