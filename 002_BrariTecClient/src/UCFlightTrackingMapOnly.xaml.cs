/*
 * Code-behind for a map view. After setup in the constructor, pan and zoom events send a
 * zoom-dependent minimum value and the visible bounds to the shared METAR view model. Selection,
 * resize and mouse-move events write the selected airport, the map bounds and the camera-lock flag
 * into the shared VMFlightTracking2 instance.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
  /// <summary>
  /// Logique d'interaction pour UCFlightTrackingMapOnly.xaml
  /// </summary>
  public partial class UCFlightTrackingMapOnly : UserControl
  {
    public UCFlightTrackingMapOnly()
    {
      InitializeComponent();
      
      Helper.SetupMap(RadMap);
    }

    #region Control events

    private void UpdateMetars()
    {
      int zoom = RadMap.ZoomLevel;
      int min;
      // Zoom buckets: at 5 or less the current METARs are cleared and nothing else happens; zoom 6
      // gives min 5, zoom 7 or 8 gives min 4, and zoom 9 and above gives 0.
      switch (zoom)
      {
        case var expr when zoom <= 5:
          VMMetars.Instance.ClearCurrent();
          return;
        case var expr when zoom < 7:
          min = 5;
          break;
        case var expr when zoom < 9:
          min = 4;
          break;
        default:
          min = 0;
          break;
      }

      // The bounds' top-left and bottom-right corners are rebuilt into a LocationRect for the
      // METAR view model.
      var b = RadMap.GeographicalBounds;
      Telerik.Windows.Controls.Map.Location t = new Telerik.Windows.Controls.Map.Location(b.Top, b.Left);
      Telerik.Windows.Controls.Map.Location r= new Telerik.Windows.Controls.Map.Location(b.Bottom, b.Right);
      var br = new Telerik.Windows.Controls.Map.LocationRect(t, r);

      VMMetars.Instance.SetMinSizeAndBounds(min, br, false);
    }
    
    private void RadMap_CenterChanged(object sender, System.EventArgs e)
    {
      UpdateMetars();
    }

    private void RadMap_ZoomChanged(object sender, System.EventArgs e)
    {
      UpdateMetars();
    }

    private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Only additions matter, so an event that just removes an item leaves SelectedAirport
      // unchanged.
      if (e.AddedItems.Count > 0)
      {
        // The previous airport is removed from both layers' selections, so only the new one stays
        // selected.
        if (VMFlightTracking2.Instance.SelectedAirport != null)
        {
          this.AirportsLayer.SelectedItems.Remove(VMFlightTracking2.Instance.SelectedAirport);
          this.AllAirportsLayer.SelectedItems.Remove(VMFlightTracking2.Instance.SelectedAirport);
        }
        // The as cast yields null when the added item is not an AirportMapVM.
        VMFlightTracking2.Instance.SelectedAirport = e.AddedItems[0] as AirportMapVM;
      }
    }

    private void map_SizeChanged(object sender, SizeChangedEventArgs e)
    {
      VMFlightTracking2.Instance.MapBounds = RadMap.GeographicalBounds;
    }

    private void RadMap_MouseMove(object sender, MouseEventArgs e)
    {
      // Any mouse move with the left button held turns off the camera lock on the aircraft.
      if (e.LeftButton == MouseButtonState.Pressed)
      {
        VMFlightTracking2.Instance.LockCameraOnAircraft = false;
      }
    }
    #endregion
  }
}
