/*
 * Holds one chart point: a numeric X position and its value.
 */
namespace BrariTec.Client
{
    public class ChartXYDoublePoint
    {
        public double X { get; set; }
        public double Value { get; set; }
    }
}
