/*
 * Turns a bound value into Visible when it counts as set and Hidden otherwise, so the element
 * keeps its layout space while invisible. Convert is virtual so subclasses can replace the
 * mapping.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Data;

namespace BrariTec.Client
{
    public class BoolToVisibilityHiddenConverter : IValueConverter
    {
        public virtual Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Types are tested in order: bool by value, the four numeric types against zero,
            // strings against empty and lists by Count. Any other type counts only on being
            // non-null, so a long 0 shows as Visible; a whitespace string is not empty, so it
            // shows too.
            if (value is bool)
            {
                return (bool)value ? Visibility.Visible : Visibility.Hidden;
            }
            else if (value is double)
            {
                return (double)value != 0 ? Visibility.Visible : Visibility.Hidden;
            }
            else if (value is float)
            {
                return (float)value != 0 ? Visibility.Visible : Visibility.Hidden;
            }
            else if (value is decimal)
            {
                return (decimal)value != 0 ? Visibility.Visible : Visibility.Hidden;
            }
            else if (value is int)
            {
                return (int)value != 0 ? Visibility.Visible : Visibility.Hidden;
            }
            else if (value is string)
            {
                return (string)value != "" ? Visibility.Visible : Visibility.Hidden;
            }
            else if (value is IList)
            {
                return (value as IList).Count > 0 ? Visibility.Visible : Visibility.Hidden;
            }
            else
            {
                return value != null ? Visibility.Visible : Visibility.Hidden;
            }
        }
        public Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            return true;
        }
    }
}
