// Stand-in for Telerik UI for WPF: namespaces the client imports without using a type from them.
namespace Telerik.Windows
{
    /// <summary>
    /// Telerik has no such class; declaring any type makes the namespace exist, so a using
    /// directive for it compiles.
    /// </summary>
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.Primitives
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.Navigation
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.ChartView
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.Chart
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.Charting
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.RibbonView
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.RadialMenu
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.Gauge
{
    internal static class Placeholder { }
}

namespace Telerik.Windows.Controls.DataVisualization.Map
{
    internal static class Placeholder { }
}
