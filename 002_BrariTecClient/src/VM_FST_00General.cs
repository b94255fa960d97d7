/*
 * Defines the whole-flight trackers that VM_FSP_00General chooses from. Each tracker sets its
 * name, its starting and maximum score, and any step or delay in InitIntern. ComputeIntern then
 * checks a single status sample per call and calls a base-class decrease helper when a limit is
 * crossed. Light and speed checks use the warning helper, paired with ResetWarning once the
 * condition clears. Overspeed, stall, flaps and gear checks use the message helper. The G, pitch
 * and bank checks log a flight event carrying the offending value.
 */
using System;
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FST_GENERAL_TaxiLights : VMFlightScoreTracker
    {
        public VM_FST_GENERAL_TaxiLights(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_GENERAL_TaxiLights";

        public override void InitIntern()
        {
            Name = "Taxi lights on while on ground";
            Score = 3;
            MaxScore = 3;

            // A 60 second WarningDelay is handed to the base class. This tracker sets no
            // MinDecreaseDelay.
            WarningDelay = TimeSpan.FromSeconds(60);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // This test runs first: engines off or ground speed below 7 kts clears any warning
            // before the light checks. For example, taxiing at 5 kts with taxi lights off on the
            // ground resets the warning rather than penalising.
            if (e.EnginesAreOff || e.GroundSpeed < 7)
            {
                ResetWarning(e);
            }
            else if (e.PlaneOnGround && !e.LightTaxiOn)
            {
                DecreaseScoreWithWarning(e, "Taxi lights off on ground");
            }
            else if (!e.PlaneOnGround && e.LightTaxiOn)
            {
                DecreaseScoreWithWarning(e, "Taxi lights on in flight");
            }
            else
            {
                // Reached when the taxi light matches the ground state, meaning on while on the
                // ground or off in flight.
                ResetWarning(e);
            }
        }
    }
    public class VM_FST_GENERAL_NoFlapsOverspeed : VMFlightScoreTracker
    {
        public VM_FST_GENERAL_NoFlapsOverspeed(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_GENERAL_NoFlapsOverspeed";

        public override void InitIntern()
        {
            Name = "Flaps overspeed";
            Score = 6;
            MaxScore = 6;
            // A step of 2 against a maximum of 6 is handed to the base class for each decrease.
            ScoreUpdateStep = 2;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // This reads the last recorded value of OverspeedFlapsSet. Only exactly 1 triggers a
            // decrease; any other value leaves the score alone.
            if (_tracker.GetLastEventValue(FlightEventType.OverspeedFlapsSet) == 1)
            {
                DecreaseScoreWithMessage(e, "Flaps overspeed indicated");
            }
        }
    }
    public class VM_FST_GENERAL_NoGearOverspeed : VMFlightScoreTracker
    {
        public VM_FST_GENERAL_NoGearOverspeed(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_GENERAL_VM_FST_GENERAL_NoGearOverspeedNoFlapsOverspeed";

        public override void InitIntern()
        {
            Name = "Gear overspeed";
            Score = 6;
            MaxScore = 6;
            ScoreUpdateStep = 2;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // Same rule as the flaps check, applied to the OverspeedGearSet event. Only a last
            // value of exactly 1 triggers a decrease.
            if (_tracker.GetLastEventValue(FlightEventType.OverspeedGearSet) == 1)
            {
                DecreaseScoreWithMessage(e, "Gear overspeed indicated");
            }
        }
    }
    public class VM_FST_GENERAL_SpeedUnder10000ft : VMFlightScoreTracker
    {
        public VM_FST_GENERAL_SpeedUnder10000ft(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_GENERAL_SpeedUnder10000ft";

        public override void InitIntern()
        {
            Name = "IAS under 10 000 ft < 250kts";
            Score = 3;
            MaxScore = 3;

            WarningDelay = TimeSpan.FromSeconds(20);
            MinDecreaseDelay = TimeSpan.FromSeconds(20);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // The display refreshes on every call, before the limit test. N0 rounds to whole
            // knots, so 247.6 shows as "248 kts".
            CurrentValueDisplay = string.Format("{0:N0} kts", e.AirpeedKnots);

            // Both conditions are needed: pressure altitude below 10000 and IAS above 265. For
            // example, 260 kts at 8000 ft resets the warning, and so does 270 kts at 12000 ft.
            if (e.PressureAltitude < 10000 && e.AirpeedKnots > 265)
            {
                // The message is null here. Instead, both the excess and warning event types are
                // passed, each carrying the current airspeed as its value.
                DecreaseScoreWithWarning(e, null, FlightEventType.Speed250LimitExcess, e.AirpeedKnots, FlightEventType.Speed250LimitExcessWarning, e.AirpeedKnots); 
            }
            else
            {
                ResetWarning(e);
            }
        }
    }
    public class VM_FST_GENERAL_MaxBank : VMFlightScoreTracker
    {
        /// <summary>
        /// Bank limit in degrees, fixed once in InitIntern: 35 for a jet or heavy jet, 45
        /// otherwise.
        /// </summary>
        int _maxBank;

        public override string TrackerId => "VM_FST_GENERAL_MaxBank";

        public VM_FST_GENERAL_MaxBank(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override void InitIntern()
        {
            Score = 3;
            MaxScore = 3;
            MinDecreaseDelay = TimeSpan.FromSeconds(10);

            // _aircraft must already be available when InitIntern runs, since it decides the
            // limit.
            if (FlightScoreBusiness.IsJetOrHeavyJet(_aircraft))
            {
                _maxBank = 35;
            }
            else
            {
                _maxBank = 45;
            }

            // The name is built after the limit is chosen so that it shows that limit. For a jet
            // it reads "Max bank +-35°".
            Name = $"Max bank +-{_maxBank}°";
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // The display shows the absolute bank, so -40 and 40 both read "40°". The logged event
            // still carries the signed value.
            CurrentValueDisplay = string.Format("{0:N0}°", Math.Abs(e.Bank));

            // The bounds are exclusive. With a 45 limit, 45 and -45 pass, while 46 or -46
            // decreases the score and logs BankExcess with the signed bank.
            if (e.Bank < -_maxBank ||
                e.Bank > _maxBank)
            {
                DecreaseScoreWithEvent(e, FlightEventType.BankExcess, e.Bank);
            }
        }
    }
    public class VM_FST_GENERAL_MaxG : VMFlightScoreTracker
    {
        public VM_FST_GENERAL_MaxG(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_GENERAL_MaxG";

        public override void InitIntern()
        {
            Name = "Max GForce -1 < g < 2.5";
            Score = 3;
            MaxScore = 3;
            MinDecreaseDelay = TimeSpan.FromSeconds(10);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // N0 rounds to whole G, so 2.6 G displays as "3 G" even though it breaches the 2.5
            // limit.
            CurrentValueDisplay = string.Format("{0:N0} G", e.GForce);

            // The display is updated before this early return. Readings taken on the ground below
            // 10 kts ground speed are therefore shown but never scored.
            if (e.PlaneOnGround && e.GroundSpeed < 10)
            {
                return;
            }

            // The bounds are exclusive: exactly -1 or 2.5 passes, while 2.51 or -1.01 decreases
            // the score.
            if (e.GForce < -1 ||
                e.GForce > 2.5)
            {
                DecreaseScoreWithEvent(e, FlightEventType.GForceExcess, e.GForce);
            }
        }
    }
    public class VM_FST_GENERAL_BeaconStrobe : VMFlightScoreTracker
    {

        public override string TrackerId => "VM_FST_GENERAL_BeaconStrobe";

        public VM_FST_GENERAL_BeaconStrobe(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override void InitIntern()
        {
            Name = "Beacon/strobe on while engines on";
            Score = 3;
            MaxScore = 3;

            // A 5 second WarningDelay is handed to the base class, the shortest delay among these
            // trackers.
            WarningDelay = TimeSpan.FromSeconds(5);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // Fails only while engines run with both the beacon and the strobe off. Either light
            // on is enough to pass, and with engines off the warning is always reset.
            if (!e.EnginesAreOff && e.LightBeaconOn == false && e.LightStrobeOn == false)
            {
                DecreaseScoreWithWarning(e, null, FlightEventType.NoBeaconNoStrobeAtEngineOn);
            }

            else
            {
                ResetWarning(e);
            }
        }
    }
    public class VM_FST_GENERAL_NoStall : VMFlightScoreTracker
    {
        public VM_FST_GENERAL_NoStall(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_GENERAL_NoStall";

        public override void InitIntern()
        {
            Name = "Stall";
            Score = 6;
            MaxScore = 6;
            ScoreUpdateStep = 2;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            /* stall indicated by simconnect is a bit loose (alarms can start at 18' AGL)
             * we do not want false positive
             */
            if (e.StallWarning && e.RadioAltitude>150)
            {
                // Radio altitude must be strictly above 150. A stall warning at 150 or lower is
                // ignored.
                DecreaseScoreWithMessage(e, "Stall");
            }
        }
    }
    public class VM_FST_GENERAL_NoOverspeed : VMFlightScoreTracker
    {
        public VM_FST_GENERAL_NoOverspeed(VMFlightScorePhase parent) : base(parent)
        {
        }


        public override string TrackerId => "VM_FST_GENERAL_NoOverspeed";

        public override void InitIntern()
        {
            Name = "Overspeed";
            Score = 6;
            MaxScore = 6;
            ScoreUpdateStep = 2;
        }


        public override void ComputeIntern(SimAircraftStatus e)
        {
            // No delay is configured, so the decrease helper is called on every sample that has
            // the overspeed warning set.
            if (e.OverspeedWarning) 
            {
                DecreaseScoreWithMessage(e, "Overspeed warning indicated");
            }
        }
    }
    public class VM_FST_GENERAL_MaxPitch : VMFlightScoreTracker
    {
        public VM_FST_GENERAL_MaxPitch(VMFlightScorePhase parent) : base(parent)
        {
        }


        public override string TrackerId => "VM_FST_GENERAL_MaxPitch";

        public override void InitIntern()
        {

            Name = "Max pitch +-25°";
            Score = 3;
            MaxScore = 3;
            MinDecreaseDelay = TimeSpan.FromSeconds(10);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // Unlike bank, pitch is displayed with its sign, so -12 shows as "-12°".
            CurrentValueDisplay = string.Format("{0:N0}°", e.Pitch);

            // The bounds are exclusive: 25 passes, while 26 or -26 decreases the score and logs
            // PitchExcess with the signed pitch.
            if (e.Pitch < -25 ||
                e.Pitch > 25)
            {
                DecreaseScoreWithEvent(e, FlightEventType.PitchExcess, e.Pitch);
            }
        }
    }

}
