/*
 * Builds repeatable weekly demand heatmaps for an airport as 7 day rows by 24 UTC hour columns,
 * with every cell at most 1.0. Both generators seed Random from the airport id, and the seed also
 * changes when DayOfYear / 7 changes. Each day row is filled with low noise below 0.1, and then
 * three peaks are stamped through SetPic. SetPic converts a local peak hour to UTC and only ever
 * raises cells. So the same airport gets the same map for the whole of a given week number.
 */
using System;

namespace BrariTec.SharedBusiness
{
    public static class SharedHeatmapBusiness
    {
        public static readonly double[] PAX_PIC_PATTERN   = new double[] { 0.30, 0.50, 0.70, 1.00, 0.70, 0.50, 0.30 };
        public static readonly double[] CARGO_PIC_PATTERN = new double[] { 0.30, 0.45, 0.55, 0.70, 0.90, 1.00, 0.90, 0.70, 0.55, 0.45, 0.30 };

        public static double[,] GenerateAirportWeeklyPAXHeatmap(Guid airportId, int timezone)
        {
            double[,] array = new double[7, 24];
            int suffix = DateTime.UtcNow.DayOfYear;

            Random r = new Random(GetSeedFromId(airportId) + (suffix / 7));
            for (int d = 0; d < 7; d++)
            {
                for (int h = 0; h < 24; h++)
                {
                    array[d, h] = r.NextDouble() * 0.1;
                }
                // pic at morning, midday, evening
                int morning = r.Next(7, 9);
                int midday  = r.Next(13, 15);
                int evening = r.Next(19, 21);
                // Random.Next excludes its upper bound, so the local peaks fall at 7 or 8, 13 or
                // 14, and 19 or 20.
                SetPic(array, PAX_PIC_PATTERN, d, morning, timezone, r);
                SetPic(array, PAX_PIC_PATTERN, d, midday,  timezone, r);
                SetPic(array, PAX_PIC_PATTERN, d, evening, timezone, r);
            }
            return array;
        }

        public static double[,] GenerateAirportWeeklyCargoHeatmap(Guid airportId, int timezone)
        {
            double[,] array = new double[7, 24];
            int idSeed = GetSeedFromId(airportId);
            Random r = new Random(idSeed);
            Random r2 = new Random(idSeed + 1 + (DateTime.UtcNow.DayOfYear / 7));

            // r is seeded only by the airport id, so this night hour (0 to 22) stays fixed from
            // week to week; only r2's noise and its -1..+1 jitter change weekly.
            int zero = r.Next(0, 23);
            for (int d = 0; d < 7; d++)
            {
                for (int h = 0; h < 24; h++)
                {
                    array[d, h] = r2.NextDouble() * 0.1;
                }
                // pics at night, 12 hours later and 6 hours later
                int offset = r2.Next(-1, 2);
                // The day and evening peaks sit 12 and 6 hours after the night one; SetPic wraps
                // the resulting hour again after applying the timezone.
                int night = zero + offset;
                int day = night + 12;
                if (day > 24)
                    day -= 24;
                int evening = night + 6;
                if (evening > 24)
                    evening -= 24;
                SetPic(array, CARGO_PIC_PATTERN, d, night, timezone, r2);
                SetPic(array, CARGO_PIC_PATTERN, d, day, timezone, r2);
                SetPic(array, CARGO_PIC_PATTERN, d, evening, timezone, r2);
            }
            return array;
        }

        private static void SetPic(double[,] arr, double[] pattern, int day, int localPicHour, int timezone, Random rand)
        {
            // Local 8 with timezone +2 gives UTC 6, and local 20 with timezone -10 gives 30,
            // wrapped to 6; the single wrap keeps the hour in 0..23 only while localPicHour -
            // timezone stays within -24..47.
            int utcPicHour = localPicHour - timezone;
            if (utcPicHour < 0)
            {
                utcPicHour += 24;
            }
            else if (utcPicHour >= 24)
            {
                utcPicHour -= 24;
            }
            for (int i = 0; i < pattern.Length; i++)
            {
                // This centres the pattern on the peak: for the 7-value PAX pattern (Length-1)/2
                // is 3, so it covers peak-3 to peak+3 and wraps past midnight within the same day
                // row.
                int h = utcPicHour + i - (pattern.Length - 1) / 2;
                if (h < 0)
                {
                    h += 24;
                }
                else if (h >= 24)
                {
                    h -= 24;
                }
                // Each pattern value gets a random 0.95..1.05 factor, capped at 1.0, and cells are
                // only raised, so overlapping peaks keep the larger value.
                double v = Math.Min(1.0, pattern[i] * (0.95 + 0.1 * rand.NextDouble()));
                if (arr[day, h] < v)
                {
                    arr[day, h] = v;
                }
            }
        }

        private static int GetSeedFromId(Guid id)
        {
            // Only the first 8 bytes of the Guid's byte array feed the weighted sum, so ids that
            // differ only in later bytes share a seed.
            Byte[] arr = id.ToByteArray();
            int seed = 0;
            for (Byte c = 0; c < 8; c++)
            {
                seed += arr[c] * (int)Math.Pow(10, c);
            }
            return seed;
        }
    }
}
