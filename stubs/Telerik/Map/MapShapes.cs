// Stand-in for Telerik UI for WPF: shapes placed on a map layer.
using System.Windows.Controls;
using System.Windows.Media;

namespace Telerik.Windows.Controls.Map
{
    public abstract class MapShape : Control
    {
        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }
    }

    public class MapEllipse : MapShape
    {
        /// <summary>The top-left corner.</summary>
        public Location Location { get; set; }
    }

    public class MapLine : MapShape
    {
        public Location Point1 { get; set; }

        public Location Point2 { get; set; }
    }

    public class MapPinPoint : Control
    {
        public string Text { get; set; }
    }
}
