/*
 * Central static store of game tuning values (intervals, ranges, weights, event tags and windows)
 * plus small pure formulas for airport fees, ownership payouts, seat-class factors and event
 * scoring. Nothing is instantiated: callers read fields or call methods directly. The formulas
 * lean on each other and on other constants here, so editing one value can shift results
 * elsewhere, as the ownership payouts show.
 */
using System;

namespace BrariTec.SharedBusiness
{
    public static class Constants
    {
        /// <summary>
        /// TimeSpan cannot be a C# const, so these intervals are static fields; each is set on its
        /// own.
        /// </summary>
        public static TimeSpan SIM_LOCATION_UPDATE = TimeSpan.FromMinutes(5);
        public static TimeSpan WORLD_LOCATION_UPDATE = TimeSpan.FromMinutes(5);

        public const int FREELANCE_RESCUE_MISSION_MAX_RANGE = 100;
        public const int AIRPORT_OWNERSHIP_MAX_SIZE = 5;
        public const int AIRPORT_OWNERSHIP_MAX_SKIPPED_WEEKLY_PAYMENT = 1;
        public const int AIRPORT_OWNERSHIP_WEEKLY_FEE_ADVANCE = 2;

        public const string RACE_COLORADO_RUN = "COLORADO_RUN";
        public const string RACE_PHANTOM_RANCH_RACE = "PHANTOM_RANCH_RACE";
        public const string RACE_UP_DOWN_RACE = "UP_DOWN_RACE";

        /// <summary>
        /// At these rates 500 gallons gives 500 × 0.02 = 10 and 50 passengers give 50 × 0.08 = 4.
        /// </summary>
        public const double LOADING_TIME_PER_GAL_MINUTES = 0.02;
        public const double LOADING_TIME_PER_PAX_MINUTES = 0.08;

        public const double STANDARD_PASSENGER_WEIGHT = 190;
        public const double STANDARD_SEAT_WEIGHT = 63;
        public const double FBO_QUERY_MIN_MAX_DELTA = 1.2;

        public const double CONSTRUCTION_KIT_MAX_DISTANCE = 1;
        public const double CONSTRUCTION_KIT_MAX_DISTANCE_NO_SIMULATOR = 100;
        public const double CONSTRUCTION_KIT_MIN_AIRPORT_DISTANCE = 3;  //min distance used in ConstructionKitListing for random listings
        public const double AIRPORT_SCENERY_MAX_DISTANCE_NM = 2;
        public const double AIRPORT_SCENERY_MAX_DECORATION_OBJECTS = 40;
        public const double AIRPORT_MAX_TERRAIN_MARKERS = 3;

        public const int AIRPORT_OWNERSHIP_KITS_PROVIDED_BY_SYSTEM_COUNT = 10;

        public const int INDUSTRY_GALLONS_PER_FUEL_TANK = 5500;  //A10
        public const int INDUSTRY_FBO_REFUEL_MAX_FREE_RANGE_NM = 250;  //Higher than this has a cost
        public const int INDUSTRY_SUPPLIES_SYSTEM_RANGE_NM = 200;  //Min range used

        //Fly With Backup
        public const int RESCUE_MISSION_MAX_SEARCH_RANGE = 100;
        public const int RESCUE_MISSION_LOCATIONS_COUNT_PER_RANGE = 10;
        /// <summary>
        /// Four ascending radii; paired with the per-range count above, that makes 4 × 10 = 40.
        /// </summary>
        public static readonly int[] RESCUE_MISSION_RANGES = { 5, 10, 25, 100 };

        //Pilot : enforce flight duties
        public const Int32 FLIGHT_DUTY_MAX_HOURS = 14;
        //Airline ops center : enforce flight duties
        public const Int32 MAX_FLIGHT_HOURS = 14;
        public const Int32 REST_HOURS = 8;
        public const Int32 RELOCATE_BASE_HOURS = 48;

        //Special
        public const decimal AIRPORT_SYSTEM_LANDING_FEE_PER_1000LBS = 7M;
        /// <summary>
        /// Scales a base of 8.75 by 0.5 plus a tenth of the size, then floors to whole cents: size
        /// 3 gives 0.8 × 8.75 = 7.00, and size 0 gives 4.375, floored to 4.37. The decimal cast
        /// keeps the tenth from being lost to integer division.
        /// </summary>
        public static decimal AIRPORT_SYSTEM_HOURLY_PARKING_FEE_FIXED(int airportSize)
        {
            decimal hourlyFeesMultiplier = 0.5M + (decimal)airportSize / 10;
            return Math.Floor(8.75M * hourlyFeesMultiplier * 100) / 100;
        }
        /// <summary>
        /// Uses the same multiplier on 0.125 and floors to cents: size 5 gives 0.125, floored to
        /// 0.12, and size 0 gives 0.0625, floored to 0.06.
        /// </summary>
        public static decimal AIRPORT_SYSTEM_HOURLY_PARKING_FEE_PER_1000LBS_OVER_200K(int airportSize)
        {
            decimal hourlyFeesMultiplier = 0.5M + (decimal)airportSize / 10;
            return Math.Floor(0.125M * hourlyFeesMultiplier * 100) / 100;
        }

