using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.SharedBusiness
{
    public static class SharedFlightBusiness
    {
        /// <summary>Token of AllowedAircraft that admits fighters only.</summary>
        public const string ALLOWED_AIRCRAFT_FIGHTER = "FIGHTER";

        /// <summary>XP bonus per equipment level (0: GPS and 3-axis autopilot, 3: no autopilot).</summary>
        public const double EQUIPMENT_LEVEL_XP_BONUS = 0.1;

        /// <summary>
        /// Cabin crew needed for a passenger count: none up to 19, then one per started 50
        /// passengers (20 to 50: 1, 51 to 100: 2, ...).
        /// </summary>
        public static int GetNeededCrew(int paxCount)
        {
            if (paxCount < 20)
            {
                return 0;
            }
            return (paxCount + 49) / 50;
        }

        public static double GetEquipmentLevelXPBonus(int equipmentLevel)
        {
            return equipmentLevel * EQUIPMENT_LEVEL_XP_BONUS;
        }

        /// <summary>
        /// The aircraft classes of an AllowedAircraft list: the tokens separated by commas,
        /// semicolons or spaces, without the fighter token and the maximum empty weight (a number).
        /// Null when the list is empty, meaning every class.
        /// </summary>
        public static string[] GetAllowedAircraftClasses(string allowedAircraft)
        {
            string[] classes = GetTokens(allowedAircraft)
                .Where(t => t != ALLOWED_AIRCRAFT_FIGHTER && !int.TryParse(t, out _))
                .ToArray();
            return classes.Length == 0 ? null : classes;
        }

        /// <summary>
        /// An empty AllowedAircraft admits every aircraft. Otherwise the class must begin with one
        /// of the listed classes, the aircraft must be a fighter if FIGHTER is listed, and its
        /// empty weight must not exceed a listed number of lbs.
        /// </summary>
        public static bool CheckAllowedAircraft(string allowedAircraft, string aircraftClassShortName, bool isFighter, int emptyWeight)
        {
            return ComputeDisallowedString(allowedAircraft, aircraftClassShortName, isFighter, emptyWeight) == null;
        }

        /// <summary>
        /// Why the aircraft may not load the payload, or null when it may.
        /// </summary>
        public static string ComputeDisallowedString(string allowedAircraft, string aircraftClassShortName, bool isFighter, int emptyWeight)
        {
            List<string> tokens = GetTokens(allowedAircraft);
            string[] classes = GetAllowedAircraftClasses(allowedAircraft);

            if (classes != null && (aircraftClassShortName == null || !classes.Any(c => aircraftClassShortName.StartsWith(c))))
            {
                return "This payload can only be loaded into these aircraft classes: " + string.Join(", ", classes);
            }
            if (tokens.Contains(ALLOWED_AIRCRAFT_FIGHTER) && !isFighter)
            {
                return "This payload can only be loaded into a fighter.";
            }
            foreach (string token in tokens)
            {
                if (int.TryParse(token, out int maxEmptyWeight) && emptyWeight > maxEmptyWeight)
                {
                    return $"This payload can only be loaded into an aircraft of {maxEmptyWeight:N0} lbs empty weight or less.";
                }
            }
            return null;
        }

        /// <summary>
        /// Sim time flown from start to end, summed between consecutive events, so the time the
        /// tracking was paused or interrupted (the gap before a resume) and sim date jumps
        /// (the gap before a date reset, or a date going back) are not counted.
        /// </summary>
        public static TimeSpan GetSimElapsedTime(IList<FlightEventPoint> events, DateTime start, DateTime end)
        {
            TimeSpan total = TimeSpan.Zero;
            DateTime previous = start;
            foreach (FlightEventPoint ev in events.ToList())
            {
                if (ev.SimDate <= start || ev.SimDate > end)
                {
                    continue;
                }
                bool gap = ev.Event == FlightEventType.Resume || ev.Event == FlightEventType.SimResumed || ev.Event == FlightEventType.DateReset;
                if (!gap && ev.SimDate > previous)
                {
                    total += ev.SimDate - previous;
                }
                previous = ev.SimDate;
            }
            if (end > previous)
            {
                total += end - previous;
            }
            return total;
        }

        private static List<string> GetTokens(string allowedAircraft)
        {
            if (string.IsNullOrWhiteSpace(allowedAircraft))
            {
                return new List<string>();
            }
            return allowedAircraft.Split(new[] { ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(t => t.Trim().ToUpperInvariant())
                .ToList();
        }
    }
}
