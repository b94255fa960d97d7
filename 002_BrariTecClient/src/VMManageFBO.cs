using BrariTec.Api;
using BrariTec.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media.Media3D;

namespace BrariTec.Client
{
    public class VMManageFBO : BaseViewModel
    {
        private Guid? _fboID;
        private FBO _fbo;
        private Airport _airport;
        private string _bannerTitle;
        private Visibility _loaderVisibility;
        private string _ongoingOrder;
        private decimal _fuel100LLOrderedQuantity;
        private decimal _fuel100LLBuyingPricePerGal;
        private decimal _fuel100LLTotalOrder;
        private decimal _fuelJETOrderedQuantity;
        private decimal _fuelJETBuyingPricePerGal;
        private decimal _fuelJETTotalOrder;
        private decimal _fuelTotalOrder;
        private decimal _fuel100LLMaxOrder;
        private decimal _fuelJetMaxOrder;
        private decimal _fuel100LLMinSellPrice;
        private decimal _fuelJetMinSellPrice;
        private bool _displayFBOQuotation;
        private string _name;
        private double _cargoWeightCapacity;
        private double _newCargoWeightCapacity;
        private double _fuel100LLCapacity;
        private double _newFuel100LLCapacity;
        private decimal _fuel100LLSellPrice;
        private decimal _workshopPricePerHour;
        private double _fuelJetCapacity;
        private double _newFuelJetCapacity;
        private decimal _fuelJetSellPrice;
        private double _sleepingCapacity;
        private double _newSleepingCapacity;
        private int _aircraftTieDownCapacity;
        private int _newAircraftTieDownCapacity;
        private int _aircraftHangarCapacity;
        private int _newAircraftHangarCapacity;
        private decimal _totalFBOUpgradePrice;
        private string _totalFBOUpgradeTime;
        private bool _allowFuel100LLSelling;
        private bool _allowFuelJetSelling;
        private bool _workshopAnnualSEP;
        private bool _workshopAnnualMEP;
        private bool _workshopAnnualTurbo;
        private bool _workshopAnnualJet;
        private bool _workshopAnnualHeavyJet;
        private bool _workshopAnnualHelo;
        private bool _workshopSEP;
        private bool _workshopMEP;
        private bool _workshopTurbo;
        private bool _workshopJet;
        private bool _workshopHeavyJet;
        private bool _workshopHelo;
        private bool _allowWorkshopSelling;
        private double _markupWorkshopSelling;
        private bool _canAccessFBO;
        private bool _canAccessWorkshopLevel1;
        private bool _canAccessWorkshopLevel2;
        private decimal _quotationWeeklyOwnership;
        private decimal _weeklyOwnership;
        private VMFBOLogisticQuery _selectedQuery;
        private AirportBoost _boost;
        
        public FBO FBO { get { return _fbo; } set { _fbo = value; OnPropertyChanged("FBO"); } }
        public Airport Airport { get { return _airport; } set { _airport = value; OnPropertyChanged("Airport"); } }


