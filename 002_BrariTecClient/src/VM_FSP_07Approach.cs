/*
 * Sets up the approach phase, which is active while the status is Approach. The UncompleteStatuses
 * override exposes the climb, level-flight and descent statuses to the base class. InitIntern uses
 * the jet or heavy-jet flag and the arrival airport size to derive a detection radius, which
 * appears only in the instruction text. The landing and nav light trackers are added only when
 * lights scoring is enabled.
 */
using System.Collections.Generic;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FSP_07Approach : VMFlightScorePhase
    {
        public override string PhaseId => "VM_FSP_Approach";
        public override List<Api.InFlightStatus> ActiveStatuses => new List<Api.InFlightStatus> { Api.InFlightStatus.Approach };

        public override List<Api.InFlightStatus> UncompleteStatuses => new List<Api.InFlightStatus> { Api.InFlightStatus.InitialClimb, Api.InFlightStatus.Climb, Api.InFlightStatus.LevelFlight, Api.InFlightStatus.Descent };

        public VM_FSP_07Approach(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, SharedBusiness.FlightScorePhase phase)
        {
            // This line needs flight.ArrivalIntendedAirport to be set, since its Size is read to
            // choose the radius.
            int approachDetectionRadius = FlightScoreBusiness.GetApproachDetectionRadius(FlightScoreBusiness.IsJetOrHeavyJet(aircraft), flight.ArrivalIntendedAirport.Size, false);

            Name = "Approach";
            PhaseColor = Helper.GetInFlightStatusColor(Api.InFlightStatus.Approach);
            if (CurrentCompany.EnableFlightScoringLights)
            {
                // The radius is shown in nautical miles. For example, a radius of 10 yields
                // "...near the destination (10 NM)".
                Instructions = $"Landing ON at the latest when near the destination ({approachDetectionRadius} NM)\r\nFlaps DEPLOYED at the latest on short final";
            Trackers.Add(new VM_FST_APPROACH_LandingLightsOn(this));
            Trackers.Add(new VM_FST_APPROACH_NavLightsOn(this));
            }
            else
            {
                // Without lights scoring the phase has no trackers at all, so the flaps
                // instruction is guidance only.
                Instructions = $"Flaps DEPLOYED at the latest on short final";
            }
        }

        public override void ComputeIntern(Api.SimAircraftStatus e)
        {
        }
    }
}
