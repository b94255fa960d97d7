/*
 * Defines the takeoff trackers, which come in two kinds. The three data trackers score nothing
 * (Score and MaxScore 0) and do nothing per sample. When the phase completes, each replaces its
 * Name with readings from the status passed to OnPhaseCompleted, so Name holds labels until then
 * and values afterwards. The light and flaps trackers are worth 1 point each. The landing and taxi
 * light trackers use the warning helper with ResetWarning. The nav light and flaps trackers call a
 * decrease helper on every failing sample.
 */
using System;
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FST_TAKEOFF_DataAircraft : VMFlightScoreTracker
    {
        public override string TrackerId => "VM_FST_TAKEOFF_DataAircraft";

        public VM_FST_TAKEOFF_DataAircraft(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override void InitIntern()
        {
            // These are labels only. OnPhaseCompleted overwrites this text with values, so any
            // change to the label wording must be made in both places.
            Name = "Bank:\r\nPitch:\r\nHeading:";
            Score = 0;
            MaxScore = 0;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
        }

        public override void OnPhaseCompleted(SimAircraftStatus e)
        {
            base.OnPhaseCompleted(e);
            // Bank is shown as an absolute value while pitch keeps its sign. N0 rounds, so a
            // heading of 359.6 shows as "360°".
            Name = $"Bank: {Math.Abs(e.Bank):N0}°\r\nPitch: {e.Pitch:N0}°\r\nHeading: {e.HeadingMagnetic:N0}°";
        }
    }

    public class VM_FST_TAKEOFF_DataWindTemp : VMFlightScoreTracker
    {
        public override string TrackerId => "VM_FST_TAKEOFF_DataWindTemp";

        public VM_FST_TAKEOFF_DataWindTemp(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override void InitIntern()
        {
            Name = $"Wind speed:\r\nWind direction:";
            Score = 0;
            MaxScore = 0;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
        }

        public override void OnPhaseCompleted(SimAircraftStatus e)
        {
            base.OnPhaseCompleted(e);
            // Wind speed is rounded with N0. Wind direction has no format string, so it shows the
            // value's default formatting.
            Name = $"Wind speed: {e.WindSpeedKT:N0} kts\r\nWind direction: {e.WindDirection}°";
        }
    }
    public class VM_FST_TAKEOFF_DataSpeed : VMFlightScoreTracker
    {
        public override string TrackerId => "VM_FST_TAKEOFF_DataSpeed";

        public VM_FST_TAKEOFF_DataSpeed(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override void InitIntern()
        {
            Name = $"IAS:\r\nTAS:";
            Score = 0;
            MaxScore = 0;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
        }

        public override void OnPhaseCompleted(SimAircraftStatus e)
        {
            base.OnPhaseCompleted(e);
            // The completed text has three lines, IAS, TAS and ground speed, each rounded to whole
            // knots.
            Name = $"IAS: {e.AirpeedKnots:N0} kts\r\nTAS: {e.TrueAirspeed:N0} kts\r\nGround Speed: {e.GroundSpeed:N0} kts";
        }
    }
    public class VM_FST_TAKEOFF_LandingLightsOn : VMFlightScoreTracker
    {
        public VM_FST_TAKEOFF_LandingLightsOn(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_TAKEOFF_LandingLightsOn";

        public override void InitIntern()
        {
            Name = "Landing lights off";
            Score = 1;
            MaxScore = 1;

            // A 20 second WarningDelay is handed to the base class.
            WarningDelay = TimeSpan.FromSeconds(20);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // This tracker penalises landing lights being on, which matches its Name rather than
            // its type name.
            if (e.LightLandingOn)
            {
                DecreaseScoreWithWarning(e, "Landing lights on");    
            }
            else
            {
                ResetWarning(e);
            }
        }
    }
    public class VM_FST_TAKEOFF_NavLightsOn : VMFlightScoreTracker
    {
        public VM_FST_TAKEOFF_NavLightsOn(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_TAKEOFF_NavLightsOn";

        public override void InitIntern()
        {
            Name = "Nav lights on";
            Score = 1;
            MaxScore = 1;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // No delay is set, so the decrease helper is called on every sample with nav lights
            // off.
            if (!e.LightNavOn)
            {
                DecreaseScoreWithMessage(e, "Nav lights off");
            }
        }
    }
    public class VM_FST_TAKEOFF_TaxiLightOff : VMFlightScoreTracker
    {
        public VM_FST_TAKEOFF_TaxiLightOff(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_TAKEOFF_TaxiLightOff";

        public override void InitIntern()
        {
            Name = "Taxi lights off";
            Score = 1;
            MaxScore = 1;
            // Unlike the other takeoff light trackers, this one sets both a 20 second
            // MinDecreaseDelay and a 120 second WarningDelay.
            MinDecreaseDelay = TimeSpan.FromSeconds(20);
            WarningDelay = TimeSpan.FromSeconds(120);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            if (e.LightTaxiOn)
            {
                DecreaseScoreWithWarning(e, "Taxi lights on");
            }
            else
            {
                ResetWarning(e);
            }
        }
    }
    public class VM_FST_TAKEOFF_FlapsDeployed : VMFlightScoreTracker
    {
        public VM_FST_TAKEOFF_FlapsDeployed(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_TAKEOFF_FlapsDeployed";

        public override void InitIntern()
        {
            Name = "Flaps deployed";
            Score = 1;
            MaxScore = 1;
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            /* decrease if flaps at 0%
             */
            if (e.FlapsLevel == 0)
            {
                // Only a flaps level of exactly 0 fails; any deployment above 0, however small,
                // passes. The logged event therefore always carries the value 0.
                DecreaseScoreWithEvent(e, FlightEventType.AirborneWithoutFlaps, e.FlapsLevel);
            }
        }
    }
}
