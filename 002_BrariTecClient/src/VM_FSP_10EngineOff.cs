/*
 * Sets up the engine-off phase, which is active while the status is EngineOff. InitIntern keeps
 * the landing-lights tracker in its own list as well as in Trackers, so that ComputeIntern can
 * inspect it alone. Each ComputeIntern call marks the phase completed and inactive. It then logs a
 * LightsOnAtEngineOff flight event if any of those light trackers has lost points.
 */
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VM_FSP_10EngineOff : VMFlightScorePhase
    {
        /// <summary>
        /// This is the subset of Trackers whose failure triggers the lights-on-at-engine-off event.
        /// It holds either zero or one item, depending on the company setting.
        /// </summary>
        List<VMFlightScoreTracker> _lightsTrackers;
        public override string PhaseId => "VM_FSP_EngineOff";
        public override List<Api.InFlightStatus> ActiveStatuses => new List<Api.InFlightStatus> { Api.InFlightStatus.EngineOff };
        public override List<Api.InFlightStatus> UncompleteStatuses => null;

        public VM_FSP_10EngineOff(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, SharedBusiness.FlightScorePhase phase)
        {
            Name = "Engine Off";

            PhaseColor = Helper.GetInFlightStatusColor(Api.InFlightStatus.EngineOff);

            bool isGlider = aircraft.AircraftType.AircraftClass.ShortName == "GLD";

            // The list is created even when lights scoring is off. It is then empty rather than
            // null, so the Any check in ComputeIntern is safe to call.
            _lightsTrackers = new List<VMFlightScoreTracker>();
            if (CurrentCompany.EnableFlightScoringLights) { _lightsTrackers.Add(new VM_FST_ENGOFF_LandingLightsOff(this)); }
            Trackers.AddRange(_lightsTrackers);

            if (!isGlider)
            {
                Trackers.Add(new VM_FST_ENGOFF_FuelReserve(this));
            }
        }

        public override void ComputeIntern(Api.SimAircraftStatus e)
        {
            IsCompleted = true;
            IsActive = false;

            // A tracker counts as failed once Score drops below MaxScore. Any returns false on an
            // empty list, so with lights scoring off this event is never logged.
            if (_lightsTrackers.Any(t => t.Score < t.MaxScore))
            {
                _tracker.AddFlightEvent(SharedBusiness.FlightEventType.LightsOnAtEngineOff);
            }
        }
    }
}
