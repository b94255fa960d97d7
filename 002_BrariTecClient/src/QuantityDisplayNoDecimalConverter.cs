/*
 * Same magnitude scaling as QuantityDisplayConverter, but values under 1000 show no decimals and
 * the suffix follows the number with no space; other types and null show as 0. ConvertBack is not
 * supported, so bindings must be one-way.
 */
using System;
using System.Windows.Data;

namespace BrariTec.Client
{
    public class QuantityDisplayNoDecimalConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Example: 42.6 gives "43", 1500 gives "1.5K" and -3200000 gives "-3.2M"; 999.6 gives
        /// "1,000" because rounding happens after the range test.
        /// </summary>
        public static string Convert(object qty)
        {
            var value = 0.0;

            if (qty is double)
                value = (double)qty;
            else if (qty is int)
                value = (int)qty;
            else if (qty is decimal)
                value = (double)(decimal)qty;

            // < 1k
            if (Math.Abs(value) < 1000)
                return string.Format("{0:n0}", value);
            else if (Math.Abs(value) < 1000000)
                return string.Format("{0:n1}K", value / 1000.0);
            else if (Math.Abs(value) < 1000000000)
                return string.Format("{0:n1}M", value / 1000000.0);
            else if (Math.Abs(value) < 1000000000000)
                return string.Format("{0:n1}B", value / 1000000000.0);
            else
                return string.Format("{0:n1}T", value / 1000000000000.0);
        }

    }
}
