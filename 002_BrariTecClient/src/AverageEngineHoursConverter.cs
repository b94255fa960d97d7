/*
 * Binds an aircraft to the mean hours of its engines, rounded to a whole number, or 0 when the
 * bound aircraft is null.
 */
using BrariTec.Api;
using System;
using System.Linq;
using System.Windows.Data;

namespace BrariTec.Client
{
    public class AverageEngineHoursConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Aircraft aircraft = (Aircraft)value;
            if (aircraft == null)
            {
                return 0;
            }
            double sum = 0;
            foreach (Engine e in aircraft.Engines)
            {
                sum += e.EngineHours;
            }
            // Convert.ToInt32 rounds halves to even, so engines at 100 and 101 hours average 100.5
            // and show 100.
            return System.Convert.ToInt32(sum / aircraft.Engines.Count());
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return 2;
        }
    }
}
