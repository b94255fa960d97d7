/*
 * Ten-point landing G-force score computed once per activation, not per update. It takes the
 * aircraft snapshot from the last Landed event, or the current status, has FlightRatingBusiness
 * rate it, and turns the rating into the score.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_G : VMFlightScoreTracker
	{
		public override string TrackerId => "VM_FST_LANDING_G";
		public VM_FST_LANDING_G(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override void InitIntern()
		{
			Name = "GForce";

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

			var rating = FlightRatingBusiness.GetLandingGForceRating(status);
			// The score falls by 2 per rating step: a rating whose int value is 1 gives 10, 3
			// gives 6, and 5 gives 2.
			Score =( 6 - (int)rating.Rating) * 2;
			// G-force is shown to two decimals, so 1.236 displays as "GForce - 1.24".
			Name = $"GForce - {status.GForce:N2}";
		}
	}
}
