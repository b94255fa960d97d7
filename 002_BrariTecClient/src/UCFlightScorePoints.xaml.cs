/*
 * Draws a score as a ring of arc segments, one for each ScoreUpdateStep in MaxScore. Earned
 * segments are solid green and the rest are faded red, and the score also appears as text. Any
 * change to the three dependency properties rebuilds the whole ring from scratch through
 * ComputeEllipses.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Persistence.Services;
using Telerik.Windows.Shapes;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightScorePoints.xaml
    /// </summary>
    public partial class UCFlightScorePoints : UserControl
    {
        public UCFlightScorePoints()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so all three properties default to 0 and nothing is drawn
        /// until ScoreUpdateStep is set.
        /// </summary>
        public static readonly DependencyProperty MaxScoreProperty =
            DependencyProperty.Register(
            "MaxScore",
            typeof(int),
            typeof(UCFlightScorePoints));

        public int MaxScore
        {
            get { return (int)GetValue(MaxScoreProperty); }
            set { SetValue(MaxScoreProperty, value); }
        }

        public static readonly DependencyProperty ScoreProperty =
            DependencyProperty.Register(
            "Score",
            typeof(int),
            typeof(UCFlightScorePoints));

        public int Score
        {
            get { return (int)GetValue(ScoreProperty); }
            set { SetValue(ScoreProperty, value); }
        }

        public static readonly DependencyProperty ScoreUpdateStepProperty =
            DependencyProperty.Register(
            "ScoreUpdateStep",
            typeof(int),
            typeof(UCFlightScorePoints));

        public int ScoreUpdateStep
        {
            get { return (int)GetValue(ScoreUpdateStepProperty); }
            set { SetValue(ScoreUpdateStepProperty, value); }
        }

        /// <summary>
        /// Each change of Score, MaxScore or ScoreUpdateStep redraws, so setting all three redraws
        /// up to three times.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.Name == "Score")
            {
                ComputeEllipses();
            }
            else if (e.Property.Name == "MaxScore")
            {
                ComputeEllipses();
            }
            else if (e.Property.Name == "ScoreUpdateStep")
            {
                ComputeEllipses();
            }
        }

        private void ComputeEllipses()
        {
            // A zero step would divide by zero below; returning here leaves the previous arcs and
            // text as they were.
            if (ScoreUpdateStep == 0)
            {
                return;
            }
            // remove existing arcs
            Grid.Children.Clear();

            // Integer division: MaxScore 100 with step 20 gives 5 segments, and Score 45 gives 2
            // filled ones; a MaxScore below the step gives 0 segments and an empty ring.
            var nb = MaxScore / ScoreUpdateStep;
            var nbFilled = Score / ScoreUpdateStep;

            // angle step for each circle
            var stepAngle = 360.0 / nb;
            // With 5 segments each spans 72 degrees less a 20-degree gap, so segment 0 runs 0 to
            // 52 and segment 1 runs 72 to 124; a lone segment keeps only a 0.1 gap and stays
            // almost a full circle.
            var separation = nb == 1 ? 0.1 : 20.0;
            int diameter = 30;
            int arcThickness = 3;
            var sbGreen = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#17aa17"));
            var sbRed = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#f44336"));

            // compute each
            for (int i = 0; i < nb; i++)
            {
                double startAngle = i * stepAngle;
                double endAngle = (i + 1) * stepAngle - separation;
                var filled = i < nbFilled;
                var color = i < nbFilled ? sbGreen : sbRed;
                // Unearned segments get half opacity as well as the red color.
                var opacity = filled ? 1.0 : 0.5;

                var arc = new Arc()
                {
                    VerticalAlignment = VerticalAlignment.Center,
                    HorizontalAlignment = HorizontalAlignment.Center,
                    Diameter = diameter,
                    Width = diameter,
                    Height = diameter,
                    ArcThickness = arcThickness,
                    StrokeThickness = 0.0,
                    StartAngle = startAngle,
                    EndAngle = endAngle,
                    Fill = color,
                    Opacity = opacity
                };
                Grid.Children.Add(arc);
            }

            // The text is refreshed even when no arcs were drawn.
            TextBlock.Text = $"{Score}";
        }
    }
}