        public string BannerTitle { get { return _bannerTitle; } set { _bannerTitle = value; OnPropertyChanged("BannerTitle"); } }
        public Visibility LoaderVisibility { get { return _loaderVisibility; } set { _loaderVisibility = value; OnPropertyChanged("LoaderVisibility"); } }
        /// <summary>
        /// Setting the order text also recomputes the order limits. DisplayExistingOrder therefore
        /// refreshes the maximums whenever the FBO's delivery state changes.
        /// </summary>
        public string OngoingOrder 
        { 
            get 
            { 
                return _ongoingOrder; 
            } 
            set 
            { 
                _ongoingOrder = value; 
                ComputeFuelBuyingAmounts();
                OnPropertyChanged("OngoingOrder"); 
            } 
        }
        /// <summary>
        /// Changing an ordered quantity immediately updates the line total and the grand total.
        /// </summary>
        public decimal Fuel100LLOrderedQuantity { get { return _fuel100LLOrderedQuantity; } set { _fuel100LLOrderedQuantity = value; ComputeFuelBuyingAmounts(); OnPropertyChanged("Fuel100LLOrderedQuantity"); } }
        public decimal Fuel100LLBuyingPricePerGal { get { return _fuel100LLBuyingPricePerGal; } set { _fuel100LLBuyingPricePerGal = value; OnPropertyChanged("Fuel100LLBuyingPricePerGal"); } }
        public decimal Fuel100LLTotalOrder { get { return _fuel100LLTotalOrder; } set { _fuel100LLTotalOrder = value; OnPropertyChanged("Fuel100LLTotalOrder"); } }
        public decimal FuelJETOrderedQuantity { get { return _fuelJETOrderedQuantity; } set { _fuelJETOrderedQuantity = value; ComputeFuelBuyingAmounts(); OnPropertyChanged("FuelJETOrderedQuantity"); } }
        public decimal FuelJETBuyingPricePerGal { get { return _fuelJETBuyingPricePerGal; } set { _fuelJETBuyingPricePerGal = value; OnPropertyChanged("FuelJETBuyingPricePerGal"); } }
        public decimal FuelJETTotalOrder { get { return _fuelJETTotalOrder; } set { _fuelJETTotalOrder = value; OnPropertyChanged("FuelJETTotalOrder"); } }
        public decimal FuelTotalOrder { get { return _fuelTotalOrder; } set { _fuelTotalOrder = value; OnPropertyChanged("FuelTotalOrder"); } }
        public decimal Fuel100LLMaxOrder { get { return _fuel100LLMaxOrder; } set { _fuel100LLMaxOrder = value; OnPropertyChanged("Fuel100LLMaxOrder"); } }
        public decimal FuelJetMaxOrder { get { return _fuelJetMaxOrder; } set { _fuelJetMaxOrder = value; OnPropertyChanged("FuelJetMaxOrder"); } }
        public decimal Fuel100LLMinSellPrice { get { return _fuel100LLMinSellPrice; } set { _fuel100LLMinSellPrice = value; OnPropertyChanged("Fuel100LLMinSellPrice"); } }
        public decimal FuelJetMinSellPrice { get { return _fuelJetMinSellPrice; } set { _fuelJetMinSellPrice = value; OnPropertyChanged("FuelJetMinSellPrice"); } }
        public bool DisplayFBOQuotation { get { return _displayFBOQuotation; } set { _displayFBOQuotation = value; OnPropertyChanged("DisplayFBOQuotation"); } }

        /// <summary>
        /// Every editable upgrade input calls ResetVisibilities, which hides any displayed
        /// quotation. This keeps an estimate built from older inputs from being accepted.
        /// </summary>
        public string Name { get { return _name; } set { _name = value; OnPropertyChanged("Name"); ResetVisibilities(); } }
        /// <summary>
        /// The user edits a delta here, not a total. The resulting capacity is the stored FBO value
        /// plus the delta; with a stored 2000 and a delta of 500 the new value is 2500. FBO must
        /// already be set before any delta setter runs, which LoadFBO ensures by assigning FBO
        /// first.
        /// </summary>
        public double CargoWeightCapacity { get { return _cargoWeightCapacity; } set { _cargoWeightCapacity = value; OnPropertyChanged("CargoWeightCapacity"); ResetVisibilities(); NewCargoWeightCapacity = this.FBO.CargoWeightCapacity + value; } }
        public double NewCargoWeightCapacity { get { return _newCargoWeightCapacity; } set { _newCargoWeightCapacity = value; OnPropertyChanged("NewCargoWeightCapacity"); } }

        /// <summary>
        /// Same delta rule as cargo capacity: a stored 1000 gal plus a delta of 250 gives a new
        /// capacity of 1250 gal.
        /// </summary>
        public double Fuel100LLCapacity { get { return _fuel100LLCapacity; } set { _fuel100LLCapacity = value; OnPropertyChanged("Fuel100LLCapacity"); ResetVisibilities(); NewFuel100LLCapacity = this.FBO.Fuel100LLCapacity + value; } }
        public double NewFuel100LLCapacity { get { return _newFuel100LLCapacity; } set { _newFuel100LLCapacity = value; OnPropertyChanged("NewFuel100LLCapacity"); } }
        public decimal Fuel100LLSellPrice { get { return _fuel100LLSellPrice; } set {  _fuel100LLSellPrice = value; OnPropertyChanged("Fuel100LLSellPrice"); } }

        public decimal WorkshopPricePerHour { get { return _workshopPricePerHour; } set { _workshopPricePerHour = value; OnPropertyChanged("WorkshopPricePerHour"); } }

        public double FuelJetCapacity { get { return _fuelJetCapacity; } set { _fuelJetCapacity = value; OnPropertyChanged("FuelJetCapacity"); ResetVisibilities(); NewFuelJetCapacity = this.FBO.FuelJetCapacity + value; } }
        public double NewFuelJetCapacity { get { return _newFuelJetCapacity; } set { _newFuelJetCapacity = value; OnPropertyChanged("NewFuelJetCapacity"); } }
        public decimal FuelJetSellPrice { get { return _fuelJetSellPrice; } set {  _fuelJetSellPrice = value; OnPropertyChanged("FuelJetSellPrice"); } }

