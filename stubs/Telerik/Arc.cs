// Stand-in for Telerik UI for WPF: Arc, a ring sector shape.
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;

namespace Telerik.Windows.Shapes
{
    /// <summary>
    /// A band ArcThickness wide inside a circle of Diameter, from StartAngle to EndAngle in
    /// degrees, clockwise from the right.
    /// </summary>
    public sealed class Arc : Shape
    {
        public double ArcThickness { get; set; }

        public double Diameter { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        protected override Geometry DefiningGeometry
        {
            get
            {
                double outer = Diameter / 2, inner = Math.Max(0, outer - ArcThickness);
                double sweep = Math.Min(Math.Abs(EndAngle - StartAngle), 359.999);
                double end = StartAngle + Math.Sign(EndAngle - StartAngle) * sweep;
                bool large = sweep > 180;
                var direction = EndAngle >= StartAngle ? SweepDirection.Clockwise : SweepDirection.Counterclockwise;
                var back = direction == SweepDirection.Clockwise ? SweepDirection.Counterclockwise : SweepDirection.Clockwise;
                var geometry = new StreamGeometry();
                using (var ctx = geometry.Open())
                {
                    ctx.BeginFigure(Point(outer, outer, StartAngle), true, true);
                    ctx.ArcTo(Point(outer, outer, end), new Size(outer, outer), 0, large, direction, true, false);
                    ctx.LineTo(Point(outer, inner, end), true, false);
                    ctx.ArcTo(Point(outer, inner, StartAngle), new Size(inner, inner), 0, large, back, true, false);
                }
                geometry.Freeze();
                return geometry;
            }
        }

        private static Point Point(double center, double radius, double angle)
        {
            double a = angle * Math.PI / 180;
            return new Point(center + radius * Math.Cos(a), center + radius * Math.Sin(a));
        }
    }
}
