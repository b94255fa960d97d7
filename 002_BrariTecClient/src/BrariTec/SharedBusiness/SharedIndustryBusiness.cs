/*
 * Holds the industry formulas: factory size and tier costs, deconstruction dates, location-based
 * ore deposit values, the production slowdown from low machine efficiency, and truck transport
 * cost, industry points and duration. GetOreDepositValue works through the helpers GetFirstDecimal
 * and IsInCrudeOilRect and the coordinate table at the end. Results depend only on the arguments,
 * except non-fuel cargo cost, which also reads SharedBalanceBusiness.GetWorkloadUnitCost.
 */
using System;
using System.Linq;

namespace BrariTec.SharedBusiness
{
    public static class SharedIndustryBusiness
    {
        public const double MAX_ADDITIONNAL_PRODUCTION_TIME = 2; // 200%

        public const int MAX_FACTORY_TIER = 4;

        public const int INACTIVITY_MONTHS_BEFORE_DELETE = 6;
        public const int EMPTY_FACTORY_INACTIVITY_MONTHS_BEFORE_DELETE = 1;

        public const int FACTORY_MOVE_FIXED_INDUSTRY_POINTS_COST = 100;
        public const double FACTORY_MOVE_BUILT_INDUSTRY_POINTS_RATIO = 0.25;

        /// <summary>
        /// Gives 1 month after the last activity for an empty factory and 6 otherwise; AddMonths
        /// clamps to the end of shorter months, so Jan 31 plus 1 month falls on the last day of
        /// February.
        /// </summary>
        public static DateTime GetDeconstructionDate(DateTime lastActivityDate, bool isEmpty)
        {
            return lastActivityDate.AddMonths(isEmpty
                ? EMPTY_FACTORY_INACTIVITY_MONTHS_BEFORE_DELETE
                : INACTIVITY_MONTHS_BEFORE_DELETE);
        }

        public static int GetFactoryHeightForTier(int tier)
        {
            return 5 + tier;
        }

        public static int GetFactoryWidthForTier(int tier)
        {
            return 11 + tier;
        }

        /// <summary>
        /// Only tiers 2, 3 and 4 have a real price; every other tier, including 1 and anything
        /// above MAX_FACTORY_TIER, returns 999.
        /// </summary>
        public static int GetFactoryUpgradeKitsCost(int tier)
        {
            if (tier == 2)
            {
                return 10;
            }
            else if (tier == 3)
            {
                return 35;
            }
            else if (tier == 4)
            {
                return 100;
            }
            return 999;
        }

        /// <summary>
        /// Tier 1 costs nothing per week and tier 4 costs 3 kits.
        /// </summary>
        public static int GetFactoryWeeklyMaintenanceKitsCost(int tier)
        {
            return tier - 1;
        }

        /// <summary>
        /// Only level 1 costs industry points (70); every other level costs 0.
        /// </summary>
        public static int GetContainerCreationIndustryPointsCost(int containerLevel)
        {
            if (containerLevel == 0)
            {
                return 0;
            }
            else if (containerLevel == 1)
            {
                return 70;
            }
            return 0;
        }

        /// <summary>
        /// The thresholds are exclusive: 9 passengers give 2, 10 to 49 give 3, and 50 or more give
        /// 4.
        /// </summary>
        public static int GetReturnJobMinSize(int paxCount)
        {
            int minSize = 0;
            if (paxCount < 10)
            {
                minSize = 2;
            }
            else if (paxCount < 50)
            {
                minSize = 3;
            }
            else
            {
                minSize = 4;
            }
            return minSize;
        }

