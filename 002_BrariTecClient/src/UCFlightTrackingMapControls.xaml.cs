/*
 * Code-behind for the map controls user control; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Logique d'interaction pour UCFlightTrackingMapControls.xaml
  /// </summary>
  public partial class UCFlightTrackingMapControls : UserControl
  {
    public UCFlightTrackingMapControls()
    {
      InitializeComponent();
    }
  }
}
