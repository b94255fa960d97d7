/*
 * Code-behind for the aircraft payloads user control; it only loads its XAML-defined content.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Interaction logic for UCFlightTrackingAircraftPayloads.xaml
  /// </summary>
  public partial class UCFlightTrackingAircraftPayloads : UserControl
  {
    public UCFlightTrackingAircraftPayloads()
    {
      InitializeComponent();
    }
  }
}
