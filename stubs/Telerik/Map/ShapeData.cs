// Stand-in for Telerik UI for WPF: shape data items shown by a VisualizationLayer, and ClusterData.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Media;

namespace Telerik.Windows.Controls.Map
{
    /// <summary>
    /// Telerik's MapShapeData also has HighlightFill and SelectedFill; this stub has only
    /// ShapeFill, so shape data here has no highlighted or selected look.
    /// </summary>
    public abstract class MapShapeData : INotifyPropertyChanged
    {
        private MapShapeFill _shapeFill;

        public event PropertyChangedEventHandler PropertyChanged;

        public MapShapeFill ShapeFill
        {
            get { return _shapeFill; }
            set
            {
                _shapeFill = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ShapeFill)));
            }
        }
    }

    public class PathData : MapShapeData
    {
        public PathGeometryData Data { get; set; }
    }

    public class LineData : MapShapeData
    {
        public Location Point1 { get; set; }

        public Location Point2 { get; set; }
    }

    public class MapShapeFill
    {
        public Brush Fill { get; set; }

        public Brush Stroke { get; set; }

        public double StrokeThickness { get; set; }

        public DoubleCollection StrokeDashArray { get; set; }
    }

    public class PathGeometryData
    {
        public ObservableCollection<PathFigureData> Figures { get; } = new ObservableCollection<PathFigureData>();
    }

    public class PathFigureData
    {
        public Location StartPoint { get; set; }

        public ObservableCollection<PathSegmentData> Segments { get; } = new ObservableCollection<PathSegmentData>();
    }

    public abstract class PathSegmentData
    {
    }

    public class LineSegmentData : PathSegmentData
    {
        public Location Point { get; set; }
    }

    public class QuadraticBezierSegmentData : PathSegmentData
    {
        public Location Point1 { get; set; }

        public Location Point2 { get; set; }
    }

    /// <summary>A group of nearby items shown as one.</summary>
    public class ClusterData
    {
        public IEnumerable<object> Children { get; set; } = new List<object>();
    }
}
