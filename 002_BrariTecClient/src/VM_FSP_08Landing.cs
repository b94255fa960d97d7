/*
 * Landing scoring phase, active during Landing, with the airborne statuses and Approach listed as
 * uncomplete. InitIntern adds the touchdown trackers and skips the flaps tracker for HELO class
 * aircraft. On the first ComputeIntern it rates the landing once. The rating uses the aircraft
 * snapshot stored on the last Landed event, or the current status if there is none. It then
 * records a HardLanding or SoftLanding flight event with a summary message.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VM_FSP_08Landing : VMFlightScorePhase
    {
        /// <summary>
        /// Makes the rating happen once per phase instance. It is set before the rating, so a
        /// failure during rating is not retried on later updates.
        /// </summary>
        private bool _landingComputed;

        public override string PhaseId
        {
            get
            {
                return "VM_FSP_Landing";
            }
        }

        public override List<InFlightStatus> ActiveStatuses
        {
            get
            {
                return new List<InFlightStatus>()
                {
                    InFlightStatus.Landing,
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
                    InFlightStatus.Approach
                };
            }
        }

        public VM_FSP_08Landing(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, FlightScorePhase phase)
        {
            Name = "Landing";

            if (CurrentCompany.EnableFlightScoringLights)
            {
                Instructions = "When exiting runway, Taxi ON, Landing OFF";
            }

            PhaseColor = Helper.GetInFlightStatusColor(InFlightStatus.Landing);

            bool isHELO = FlightScoreBusiness.IsHELO(aircraft);

            Trackers.Add(new VM_FST_LANDING_VSpeed(this));
            Trackers.Add(new VM_FST_LANDING_Speed(this));
            Trackers.Add(new VM_FST_LANDING_G(this));
            Trackers.Add(new VM_FST_LANDING_Bounces(this));
            if (!isHELO)
            {
                Trackers.Add(new VM_FST_LANDING_FlapsDeployed(this));
            }
            Trackers.Add(new VM_FST_LANDING_LandingGearDown(this));
            Trackers.Add(new VM_FST_LANDING_DataAircraft(this));
            Trackers.Add(new VM_FST_LANDING_DataSpeed(this));
            Trackers.Add(new VM_FST_LANDING_DataWindTemp(this));
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            if (_landingComputed)
            {
                return;
            }
            _landingComputed = true;

            SimAircraftStatus ac = null;

            // When a Landed event exists, its stored aircraft snapshot is used, so the values come
            // from that event and not from the first Landing update.
            var engineShutdownEvent = _tracker.GetLastEvent(FlightEventType.Landed);
            if (engineShutdownEvent == null)
            {
                ac = e;
            }
            else
            {
                ac = engineShutdownEvent.Aircraft;
            }

            FlightRating landingRating = FlightRatingBusiness.ComputeLandingResult(_flight, ac);
            // The message reads "<rating text> Landing (" followed by vertical speed with two
            // decimals, G force with one decimal and total velocity rounded to whole kts.
            var comment = $"{landingRating.Text} Landing ({SharedFormulae.MpSToFpM(ac.VerticalSpeedAtTouchdown):N2} ft/m, {ac.GForce:N1} G, {ac.TotalVelocity:N0} kts)";
            // D or E records HardLanding unless the current addon disables hard landing. A or B
            // records SoftLanding. Any other rating records no event.
            if (landingRating.Rating == FlightRatingEnum.D || landingRating.Rating == FlightRatingEnum.E)
            {
                AircraftAddon addon = _tracker.TrackConditionModel.CurrentAddon;
                if (addon != null && addon.DisableHardLanding)
                {
                    // Do not send the event
                }
                else
                {
                    _tracker.AddFlightEvent(FlightEventType.HardLanding, 0, 0, message: comment);
                }
            }
            else if (landingRating.Rating == FlightRatingEnum.A || landingRating.Rating == FlightRatingEnum.B)
            {
                _tracker.AddFlightEvent(FlightEventType.SoftLanding, 0, 0, message: comment);
            }
        }
    }
}
