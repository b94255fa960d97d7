/*
 * Sets up the engine-on phase, which is active only while the status is EngineOn. InitIntern sets
 * only the name, instruction text and color and adds no trackers. The taxi, nav and landing light
 * settings named in the instructions are therefore not scored by this phase itself.
 */
using System.Collections.Generic;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FSP_02EngineOn : VMFlightScorePhase
    {
        public override string PhaseId => "VM_FSP_EngineOn";
        public override List<Api.InFlightStatus> ActiveStatuses => new List<Api.InFlightStatus> { Api.InFlightStatus.EngineOn };
        public override List<Api.InFlightStatus> UncompleteStatuses => null;

        public VM_FSP_02EngineOn(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, SharedBusiness.FlightScorePhase phase)
        {
            Name = "Engine On";
            Instructions = "Before taxiing: Taxi ON, Nav ON, Landing OFF";

            PhaseColor = Helper.GetInFlightStatusColor(Api.InFlightStatus.EngineOn);
        }

        public override void ComputeIntern(Api.SimAircraftStatus e)
        {
        }
    }
}
