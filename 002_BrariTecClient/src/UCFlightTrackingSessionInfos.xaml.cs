/*
 * Code-behind for the session information user control; the constructor only loads the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Interaction logic for UCFlightTrackingSessionInfos.xaml
  /// </summary>
  public partial class UCFlightTrackingSessionInfos : UserControl
  {
    public UCFlightTrackingSessionInfos()
    {
      InitializeComponent();
    }
  }
}
