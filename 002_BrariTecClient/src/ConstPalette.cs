/*
 * Application palette as WPF Color values, each parsed by ColorConverter when the class is first
 * used. The strings are #AARRGGBB with alpha FF, fully opaque, except OA_Rouge, whose six-digit
 * #RRGGBB form ColorConverter also reads as opaque, and MouseOverBackgroundColor, which uses the
 * name Red. ConvertFromString returns object, hence the casts; a string it cannot parse would
 * throw during type initialization. The fields are static but not readonly, so code can replace
 * them at run time.
 */
using System.Windows.Media;

namespace BrariTec.Client
{
    public static class ConstPalette
    {
        public static Color AccentBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF2859A1");
        public static Color AccentBorderColor = (Color)ColorConverter.ConvertFromString("#FF2859A1");
        public static Color AccentMouseOverBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF161C24");
        public static Color AccentMouseOverBorderColor = (Color)ColorConverter.ConvertFromString("#FF2859A1");
        public static Color AccentPressedBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF1F2833");

        /// <summary>
        /// Several entries repeat one value, e.g. #FF1F2833 for MainBackground, HeaderBackground,
        /// BaseBackground and AccentPressedBackground; they are separate fields, so changing one
        /// leaves the others unchanged.
        /// </summary>
        public static Color MainBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF1F2833");
        public static Color MainBorderColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");

        public static Color SecondaryBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF52606D");

        public static Color ButtonBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF2859A1");

        public static Color HeaderBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF1F2833");

        public static Color AlternativeBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");
        public static Color BaseBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF1F2833");

        public static Color MouseOverBackgroundColor = (Color)ColorConverter.ConvertFromString("Red");
        public static Color PressedBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF161C24");

        public static Color MainForegroundColor = (Color)ColorConverter.ConvertFromString("#FFC7C7C7");
        public static Color SecondaryForegroundColor = (Color)ColorConverter.ConvertFromString("#FFF5F7FA");
        public static Color HeaderForegroundColor = (Color)ColorConverter.ConvertFromString("#FFDADADA");
        public static Color HighlightedForegroundColor = (Color)ColorConverter.ConvertFromString("#FFEE8700");
        public static Color CheckedForegroundColor = (Color)ColorConverter.ConvertFromString("#FFCECECE");

        public static Color IconColor = (Color)ColorConverter.ConvertFromString("#FF9AA4B0");

        public static Color DisabledBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF3E4C59");
        public static Color DisabledBorderColor = (Color)ColorConverter.ConvertFromString("#FF3E4C59");

        public static Color ReadOnlyBackgroundColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");
        public static Color ReadOnlyBorderColor = (Color)ColorConverter.ConvertFromString("#FF323F4B");

        public static Color ValidationColor = (Color)ColorConverter.ConvertFromString("#FFEE8700");
        public static Color OA_Rouge = (Color)ColorConverter.ConvertFromString("#EB432C");
        
    }
}
