/*
 * Sets up the aircraft-preparation phase, which is active only while the status is
 * AircraftPreparation. Its one possible tracker checks that tracking began with the engines off.
 * Gliders do not get that tracker, so a glider's phase has none, and ComputeIntern adds no
 * phase-level logic either way.
 */
using System.Collections.Generic;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FSP_01AircraftPreparation : VMFlightScorePhase
    {
        public override string PhaseId => "VM_FSP_AircraftPreparation";
        public override List<Api.InFlightStatus> ActiveStatuses => new List<Api.InFlightStatus> { Api.InFlightStatus.AircraftPreparation };
        public override List<Api.InFlightStatus> UncompleteStatuses => null;

        public VM_FSP_01AircraftPreparation(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, SharedBusiness.FlightScorePhase phase)
        {
            Name = "Aircraft Preparation";
            // This is display text only. No tracker added in this phase checks the beacon or
            // strobe.
            Instructions = "Before engine start, beacon (or strobe if no beacon available) ON";

            PhaseColor = Helper.GetInFlightStatusColor(Api.InFlightStatus.AircraftPreparation);

            bool isGlider = aircraft.AircraftType.AircraftClass.ShortName == "GLD";

            if (!isGlider)
            {
                Trackers.Add(new VM_FST_ACPREP_EngineOffAtStart(this));
            }
        }

        public override void ComputeIntern(Api.SimAircraftStatus e)
        {
        }
    }
}
