/*
 * Decides whether an airport's runways exclude an aircraft type, using its upper-cased class short
 * name and the airport's recorded runway lengths.
 */
using System;
using System.Collections.Generic;

using BrariTec.Api;

namespace BrariTec.Client
{
    public static class FreelanceRunwayRule
    {
        private static readonly HashSet<string> SeaClasses = new HashSet<string> { "SEPS", "MEPS", "SETS", "METS" };

        /// <summary>
        /// HELO, and the four sea classes at airports with the water-runway flag, are never
        /// rejected. Otherwise the runway length checked must reach MinRunwayLength: the longest
        /// runway, or the longest hard runway when the type does not accept unpaved ones. For
        /// example, 1200 against 1500 rejects, while an unknown length never does.
        /// </summary>
        public static bool Rejects(AircraftType aircraftType, FreelanceAirport airport, FreelanceAircraftClasses classes)
        {
            string className = classes.ShortName(aircraftType);
            if (className == "HELO")
                return false;
            if (className != null && SeaClasses.Contains(className) && airport.HasWaterRunwayFlag)
                return false;

            int? requiredRunwayLength = aircraftType.AcceptsUnpavedRunways ? airport.LongestRunwayLength : airport.LongestHardRunwayLength;
            if (!requiredRunwayLength.HasValue)
                return false;
            return requiredRunwayLength.Value < aircraftType.MinRunwayLength;
        }
    }
}
