/*
 * Enroute scoring phase covering Climb, Descent and LevelFlight, with InitialClimb listed as
 * uncomplete. InitIntern builds the instructions, using the approach detection radius for the
 * intended arrival airport. ComputeIntern renames the phase after the tracker's current status,
 * and OnCompleted restores the plain name.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VM_FSP_06Enroute : VMFlightScorePhase
    {
        public override string PhaseId
        {
            get
            {
                return "VM_FSP_Enroute";
            }
        }

        public override List<InFlightStatus> ActiveStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.Climb,
                    InFlightStatus.Descent,
                    InFlightStatus.LevelFlight
                };
            }
        }

        public override List<InFlightStatus> UncompleteStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.InitialClimb
                };
            }
        }

        public VM_FSP_06Enroute(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, FlightScorePhase phase)
        {
            // isExit is false here. Example: a jet gives 30 NM; a non-jet bound for an airport of
            // size 2 gives 2 + 4 = 6 NM. Reads flight.ArrivalIntendedAirport.Size, so the flight
            // must have an intended arrival airport.
            int flapsDeployedRadiusIntoFinal = FlightScoreBusiness.GetApproachDetectionRadius(
                FlightScoreBusiness.IsJetOrHeavyJet(aircraft), flight.ArrivalIntendedAirport.Size, false);

            Name = "Enroute";
            PhaseColor = Helper.GetInFlightStatusColor(InFlightStatus.LevelFlight);

            if (CurrentCompany.EnableFlightScoringLights)
            {
                // The radius appears only in the lights instruction; the flaps line is the same in
                // both branches.
                Instructions = $"Landing ON at the latest when near the destination ({flapsDeployedRadiusIntoFinal} NM)" +
                    $"\r\nFlaps DEPLOYED at the latest on short final";
                Trackers.Add(new VM_FST_ENROUTE_LandingLightsOffAbove(this));
                Trackers.Add(new VM_FST_ENROUTE_NavLightsOn(this));
            }
            else
            {
                Instructions = "Flaps DEPLOYED at the latest on short final";
            }
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // Any other status leaves the name as it was.
            if (_tracker.Status == InFlightStatus.Climb)
            {
                Name = "Enroute - Climb";
            }
            else if (_tracker.Status == InFlightStatus.Descent)
            {
                Name = "Enroute - Descent";
            }
            else if (_tracker.Status == InFlightStatus.LevelFlight)
            {
                Name = "Enroute - Level Flight";
            }
        }

        protected override void OnCompleted()
        {
            // The base completion runs first, then the name drops the sub-status, so a finished
            // phase shows plain "Enroute".
            base.OnCompleted();
            Name = "Enroute";
        }
    }
}
