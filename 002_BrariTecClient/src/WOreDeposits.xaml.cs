/*
 * Draws two heat maps of ore deposit strength, one for iron ore and one for limestone, over a
 * fixed 0.3° by 0.3° area. Each grid point becomes a white square whose opacity is the deposit
 * value, drawn on a black canvas.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for WOreDeposits.xaml
    /// </summary>
    public partial class WOreDeposits : WindowBase
    {
        public const double StartLat = 47.0;
        public const double EndLat = 47.3;
        public const double StartLng = 6.0;
        public const double EndLng = 6.3;
        /// <summary>
        /// Sampling interval in degrees; it sets how many cells each map has.
        /// </summary>
        public const double Step = 0.001;

        public const int TWidth = 600;
        public const int THeight = 600;
        public WOreDeposits()
        {
            this.InitializeComponent();

            this.Width = 1250;
            this.Height = 700;

            this.Compute(this.Canvas1, MerchandiseTypeShortId.IronOre);
            this.Compute(this.Canvas2, MerchandiseTypeShortId.Limestone);
        }

        private void Compute(Canvas canvas, MerchandiseTypeShortId oreId)
        {
            // (0.3 / 0.001) gives roughly 300 steps per axis, so each map holds about 90,000
            // rectangles, each about 2 pixels square in the 600-pixel canvas.
            double dLat = (EndLat - StartLat) / Step;
            double dLng = (EndLng - StartLng) / Step;

            double wPart = THeight / dLat;
            double hPart = THeight / dLng;

            canvas.Width = TWidth;
            canvas.Height = THeight;
            canvas.Background = Brushes.Black;

            for (int i = 0; i < dLat; i++)
            {
                for (int j = 0; j < dLng; j++)
                {
                    // Each cell is sampled at its lower-left corner, starting exactly at StartLat
                    // and StartLng.
                    double lat = StartLat + (i * Step);
                    double lng = StartLng + (j * Step);

                    double val = SharedIndustryBusiness.GetOreDepositValue(lat, lng, (int)oreId);

                    Rectangle r = new Rectangle { Height = wPart, Width = hPart, Fill = Brushes.White, Opacity = val };
                    // Rows are placed from the bottom, so latitude increases upward and longitude
                    // increases to the right.
                    Canvas.SetBottom(r, i * wPart);
                    Canvas.SetLeft(r, j * hPart);

                    canvas.Children.Add(r);
                }
            }
        }
    }
}
