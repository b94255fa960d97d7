/*
 * Maps a bound value to a Visibility by checking its runtime type in a fixed order: bool, double,
 * decimal, int, string, IList, then a plain null test. Each type has its own emptiness rule.
 * ConvertBack only recognises Visibility values. Both methods are virtual, so a derived converter
 * can change either direction.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Data;

namespace BrariTec.Client
{
    /// <summary>
    /// Shows an element for a truthy value and collapses it otherwise: true, a non-zero number, a
    /// non-empty string, a list with items, or any other non-null value.
    /// </summary>
    public class BoolToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// The type tests run top to bottom, so only bool, double, decimal and int get a zero test.
        /// A boxed long, float or short with the value 0 reaches the final null check and is shown.
        /// </summary>
        public virtual Object Convert(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is bool)
            {
                return (bool)value ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (value is double)
            {
                return (double)value != 0 ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (value is decimal)
            {
                return (decimal)value != 0 ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (value is int)
            {
                return (int)value != 0 ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (value is string)
            {
                // Only the empty string collapses; a string of spaces such as " " counts as
                // non-empty and is shown.
                return (string)value != "" ? Visibility.Visible : Visibility.Collapsed;
            }
            else if (value is IList)
            {
                return (value as IList).Count > 0 ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                // Reached by every other type, so any non-null object shows and a null binding
                // collapses.
                return value != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public virtual Object ConvertBack(Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture)
        {
            // Hidden and Collapsed both give false, and a value that is not a Visibility also
            // gives false instead of throwing.
            return value is Visibility && (Visibility)value == Visibility.Visible;
        }
    }
}
