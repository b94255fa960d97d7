using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Logique d'interaction pour UCFlightTrackingTabMap.xaml
  /// </summary>
  public partial class UCFlightTrackingTabMap : UserControl
  {
    /// <summary>
    /// Creates the map tab from its markup.
    /// </summary>
    public UCFlightTrackingTabMap()
    {
      InitializeComponent();
    }
  }
}
