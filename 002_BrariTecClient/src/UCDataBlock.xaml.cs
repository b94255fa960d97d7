/*
 * Holds two display controls. UCDataBlock only exposes Image, Value and Title as dependency
 * properties, with no logic of its own. UCMapSurfaceType shows or collapses its Land, Water and
 * Forest elements from the flags set in MapSurfaceType. It runs Compute once in the constructor
 * and again each time that property changes.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCDataBlock.xaml
    /// </summary>
    public partial class UCDataBlock : UserControl
    {
        public static readonly DependencyProperty ImageProperty =
            DependencyProperty.Register("Image", typeof(ImageSource), typeof(UCDataBlock));

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(string), typeof(UCDataBlock));

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(UCDataBlock));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public UCDataBlock()
        {
            InitializeComponent();
        }
    }

    /// <summary>
    /// Logique d'interaction pour UCMapSurfaceType.xaml
    /// </summary>
    public partial class UCMapSurfaceType : UserControl
    {
        #region Properties

        public static readonly DependencyProperty MapSurfaceTypeProperty =
            DependencyProperty.Register("MapSurfaceType", typeof(MapSurfaceType), typeof(UCMapSurfaceType));

        public MapSurfaceType MapSurfaceType
        {
            get { return (MapSurfaceType)GetValue(MapSurfaceTypeProperty); }
            set { SetValue(MapSurfaceTypeProperty, value); }
        }

        #endregion

        #region Constructor

        public UCMapSurfaceType()
        {
            InitializeComponent();

            // OnPropertyChanged fires only when a value changes, so this call gives the elements a
            // visibility that matches the property's default value before anything is assigned.
            Compute();
        }

        #endregion

        #region Override methods

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            if (e.Property.Name == "MapSurfaceType")
            {
                Compute();
            }
        }

        #endregion

        #region Actions

        private void Compute()
        {
            // Each flag is tested on its own, so a combination shows several elements. For Land |
            // Forest, Land and Forest become visible and Water is collapsed.
            Land.Visibility = MapSurfaceType.HasFlag(MapSurfaceType.Land) ? Visibility.Visible : Visibility.Collapsed;
            Water.Visibility = MapSurfaceType.HasFlag(MapSurfaceType.Water) ? Visibility.Visible : Visibility.Collapsed;
            Forest.Visibility = MapSurfaceType.HasFlag(MapSurfaceType.Forest) ? Visibility.Visible : Visibility.Collapsed;
        }

        #endregion
    }
}
