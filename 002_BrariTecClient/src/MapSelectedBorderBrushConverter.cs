/*
 * Turns a bool into a border brush: true gives red and false gives white. Any non-bool value is
 * returned unchanged, and ConvertBack returns its input as it came.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;

namespace BrariTec.Client
{
    public class MapSelectedBorderBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                if ((bool)value)
                {
                    return Brushes.Red;
                }
                else
                {
                    return Brushes.White;
                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
