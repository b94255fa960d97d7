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
        private Location _center = new Location(0, 0);
        private int _zoomLevel = 1;

        public event EventHandler CenterChanged;

        public event EventHandler ZoomChanged;

        public Location Center
        {
            get { return _center; }
            set
            {
                if (_center == value) return;
                _center = value;
                CenterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int ZoomLevel
        {
            get { return _zoomLevel; }
            set
            {
                if (_zoomLevel == value) return;
                _zoomLevel = value;
                ZoomChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public MapProviderBase Provider { get; set; }

        /// <summary>The visible area.</summary>
        public LocationRect LocationRect
        {
            get { return new LocationRect(GetLocation(new Point(0, 0)), GetLocation(new Point(ActualWidth, ActualHeight))); }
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

        private double DegreesPerPixel => 360.0 / (256 * Math.Pow(2, ZoomLevel));

        /// <summary>Size in degrees (Width: longitude, Height: latitude) of an area of the surface.</summary>
        public Size GetLatitudeLongitudeSize(Location location, double width, double height)
        {
            return new Size(width * DegreesPerPixel, height * DegreesPerPixel);
        }

        internal Location GetLocation(Point point)
        {
            return new Location(
                Center.Latitude - (point.Y - ActualHeight / 2) * DegreesPerPixel,
                Center.Longitude + (point.X - ActualWidth / 2) * DegreesPerPixel);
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
