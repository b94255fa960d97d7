/*
 * Code-behind for the ore detector control; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  public partial class UCFlightTrackingOreDetector : UserControl
  {
    public UCFlightTrackingOreDetector()
    {
      InitializeComponent();
    }
  }
}
