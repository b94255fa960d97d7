using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Interaction logic for UCFlightTrackingFlightPlan.xaml
  /// </summary>
  public partial class UCFlightTrackingFlightPlan : UserControl
  {
    /// <summary>
    /// Creates the flight plan panel from its markup.
    /// </summary>
    public UCFlightTrackingFlightPlan()
    {
      InitializeComponent();
    }
  }
}
