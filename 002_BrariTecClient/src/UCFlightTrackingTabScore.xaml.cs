using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Logique d'interaction pour UCFlightTrackingTabScore.xaml
  /// </summary>
  public partial class UCFlightTrackingTabScore : UserControl
  {
    /// <summary>
    /// Creates the score tab from its markup.
    /// </summary>
    public UCFlightTrackingTabScore()
    {
      InitializeComponent();
    }
  }
}