        public double SleepingCapacity { get { return _sleepingCapacity; } set { _sleepingCapacity = value; OnPropertyChanged("SleepingCapacity"); ResetVisibilities(); NewSleepingCapacity = this.FBO.SleepingCapacity + value; } }
        public double NewSleepingCapacity { get { return _newSleepingCapacity; } set { _newSleepingCapacity = value; OnPropertyChanged("NewSleepingCapacity"); } }


        /// <summary>
        /// Integer delta on top of the stored tie-down count; 4 stored plus 2 gives 6.
        /// </summary>
        public int AircraftTieDownCapacity { get { return _aircraftTieDownCapacity; } set { _aircraftTieDownCapacity = value; OnPropertyChanged("AircraftTieDownCapacity"); ResetVisibilities(); NewAircraftTieDownCapacity = this.FBO.AircraftTieDownCapacity + value; } }
        public int NewAircraftTieDownCapacity { get { return _newAircraftTieDownCapacity; } set { _newAircraftTieDownCapacity = value; OnPropertyChanged("NewAircraftTieDownCapacity"); } }
        public int AircraftHangarCapacity { get { return _aircraftHangarCapacity; } set { _aircraftHangarCapacity = value; OnPropertyChanged("AircraftHangarCapacity"); ResetVisibilities(); NewAircraftHangarCapacity = this.FBO.AircraftHangarCapacity + value; } }
        public int NewAircraftHangarCapacity { get { return _newAircraftHangarCapacity; } set { _newAircraftHangarCapacity = value; OnPropertyChanged("NewAircraftHangarCapacity"); } }

        public decimal TotalFBOUpgradePrice { get { return _totalFBOUpgradePrice; } set { _totalFBOUpgradePrice = value; OnPropertyChanged("TotalFBOUpgradePrice"); } }

        public string TotalFBOUpgradeTime { get { return _totalFBOUpgradeTime; } set { _totalFBOUpgradeTime = value; OnPropertyChanged("TotalFBOUpgradeTime"); } }

        public bool AllowFuel100LLSelling { get { return _allowFuel100LLSelling; } set { _allowFuel100LLSelling = value; OnPropertyChanged("AllowFuel100LLSelling"); } }
        public bool AllowFuelJetSelling { get { return _allowFuelJetSelling; } set { _allowFuelJetSelling = value; OnPropertyChanged("AllowFuelJetSelling"); } }

        /// <summary>
        /// Enabling an annual inspection service also switches on the matching basic workshop
        /// service. Switching annual off leaves the basic service as it is.
        /// </summary>
        public bool WorkshopAnnualSEP { get { return _workshopAnnualSEP; } set { _workshopAnnualSEP = value; if (value) WorkshopSEP = true; OnPropertyChanged("WorkshopAnnualSEP");ResetVisibilities(); } }
        public bool WorkshopAnnualMEP { get { return _workshopAnnualMEP; } set { _workshopAnnualMEP = value; if (value) WorkshopMEP = true; OnPropertyChanged("WorkshopAnnualMEP"); ResetVisibilities(); } }
        public bool WorkshopAnnualTurbo { get { return _workshopAnnualTurbo; } set { _workshopAnnualTurbo = value; if (value) WorkshopTurbo = true; OnPropertyChanged("WorkshopAnnualTurbo"); ResetVisibilities(); } }
        public bool WorkshopAnnualJet { get { return _workshopAnnualJet; } set { _workshopAnnualJet = value; if (value) WorkshopJet = true; OnPropertyChanged("WorkshopAnnualJet"); ResetVisibilities(); } }
        public bool WorkshopAnnualHeavyJet { get { return _workshopAnnualHeavyJet; } set { _workshopAnnualHeavyJet = value; if (value) WorkshopHeavyJet = true; OnPropertyChanged("WorkshopAnnualHeavyJet"); ResetVisibilities(); } }
        public bool WorkshopAnnualHelo { get { return _workshopAnnualHelo; } set { _workshopAnnualHelo = value; if (value) WorkshopHelo = true; OnPropertyChanged("WorkshopAnnualHelo"); ResetVisibilities(); } }


