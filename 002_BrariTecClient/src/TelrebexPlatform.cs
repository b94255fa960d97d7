namespace BrariTec.Client
{
    /// <summary>
    /// A row of platforms.data: Name;ICAO;Latitude;Longitude;NDBFreq;Id. NDBFreq is -1 when the
    /// platform has no NDB.
    /// </summary>
    public class TelrebexPlatform
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string ICAO { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public double NDBFreq { get; set; }
    }
}
