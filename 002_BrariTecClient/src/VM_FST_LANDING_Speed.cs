/*
 * Ten-point landing speed score set on activation. It takes the aircraft snapshot from the last
 * Landed event, or the current status, rates it against the current flight with
 * FlightRatingBusiness, and shows the indicated airspeed.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_Speed : VMFlightScoreTracker
	{
		public override string TrackerId => "VM_FST_LANDING_Speed";
		public VM_FST_LANDING_Speed(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override void InitIntern()
		{
			Name = "Indicated Speed";

			Score = 10;
			MaxScore = 10;
			ScoreUpdateStep = 2;
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
		}


		public override void OnPhaseActivated(Api.SimAircraftStatus e, bool isReactivated)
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

			var rating = FlightRatingBusiness.GetLandingSpeedRating(status,_flight);
			// This uses the same mapping as the other landing ratings: a rating of 2 gives (6 - 2)
			// * 2 = 8 points, and a rating of 4 gives 4.
			Score = (6 - (int)rating.Rating) * 2;
			Name = $"Speed - {status.AirpeedKnots:N0} kts";
		}
	}
}
