/*
 * Shows a three-step level picker whose display is refreshed by one routine. Clicking a level box,
 * or setting Level or BoostType, lights the indicators up to that level and paints rectangles 2
 * and 3 in the boost type's color. Clicks are written back into Level.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace BrariTec.Client
{
    /// <summary>
    /// Lógica de interacción para UCBoostLevelSelector.xaml
    /// </summary>
    public partial class UCBoostLevelSelector : UserControl
    {
        /// <summary>
        /// Registered without metadata, so Level starts at 0, and all indicators stay inactive
        /// until a level is chosen.
        /// </summary>
        public static readonly DependencyProperty LevelProperty = DependencyProperty.Register("Level", typeof(int), typeof(UCBoostLevelSelector));
        public static readonly DependencyProperty BoostProperty = DependencyProperty.Register("Boost", typeof(AirportBoost), typeof(UCBoostLevelSelector));
        public static readonly DependencyProperty BoostTypeProperty = DependencyProperty.Register("BoostType", typeof(AirportBoostType), typeof(UCBoostLevelSelector));
        public int Level
        {
            get { return (int)GetValue(LevelProperty); }
            set
            {
                SetValue(LevelProperty, value);
            }
        }
        public AirportBoost Boost
        {
            get { return (AirportBoost)GetValue(BoostProperty); }
            set
            {
                SetValue(BoostProperty, value);
            }
        }
        public AirportBoostType BoostType
        {
            get { return (AirportBoostType)GetValue(BoostTypeProperty); }
            set
            {
                SetValue(BoostTypeProperty, value);
            }
        }
        public UCBoostLevelSelector()
        {
            InitializeComponent();

            // Each box passes its own fixed level, and SelectLevel then stores it in Level.
            BoostLevel1ClickBox.Command = new BaseCommand(() => {
                SelectLevel(1);
            });
            BoostLevel2ClickBox.Command = new BaseCommand(() => {
                SelectLevel(2);
            });
            BoostLevel3ClickBox.Command = new BaseCommand(() => {
                SelectLevel(3);
            });
        }
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // A change to Boost alone does not redraw the display.
            if (e.Property.Name == "Level" || e.Property.Name == "BoostType")
            {
                SelectLevel(Level);
            }
        }
        void SelectLevel(int level)
        {
            // With no type there is no color, so nothing changes, not even Level. A click before
            // BoostType is set is ignored.
            if (BoostType == null) return;

            // Levels are cumulative. For level 2, indicators 1 and 2 are active and 3 is not.
            BoostLevel1.IsActive = (level >= 1) ? true : false;
            BoostLevel2.IsActive = (level >= 2) ? true : false;
            BoostLevel3.IsActive = (level >= 3) ? true : false;

            if (level >= 2)
                RectLevel2.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString(BoostType.Color));
            else RectLevel2.Fill = new SolidColorBrush(Colors.White);

            if (level >= 3)
                RectLevel3.Fill = new SolidColorBrush((Color)ColorConverter.ConvertFromString(BoostType.Color));
            else RectLevel3.Fill = new SolidColorBrush(Colors.White);

            // Setting Level re-enters through OnPropertyChanged with the same value, and this
            // check ends that second pass.
            if (Level != level) Level = level;
        }
    }
}
