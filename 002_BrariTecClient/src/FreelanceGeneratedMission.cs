/*
 * Pairs a generated Mission with a category string; the constants list the category values, though
 * Category is a plain settable string checked against none of them.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class FreelanceGeneratedMission
    {
        public const string CATEGORY_CARGO_PAX = "cargo-pax";

        public const string CATEGORY_RESCUE = "rescue";

        public const string CATEGORY_SIGHTSEEING = "sightseeing";

        public const string CATEGORY_MEDICAL = "medical";

        public const string CATEGORY_RETURN_TO_BASE = "return-to-base";

        public const string CATEGORY_FREE_FLIGHT = "free-flight";

        public string Category { get; set; }
        public Mission Mission { get; set; }
    }
}
