/*
 * Flattens one airport record into plain properties and derives flags from them: three bit tests
 * on Flags and string tests on Type. TypeSize maps the "heli" and "sea" types to 0, an "s"
 * followed by one digit to that digit, and anything else, including null, to null.
 */
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
    public class FreelanceAirport
    {
        public Api.Airport Source { get; set; }
        public Guid Id { get; set; }
        public string ICAO { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string Type { get; set; }
        public int Flags { get; set; }
        public bool IsInSimbrief { get; set; }
        public int? LongestRunwayLength { get; set; }
        public int? LongestHardRunwayLength { get; set; }

        // Flags
        public bool HasLights => (Flags & 1) != 0;
        public bool IsMilitary => (Flags & 2) != 0;
        public bool HasWaterRunwayFlag => (Flags & 16) != 0;

        // Type
        public bool IsHeliport => Type == "heli";
        public bool IsSeaplaneBase => Type == "sea";

        public int? TypeSize
        {
            get
            {
                if (Type == "heli" || Type == "sea")
                    return 0;

                // For example "s4" gives '4' - '0' = 4, while "s" or "s10" fail the length test
                // and fall through to null.
                if (Type != null && Type.Length == 2 && Type[0] == 's' && char.IsDigit(Type[1]))
                    return Type[1] - '0';

                return null;
            }
        }
    }
}
