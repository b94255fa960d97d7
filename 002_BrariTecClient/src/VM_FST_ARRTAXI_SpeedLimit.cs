/*
 * Taxi-in speed check that also publishes the live ground speed for display. Any update above 40
 * kts records a TaxiSpeedLimitationExceeded event that carries the measured speed.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_ARRTAXI_SpeedLimit : VMFlightScoreTracker
	{
		private bool _shouldCheck = false;
		public override string TrackerId => "VM_FST_ARRTAXI_SpeedLimit";

		public VM_FST_ARRTAXI_SpeedLimit(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override void InitIntern()
		{
			Name = "Ground speed < 40 kts";

			Score = 1;
			MaxScore = 1;
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
			// This runs on every update before the check, so the display follows the aircraft even
			// when there is no penalty; 42.6 shows as "43 kts".
			CurrentValueDisplay = $"{e.GroundSpeed:N0} kts";
			// Strictly above 40, so 40.0 passes while 40.4 is penalized, even though it displays
			// as "40 kts".
			if (e.GroundSpeed > 40)
				DecreaseScoreWithEvent(e, FlightEventType.TaxiSpeedLimitationExceeded, e.GroundSpeed);
		}
	}
}
