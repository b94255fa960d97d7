// Stand-in for Telerik UI for WPF: HotSpot, the point of an item placed on its map location.
namespace Telerik.Windows.Controls
{
    public class HotSpot
    {
        /// <summary>Fraction of the width, 0 = left edge.</summary>
        public double X { get; set; }

        /// <summary>Fraction of the height, 0 = top edge.</summary>
        public double Y { get; set; }
    }
}
