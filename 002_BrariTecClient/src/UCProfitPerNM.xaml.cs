/*
 * Profit indicator that redraws whenever ValuePerLbsPerNM changes: Helper supplies a color string
 * for the ellipse fill, and the text shows the value in thousandths, or "+" from 1 upward.
 */
using System.Windows;
using System.Windows.Media;

namespace BrariTec.Client
{
    public partial class UCProfitPerNM
    {
        public UCProfitPerNM()
        {
            InitializeComponent();
        }

        public double ValuePerLbsPerNM
        {
            get { return (double)GetValue(ValuePerLbsPerNMProperty); }
            set { SetValue(ValuePerLbsPerNMProperty, value); }
        }

        public static readonly DependencyProperty ValuePerLbsPerNMProperty =
            DependencyProperty.Register(nameof(ValuePerLbsPerNM), typeof(double), typeof(UCProfitPerNM));

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property.Name == nameof(ValuePerLbsPerNM))
            {
                // ColorConverter parses the string Helper returns, so a string it cannot parse
                // throws here.
                Color fromRGB = (Color)ColorConverter.ConvertFromString(Helper.GetPayPerLbsPerNMColor(ValuePerLbsPerNM));
                Ellipse.Fill = new SolidColorBrush(fromRGB);
                if (ValuePerLbsPerNM < 1d)
                {
                    // Example: 0.4231 becomes 423.1 and is shown as "423"; a negative value also
                    // takes this branch, so -0.002 shows "-2".
                    TextBlock.Text = (string.Format("{0:N0}", ValuePerLbsPerNM * 1000d));
                }
                else
                {
                    TextBlock.Text = "+";
                }
            }
        }
    }
}
