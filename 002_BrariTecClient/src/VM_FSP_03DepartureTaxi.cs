/*
 * Departure taxi scoring phase, active while the tracker status is DepartureTaxi. It sets the
 * name, instructions and color, and adds the trackers that score the phase. The light trackers and
 * their extra instruction are added only when the company enables light scoring; the speed-limit
 * tracker is always added.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VM_FSP_03DepartureTaxi : VMFlightScorePhase
    {
        public override string PhaseId
        {
            get
            {
                return "VM_FSP_DepartureTaxi";
            }
        }

        public override List<InFlightStatus> ActiveStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.DepartureTaxi
                };
            }
        }

        public override List<InFlightStatus> UncompleteStatuses
        {
            get
            {
                // Returns null rather than an empty list, whereas TakeOff lists DepartureTaxi
                // here.
                return null;
            }
        }

        public VM_FSP_03DepartureTaxi(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, FlightScorePhase phase)
        {
            Name = "Departure Taxi";
            Instructions = "Taxi speed < 40 Kts";
            PhaseColor = Helper.GetInFlightStatusColor(InFlightStatus.DepartureTaxi);

            if (CurrentCompany.EnableFlightScoringLights)
            {
                Trackers.Add(new VM_FST_DEPTAXI_LandingLightsOff(this));
                // Appended to the speed instruction on a new line.
                Instructions += "\r\nWhen starting to accelerate for takeoff: Taxi OFF, Landing ON";
                Trackers.Add(new VM_FST_DEPTAXI_NavLightsOn(this));
            }

            Trackers.Add(new VM_FST_DEPTAXI_SpeedLimit(this));
        }

        /// <summary>
        /// No phase-level work is done on each update.
        /// </summary>
        public override void ComputeIntern(SimAircraftStatus e)
        {
        }
    }
}
