/*
 * Shows the small picture for a machine type, optionally in gray, and keeps it current as the
 * MachineType or GrayScale dependency properties change. The constructor loads a first picture,
 * and the property-change override reloads it from IndustryBusiness whenever either value changes.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
	public partial class UCMachineTypeImage : UserControl
	{
		public static readonly DependencyProperty MachineTypeProperty = DependencyProperty.Register(
			"MachineType",
			typeof(MachineType),
			typeof(UCMachineTypeImage));
		public MachineType MachineType
		{
			get {return (MachineType)GetValue(MachineTypeProperty);}
			set {SetValue(MachineTypeProperty, value);}
		}

		public static readonly DependencyProperty GrayScaleProperty = DependencyProperty.Register(
			"GrayScale",
			typeof(bool),
			typeof(UCMachineTypeImage));
		public bool GrayScale
		{
			get {return (bool)GetValue(GrayScaleProperty);}
			set {SetValue(GrayScaleProperty, value);}
		}

		public UCMachineTypeImage()
		{
			InitializeComponent();
			// Builds a picture from the current values (GrayScale is false by default), so the
			// control shows something before any binding sets them.
			Image.Source = IndustryBusiness.GetMachineTypeSmallImageSource(MachineType, GrayScale);
		}

		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			base.OnPropertyChanged(e);

			// OnPropertyChanged runs for every dependency property of the control, so only the two
			// values that affect the picture trigger a reload.
			if (e.Property.Name == "MachineType" || e.Property.Name == "GrayScale")
			{
				Image.Source = IndustryBusiness.GetMachineTypeSmallImageSource(MachineType, GrayScale);
			}
		}
	}
}
