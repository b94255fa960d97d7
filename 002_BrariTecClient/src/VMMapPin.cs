/*
 * Holds a single map coordinate for a pin on a map.
 */
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMMapPin
    {
        public Location Location { get; set; }
    }
}
