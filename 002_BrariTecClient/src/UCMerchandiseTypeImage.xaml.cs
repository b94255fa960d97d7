/*
 * Shows a merchandise type's picture inside a frame whose shape depends on transport mode: a
 * square border for cargo and a clipped circle for other modes. Four dependency properties (type,
 * gray scale, random seed and border width) feed one refresh path in the property-change override.
 * That path sets both stroke widths, picks which shape is visible and reloads the picture from
 * IndustryBusiness, passing RandomSeed through to the lookup.
 */
using BrariTec.Api;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace BrariTec.Client
{
	public partial class UCMerchandiseTypeImage : UserControl
	{
		public static readonly DependencyProperty MerchandiseTypeProperty = DependencyProperty.Register(
			"MerchandiseType",
			typeof(MerchandiseType),
			typeof(UCMerchandiseTypeImage));
		public MerchandiseType MerchandiseType
		{
			get {return (MerchandiseType)GetValue(MerchandiseTypeProperty);}
			set {SetValue(MerchandiseTypeProperty, value);}
		}

		public static readonly DependencyProperty GrayScaleProperty = DependencyProperty.Register(
			"GrayScale",
			typeof(bool),
			typeof(UCMerchandiseTypeImage));
		public bool GrayScale
		{
			get {return (bool)GetValue(GrayScaleProperty);}
			set {SetValue(GrayScaleProperty, value);}
		}

		/// <summary>
		/// Hides the inherited BorderThickness with an int-valued property, so one number drives
		/// the stroke width of both frame shapes.
		/// </summary>
		public static readonly new DependencyProperty BorderThicknessProperty = DependencyProperty.Register(
			"BorderThickness",
			typeof(int),
			typeof(UCMerchandiseTypeImage));
		public new int BorderThickness
		{
			get {return (int)GetValue(BorderThicknessProperty);}
			set {SetValue(BorderThicknessProperty, value);}
		}

		public static readonly DependencyProperty RandomSeedProperty = DependencyProperty.Register(
			"RandomSeed",
			typeof(Guid?),
			typeof(UCMerchandiseTypeImage));
		public Guid? RandomSeed
		{
			get {return (Guid?)GetValue(RandomSeedProperty);}
			set {SetValue(RandomSeedProperty, value);}
		}

		public UCMerchandiseTypeImage()
		{
			InitializeComponent();
			// This changes the value from 0 to 1, so the override already runs once here and
			// applies the stroke width and the no-type square frame.
			BorderThickness = 1;
			Image.Source = IndustryBusiness.GetMerchandiseTypeImageSource(MerchandiseType, GrayScale, null);
			Rectangle.Visibility = Visibility.Visible;
			Ellipse.Visibility = Visibility.Hidden;
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			if (e.Property.Name == "MerchandiseType" || e.Property.Name == "GrayScale" || e.Property.Name == "RandomSeed" || e.Property.Name == "BorderThickness")
			{
				Rectangle.StrokeThickness = BorderThickness;
				Ellipse.StrokeThickness = BorderThickness;
				// Without a type there is no transport mode to inspect, so the square frame is
				// used and the method returns before the mode branches.
				if (MerchandiseType == null)
				{
					Image.Source = IndustryBusiness.GetMerchandiseTypeImageSource(MerchandiseType, GrayScale, RandomSeed);
					Rectangle.Visibility = Visibility.Visible;
					Ellipse.Visibility = Visibility.Hidden;
					return;
				}
				else if (MerchandiseType.TransportationMode == MerchandiseTypeTransportationMode.Cargo)
				{
					Rectangle.Visibility = Visibility.Visible;
					Ellipse.Visibility = Visibility.Hidden;
					Grid.OpacityMask = null;
				}
				else
				{
					Rectangle.Visibility = Visibility.Hidden;
					Ellipse.Visibility = Visibility.Visible;
					// Non-cargo types get a circular opacity mask: a filled 32-by-32 ellipse drawn
					// through a VisualBrush, which stretches to fill the grid by default, so only
					// pixels inside the circle stay visible.
					Grid.OpacityMask = new VisualBrush(new Ellipse
					{
						Fill = Brushes.Black,
						Width = 32,
						Height = 32,
						HorizontalAlignment = HorizontalAlignment.Stretch,
						VerticalAlignment = VerticalAlignment.Stretch
					});
				}
				// If the picture lookup throws, the previous source stays, while the frame changes
				// made above still apply.
				try
				{
					Image.Source = IndustryBusiness.GetMerchandiseTypeImageSource(MerchandiseType, GrayScale, RandomSeed);
				}
				catch (Exception)
				{
				}
			}
		}
	}
}
