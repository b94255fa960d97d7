/*
 * Rebuilds a scoring phase for display from a stored SharedBusiness.FlightScorePhase. The
 * constructor copies the name, the active and completed flags and the color. It wraps each stored
 * entry in a read-only tracker. PhaseId and both status lists are null, and InitIntern and
 * ComputeIntern are empty, so nothing in this class changes its values after construction.
 */
using BrariTec.SharedBusiness;
using BrariTec.Api;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VM_FSP_ReadOnly : VMFlightScorePhase
    {
        public override string PhaseId => null;

        public override List<InFlightStatus> ActiveStatuses => null;

        public override List<InFlightStatus> UncompleteStatuses => null;

        public VM_FSP_ReadOnly(VMFlightScore parent, SharedBusiness.FlightScorePhase phase) : base(parent)
        {
            Name = phase.Name;
            PhaseColor = Helper.GetInFlightStatusColor(InFlightStatus.AircraftPreparation);
            IsActive = phase.IsActive;
            IsCompleted = phase.IsCompleted;
            PhaseColor = phase.PhaseColor;

            // Each stored entry gets one read-only tracker, added in the order the Entries
            // collection yields them.
            foreach (FlightScoreEntry e in phase.Entries)
            {
                Trackers.Add(new VM_FST_ReadOnly(this, e));
            }
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
        }

        public override void InitIntern(Api.Flight flight, Api.Aircraft aircraft, FlightScorePhase phase)
        {
        }
    }
}
