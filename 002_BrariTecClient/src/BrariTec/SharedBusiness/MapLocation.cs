/*
 * A latitude and longitude pair, stored as two doubles with no behaviour.
 */
namespace BrariTec.SharedBusiness
{
    public class MapLocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
