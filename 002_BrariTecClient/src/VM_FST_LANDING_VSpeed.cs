/*
 * Ten-point touchdown vertical speed score, set once per activation. It takes the aircraft
 * snapshot from the last Landed event, falling back to the current status, and rates it with
 * FlightRatingBusiness. The score follows the (6 - rating) * 2 mapping, and Name shows the
 * touchdown rate.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_VSpeed : VMFlightScoreTracker
	{
		public override string TrackerId => "VM_FST_LANDING_VSpeed";
		public VM_FST_LANDING_VSpeed(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override void InitIntern()
		{
			Name = "Vertical Speed";

			Score = 10;
			MaxScore = 10;
			ScoreUpdateStep = 2;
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
			var rating = FlightRatingBusiness.GetLandingRateRating(status);
			Score = (6 - (int)rating.Rating) * 2;
			// The absolute value is taken before conversion with SharedFormulae.MpSToFpM, so the
			// rate always displays without a sign, rounded to a whole number.
			Name = $"VSpeed - {SharedFormulae.MpSToFpM(Math.Abs(status.VerticalSpeedAtTouchdown)):N0} ft/m";

		}

	}
}
