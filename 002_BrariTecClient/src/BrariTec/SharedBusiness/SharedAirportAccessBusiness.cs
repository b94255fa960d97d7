using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// Which airports an aircraft may use, by its class and runway needs.
    /// </summary>
    public static class SharedAirportAccessBusiness
    {
        private static readonly HashSet<string> SeaClasses = new HashSet<string> { "SEPS", "MEPS", "SETS", "METS" };

        public static bool IsHelicopterClass(string aircraftClassShortName)
        {
            return aircraftClassShortName == "HELO";
        }

        public static bool IsSeaplaneClass(string aircraftClassShortName)
        {
            return aircraftClassShortName != null && SeaClasses.Contains(aircraftClassShortName);
        }

        /// <summary>
        /// Helicopters use any airport, seaplanes any airport with water; other aircraft need a
        /// runway of at least their minimum length, a hard one unless they accept unpaved runways.
        /// </summary>
        public static bool CanUseAirport(int minRunwayLength, bool acceptsUnpavedRunways, bool isHelicopter, bool isSeaplane, int longestRunwayLength, int longestHardRunwayLength, bool hasWaterRunway)
        {
            if (isHelicopter)
            {
                return true;
            }
            if (isSeaplane && hasWaterRunway)
            {
                return true;
            }
            int runwayLength = acceptsUnpavedRunways ? longestRunwayLength : longestHardRunwayLength;
            return runwayLength >= minRunwayLength;
        }
    }
}
