// Stand-in for Telerik UI for WPF: Office2019Palette, the theme colours the application sets.
using System.Windows.Media;

namespace Telerik.Windows.Controls
{
    /// <summary>Holds the colours; the stand-in's controls use WPF's own look and ignore them.</summary>
    public class Office2019Palette
    {
        /// <summary>
        /// Telerik's palette feeds these values into its Office2019 theme and starts with that
        /// theme's colours; here every colour starts as default(Color), transparent black, and both
        /// opacities start at 0.
        /// </summary>
        public static Office2019Palette Palette { get; } = new Office2019Palette();

        public Color AccentBackgroundColor { get; set; }

        public Color AccentBorderColor { get; set; }

        public Color AccentMouseOverBackgroundColor { get; set; }

        public Color AccentMouseOverBorderColor { get; set; }

        public Color AccentPressedBackgroundColor { get; set; }

        public Color AlternativeBackgroundColor { get; set; }

        public Color BaseBackgroundColor { get; set; }

        public Color ButtonBackgroundColor { get; set; }

        public Color CheckedForegroundColor { get; set; }

        public Color DisabledBackgroundColor { get; set; }

        public Color DisabledBorderColor { get; set; }

        public Color HeaderBackgroundColor { get; set; }

        public Color HeaderForegroundColor { get; set; }

        public Color HighlightedForegroundColor { get; set; }

        public Color IconColor { get; set; }

        public Color MainBackgroundColor { get; set; }

        public Color MainBorderColor { get; set; }

        public Color MainForegroundColor { get; set; }

        public Color MouseOverBackgroundColor { get; set; }

        public Color PressedBackgroundColor { get; set; }

        public Color ReadOnlyBackgroundColor { get; set; }

        public Color ReadOnlyBorderColor { get; set; }

        public Color SecondaryBackgroundColor { get; set; }

        public Color SecondaryForegroundColor { get; set; }

        public Color ValidationColor { get; set; }

        public double DisabledOpacity { get; set; }

        public double ReadOnlyOpacity { get; set; }
    }
}
