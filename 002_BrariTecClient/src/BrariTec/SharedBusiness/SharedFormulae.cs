using System;

namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// Great-circle geometry and unit conversions. Distances are in nautical miles, headings are
    /// true headings in degrees.
    /// </summary>
    public static class SharedFormulae
    {
        /// <summary>Nautical miles per radian of great-circle arc.</summary>
        private const double RADIANS_TO_NM = 3437.7467707849396;

        private const double STATUTE_MILES_PER_NM = 1.150779448;
        private const double METERS_PER_NM = 1852d;
        private const double LBS_PER_KG = 2.20462262185;
        private const double METERS_PER_LATITUDE_DEGREE = 111320d;

        public static double DegreeToRadian(double angle)
        {
            return angle * Math.PI / 180.0;
        }

        public static double RadianToDegree(double angle)
        {
            return angle * 180.0 / Math.PI;
        }

        public static double ComputeDistance(double lat1, double lon1, double lat2, double lon2)
        {
            double rLat1 = DegreeToRadian(lat1);
            double rLat2 = DegreeToRadian(lat2);
            double sinDLat = Math.Sin((rLat1 - rLat2) / 2);
            double sinDLon = Math.Sin(DegreeToRadian(lon1 - lon2) / 2);

            double x = 2.0 * Math.Asin(Math.Sqrt(sinDLat * sinDLat + Math.Cos(rLat1) * Math.Cos(rLat2) * sinDLon * sinDLon));
            return RADIANS_TO_NM * x;
        }

        /// <summary>
        /// Initial true course from point 1 to point 2, in (0, 360]: due north gives 360.
        /// </summary>
        public static double ComputeHeading(this double lat1, double lon1, double lat2, double lon2)
        {
            double rLat1 = DegreeToRadian(lat1);
            double rLat2 = DegreeToRadian(lat2);
            double dLon = DegreeToRadian(lon2 - lon1);

            double heading = RadianToDegree(Math.Atan2(
                Math.Sin(dLon) * Math.Cos(rLat2),
                Math.Cos(rLat1) * Math.Sin(rLat2) - Math.Sin(rLat1) * Math.Cos(rLat2) * Math.Cos(dLon)));

            if (heading <= 0.0) heading += 360.0;
            return heading;
        }

        /// <summary>
        /// The point reached from (lat, lon) after distance NM on the given true heading.
        /// </summary>
        public static void ComputePointOnGreatCircle(double lat, double lon, double heading, double distance, ref double resLat, ref double resLon)
        {
            double rLat1 = DegreeToRadian(lat);
            double rLon1 = DegreeToRadian(lon);
            double rHeading = DegreeToRadian(heading);
            double d = distance / RADIANS_TO_NM;

            double rLat2 = Math.Asin(Math.Sin(rLat1) * Math.Cos(d) + Math.Cos(rLat1) * Math.Sin(d) * Math.Cos(rHeading));
            double rLon2 = rLon1 + Math.Atan2(Math.Sin(rHeading) * Math.Sin(d) * Math.Cos(rLat1), Math.Cos(d) - Math.Sin(rLat1) * Math.Sin(rLat2));

            resLat = RadianToDegree(rLat2);
            resLon = RadianToDegree(rLon2);
            if (resLon < -180) resLon += 360;
            if (resLon > 180) resLon -= 360;
        }

        public static MapLocation ComputePointOnGreatCircle2(double lat, double lon, double heading, double distance)
        {
            double resLat = 0;
            double resLon = 0;
            ComputePointOnGreatCircle(lat, lon, heading, distance, ref resLat, ref resLon);
            return new MapLocation() { Latitude = resLat, Longitude = resLon };
        }

        /// <summary>
        /// A line of the given length in NM, centred on (lat, lon) and square to the heading.
        /// </summary>
        public static void ComputePerpendicularLine(double lat, double lon, double heading, double distance, ref double lat1, ref double lon1, ref double lat2, ref double lon2)
        {
            ComputePointOnGreatCircle(lat, lon, heading + 90, distance / 2, ref lat1, ref lon1);
            ComputePointOnGreatCircle(lat, lon, heading - 90, distance / 2, ref lat2, ref lon2);
        }

        /// <summary>
        /// 6 lbs per gallon for 100LL (fuel type 0), 6.7 for every other fuel.
        /// </summary>
        public static double FuelWeightInPoundsPerGallon(int fuelType)
        {
            return fuelType == (int)FuelTypeEnum.Fuel100LL ? 6 : 6.7;
        }

        public static double FuelGallonsToLbs(int fuelType, double gallons)
        {
            return gallons * FuelWeightInPoundsPerGallon(fuelType);
        }

        public static double FuelLbsToGallons(int fuelType, double lbs)
        {
            return lbs / FuelWeightInPoundsPerGallon(fuelType);
        }

        public static double KgToLbs(double kg)
        {
            return kg * LBS_PER_KG;
        }

        public static double LbsToKg(double lbs)
        {
            return lbs / LBS_PER_KG;
        }

        /// <summary>Nautical miles to statute miles.</summary>
        public static double NMToMiles(double nm)
        {
            return nm * STATUTE_MILES_PER_NM;
        }

        public static double MilesToNM(double miles)
        {
            return miles / STATUTE_MILES_PER_NM;
        }

        public static double MetersToNM(double meters)
        {
            return meters / METERS_PER_NM;
        }

        /// <summary>Metres per second to feet per minute.</summary>
        public static double MpSToFpM(double mps)
        {
            return mps / 0.3048 * 60;
        }

        public static double CelsiusToFarhenheit(int celsius)
        {
            return celsius * 9d / 5d + 32;
        }

        public static double MillibarsToInchesHg(double millibars)
        {
            return millibars * 0.0295299830714;
        }

        public static double MetersToLatitudeDegree(int meters)
        {
            return meters / METERS_PER_LATITUDE_DEGREE;
        }

        public static double MetersToLongitudeDegree(int meters, double latitude)
        {
            return meters / (METERS_PER_LATITUDE_DEGREE * Math.Cos(DegreeToRadian(latitude)));
        }

        /// <summary>
        /// Density altitude in feet from the field elevation (ft), the temperature (°C) and the
        /// QNH (hPa): pressure altitude (about 30 ft per hPa below standard) plus 120 ft per °C
        /// above the standard temperature at that altitude. Null without a QNH.
        /// </summary>
        public static double? ComptueDensityAltitude(double elevation, int temperature, int qnh)
        {
            if (qnh <= 0)
            {
                return null;
            }

            double pressureAltitude = elevation + (1013.25 - qnh) * 30;
            double isaTemperature = 15 - 1.98 * pressureAltitude / 1000;
            return pressureAltitude + 120 * (temperature - isaTemperature);
        }
    }
}
