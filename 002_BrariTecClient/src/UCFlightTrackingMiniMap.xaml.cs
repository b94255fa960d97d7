using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Logique d'interaction pour UCFlightTrackingMiniMap.xaml
  /// </summary>
  public partial class UCFlightTrackingMiniMap : UserControl
  {
    /// <summary>
    /// Creates the minimap from its markup.
    /// </summary>
    public UCFlightTrackingMiniMap()
    {
      InitializeComponent();
    }
  }
}
