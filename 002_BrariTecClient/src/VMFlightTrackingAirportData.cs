/*
 * Holds distance, heading and time-en-route rows for the departure, destination and alternate
 * airports of a flight. The constructor wraps each airport in a nested VMAirportData row. Compute
 * forwards each aircraft status to every row and caches the last inputs. Changing SelectedAirport
 * recolours the rows, fetches that airport's METAR from the shared VMMetars store, and re-runs
 * Compute with the cached inputs.
 */
using System;
using System.Collections.Generic;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
  public class VMFlightTrackingAirportData : BaseViewModel
  {
    public FlightTracker Tracker { get; set; }

    private Airport _selectedAirport;
    public Airport SelectedAirport
    {
      get { return _selectedAirport; }
      set
      {
        _selectedAirport = value;
        OnPropertyChanged("SelectedAirport");
      }
    }

    private VMMetar _metar;
    public VMMetar Metar
    {
      get { return _metar; }
      set
      {
        _metar = value;
        OnPropertyChanged("Metar");
      }
    }

    private string _navLogsDisplay;
    public string NavLogsDisplay
    {
      get { return _navLogsDisplay; }
      set
      {
        _navLogsDisplay = value;
        OnPropertyChanged("NavLogsDisplay");
      }
    }

    public VMAirportData DestinationAirportData { get; set; }

    public List<VMAirportData> VMAirportDatas { get; set; }

    public Airport DepartureAirport { get; set; }

    public Airport DestinationAirport { get; set; }

    public Airport AlternateAirport { get; set; }

    public BaseCommand RefreshMetarsCommand { get; set; }

    public VMFlightTrackingAirportData(FlightTracker tracker, 
                                       Airport departure, 
                                       Airport destination, 
                                       Airport alternate)
    {
      Tracker = tracker;

      DepartureAirport = departure;
      DestinationAirport = destination;
      AlternateAirport = alternate;

      RefreshMetarsCommand = new BaseCommand(RefreshMetars);

      // The destination row is kept in its own property as well as in the list, and both refer to
      // the same object.
      DestinationAirportData = new VMAirportData(DestinationAirport);
      // The list must exist before SelectedAirport is set, because that setter reaches the
      // OnPropertyChanged override, which iterates the list in ComputeColors.
      VMAirportDatas = new List<VMAirportData>()
      {
        new VMAirportData(DepartureAirport),
        DestinationAirportData,
        new VMAirportData(AlternateAirport)
      };

      SelectedAirport = DepartureAirport;
    }

    /// <summary>
    /// Sees every property notification, but only SelectedAirport changes trigger recolouring, the
    /// METAR lookup and a recompute; the recompute happens only after Compute has stored valid
    /// inputs at least once.
    /// </summary>
    protected override void OnPropertyChanged(string propertyName)
    {
      base.OnPropertyChanged(propertyName);

      if (propertyName == nameof(SelectedAirport))
      {
        ComputeColors();
        UpdateDisplayedMetar();
        if (_lastSimAircraftStatus != null && _lastAircraft != null)
        {
          Compute(_lastAircraft, _lastSimAircraftStatus);
        }
      }
    }

    private Airport _lastAirportMetar;
    /// <summary>
    /// Skips the lookup when the same airport is already shown, unless force is true, as after a
    /// reload.
    /// </summary>
    private void UpdateDisplayedMetar(bool force = false)
    {
      if(_lastAirportMetar == SelectedAirport && force == false)
      {
        return;
      }

      Metar = VMMetars.Instance.GetByAirportICAO(SelectedAirport.ICAO);
      _lastAirportMetar = SelectedAirport;
    }

    private SimAircraftStatus _lastSimAircraftStatus;
    private Aircraft _lastAircraft;
    public void Compute(Aircraft aircraft, SimAircraftStatus e)
    {
      // Null inputs return without touching the cache, so a later selection change reuses the last
      // valid aircraft and status pair.
      if(aircraft == null || e == null || VMAirportDatas == null)
      {
        return;
      }

      foreach(var v in VMAirportDatas)
      {
        v.Compute(aircraft, e);
      }
      _lastSimAircraftStatus = e;
      _lastAircraft = aircraft;
    }

    /// <summary>
    /// The selected airport's row gets the fixed highlight colour, and every other row gets the
    /// palette's main foreground colour.
    /// </summary>
    private void ComputeColors()
    {
      string selectedColor = "#00d23c";
      var defaultColor = ConstPalette.MainForegroundColor.ToString();
      foreach(var a in VMAirportDatas)
      {
        if(SelectedAirport == a.Airport)
        {
          a.Color = selectedColor;
        }
        else
        {
          a.Color = defaultColor;
        }
      }
    }

    private void RefreshMetars()
    {
      // Null-conditional access puts a null entry in the list for any missing airport. After the
      // reload, the METAR display is forced to refresh even if the selection has not changed.
      List<string> icaos = new List<string>();
      icaos.Add(DepartureAirport?.ICAO);
      icaos.Add(DestinationAirport?.ICAO);
      icaos.Add(AlternateAirport?.ICAO);

      VMMetars.Instance.Reload(false, icaos);
      UpdateDisplayedMetar(true);
    }

    public class VMAirportData : BaseViewModel
    {
      public Airport Airport { get; set; }

      private double _distance;
      public double Distance
      {
        get { return _distance; }
        set
        {
          _distance = value;
          OnPropertyChanged("Distance");
        }
      }

      private double _heading;
      public double Heading
      {
        get { return _heading; }
        set
        {
          _heading = value;
          OnPropertyChanged("Heading");
        }
      }

      private string _ete;
      public string ETE
      {
        get { return _ete; }
        set
        {
          _ete = value;
          OnPropertyChanged("ETE");
        }
      }

      private string _color;
      public string Color
      {
        get { return _color; }
        set
        {
          _color = value;
          OnPropertyChanged("Color");
        }
      }

      private string _displayInfoText;
      public string DisplayInfoText
      {
        get { return _displayInfoText; }
        set
        {
          _displayInfoText = value;
          OnPropertyChanged("DisplayInfoText");
        }
      }

      public BaseCommand DisplaySimbriefCommand { get; set; }

      public VMAirportData(Airport airport)
      {
        Airport = airport;
        DisplaySimbriefCommand = new BaseCommand(CMDDisplaySimbrief);
      }

      public void Compute(Aircraft aircraft, SimAircraftStatus e)
      {
        // A row for a missing airport, such as a null alternate, keeps its previous values.
        if (Airport == null)
        {
          return;
        }

        Distance = SharedFormulae.ComputeDistance(Airport.Latitude,
                                                  Airport.Longitude,
                                                  e.Latitude,
                                                  e.Longitude);
        Heading = SharedFormulae.ComputeHeading(e.Latitude,
                                                e.Longitude,
                                                Airport.Latitude,
                                                Airport.Longitude);

        // Below 20 the ground speed is replaced by the aircraft type's designSpeedVC, so a slow or
        // parked aircraft still gets an estimate. Example: 120 NM at ground speed 240 gives 0.5 h;
        // at ground speed 10 with designSpeedVC 150 it gives 0.8 h, which is 48 minutes.
        var g = e.GroundSpeed;
        if(g < 20)
        {
          g = aircraft.AircraftType.designSpeedVC;
        }
        // With zero speed the division is skipped and ETE keeps its previous value, which is null
        // on the first pass.
        if(g != 0)
        {
          var time = TimeSpan.FromHours(Distance / g);
          ETE = Helper.ToReadableString(time);
        }

        // Numbers are formatted with no decimals; for example, heading 87.6 and distance 120.4
        // show as 88° and 120 NM.
        DisplayInfoText = $"{Airport.ICAO }: {Heading:N0}° - {Distance:N0} NM - {ETE}";
      }

      /// <summary>
      /// Opens an external weather search page for this row's airport, looked up by ICAO code.
      /// </summary>
      private void CMDDisplaySimbrief()
      {
        Navigation.NavigateToExternalUrl("https://dispatch.simbrief.com/weather/search?airports=" + Airport.ICAO, false);
      }
    }
  }
}
