/*
 * Backs the regular-routes page: it loads the company's routes from the SOAP service and wraps
 * each one in a VMRegularRoute. From those it derives the airports, route-set names, map tracks
 * and filtered route list that the page binds to. Load is called from Init and Refresh, and inside
 * Async.Run after the delete and merge commands; it pushes collection changes onto the UI thread
 * through InvokeOnUIThread. _allRoutes holds the unfiltered list, and the OnPropertyChanged
 * override re-runs filtering, per-route flight computation or track and map updates when the
 * matching property is set. Centering has no effect until the page assigns Map.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
  public class VMRegularRoutes : BaseViewModel
  {
    private VMRegularRoute _selectedRoute;
    private bool _hideInactiveRoutes;
    private int _selectedTabIndex;
    private bool _showAircrafts;

    private VMGlobalAircraft _selectedAircraftFilter;
    private VMWeekFilter _selectedVMWeekFilter;
    private string _selectedRouteSet;
    private bool _showNoRoutesMessage;

    /// <summary>
    /// Every loaded route, ordered by flight number, while Routes holds only the filtered subset.
    /// It is null until the first Load, and both compute methods return early in that case.
    /// </summary>
    private List<VMRegularRoute> _allRoutes;

    public VMRegularRoute SelectedRoute
    {
      get { return _selectedRoute; }
      set
      {
        _selectedRoute = value;
        OnPropertyChanged(nameof(SelectedRoute));
      }
    }

    public VMMapData VMMapData { get; set; }
    public string BannerTitle { get; set; }

    /// <summary>
    /// Assigned by the page constructor; while it is null, both centering methods return without
    /// doing anything.
    /// </summary>
    public RadMap Map { get; set; }
    public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
    public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }
    public ObservableRangeCollection<VMWeekFilter> VMWeekFilters { get; set; }
    public ObservableRangeCollection<VMRegularRoute> Routes { get; set; }
    public ObservableRangeCollection<PathData> RouteTracks { get; set; }
    public ObservableRangeCollection<PathData> SelectedRouteTracks { get; set; }
    public ObservableRangeCollection<string> RouteSets { get; set; }

    public bool HideInactiveRoutes
    {
      get { return _hideInactiveRoutes; }
      set
      {
        _hideInactiveRoutes = value;
        OnPropertyChanged(nameof(HideInactiveRoutes));
      }
    }

    public int SelectedTabIndex
    {
      get { return _selectedTabIndex; }
      set
      {
        _selectedTabIndex = value;
        OnPropertyChanged(nameof(SelectedTabIndex));
      }
    }

    public bool ShowAircrafts
    {
      get { return _showAircrafts; }
      set
      {
        _showAircrafts = value;
        OnPropertyChanged(nameof(ShowAircrafts));
      }
    }

    public VMGlobalAircraft SelectedAircraftFilter
    {
      get { return _selectedAircraftFilter; }
      set
      {
        _selectedAircraftFilter = value;
        OnPropertyChanged(nameof(SelectedAircraftFilter));
      }
    }

    public VMWeekFilter SelectedVMWeekFilter
    {
      get { return _selectedVMWeekFilter; }
      set
      {
        _selectedVMWeekFilter = value;
        OnPropertyChanged(nameof(SelectedVMWeekFilter));
      }
    }


    public string SelectedRouteSet
    {
      get { return _selectedRouteSet; }
      set
      {
        _selectedRouteSet = value;
        OnPropertyChanged(nameof(SelectedRouteSet));
      }
    }

    public bool ShowNoRoutesMessage
    {
      get { return _showNoRoutesMessage; }
      set
      {
        _showNoRoutesMessage = value;
        OnPropertyChanged(nameof(ShowNoRoutesMessage));
      }
    }

    public BaseCommand CreateNewRouteCommand { get; set; }
    public BaseCommand CreateNewRouteSetCommand { get; set; }
    public BaseCommand NavigateToRoutesLeaderboardCommand { get; set; }
    public BaseCommand MergeSimiliarRoutesCommand { get; set; }
    public BaseCommand DeleteSetCommand { get; set; }

    /// <summary>
    /// Start of the current schedule week in UTC. The end is the start plus seven days. Both are
    /// set only in the constructor, so the banner and the week filters keep the week that was
    /// current at construction.
    /// </summary>
    public DateTime CurrentWeekScheduleStartDate { get; set; }
    public DateTime CurrentWeekScheduleEndDate { get; set; }

    /// <summary>
    /// Creates the collections and commands, computes the current schedule week and its filters,
    /// and restores the saved tab index. Setting SelectedTabIndex goes through OnPropertyChanged,
    /// which writes the same value back to LocalConf.
    /// </summary>
    public VMRegularRoutes()
    {
      VMMapData = new VMMapData(false, false, false, true);

      Routes = new ObservableRangeCollection<VMRegularRoute>();
      RouteTracks = new ObservableRangeCollection<PathData>();
      SelectedRouteTracks = new ObservableRangeCollection<PathData>();
      Airports = new ObservableRangeCollection<AirportMapVM>();
      Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
      RouteSets = new ObservableRangeCollection<string>();

      MergeSimiliarRoutesCommand = new BaseCommand(CMDMergeSimiliarRoutes);
      CreateNewRouteCommand = new BaseCommand(CMDCreateNewRoute);
      DeleteSetCommand = new BaseCommand(CMDDeleteSet);
      CreateNewRouteSetCommand = new BaseCommand(Navigation.NavigateToRegularRouteSetGeneration);
      NavigateToRoutesLeaderboardCommand = new BaseCommand(() => Navigation.NavigateToRegularRoutesLeaderboard(false));

      CurrentWeekScheduleStartDate = SharedRegularRoutesBusiness.GetCurrentWeekScheduleBeginDate(DateTime.UtcNow);
      CurrentWeekScheduleEndDate = CurrentWeekScheduleStartDate.AddDays(7);
      // Must run after the week dates are set. It also sets SelectedVMWeekFilter, whose change
      // handler does nothing here because _allRoutes is still null.
      SetupVMWeekFilters();

      // For example, if the week began two days ago, the end lies five days ahead and remaining is
      // about five days. The banner shows start and end as month/day.
      TimeSpan remaining = CurrentWeekScheduleEndDate - DateTime.UtcNow;
      BannerTitle = $"({CurrentWeekScheduleStartDate:MM/dd} to {CurrentWeekScheduleEndDate:MM/dd}: {remaining.ToReadableString()} remaining)";

      SelectedTabIndex = LocalConf.Current.CustomRoutesSelectedTabIndex;

      ShowAircrafts = true;
    }

    /// <summary>
    /// Asks for confirmation, then deletes the selected route set on the server in the background
    /// and reloads everything on success. On failure, the server's message is shown on the UI
    /// thread. Nothing happens when no set is selected.
    /// </summary>
    private void CMDDeleteSet()
    {
      if (SelectedRouteSet is null)
        return;

      if (MessageBox.Show(Application.Current.MainWindow, $"Delete {SelectedRouteSet}?", "Regular Route", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
        return;

      Async.Run(() =>
      {
        var soapResult = SoapClient.DeleteRegularRouteSet(AccessParams, CurrentCompany.Id, SelectedRouteSet);
        if (soapResult.IsOk)
          Load();
        else
          ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(Application.Current.MainWindow, soapResult.Message));

      }, "Gathering data, please wait...");
    }

    /// <summary>
    /// Fetches the current company's routes and rebuilds _allRoutes and the filtered list. Then, on
    /// the UI thread, it replaces airports, aircraft, route-set names and tracks and re-centers the
    /// map. Work before InvokeOnUIThread runs on the caller's thread and leaves bound collections
    /// alone, except ComputeDisplayedRoutes, which marshals its own update.
    /// </summary>
    private void Load()
    {
      VMMapData.Init();

      var routes = SoapClient.GetRegularRoutes(AccessParams, CurrentCompany.Id, null).Content;
      _allRoutes = routes.OrderBy(r => r.FlightNumber).Select(r => new VMRegularRoute(this, r)).ToList();

      var airports = new List<AirportMapVM>();
      var aircrafts = GlobalData.Instance.Aircrafts;

      // Duplicate set names collapse into one, and routes without a set name are left out, so
      // RouteSets can be empty.
      var routeSets = _allRoutes.Where(r => r.Route.RouteSetName is not null).Select(r => r.Route.RouteSetName).Distinct().ToList();

      // Collects each departure and arrival airport once, reading the raw API routes rather than
      // the wrappers. All() scans the list built so far, so 100 routes do up to 200 scans.
      foreach (var route in routes)
      {
        var departureAirportId = route.DepartureAirportId;
        var arrivalAirportId = route.ArrivalAirportId;

        if (departureAirportId is not null && airports.All(a => a.Airport.Id != departureAirportId))
          airports.Add(new AirportMapVM(LocalAirportsCache.Instance.GetAirport(departureAirportId)));

        if (arrivalAirportId is not null && airports.All(a => a.Airport.Id != arrivalAirportId))
          airports.Add(new AirportMapVM(LocalAirportsCache.Instance.GetAirport(arrivalAirportId)));
      }

      // True only when the company has no routes at all, not when the filters hide every route.
      ShowNoRoutesMessage = _allRoutes.Count == 0;

      ComputeDisplayedRoutes();

      ViewModelBase.InvokeOnUIThread(() =>
      {
        Airports.Clear();
        Airports.AddRange(airports);

        Aircrafts.Clear();
        Aircrafts.AddRange(aircrafts);

        RouteSets.Clear();
        RouteSets.AddRange(routeSets);

        // Tracks are built for every loaded route, including filtered-out ones. A route whose
        // ComputeRouteTrack returns null is skipped.
        var trackPathDatas = new List<PathData>();
        foreach (var route in _allRoutes)
        {
          var trackPathData = route.ComputeRouteTrack(false);

          if (trackPathData is not null)
            trackPathDatas.Add(trackPathData);
        }

        RouteTracks.Clear();
        RouteTracks.AddRange(trackPathDatas);

        // Centers on the filtered Routes collection, not on every loaded route.
        CenterMapOnAllRoutes();
      });
    }

    /// <summary>
    /// Notifies bindings first, then reacts to this view model's own setters. A new selection
    /// rebuilds the selected track and re-centers the map. The inactive and aircraft filters
    /// recompute the shown routes, the week filter recomputes each route's flights, and the tab
    /// index is saved to local settings. Any other property name only notifies.
    /// </summary>
    protected override void OnPropertyChanged(string propertyName)
    {
      base.OnPropertyChanged(propertyName);

      if (propertyName == nameof(SelectedRoute))
      {
        ComputeSelectedRouteTrack();
        CenterMapOnSelectedRoute();
      }
        
      else if (propertyName == nameof(HideInactiveRoutes))
        ComputeDisplayedRoutes();

      else if (propertyName == nameof(SelectedTabIndex))
      {
        LocalConf.Current.CustomRoutesSelectedTabIndex = SelectedTabIndex;
      }

      else if (propertyName == nameof(SelectedAircraftFilter))
        ComputeDisplayedRoutes();

      else if (propertyName == nameof(SelectedVMWeekFilter))
        ComputeDisplayedRouteFlights();
    }

    /// <summary>
    /// Moves the IsSelected flag from the previous route to the new one before assigning
    /// SelectedRoute. Passing null clears the flag, the selected track and the selection.
    /// </summary>
    public void SelectRoute(VMRegularRoute route)
    {
      if (SelectedRoute is not null)
        SelectedRoute.IsSelected = false;

      if (route is not null)
        route.IsSelected = true;

      SelectedRoute = route;                      
    }

    /// <summary>
    /// Asks every loaded route, including filtered-out ones, to recompute its flights. Does nothing
    /// before the first load.
    /// </summary>
    private void ComputeDisplayedRouteFlights()
    {
      if (_allRoutes is null)
        return;

      foreach (var route in _allRoutes)
        route.ComputeDisplayedRouteFlights();
    }

    /// <summary>
    /// Applies the filters in sequence. For example, with HideInactiveRoutes on and an aircraft
    /// selected, a route shows only if it is active and its AircraftId equals that aircraft's id.
    /// With neither filter active, Routes is refilled from _allRoutes itself.
    /// </summary>
    private void ComputeDisplayedRoutes()
    {
      if (_allRoutes is null)
        return;

      // Each Where below builds a new list, so _allRoutes itself is never changed by filtering.
      var routesVMs = _allRoutes;

      if (HideInactiveRoutes)
        routesVMs = routesVMs.Where(r => r.Route.Active).ToList();

      if (SelectedAircraftFilter is not null)
        routesVMs = routesVMs.Where(r => r.Route.AircraftId == SelectedAircraftFilter.Aircraft.Id).ToList();

      // Routes is bound to the page, so it is replaced on the UI thread with the filtered list
      // captured by the closure.
      ViewModelBase.InvokeOnUIThread(() =>
      {
        Routes.Clear();
        Routes.AddRange(routesVMs);
      });
    }

    /// <summary>
    /// Keeps at most one entry in SelectedRouteTracks: the selected route's track, computed with
    /// true, unlike the false used for RouteTracks in Load. The collection is left empty when
    /// nothing is selected or the track is null.
    /// </summary>
    private void ComputeSelectedRouteTrack()
    {
      SelectedRouteTracks.Clear();

      if (SelectedRoute is null)
        return;

      var trackPathData = SelectedRoute.ComputeRouteTrack(true);

      if (trackPathData is not null)
        SelectedRouteTracks.Add(trackPathData);
    }

    /// <summary>
    /// Fits the map to the selected route's departure and arrival airports and skips any endpoint
    /// that is null. With both null, SetBestView receives an empty list.
    /// </summary>
    public void CenterMapOnSelectedRoute()
    {
      if (Map is null || SelectedRoute is null)
        return;

      var locations = new List<Location>();

      if (SelectedRoute.DepartureAirport is not null)
        locations.Add(new Location(SelectedRoute.DepartureAirport.Latitude, SelectedRoute.DepartureAirport.Longitude));

      if (SelectedRoute.ArrivalAirport is not null)        
        locations.Add(new Location(SelectedRoute.ArrivalAirport.Latitude, SelectedRoute.ArrivalAirport.Longitude));

      Helper.SetBestView(Map, locations);
    }

    /// <summary>
    /// Fits the map to every endpoint of the displayed routes. With no routes shown, it sets
    /// MapCenter first and then still calls SetBestView with an empty list.
    /// </summary>
    public void CenterMapOnAllRoutes()
    {
      if (Map is null)
        return;

      // if there are no routes in view, center to the global home airport
      if (Routes.Count == 0)
      {
        var homeAirport = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);

        if (homeAirport is not null)
          VMMapData.MapCenter = new Location(homeAirport.Latitude, homeAirport.Longitude);
      }

      var locations = new List<Location>();

      // A shared airport is added once per route, so a hub used by five routes appears five times
      // in the list.
      foreach (var route in Routes)
      {
        if (route.DepartureAirport is not null)
          locations.Add(new Location(route.DepartureAirport.Latitude, route.DepartureAirport.Longitude));

        if (route.ArrivalAirport is not null)
          locations.Add(new Location(route.ArrivalAirport.Latitude, route.ArrivalAirport.Longitude));
      }

      Helper.SetBestView(Map, locations);
    }

    /// <summary>
    /// Saves a placeholder route with no airports, blue color, fixed times and a random flight
    /// number from 1000 to 9999, since Next excludes its upper bound. On success it opens the
    /// editor on the id the server returns. On failure it shows the server's message and does not
    /// navigate.
    /// </summary>
    private void CMDCreateNewRoute()
    {
      var route = new BrariTec.Api.RegularRoute()
      {
        DepartureAirportId = null,
        ArrivalAirportId = null,
        Color = System.Windows.Media.Colors.Blue.ToString(),
        FlightNumber = new Random().Next(1000, 10000),
        DepartureTimeUTC = 8,
        DepartureSlotStartTimeUTC = 8,
        DepartureSlotDuration = 1,
        ArrivalTimeUTC = 10,
        ArrivalSlotStartTimeUTC = 9.5,
        ArrivalSlotDuration = 1,
        AutomaticallySetOptimalPrices = true,
        Reliability = 0.5,
        CompanyId = CurrentCompany.Id
      };

      Async.Run(() =>
      {
        var ret = SoapClient.RegularRouteSave(AccessParams, CurrentCompany.Id, route);
        if (!ret.IsOk)
        {
          ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(Application.Current.MainWindow, ret.Message));
          return;
        }
        var savedRouteId = ret.Content;

        ViewModelBase.InvokeOnUIThread(() => Navigation.NavigateToRegularRouteEdit(savedRouteId, false));
      }, "Gathering data, please wait...");
    }

    /// <summary>
    /// After confirmation, asks the server to merge routes and reloads on success. It then logs and
    /// shows the server's returned text on the UI thread; the text is wrapped in an Exception so
    /// that App.LogException can record it under the merge tag.
    /// </summary>
    private void CMDMergeSimiliarRoutes()
    {
      if (MessageBox.Show(Application.Current.MainWindow, "All routes with same departure, arrival, schedule, aircraft and crew will be merged.", "Merge similar routes", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
        return;

      Async.Run(() =>
      {
        var soapResult = SoapClient.MergeSimilarRegularRoutes(AccessParams, CurrentCompany.Id);

        if (soapResult.IsOk)
        {
          Load();
          ViewModelBase.InvokeOnUIThread(() =>
          {
            App.LogException(new Exception(soapResult.Content), "REGULAR ROUTE MERGE");
            MessageBox.Show(Application.Current.MainWindow, soapResult.Content);
          });
        }
        else
          ViewModelBase.InvokeOnUIThread(() => MessageBox.Show(Application.Current.MainWindow, soapResult.Message));
      }, "Gathering data, please wait...");

    }

    /// <summary>
    /// Both Init and Refresh reload all data after the base-class step.
    /// </summary>
    public override void Init()
    {
      base.Init();

      Load();
    }

    public override void Refresh()
    {
      base.Refresh();

      Load();
    }

    /// <summary>
    /// Refresh is always permitted.
    /// </summary>
    public override bool CanRefresh()
    {
      return true;
    }

    /// <summary>
    /// Automatic refresh is always requested.
    /// </summary>
    public override bool ShouldAutoRefresh()
    {
      return true;
    }

    /// <summary>
    /// Builds the current week and the three before it, each shifted by a whole multiple of seven
    /// days, then selects the current week. For example, a current week from S to S+7 gives "Week -
    /// 2" as S-14 to S-7.
    /// </summary>
    private void SetupVMWeekFilters()
    {
      VMWeekFilters = new ObservableRangeCollection<VMWeekFilter>();

      VMWeekFilters.Add(new VMWeekFilter { Display = "Current Week", StartDate = CurrentWeekScheduleStartDate, EndDate = CurrentWeekScheduleEndDate });
      VMWeekFilters.Add(new VMWeekFilter { Display = "Week - 1", StartDate = CurrentWeekScheduleStartDate.AddDays(-7), EndDate = CurrentWeekScheduleEndDate.AddDays(-7) });
      VMWeekFilters.Add(new VMWeekFilter { Display = "Week - 2", StartDate = CurrentWeekScheduleStartDate.AddDays(-14), EndDate = CurrentWeekScheduleEndDate.AddDays(-14) });
      VMWeekFilters.Add(new VMWeekFilter { Display = "Week - 3", StartDate = CurrentWeekScheduleStartDate.AddDays(-21), EndDate = CurrentWeekScheduleEndDate.AddDays(-21) });

      SelectedVMWeekFilter = VMWeekFilters.First();
    }

  }
}
