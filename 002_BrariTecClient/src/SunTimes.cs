using System;

namespace BrariTec.Client
{
    /// <summary>
    /// Sunrise and sunset by the sunrise equation of the Almanac for Computers (1990), accurate
    /// to a minute or two, with the official zenith of 90°50' (refraction and the sun's radius).
    /// </summary>
    public class SunTimes
    {
        private const double ZENITH = 90.8333;

        public static readonly SunTimes Instance = new SunTimes();

        /// <summary>
        /// Sunrise and sunset on the date at the point (degrees, north and east positive), in the
        /// time zone zone hours ahead of UTC, as times of that date. Where the sun does not rise
        /// (or set) that day, noSunrise (or noSunset) is set and the time is left as it was.
        /// </summary>
        public void CalculateSunRiseSetTimes(double latitude, double longitude, DateTime date, int zone, ref DateTime sunrise, ref DateTime sunset, ref bool noSunrise, ref bool noSunset)
        {
            double? rise = ComputeUtcHour(latitude, longitude, date.DayOfYear, true);
            double? set = ComputeUtcHour(latitude, longitude, date.DayOfYear, false);

            noSunrise = rise == null;
            noSunset = set == null;
            if (rise != null)
            {
                sunrise = date.Date.AddHours(Normalize(rise.Value + zone, 24));
            }
            if (set != null)
            {
                sunset = date.Date.AddHours(Normalize(set.Value + zone, 24));
            }
        }

        private static double? ComputeUtcHour(double latitude, double longitude, int dayOfYear, bool rising)
        {
            double lngHour = longitude / 15;
            double t = dayOfYear + ((rising ? 6 : 18) - lngHour) / 24;

            // The sun's mean anomaly, true longitude and right ascension (in hours, in the same
            // quadrant as the longitude).
            double m = 0.9856 * t - 3.289;
            double l = Normalize(m + 1.916 * Sin(m) + 0.020 * Sin(2 * m) + 282.634, 360);
            double ra = Normalize(Math.Atan(0.91764 * Tan(l)) * 180 / Math.PI, 360);
            ra += Math.Floor(l / 90) * 90 - Math.Floor(ra / 90) * 90;
            ra /= 15;

            double sinDec = 0.39782 * Sin(l);
            double cosDec = Math.Cos(Math.Asin(sinDec));
            double cosH = (Cos(ZENITH) - sinDec * Sin(latitude)) / (cosDec * Cos(latitude));
            if (cosH > 1 || cosH < -1)
            {
                return null;
            }

            double h = Math.Acos(cosH) * 180 / Math.PI;
            if (rising)
            {
                h = 360 - h;
            }
            double localMeanTime = h / 15 + ra - 0.06571 * t - 6.622;
            return Normalize(localMeanTime - lngHour, 24);
        }

        private static double Normalize(double value, double range)
        {
            value %= range;
            return value < 0 ? value + range : value;
        }

        private static double Sin(double degrees)
        {
            return Math.Sin(degrees * Math.PI / 180);
        }

        private static double Cos(double degrees)
        {
            return Math.Cos(degrees * Math.PI / 180);
        }

        private static double Tan(double degrees)
        {
            return Math.Tan(degrees * Math.PI / 180);
        }
    }
}