        public const decimal INDUSTRY_FBO_REFUEL_PRICE_PER_NM_PER_FUELTANK = 10M;
        public const decimal INDUSTRY_SYSTEM_AUTO_SELL_FACTOR = 0.6M;  //A8

        public static readonly Guid TEMP_NEW_AIRCRAFT_ID = new Guid("0d593b59-4604-4686-a58c-478988aae813");

        //WORLD EVENT CHRISTMAS 2023
        public static string WORLD_EVENT_TAG_XMAS_BAR(string icao)
        {
            // Appends the code to a fixed prefix, so "EKVG" yields "XMAS_BAR_EKVG"; a null code
            // leaves only the prefix.
            return $"XMAS_BAR_{icao}";
        }

        public static string[] WORLD_EVENT_XMAS_AIRPORTS = { "BIIS", "BIHN", "EKVG", "ENAL", "ENRA", "ESNQ", "EFIV" }; //WinterVille Airports in XMAS 2024
        public static string[] WORLD_EVENT_XMAS_FUEL_AIRPORTS = { "BIAR", "EGPA", "ENBR", "ESNZ", "ENEV" }; //WinterVille airport that have no RAMP GA/RAMP FUEL (i.e no suppliers to load the pallet, suppliers have to be built first)
        public static readonly Guid CARGO_TYPE_FUEL_CONTAINER_100LL_ID = new Guid("3c359961-cc1b-4f16-bc60-349d1a109b1c");
        public static readonly Guid CARGO_TYPE_FUEL_CONTAINER_JET_ID = new Guid("7ba892aa-aa2e-40d5-bf38-f7d894dd8059");
        public const double FUEL_CONTAINER_GALS = 5.3;

        public const string WORLD_EVENT_TAG_XMAS = "XMAS";
        public const string WORLD_EVENT_TAG_XMAS_MAIN_MISSION = "XMAS_MAIN_MISSION";
        public const string WORLD_EVENT_TAG_XMAS_SECONDARY_MISSION = "XMAS_SECONDARY_MISSION";
        public const string WORLD_EVENT_TAG_XMAS_CARGOTYPE_VIAL = "XMAS_CARGOTYPE_VIAL";
        public const string WORLD_EVENT_TAG_XMAS_CARGOTYPE_DILITHIUM = "XMAS_CARGOTYPE_DILITHIUM";
        public const int WORLD_EVENT_XMAS_MAX_AIRCRAFT_EMPTY_WEIGHT = 6000;  //used for Rudolf's Revenge - Mission 1 - 6000 pounds per flight

        /// <summary>
        /// DateTime cannot be const either; these carry no DateTimeKind, so they hold unspecified
        /// local times.
        /// </summary>
        public static DateTime XMAS_START_DATE = new DateTime(2025, 11, 10, 8, 30, 0);
        public static DateTime XMAS_END_DATE = new DateTime(2025, 12, 24, 8, 30, 0);


        //WORLD EVENT HALLOWEEN 2024
        public const string WORLD_EVENT_TAG_HALLOWEEN = "HALLOWEEN";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_SPIDER_HALLOWEEN = "HALLOWEEN_SPIDER";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_VAMPIRE_HALLOWEEN = "HALLOWEEN_VAMPIRE";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_CROW_HALLOWEEN = "HALLOWEEN_CROW";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_DRAGONFLY_HALLOWEEN = "HALLOWEEN_DRAGONFLY";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_DRAGON_HALLOWEEN = "HALLOWEEN_DRAGON";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_WITCH_HALLOWEEN = "HALLOWEEN_WITCH";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_CAT_HALLOWEEN = "HALLOWEEN_CAT";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_METEORITE_HALLOWEEN = "HALLOWEEN_METEORITE";
        public const string WORLD_EVENT_TAG_HALLOWEEN_ING_YETI_HALLOWEEN = "HALLOWEEN_YETI";

        public static DateTime HALLOWEEN_STAGE1_START_DATE = new DateTime(2024, 10, 9, 8, 30, 0);
        public static DateTime HALLOWEEN_STAGE1_END_DATE = new DateTime(2024, 10, 25, 8, 30, 0);
        public static DateTime HALLOWEEN_STAGE2_END_DATE = new DateTime(2024, 11, 8, 8, 0, 0);
        public const int HALLOWEEN_TRAVEL_CANDY_COUNT = 27;

