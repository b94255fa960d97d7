/*
 * Zero-point display tracker for landing speeds. On activation it reads the last Landed event's
 * aircraft snapshot, falling back to the current status, and writes IAS, TAS and ground speed into
 * Name.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_DataSpeed : VMFlightScoreTracker
	{
		public VM_FST_LANDING_DataSpeed(VMFlightScorePhase parent) : base(parent)
		{
		}
		public override string TrackerId => "VM_FST_LANDING_DataSpeed";

		public override void InitIntern()
		{
			Name = "IAS:\r\nTAS:";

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

			// This writes three lines, adding ground speed to the two placeholder lines set in
			// InitIntern; each value is rounded to whole knots.
			Name = $"IAS: {status.AirpeedKnots:N0} kts\r\nTAS: {status.TrueAirspeed:N0} kts\r\nGround Speed: {status.GroundSpeed:N0} kts";
		}
	}
}