        /// <summary>
        /// Returns a value between 0 and 1.
        /// </summary>
        /// <param name="merchandiseTypeShortIdSeed"></param>
        public static double GetOreDepositValue(double lat, double lng, int merchandiseTypeShortIdSeed)
        {
            // The random seed is the merchandiseTypeShortId
            Random r = new Random(merchandiseTypeShortIdSeed);

            // Randomize a little bit the actual lat/lng
            double randLat = Math.Abs(lat) + r.NextDouble();
            // The absolute values make mirrored hemispheres alike, and the offsets come from a
            // Random seeded by the merchandise id, so they differ per type but not per location.
            double randLng = Math.Abs(lng) + r.NextDouble();

            // Applying GetFirstDecimal twice reads the second decimal digit: for 45.37 the first
            // call gives about 3.7 and the second about 7.0, so the deposit coordinate below is
            // about 0.7.
            double firstLatDecimal = GetFirstDecimal(randLat);
            double firstLngDecimal = GetFirstDecimal(randLng);
            double secondLatDecimal = GetFirstDecimal(firstLatDecimal);
            double secondLngDecimal = GetFirstDecimal(firstLngDecimal);

            // Convert the lat/lng to a number between 0 and 1
            double deposit1xLat = secondLatDecimal / 10;
            double deposit1xLng = secondLngDecimal / 10;

            // The first decimals seed the deposit randomization
            Random merchRandomizer = new Random(
                (int)firstLatDecimal * 10 + (int)firstLngDecimal
            );

            // The deposit center
            double resourceDepositCenterLatX = 0.5 + (-0.2 + 0.4 * merchRandomizer.NextDouble());
            // Both centre coordinates fall in 0.3..0.7 and are drawn from a seed built from the
            // two integer first decimals (0 to 99), so locations that share those digits share a
            // centre.
            double resourceDepositCenterLngY = 0.5 + (-0.2 + 0.4 * merchRandomizer.NextDouble());

            // The distance from deposit to deposit center
            double distance = Math.Sqrt(
                Math.Pow(deposit1xLat - resourceDepositCenterLatX, 2)
                + Math.Pow(deposit1xLng - resourceDepositCenterLngY, 2)
            );

            // We use a max distance to determine the resource value when the deposit is far away
            double maxDistance = 0;
            // Types with no entry keep maxDistance 0, so distance >= maxDistance always holds for
            // them and they only ever get the low value.
            if (merchandiseTypeShortIdSeed == 27 /* GOLD */)
            {
                maxDistance = 0.1;
            }
            else if (merchandiseTypeShortIdSeed == 25 /* COPPER */)
            {
                maxDistance = 0.05;
            }
            else if (merchandiseTypeShortIdSeed == 32 /* IRON */)
            {
                maxDistance = 0.12;
            }
            else if (merchandiseTypeShortIdSeed == 41 /* URANIUM */)
            {
                maxDistance = 0.12;
            }
            else if (merchandiseTypeShortIdSeed == 47 /* TUNGSTEN */)
            {
                maxDistance = 0.12;
            }
            else if (merchandiseTypeShortIdSeed == 48 /* BAUXITE */)
            {
                maxDistance = 0.15;
            }
            else if (merchandiseTypeShortIdSeed == 49 /* LITHIUM */)
            {
                maxDistance = 0.15;
            }
            else if (merchandiseTypeShortIdSeed == 54 /* CRUDEOIL */)
            {
                maxDistance = 0.15;
            }

            // Some sums of the two integer first decimals mark a cell as having no deposit,
            // whatever its distance.
            int decimalsSum = (int)firstLatDecimal + (int)firstLngDecimal;
            bool isWithoutDeposit = decimalsSum == 3 || decimalsSum == 6 || decimalsSum == 12 || decimalsSum == 16 || decimalsSum == 18;

            // Crude oil outside every listed rectangle keeps only a 5% chance of a deposit; this
            // draw comes after the two centre draws, so the order of the NextDouble calls fixes
            // the result.
            if (!isWithoutDeposit
                && merchandiseTypeShortIdSeed == 54 /* CRUDEOIL */
                && !IsInCrudeOilRect(lat, lng))
            {
                isWithoutDeposit = (merchRandomizer.NextDouble() < 0.95);
            }

            // With no deposit the value is at most 0.03, because distance is never negative.
            // Inside the radius it rises linearly from 0.7 at the edge to 1.0 at the centre: gold
            // at distance 0.05 gives 0.85.
            if (distance >= maxDistance || isWithoutDeposit)
            {
                return (1 - distance) * 0.03;
            }
            else
            {
                // any deposit has a value of 0.7 minimum
                return 0.7 + ((maxDistance - distance) / maxDistance) * 0.3;
            }
        }

        public static double GetCurrentProductionTimeInHours(double nominalProductionTimeInHours, double machineGlobalEfficiency)
        {
            // Efficiency of 0.8 or more keeps the nominal time; below that, the shortfall is
            // scaled to 0..1 and adds up to 200%, so 0.4 gives twice the nominal hours and 0 gives
            // three times.
            double missingEfficiency = (0.8 - Math.Min(0.8, machineGlobalEfficiency)) / 0.8;
            return nominalProductionTimeInHours * (1 + MAX_ADDITIONNAL_PRODUCTION_TIME * missingEfficiency);
        }

        public static Decimal GetFuelTankTransportCost(double distance)
        {
            if (distance < 250)
            {
                return Decimal.Zero;
            }
            // Below 250 the transport is free; above it, each unit past 250 costs 10 after
            // Math.Round, which rounds halves to even, so 400 gives 1500.
            return (Decimal)(int)Math.Round(distance - 250) * 10;
        }

