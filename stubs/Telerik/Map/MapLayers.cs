// Stand-in for Telerik UI for WPF: MapLayer (attached location and hot spot) and VisualizationLayer.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls.Map
{
    public class MapLayer : ItemsControl
    {
        public static readonly DependencyProperty LocationProperty =
            DependencyProperty.RegisterAttached("Location", typeof(Location), typeof(MapLayer), new PropertyMetadata(Location.Empty));

        public static readonly DependencyProperty HotSpotProperty =
            DependencyProperty.RegisterAttached("HotSpot", typeof(HotSpot), typeof(MapLayer));

        public static Location GetLocation(DependencyObject element)
        {
            return (Location)element.GetValue(LocationProperty);
        }

        public static void SetLocation(DependencyObject element, Location value)
        {
            element.SetValue(LocationProperty, value);
        }

        public static HotSpot GetHotSpot(DependencyObject element)
        {
            return (HotSpot)element.GetValue(HotSpotProperty);
        }

        public static void SetHotSpot(DependencyObject element, HotSpot value)
        {
            element.SetValue(HotSpotProperty, value);
        }
    }

    /// <summary>
    /// A layer of items over the map; selection is kept in SelectedItems. Its template is empty:
    /// the stand-in draws no map, and a layer of thousands of items would otherwise list them all.
    /// </summary>
    public class VisualizationLayer : ItemsControl
    {
        public VisualizationLayer()
        {
            Template = new ControlTemplate(typeof(VisualizationLayer));
        }

        public event SelectionChangedEventHandler SelectionChanged;

        public IList SelectedItems { get; } = new ObservableCollection<object>();
    }
}
