using BrariTec.SharedBusiness;

namespace BrariTec.Api
{
    /// <summary>
    /// The formulae the client calls under this name; each one is SharedFormulae's.
    /// </summary>
    public static class Formulae
    {
        public static double ComputeDistance(this double lat1, double lon1, double lat2, double lon2)
        {
            return SharedFormulae.ComputeDistance(lat1, lon1, lat2, lon2);
        }

        /// <summary>
        /// Distance in NM and true heading in degrees, both rounded to whole numbers.
        /// </summary>
        public static void ComputeDistanceHeading(double lat1, double lon1, double lat2, double lon2, ref int distance, ref int heading)
        {
            distance = (int)System.Math.Round(SharedFormulae.ComputeDistance(lat1, lon1, lat2, lon2));
            heading = (int)System.Math.Round(SharedFormulae.ComputeHeading(lat1, lon1, lat2, lon2));
        }

        public static double DegreeToRadian(double angle)
        {
            return SharedFormulae.DegreeToRadian(angle);
        }

        public static double FuelWeightInPoundsPerGallon(int fuelType)
        {
            return SharedFormulae.FuelWeightInPoundsPerGallon(fuelType);
        }
    }
}
