/*
 * Weight converters for WPF bindings that read LocalConf.Current.WeightUnits on every call, so a
 * unit change applies from the next conversion. Weights pass through as pounds, or are converted
 * with SharedFormulae between pounds and kilograms. WeightConverterNoUnit converts numbers both
 * ways, and the don't-display-zero converter formats through it. The two unit-label converters
 * ignore the bound value. Those three display converters hand ConvertBack values back untouched.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrariTec.Client
{
    public class WeightConverterNoUnit : IValueConverter
    {
        /// <summary>
        /// In Lbs mode the value passes through unchanged; any other setting converts pounds to
        /// kilograms with LbsToKg.
        /// </summary>
        public static double Convert(double lbs)
        {
            if (LocalConf.Current.WeightUnits == LocalConf.WeightUnitsEnum.Lbs)
                return lbs;

            return BrariTec.SharedBusiness.SharedFormulae.LbsToKg(lbs);
        }

        /// <summary>
        /// Inverse of Convert: a value typed in kilograms is turned back into pounds with KgToLbs,
        /// so the bound source keeps pounds.
        /// </summary>
        public static double ConvertBack(double value)
        {
            if (LocalConf.Current.WeightUnits == LocalConf.WeightUnitsEnum.Lbs)
                return value;

            return BrariTec.SharedBusiness.SharedFormulae.KgToLbs(value);
        }


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
                return Convert((double)value);

            // The unboxed int widens to double and reaches the static overload, so an int source
            // comes back as a boxed double, not an int.
            if (value is int)
                return Convert((int)value);

            // Null and any other type are returned as given, with no conversion.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double)
                return ConvertBack((double)value);

            // As in Convert, an int input yields a double, which the binding must be able to
            // accept.
            if (value is int)
                return ConvertBack((int)value);

            return value;
        }
    }



    public class WeightConverterNoUnitDontDisplayZero : IValueConverter
    {
        /// <summary>
        /// Zero (double or int) gives an empty string so zero weights show blank. Pounds get no
        /// decimals (N0) and kilograms one (N1); for example 1234.56 in Lbs mode becomes "1,235" in
        /// an en-US culture. ToString uses the thread's current culture, not the culture argument
        /// of the binding.
        /// </summary>
        public static string Convert(object value)
        {
            if (value is double)
            {
                if ((double)value == 0)
                    return "";

                if (LocalConf.Current.WeightUnits == LocalConf.WeightUnitsEnum.Lbs)
                    return WeightConverterNoUnit.Convert((double)value).ToString("N0");
                else
                    return WeightConverterNoUnit.Convert((double)value).ToString("N1");
            }
            else if(value is int)
            {
                if ((int)value == 0)
                    return "";

                if (LocalConf.Current.WeightUnits == LocalConf.WeightUnitsEnum.Lbs)
                    return WeightConverterNoUnit.Convert((int)value).ToString("N0");
                else
                    return WeightConverterNoUnit.Convert((int)value).ToString("N1");
            }

            // Any other type, null included, shows "N/A".
            return "N/A";
        }


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value);
        }

        /// <summary>
        /// The formatted string is not parsed back; the binding receives the display text as it is.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }


    public class WeightConverterOnlyUnit : IValueConverter
    {
        /// <summary>
        /// The leading space lets the label follow a number directly.
        /// </summary>
        public static string Convert()
        {
            if (LocalConf.Current.WeightUnits == LocalConf.WeightUnitsEnum.Lbs)
                return " lbs";
            else
                return " kg";
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }


    public class WeightConverterOnlyUnitWithParenthesis : IValueConverter
    {
        /// <summary>
        /// Unlike WeightConverterOnlyUnit, there is no leading space here.
        /// </summary>
        public static string Convert()
        {
            if (LocalConf.Current.WeightUnits == LocalConf.WeightUnitsEnum.Lbs)
                return "(lbs)";
            else
                return "(kg)";
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
