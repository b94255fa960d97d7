/*
 * Shows a sun or a night image for an airport at a given moment and puts the UTC sunrise and
 * sunset times in the tooltip. Any change to Airport, DateTime or TimeSpan reruns the check in
 * OnPropertyChanged. It picks the moment, asks SunTimes for the rise and set times, widens
 * daylight by half an hour on each side, and then toggles the two images.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCSuntimes.xaml
    /// </summary>
    public partial class UCSuntimes : UserControl
    {
        public static readonly DependencyProperty AirportProperty =
DependencyProperty.Register("Airport", typeof(Airport), typeof(UCSuntimes));

        public Airport Airport
        {
            get { return (Airport)GetValue(AirportProperty); }
            set { SetValue(AirportProperty, value); }
        }

        public static readonly DependencyProperty DateTimeProperty =
DependencyProperty.Register("DateTime", typeof(DateTime), typeof(UCSuntimes));

        public DateTime DateTime
        {
            get { return (DateTime)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }

        public static readonly DependencyProperty TimeSpanProperty =
DependencyProperty.Register("TimeSpan", typeof(TimeSpan), typeof(UCSuntimes));

        public TimeSpan TimeSpan
        {
            get { return (TimeSpan)GetValue(TimeSpanProperty); }
            set { SetValue(TimeSpanProperty, value); }
        }

        public UCSuntimes()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Only these three properties affect the result, so changes to any other dependency
            // property are passed to the base and otherwise ignored.
            if (e.Property.Name == "DateTime" || e.Property.Name == "Airport"
                || e.Property.Name == "TimeSpan")
            {
                // When DateTime is unset but TimeSpan is set, the moment becomes today's UTC date
                // plus that offset; a TimeSpan of 14:30 gives today at 14:30 UTC.
                DateTime dte = this.DateTime;

                //Create a datetime to calculate sunrise and sunset,
                //  depending on the TimeSpan.
                if (this.DateTime == default(DateTime))
                    if (this.TimeSpan != default(TimeSpan))
                    {
                        //Set current date to DateTime
                        dte = DateTime.UtcNow.Date;
                        //Add timespan
                        dte = dte.Add(this.TimeSpan);
                    }

                // With no moment or no airport there is nothing to compute, so the images and
                // tooltip keep their previous state.
                if (dte == default(DateTime) ||
                    this.Airport == null)
                    return;

                DateTime sunrise = default(DateTime);
                DateTime sunset = default(DateTime);
                bool no_sunrise = false;
                bool no_sunset = false;
                // If the call throws before setting them, sunrise and sunset both stay at
                // default(DateTime). They are then equal, the else branch below sees the moment as
                // after sunrise, and the control shows day.
                try
                {
                    SunTimes.Instance.CalculateSunRiseSetTimes(this.Airport.Latitude, 
                        this.Airport.Longitude, dte,
                    0, ref sunrise, ref sunset, 
                        ref no_sunrise, ref no_sunset);

                    // The half hour before sunrise and after sunset counts as day, and the tooltip
                    // shows these shifted times rather than the raw ones.
                    sunrise = sunrise.AddMinutes(-30);
                    sunset = sunset.AddMinutes(30);
                }
                catch (Exception)
                { }

                //Check, whether its night or day
                bool isnight = false;
                if (sunrise < sunset)
                {
                    if (dte >= sunrise &&
                        dte <= sunset)
                        isnight = false;
                    else
                        isnight = true;
                }
                else
                {
                    // In UTC the sunset can fall before the sunrise, so day is everything outside
                    // the gap between them. With sunrise at 12:00 and sunset at 01:00, a moment of
                    // 23:00 is day and 05:00 is night.
                    if (dte <= sunset ||
                        dte >= sunrise)
                        isnight = false;
                    else
                        isnight = true;
                }


                ToolTip = string.Format("Sunrise: {0:HH:mm} UTC\r\nSunset: {1:HH:mm} UTC", sunrise, sunset);
                if (isnight)
                {
                    this.SunImage.Visibility = System.Windows.Visibility.Collapsed;
                    this.NightImage.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    this.SunImage.Visibility = System.Windows.Visibility.Visible;
                    this.NightImage.Visibility = System.Windows.Visibility.Collapsed;
                }

            }
        }
    }
}