        /// <summary>
        /// Base of three slots plus one per company level, so level 2 allows 5.
        /// </summary>
        public static int AIRPORT_OWNERSHIPS_MAX_PER_COMPANY(int companyLevel) => 3 + companyLevel;
        public static int AIRPORT_BOOST_WEEKLY_COST(int basePrice, int level) => basePrice * level;
        /// <summary>
        /// Basecamps cost no kits. Sizes 0 to 5 map to 1, 2, 3, 5, 25 and 50, and any other size,
        /// negatives included, falls through to 0.
        /// </summary>
        public static int AIRPORT_OWNERSHIP_WEEKLY_FEE_KIT_COST(int airportSize, bool isBasecamp)
        {
            if (isBasecamp) return 0;
            else
            {
                if (airportSize == 0) return 1;
                if (airportSize == 1) return 2;
                if (airportSize == 2) return 3;
                if (airportSize == 3) return 5;
                if (airportSize == 4) return 25;
                if (airportSize == 5) return 50;
                return 0;
            }
        }
        /// <summary>
        /// Takes a twentieth of the non-AI gross computed with doubling off: size 5 with 10 flights
        /// gives 20000 / 20 = 1000.
        /// </summary>
        public static decimal AIRPORT_OWNERSHIP_AI_FLIGHTS_PAY(int airportSize, int aIFlightsCount)
        {
            decimal nonAIGross = AIRPORT_OWNERSHIP_NON_AI_FLIGHTS_PAY(airportSize, aIFlightsCount, false);
            return nonAIGross / 20;
        }
        public static decimal AIRPORT_OWNERSHIP_NON_AI_FLIGHTS_PAY(int airportSize, int nonAIFlightsCount, bool worldIsHumanOnly)
        {
            // Per-flight pay drops by the supplies range constant (200) for each size step below
            // 5: size 5 gives 2000, size 3 gives 1600, size 0 gives 1000. Changing that range
            // constant therefore changes ownership pay too.
            int paySimpleValue = 2000 - (5 - airportSize) * Constants.INDUSTRY_SUPPLIES_SYSTEM_RANGE_NM;
            // Human-only worlds double the per-flight value before it is multiplied by the flight
            // count.
            if (worldIsHumanOnly) paySimpleValue = paySimpleValue * 2;
            decimal gross = (decimal)nonAIFlightsCount * (decimal)paySimpleValue;
            return gross;
        }
        public static decimal AIRPORT_OWNERSHIP_TRANSITED_CARGO_PAY(int airportSize, double cargoWeight)
        {
            return 0;
        }
        public static decimal AIRPORT_OWNERSHIP_TRANSITED_PAX_PAY(int airportSize, int paxCount)
        {
            return 0;
        }
        public static double SEATS_ECO_FACTOR(Int32 seats) { return 1.0; }
        /// <summary>
        /// Business and first use one factor below 130 seats and a higher one from 130 up: 129
        /// seats give 1.3 and 1.5, while 130 give 2.0 and 3.0.
        /// </summary>
        public static double SEATS_BUS_FACTOR(Int32 seats) { return (seats < 130 ? 1.3 : 2.0); }
        public static double SEATS_FIRST_FACTOR(Int32 seats) { return (seats < 130 ? 1.5 : 3.0); }

        /// <summary>
        /// Each set counts 20 and each single candy 1, and the total is scaled by one plus the
        /// bonus: 2 sets, 5 candies and a 0.1 bonus give (40 + 5) × 1.1 = 49.5.
        /// </summary>
        public static double HalloweenStage2Score(Int32 deliveredCandies, Int32 deliveredCandiesSet, double stage1Bonus)
        {
            return ((double)deliveredCandiesSet * (double)20 + (double)deliveredCandies) * (1 + stage1Bonus);
        }

        public static double HalloweenStage1Bonus(Int32 craftedCandies)
        {
            double bonus = 0;

            // Fixed steps apply for 1 to 3 and a cap of 0.2 from 12 up. In between it is 0.1 plus
            // 0.01 per candy above 3, so 7 gives 0.14 and 11 gives 0.18, while zero or negative
            // counts keep 0. The >= 12 test must precede > 3 or the cap would never apply.
            if (craftedCandies == 1) bonus = 0.05;
            else if (craftedCandies == 2) bonus = 0.08;
            else if (craftedCandies == 3) bonus = 0.1;
            else if (craftedCandies >= 12) bonus = 0.2;
            else if (craftedCandies > 3) bonus = 0.1 + (((double)craftedCandies - 3) / 100);

            return bonus;
        }
    }
}
