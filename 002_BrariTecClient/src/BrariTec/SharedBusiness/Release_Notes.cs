/*
 * Release notes data: a neutral block holding last-update and older-history text.
 */
namespace BrariTec.SharedBusiness
{
    public class Release_Notes
    {
        public Neutral neutral { get; set; }
    }

    public class Neutral
    {
        public string LastUpdate { get; set; }
        public string OlderHistory { get; set; }
    }
}
