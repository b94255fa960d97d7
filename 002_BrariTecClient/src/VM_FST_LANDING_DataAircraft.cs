/*
 * Zero-point display tracker showing bank, pitch and magnetic heading. On activation it takes the
 * aircraft snapshot from the last Landed event, or the current status if none exists, and rewrites
 * Name with those values.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_DataAircraft : VMFlightScoreTracker
	{

		public VM_FST_LANDING_DataAircraft(VMFlightScorePhase parent) : base(parent)
		{
		}
		public override string TrackerId => "VM_FST_LANDING_DataAircraft";

		public override void InitIntern()
		{
			Name = "Bank:\r\nPitch:\r\nHeading:";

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
			// When no landing event has been recorded, the values shown come from the status
			// passed at activation time.
			var landingTime = _tracker.GetLastEvent(FlightEventType.Landed);
			if (landingTime == null)
			{
				status = e;
			}
			else
			{
				status = landingTime.Aircraft;
			}

			// Bank is shown as a magnitude, so -7.4 and 7.4 both display as "7°"; pitch keeps its
			// sign.
			Name = $"Bank: {Math.Abs(status.Bank):N0}°\r\nPitch: {status.Pitch:N0}°\r\nHeading: {status.HeadingMagnetic:N0}°";
		}
	}
}
