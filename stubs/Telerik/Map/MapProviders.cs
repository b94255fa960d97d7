// Stand-in for Telerik UI for WPF: map providers (settings only; no tiles are fetched).
using System.Net.Cache;
using System.Windows;

namespace Telerik.Windows.Controls.Map
{
    public abstract class MapProviderBase : DependencyObject
    {
    }

    public class TiledProvider : MapProviderBase
    {
        public bool IsTileCachingEnabled { get; set; }

        public RequestCacheLevel RequestCacheLevel { get; set; }
    }

    public class ArcGisMapProvider : TiledProvider
    {
        public ArcGisMapMode Mode { get; set; }
    }

    public enum ArcGisMapMode
    {
        DarkGray,
    }

    public enum MapMode
    {
        Aerial,
    }
}
