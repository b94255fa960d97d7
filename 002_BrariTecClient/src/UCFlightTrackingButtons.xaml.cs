/*
 * Code-behind for the flight tracking buttons user control; the constructor only loads the XAML.
 */
using BrariTec.SharedBusiness;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
  /// <summary>
  /// Interaction logic for UCFlightTrackingButtons.xaml
  /// </summary>
  public partial class UCFlightTrackingButtons : UserControl
  {
    public UCFlightTrackingButtons()
    {
      InitializeComponent();
    }
  }
}
