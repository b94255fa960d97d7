/*
 * WPF value converters that turn bound model values into display text, font weights or images for
 * XAML bindings. Each class implements IValueConverter on its own and shares no state with the
 * others. WeightConverter alone reads a setting, the global weight-unit choice, on every call, and
 * it also offers a static overload that can be used outside bindings. ConvertBack either hands the
 * value back unchanged or throws, except in TimeSpanConverter, which parses text back into a
 * TimeSpan.
 */
using BrariTec.SharedBusiness;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrariTec.Client
{
    public class WeightConverter : IValueConverter
    {
        /// <summary>
        /// Treats the input as pounds. Under the Lbs setting it prints the number rounded to a
        /// whole value, for example 1234.6 becomes "1,235 lbs" in an en-US culture. Under Kg, or
        /// any other setting, it converts with LbsToKg and prints one decimal. Only double and int
        /// inputs are formatted; any other type, including null, falls through to the null return.
        /// </summary>
        public static string Convert(object value)
        {
            switch (LocalConf.Current.WeightUnits)
            {
                case LocalConf.WeightUnitsEnum.Lbs:
                    if (value is double)
                    {
                        return $"{(double)value:N0} lbs";
                    }
                    else if (value is int)
                    {
                        return $"{(int)value:N0} lbs";
                    }
                    break;
                case LocalConf.WeightUnitsEnum.Kg:
                // default shares the Kg branch, so an unrecognised unit setting displays
                // kilograms.
                default:
                    if (value is double)
                    {
                        return $"{SharedFormulae.LbsToKg((double)value):N1} kg";
                    }
                    else if (value is int)
                    {
                        return $"{SharedFormulae.LbsToKg((int)value):N1} kg";
                    }
                    break;
            }
            return null;
        }

        /// <summary>
        /// Ignores targetType, parameter and the binding culture. The interpolated N0/N1 formatting
        /// follows the current thread culture.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return Convert(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    public class BoolToBoldConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed true gives Bold; false, null or any non-bool value gives Normal.
            if (value is bool && ((bool)value))
            {
                return System.Windows.FontWeights.Bold;
            }
            return System.Windows.FontWeights.Normal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    public class DateTimeDisplayConverter : IValueConverter
    {

        public DateTimeDisplayConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                // Uses the current culture's short date and short time patterns and applies no
                // time-zone conversion, so the value is shown in whatever Kind it carries. Values
                // that are not DateTime pass through unchanged.
                return d.ToShortDateString() + " " + d.ToShortTimeString();
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class DateTimeElapsedConverter : IValueConverter
    {

        public DateTimeElapsedConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is DateTime)
            {
                // Subtracts the current UTC time from the value, so a future time gives positive
                // hours and a past time gives negative hours. For example, a value 90 minutes
                // ahead gives "1.5h". The value's Kind is not checked.
                TimeSpan ts = ((DateTime)value)-DateTime.UtcNow;
                return $"{ts.TotalHours:N1}h";
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class TimeSpanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is TimeSpan)
            {
                // The hh\:mm format shows only the Hours component, so whole days are dropped: 1
                // day 2 h 5 min displays "02:05". Non-TimeSpan input returns UnsetValue, so WPF
                // falls back to the binding's FallbackValue or the property default.
                return ((TimeSpan)value).ToString(@"hh\:mm");
            }
            else
            {
                return System.Windows.DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            TimeSpan ts;
            // Accepts "hh:mm" or four digits such as "0930". The TryParseExact result is not
            // checked, so text that matches neither format yields TimeSpan.Zero, the default left
            // in ts.
            TimeSpan.TryParseExact(value.ToString(), new[] { @"hh\:mm", "hhmm" }, System.Globalization.CultureInfo.InvariantCulture, out ts);
            return ts;
        }
    }

    public class TimeSpanHumanReadableConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is TimeSpan)
            {
                TimeSpan ts = (TimeSpan)value;
                // Seconds are ignored, and each part is added only when it is positive, so a zero
                // or negative span produces an empty string. For example, 2 h 30 min builds " 2h
                // 30min", and the final Trim drops the leading space; 1 d 0 h 5 min gives "1d
                // 5min".
                int d = ts.Days;
                int h = ts.Hours;
                int m = ts.Minutes;

                string disp = string.Empty;
                if (d > 0)
                {
                    disp += $"{d}d";
                }
                if (h > 0)
                {
                    disp += $" {h}h";
                }
                if (m > 0)
                {
                    disp += $" {m}min";
                }
                return disp.Trim();
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>
    /// Used to convert an image's URL into a bitmapimage, for the binding
    /// </summary>
    public class UrlToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            //value is the data from the source object.
            if (value is string)
            {
                string uri = value as string;
                // Only non-blank strings that begin with "http" (which includes https) are loaded
                // through App.ImageSourceFromUrl. Any other value, including relative or pack
                // URIs, is returned as it is.
                if(!string.IsNullOrWhiteSpace(uri) && uri.StartsWith("http"))
                {
                    return App.ImageSourceFromUrl(uri);
                }                
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value; //We don't need this in our case.
        }
    }
}
