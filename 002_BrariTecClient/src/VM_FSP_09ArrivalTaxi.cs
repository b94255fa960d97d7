/*
 * Arrival taxi scoring phase, active during ArrivalTaxi, with every airborne status plus Approach
 * and Landing listed as uncomplete. InitIntern always sets the lights instruction. It adds the
 * light trackers only with company light scoring, always adds the speed-limit tracker, and adds
 * the flaps-up tracker except for HELO class aircraft.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VM_FSP_09ArrivalTaxi : VMFlightScorePhase
    {
        public override string PhaseId
        {
            get
            {
                return "VM_FSP_ArrivalTaxi";
            }
        }

        public override List<InFlightStatus> ActiveStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.ArrivalTaxi
                };
            }
        }

        public override List<InFlightStatus> UncompleteStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.InitialClimb,
                    InFlightStatus.Climb,
                    InFlightStatus.LevelFlight,
                    InFlightStatus.Descent,
                    InFlightStatus.Approach,
                    InFlightStatus.Landing
                };
            }
        }

        public VM_FSP_09ArrivalTaxi(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, FlightScorePhase phase)
        {
            Name = "Arrival Taxi";
            // Unlike the other phases here, this lights instruction is set even when company light
            // scoring is disabled.
            Instructions = "Before stopping engine: beacon (or strobe if no beacon available) ON, all other lights OFF";
            PhaseColor = Helper.GetInFlightStatusColor(InFlightStatus.ArrivalTaxi);

            bool isHELO = FlightScoreBusiness.IsHELO(aircraft);

            if (CurrentCompany.EnableFlightScoringLights)
            {
                Trackers.Add(new VM_FST_ARRTAXI_LandingLightsOff(this));
                Trackers.Add(new VM_FST_ARRTAXI_NavLightsOn(this));
            }
            Trackers.Add(new VM_FST_ARRTAXI_SpeedLimit(this));
            if (!isHELO)
            {
                Trackers.Add(new VM_FST_ARRTAXI_FlapsUp(this));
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
