// Stand-in for Telerik UI for WPF: RadMap, shown as a plain ItemsControl of its layers.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    using Telerik.Windows.Controls.Map;

    /// <summary>
    /// Holds the view (centre and zoom level) and converts between the control's surface and
    /// degrees with a flat projection of 256 pixels for 360 degrees at zoom level 0.
    /// </summary>
    public class RadMap : ItemsControl, IDisposable
    {
        public static readonly DependencyProperty CenterProperty = DependencyProperty.Register(
            nameof(Center), typeof(Location), typeof(RadMap),
            new PropertyMetadata(new Location(0, 0),
                (d, e) => { ((RadMap)d)._center = (Location)e.NewValue; ((RadMap)d).CenterChanged?.Invoke(d, EventArgs.Empty); }));

        public static readonly DependencyProperty ZoomLevelProperty = DependencyProperty.Register(
            nameof(ZoomLevel), typeof(int), typeof(RadMap),
            new PropertyMetadata(1,
                (d, e) => { ((RadMap)d)._zoomLevel = (int)e.NewValue; ((RadMap)d).ZoomChanged?.Invoke(d, EventArgs.Empty); }));

        // The view as last set, so that the conversions below can be read off the UI thread too.
        private Location _center = new Location(0, 0);
        private int _zoomLevel = 1;
        private Size _size;

        public RadMap()
        {
            SizeChanged += (s, e) => _size = e.NewSize;
        }

        public event EventHandler CenterChanged;

        public event EventHandler ZoomChanged;

        public Location Center
        {
            get { return (Location)GetValue(CenterProperty); }
            set { SetValue(CenterProperty, value); }
        }

        public int ZoomLevel
        {
            get { return (int)GetValue(ZoomLevelProperty); }
            set { SetValue(ZoomLevelProperty, value); }
        }

        public MapProviderBase Provider { get; set; }

        /// <summary>The visible area.</summary>
        public LocationRect LocationRect
        {
            get { return new LocationRect(GetLocation(new Point(0, 0)), GetLocation(new Point(_size.Width, _size.Height))); }
        }

        /// <summary>The visible area: X is the west longitude, Y the south latitude.</summary>
        public Rect GeographicalBounds
        {
            get
            {
                var r = LocationRect;
                return new Rect(r.West, r.South, Math.Max(0, r.Width), Math.Max(0, r.Height));
            }
        }

        private double DegreesPerPixel => 360.0 / (256 * Math.Pow(2, _zoomLevel));

        /// <summary>Size in degrees (Width: longitude, Height: latitude) of an area of the surface.</summary>
        public Size GetLatitudeLongitudeSize(Location location, double width, double height)
        {
            return new Size(width * DegreesPerPixel, height * DegreesPerPixel);
        }

        internal Location GetLocation(Point point)
        {
            return new Location(
                _center.Latitude - (point.Y - _size.Height / 2) * DegreesPerPixel,
                _center.Longitude + (point.X - _size.Width / 2) * DegreesPerPixel);
        }

        /// <summary>Centres on the box and takes the closest zoom level that shows all of it.</summary>
        public void SetView(LocationRect bounds)
        {
            Center = new Location((bounds.North + bounds.South) / 2, (bounds.East + bounds.West) / 2);
            if (ActualWidth <= 0 || ActualHeight <= 0 || bounds.IsEmpty) return;
            int zoom = 20;
            while (zoom > 1 && (bounds.Width * 256 * Math.Pow(2, zoom) / 360 > ActualWidth
                || bounds.Height * 256 * Math.Pow(2, zoom) / 360 > ActualHeight))
            {
                zoom--;
            }
            ZoomLevel = zoom;
        }

        public void Dispose()
        {
        }
    }
}
