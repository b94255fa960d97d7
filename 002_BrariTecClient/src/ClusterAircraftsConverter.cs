/*
 * Builds the text for a map cluster: one line per aircraft in the cluster, each showing its
 * aircraft type's display name.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class ClusterAircraftsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string result = "";
            var data = value as ClusterData;
            // Any value that is not ClusterData, null included, yields an empty string; each child
            // is taken to be a VMGlobalAircraft.
            if (data != null)
            {
                var l = data.Children.Select(c => c as VMGlobalAircraft).Select(a => a.Aircraft.AircraftType.DisplayName);
                result = string.Join("\n", l);
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
