using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Interaction logic for UCFlightTrackingConditions.xaml
  /// </summary>
  public partial class UCFlightTrackingConditions : UserControl
  {
    /// <summary>
    /// Creates the tracking conditions panel from its markup.
    /// </summary>
    public UCFlightTrackingConditions()
    {
      InitializeComponent();
    }
  }
}
