/*
 * Negates the truthiness of a bound value for boolean properties, using the same rules in both
 * directions. A two-way bool binding therefore round-trips: true becomes false going out and false
 * comes back as true.
 */
using System;
using System.Windows.Data;

namespace BrariTec.Client
{
    // Converts input to true when input is:
    // - bool with the value 'false'
    // - double with the value '0'
    // - decimal with the value '0'
    // - integer with the value '0'
    // - string that is empty
    // - null value

    public class InverseBoolConverter : IValueConverter
    {
        public Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            bool result = false;
            // Only the listed types are unwrapped; a float 0, an empty list or any other non-null
            // object gives false, and a whitespace string is not empty, so " " gives false.
            if (value is bool)
            {
                result = !(bool)value;
            }
            else if (value is double)
            {
                result = (double)value == 0;
            }
            else if (value is decimal)
            {
                result = (decimal)value == 0;
            }
            else if (value is int)
            {
                result = (int)value == 0;
            }
            else if (value is string)
            {
                result = (string)value == "";
            }
            else
            {
                result = value == null;
            }
            return result;
        }
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Mirrors Convert line for line, so a target edited to false flows back as true to the
            // source.
            bool result = false;
            if (value is bool)
            {
                result = !(bool)value;
            }
            else if (value is double)
            {
                result = (double)value == 0;
            }
            else if (value is decimal)
            {
                result = (decimal)value == 0;
            }
            else if (value is int)
            {
                result = (int)value == 0;
            }
            else if (value is string)
            {
                result = (string)value == "";
            }
            else
            {
                result = value == null;
            }
            return result;
        }
    }
}
