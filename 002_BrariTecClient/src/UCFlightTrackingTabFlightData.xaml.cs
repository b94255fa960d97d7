/*
 * Code-behind for the flight data tab user control; the constructor only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Interaction logic for UCFlightTrackingTabFlightData.xaml
  /// </summary>
  public partial class UCFlightTrackingTabFlightData : UserControl
  {
    public UCFlightTrackingTabFlightData()
    {
      InitializeComponent();
    }
  }
}
