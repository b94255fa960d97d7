/*
 * Counts landing bounces by comparing each status with the previous one. Leaving the ground starts
 * a timer, and touching down again after more than 0.3 s airborne records a Bounce event. Each
 * activation clears the previous sample so that comparisons start fresh.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
	public class VM_FST_LANDING_Bounces : VMFlightScoreTracker
	{
		public override string TrackerId => "VM_FST_LANDING_Bounces";
		public VM_FST_LANDING_Bounces(VMFlightScorePhase parent) : base(parent)
		{
		}

		public override void InitIntern()
		{
			Name = "Bounces";

			Score = 3;
			MaxScore = 3;
			MinDecreaseDelay = TimeSpan.FromSeconds(2);
		}

		/// <summary>
		/// Previous update, used to detect ground/air transitions; null means no baseline exists
		/// yet.
		/// </summary>
		SimAircraftStatus _lastStatus = null;
		/// <summary>
		/// Set when the aircraft lifts off and cleared on the next touchdown; non-null only while
		/// airborne after a ground contact.
		/// </summary>
		DateTime? _bounceStartTime = null;

		public override void ComputeIntern(SimAircraftStatus e)
		{
			// The first update after activation only stores a baseline, since there is no earlier
			// sample to compare it with.
			if (_lastStatus == null)
			{
				_lastStatus = e;
				return;
			}

			if (_lastStatus.PlaneOnGround && !e.PlaneOnGround)
			{
				_bounceStartTime = DateTime.UtcNow;
			}
			if (!_lastStatus.PlaneOnGround && e.PlaneOnGround && _bounceStartTime != null)
			{
				// Airborne spans of 0.3 s or less are ignored: lifting off and landing 0.2 s later
				// records nothing, while 0.5 s records a bounce.
				if (DateTime.UtcNow - _bounceStartTime > TimeSpan.FromSeconds(0.3))
				{
					DecreaseScoreWithEvent(e, FlightEventType.Bounce);
				}
				_bounceStartTime = null;
			}

			_lastStatus = e;
		}

		public override void OnPhaseActivated(SimAircraftStatus e, bool isReactivated)
		{
			base.OnPhaseActivated(e, isReactivated);

			// This drops the sample from an earlier activation so that a stale ground state cannot
			// produce a false transition.
			_lastStatus = null;
		}
	}
}
