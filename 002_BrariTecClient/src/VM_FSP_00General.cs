/*
 * Scores the whole flight. Its status lists are null, so no InFlightStatus ties it to a stage.
 * InitIntern picks trackers by aircraft kind. Gliders and fighters skip the G, pitch, bank and
 * beacon/strobe checks. Fighters also skip the under-10,000 ft speed check. Every aircraft gets
 * the overspeed, stall, flaps and gear checks. ComputeIntern adds nothing here, so all scoring
 * comes from the trackers.
 */
using System.Collections.Generic;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FSP_00General : VMFlightScorePhase
    {
        public override string PhaseId => "VM_FSP_General";
        public override List<Api.InFlightStatus> ActiveStatuses => null;
        public override List<Api.InFlightStatus> UncompleteStatuses => null;

        public VM_FSP_00General(VMFlightScore parent) : base(parent)
        {
        }

        public override void InitIntern(Flight flight, Aircraft aircraft, SharedBusiness.FlightScorePhase phase)
        {
            Name = "Entire Flight";

            PhaseColor = "White";

            AircraftType type = aircraft.AircraftType;
            // A glider is recognised only by a class short name of exactly "GLD". Any other value,
            // including one with different casing, counts as a powered aircraft.
            bool isGlider = type.AircraftClass.ShortName == "GLD";
            bool isFighter = type.IsFighter;

            if (!isGlider && !isFighter)
            {
                Trackers.Add(new VM_FST_GENERAL_MaxG(this));
                Trackers.Add(new VM_FST_GENERAL_MaxPitch(this));
                Trackers.Add(new VM_FST_GENERAL_MaxBank(this));

                // Beacon/strobe scoring depends on the company lights setting and also on the
                // aircraft being neither a glider nor a fighter.
                if (CurrentCompany.EnableFlightScoringLights){ Trackers.Add(new VM_FST_GENERAL_BeaconStrobe(this)); }
            }

            if (!isFighter)
            {
                Trackers.Add(new VM_FST_GENERAL_SpeedUnder10000ft(this));
            }

            Trackers.Add(new VM_FST_GENERAL_NoOverspeed(this));
            Trackers.Add(new VM_FST_GENERAL_NoStall(this));
            Trackers.Add(new VM_FST_GENERAL_NoFlapsOverspeed(this));
            Trackers.Add(new VM_FST_GENERAL_NoGearOverspeed(this));

            // The taxi-light tracker depends only on the company setting, so gliders and fighters
            // get it too.
            if (CurrentCompany.EnableFlightScoringLights) { Trackers.Add(new VM_FST_GENERAL_TaxiLights(this)); }
        }

        public override void ComputeIntern(Api.SimAircraftStatus e)
        {
        }
    }
}
