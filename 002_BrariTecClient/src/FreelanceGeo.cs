/*
 * Spherical great-circle math on degree coordinates, with distances in nautical miles: two
 * distance formulas, an initial true-heading formula, and a destination-point formula that walks a
 * distance along a heading. ComputeDistance, ComputeHeading and PointOnGreatCircle negate
 * longitudes on entry, and PointOnGreatCircle negates its result back, so callers use ordinary
 * signs. The methods keep no state and share only the constants.
 */
using System;

namespace BrariTec.Client
{
    public static class FreelanceGeo
    {
        private const double ToRad = Math.PI / 180.0;
        /// <summary>
        /// Nautical miles per radian, 10800/π, which is 60 NM per degree of arc; FromNMToRadians is
        /// its reciprocal.
        /// </summary>
        private const double FromRadiansToNM = 3437.7467707849396;
        private const double FromNMToRadians = 0.0002908882086657216;

        public static double ComputeDistance(double lat1, double lon1, double lat2, double lon2)
        {
            var rad1 = lat1 * Math.PI / 180.0;
            var rad2 = lat2 * Math.PI / 180.0;
            // Negating both longitudes only flips the sign of their difference, which the squared
            // sine below cancels out.
            var radLon1 = -lon1 * Math.PI / 180.0;
            var radLon2 = -lon2 * Math.PI / 180.0;

            var lat1Sin = Math.Sin((rad1 - rad2) / 2);
            var lon1Sin = Math.Sin((radLon1 - radLon2) / 2);

            // Haversine central angle in radians. Example: (0,0) to (1,0) gives lat1Sin ≈ 0.008727
            // and x ≈ 0.017453 rad, which is about 60 NM.
            var x = 2.0 * Math.Asin(Math.Sqrt((lat1Sin * lat1Sin) + Math.Cos(rad1) * Math.Cos(rad2) * lon1Sin * lon1Sin));

            return FromRadiansToNM * x;
        }

        public static double ComputeHeading(double lat1, double lon1, double lat2, double lon2)
        {
            var rad1 = lat1 * Math.PI / 180.0;
            var rad2 = lat2 * Math.PI / 180.0;
            var radLon1 = -lon1 * Math.PI / 180.0;
            var radLon2 = -lon2 * Math.PI / 180.0;

            // With negated inputs, radLon1 - radLon2 equals the eastward longitude change, so this
            // is the usual initial-bearing formula; Atan2 returns (-π, π], which the % 2π leaves
            // unchanged. Example: (0,0) to (0,1) gives Atan2(0.01745, 0) = π/2, so 90°.
            var heading = Math.Atan2(
                Math.Sin(radLon1 - radLon2) * Math.Cos(rad2),
                Math.Cos(rad1) * Math.Sin(rad2) - Math.Sin(rad1) * Math.Cos(rad2) * Math.Cos(radLon1 - radLon2)) % (2 * Math.PI) * 180.0 / Math.PI;

            // Moves westerly results into the positive range; a due-north result of exactly 0
            // becomes 360, so headings fall in (0, 360].
            if (heading <= 0.0) heading += 360.0;

            return heading;
        }

        /// <summary>
        /// Same haversine distance as ComputeDistance without the longitude negation, returned in
        /// nautical miles.
        /// </summary>
        public static double Haversine(double lat1, double lng1, double lat2, double lng2)
        {
            var dLat = (lat2 - lat1) * ToRad;
            var dLng = (lng2 - lng1) * ToRad;
            var sin2DLat = Math.Sin(dLat / 2);
            var sin2DLng = Math.Sin(dLng / 2);

            var a = sin2DLat * sin2DLat
                + Math.Cos(lat1 * ToRad) * Math.Cos(lat2 * ToRad) * sin2DLng * sin2DLng;

            return 2 * Math.Asin(Math.Sqrt(a)) * FromRadiansToNM;
        }

        /// <summary>
        /// Calculates a waypoint based on its supplied distance and true heading from a given point.
        /// </summary>
        /// <param name="lat1">The latitude of the origin point.</param>
        /// <param name="lon1">The longitude of the origin point.</param>
        /// <param name="trueHeading">The true heading to use in the calculation of the destination point.</param>
        /// <param name="distance">The distance in nautical miles from the origin point to the calculated destination point.</param>
        /// <param name="latitude">An output calculated destination point latitude.</param>
        /// <param name="longitude">An output calculated destination point longitude.</param>
        public static void PointOnGreatCircle(
            double lat1,
            double lon1,
            double trueHeading,
            double distance,
            out double latitude,
            out double longitude)
        {
            var conversionHeadingFactor = Math.PI / 180.0;
            var latitude1Rad = lat1 * conversionHeadingFactor;
            var longitude1Rad = -lon1 * conversionHeadingFactor;
            var headingRad = trueHeading * conversionHeadingFactor;

            // Nautical miles to central angle: 60 NM gives about 0.01745 rad, one degree.
            var angularDistanceRad = FromNMToRadians * distance;

            var latitude2Rad = Math.Asin(Math.Sin(latitude1Rad) * Math.Cos(angularDistanceRad) + Math.Cos(latitude1Rad) * Math.Sin(angularDistanceRad) * Math.Cos(headingRad));
            // Atan2 yields the longitude change; subtracting it from the negated start longitude
            // moves east, and JsMod wraps the sum into [-π, π) before the sign is flipped back.
            var longitude2Rad = Math.Atan2(
                Math.Sin(headingRad) * Math.Sin(angularDistanceRad) * Math.Cos(latitude1Rad),
                Math.Cos(angularDistanceRad) - Math.Sin(latitude1Rad) * Math.Sin(latitude2Rad));
            var longitude2 = JsMod(longitude1Rad - longitude2Rad + Math.PI, 2 * Math.PI) - Math.PI;

            latitude = latitude2Rad / conversionHeadingFactor;
            longitude = -(longitude2 / conversionHeadingFactor);

            if (longitude < -180) longitude += 360;
            if (longitude > 180) longitude -= 360;
        }

        /// <summary>
        /// Remainder with a non-negative result for positive x: y - x·trunc(y/x) keeps the sign of
        /// y, so negatives are shifted up by x. Example: y = -1, x = 2π gives a = -1, returned as
        /// 2π - 1 ≈ 5.283.
        /// </summary>
        private static double JsMod(double y, double x)
        {
            var a = y - x * Math.Truncate(y / x);
            return a < 0 ? a + x : a;
        }
    }
}
