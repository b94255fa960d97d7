/*
 * Returns a size for a map cluster: 30 plus 20 per aircraft in the cluster, matching the one line
 * per aircraft built by ClusterAircraftsConverter.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class ClusterAircraftsHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            int result = 0;
            var data = value as ClusterData;
            // Three aircraft give 30 + 3 * 20 = 90; a value that is not ClusterData gives 0.
            if (data != null)
            {
                var l = data.Children.Select(c => c as VMGlobalAircraft).Select(a => a.Aircraft.AircraftType.DisplayName);
                result = 30+(l.Count() * 20);
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
