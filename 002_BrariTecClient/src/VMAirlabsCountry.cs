/*
 * Holds one country code and name for the airline country filter.
 */
namespace BrariTec.Client
{
    public class VMAirlabsCountry
    {
        public string Code { get; set; }
        public string Name { get; set; }
    }
}
