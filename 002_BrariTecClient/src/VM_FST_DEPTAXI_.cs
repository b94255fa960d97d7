/*
 * Defines the departure-taxi trackers, each worth 1 point. The landing, nav and taxi light
 * trackers call the warning helper while their light is in the wrong state and ResetWarning
 * otherwise; they differ only in which delay they set. The speed tracker never compares speed. It
 * only displays ground speed and scores through OnPhaseActivated instead.
 */
using System;
using BrariTec.SharedBusiness;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VM_FST_DEPTAXI_LandingLightsOff : VMFlightScoreTracker
    {
        public VM_FST_DEPTAXI_LandingLightsOff(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_DEPTAXI_LandingLightsOff";

        public override void InitIntern()
        {
            Name = "Landing lights off";
            Score = 1;
            MaxScore = 1;

            // A 180 second WarningDelay is handed to the base class.
            WarningDelay = TimeSpan.FromSeconds(180);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // This tracker is named for lights off, so it penalises the landing lights being on.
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
    public class VM_FST_DEPTAXI_NavLightsOn : VMFlightScoreTracker
    {
        public VM_FST_DEPTAXI_NavLightsOn(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_DEPTAXI_NavLightsOn";

        public override void InitIntern()
        {
            Name = "Nav lights on";
            Score = 1;
            MaxScore = 1;
            // This tracker sets a MinDecreaseDelay rather than a WarningDelay, even though its
            // check still uses the warning helpers.
            MinDecreaseDelay = TimeSpan.FromSeconds(20);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            if (!e.LightNavOn)
            {
                DecreaseScoreWithWarning(e, "Nav lights off");
            }
            else
            {
                ResetWarning(e);
            }
        }
    }
    public class VM_FST_DEPTAXI_SpeedLimit : VMFlightScoreTracker
    {
        public VM_FST_DEPTAXI_SpeedLimit(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_DEPTAXI_SpeedLimit";

        public override void InitIntern()
        {
            Name = "Ground speed < 40 kts";
            Score = 1;
            MaxScore = 1;

            WarningDelay = TimeSpan.FromSeconds(20);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            // Only the display is updated here. Ground speed is never compared with the 40 kts in
            // Name anywhere in this class.
            CurrentValueDisplay = $"{e.GroundSpeed:N0} kts";
        }

        /// <summary>
        /// The base logic runs first. The point is then lost only when isReactivated is true, so
        /// re-entering the taxi phase, not any speed reading, is what costs the point.
        /// </summary>
        public override void OnPhaseActivated(SimAircraftStatus e, bool isReactivated)
        {
            base.OnPhaseActivated(e, isReactivated);
            if (isReactivated)
            {
                DecreaseScoreWithEvent(e, FlightEventType.TaxiSpeedLimitationExceeded);
            }
        }
    }
    public class VM_FST_DEPTAXI_TaxiLightOn : VMFlightScoreTracker
    {
        public VM_FST_DEPTAXI_TaxiLightOn(VMFlightScorePhase parent) : base(parent)
        {
        }

        public override string TrackerId => "VM_FST_DEPTAXI_TaxiLightOn";

        public override void InitIntern()
        {
            Name = "Taxi lights on";
            Score = 1;
            MaxScore = 1;
            // A 180 second MinDecreaseDelay is set, and no WarningDelay, for the taxi light check.
            MinDecreaseDelay = TimeSpan.FromSeconds(180);
        }

        public override void ComputeIntern(SimAircraftStatus e)
        {
            if (!e.LightTaxiOn)
            {
                DecreaseScoreWithWarning(e, "Taxi lights off");
            }
            else
            {
                ResetWarning(e);
            }
        }
    }


}
