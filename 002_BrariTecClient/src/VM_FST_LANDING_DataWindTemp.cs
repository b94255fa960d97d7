/*
 * Zero-point display tracker for landing wind. On activation it takes the last Landed event's
 * aircraft snapshot, or the current status if there is none, and writes the wind speed and
 * direction into Name.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_DataWindTemp : VMFlightScoreTracker
	{
		public VM_FST_LANDING_DataWindTemp(VMFlightScorePhase parent) : base(parent)
		{
		}
		public override string TrackerId => "VM_FST_LANDING_DataWindTemp";

		public override void InitIntern()
		{
			Name = "Wind speed:\r\nWind direction:";

			Score = 0;
			MaxScore = 0;
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
		}


		public override void OnPhaseActivated(SimAircraftStatus e, bool isReactivated)
		{
			base.OnPhaseActivated(e, isReactivated);

			SimAircraftStatus status = null;
			var landingTime = _tracker.GetLastEvent(FlightEventType.Landed);
			if (landingTime == null)
			{
				status = e;
			}
			else
			{
				status = landingTime.Aircraft;
			}

			// Speed is rounded to whole knots, while direction is inserted with its default
			// formatting.
			Name = $"Wind speed: {status.WindSpeedKT:N0} kts\r\nWind direction: {status.WindDirection}°";
		}
	}
}
