/*
 * Picks a weight label from a MerchandiseType's transportation mode: Cargo gives "Weight per
 * unit:" and any other mode gives "Weight per person:". Values that are not a MerchandiseType pass
 * through unchanged, and ConvertBack returns its input as it came.
 */
using System;
using System.Windows.Data;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class WeightPerUnitTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is MerchandiseType)
            {
                if ((value as MerchandiseType).TransportationMode == BrariTec.Api.MerchandiseTypeTransportationMode.Cargo)
                {
                    return "Weight per unit:";
                }
                else
                {
                    return "Weight per person:";
                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
