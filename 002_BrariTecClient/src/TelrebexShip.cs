/*
 * A plain holder for one ship's name, position, call sign and type, with no logic or validation of
 * its own.
 */
namespace BrariTec.Client
{
    /// <summary>
    /// A row of ships.data: Name;Latitude;Longitude;CallSign;Type.
    /// </summary>
    public class TelrebexShip
    {
        public string Name { get; set; }

        public string CallSign { get; set; }

        public string Type { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }
    }
}
