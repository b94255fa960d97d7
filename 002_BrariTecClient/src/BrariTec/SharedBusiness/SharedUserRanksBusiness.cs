/*
 * Maps a shortname to ascending flight-hour thresholds that always start at 0. A new array is
 * built on each call, so callers may modify it. Matching is exact and case-sensitive, and any
 * unlisted shortname yields null.
 */
namespace BrariTec.SharedBusiness
{
    public static class SharedUserRanksBusiness
    {
        public static int[] GetFlightHoursArray(string shortname)
        {
            int[] ranksHours = null;
            switch (shortname)
            {
                case "SEPS":
                case "SEPL":
                case "MEPL":
                case "MEPS":
                case "HELO":
                case "ULM":
                case "GLD":
                    ranksHours = new int[] { 0, 20, 50, 100, 300 };
                    break;
                case "SETS":
                case "SETL":
                case "METS":
                case "METL":
                    ranksHours = new int[] { 0, 50, 100, 200, 500 };
                    break;
                case "JET":
                case "HEAVYJET":
                    // For example, "JET" returns {0, 50, 100, 500, 1000}, five thresholds like
                    // every other group.
                    ranksHours = new int[] { 0, 50, 100, 500, 1000 };
                    break;

                default:
                    break;
            }
            return ranksHours;
        }
    }
}
