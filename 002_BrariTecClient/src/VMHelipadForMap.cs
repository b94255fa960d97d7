/*
 * Pairs a Helipad with a map Location built once from its latitude and longitude at construction
 * and never recomputed.
 */
using BrariTec.Api;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMHelipadForMap : BaseViewModel
    {
        public Helipad Helipad { get; set; }
        public Location Location { get; set; }
        public VMHelipadForMap(Helipad h)
        {
            Helipad = h;
            Location = new Location(h.Latitude, h.Longitude);
        }
    }
}
