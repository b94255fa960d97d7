/*
 * Requires slew mode and unlimited fuel to be off in the simulator and, unless a waiver applies,
 * crash detection to be on. CheckStartFlight sets IsValid and a message that lists what passes or
 * fails. EnsureStartFlight throws with the failed items joined by commas, and EnsureDuringFlight
 * repeats that throw on each call. The three methods each compute the same three flags separately,
 * so a rule change has to be made in all three.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class TrackConditionSimSettings : TrackConditionBase
    {
        public TrackConditionSimSettings()
        {
            CanAutoSet = false;
            Name = "Sim Settings";
        }

        public override void CheckStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            bool ignoreCrashDetection = ShouldIgnoreCrashDetection();
            bool isSlewValid = !simAircraft.Slew;
            bool isUnlimitedFuelValid = !simAircraft.UnlimitedFuel;
            // With the waiver, crash detection being off still counts as valid.
            bool crashDetectionValid = ignoreCrashDetection || simAircraft.RealismCrashDetection;

            if (isSlewValid && isUnlimitedFuelValid && crashDetectionValid)
            {
                IsValid = true;
                Message = "No Slew, No Unlimited Fuel";
                // The crash detection part of the message appears only when crash detection was
                // actually required.
                if (!ignoreCrashDetection)
                {
                    Message += ", Crash Detection active";
                }
            }
            else
            {
                IsValid = false;
                List<string> errors = new List<string>();
                if (!isSlewValid)
                {
                    errors.Add("In Slew Mode");
                }
                if (!isUnlimitedFuelValid)
                {
                    errors.Add("Unlimited Fuel active");
                }
                if (!crashDetectionValid)
                {
                    errors.Add("Crash Detection not active");
                }
                // E.g. slew on and unlimited fuel on gives "Wrong option in your sim: In Slew
                // Mode,Unlimited Fuel active".
                Message = "Wrong option in your sim: " + string.Join(",", errors);
            }
        }

        public override void EnsureStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            bool ignoreCrashDetection = ShouldIgnoreCrashDetection();
            bool isSlewValid = !simAircraft.Slew;
            bool isUnlimitedFuelValid = !simAircraft.UnlimitedFuel;
            bool crashDetectionValid = ignoreCrashDetection || simAircraft.RealismCrashDetection;

            if (!(isSlewValid && isUnlimitedFuelValid && crashDetectionValid))
            {
                // IsValid is cleared before the throw; on success this method leaves IsValid as it
                // was last set.
                IsValid = false;
                List<string> errors = new List<string>();
                if (!isSlewValid)
                {
                    errors.Add("In Slew Mode");
                }
                if (!isUnlimitedFuelValid)
                {
                    errors.Add("Unlimited Fuel active");
                }
                if (!crashDetectionValid)
                {
                    errors.Add("Crash Detection not active");
                }
                
                throw new Exception(string.Join(",", errors));
            }
        }

        public override void EnsureDuringFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            bool ignoreCrashDetection = ShouldIgnoreCrashDetection();
            bool isSlewValid = !simAircraft.Slew;
            bool isUnlimitedFuelValid = !simAircraft.UnlimitedFuel;
            bool crashDetectionValid = ignoreCrashDetection || simAircraft.RealismCrashDetection;

            // Unlike EnsureStartFlight, this method does not touch IsValid; it only throws.
            if (!isSlewValid || !isUnlimitedFuelValid || !crashDetectionValid)
            {
                List<string> errors = new List<string>();
                if (!isSlewValid)
                {
                    errors.Add("In Slew Mode");
                }
                if (!isUnlimitedFuelValid)
                {
                    errors.Add("Unlimited Fuel active");
                }
                if (!crashDetectionValid)
                {
                    errors.Add("Crash Detection not active");
                }
                throw new Exception(string.Join(",", errors));
            }
        }

        /// <summary>
        /// Crash detection is waived if the company does not use realistic procedures, the current
        /// world is not survival, or the connector is a P3DConnector; any one of these is enough.
        /// </summary>
        private bool ShouldIgnoreCrashDetection()
        {
            return !GlobalData.Instance.CurrentCompany.RealisticSimProcedures ||
                !GlobalData.Instance.CurrentWorld.IsSurvival ||
                GlobalData.Instance.SimLinkManager.SimConnector is P3DConnector;
        }
    }
}
