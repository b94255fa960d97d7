/*
 * Take-off scoring phase, active during TakeOff, with DepartureTaxi listed as uncomplete. The
 * trackers depend on the aircraft: the flaps tracker is added only for JET and HEAVYJET classes,
 * and the three data trackers are added for every aircraft.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VM_FSP_04TakeOff : VMFlightScorePhase
    {
        public override string PhaseId
        {
            get
            {
                return "VM_FSP_TakeOff";
            }
        }

        public override List<InFlightStatus> ActiveStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.TakeOff
                };
            }
        }

        public override List<InFlightStatus> UncompleteStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.DepartureTaxi
                };
            }
        }

        public VM_FSP_04TakeOff(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, FlightScorePhase phase)
        {
            Name = "Take off";
            PhaseColor = Helper.GetInFlightStatusColor(InFlightStatus.TakeOff);

            // When light scoring is disabled, Instructions is left unset. No light trackers are
            // added in this phase even when it is enabled.
            if (CurrentCompany.EnableFlightScoringLights)
            {
                Instructions = "Landing OFF above FL180";
            }

            // Uses IsJetOrHeavyJet, so SET and MET classes get no flaps tracker.
            if (FlightScoreBusiness.IsJetOrHeavyJet(aircraft))
            {
                Trackers.Add(new VM_FST_TAKEOFF_FlapsDeployed(this));
            }
            Trackers.Add(new VM_FST_TAKEOFF_DataAircraft(this));
            Trackers.Add(new VM_FST_TAKEOFF_DataSpeed(this));
            Trackers.Add(new VM_FST_TAKEOFF_DataWindTemp(this));
        }

        /// <summary>
        /// No phase-level work is done on each update.
        /// </summary>
        public override void ComputeIntern(SimAircraftStatus e)
        {
        }
    }
}
