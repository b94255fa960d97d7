/*
 * Backs an airline picker with a route map. Init calls Load, which fetches ranks and airlines
 * through the SOAP client, builds the country list and then runs ComputeDisplayedAirlines.
 * Filtering and route downloads run on ThreadCatch workers, and every change to the observable
 * collections goes through InvokeOnUIThread. Selecting an airline downloads its routes and fills
 * Routes and SelectedAirlineHubs, then ComputeMapTracks redraws RouteTracks. Changing
 * SelectedRoute redraws the one highlighted track in SelectedRouteTracks.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMAirlabsAirlinesSelect : BaseViewModel
    {
        private VMAirlabsAirline _selectedAirline;
        public VMAirlabsAirline SelectedAirline
        {
            get { return _selectedAirline; }
            set { _selectedAirline = value; OnPropertyChanged("SelectedAirline"); }
        }

        private VMAirlabsRoute _selectedRoute;
        public VMAirlabsRoute SelectedRoute
        {
            get { return _selectedRoute; }
            set { _selectedRoute = value; OnPropertyChanged("SelectedRoute"); }
        }

        private string _textFilter;
        public string TextFilter
        {
            get { return _textFilter; }
            set { _textFilter = value; OnPropertyChanged("TextFilter"); }
        }

        private bool _showRoutesLoader;
        public bool ShowRoutesLoader
        {
            get { return _showRoutesLoader; }
            set { _showRoutesLoader = value; OnPropertyChanged("ShowRoutesLoader"); }
        }

        private bool _showTextFilterLoader;
        public bool ShowTextFilterLoader
        {
            get { return _showTextFilterLoader; }
            set { _showTextFilterLoader = value; OnPropertyChanged("ShowTextFilterLoader"); }
        }

        private Airport _airportFilter;
        public Airport AirportFilter
        {
            get { return _airportFilter; }
            set { _airportFilter = value; OnPropertyChanged("AirportFilter"); }
        }

        private VMAirlabsAirlineSize _selectedAirlineSize;
        public VMAirlabsAirlineSize SelectedAirlineSize
        {
            get { return _selectedAirlineSize; }
            set { _selectedAirlineSize = value; OnPropertyChanged("SelectedAirlineSize"); }
        }

        private VMAirlabsCountry _selectedCountry;
        public VMAirlabsCountry SelectedCountry
        {
            get { return _selectedCountry; }
            set { _selectedCountry = value; OnPropertyChanged("SelectedCountry"); }
        }

        /// <summary>
        /// Raised on the UI thread after each filter pass has refilled Airlines. The event args are
        /// null.
        /// </summary>
        public event EventHandler<EventArgs> AirlinesLoaded;

        public BaseCommand SearchAirlinesCommand { get; set; }
        /// <summary>
        /// Map whose view Helper.SetBestView fits to the route airports in ComputeMapTracks.
        /// </summary>
        public Telerik.Windows.Controls.RadMap Map { get; set; }
        public ObservableRangeCollection<VMAirlabsAirlineSize> AirlineSizes { get; set; }
        public ObservableRangeCollection<VMAirlabsCountry> Countries { get; set; }
        public ObservableRangeCollection<VMAirlabsAirline> Airlines { get; set; }
        public ObservableRangeCollection<VMAirlabsRoute> Routes { get; set; }
        public ObservableRangeCollection<PathData> RouteTracks { get; set; }
        public ObservableRangeCollection<PathData> SelectedRouteTracks { get; set; }
        public ObservableRangeCollection<Airport> SelectedAirlineHubs { get; set; }

        /// <summary>
        /// Every airline built in Load, unfiltered. Each filter pass starts from this list and
        /// never changes it.
        /// </summary>
        private List<VMAirlabsAirline> _allAirlines;
        /// <summary>
        /// Ranks loaded in Load; each airline takes the first rank whose FR24AirlineId matches its
        /// Id.
        /// </summary>
        private List<VMFreelanceRouteRank> _ranks;
        /// <summary>
        /// Latest airline passed to SelectAirline. A route download finishing for any other airline
        /// discards its result.
        /// </summary>
        private VMAirlabsAirline _requestedAirline;

        public VMAirlabsAirlinesSelect() : base()
        {
            Airlines = new ObservableRangeCollection<VMAirlabsAirline>();
            Routes = new ObservableRangeCollection<VMAirlabsRoute>();
            RouteTracks = new ObservableRangeCollection<PathData>();
            SelectedRouteTracks = new ObservableRangeCollection<PathData>();
            Countries = new ObservableRangeCollection<VMAirlabsCountry>();
            SelectedAirlineHubs = new ObservableRangeCollection<Airport>();
            this.SearchAirlinesCommand = new BaseCommand(SearchAirlines);
            // Bucket bounds passed to ValidateAirline. With half-open ranges each non-negative
            // count below 99999 fits exactly one bucket: 9 aircraft match (1,10), and 10 match
            // (10,50).
            this.AirlineSizes = new ObservableRangeCollection<VMAirlabsAirlineSize>()
            {
                new VMAirlabsAirlineSize(0, 0),
                new VMAirlabsAirlineSize(1, 10),
                new VMAirlabsAirlineSize(10, 50),
                new VMAirlabsAirlineSize(50, 100),
                new VMAirlabsAirlineSize(100, 200),
                new VMAirlabsAirlineSize(200, 350),
                new VMAirlabsAirlineSize(350, 99999)
            };
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            // Every SelectedRoute change, null included, rebuilds SelectedRouteTracks on the UI
            // thread with at most one thick blue track.
            if (propertyName == "SelectedRoute")
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.SelectedRouteTracks.Clear();
                    if (this.SelectedRoute != null)
                    {
                        this.SelectedRouteTracks.Add(this.ComputePathData(this.SelectedRoute, true));
                    }
                });
            }
        }

        public override void Init()
        {
            base.Init();
            Load();
        }

        private void Load()
        {
            //Ranks
            var allRanks = SoapClient.GetFreelanceRouteRanks(AccessParams, CurrentCompany.Id).Content;
            // Ranks are loaded before airlines because each airline looks up its rank while it is
            // built. An airline with no matching rank gets a null Rank.
            _ranks = allRanks.Select(r => new VMFreelanceRouteRank(r)).ToList();

            //Airlines
            var allAirlines = SoapClient.GetFR24Airlines(AccessParams, CurrentCompany.Id).Content;
            // First takes the lowest-MinSize bucket that accepts the airline and uses its colour.
            // First throws when no bucket matches, so each count must fall inside some bucket.
            var orderedSizes = AirlineSizes.OrderBy(s => s.MinSize).ToList();
            _allAirlines = allAirlines.Select(a => new VMAirlabsAirline(
                a,
                this,
               orderedSizes.First(s => s.ValidateAirline(a)).Color,
               _ranks.FirstOrDefault(r => r.Rank.FR24AirlineId == a.Id)))
               .ToList();

            //Countries
            var countries = new List<VMAirlabsCountry>();
            foreach (var airline in allAirlines)
            {
                // Codes are upper-cased, so "fr" and "FR" give one country. Blank codes are
                // skipped, and the first airline seen with a code supplies the country Name.
                if (airline.country_code != null) airline.country_code = airline.country_code.ToUpper();
                if (!string.IsNullOrWhiteSpace(airline.country_code) && !countries.Any(c => c.Code == airline.country_code))
                {
                    countries.Add(new VMAirlabsCountry() { Code = airline.country_code, Name = airline.CountryName });
                }
            }
            // The country list is sorted by code and swapped into Countries on the UI thread.
            countries = countries.OrderBy(c => c.Code).ToList();
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                Countries.Clear();
                Countries.AddRange(countries);
            });

            // Filters are still empty at this point, so the first pass lists all airlines, sorted.
            ComputeDisplayedAirlines();
        }

        public void SelectAirline(VMAirlabsAirline airline)
        {
            // Both the shown airline and the pending one are unmarked. Only the newest request
            // stays highlighted, even while an older download still runs.
            if (SelectedAirline != null) SelectedAirline.IsSelected = false;
            if (_requestedAirline != null) _requestedAirline.IsSelected = false;
            _requestedAirline = airline;
            // A null airline clears the selection, routes and hubs. ComputeMapTracks then finds no
            // locations and leaves the map view unchanged.
            if (airline == null)
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    SelectedAirline = null;
                    Routes.Clear();
                    SelectedAirlineHubs.Clear();
                    this.ComputeMapTracks();
                });
                return;
            }

            airline.IsSelected = true;
            // Clearing SelectedRoute also empties SelectedRouteTracks through OnPropertyChanged.
            this.SelectedRoute = null;
            this.ShowRoutesLoader = true;
            var thread = new ThreadCatch(() =>
            {
                try
                {
                    var valueString = SoapClient.GetFR24AirlineRoutes(AccessParams, CurrentCompany.Id, airline.Airline.Id).Content;
                    // The service returns the routes as a zipped string, which is unzipped and
                    // then parsed as a JSON list of FR24Route.
                    var deCompressedString = ZipHelper.Unzip(valueString);
                    var routes = Newtonsoft.Json.JsonConvert.DeserializeObject<List<FR24Route>>(deCompressedString);

                    var vmRoutes = routes.Select(r => new VMAirlabsRoute(r, this)).ToList();
                    var selectedAirlineHubs = FreelanceRoutesBusiness.ComputeHubs(vmRoutes);
                    // When an airport filter is set, any hub with the same Id is removed and the
                    // filter airport is inserted at index 0. The filter airport then appears once,
                    // first.
                    if (AirportFilter != null)
                    {
                        Airport hub = selectedAirlineHubs.FirstOrDefault(h => h.Id == AirportFilter.Id);
                        if (hub != null)
                        {
                            selectedAirlineHubs.Remove(hub);
                        }
                        selectedAirlineHubs.Insert(0, AirportFilter);
                    }

                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        // Discards results for an airline that is no longer the latest request.
                        // Example: A is picked, then B; when A's routes arrive, _requestedAirline
                        // is B, so nothing changes.
                        if (_requestedAirline != airline) return;
                        this.Routes.Clear();
                        this.Routes.AddRange(vmRoutes);
                        SelectedAirlineHubs.Clear();
                        SelectedAirlineHubs.AddRange(selectedAirlineHubs);
                        this.SelectedAirline = airline;
                        this.ComputeMapTracks();
                        // Only the request that is still current clears the routes loader.
                        this.ShowRoutesLoader = false;
                    });
                }
                catch (Exception ex)
                {
                    // Errors from download, unzip or parsing are reported on the UI thread, and
                    // the previous routes and hubs stay as they were.
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        App.HandleException(ex);
                    });
                }
            });
            thread.Start();
        }

        private void SearchAirlines()
        {
            ComputeDisplayedAirlines();
        }

        private void ComputeDisplayedAirlines()
        {
            // A call made while a pass is running returns at once; it is dropped, not queued.
            if (this.ShowTextFilterLoader) return;
            var thread = new ThreadCatch(() =>
            {
                // The flag is raised on the worker thread at the start of the pass.
                ShowTextFilterLoader = true;
                var filteredAirlines = _allAirlines;
                if (!string.IsNullOrWhiteSpace(this.TextFilter))
                {
                    // Case-insensitive substring match on name, ICAO, IATA, country code or
                    // callsign. Null fields are skipped, so "af" matches a name containing "Af" or
                    // the code "AFR".
                    filteredAirlines = filteredAirlines.Where(a =>
                        (a.Airline.name != null && a.Airline.name.ToLower().Contains(this.TextFilter.ToLower())) ||
                        (a.Airline.icao_code != null && a.Airline.icao_code.ToLower().Contains(this.TextFilter.ToLower())) ||
                        (a.Airline.iata_code != null && a.Airline.iata_code.ToLower().Contains(this.TextFilter.ToLower())) ||
                        (a.Airline.country_code != null && a.Airline.country_code.ToLower().Contains(this.TextFilter.ToLower())) ||
                        (a.Airline.callsign != null && a.Airline.callsign.ToLower().Contains(this.TextFilter.ToLower()))
                        ).ToList();
                }
                if (this.SelectedAirlineSize != null)
                {
                    filteredAirlines = filteredAirlines.Where(a =>
                        this.SelectedAirlineSize.ValidateAirline(a.Airline)
                    ).ToList();
                }
                // Exact, case-sensitive match against the upper-cased code held by the selected
                // country.
                if (this.SelectedCountry != null)
                {
                    filteredAirlines = filteredAirlines.Where(a => a.Airline.country_code == this.SelectedCountry.Code).ToList();
                }
                // Keeps only airlines whose AirportsICAOs list contains the filter airport's ICAO.
                if (AirportFilter != null)
                {
                    filteredAirlines = filteredAirlines.Where(a => a.Airline.AirportsICAOs.Contains(AirportFilter.ICAO)).ToList();
                }

                // The stored last airline sorts first, because true sorts after false and the
                // order is descending. Then come the highest rank XP and then names. Airlines with
                // a null RankXP sort last among equals, since null is the lowest value in a
                // descending sort.
                if (LocalConf.Current.LastFreelanceRouteAirlabsAirline != null)
                {
                    var lastSelectedAirlineId = LocalConf.Current.LastFreelanceRouteAirlabsAirline;
                    filteredAirlines = filteredAirlines
                                            .OrderByDescending(a => a.Airline.Id == lastSelectedAirlineId)
                                            .ThenByDescending(a => a.Rank?.Rank?.RankXP)
                                            .ThenBy(a => a.Airline.name)
                                            .ToList();
                }
                else
                {
                    filteredAirlines = filteredAirlines
                                            .OrderByDescending(a => a.Rank?.Rank?.RankXP)
                                            .ThenBy(a => a.Airline.name)
                                            .ToList();
                }

                // The filtered list replaces Airlines on the UI thread before AirlinesLoaded
                // fires.
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.Airlines.Clear();
                    this.Airlines.AddRange(filteredAirlines);
                    AirlinesLoaded?.Invoke(this, null);
                });

                // Clearing the flag lets the next search run.
                ShowTextFilterLoader = false;
            });
            thread.Start();
        }

        public void ComputeMapTracks()
        {
            // The whole method runs on the UI thread, because it reads Routes and rewrites
            // RouteTracks and the map view.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                var computesIcaos = new List<string>();
                var computedDicaoAicaos = new List<string>();
                var tracks = new List<PathData>();
                var locations = new List<Location>();
                // At most the first 500 routes are drawn. Routes missing either airport are
                // skipped.
                foreach (var r in Routes.Take(500))
                {
                    if (r != null && r.DepartureAirport != null && r.ArrivalAirport != null)
                    {
                        // The key keeps direction, so "LFPG_EGLL" and "EGLL_LFPG" are each drawn
                        // once, while a repeat of either is skipped.
                        var icaoKey = r.DepartureAirport.ICAO + "_" + r.ArrivalAirport.ICAO;
                        if (!computesIcaos.Contains(icaoKey))
                        {
                            var dIcao = r.DepartureAirport.ICAO;
                            // Each airport's location is collected once, so the best-view fit
                            // counts every airport a single time.
                            if (!computedDicaoAicaos.Contains(dIcao))
                            {
                                locations.Add(new Location(r.DepartureAirport.Latitude, r.DepartureAirport.Longitude));
                                computedDicaoAicaos.Add(dIcao);
                            }

                            var aIcao = r.ArrivalAirport.ICAO;
                            if (!computedDicaoAicaos.Contains(aIcao))
                            {
                                locations.Add(new Location(r.ArrivalAirport.Latitude, r.ArrivalAirport.Longitude));
                                computedDicaoAicaos.Add(aIcao);
                            }

                            computesIcaos.Add(icaoKey);

                            var data = ComputePathData(r, false);
                            tracks.Add(data);
                        }
                    }
                }
                this.RouteTracks.Clear();
                this.RouteTracks.AddRange(tracks);
                // SetBestView is called only when at least one route was drawn.
                if (locations.Count > 0)
                {
                    Helper.SetBestView(Map, locations);
                }
            });
        }

        private PathData ComputePathData(VMAirlabsRoute route, bool selected)
        {
            // Both airports must be resolved; ComputeMapTracks checks this before calling.
            var dep = route.DepartureAirport;
            var arr = route.ArrivalAirport;

            var data = new PathData();
            var geometryData = new PathGeometryData();
            var depLocation = new Location(dep.Latitude, dep.Longitude);
            var arrLocation = new Location(arr.Latitude, arr.Longitude);
            // The curve is a quadratic Bezier from departure to arrival, with the TripPartModel2
            // middle location as its control point.
            var tripPartModel = new TripPartModel2(depLocation, arrLocation, 8);
            var segment = new QuadraticBezierSegmentData() { Point1 = tripPartModel.MiddleLocation, Point2 = arrLocation };
            var figure = new PathFigureData() { StartPoint = depLocation }; ;
            figure.Segments.Add(segment);
            geometryData.Figures.Add(figure);
            data.Data = geometryData;
            // Tracks are stroke-only: blue at thickness 3 when selected, red at 0.5 otherwise.
            data.ShapeFill = new MapShapeFill()
            {
                Fill = null,
                Stroke = selected ? System.Windows.Media.Brushes.Blue : System.Windows.Media.Brushes.Red,
                StrokeThickness = selected ? 3 : 0.5
            };
            return data;
        }
    }
}
