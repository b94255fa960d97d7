/*
 * Turns boost levels into bonus fractions. Each getter multiplies the level by its per-level
 * constant; the FBO credits and logistic center getters then multiply by SizeFactor. Levels are
 * not clamped, so level 0 gives 0 and a negative level gives a negative bonus. For example, XP
 * level 3 gives 3 × 0.05 = 0.15.
 */
namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// Airport boost bonuses, as fractions (0.15 is +15 %), growing linearly with the boost
    /// level; the FBO credits and logistic center bonuses also grow with the airport size
    /// (0 to Constants.AIRPORT_OWNERSHIP_MAX_SIZE).
    /// </summary>
    public static class SharedAirportBoostsBusiness
    {
        public const double XP_BOOST_PER_LEVEL = 0.05;
        public const double INDUSTRY_BOOST_PER_LEVEL = 0.05;
        /// <summary>
        /// FBO maintenance, freelance ranks and regular route reliability gain 0.1 per level, twice
        /// the 0.05 of the other boosts.
        /// </summary>
        public const double FBO_MAINTENANCE_BOOST_PER_LEVEL = 0.1;
        public const double FREELANCE_ROUTES_CREDITS_BOOST_PER_LEVEL = 0.05;
        public const double FREELANCE_ROUTES_RANKS_BOOST_PER_LEVEL = 0.1;
        public const double REGULAR_ROUTES_CREDITS_BOOST_PER_LEVEL = 0.05;
        public const double REGULAR_ROUTES_RELIABILITY_BOOST_PER_LEVEL = 0.1;
        public const double FBO_CREDITS_BOOST_PER_LEVEL = 0.05;
        public const double LOGISTIC_CENTER_BOOST_PER_LEVEL = 0.05;

        public static double GetXPBoostValue(int level)
        {
            return level * XP_BOOST_PER_LEVEL;
        }

        public static double GetIndustryBoostValue(int level)
        {
            return level * INDUSTRY_BOOST_PER_LEVEL;
        }

        public static double GetFBOMaintenanceBoostValue(int level)
        {
            return level * FBO_MAINTENANCE_BOOST_PER_LEVEL;
        }

        public static double GetFreelanceRoutesCreditsBoostValue(int level)
        {
            return level * FREELANCE_ROUTES_CREDITS_BOOST_PER_LEVEL;
        }

        public static double GetFreelanceRoutesRanksBoostValue(int level)
        {
            return level * FREELANCE_ROUTES_RANKS_BOOST_PER_LEVEL;
        }

        public static double GetRegularRoutesCreditsBoostValue(int level)
        {
            return level * REGULAR_ROUTES_CREDITS_BOOST_PER_LEVEL;
        }

        public static double GetRegularRoutesReliabilityBoostValue(int level)
        {
            return level * REGULAR_ROUTES_RELIABILITY_BOOST_PER_LEVEL;
        }

        public static double GetFBOCreditsBoostValue(int level, int airportSize)
        {
            // For example, level 2 gives 0.2 at size 0, where SizeFactor is 2. At the maximum
            // size, where the factor is 1, it gives 0.1.
            return level * FBO_CREDITS_BOOST_PER_LEVEL * SizeFactor(airportSize);
        }

        public static double GetLogisticCenterBoostValue(int level, int airportSize)
        {
            return level * LOGISTIC_CENTER_BOOST_PER_LEVEL * SizeFactor(airportSize);
        }

        /// <summary>
        /// 1 at the largest airports, up to 2 at the smallest, which draw less traffic.
        /// </summary>
        private static double SizeFactor(int airportSize)
        {
            // Sizes below 0 count as 0 and sizes above the maximum count as the maximum, which
            // keeps the factor between 1 and 2.
            int size = System.Math.Max(0, System.Math.Min(Constants.AIRPORT_OWNERSHIP_MAX_SIZE, airportSize));
            // The cast to double keeps the division fractional. Integer division would give 1 only
            // at size 0 and 0 for every larger size.
            return 1 + (double)(Constants.AIRPORT_OWNERSHIP_MAX_SIZE - size) / Constants.AIRPORT_OWNERSHIP_MAX_SIZE;
        }
    }
}
