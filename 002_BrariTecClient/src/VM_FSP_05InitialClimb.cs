/*
 * Initial climb scoring phase, active during InitialClimb. With company light scoring enabled, it
 * sets the instruction and adds landing-light and nav-light trackers. Otherwise the phase has
 * neither trackers nor instructions.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VM_FSP_05InitialClimb : VMFlightScorePhase
    {
        public override string PhaseId
        {
            get
            {
                return "VM_FSP_InitialClimb";
            }
        }

        public override List<InFlightStatus> ActiveStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.InitialClimb
                };
            }
        }

        public override List<InFlightStatus> UncompleteStatuses
        {
            get
            {
                // Returns null rather than an empty list.
                return null;
            }
        }

        public VM_FSP_05InitialClimb(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, FlightScorePhase phase)
        {
            Name = "Initial Climb";
            PhaseColor = Helper.GetInFlightStatusColor(InFlightStatus.InitialClimb);

            if (CurrentCompany.EnableFlightScoringLights)
            {
                Instructions = "Landing ON at least for 3 minutes and OFF before reaching FL180";
                Trackers.Add(new VM_FST_IC_LandingLightsOn(this));
                Trackers.Add(new VM_FST_IC_NavLightsOn(this));
            }
        }

        /// <summary>
        /// No phase-level work is done on each update.
        /// </summary>
        public override void ComputeIntern(SimAircraftStatus e)
        {
        }
    }
}
