/*
 * Supplies a map view with what to draw: system airports inside the visible area filtered by zoom,
 * optional factory, basecamp and goods-inventory locations, the aircraft list, and grouped factory
 * and merchandise markers. Init loads the optional sets once, according to the constructor flags,
 * from SOAP calls or LocalAirportsCache. SetMap must attach the RadMap, because airport loading
 * does nothing without it. Afterwards, each change of centre, bounds, zoom or a listed toggle goes
 * through the OnPropertyChanged override into LoadAirportsForMap. That method rebuilds Airports on
 * a background thread and publishes the result on the UI thread.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMMapData : BaseViewModel
    {
        /// <summary>
        /// Passed to Thread.Sleep, which counts milliseconds: LoadAirportsForMap waits in 150 ms
        /// steps before reading the map.
        /// </summary>
        public const int MAP_REFRESH_SEC = 150;

        private bool _showGoodsInventory;
        public bool ShowGoodsInventory
        {
            get { return _showGoodsInventory; }
            set { _showGoodsInventory = value; OnPropertyChanged("ShowGoodsInventory"); }
        }

        private bool _showFactories;
        public bool ShowFactories
        {
            get { return _showFactories; }
            set { _showFactories = value; OnPropertyChanged("ShowFactories"); }
        }

        private bool _showAircrafts;
        public bool ShowAircrafts
        {
            get { return _showAircrafts; }
            set { _showAircrafts = value; OnPropertyChanged("ShowAircrafts"); }
        }

        private bool _showAirports;
        public bool ShowAirports
        {
            get { return _showAirports; }
            set { _showAirports = value; OnPropertyChanged("ShowAirports"); }
        }

        private bool _showHeliports;
        public bool ShowHeliports
        {
            get { return _showHeliports; }
            set { _showHeliports = value; OnPropertyChanged("ShowHeliports"); }
        }

        private bool _showOwnedBasecamps;
        public bool ShowOwnedBasecamps
        {
            get { return _showOwnedBasecamps; }
            set { _showOwnedBasecamps = value; OnPropertyChanged("ShowOwnedBasecamps"); }
        }

        private bool _showOtherBasecamps;
        public bool ShowOtherBasecamps
        {
            get { return _showOtherBasecamps; }
            set { _showOtherBasecamps = value; OnPropertyChanged("ShowOtherBasecamps"); }
        }

        /// <summary>
        /// These four flags are written only by LoadAirportsForMap from the zoom level, to report
        /// which airport size classes are included; nothing in this class reads them back.
        /// </summary>
        private bool _showAirportsSize5;
        public bool ShowAirportsSize5
        {
            get { return _showAirportsSize5; }
            set { _showAirportsSize5 = value; OnPropertyChanged("ShowAirportsSize5"); }
        }

        private bool _showAirportsSize4;
        public bool ShowAirportsSize4
        {
            get { return _showAirportsSize4; }
            set { _showAirportsSize4 = value; OnPropertyChanged("ShowAirportsSize4"); }
        }

        private bool _showAirportsSize321;
        public bool ShowAirportsSize321
        {
            get { return _showAirportsSize321; }
            set { _showAirportsSize321 = value; OnPropertyChanged("ShowAirportsSize321"); }
        }

        private bool _showAirportsSize0;
        public bool ShowAirportsSize0
        {
            get { return _showAirportsSize0; }
            set { _showAirportsSize0 = value; OnPropertyChanged("ShowAirportsSize0"); }
        }

        private Telerik.Windows.Controls.Map.Location _mapCenter;
        public Telerik.Windows.Controls.Map.Location MapCenter
        {
            get { return _mapCenter; }
            set { _mapCenter = value; OnPropertyChanged("MapCenter"); }
        }

        private System.Windows.Rect _mapBounds;
        public System.Windows.Rect MapBounds
        {
            get { return _mapBounds; }
            set { _mapBounds = value; OnPropertyChanged("MapBounds"); }
        }

        private int _zoomLevel;
        public int ZoomLevel
        {
            get { return _zoomLevel; }
            set { _zoomLevel = value; OnPropertyChanged("ZoomLevel"); }
        }


        /// <summary>
        /// When false, LoadAirportsForMap returns at once and Airports is never filled.
        /// </summary>
        public bool IncludeAirports { get; set; }

        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }
        public ObservableRangeCollection<VMFactoriesGroup> FactoriesGroups { get; set; }

        public ObservableRangeCollection<VMMerchandisesGroup> MerchandisesMapGroups { get; set; }

        /// <summary>
        /// Filled by SetFactoriesVMs, Init's basecamp step and LoadGoodsInventory respectively, and
        /// added to the airport list when the matching Show toggle is on.
        /// </summary>
        private List<AirportMapVM> _goodsInventoryAirports;
        private List<AirportMapVM> _factoriesAirports;
        private List<AirportMapVM> _otherBasecamps;
        private List<AirportMapVM> _ownedBasecamps;

        /// <summary>
        /// _isLoadingAirports marks a load thread as running. _waitForLoadingAirports is set by
        /// every request and cleared by that thread's wait loop, so requests during the wait
        /// lengthen it instead of starting another thread.
        /// </summary>
        private bool _isLoadingAirports;
        private bool _waitForLoadingAirports;

        private ThreadCatch _airportsForMapLoadingThread;

        public Telerik.Windows.Controls.RadMap Map { get; set; }

        private bool _includeFactories;
        private bool _includeBasecamps;
        private bool _includeGoodsInventory;

        /// <summary>
        /// The Show assignments here pass through OnPropertyChanged, but LoadAirportsForMap returns
        /// early because Map is still null. ShowHeliports starts from LocalConf and is written back
        /// there on each change.
        /// </summary>
        public VMMapData(bool includeFactories = false, bool includeBasecamps = false, bool includeGoodsInventory = false, bool includeAirports = true) : base()
        {
            _includeFactories = includeFactories;
            _includeBasecamps = includeBasecamps;
            _includeGoodsInventory = includeGoodsInventory;
            IncludeAirports = includeAirports;

            ShowAircrafts = true;
            ShowAirports = includeAirports;
            ShowHeliports = LocalConf.Current.ShowHeliports;

            Airports = new ObservableRangeCollection<AirportMapVM>();
            Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            FactoriesGroups = new ObservableRangeCollection<VMFactoriesGroup>();

            MerchandisesMapGroups = new ObservableRangeCollection<VMMerchandisesGroup>();

            ZoomLevel = 7;
        }

        /// <summary>
        /// Subscribes to size changes so MapBounds follows the control; each bounds update then
        /// triggers LoadAirportsForMap.
        /// </summary>
        public void SetMap(Telerik.Windows.Controls.RadMap map)
        {
            Map = map;
            Map.SizeChanged += _map_SizeChanged;
        }

        private void _map_SizeChanged(object sender, System.Windows.SizeChangedEventArgs e)
        {
            MapBounds = Map.GeographicalBounds;
        }

        /// <summary>
        /// The optional sets load synchronously on the calling thread; only the Aircrafts refresh
        /// is queued to the UI thread, as a copy of GlobalData's current aircraft list.
        /// </summary>
        public override void Init()
        {
            base.Init();


            if (_includeFactories)
            {
                var factoriesVMs = SoapClient.GetFactories(AccessParams, CurrentCompany.Id, true).Content.Select(f => new VMFactory(f)).ToList();
                SetFactoriesVMs(factoriesVMs);
            }

            if (_includeBasecamps)
            {
                _otherBasecamps = LocalAirportsCache.Instance.OtherBasecamps.Select(a => new AirportMapVM(a)).ToList();
                _ownedBasecamps = LocalAirportsCache.Instance.OwnedBasecamps.Select(a => new AirportMapVM(a)).ToList();
            }

            if (_includeGoodsInventory)
            {
                LoadGoodsInventory();
            }

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                Aircrafts.Clear();
                Aircrafts.AddRange(GlobalData.Instance.Aircrafts);
            });
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Turning other basecamps on also sets the owned-basecamps backing field directly. No
            // ShowOwnedBasecamps notification is raised, but the load started below already
            // includes owned basecamps.
            if (propertyName == "ShowOtherBasecamps")
            {
                if (ShowOtherBasecamps)
                {
                    _showOwnedBasecamps = true;
                }
            }

            if (propertyName == "ShowHeliports")
            {
                LocalConf.Current.ShowHeliports = ShowHeliports;
            }

            // Each listed property triggers a load. ShowAircrafts and the size flags are not
            // listed, so setting the size flags during a load does not start another one.
            if (propertyName == "MapCenter"
                || propertyName == "MapBounds"
                || propertyName == "ShowAirports" || propertyName == "ShowHeliports" || propertyName == "ShowFactories"
                || propertyName == "ShowOtherBasecamps" || propertyName == "ShowOwnedBasecamps"
                || propertyName == "ZoomLevel" || propertyName == "ShowGoodsInventory")
            {
                LoadAirportsForMap();
            }
        }

        /// <summary>
        /// If a load is already running, the call only sets the wait flag and returns. Otherwise a
        /// below-normal-priority thread sleeps until one whole 150 ms sleep passes with no new
        /// request. For calls at 0, 50 and 100 ms, the first sleep ends at 150 with the flag set
        /// again, and the second ends at 300 with it clear, so reading starts at 300 ms.
        /// </summary>
        public void LoadAirportsForMap()
        {
            if (!IncludeAirports)
            {
                return;
            }

            if (Map == null)
            {
                return;
            }

            if (_isLoadingAirports)
            {
                _waitForLoadingAirports = true;
                return;
            }

            _isLoadingAirports = true;
            _waitForLoadingAirports = true;
            _airportsForMapLoadingThread = new ThreadCatch(() =>
            {
                try
                {
                    while (_waitForLoadingAirports)
                    {
                        _waitForLoadingAirports = false;
                        System.Threading.Thread.Sleep(MAP_REFRESH_SEC);
                    }

                    // An empty rectangle, or one with NaN height, ends the load without touching
                    // Airports and clears the busy flag so the next call can start again.
                    Telerik.Windows.Controls.Map.LocationRect bounds = Map.LocationRect;
                    if (bounds.IsEmpty || double.IsNaN(bounds.Height))
                    {
                        _isLoadingAirports = false;
                        return;
                    }

                    var allAirports = new List<AirportMapVM>();

                    if (ShowAirports)
                    {
                        // Zoom picks the typeMin passed to the cache. Zoom 4 or lower adds no
                        // system airports. Zoom 5 flags only class 5, 6 to 8 uses typeMin 4, and 9
                        // or more uses 0 with all flags on. The default zoom 7 gives typeMin 4.
                        if (ZoomLevel > 4)
                        {
                            ShowAirportsSize5 = true;
                            int typeMin;
                            if (ZoomLevel < 6)
                            {
                                typeMin = 5;
                                ShowAirportsSize4 = false;
                                ShowAirportsSize321 = false;
                                ShowAirportsSize0 = false;
                            }
                            else if (ZoomLevel < 9)
                            {
                                typeMin = 4;
                                ShowAirportsSize4 = true;
                                ShowAirportsSize321 = false;
                                ShowAirportsSize0 = false;
                            }
                            else
                            {
                                typeMin = 0;
                                ShowAirportsSize4 = true;
                                ShowAirportsSize321 = true;
                                ShowAirportsSize0 = true;
                            }
                            var systemAirports = LocalAirportsCache.Instance.GetSystemAirportsInBounds(bounds, typeMin, ShowHeliports).Select(a => new AirportMapVM(a)).ToList();
                            allAirports.AddRange(systemAirports);
                        }
                        else
                        {
                            ShowAirportsSize5 = false;
                            ShowAirportsSize4 = false;
                            ShowAirportsSize321 = false;
                            ShowAirportsSize0 = false;
                        }
                    }

                    // The optional sets are added whole, without filtering by the map bounds.
                    if (ShowFactories)
                    {
                        allAirports.AddRange(_factoriesAirports);
                    }

                    if (ShowOtherBasecamps)
                    {
                        allAirports.AddRange(_otherBasecamps);
                    }

                    if (ShowOwnedBasecamps)
                    {
                        allAirports.AddRange(_ownedBasecamps);
                    }

                    if (ShowGoodsInventory)
                    {
                        allAirports.AddRange(_goodsInventoryAirports);
                    }

                    // Duplicates by Airport.Id are dropped, and Distinct keeps the first
                    // occurrence, so a system airport wins over the same airport in a factory,
                    // basecamp or inventory set.
                    allAirports = allAirports.Distinct(new IdEqualityComparer<AirportMapVM>(a => a.Airport.Id)).ToList();

                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        Airports.Clear();
                        Airports.AddRange(allAirports);
                    });

                    // Cleared after publishing is queued; from here the next call starts a new
                    // thread.
                    _isLoadingAirports = false;
                }
                catch
                {
                    // The busy flag is reset before rethrowing so a failed load does not block
                    // later ones.
                    _isLoadingAirports = false;
                    throw;
                }
            });
            _airportsForMapLoadingThread.Thread.Priority = System.Threading.ThreadPriority.BelowNormal;
            _airportsForMapLoadingThread.Start();
        }

        /// <summary>
        /// Every factory adds its airport to _factoriesAirports, but only factories with a main
        /// output type or owned by the current company are grouped. Groups match on exact latitude
        /// and longitude equality, so factories at identical coordinates share one marker. It does
        /// not start LoadAirportsForMap itself.
        /// </summary>
        public void SetFactoriesVMs(IEnumerable<VMFactory> factoriesVMs)
        {
            _factoriesAirports = factoriesVMs.Select(f => new AirportMapVM(f.Factory.Airport)).ToList();

            var factoriesGroups = new List<VMFactoriesGroup>();
            foreach (VMFactory factory in factoriesVMs)
            {
                if (factory.Factory.MainOutputMerchandiseTypeId.HasValue || factory.Factory.CompanyId == CurrentCompany.Id)
                {
                    var group = factoriesGroups.FirstOrDefault(g => g.Location.Latitude == factory.Location.Latitude && g.Location.Longitude == factory.Location.Longitude);
                    if (group == null)
                    {
                        group = new VMFactoriesGroup
                        {
                            Location = factory.Location
                        };
                        factoriesGroups.Add(group);
                    }
                    group.Factories.Add(factory);
                }
            }

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                FactoriesGroups.Clear();
                FactoriesGroups.AddRange(factoriesGroups);
            });
        }

        /// <summary>
        /// Builds one VMMerchandise per owned merchandise and one per transport. Each distinct
        /// Airport.Id among them goes into _goodsInventoryAirports. Each item joins the first group
        /// whose ShoudIncludeMerchandiseInGroup accepts it, or else a new group keyed by its
        /// current aircraft or, if it has none, its airport.
        /// </summary>
        private void LoadGoodsInventory()
        {
            _goodsInventoryAirports = new List<AirportMapVM>();

            // Sorted by transportation mode, then by type name, which fixes the order in which
            // items reach the groups.
            var ownedMerchandises = SoapClient.GetOwnedMerchandises(AccessParams, CurrentCompany.Id).Content.OrderBy(m => m.MerchandiseType.TransportationMode).ThenBy(m => m.MerchandiseType.Name).ToList();
            var transports = SoapClient.GetMerchandiseTransports(AccessParams, CurrentCompany.Id).Content.ToList();

            var allMerchandiseVMs = new List<VMMerchandise>();

            var mapGroups = new List<VMMerchandisesGroup>();

            foreach (var m in ownedMerchandises)
            {
                VMMerchandise vm = new VMMerchandise(m, m.MerchandiseType.BasePricePerUnit, this);
                allMerchandiseVMs.Add(vm);
            }


            foreach (var transport in transports)
            {
                // A transport is shown as a Merchandise placed at its destination airport, with
                // selling disabled; the transport itself is passed to the VMMerchandise alongside
                // it.
                var fakeMerchandise = new Merchandise
                {
                    AllowSell = false,
                    CompanyId = transport.CompanyId,
                    Company = transport.Company,
                    CurrentAirportId = transport.DestinationAirportId,
                    CurrentAirport = transport.DestinationAirport,
                    MerchandiseType = transport.MerchandiseType,
                    MerchandiseTypeId = transport.MerchandiseTypeId,
                    Quantity = transport.MerchandiseQuantity,
                    WorldId = transport.Company.WorldId
                };
                var vm = new VMMerchandise(fakeMerchandise, fakeMerchandise.MerchandiseType.BasePricePerUnit, this, transport);
                allMerchandiseVMs.Add(vm);
            }

            foreach (VMMerchandise merchandiseVM in allMerchandiseVMs)
            {
                if (merchandiseVM.Airport != null)
                {
                    if (_goodsInventoryAirports.All(a => a.Airport.Id != merchandiseVM.Airport.Id))
                    {
                        _goodsInventoryAirports.Add(new AirportMapVM(merchandiseVM.Airport));
                    }
                }

                VMMerchandisesGroup group = mapGroups.FirstOrDefault(g => g.ShoudIncludeMerchandiseInGroup(merchandiseVM));
                if (group == null)
                {
                    if (merchandiseVM.Merchandise.CurrentAircraft != null)
                    {
                        group = new VMMerchandisesGroup(merchandiseVM.Merchandise.CurrentAircraft);
                    }
                    else
                    {
                        group = new VMMerchandisesGroup(new AirportMapVM(merchandiseVM.Airport));
                    }

                    mapGroups.Add(group);
                }

                group.AddMerchandise(merchandiseVM.Merchandise);
            }

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                MerchandisesMapGroups.Clear();
                MerchandisesMapGroups.AddRange(mapGroups);
            });
        }
    }
}
