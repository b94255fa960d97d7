/*
 * A small badge that shows how long remains until an expiration time, either as a coloured block
 * with text such as "1.5d" or "10h", or as a coloured dot. Any change to ExpirationDate or
 * ShowEllipse rebuilds the display from the current UTC time. A helper supplies both the colour
 * and the readable span shown in the tooltip. The display is computed only when a property
 * changes, so it does not refresh by itself as time passes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCExpiration.xaml
    /// </summary>
    public partial class UCExpiration : UserControl
    {
        public static readonly DependencyProperty ExpirationDateProperty = DependencyProperty.Register("ExpirationDate", typeof(DateTime?), typeof(UCExpiration));
        public DateTime? ExpirationDate
        {
            get { return (DateTime?)GetValue(ExpirationDateProperty); }
            set { SetValue(ExpirationDateProperty, value); }
        }

        public static readonly DependencyProperty ShowEllipseProperty = DependencyProperty.Register("ShowEllipse", typeof(bool), typeof(UCExpiration));
        public bool ShowEllipse
        {
            get { return (bool)GetValue(ShowEllipseProperty); }
            set { SetValue(ShowEllipseProperty, value); }
        }

        public UCExpiration()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Property names are compared as strings; other dependency property changes pass through
        /// untouched.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == "ExpirationDate" || e.Property.Name == "ShowEllipse")
            {
                // With no date the control keeps whatever it showed before.
                if (!ExpirationDate.HasValue)
                    return;

                var ExpDate = ExpirationDate.Value;
                // ExpirationDate is treated as a UTC instant; a past date gives a negative span.
                var totalHours = (ExpDate - DateTime.UtcNow).TotalHours;
                var totalDays = (ExpDate - DateTime.UtcNow).TotalDays;
                string expDateStr;

                // More than 24 hours shows days with one decimal, otherwise whole hours: 36 hours
                // gives "1.5d", 10.4 hours gives "10h", and an expired date gives a negative
                // number of hours.
                if (totalHours > 24)
                    expDateStr = string.Format("{0:N1}d", totalDays);
                else
                    expDateStr = string.Format("{0:N0}h", totalHours);

                var expDateTimeSpanStr = Helper.ToReadableString(ExpDate - DateTime.UtcNow);
                // Tooltip text, for example "UTC" followed by the long date, short time and the
                // readable remaining span in brackets.
                var SimTime = $"UTC {ExpDate.ToLongDateString()} {ExpDate.ToShortTimeString()} ({expDateTimeSpanStr})";

                // The helper returns a colour string, which ColorConverter parses into a Color for
                // a solid brush.
                var color = new SolidColorBrush((Color)ColorConverter.ConvertFromString(Helper.RemaintingTimeColor(ExpirationDate, true)));
                Grid.ToolTip = SimTime;

                // Dot mode hides the text and clears the grid background so only the filled
                // ellipse carries the colour.
                if (ShowEllipse)
                {
                    TextBlock.Visibility = Visibility.Collapsed;
                    Ellipse.Visibility = Visibility.Visible;
                    Grid.Background = null;
                    Ellipse.Fill = color;
                }
                else
                {
                    TextBlock.Visibility = Visibility.Visible;
                    Ellipse.Visibility = Visibility.Collapsed;
                    Grid.Background = color;
                    Grid.ToolTip = SimTime;
                    TextBlock.Text = expDateStr;
                }
            }
        }
    }
}