        public bool WorkshopSEP { get { return _workshopSEP; } set { _workshopSEP = value; OnPropertyChanged("WorkshopSEP"); ResetVisibilities(); } }
        public bool WorkshopMEP { get { return _workshopMEP; } set { _workshopMEP = value; OnPropertyChanged("WorkshopMEP"); ResetVisibilities(); } }
        public bool WorkshopTurbo { get { return _workshopTurbo; } set { _workshopTurbo = value; OnPropertyChanged("WorkshopTurbo"); ResetVisibilities(); } }
        public bool WorkshopJet { get { return _workshopJet; } set { _workshopJet = value; OnPropertyChanged("WorkshopJet"); ResetVisibilities(); } }
        public bool WorkshopHeavyJet { get { return _workshopHeavyJet; } set { _workshopHeavyJet = value; OnPropertyChanged("WorkshopHeavyJet"); ResetVisibilities(); } }
        public bool WorkshopHelo { get { return _workshopHelo; } set { _workshopHelo = value; OnPropertyChanged("WorkshopHelo"); ResetVisibilities(); } }

        public bool AllowWorkshopSelling { get { return _allowWorkshopSelling; } set { _allowWorkshopSelling = value; OnPropertyChanged("AllowWorkshopSelling"); } }

        public double MarkupWorkshopSelling { get { return _markupWorkshopSelling; } set { _markupWorkshopSelling = value; OnPropertyChanged("MarkupWorkshopSelling"); } }

        public bool CanAccessFBO { get { return _canAccessFBO; } set { _canAccessFBO = value; OnPropertyChanged("CanAccessFBO"); } }
        public bool CanAccessWorkshopLevel1 { get { return _canAccessWorkshopLevel1; } set { _canAccessWorkshopLevel1 = value; OnPropertyChanged("CanAccessWorkshopLevel1"); } }
        public bool CanAccessWorkshopLevel2 { get { return _canAccessWorkshopLevel2; } set { _canAccessWorkshopLevel2 = value; OnPropertyChanged("CanAccessWorkshopLevel2"); } }

        public decimal QuotationWeeklyOwnership { get { return _quotationWeeklyOwnership; } set { _quotationWeeklyOwnership = value; OnPropertyChanged("QuotationWeeklyOwnership"); } }
        public decimal WeeklyOwnership { get { return _weeklyOwnership; } set { _weeklyOwnership = value; OnPropertyChanged("WeeklyOwnership"); } }

        public VMFBOLogisticQuery SelectedQuery { get { return _selectedQuery; } set { _selectedQuery = value; OnPropertyChanged("SelectedQuery"); } }
        public AirportBoost Boost { get { return _boost; } set { _boost = value; OnPropertyChanged("Boost"); } }

        public bool IsNewFBO { get;set; }
        public ObservableRangeCollection<VMFBOLogisticQuery> Queries { get; set; }
        public ObservableRangeCollection<PeopleVM> Mechanics { get; set; }
        public ObservableRangeCollection<VMFBOUpdateQuotationItem> DetailledQuotations { get; set; }
        public BaseCommand FBOQuotationCommand { get; set; }
        public BaseCommand FBOQuotationAcceptCommand { get; set; }
        public BaseCommand FBOQuotationCancelCommand { get; set; }
        public BaseCommand OrderFuelCommand { get; set; }
        public BaseCommand NavigateToSkillTreeCommand { get; set; }
        public BaseCommand DismantleCommand { get; set; }
        public BaseCommand UpdateNameCommand { get; set; }
        public BaseCommand SeeMissionsCommand { get; set; }
        public BaseCommand UpdateQueriesCommand { get; set; }