        public static Decimal GetMerchandiseTransportCost(double distance, double lbs, int merchandiseTypeShortId)
        {
            if (distance == 0)
            {
                return Decimal.Zero;
            }

            // Ids 54, 55 and 56 are treated as fuel and priced by the fraction of a tank their
            // weight fills.
            bool isFuel = merchandiseTypeShortId == 54 || merchandiseTypeShortId == 55 || merchandiseTypeShortId == 56;

            if (isFuel)
            {
                double fuelTankPercRemaining = 0;

                // Each fuel type uses its own full-tank weight: 16500 lbs of kerosene is half a
                // tank, so over 400 it costs 750, and a load above one tank gives a fraction above
                // 1.
                if (merchandiseTypeShortId == 54 /* CRUDEOIL */) { fuelTankPercRemaining = lbs / 40000; }
                if (merchandiseTypeShortId == 55 /* KEROSENE */) { fuelTankPercRemaining = lbs / 33000; }
                if (merchandiseTypeShortId == 56 /* FUEL */) { fuelTankPercRemaining = lbs / 36850; }

                Decimal cost = Convert.ToDecimal(fuelTankPercRemaining) * GetFuelTankTransportCost(distance);

                return cost;
            }
            else
            {
                int fixedSellingCost = 500;

                // Non-fuel cargo pays a fixed 500 plus twice the product of the workload unit
                // cost, distance and weight.
                double cargoCost = Convert.ToDouble(SharedBalanceBusiness.GetWorkloadUnitCost())
                    * distance * lbs * 2.0;

                return Convert.ToDecimal(fixedSellingCost + cargoCost);
            }
        }

        /// <summary>
        /// Zero distance costs nothing; otherwise the cost equals the quantity whatever the
        /// distance.
        /// </summary>
        public static int GetMerchandiseTransportIPCost(double distance, int quantity)
        {
            if (distance == 0)
            {
                return 0;
            }
            // 1 IP per truck
            return quantity;
        }

        public static double GetMerchandiseTransportDurationInHours(double distance)
        {
            // Medium speed truck
            if (distance == 0)
            {
                return 0;
            }
            // At 27 per hour with a 1.5 route factor, a distance of 270 takes 15 hours.
            int SPEED = 27;
            return distance * 1.5 / SPEED;
        }

        public static int GetFactoryMoveIndustryPointsCost(int builtIndustryPoints)
        {
            // The fixed 100 plus a quarter of the built points rounded up, so 10 built points give
            // 103.
            return FACTORY_MOVE_FIXED_INDUSTRY_POINTS_COST
                + (int)Math.Ceiling(builtIndustryPoints * FACTORY_MOVE_BUILT_INDUSTRY_POINTS_RATIO);
        }

        public static double GetFactoryMoveDurationInHours(double distance)
        {
            // Three times the truck duration, so a distance of 270 takes 45 hours.
            return 3 * GetMerchandiseTransportDurationInHours(distance);
        }

        static double GetFirstDecimal(double d)
        {
            // The cast truncates toward zero, and both callers pass non-negative values, so the
            // result is the fractional part times ten, from 0 up to under 10.
            return (d - (int)d) * 10;
        }

        static bool IsInCrudeOilRect(double lat, double lng)
        {
            // Reads the table four values at a time and returns on the first rectangle that holds
            // the point, with inclusive bounds; the test uses the signed lat/lng, not the absolute
            // values used for the deposit.
            for (int i = 0; i < CRUDE_OIL_RECTANGLES.Length; i += 4)
            {
                double maxLat = CRUDE_OIL_RECTANGLES[i];
                double minLng = CRUDE_OIL_RECTANGLES[i + 1];
                double minLat = CRUDE_OIL_RECTANGLES[i + 2];
                double maxLng = CRUDE_OIL_RECTANGLES[i + 3];

                if ((minLat <= lat) && (lat <= maxLat) && (minLng <= lng) && (lng <= maxLng))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Each group of four is maxLat, minLng, minLat, maxLng, as IsInCrudeOilRect reads them;
        /// the length must stay a multiple of four or the lookup indexes past the end.
        /// </summary>
        static double[] CRUDE_OIL_RECTANGLES =
        {
            84.13997, -167.56059, 44.41002, -69.14397,
            52.96981, -130.02048, 13.01384, -49.7892,
            11.81941, -81.14384, 0.02798, -59.41204,
            0.02798, -69.38763, -27.49282, -29.33957,
            80.66915, 7.40149, 76.11445, 33.50489,
            69.47754, 5.52281, 58.11119, 13.08645,
            59.2082, -7.6586, 50.3276, 14.01138,
            35.81206, -5.71108, 20.00202, 25.27437,
            13.92931, 3.03944, 3.04957, 13.07694,
            -6.869, 11.5792, -17.66942, 23.08982,
            72.11948, 35.35255, 49.52476, 108.76769,
            51.56404, 47.40769, 40.20538, 84.04125,
            36.03555, 39.27009, 18.41352, 62.98914,
            33.2026, 68.81965, 5.8935, 87.35903,
            52.65879, 113.54878, 41.22054, 132.69881,
            41.9923, 91.91144, 20.63219, 126.6412,
            7.40432, 94.86788, -11.90072, 140.31202,
            -10.86687, 108.72729, -44.8866, 154.08508
        };
    }
}
