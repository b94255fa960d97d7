/*
 * Shortens a boxed decimal amount for display: below 1,000 it prints whole units with "Cr", and
 * above that it divides down to one decimal and adds K, M, B or T. The WPF Convert forwards to the
 * static Convert.
 */
using System;
using System.Windows.Data;

namespace BrariTec.Client
{
    public class AmountDisplayConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        public static string Convert(object value)
        {
            decimal amount = (decimal)value;

            if (Math.Abs(amount) < 1000)
            {
                return $"{(amount):n0} Cr";
            }
            // Bands compare Math.Abs, so -2500 gives "-2.5 K"; rounding can reach a band's edge,
            // as 999999 / 1000 = 999.999 prints as 1,000.0 K, with separators following the
            // current culture.
            if (Math.Abs(amount) < 1000000)
            {
                return $"{(amount / 1000):n1} K";
            }
            if (Math.Abs(amount) < 1000000000)
            {
                return $"{(amount / 1000000):n1} M";
            }
            if (Math.Abs(amount) < 1000000000000)
            {
                return $"{(amount / 1000000000):n1} B";
            }
            return $"{(amount / 1000000000000):n1} T";

        }
    }
}
