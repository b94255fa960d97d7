/*
 * Two one-way WPF binding converters turn a PlayerStatsTrend value into either an image path under
 * /Views/Images/Trend or a short label for leaderboard rows. Both cast the bound value directly,
 * and an enum value outside the four handled cases yields an empty string. Converting back is
 * refused in both with NotSupportedException.
 */
using BrariTec.Api;
using System;
using System.Globalization;
using System.Windows.Data;

namespace BrariTec.Client
{
    public class TrendImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing requires the bound value to be a PlayerStatsTrend: another type throws
            // InvalidCastException and null throws NullReferenceException.
            PlayerStatsTrend trend = (PlayerStatsTrend)value;
            string image = "";
            switch (trend)
            {
                case PlayerStatsTrend.New:
                    image = "/Views/Images/Trend/new.png"; break;
                case PlayerStatsTrend.Up:
                    image = "/Views/Images/Trend/up.png"; break;
                case PlayerStatsTrend.Down:
                    image = "/Views/Images/Trend/down.png"; break;
                case PlayerStatsTrend.Same:
                    image = "/Views/Images/Trend/same.png"; break;
            }
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Bindings using this converter must be one-way; a two-way binding raises here when
            // the target value changes.
            throw new NotSupportedException();
        }
    }

    public class TrendTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            PlayerStatsTrend trend = (PlayerStatsTrend)value;
            // Up and Down carry no count of places moved; only the direction is shown.
            string text = "";
            switch (trend)
            {
                case PlayerStatsTrend.New:
                    text = "New in the leaderboard"; break;
                case PlayerStatsTrend.Up:
                    text = "Up"; break;
                case PlayerStatsTrend.Down:
                    text = "Down"; break;
                case PlayerStatsTrend.Same:
                    text = "Same rank as last week"; break;
            }
            return text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
