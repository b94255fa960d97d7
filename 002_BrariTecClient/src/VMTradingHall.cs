/*
 * Drives a trading screen that lists where a selected merchandise type can be bought (supplies)
 * and sold (demands), marks those airports on a map, and lets the user buy supply or take a demand
 * contract. Nearly all behaviour hangs off the OnPropertyChanged override: every setter raises a
 * notification, and the override recomputes prices, profit figures, map airports and the path
 * between the chosen supply and demand. Init and Refresh both call Load, which picks the
 * merchandise type. That assignment starts a background fetch that replaces Merchandises and
 * Demands on the UI thread and restores earlier selections by Id. Buy and contract actions ask for
 * confirmation, call the server on a background task, then patch or remove the affected list item.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// Holds the screen state as notifying properties; assigning one property often sets others,
    /// re-entering OnPropertyChanged before the first call returns.
    /// </summary>
    public class VMTradingHall : BaseViewModel
    {
        /// <summary>
        /// Values that SelectedTabIndex takes; they decide which list's average-price label is
        /// visible and which tab a new selection switches to.
        /// </summary>
        private const int TAB_INDEX_SUPPLY = 0;
        private const int TAB_INDEX_DEMAND = 1;
        /// <summary>
        /// Load can leave this null when no type matches and the type list is empty; the price
        /// updaters and the fetch check for null before using it.
        /// </summary>
        private VMMerchandiseType _selectedMerchandiseType;
        private VMMerchandise? _selectedMerchandise;
        private VMDemand? _selectedDemand;
        /// <summary>
        /// Set when the user picks an airport marker; the override turns it into a supply and/or
        /// demand selection at that airport.
        /// </summary>
        private AirportMapVM? _selectedAirport;
        private bool _showNoSupplyAvailable;
        private Location _mapCenter;
        private int _supplyBuyQuantity;
        private decimal _supplyBuyPrice;
        private double _supplyBuyWeight;
        private double _contractTotalWeight;
        private string? _profitPerNMTooltip;
        private decimal _profitPerNM;
        private decimal _profitPerUnit;
        private bool _showCalculatorDetails;
        private bool _showCalculatorDetailsTooltip;
        private string? _payColor;
        private int _selectedTabIndex;
        private bool _showMapSupplies;
        private bool _showMapDemands;
        private int _contractQuantity;
        private double _distance;
        private decimal _contractTotalPrice;
        private bool _showNoDemandsAvailable;
        private bool _showSupplyAveragePrice;
        private bool _showDemandAveragePrice;
        private bool _showSupplyBuyPanel;
        private int _supplyMaxBuyQuantity;
        private bool _showSuppliesList;
        private int _zoomLevel;
        /// <summary>
        /// Purchase airport for a type with unlimited supplies, used instead of a listed supply;
        /// setting it clears SelectedMerchandise, and selecting a supply clears it.
        /// </summary>
        private Airport? _selectedUnlimitedSupplyAirport;
        /// <summary>
        /// Constructor arguments kept for later: the centre airport is used only in the
        /// constructor, the two type identifiers only in Load.
        /// </summary>
        private Guid? _centerAirportId;
        private Guid? _selectedMerchandiseTypeId;
        private MerchandiseTypeShortId? _selectedMerchandiseTypeShortId;

        /// <summary>
        /// Setter notifies even when the value is unchanged, so any assignment, including the same
        /// type, starts a new server fetch.
        /// </summary>
        public VMMerchandiseType SelectedMerchandiseType
        {
            get { return _selectedMerchandiseType; }
            set { _selectedMerchandiseType = value; OnPropertyChanged(nameof(SelectedMerchandiseType)); }
        }
        public VMMerchandise? SelectedMerchandise
        {
            get { return _selectedMerchandise; }
            set { _selectedMerchandise = value; OnPropertyChanged(nameof(SelectedMerchandise)); }
        }
        public VMDemand? SelectedDemand
        {
            get { return _selectedDemand; }
            set { _selectedDemand = value; OnPropertyChanged(nameof(SelectedDemand)); }
        }
        public AirportMapVM? SelectedAirport
        {
            get { return _selectedAirport; }
            set { _selectedAirport = value; OnPropertyChanged(nameof(SelectedAirport)); }
        }
        public bool ShowNoSupplyAvailable
        {
            get { return _showNoSupplyAvailable; }
            set { _showNoSupplyAvailable = value; OnPropertyChanged(nameof(ShowNoSupplyAvailable)); }
        }
        public Location MapCenter
        {
            get { return _mapCenter; }
            set { _mapCenter = value; OnPropertyChanged(nameof(MapCenter)); }
        }
        /// <summary>
        /// Starts at 1; clamped to the selected supply's quantity on selection, and each change
        /// recomputes SupplyBuyPrice and SupplyBuyWeight.
        /// </summary>
        public int SupplyBuyQuantity
        {
            get { return _supplyBuyQuantity; }
            set { _supplyBuyQuantity = value; OnPropertyChanged(nameof(SupplyBuyQuantity)); }
        }
        public decimal SupplyBuyPrice
        {
            get { return _supplyBuyPrice; }
            set { _supplyBuyPrice = value; OnPropertyChanged(nameof(SupplyBuyPrice)); }
        }
        public double SupplyBuyWeight
        {
            get { return _supplyBuyWeight; }
            set { _supplyBuyWeight = value; OnPropertyChanged(nameof(SupplyBuyWeight)); }
        }
        public double ContractTotalWeight
        {
            get { return _contractTotalWeight; }
            set { _contractTotalWeight = value; OnPropertyChanged(nameof(ContractTotalWeight)); }
        }
        public string? ProfitPerNMTooltip
        {
            get { return _profitPerNMTooltip; }
            set { _profitPerNMTooltip = value; OnPropertyChanged(nameof(ProfitPerNMTooltip)); }
        }
        /// <summary>
        /// Profit per pound per nautical mile multiplied by 1000, as computed in
        /// ComputeCalculatorStr.
        /// </summary>
        public decimal ProfitPerNM
        {
            get { return _profitPerNM; }
            set { _profitPerNM = value; OnPropertyChanged(nameof(ProfitPerNM)); }
        }
        public decimal ProfitPerUnit
        {
            get { return _profitPerUnit; }
            set { _profitPerUnit = value; OnPropertyChanged(nameof(ProfitPerUnit)); }
        }
        public bool ShowCalculatorDetails
        {
            get { return _showCalculatorDetails; }
            set { _showCalculatorDetails = value; OnPropertyChanged(nameof(ShowCalculatorDetails));  }
        }
        public bool ShowCalculatorDetailsTooltip
        {
            get { return _showCalculatorDetailsTooltip; }
            set { _showCalculatorDetailsTooltip = value; OnPropertyChanged(nameof(ShowCalculatorDetailsTooltip)); }
        }
        public string? PayColor
        {
            get { return _payColor; }
            set { _payColor = value; OnPropertyChanged(nameof(PayColor)); }
        }
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { _selectedTabIndex = value; OnPropertyChanged(nameof(SelectedTabIndex)); }
        }
        /// <summary>
        /// Toggling either map filter rebuilds the Airports marker list.
        /// </summary>
        public bool ShowMapSupplies
        {
            get { return _showMapSupplies; }
            set { _showMapSupplies = value; OnPropertyChanged(nameof(ShowMapSupplies)); }
        }
        public bool ShowMapDemands
        {
            get { return _showMapDemands; }
            set { _showMapDemands = value; OnPropertyChanged(nameof(ShowMapDemands)); }
        }
        /// <summary>
        /// Starts at 1, clamped to the selected demand's remaining quantity, and each change
        /// recomputes ContractTotalPrice and ContractTotalWeight.
        /// </summary>
        public int ContractQuantity
        {
            get { return _contractQuantity; }
            set { _contractQuantity = value; OnPropertyChanged(nameof(ContractQuantity)); }
        }
        public double Distance
        {
            get { return _distance; }
            set { _distance = value; OnPropertyChanged(nameof(Distance)); }
        }
        public decimal ContractTotalPrice
        {
            get { return _contractTotalPrice; }
            set { _contractTotalPrice = value; OnPropertyChanged(nameof(ContractTotalPrice)); }
        }
        public bool ShowNoDemandsAvailable
        {
            get { return _showNoDemandsAvailable; }
            set { _showNoDemandsAvailable = value; OnPropertyChanged(nameof(ShowNoDemandsAvailable)); }
        }
       
        public bool ShowSupplyAveragePrice
        {
            get { return _showSupplyAveragePrice; }
            set { _showSupplyAveragePrice = value; OnPropertyChanged(nameof(ShowSupplyAveragePrice)); }
        }

        public bool ShowDemandAveragePrice
        {
            get { return _showDemandAveragePrice; }
            set { _showDemandAveragePrice = value; OnPropertyChanged(nameof(ShowDemandAveragePrice)); }
        }

        public bool ShowSupplyBuyPanel
        {
            get { return _showSupplyBuyPanel; }
            set { _showSupplyBuyPanel = value; OnPropertyChanged(nameof(ShowSupplyBuyPanel)); }
        }

        /// <summary>
        /// Either the selected supply's quantity or, for unlimited-supply types, the fixed cap set
        /// after each fetch.
        /// </summary>
        public int SupplyMaxBuyQuantity
        {
            get { return _supplyMaxBuyQuantity; }
            set { _supplyMaxBuyQuantity = value; OnPropertyChanged(nameof(SupplyMaxBuyQuantity)); }
        }

        public bool ShowSuppliesList
        {
            get { return _showSuppliesList; }
            set { _showSuppliesList = value; OnPropertyChanged(nameof(ShowSuppliesList)); }
        }

        public int ZoomLevel
        {
            get { return _zoomLevel; }
            set { _zoomLevel = value; OnPropertyChanged(nameof(ZoomLevel)); }
        }

        public Airport? SelectedUnlimitedSupplyAirport
        {
            get { return _selectedUnlimitedSupplyAirport; }
            set { _selectedUnlimitedSupplyAirport = value; OnPropertyChanged(nameof(SelectedUnlimitedSupplyAirport));  }
        }

        /// <summary>
        /// Map overlay data; Load calls its Init, so it is refreshed on both Init and Refresh.
        /// </summary>
        public VMMapData VMMapData { get; set; }

        /// <summary>
        /// These four collections are cleared and refilled rather than replaced, and their contents
        /// are changed only inside InvokeOnUIThread callbacks.
        /// </summary>
        public ObservableRangeCollection<VMMerchandise> Merchandises { get; set; }
        public ObservableRangeCollection<VMDemand> Demands { get; set; }
        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        public ObservableRangeCollection<PathData> MapPaths { get; set; }

        public BaseCommand BuySelectedMerchandiseCommand { get; set; }
        public BaseCommand NavigateToMerchandisesInventoryCommand { get; set; }
        public BaseCommand NavigateToMyContractsCommand { get; set; }
        public BaseCommand GoIndustriesDocumentation { get; set; }
        public BaseCommand TakeContractCommand { get; set; }

        /// <summary>
        /// Must be assigned before Init or Refresh, because Load reads its MerchandiseTypes list to
        /// choose the starting type.
        /// </summary>
        public UCMerchandiseTypes UCMerchandiseTypes { get; set; }

        /// <summary>
        /// Sets defaults and the initial map view; no server data is loaded here, that waits for
        /// Init.
        /// </summary>
        public VMTradingHall(Guid? centerAirportId, Guid? selectedMerchandiseTypeId, MerchandiseTypeShortId? selectedMerchandiseTypeShortId) : base()
        {
            _centerAirportId = centerAirportId;
            _selectedMerchandiseTypeId = selectedMerchandiseTypeId;
            _selectedMerchandiseTypeShortId = selectedMerchandiseTypeShortId;
            this.Merchandises = new ObservableRangeCollection<VMMerchandise>();
            this.Demands = new ObservableRangeCollection<VMDemand>();
            this.Airports = new ObservableRangeCollection<AirportMapVM>();
            this.MapPaths = new ObservableRangeCollection<PathData>();
            this.BuySelectedMerchandiseCommand = new BaseCommand(CMDBuySelectedMerchandise);
            this.TakeContractCommand = new BaseCommand(TakeContract);
            this.NavigateToMerchandisesInventoryCommand = new BaseCommand(() => { Navigation.NavigateToMerchandisesInventory(); });
            this.NavigateToMyContractsCommand = new BaseCommand(Navigation.NavigateToContracts);
            GoIndustriesDocumentation = new BaseCommand(() =>
                Navigation.NavigateToExternalUrl("https://tradewiki.example/en/industries/overview", true));
            // The collections are created first because these setters run the override: the tab
            // index branch reads Demands.Count and Merchandises.Count, and the map filter branches
            // call LoadAirports over the lists.
            this.SelectedTabIndex = VMTradingHall.TAB_INDEX_SUPPLY;
            this.SupplyBuyQuantity = 1;
            this.ContractQuantity = 1;

            this.VMMapData = new VMMapData(includeFactories: true, includeBasecamps: true);
            this.VMMapData.ShowAirports = false;
            this.VMMapData.ShowAircrafts = true;
            this.VMMapData.ShowFactories = true;
            this.VMMapData.ShowOwnedBasecamps = true;
            this.VMMapData.ShowOtherBasecamps = false;

            this.ShowMapSupplies = true;
            this.ShowMapDemands = true;

            // A requested centre airport wins: zoom 10, and that airport is preselected as the
            // unlimited-supply purchase airport, skipping the home-airport view below.
            if (_centerAirportId != null) 
            {
                Airport airport = LocalAirportsCache.Instance.GetAirport(_centerAirportId);
                this.MapCenter = new Location(airport.Latitude, airport.Longitude);
                _centerAirportId = null;
                this.ZoomLevel = 10;
                // Runs the override, which sets SelectedMerchandise to null; that resets selection
                // flags, calculator and path, and UpdateBuyPrice zeroes the price because no type
                // is selected yet.
                this.SelectedUnlimitedSupplyAirport = airport;
                return;
            }
            // Otherwise the map centres on the home airport when the cache resolves it, at zoom 3;
            // with no home airport, centre and zoom keep their defaults.
            if (GlobalData.Instance.People?.HomeAirportId != null)
            {
                Airport? homeAirport = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);
                if (homeAirport != null)
                {
                    this.MapCenter = new Location(homeAirport.Latitude, homeAirport.Longitude);
                }
                this.ZoomLevel = 3;
            }
        }

        /// <summary>
        /// Chooses the starting type by Id first, then by short id, then falls back to the first
        /// listed type. Each assignment triggers a fetch: if the Id matches nothing, a null
        /// assignment first clears Merchandises, then the fallback type fetches its data.
        /// </summary>
        private void Load()
        {
            this.VMMapData.Init();

            if (_selectedMerchandiseTypeId != null)
            {
                this.SelectedMerchandiseType = this.UCMerchandiseTypes.MerchandiseTypes.FirstOrDefault(t => t.MerchandiseType.Id == _selectedMerchandiseTypeId);
            }
            else if (_selectedMerchandiseTypeShortId != null)
            {
                this.SelectedMerchandiseType = this.UCMerchandiseTypes.MerchandiseTypes.FirstOrDefault(t => t.MerchandiseType.ShortId == _selectedMerchandiseTypeShortId);
            }
            if (this.SelectedMerchandiseType == null)
            {
                this.SelectedMerchandiseType = this.UCMerchandiseTypes.MerchandiseTypes.FirstOrDefault();
            }
        }

        public override bool CanDetach()
        {
            return true;
        }

        /// <summary>
        /// The base notification goes out first so bindings see the new value before the dependent
        /// recalculations below run.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(SelectedMerchandiseType))
            {
                this.LoadSelectedMerchandiseTypeData();
            }
            else if (propertyName == nameof(SelectedMerchandise))
            {
                // Clears every item's flag so at most one supply is highlighted after the new
                // selection is marked.
                if (Merchandises != null)
                {
                    foreach (var m in Merchandises.Where(m => m.IsSelected)) 
                    { 
                        m.IsSelected = false;
                    }
                }
                if (SelectedMerchandise != null)
                {
                    MapCenter = new Location(SelectedMerchandise.Location.Latitude, SelectedMerchandise.Location.Longitude);
                    SelectedTabIndex = VMTradingHall.TAB_INDEX_SUPPLY;
                    SelectedMerchandise.IsSelected = true;
                    // The buy limit follows the supply's stock, and choosing a listed supply
                    // clears any unlimited-supply airport so the purchase targets this supply.
                    SupplyMaxBuyQuantity = SelectedMerchandise.Merchandise.Quantity;
                    ShowSupplyBuyPanel = true;
                    SelectedUnlimitedSupplyAirport = null;
                    // Example: quantity 50 against a supply of 20 becomes 20; that assignment
                    // re-enters the override and recomputes the buy price before the call below.
                    if (SupplyBuyQuantity > SelectedMerchandise.Merchandise.Quantity)
                    {
                        SupplyBuyQuantity = SelectedMerchandise.Merchandise.Quantity;
                    }
                }
                // Also runs when the selection becomes null, so price, calculator and map path are
                // reset along with it.
                UpdateBuyPrice();
                ComputeCalculatorStr();
                UpdateMapPathData();
            }
            else if (propertyName == nameof(SelectedDemand))
            {
                if (Demands != null)
                {
                    foreach (var m in Demands.Where(m => m.IsSelected))
                    {
                        m.IsSelected = false;
                    }
                }
                if (SelectedDemand != null)
                {
                    MapCenter = new Location(SelectedDemand.Location.Latitude, SelectedDemand.Location.Longitude);
                    SelectedTabIndex = VMTradingHall.TAB_INDEX_DEMAND;
                    SelectedDemand.IsSelected = true;
                    // Example: quantity 30 against a demand with 12 remaining becomes 12, which
                    // re-enters the override and reprices the contract.
                    if (ContractQuantity > SelectedDemand.RemainingQuantity)
                    {
                        ContractQuantity = SelectedDemand.RemainingQuantity;
                    }
                }
                UpdateContractPrice();
                ComputeCalculatorStr();
                UpdateMapPathData();
            }
            else if (propertyName == nameof(SelectedAirport))
            {
                // A cleared airport selection is ignored, leaving the current supply and demand
                // selections as they are.
                if (SelectedAirport == null)
                {
                    return;
                }
                // Picks the first supply and the first demand at the airport. When both exist, the
                // supply selection switches to the supply tab, and then the demand selection
                // switches to the demand tab, so the demand tab ends up showing.
                VMMerchandise? vm = Merchandises.FirstOrDefault(r => r.Merchandise.CurrentAirportId == SelectedAirport.Airport.Id);
                if (vm != null)
                {
                    SelectedMerchandise = vm;
                }
                VMDemand? vmd = Demands.FirstOrDefault(r => r.Demand.AirportId == SelectedAirport.Airport.Id);
                if (vmd != null)
                {
                    SelectedDemand = vmd;
                }
            }
            else if (propertyName == nameof(SelectedUnlimitedSupplyAirport))
            {
                // Only a non-null airport acts; clearing it does not restore a previous supply
                // selection.
                if (SelectedUnlimitedSupplyAirport != null)
                {
                    SelectedMerchandise = null;
                    UpdateBuyPrice();
                }
            }
            else if (propertyName == nameof(SupplyBuyQuantity))
            {
                UpdateBuyPrice();
            }
            else if (propertyName == nameof(ShowMapDemands))
            {
                LoadAirports();
            }
            else if (propertyName == nameof(ShowMapSupplies))
            {
                LoadAirports();
            }
            else if (propertyName == nameof(ContractQuantity))
            {
                UpdateContractPrice();
            }
            else if (propertyName == nameof(SelectedTabIndex))
            {
                // Each average-price label appears only on its own tab and only when that list has
                // entries.
                ShowDemandAveragePrice = SelectedTabIndex == VMTradingHall.TAB_INDEX_DEMAND && Demands.Count > 0;
                ShowSupplyAveragePrice = SelectedTabIndex == VMTradingHall.TAB_INDEX_SUPPLY && Merchandises.Count > 0;
            }
        }

        /// <summary>
        /// Example: 12.5 per unit times 4 gives 50. The price only needs a demand; the weight also
        /// needs a selected type and is 0 without one.
        /// </summary>
        private void UpdateContractPrice()
        {
            if (SelectedDemand == null)
            {
                this.ContractTotalPrice = 0;
                this.ContractTotalWeight = 0;
                return;
            }
            this.ContractTotalPrice = SelectedDemand.Demand.PricePerUnit * ContractQuantity;
            if (this.SelectedMerchandiseType == null)
            {
                this.ContractTotalWeight = 0;
                return;
            }
            this.ContractTotalWeight = this.SelectedMerchandiseType.MerchandiseType.WeightPerUnit * ContractQuantity;
        }

        /// <summary>
        /// The buy panel shows when a listed supply is selected, or when the type has unlimited
        /// supplies and a purchase airport is chosen. Weight is the type's unit weight times
        /// quantity. A listed supply is priced at its own unit price; unlimited supply is priced at
        /// the type's base price.
        /// </summary>
        private void UpdateBuyPrice()
        {
            if (SelectedMerchandiseType == null)
            {
                this.SupplyBuyPrice = 0;
                this.SupplyBuyWeight = 0;
                return;
            }
            this.ShowSupplyBuyPanel = SelectedMerchandise != null || 
                (SelectedMerchandiseType.MerchandiseType.HasUnlimitedSupplies && SelectedUnlimitedSupplyAirport != null);
            this.SupplyBuyWeight = this.SelectedMerchandiseType.MerchandiseType.WeightPerUnit * SupplyBuyQuantity;
            if (this.SelectedMerchandise != null)
            {
                this.SupplyBuyPrice = this.SelectedMerchandise.Merchandise.PricePerUnit * SupplyBuyQuantity;
                return;
            } 
            if(this.SelectedMerchandiseType.MerchandiseType.HasUnlimitedSupplies)
            {
                this.SupplyBuyPrice = this.SelectedMerchandiseType.MerchandiseType.BasePricePerUnit * SupplyBuyQuantity;
            }
        }

        /// <summary>
        /// Ids are captured before the background work because the lists are rebuilt with new
        /// view-model instances, so selections can only be restored by matching Ids afterwards.
        /// </summary>
        private void LoadSelectedMerchandiseTypeData()
        {
            Guid? selectedDemandId = this.SelectedDemand?.Demand?.Id;
            Guid? selectedMerchandiseId = this.SelectedMerchandise?.Merchandise?.Id;

            Async.Run(() =>
            {
                // No type selected: hide the no-supply message and empty the supply list.
                if (this.SelectedMerchandiseType == null)
                {
                    this.ShowNoSupplyAvailable = false;
                    ViewModelBase.InvokeOnUIThread(() => this.Merchandises.Clear());
                    return;
                }
                this.UpdateBuyPrice();
                this.SelectedMerchandiseType.IsSelected = true;
                // Two server calls per type change, one for supplies to buy and one for demands;
                // only their Content lists are used.
                List<Merchandise> merchandises = this.SoapClient.GetMerchandisesToBuy(this.AccessParams, 
                    this.CurrentCompany.Id, this.SelectedMerchandiseType.MerchandiseType.Id).Content;
                List<Demand> demands = this.SoapClient.GetDemands(this.AccessParams, this.CurrentCompany.Id,
                    this.SelectedMerchandiseType.MerchandiseType.Id).Content;
                // When the company runs with a simulator and is limited to vanilla airports,
                // entries whose airport the configured simulator lacks are dropped.
                if (!this.CurrentCompany.NoSimulator && this.CurrentCompany.UseOnlyVanillaAirports)
                {
                    merchandises = merchandises.Where(m => CheckAirportAvailableInCurrentSim(m.CurrentAirport)).ToList();
                    demands = demands.Where(m => CheckAirportAvailableInCurrentSim(m.Airport)).ToList();
                }
                // Each item view model gets the type's average price for its side, and supplies
                // also get this view model.
                List<VMMerchandise> merchandisesVMs = merchandises.Select(m => new VMMerchandise(m, 
                    this.SelectedMerchandiseType.MerchandiseType.AverageSupplyPrice, this)).ToList();
                List<VMDemand> demandsVMs = demands.Select(d => new VMDemand(d,
                    this.SelectedMerchandiseType.MerchandiseType.AverageDemandPrice)).ToList();
                // All list replacement and the flags derived from list counts happen together on
                // the UI thread after the fetch.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.Merchandises.Clear();
                    this.Merchandises.AddRange(merchandisesVMs);
                    this.Demands.Clear();
                    this.Demands.AddRange(demandsVMs);
                    // The calculator tooltip is only useful when there is both something to buy
                    // and somewhere to sell.
                    this.ShowCalculatorDetailsTooltip = this.Demands.Count > 0 && this.Merchandises.Count > 0;

                    // Markers are rebuilt only after both lists are replaced, so they match the
                    // new data.
                    LoadAirports();
                    // Demand is restored before supply. An Id that no longer exists gives null,
                    // which clears that selection along with its path and calculator.
                    if (selectedDemandId != null)
                    {
                        this.SelectedDemand = this.Demands.FirstOrDefault(d => d.Demand.Id == selectedDemandId);
                    }
                    if (selectedMerchandiseId != null)
                    {
                        this.SelectedMerchandise = this.Merchandises.FirstOrDefault(m => m.Merchandise.Id == selectedMerchandiseId.Value);
                    }

                    if (this.SelectedMerchandiseType.MerchandiseType.HasUnlimitedSupplies)
                    {
                        // Unlimited-supply types are not bounded by stock, so the buy limit
                        // becomes a fixed large cap.
                        this.SupplyMaxBuyQuantity = 100000;
                    }

                    ShowSuppliesList = Merchandises.Count > 0;
                    // The no-supply message is suppressed for unlimited-supply types, because
                    // those are bought through the purchase airport rather than from the list.
                    ShowNoSupplyAvailable = Merchandises.Count == 0 && !this.SelectedMerchandiseType.MerchandiseType.HasUnlimitedSupplies;
                    ShowNoDemandsAvailable = Demands.Count == 0;
                    ShowDemandAveragePrice = this.SelectedTabIndex == VMTradingHall.TAB_INDEX_DEMAND && Demands.Count > 0;
                    ShowSupplyAveragePrice = this.SelectedTabIndex == VMTradingHall.TAB_INDEX_SUPPLY && Merchandises.Count > 0;
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Builds one marker per distinct airport Id, taking supply airports first and then demand
        /// airports, each only if its filter is on. Example: supplies at A and B plus demands at B
        /// and C give A, B, C. Supplies without a current airport are skipped.
        /// </summary>
        private void LoadAirports()
        {
            List<AirportMapVM> airports = new List<AirportMapVM>();
            if (this.ShowMapSupplies)
            {
                foreach (var merchandise in this.Merchandises)
                {
                    if (merchandise.Merchandise.CurrentAirport != null 
                        && airports.All(a => a.Airport.Id != merchandise.Merchandise.CurrentAirportId))
                    {
                        airports.Add(new AirportMapVM(merchandise.Merchandise.CurrentAirport));
                    }
                }
            }
            if (this.ShowMapDemands)
            {
                foreach(var demand in this.Demands)
                {
                    if (airports.All(a => a.Airport.Id != demand.Demand.AirportId)) 
                    {
                        airports.Add(new AirportMapVM(demand.Demand.Airport));
                    }
                }
            }
            // The marker list is swapped on the UI thread because this runs from both UI-thread
            // handlers and the fetch callback.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.Airports.Clear();
                this.Airports.AddRange(airports);
            });
        }

        /// <summary>
        /// Draws a single curved route between the selected supply's airport and the selected
        /// demand's airport; without both selections the route is cleared.
        /// </summary>
        private void UpdateMapPathData()
        {
            if (SelectedMerchandise == null || SelectedDemand == null)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.MapPaths.Clear();
                });
                return;
            }
            Airport demandAirport = SelectedMerchandise.Airport;
            Airport supAirport = SelectedDemand.Demand.Airport;
            PathData path = new PathData();
            PathGeometryData pathGeometryData = new PathGeometryData();
            // If either airport is missing, an empty geometry is still posted, which removes the
            // previous route from the map.
            if (demandAirport != null && supAirport != null)
            {
                Location supAirportLocation = new Location(demandAirport.Latitude, demandAirport.Longitude);
                Location demandAirportLocation = new Location(supAirport.Latitude, supAirport.Longitude);
                // The curve is a quadratic Bezier starting at the selected supply's airport, using
                // TripPartModel2's MiddleLocation as the control point and its ArrivalLocation as
                // the end point.
                TripPartModel2 p = new TripPartModel2(supAirportLocation, demandAirportLocation, 8);

                QuadraticBezierSegmentData segment1 = new QuadraticBezierSegmentData()
                {
                    Point1 = p.MiddleLocation,
                    Point2 = p.ArrivalLocation
                };
                PathFigureData figure = new PathFigureData()
                {
                    StartPoint = supAirportLocation
                };
                figure.Segments.Add(segment1);
                pathGeometryData.Figures.Add(figure);

            }
            path.Data = pathGeometryData;
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.MapPaths.Clear();
                this.MapPaths.Add(path);
            });
        }

        /// <summary>
        /// Init and Refresh both run Load, which reinitializes the map data and re-selects a type,
        /// starting a fresh fetch.
        /// </summary>
        public override void Init()
        {
            base.Init();
            this.Load();
        }

        public override void Refresh()
        {
            base.Refresh();
            this.Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        /// <summary>
        /// Needs a demand and a non-zero quantity, then the user's confirmation. On success the
        /// server returns the new contract and the updated demand, which decides whether the demand
        /// stays in the list.
        /// </summary>
        private void TakeContract()
        {
            if (this.SelectedDemand == null)
            {
                return;
            }
            if (this.ContractQuantity == 0)
            {
                return;
            }
            string text = string.Format("Sign a Contract for {0} x {1}?\r\n" +
                "A 10% penality will be applied if you fail to deliver within 7 days.", ContractQuantity, SelectedMerchandiseType.MerchandiseType.Name);
            if (MessageBox.Show(Application.Current.MainWindow, text, "Trading Hall", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }
            Async.Run(() =>
            {
                var takeContractResult = this.SoapClient.TakeContract(this.AccessParams, this.CurrentCompany.Id, this.SelectedDemand.Demand.Id, this.ContractQuantity);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (!takeContractResult.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, takeContractResult.Message);
                        return;
                    }
                    Contract? newContract = takeContractResult.Content;
                    Demand? updatedDemand = takeContractResult.Content2;
                    // Remaining quantity is required minus contracted minus delivered; for example
                    // 100 - 60 - 40 = 0 removes the demand and selects the first remaining one, or
                    // null when none are left.
                    if (updatedDemand == null || updatedDemand.RequiredQuantity - updatedDemand.ContractsQuantity - updatedDemand.DeliveredQuantity == 0)
                    {
                        this.Demands.Remove(this.SelectedDemand);
                        this.SelectedDemand = this.Demands.FirstOrDefault();
                        return;
                    }
                    // A demand with quantity still open keeps its list entry, and only its model
                    // is replaced with the server's version.
                    this.SelectedDemand.Demand = updatedDemand;
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// An unlimited-supply purchase takes precedence when the type allows it and an airport is
        /// chosen; otherwise a selected listed supply is bought, and with neither nothing happens.
        /// </summary>
        private void CMDBuySelectedMerchandise()
        {
            if (SelectedMerchandiseType.MerchandiseType.HasUnlimitedSupplies && this.SelectedUnlimitedSupplyAirport != null)
            {
                this.BuySelectedUnlimitedSupplyMerchandiseType();
                return;
            }
            if (this.SelectedMerchandise != null)
            {
                this.BuySelectedMerchandise();
            }
        }

        /// <summary>
        /// Needs a selected supply and a non-zero quantity, then confirmation. After a successful
        /// purchase, a null Content removes the supply from the list and clears the selection;
        /// otherwise the entry's model is replaced with the returned one.
        /// </summary>
        private void BuySelectedMerchandise()
        {
            if (this.SelectedMerchandise == null)
            {
                return;
            }
            if (this.SupplyBuyQuantity == 0)
            {
                return;
            }
            _ = this.SelectedMerchandise.Merchandise.Id;
            string text = $"Buy {this.SupplyBuyQuantity} x {this.SelectedMerchandiseType.TradingHallDisplayName}\r\n" +
                $"at {this.SelectedMerchandise.Airport.Name} ({this.SelectedMerchandise.Airport.ICAO})?";
            if (MessageBox.Show(Application.Current.MainWindow, text, "Trading Hall", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }
            Async.Run(() =>
            {
                var buyResult = this.SoapClient.BuyMerchandise(this.AccessParams, this.CurrentCompany.Id, this.SelectedMerchandise.Merchandise.Id, this.SupplyBuyQuantity);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (!buyResult.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, buyResult.Message);
                        return;
                    }
                    Merchandise beforeBuyMerchandise = this.SelectedMerchandise.Merchandise;
                    Merchandise? merchandise = buyResult.Content;
                    if (merchandise == null)
                    {
                        this.Merchandises.Remove(this.SelectedMerchandise);
                        this.SelectedMerchandise = null;
                        return;
                    }
                    this.SelectedMerchandise.Merchandise = merchandise;
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Buys the selected type at the chosen airport. Only failures are reported; on success no
        /// list or selection is changed here.
        /// </summary>
        private void BuySelectedUnlimitedSupplyMerchandiseType()
        {
            if (this.SelectedUnlimitedSupplyAirport == null)
            {
                return;
            }
            if (this.SupplyBuyQuantity == 0)
            {
                return;
            }
            string text = $"Buy {this.SupplyBuyQuantity} x {this.SelectedMerchandiseType.TradingHallDisplayName}\r\n" +
                $"at {this.SelectedUnlimitedSupplyAirport.Name} ({this.SelectedUnlimitedSupplyAirport.ICAO})?";
            if (MessageBox.Show(Application.Current.MainWindow, text, "Trading Hall", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }
            Async.Run(() =>
            {
                var buyResult = this.SoapClient.BuyMerchandiseWithUnlimitedSupply(this.AccessParams, this.CurrentCompany.Id, this.SelectedMerchandiseType.MerchandiseType.Id,
                    this.SelectedUnlimitedSupplyAirport.Id, this.SupplyBuyQuantity);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (!buyResult.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, buyResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Hides the calculator unless both a demand and a supply are selected. Example: selling at
        /// 15 and buying at 10 gives ProfitPerUnit 5, and a unit weight of 10 lbs gives 0.5 per lb,
        /// which feeds the per-distance figure below.
        /// </summary>
        private void ComputeCalculatorStr()
        {
            if (this.SelectedDemand == null || this.SelectedMerchandise == null)
            {
                this.ShowCalculatorDetails = false;
                return;
            }
            this.ShowCalculatorDetails = true;
            Demand demand = this.SelectedDemand.Demand;
            Merchandise merchandise = this.SelectedMerchandise.Merchandise;
            // Compute profit
            this.ProfitPerUnit = demand.PricePerUnit - merchandise.PricePerUnit;
            var profitWeighted = this.ProfitPerUnit / merchandise.MerchandiseType.WeightPerUnit;
            // Distance between the demand airport and the supply's current airport, computed by
            // SharedFormulae.
            this.Distance = SharedFormulae.ComputeDistance(demand.Airport.Latitude, demand.Airport.Longitude,
                merchandise.CurrentAirport.Latitude, merchandise.CurrentAirport.Longitude);
            // Profit per lb is divided by the nautical-mile distance and then scaled by 1000 for
            // display. For example, 0.5 CR per lb over 250 NM gives 0.002 CR per lb per NM, shown
            // as 2.00 per 1000 lbs. When both airports are the same, the distance is zero and the
            // calculator details are hidden.
            if (this.Distance == 0)
            {
                this.ShowCalculatorDetails = false;
                return;
            }
            var profitForDistance = Convert.ToDouble(profitWeighted) / Distance;
            this.ProfitPerNM = Convert.ToDecimal(profitForDistance * 1000);
            this.ProfitPerNMTooltip = string.Format("{0:N2} CR per 1000 lbs per NM. Depends on Price and distance.", this.ProfitPerNM);
            // The colour is chosen from the unscaled per-pound-per-mile value, not from the ×1000
            // display figure.
            this.PayColor = Helper.GetPayPerLbsPerNMColor(profitForDistance);
        }

        /// <summary>
        /// Returns false only when the configured sim connector matches one of the checked
        /// connectors and the airport is flagged as absent from that simulator's vanilla install. A
        /// null airport and any other connector value count as available.
        /// </summary>
        private bool CheckAirportAvailableInCurrentSim(Airport? airport)
        {
            if (airport == null)
            {
                return true;
            }
            SimConnectorEnum simConnector = (SimConnectorEnum)LocalConf.Current.SimConnector;
            if (simConnector == SimConnectorEnum.FS2020 && airport.IsNotInVanillaFS2020)
            {
                return false;
            }
            if ((simConnector == SimConnectorEnum.P3Dx64 || simConnector == SimConnectorEnum.P3Dx64) && airport.IsNotInVanillaP3D)
            {
                return false;
            }
            if (simConnector == SimConnectorEnum.FSX && airport.IsNotInVanillaFSX)
            {
                return false;
            }
            if (simConnector == SimConnectorEnum.XPlane && airport.IsNotInVanillaXPLANE)
            {
                return false;
            }
            return true;
        }
    }
}
