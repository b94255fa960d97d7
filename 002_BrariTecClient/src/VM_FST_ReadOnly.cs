/*
 * Rebuilds a tracker from a stored FlightScoreEntry for viewing. It copies the score, step, name
 * and map events, and leaves its compute and init hooks empty so the loaded values stay as they
 * are.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System.Linq;

namespace BrariTec.Client
{
	public class VM_FST_ReadOnly : VMFlightScoreTracker
	{
		public override string TrackerId => "VM_FST_ReadOnly";

		public VM_FST_ReadOnly(VMFlightScorePhase parent,FlightScoreEntry entry) : base(parent)
		{
			this.Score = entry.Score;
			this.MaxScore = entry.MaxScore;
			this.ScoreUpdateStep = entry.ScoreUpdateStep;
			this.Name = entry.Name;
			// Events without an aircraft snapshot are skipped, so only events that carry one
			// become map events.
			this.MapEvents.AddRange(entry.Events.Where(e => e.Aircraft != null).Select(e => new VMFlightScoreMapEvent(e)));
			// This is called last, after the score fields and map events are filled in.
			this.ComputeCanSelect();
		}

		public override void ComputeIntern(SimAircraftStatus e)
		{
		}

		public override void InitIntern()
		{
		}
	}
}