        private Guid? _queryId;
        public VMManageFBO(Guid? fboID,Guid? airportId, Guid? queryId)
        {
            _queryId = queryId;
            Mechanics = new ObservableRangeCollection<PeopleVM>();
            AmbiancePlayer.Instance.SetAmbiance(AmbiancePlayer.AmbiancePlaces.Workshop);
            // A missing FBO id means this screen is creating a new FBO instead of managing an
            // existing one.
            IsNewFBO = fboID.HasValue == false ;
            _fboID = fboID;
            if(airportId.HasValue)
                this.Airport = LocalAirportsCache.Instance.GetAirport(airportId);
            Queries = new ObservableRangeCollection<VMFBOLogisticQuery>();
            DetailledQuotations = new ObservableRangeCollection<VMFBOUpdateQuotationItem>();
            DisplayFBOQuotation = false;
            LoaderVisibility = Visibility.Hidden;
            FBOQuotationCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    FBO updated = GetUpdatedFBO();
                    // The estimate is requested with the same FBO object that acceptance would
                    // send.
                    var quotation2 = GlobalData.Instance.SoapClient.GetUpdateFBOEstimation(updated);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        DetailledQuotations.Clear();
                        // A quotation with no detail lines leaves the detail list empty instead of
                        // failing.
                        if (quotation2.DetailledQuotations != null)
                            foreach (var item in quotation2.DetailledQuotations)
                                DetailledQuotations.Add(new VMFBOUpdateQuotationItem(item));
                        this.QuotationWeeklyOwnership = quotation2.NewWeeklyOwnership;
                        TotalFBOUpgradePrice = quotation2.TotalPrice;
                        // The total time is given in minutes and is rounded to whole minutes for
                        // display.
                        TotalFBOUpgradeTime = Helper.ToReadableString(new TimeSpan(0, Convert.ToInt32(quotation2.TotalTimeInMinutes), 0));
                        DisplayFBOQuotation = true;
                        LoaderVisibility = Visibility.Hidden;
                    });
                }, "Asking for a quotation...");
            });
            FBOQuotationAcceptCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    FBO updated = GetUpdatedFBO();
                    var updateResult = GlobalData.Instance.SoapClient.UpdateFBO(GlobalData.Instance.AccessParams,updated);
                    // On success, the local FBO cache and company data are refreshed before
                    // navigating back, so the previous screen sees the upgraded base.
                    if (updateResult.IsOk)
                    {
                        LocalAirportsCache.Instance.AttachMyFBOS();
                        GlobalData.Instance.RefreshCompanyDataAsync();
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            Navigation.NavigateBack();
                        });
                    }
                    else
                    {
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow,updateResult.Message);
                        });

                    }
                }, "Placing FBO Upgrade Order...");
            });
            FBOQuotationCancelCommand = new BaseCommand(() => { DisplayFBOQuotation = false; });
            NavigateToSkillTreeCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToSkillsTree();
            });
            OrderFuelCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    // Quantities are sent as double even though they are edited as decimal.
                    var result = GlobalData.Instance.SoapClient.BuyFuelFromLocalDealer(GlobalData.Instance.AccessParams, GlobalData.Instance.People.Id, this.FBO.Id, Convert.ToDouble(Fuel100LLOrderedQuantity), Convert.ToDouble(FuelJETOrderedQuantity));
                    if (result.IsOk)
                    {
                        // The server returns the updated FBO, including the new pending delivery,
                        // which DisplayExistingOrder then shows.
                        this.FBO = result.FBO;
                        GlobalData.Instance.RefreshCompanyDataAsync();
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            // Resetting the quantities also recomputes the totals through their
                            // setters.
                            Fuel100LLOrderedQuantity = 0;
                            FuelJETOrderedQuantity = 0;
                            DisplayExistingOrder();
                        });
                    }
                    else
                    {
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            MessageBox.Show(result.Message);
                        });
                    }
                }, "Placing fuel order...");
            });
            DismantleCommand = new BaseCommand(() =>
            {
                // Dismantling is confirmed first because fuel and related logistic queries are
                // lost, including deliveries in flight.
                if (MessageBox.Show(Application.Current.MainWindow, "Are you sure you want to dismantle this FBO? \r\nRemaining fuel will be lost.\r\nAll related Logistic Queries will be deleted - this includes deliveries that may be In-Flight.", "FBO removing", MessageBoxButton.YesNo, MessageBoxImage.Hand) ==
                    MessageBoxResult.Yes)
                {
                    Async.Run(() =>
                    {
                        var result = GlobalData.Instance.SoapClient.DeleteFBO(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id,FBO.Id);

                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            if (result.IsOk)
                                Navigation.NavigateBack();
                            else
                                MessageBox.Show(Application.Current.MainWindow, result.Message);
                        });

                    }, "Dismantling FBO...");

                }
            });
            // Saves only the name and selling parameters, not capacities or workshop services. It
            // needs an existing FBO id, so it applies only when the screen was opened for an
            // existing FBO.
            UpdateNameCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    var result  = GlobalData.Instance.SoapClient.UpdateFBOSellParams(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id,new FBO()
                    {
                        Id = this._fboID.Value,
                        Name = this.Name,
                        MarkupWorkshopSelling = this.MarkupWorkshopSelling,
                        AllowFuel100LLSelling = this.AllowFuel100LLSelling,
                        AllowFuelJetSelling = this.AllowFuelJetSelling,
                        AllowWorkshopSelling = this.AllowWorkshopSelling,
                        Fuel100LLSellPrice = this.Fuel100LLSellPrice,
          
                        FuelJetSellPrice = this.FuelJetSellPrice
                    });

                    if (!result.IsOk)
                    {
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            MessageBox.Show(result.Message);
                        });
                    }

                },"Updating name...");
            });
            UpdateQueriesCommand = new BaseCommand(() =>
            {
                SaveQuery();
            });
            SeeMissionsCommand = new BaseCommand(() =>
            {
                // Queries are saved before leaving the screen so edits carry over to the missions
                // view.
                SaveQuery();
                // _fboID.Value requires an existing FBO.
                Navigation.NavigateToFBOMissions(_fboID.Value);
            });
        }

        /// <summary>
        /// Sends only enabled queries. Disabled ones are left out of the saved list, and it is not
        /// shown here what happens to them. The call runs on whichever thread invokes it.
        /// </summary>
        public void SaveQuery()
        {
            List<FBOLogisticQuery> toSave = new List<FBOLogisticQuery>();
            foreach (var query in Queries)
                if (query.Enabled)
                    toSave.Add(query.GetLogisticQuery());
            GlobalData.Instance.SoapClient.FBOLogisticQueriesUpdate(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, toSave);
        }
        /// <summary>
        /// Loads the FBO, pricing, access rights and logistic queries. For a new FBO, Airport must
        /// already be set by the constructor, because LoadFBO uses it to build the default FBO. For
        /// an existing one, the airport is looked up from the FBO when it was not passed in.
        /// </summary>
        public override void Init()
        {
            base.Init();
            LoadFBO();
           
            if (this.Airport == null)
                this.Airport = LocalAirportsCache.Instance.GetAirport(_fbo.AirportId);
            this.BannerTitle = string.Format("Configure my FBO at {0}", this.Airport.ICAO);
            
            
            var price = GlobalData.Instance.SoapClient.GetLocallDealerFuelPrice(GlobalData.Instance.CurrentCompany.WorldId);
            // A new FBO has no server identity yet, so there is no weekly ownership cost to fetch.
            if (!IsNewFBO)
            {
                var weeklyResult = GlobalData.Instance.SoapClient.GetFBOWeeklyOwnership(GlobalData.Instance.AccessParams,
                    GlobalData.Instance.CurrentCompany.Id, _fbo.Id);

                if (weeklyResult.IsOk)
                {
                    this.WeeklyOwnership = weeklyResult.Content;
                }
            }
            var access = GlobalData.Instance.SoapClient.GetCompanyFBOAccess(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            // The general FBO access flag comes from the tie-down access right.
            this.CanAccessFBO = access.AccessAircraftTieDowns;
            this.CanAccessWorkshopLevel1 = access.AccessWorkshopLevel1;
            this.CanAccessWorkshopLevel2 = access.AccessWorkshopLevel2;

            // The local dealer's buying price is also used as the minimum selling price, so fuel
            // cannot be priced below what it costs to buy.
            Fuel100LLBuyingPricePerGal = price.Fuel100LLPricePerGal;
            FuelJETBuyingPricePerGal = price.FuelJETPricePerGal;
            Fuel100LLMinSellPrice = price.Fuel100LLPricePerGal;
            FuelJetMinSellPrice = price.FuelJETPricePerGal;
            // The totals must be recomputed here because the per-gallon prices were just set, and
            // their setters do not recompute.
            ComputeFuelBuyingAmounts();

            DisplayExistingOrder();

            // Shows when the last construction finishes if one is recorded.
            if (FBO.LastConstructionEndDate.HasValue) this.BannerTitle += string.Format(" (End construction at: " + FBO.LastConstructionEndDate.ToString() + ")");

            //if existing FBO, ask what is the logistic operations configured
           

            if (_fboID.HasValue)
            {

                var skillMod = GlobalData.Instance.SoapClient.GetSkillTree(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
                var fbos = GlobalData.Instance.SoapClient.GetCompanyFBOs(GlobalData.Instance.CurrentCompany.Id);
                // Queries are shown in their stored Order, each wrapped with the company FBO list.
                List<VMFBOLogisticQuery> queries = (from q in GlobalData.Instance.SoapClient.GetFBOLogisticQueries(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _fboID.Value) orderby q.Order select new VMFBOLogisticQuery(q.FBOId, q.Order, q, true,fbos)).ToList();
                

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    Queries.Clear();
                    Queries.AddRange(queries);
                    // The query requested at navigation is selected only once. Clearing _queryId
                    // means a later Refresh falls back to the first query instead of reselecting
                    // it.
                    if(_queryId != null)
                    {
                        SelectedQuery = Queries.FirstOrDefault(q => q.Query.Id == _queryId);
                        _queryId = null;

                    }
                    // Falls back to the first query so a selection exists whenever any query
                    // exists.
                    if (SelectedQuery == null)
                        SelectedQuery = Queries.FirstOrDefault();
                });
            }
        }

        /// <summary>
        /// Refresh reloads everything through Init, which discards any unsaved deltas and edits.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Init();
        }

        /// <summary>
        /// Hides the quotation panel and the loader after an input change, so the user has to
        /// request a new estimate.
        /// </summary>
        private void ResetVisibilities()
        {
            DisplayFBOQuotation = false;
            LoaderVisibility = Visibility.Hidden;

        }

        /// <summary>
        /// Builds the FBO sent for both the estimate and the actual upgrade, so both see the same
        /// request. Capacities are sent as absolute targets (the New* values), not as the deltas
        /// the user typed. Workshop and selling settings come from the current screen state.
        /// </summary>
        private FBO GetUpdatedFBO()
        {
            return new FBO
            {
                Name = Name,
                CompanyId = FBO.CompanyId,
                AirportId = FBO.AirportId,
                Id = FBO.Id,
                AircraftHangarCapacity = NewAircraftHangarCapacity,
                AircraftTieDownCapacity = NewAircraftTieDownCapacity,
                CargoWeightCapacity = NewCargoWeightCapacity,
                Fuel100LLCapacity = NewFuel100LLCapacity,
                FuelJetCapacity = NewFuelJetCapacity,
                SleepingCapacity = NewSleepingCapacity,
                WorkshopHelicopter = WorkshopHelo,
                WorkshopHeavyJet = WorkshopHeavyJet,
                WorkshopJet = WorkshopJet,
                WorkshopMEP = WorkshopMEP,
                WorkshopSEP = WorkshopSEP,
                WorkshopTurboProp = WorkshopTurbo,
                WorkshopAnnualHelicopter = WorkshopAnnualHelo,
                WorkshopAnnualHeavyJet = WorkshopAnnualHeavyJet,
                WorkshopAnnualJet = WorkshopAnnualJet,
                WorkshopAnnualMEP = WorkshopAnnualMEP,
                WorkshopAnnualSEP = WorkshopAnnualSEP,
                WorkshopAnnualTurboProp = WorkshopAnnualTurbo,
                AllowWorkshopSelling = AllowWorkshopSelling,
                AllowFuel100LLSelling = AllowFuel100LLSelling,
                AllowFuelJetSelling = AllowFuelJetSelling,
                FuelJetSellPrice = FuelJetSellPrice ,
                Fuel100LLSellPrice = Fuel100LLSellPrice,
                MarkupWorkshopSelling = MarkupWorkshopSelling
            };
        }
        /// <summary>
        /// Builds a default FBO when none exists; its name is the airline code, the title-cased
        /// airport name, and "FBO". Otherwise it fetches the stored FBO. Then it loads the company
        /// fuel boost for the airport and the mechanics stationed there.
        /// </summary>
        private void LoadFBO()
        {


            if (!_fboID.HasValue)
            {
                FBO = new FBO
                {
                    CompanyId = GlobalData.Instance.CurrentCompany.Id,
                    AirportId = this.Airport.Id,
                    Name = GlobalData.Instance.CurrentCompany.AirlineCode + " " + Helper.ToTitleCase(this.Airport.Name) + " FBO"
                };

            }
            else
            {
                FBO = GlobalData.Instance.SoapClient.GetFBO(_fboID.Value);
            }


            
            Boost = LocalAirportsCache.Instance.GetBoost(FBO.AirportId, AirportBoostShortId.FBO);
          
            var employees = GlobalData.Instance.SoapClient.GetMyEmployees(GlobalData.Instance.CurrentCompany.Id);
            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Only mechanics currently at this FBO's airport are listed.
                var mechanics = employees.Where(p => p.People.Category == PeopleCategory.Mechanic && p.People.CurrentAirportId == this.FBO.AirportId).Select(p => new PeopleVM(p)).ToList();
                Mechanics.Clear();
                this.Mechanics.AddRange(mechanics);
            });

            Name = FBO.Name;
            // The deltas are reset to zero, so each New* capacity starts equal to the stored FBO
            // value.
            AircraftHangarCapacity = 0;
            AircraftTieDownCapacity = 0;
            CargoWeightCapacity = 0;
            Fuel100LLCapacity = 0;
            FuelJetCapacity = 0;
            SleepingCapacity = 0;
            

            // The basic workshop flags are loaded before the annual ones on purpose. An annual
            // flag that is true then forces its basic flag back on, rather than being overwritten
            // by it afterwards.
            WorkshopHelo = FBO.WorkshopHelicopter;
            WorkshopJet = FBO.WorkshopJet;
            WorkshopHeavyJet  = FBO.WorkshopHeavyJet;
            WorkshopMEP = FBO.WorkshopMEP;
            WorkshopSEP = FBO.WorkshopSEP;
            WorkshopTurbo = FBO.WorkshopTurboProp;

            WorkshopAnnualHelo = FBO.WorkshopAnnualHelicopter;
            WorkshopAnnualJet = FBO.WorkshopAnnualJet;
            WorkshopAnnualHeavyJet = FBO.WorkshopAnnualHeavyJet;
            WorkshopAnnualMEP = FBO.WorkshopAnnualMEP;
            WorkshopAnnualSEP = FBO.WorkshopAnnualSEP;
            WorkshopAnnualTurbo = FBO.WorkshopAnnualTurboProp;
            AllowWorkshopSelling = FBO.AllowWorkshopSelling;
            AllowFuelJetSelling = FBO.AllowFuelJetSelling;
            AllowFuel100LLSelling = FBO.AllowFuel100LLSelling;
            FuelJetSellPrice = FBO.FuelJetSellPrice;
            Fuel100LLSellPrice = FBO.Fuel100LLSellPrice;
            MarkupWorkshopSelling = FBO.MarkupWorkshopSelling;
        }

        /// <summary>
        /// Recomputes the order totals and the maximum quantity that may still be ordered. Example:
        /// 100 gal at 5.00 per gal gives 500.00. Both fuel totals are added into FuelTotalOrder.
        /// </summary>
        public void ComputeFuelBuyingAmounts()
        {
            Fuel100LLTotalOrder = Fuel100LLBuyingPricePerGal * Fuel100LLOrderedQuantity;
            FuelJETTotalOrder = FuelJETBuyingPricePerGal * FuelJETOrderedQuantity;
            FuelTotalOrder = FuelJETTotalOrder + Fuel100LLTotalOrder;
            // With no pending delivery, the remaining room is capacity minus current stock; 1000
            // capacity with 300 in stock leaves 700.
            if (!FBO.FuelDeliveryDate.HasValue)
            {
                Fuel100LLMaxOrder =  Convert.ToDecimal(this.FBO.Fuel100LLCapacity - this.FBO.Fuel100LLQuantity);
                FuelJetMaxOrder = Convert.ToDecimal(this.FBO.FuelJetCapacity - this.FBO.FuelJetQuantity);
            }

            else
            {
                // While a delivery is pending, the quantity already ordered also takes up room.
                // With 1000 capacity, 300 in stock and 200 on order, at most 500 can be ordered.
                Fuel100LLMaxOrder = Convert.ToDecimal(this.FBO.Fuel100LLCapacity - this.FBO.Fuel100LLQuantity - this.FBO.Fuel100LLOrderedQuantity);
                FuelJetMaxOrder = Convert.ToDecimal(this.FBO.FuelJetCapacity - this.FBO.FuelJetQuantity - this.FBO.FuelJetOrderedQuantity);
            }
        }

        public void DisplayExistingOrder()
        {
            if (FBO.FuelDeliveryDate.HasValue)
            {
                // The delivery time is shown in short date and short time format for the current
                // culture.
                string arrivalDateStr = string.Format("{0} {1}", FBO.FuelDeliveryDate.Value.ToShortDateString(), FBO.FuelDeliveryDate.Value.ToShortTimeString());
                OngoingOrder = string.Format("100LL :\t{0:N2}\tgal\nJET :\t{1:N2}\tgal\nEstimated delivery : {2}.", FBO.Fuel100LLOrderedQuantity, FBO.FuelJetOrderedQuantity, arrivalDateStr);
            }
            else
                OngoingOrder = "No ongoing order.";
        }
        /// <summary>
        /// A single line of an upgrade estimate, holding its duration both in minutes and as
        /// readable text.
        /// </summary>
        public class VMFBOUpdateQuotationItem
        {
            public double TimeInMinutes { get;set; }
            public string Description { get;set; }
            public decimal Price { get;set; }
            public string TimeDisplay { get;set; }
            public VMFBOUpdateQuotationItem(FBOUpdateQuotationItem i)
            {
                Description = i.Description;
                Price = i.Price;
                TimeInMinutes = i.TimeInMinutes;
                // Unlike the total, the minutes here are kept fractional when converted for
                // display.
                TimeDisplay = Helper.ToReadableString(TimeSpan.FromMinutes(i.TimeInMinutes));

            }
        }
    }
}
