using System;
using System.Collections;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Maps a bound value to Collapsed when it counts as set and to Visible when it is false, zero,
    /// empty or null. Collapsed, unlike Hidden, frees the element's layout space. Only Convert is
    /// overridden here.
    /// </summary>
    public class InverseBoolToVisibilityConverter : BoolToVisibilityConverter
    {
        public override Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture) {
            var visibility = (Visibility)base.Convert(value, targetType, parameter, culture);
            // For example, int 0 and an empty list give Visible and "abc" gives Collapsed. Float
            // is not tested, so a float 0 falls to the null check and collapses.
            if (value is bool)
            {
                return (bool)value ? Visibility.Collapsed : Visibility.Visible;
            }
            else if (value is double)
            {
                return (double)value != 0 ? Visibility.Collapsed : Visibility.Visible;
            }
            else if (value is decimal)
            {
                return (decimal)value != 0 ? Visibility.Collapsed : Visibility.Visible;
            }
            else if (value is int)
            {
                return (int)value != 0 ? Visibility.Collapsed : Visibility.Visible;
            }
            else if (value is string)
            {
                return (string)value != "" ? Visibility.Collapsed : Visibility.Visible;
            }
            else if (value is IList)
            {
                return (value as IList).Count > 0 ? Visibility.Collapsed : Visibility.Visible;
            }
            else
            {
                return value != null ? Visibility.Collapsed : Visibility.Visible;
            }
        }
    }
}
