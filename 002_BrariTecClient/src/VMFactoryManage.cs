/*
 * Backs the factory management screen: it loads a factory and related company data through the
 * SOAP client, exposes flags, counters and commands to the view, and draws the factory grid on a
 * WPF canvas. Init and Refresh both run Load and then DrawFactory, and DrawFactory rebuilds every
 * drawing view model from Factory on the UI thread onto the canvas given by SetCanvas. Connectors
 * are made in two clicks: SelectOutputConnectorPoint marks an output point and its compatible
 * inputs, then SelectInputConnectorPoint asks the server for the connector and merges the returned
 * changes through UpdateFactory. GetValidPosition and the canvas mouse handlers let a caller await
 * a grid cell picked with the mouse. Commands run server calls inside Async.Run and report results
 * on the UI thread.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ViewModelBase = Telerik.Windows.Controls.ViewModelBase;

namespace BrariTec.Client
{
    /// <summary>
    /// Minimized instances skip server loading and connector drawing, and depend on SetFactory to
    /// provide Factory.
    /// </summary>
    public class VMFactoryManage : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Pixel side of one grid cell, set once by the constructor from the minimized flag; canvas
        /// size, zone selector size and every snapped position in this class are computed from it.
        /// </summary>
        public int CELL_SIZE;

        #endregion Fields

        #region Properties

        public Factory Factory
        {
            get { return _factory; }
            set
            {
                _factory = value;
                OnPropertyChanged("Factory");
            }
        }

        private Factory _factory;

        public int IndustryPoints
        {
            get { return _industryPoints; }
            set
            {
                _industryPoints = value;
                OnPropertyChanged("IndustryPoints");
            }
        }

        private int _industryPoints;

        public int FoodRationsAtAirport
        {
            get { return _foodRationsAtAirport; }
            set
            {
                _foodRationsAtAirport = value;
                OnPropertyChanged("FoodRationsAtAirport");
            }
        }

        private int _foodRationsAtAirport;

        public bool MinimizeConnectors
        {
            get { return _minimizeConnectors; }
            set
            {
                _minimizeConnectors = value;
                OnPropertyChanged("MinimizeConnectors");
            }
        }

        private bool _minimizeConnectors;

        public VMFactoryTier VMFactoryTier
        {
            get { return _vmFactoryTier; }
            set
            {
                _vmFactoryTier = value;
                OnPropertyChanged("VMFactoryTier");
            }
        }

        private VMFactoryTier _vmFactoryTier;

        /// <summary>
        /// True for the Frozen and Archived states; Load sets it on both the minimized and the full
        /// path.
        /// </summary>
        public bool FactoryIsFrozen
        {
            get { return _factoryIsFrozen; }
            set
            {
                _factoryIsFrozen = value;
                OnPropertyChanged("FactoryIsFrozen");
            }
        }

        private bool _factoryIsFrozen;

        /// <summary>
        /// Only true while the factory is under construction.
        /// </summary>
        public bool CanMoveFactory
        {
            get { return _canMoveFactory; }
            set
            {
                _canMoveFactory = value;
                OnPropertyChanged("CanMoveFactory");
            }
        }

        private bool _canMoveFactory;

        /// <summary>
        /// True when any ownership of the factory's airport belongs to the current company; it also
        /// picks AirportDetailButtonText and the number CMDNavigateToAirportDetail passes.
        /// </summary>
        public bool CanManageAirport
        {
            get { return _canManageAirport; }
            set
            {
                _canManageAirport = value;
                OnPropertyChanged("CanManageAirport");
            }
        }

        private bool _canManageAirport;

        public string AirportDetailButtonText
        {
            get { return _airportDetailButtonText; }
            set
            {
                _airportDetailButtonText = value;
                OnPropertyChanged("AirportDetailButtonText");
            }
        }

        /// <summary>
        /// Industry boost of the factory's airport, read from the local airports cache during Load.
        /// </summary>
        public AirportBoost Boost
        {
            get { return _boost; }
            set
            {
                _boost = value;
                OnPropertyChanged("Boost");
            }
        }

        private string _airportDetailButtonText;

        private AirportBoost _boost;

        public bool RelieveWorkersPayForTransfer
        {
            get { return _relieveWorkersPayForTransfer; }
            set
            {
                _relieveWorkersPayForTransfer = value;
                OnPropertyChanged("RelieveWorkersPayForTransfer");
            }
        }

        private bool _relieveWorkersPayForTransfer;

        /// <summary>
        /// Read as a percentage: CMDRelieveWorkers turns it into the efficiency threshold 1 −
        /// value/100, so the default 50 targets work groups at efficiency 0.5 or below.
        /// </summary>
        public int RelieveWorkersFatigueThreshold
        {
            get { return _relieveWorkersFatigueThreshold; }
            set
            {
                _relieveWorkersFatigueThreshold = value;
                OnPropertyChanged("RelieveWorkersFatigueThreshold");
            }
        }

        private int _relieveWorkersFatigueThreshold;

        public bool CanUpgradeAndRelieveWorkers
        {
            get { return _canUpgradeAndRelieveWorkers; }
            set
            {
                _canUpgradeAndRelieveWorkers = value;
                OnPropertyChanged("CanUpgradeAndRelieveWorkers");
            }
        }

        private bool _canUpgradeAndRelieveWorkers;

        public bool CanUpdateOutputAndInputColsCount
        {
            get { return _canUpdateOutputAndInputColsCount; }
            set
            {
                _canUpdateOutputAndInputColsCount = value;
                OnPropertyChanged("CanUpdateOutputAndInputColsCount");
            }
        }

        private bool _canUpdateOutputAndInputColsCount;

        public bool IsAdmin { get; set; }

        public ObservableRangeCollection<VMMachineType> MachineTypes { get; set; }

        public BaseCommand SingleTickFactoryCommand { get; set; }

        public BaseCommand DeleteFactoryCommand { get; set; }

        public BaseCommand MoveFactoryCommand { get; set; }

        public BaseCommand NavigateToMerchandisesInventoryCommand { get; set; }

        public BaseCommand NavigateToTradingHallCommand { get; set; }

        public BaseCommand UpdateFactoryCommand { get; set; }

        public BaseCommand NavigateToTradingHallFoodRationsCommand { get; set; }

        public BaseCommand NavigateToAirportDetailCommand { get; set; }

        public BaseCommand RelieveWorkersCommand { get; set; }

        public BaseCommand UpdateFactoryColsCountCommand { get; set; }

        /// <summary>
        /// Filled from IndustryBusiness.AllMerchandiseTypes, only on the full Load path.
        /// </summary>
        public List<MerchandiseType> MerchandiseTypes { get; set; }

        /// <summary>
        /// Ownend merchandises at this airport
        /// </summary>
        public List<Merchandise> OwnedMerchandisesAtAirport { get; set; }

        /// <summary>
        /// Company-wide transports, reloaded by Load and by RefreshMerchandiseTransports.
        /// </summary>
        public List<MerchandiseTransport> MerchandiseTransports { get; set; }

        /// <summary>
        /// FBOs of the current company, fetched on the full Load path.
        /// </summary>
        public List<FBO> FBOs { get; set; }

        /// <summary>
        /// Minimized Factory's assets take 30px in size, not 110
        /// </summary>
        public bool Minimized { get; set; }

        /// <summary>
        /// Id the full Load fetches by and the single-tick command sends; the rest of the class
        /// uses Factory.Id.
        /// </summary>
        public Guid FactoryId { get; set; }

        #endregion Properties

        #region Private members

        /// <summary>
        /// Drawing view models, replaced by fresh lists on every DrawFactory; the two connector
        /// point lists stay empty when Minimized.
        /// </summary>
        private List<VMDRContainer> _vmdrContainers = new List<VMDRContainer>();
        private List<VMDRMachine> _vmdrMachines = new List<VMDRMachine>();
        private List<VMDRConnector> _vmdrConnectors = new List<VMDRConnector>();
        private List<VMDRConnectorPointIn> _vmdrConnectorPointsIn = new List<VMDRConnectorPointIn>();
        private List<VMDRConnectorPointOut> _vmdrConnectorPointsOut = new List<VMDRConnectorPointOut>();
        private VMDRFactory _vmdrFactory;
        /// <summary>
        /// Overlay whose visibility SelectOutputConnectorPoint toggles while an output point is
        /// selected.
        /// </summary>
        private VMDRConnectorPointsFilter _vmdrConnectorPointsFilter;
        private Canvas _canvas;
        /// <summary>
        /// Output point picked in the first step of connector creation, or null when nothing is
        /// selected.
        /// </summary>
        private VMDRConnectorPointOut _selectedOutputPoint;
        /// <summary>
        /// Inputs that passed CheckCompatible for the selected output; recomputed on each selection
        /// and walked again on deselection to restore them.
        /// </summary>
        private List<VMDRConnectorPointIn> _compatibleInputPoints;

        #endregion Private members

        #region Constructors

        /// <summary>
        /// Loads nothing: Init, Refresh or Load must follow before the view shows data. Every
        /// command is bound to a private handler, except the trading hall one, which calls
        /// Navigation directly.
        /// </summary>
        public VMFactoryManage(Guid factoryId, bool minimized = false)
        {
            CELL_SIZE = minimized ? 30 : 110;
            IsAdmin = GlobalData.IsAdmin;
            FactoryId = factoryId;
            Minimized = minimized;
            // This assignment raises OnPropertyChanged, which writes the same value back to local
            // configuration and calls DrawFactory; that returns at once because Factory is still
            // null.
            MinimizeConnectors = LocalConf.Current.IndustriesMinimizeConnectors;
            MachineTypes = new ObservableRangeCollection<VMMachineType>();
            SingleTickFactoryCommand = new BaseCommand(CMDSingleTickFactory);
            DeleteFactoryCommand = new BaseCommand(CMDDeleteFactory);
            MoveFactoryCommand = new BaseCommand(CMDMoveFactory);
            NavigateToMerchandisesInventoryCommand = new BaseCommand(CMDNavigateToMerchandisesInventory);
            NavigateToTradingHallCommand = new BaseCommand(Navigation.NavigateToTradingHall);
            UpdateFactoryCommand = new BaseCommand(CMDUpdateFactory);
            NavigateToTradingHallFoodRationsCommand = new BaseCommand(CMDNavigateToTradingHallFoodRations);
            NavigateToAirportDetailCommand = new BaseCommand(CMDNavigateToAirportDetail);
            RelieveWorkersCommand = new BaseCommand(CMDRelieveWorkers);
            UpdateFactoryColsCountCommand = new BaseCommand(CMDUpdateFactoryInputOutputColsCount);

            RelieveWorkersFatigueThreshold = 50;
            RelieveWorkersPayForTransfer = true;
        }

        #endregion Constructors

        #region Command handlers

        /// <summary>
        /// Every property change passes through here, but only MinimizeConnectors has side effects:
        /// the new value is saved to local configuration so it survives the session, and the
        /// factory is redrawn to match.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(MinimizeConnectors))
            {
                LocalConf.Current.IndustriesMinimizeConnectors = MinimizeConnectors;
                DrawFactory();
            }
        }

        private void CMDNavigateToTradingHallFoodRations()
        {
            // Factory must already be set, because its AirportId is read directly.
            Navigation.NavigateToTradingHall(Factory.AirportId, null,
                MerchandiseTypeShortId.FoodRations);
        }

        private void CMDNavigateToMerchandisesInventory()
        {
            // With no Factory, the ?. operator passes a null airport id.
            Navigation.NavigateToMerchandisesInventory(Factory?.AirportId);
        }

        private void CMDUpdateFactory()
        {
            // Sends the whole current Factory object, so any property edited on it reaches the
            // server; the success message only quotes the name.
            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = SoapClient.UpdateFactory(AccessParams, CurrentCompany.Id, Factory);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Factory Name changed to " + Factory.Name);
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                        return;
                    }
                });
            }, "Gathering data, please wait...");
        }

        private void CMDUpdateFactoryInputOutputColsCount()
        {
            // Saves Factory, then reloads and redraws on the background task whatever the server
            // answered, so the grid shows server state before the message box appears.
            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = SoapClient.UpdateFactory(AccessParams, CurrentCompany.Id, Factory);
                Load();
                DrawFactory();
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Factory layout updated.");
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                        return;
                    }
                });
            }, "Gathering data, please wait...");
        }

        private void CMDDeleteFactory()
        {
            // The confirmation runs on the calling thread before any server call; only OK
            // continues.
            if (MessageBox.Show(Application.Current.MainWindow,
                "Are you sure you want to delete this factory? It cannot be undone.\r\n" +
                "Industry Points will be refunded.\r\n" +
                "You will not get back any construction materials.",
                "Delete factory", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
            {
                return;
            }

            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = SoapClient.DeleteFactory(AccessParams, CurrentCompany.Id, Factory.Id);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        // On success the screen navigates back, since the factory it shows no
                        // longer exists.
                        Navigation.NavigateBack();
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                        return;
                    }
                });
            }, "Gathering data, please wait...");
        }

        private void CMDMoveFactory()
        {
            // ShowDialog blocks until the move window closes; Moved then tells whether a reload is
            // needed.
            VMMoveFactory vmMoveFactory = new VMMoveFactory(Factory);
            WMoveFactory window = new WMoveFactory(vmMoveFactory);
            window.Owner = Application.Current.MainWindow;
            vmMoveFactory.Window = window;
            window.ShowDialog();

            if (vmMoveFactory.Moved)
            {
                Refresh();
            }
        }

        private void CMDSingleTickFactory()
        {
            // The server result is not inspected; Refresh reloads either way and shows the state
            // after the tick.
            Async.Run(() =>
            {
                SoapClient.SingleTickFactory(AccessParams, CurrentCompany.Id, FactoryId);
                Refresh();
            }, "Gathering data, please wait...");
        }

        private void CMDNavigateToAirportDetail()
        {
            // Passes 4 when the company holds an ownership at the airport, otherwise 0.
            if (CanManageAirport)
            {
                Navigation.NavigateToAirport(Factory.AirportId, 4);
            }
            else
            {
                Navigation.NavigateToAirport(Factory.AirportId, 0);
            }
        }

        private void CMDRelieveWorkers()
        {
            // Builds a local preview of the work groups that would be relieved and of the transfer
            // cost, asks for confirmation, and only then calls the server. The server receives
            // just the threshold and the payment flag, not the previewed list.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Relieve workers:");
            sb.AppendLine();

            // Example: with threshold 50 this gives 1.0 − 0.5 = 0.5, so a group at efficiency 0.4
            // qualifies and one at 0.6 does not.
            double efficiencyThreshold = 1.0 - RelieveWorkersFatigueThreshold / 100.0;
            Airport factoryAirport = Factory.Airport;
            decimal transportCostTotal = 0.0M;
            int relievedWorkersCount = 0;
            // Machines sorted by PosX then PosY, and work groups by definition order, so lines
            // read in grid order and then slot order; "#n" shows Order + 1.
            foreach (Machine machine in Factory.Machines
                .OrderBy(m => m.PosX).ThenBy(m => m.PosY).ToList())
            {
                foreach (WorkGroupDefinition workgroupDef in
                    machine.MachineType.WorkGroupDefinitions.OrderBy(d => d.Order))
                {
                    WorkGroup workgroup = machine.WorkGroups
                        .FirstOrDefault(g => g.WorkGroupDefinitionId == workgroupDef.Id);
                    // A definition with no matching work group is listed without a fatigue figure
                    // and still counted, so empty slots alone make the count nonzero.
                    if (workgroup == null)
                    {
                        sb.AppendLine(string.Format("{0}: {1} #{2}",
                            machine.MachineType.Name, workgroupDef.MerchandiseType.Name, workgroupDef.Order + 1));
                        relievedWorkersCount++;
                    }
                    else if (workgroup.Efficiency <= efficiencyThreshold)
                    {
                        // Fatigue is shown as 1 − efficiency with no decimals: efficiency 0.35
                        // prints 65 %.
                        sb.AppendLine(string.Format("{0}: {1} #{2} (current fatigue: {3:P0})",
                            machine.MachineType.Name, workgroupDef.MerchandiseType.Name, workgroupDef.Order + 1,
                            1.0 - workgroup.Efficiency));

                        // Transfer cost is estimated only at basecamp airports and only when the
                        // company pays for the transfer.
                        if (factoryAirport.IsBasecamp && RelieveWorkersPayForTransfer)
                        {
                            // The drop-off is the nearest other airport large enough for a return
                            // job of this group's size, excluding the factory's own airport.
                            var returnJobMinSize = SharedIndustryBusiness.
                                GetReturnJobMinSize(workgroupDef.Quantity);
                            Airport dropOffAirport = LocalAirportsCache.Instance.NearestAirport(
                                factoryAirport.Latitude, factoryAirport.Longitude,
                                minSize: returnJobMinSize,
                                excludedAirportId: factoryAirport.Id);
                            // Distance runs from the factory's airport to that drop-off airport,
                            // computed from latitude and longitude.
                            double distance = Formulae.ComputeDistance(factoryAirport.Latitude, factoryAirport.Longitude,
                                dropOffAirport.Latitude, dropOffAirport.Longitude);

                            // Example: 12 units of a type weighing 80 per unit give 960; the cost
                            // from distance, weight and the type's short id is added to the
                            // running total.
                            int weight = workgroupDef.Quantity * workgroupDef.MerchandiseType.WeightPerUnit;
                            decimal transportCost = SharedIndustryBusiness.GetMerchandiseTransportCost(
                                distance, weight, (int)workgroupDef.MerchandiseType.ShortId);
                            transportCostTotal += transportCost;
                        }

                        relievedWorkersCount++;
                    }
                }
            }
            // Basecamp airports get a summary: the cost line when paying with a positive total,
            // otherwise a reminder; other airports add nothing.
            if (factoryAirport.IsBasecamp)
            {
                sb.AppendLine();
                if (RelieveWorkersPayForTransfer && transportCostTotal > decimal.Zero)
                {
                    sb.AppendLine(string.Format("Transfer by bus/boat cost: {0:N2} Cr.", transportCostTotal));
                }
                else
                {
                    sb.AppendLine("All relieved workers need to be returned to the nearest airport.");
                }
            }

            // Checked after the preview is built, so a factory with nothing to relieve gets a
            // notice and no server call.
            if (relievedWorkersCount == 0)
            {
                MessageBox.Show(Application.Current.MainWindow,
                    "No worker to relieve.");
                return;
            }

            // The trim drops the blank and line-break characters at either end of the preview;
            // only Cancel aborts, any other result goes on.
            if (MessageBox.Show(Application.Current.MainWindow, sb.ToString().Trim('\n', '\r'),
                "Workers relief", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return;
            }

            Async.Run(() =>
            {
                WSBrariTecResult<string> soapResult = SoapClient.RelieveAllFactoryWorkersIfPossible(AccessParams,
                    CurrentCompany.Id, Factory.Id, efficiencyThreshold, RelieveWorkersPayForTransfer);

                // The reload happens before the result message whatever the outcome; on success
                // the server's text arrives in Content.
                Refresh();

                InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Content,
                            "Workers relief");
                        return;
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message,
                            "Workers relief");
                        return;
                    }
                });
            }, "Gathering data, please wait...");
        }

        #endregion Command handlers

        #region UI methods

        /// <summary>
        /// Must be called before DrawFactory or GetValidPosition, which both draw onto this canvas.
        /// </summary>
        public void SetCanvas(Canvas canvas)
        {
            _canvas = canvas;
        }

        /// <summary>
        /// Minimized instances get their factory this way, because their Load fetches nothing.
        /// </summary>
        public void SetFactory(Factory factory)
        {
            Factory = factory;
        }

        /// <summary>
        /// Blocks on several SOAP calls in a row; the commands in this class call it inside
        /// Async.Run.
        /// </summary>
        public void Load()
        {
            if (Minimized)
            {
                // Minimized path: only the frozen flag is recomputed from the Factory given by
                // SetFactory; no server call, and the palette and other data stay untouched.
                FactoryIsFrozen = Factory?.State == FactoryState.Frozen || Factory?.State == FactoryState.Archived;
                return;
            }

            // Each later step reads this fresh Factory, so it has to be fetched first.
            Factory = SoapClient.GetFactory(AccessParams, CurrentCompany.Id, FactoryId).Content;
            OwnedMerchandisesAtAirport = SoapClient.GetOwnedMerchandises(AccessParams, CurrentCompany.Id,
                Factory.AirportId).Content;
            MerchandiseTransports = SoapClient.GetMerchandiseTransports(AccessParams, CurrentCompany.Id).Content;
            FBOs = SoapClient.GetCompanyFBOs(CurrentCompany.Id);

            FactoryIsFrozen = Factory.State == FactoryState.Frozen || Factory.State == FactoryState.Archived;
            CanMoveFactory = Factory.State == FactoryState.UnderConstruction;
            MerchandiseTypes = IndustryBusiness.AllMerchandiseTypes;

            // Exactly one of these two is true: dispatch hubs may change their column counts,
            // every other category may upgrade and relieve workers.
            CanUpgradeAndRelieveWorkers = Factory.FactoryCategory.ShortId != FactoryCategoryShortId.DispatchHub;
            CanUpdateOutputAndInputColsCount = Factory.FactoryCategory.ShortId == FactoryCategoryShortId.DispatchHub;

            // Sums the quantities of owned food ration lots located at this airport; two lots of
            // 30 and 20 give 50, and none give 0.
            FoodRationsAtAirport = OwnedMerchandisesAtAirport.Where(m => m.MerchandiseType.ShortId ==
                MerchandiseTypeShortId.FoodRations && m.CurrentAirportId == Factory.AirportId)
                .Sum(m => m.Quantity);

            IndustryPoints = CurrentCompany.IndustryPoints;
            List<MachineType> machineTypes = SoapClient.GetMachineTypes(AccessParams, CurrentCompany.Id).Content;
            // Built and initialized on the calling thread, but assigned on the UI thread together
            // with the palette.
            VMFactoryTier vmFactoryTier = new VMFactoryTier(this, Factory, OwnedMerchandisesAtAirport);
            vmFactoryTier.Init();

            CanManageAirport = Factory.Airport.AirportOwnerships.Any(a => a.CompanyId == CurrentCompany.Id);
            if (CanManageAirport)
            {
                // The button text names the airport by its ICAO code only when the company can
                // manage it.
                AirportDetailButtonText = $"Manage {Factory.Airport.ICAO}";
            }
            else
            {
                AirportDetailButtonText = "Airport detail";
            }

            Boost = LocalAirportsCache.Instance.GetBoost(Factory.AirportId, AirportBoostShortId.Industry);

            // UI after Load
            InvokeOnUIThread(() =>
            {
                MachineTypes.Clear();
                // Palette: machine types that are not disabled, are mapped to this factory's
                // category and are available on the airport's surface; the two container entries
                // are then inserted at the front, normal at index 0 and large at index 1.
                MachineTypes.AddRange(machineTypes
                    .Where(m => !m.IsDisabled &&
                        m.FactoryCategoriesMappings.Any(c => c.FactoryCategoryId == Factory.FactoryCategoryId))
                    .Select(t => new VMFactoryManage.VMMachineType(this, t))
                    .Where(t => t.IsAvailable));
                this.MachineTypes.Insert(0, new VMMachineType(this, 0));
                this.MachineTypes.Insert(1, new VMMachineType(this, 1));
                VMFactoryTier = vmFactoryTier;
            });
        }

        /// <summary>
        /// Rebuilds the whole drawing from Factory; nothing happens while Factory is null,
        /// otherwise the work runs on the UI thread.
        /// </summary>
        public void DrawFactory()
        {
            // WARNING : VIDER TOUS LES TABLEAUX SINON TRIPLE SUR LES CANVASCHILD, NULLEXCEPTION...

            if (Factory == null)
            {
                return;
            }

            InvokeOnUIThread(() =>
            {
                // The canvas covers the grid plus a margin: a 5×4 factory at 110 px gives 570 ×
                // 450.
                _canvas.Width = _factory.Width * CELL_SIZE + 20;
                _canvas.Height = _factory.Height * CELL_SIZE + 10;

                _vmdrContainers = new List<VMDRContainer>();
                _vmdrMachines = new List<VMDRMachine>();
                _vmdrConnectors = new List<VMDRConnector>();
                _vmdrConnectorPointsIn = new List<VMDRConnectorPointIn>();
                _vmdrConnectorPointsOut = new List<VMDRConnectorPointOut>();

                _vmdrFactory = new VMDRFactory(_canvas, this, Factory);
                _vmdrConnectorPointsFilter = new VMDRConnectorPointsFilter(_canvas, this);

                // Containers and machines build their own connector points; these are collected
                // only when not minimized, since minimized drawings have no connectors.
                foreach (Container container in Factory.Containers)
                {
                    VMDRContainer vm = new VMDRContainer(_canvas, this, container);
                    _vmdrContainers.Add(vm);

                    if (!Minimized)
                    {
                        _vmdrConnectorPointsIn.AddRange(vm.ConnectorPointsIn);
                        _vmdrConnectorPointsOut.AddRange(vm.ConnectorPointsOut);
                    }
                }

                foreach (Machine machine in Factory.Machines)
                {
                    VMDRMachine vm = new VMDRMachine(_canvas, this, machine);
                    _vmdrMachines.Add(vm);

                    if (!Minimized)
                    {
                        _vmdrConnectorPointsIn.AddRange(vm.ConnectorPointsIn);
                        _vmdrConnectorPointsOut.AddRange(vm.ConnectorPointsOut);
                    }
                }

                if (!Minimized)
                {
                    foreach (Connector connector in Factory.Connectors)
                    {
                        // A connector's InputContainerId and InputOrder name the output point it
                        // leaves, and OutputContainerId and OutputOrder the input point it enters;
                        // SelectInputConnectorPoint builds connectors with the same mapping. First
                        // throws when no point matches, which ends this callback before the canvas
                        // is cleared.
                        VMDRConnectorPointOut outputPoint = _vmdrConnectorPointsOut.First(p => p.Container.Id ==
                            connector.InputContainerId && p.Order == connector.InputOrder);

                        VMDRConnectorPointIn inputPoint = _vmdrConnectorPointsIn.First(p => p.Container.Id ==
                            connector.OutputContainerId && p.Order == connector.OutputOrder);

                        // Both endpoints keep the connector; SelectOutputConnectorPoint reads it
                        // to choose deleting over deselecting.
                        outputPoint.Connector = connector;
                        inputPoint.Connector = connector;

                        VMDRConnector vm = new VMDRConnector(_canvas, this, connector, outputPoint, inputPoint);
                        _vmdrConnectors.Add(vm);

                    }
                }


                // The canvas is cleared only after all view models are built, then filled in a
                // fixed order: factory, overlay, containers, machines, and when not minimized
                // connectors and their points.
                this._canvas.Children.Clear();

                _vmdrFactory.PopulateCanvas();
                _vmdrConnectorPointsFilter.PopulateCanvas();

                foreach (VMDRContainer vmContainer in _vmdrContainers)
                {
                    vmContainer.PopulateCanvas();
                }

                foreach (VMDRMachine vmMachine in _vmdrMachines)
                {
                    vmMachine.PopulateCanvas();
                }

                if (!Minimized)
                {
                    foreach (VMDRConnector vmConnector in _vmdrConnectors)
                    {
                        vmConnector.PopulateCanvas();
                    }

                    foreach (VMDRConnectorPointIn vmConnectorPoint in _vmdrConnectorPointsIn)
                    {
                        vmConnectorPoint.PopulateCanvas();
                    }

                    foreach (VMDRConnectorPointOut vmConnectorPoint in _vmdrConnectorPointsOut)
                    {
                        vmConnectorPoint.PopulateCanvas();
                    }
                }
            });

        }

        /// <summary>
        /// One palette entry, either a machine type or a container level; its CreateMachineCommand
        /// calls the matching create method.
        /// </summary>
        public class VMMachineType : BaseViewModel
        {
            public ImageSource ImageSource { get; set; }
            public bool IsAvailable { get; set; }
            public string DisplayName { get; set; }
            public BaseCommand CreateMachineCommand { get; set; }
            public MachineType MachineType { get; set; }
            public VMFactoryManage FactoryManageVM { get; set; }

            private readonly bool _isContainer;
            public int IndustryPointsCost { get; set; }
            private int _containerLevel;

            /// <summary>
            /// Machine entry: available when the airport's MapSurfaceType and the type's authorized
            /// flags share at least one bit, so an AND giving None makes it unavailable and passes
            /// true to the image lookup. IndustryPointsCost stays 0, and the owner's
            /// Factory.Airport must be loaded.
            /// </summary>
            public VMMachineType(VMFactoryManage factoryManageVM, MachineType machineType)
            {
                _isContainer = false;
                FactoryManageVM = factoryManageVM;
                MachineType = machineType;
                Airport airport = FactoryManageVM.Factory.Airport;
                IsAvailable = (airport.MapSurfaceType &
                               machineType.AuthorizedMapSurfaceType) != MapSurfaceType.None;

                DisplayName = string.Format("{0} ({1}x{2})", machineType.Name, machineType.Width, machineType.Height);

                ImageSource = IndustryBusiness.GetMachineTypeSmallImageSource(machineType, !IsAvailable);
                CreateMachineCommand = new BaseCommand(CreateMachine);
            }

            /// <param name="containerLevel">0 : normal, 1 : large</param>
            public VMMachineType(VMFactoryManage factoryManageVM, int containerLevel)
            {
                FactoryManageVM = factoryManageVM;
                _isContainer = true;
                IsAvailable = true;
                if (containerLevel == 0)
                {
                    DisplayName = "Container (1x1)";
                }
                else if (containerLevel == 1)
                {
                    DisplayName = "Large Container (1x1)";
                }

                ImageSource = App.ImageSourceFromPath($"/Views/Industry/Images/machines/Container_{containerLevel}.jpg");
                _containerLevel = containerLevel;
                IndustryPointsCost = SharedIndustryBusiness.GetContainerCreationIndustryPointsCost(containerLevel);
                CreateMachineCommand = new BaseCommand(CreateContainer);
            }

            private void CreateMachine()
            {
                // On success only the returned machine is added locally and redrawn, with no full
                // reload and no local change to industry points.
                Async.Run(() =>
                {
                    WSBrariTecResult<Machine> createMachineResult = SoapClient.CreateMachine(AccessParams,
                        CurrentCompany.Id, FactoryManageVM.Factory.Id, MachineType.Id);

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (createMachineResult.IsOk)
                        {
                            FactoryManageVM.AddMachine(createMachineResult.Content);
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, createMachineResult.Message);
                        }
                    });
                }, "Gathering data, please wait...");
            }

            private void CreateContainer()
            {
                // On success the cost is subtracted from both this screen's counter and
                // CurrentCompany, which keeps them equal until Load next reads
                // CurrentCompany.IndustryPoints.
                Async.Run(() =>
                {
                    WSBrariTecResult<Container> createContainerResult = SoapClient.CreateContainer(AccessParams,
                        CurrentCompany.Id, FactoryManageVM.Factory.Id, _containerLevel);

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (createContainerResult.IsOk)
                        {
                            FactoryManageVM.AddContainer(createContainerResult.Content);
                            FactoryManageVM.IndustryPoints -= IndustryPointsCost;
                            CurrentCompany.IndustryPoints -= IndustryPointsCost;
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, createContainerResult.Message);
                        }
                    });
                }, "Gathering data, please wait...");
            }
        }

        public override void Init()
        {
            // Load must come before DrawFactory, which draws the Factory that Load fetches;
            // DrawFactory moves to the UI thread by itself.
            base.Init();

            Load();
            DrawFactory();
        }

        public override void Refresh()
        {
            base.Refresh();

            Load();
            DrawFactory();
        }

        /// <summary>
        /// The screen always allows manual refresh, automatic refresh and detaching.
        /// </summary>
        public override bool CanRefresh() => true;

        public override bool ShouldAutoRefresh() => true;

        public override bool CanDetach() => true;

        #endregion UI methods

        #region Connector methods

        /// <summary>
        /// Toggles selection. Clicking the selected point again deletes its connector if it has
        /// one, otherwise deselects it; clicking another point moves the selection there, finds
        /// compatible inputs, raises them and shows the overlay.
        /// </summary>
        public void SelectOutputConnectorPoint(VMDRConnectorPointOut outputPoint)
        {
            if (_selectedOutputPoint == outputPoint)
            {
                // Remove connector
                if (outputPoint.Connector != null)
                {
                    // Deletion runs on a separate thread; on success the connector leaves the
                    // local list and the factory is redrawn with new point objects, while on
                    // failure the message is shown on the UI thread. The selection fields are left
                    // as they are on this path.
                    ThreadCatch threadDeleteConnector = new ThreadCatch(() =>
                    {
                        WSBrariTecResult<bool> soapResult = SoapClient.DeleteConnector(AccessParams,
                            CurrentCompany.Id, outputPoint.Connector.Id);

                        if (soapResult.IsOk)
                        {
                            Factory.Connectors.Remove(outputPoint.Connector);
                            DrawFactory();
                        }
                        else
                        {
                            InvokeOnUIThread(() =>
                                MessageBox.Show(Application.Current.MainWindow, soapResult.Message));
                        }
                    });
                    threadDeleteConnector.Start();
                    return;
                }

                // Deselection puts the output and its compatible inputs back at z-index 2 and
                // makes the inputs unselectable again.
                Panel.SetZIndex(_selectedOutputPoint.UIElement, 2);

                foreach (VMDRConnectorPointIn inputPoint in _compatibleInputPoints)
                {
                    inputPoint.IsSelectable = false;
                    Panel.SetZIndex(inputPoint.UIElement, 2);
                }

                _vmdrConnectorPointsFilter.UIElement.Visibility = Visibility.Hidden;

                _selectedOutputPoint.IsSelected = false;
                _selectedOutputPoint = null;
                return;
            }

            if (_selectedOutputPoint != null)
            {
                _selectedOutputPoint.IsSelected = false;
            }

            if (outputPoint != null)
            {
                _selectedOutputPoint = outputPoint;
                _selectedOutputPoint.IsSelected = true;
            }

            // Each input point is checked against the new selection; the selected output and the
            // compatible inputs go to z-index 4.
            _compatibleInputPoints = _vmdrConnectorPointsIn.Where(p => p.CheckCompatible(_selectedOutputPoint)).ToList();
            Panel.SetZIndex(_selectedOutputPoint.UIElement, 4);

            foreach (VMDRConnectorPointIn inputPoint in _compatibleInputPoints)
            {
                inputPoint.IsSelectable = true;
                Panel.SetZIndex(inputPoint.UIElement, 4);
            }

            _vmdrConnectorPointsFilter.UIElement.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Second step of connector creation and needs an output point already selected: the
        /// connector goes from that output (Input fields) to the clicked input (Output fields),
        /// with SplitQuantity 1.
        /// </summary>
        public void SelectInputConnectorPoint(VMDRConnectorPointIn inputPoint)
        {
            Connector newConnector = new Connector()
            {
                InputContainerId = _selectedOutputPoint.Container.Id,
                InputOrder = _selectedOutputPoint.Order,
                OutputContainerId = inputPoint.Container.Id,
                OutputOrder = inputPoint.Order,
                SplitQuantity = 1,
                FactoryId = Factory.Id,
            };

            ThreadCatch threadCreateConnector = new ThreadCatch(() =>
            {
                WSBrariTecResult<WSFactoryUpdate> soapResult = SoapClient.CreateConnector(AccessParams, CurrentCompany.Id, newConnector);
                // The selection is cleared on the worker thread as soon as the server answers.
                // Success merges the returned changes, which also redraws; failure redraws to drop
                // the highlighting, then shows the message.
                _selectedOutputPoint.IsSelected = false;
                _selectedOutputPoint = null;

                if (soapResult.IsOk)
                {
                    UpdateFactory(soapResult.Content);
                }
                else
                {
                    DrawFactory();
                    InvokeOnUIThread(() => MessageBox.Show(Application.Current.MainWindow, soapResult.Message));
                }
            });

            threadCreateConnector.Start();
        }

        #endregion Connector methods

        #region Zone selector

        /// <summary>
        /// Zone selector state: requested size in cells, last mouse position on the canvas, the
        /// pending task source and the overlay control; all are shared by the methods below.
        /// </summary>
        private Size _zoneSelectorSize;
        private Point _currentMousePosition;
        private TaskCompletionSource<Point> _zoneSelectorTcs;
        private UCPositionSelector _zoneSelectorUC;

        /// <summary>
        /// Returns a task that completes with cell coordinates at the next mouse-up over the
        /// canvas. The overlay measures size × CELL_SIZE, sits at z-index 6 and starts at the last
        /// known mouse position; a new call replaces the earlier task source and overlay fields.
        /// </summary>
        public Task<Point> GetValidPosition(Size size)
        {
            _zoneSelectorSize = size;
            _zoneSelectorTcs = new TaskCompletionSource<Point>();

            InvokeOnUIThread(() =>
            {
                _zoneSelectorUC = new UCPositionSelector();
                _zoneSelectorUC.Width = _zoneSelectorSize.Width * CELL_SIZE;
                _zoneSelectorUC.Height = size.Height * CELL_SIZE;
                Panel.SetZIndex(_zoneSelectorUC, 6);
                UpdateZoneSelectorPosition();

                _canvas.Children.Add(_zoneSelectorUC);
            });

            return _zoneSelectorTcs.Task;
        }

        // Forward mouse event from canvas parent
        public void OnCanvasMouseMouve(MouseEventArgs e)
        {
            // Moving the mouse only moves the overlay while a selection is pending, because
            // UpdateZoneSelectorPosition checks for it.
            _currentMousePosition = e.GetPosition(_canvas);
            UpdateZoneSelectorPosition();
        }

        public void OnCanvasMouseUp(MouseEventArgs e)
        {
            // Mouse-ups outside a pending selection are ignored.
            if (_zoneSelectorUC == null)
            {
                return;
            }

            // The same centring and truncation as the hover snap, so the returned cell matches
            // where the overlay was drawn; the task then completes and the overlay is removed.
            Point p = GetMouseProjection(e.GetPosition(_canvas));
            int x = (int)(p.X / CELL_SIZE);
            int y = (int)(p.Y / CELL_SIZE);

            _zoneSelectorTcs.SetResult(new Point(x, y));
            _zoneSelectorTcs = null;
            _canvas.Children.Remove(_zoneSelectorUC);
            _zoneSelectorUC = null;
        }

        /// <summary>
        /// Snaps the overlay to the grid: the projected point is divided by CELL_SIZE, truncated to
        /// a cell index and multiplied back to pixels.
        /// </summary>
        private void UpdateZoneSelectorPosition()
        {
            if (_zoneSelectorUC == null)
            {
                return;
            }

            Point p = GetMouseProjection(_currentMousePosition);
            int x = (int)(p.X / CELL_SIZE);
            int y = (int)(p.Y / CELL_SIZE);

            Canvas.SetTop(_zoneSelectorUC, y * CELL_SIZE);
            Canvas.SetLeft(_zoneSelectorUC, x * CELL_SIZE);
        }

        // Coordinate of mouse to remove offset and align with exact position
        private Point GetMouseProjection(Point p)
        {
            // Puts the cursor on the centre cell of the area: for size 3×2 at 110 px and mouse
            // (400, 300), x = 400 − 165 + 55 = 290 and y = 300 − 110 + 55 = 245, which both
            // truncate to cell 2. CELL_SIZE / 2 is integer division, 55 or 15.
            double x = p.X - _zoneSelectorSize.Width * CELL_SIZE / 2 + CELL_SIZE / 2;
            double y = p.Y - _zoneSelectorSize.Height * CELL_SIZE / 2 + CELL_SIZE / 2;

            p.X = x;
            p.Y = y;

            return p;
        }

        #endregion Zone selector

        #region Local update

        /// <summary>
        /// Merges a server update: each container and machine is replaced without redrawing, then
        /// connectors change, then one redraw.
        /// </summary>
        public void UpdateFactory(WSFactoryUpdate factoryUpdate)
        {
            foreach (Container container in factoryUpdate.Containers)
            {
                UpdateContainer(container, false);
            }

            foreach (Machine machine in factoryUpdate.Machines)
            {
                UpdateMachine(machine, false);
            }

            if (factoryUpdate.Connectors.Count > 0)
            {
                // Only the first connector in the update is added.
                Factory.Connectors.Add(factoryUpdate.Connectors.First());
            }

            foreach (Guid removedConnectorId in factoryUpdate.RemovedConnectorIds)
            {
                // Every removed id must be in the local list, or First throws.
                Connector removedConnector = Factory.Connectors.First(c => c.Id == removedConnectorId);
                Factory.Connectors.Remove(removedConnector);
            }

            // machines must be updated before graph rendering
            DrawFactory();
        }

        public void AddMachine(Machine machine)
        {
            // Appends the machine and redraws; nothing checks whether it is already present.
            Factory.Machines.Add(machine);
            DrawFactory();
        }

        public void AddContainer(Container container)
        {
            Factory.Containers.Add(container);
            DrawFactory();
        }

        public void UpdateMachine(Machine machine, bool redraw)
        {
            // Replaces by id: the old entry is removed if found and the new one appended, so an
            // unknown id is just added and a replaced machine moves to the end.
            Machine oldMachine = Factory.Machines.FirstOrDefault(m => m.Id == machine.Id);
            if (oldMachine != null)
            {
                Factory.Machines.Remove(oldMachine);
            }

            Factory.Machines.Add(machine);

            if (redraw)
            {
                DrawFactory();
            }
        }

        public void UpdateContainer(Container container, bool redraw = true)
        {
            // The container is looked up in the first matching place: its input machine's input
            // containers, then its output machine's output containers, then the factory's own
            // containers. The replacement is appended, First throws if the id is absent there, and
            // with none of the three ids set nothing is replaced.
            if (container.InputMachineId != null)
            {
                Machine machine = Factory.Machines.First(m => m.Id == container.InputMachineId);
                Container container1 = machine.InputContainers.First(c => c.Id == container.Id);
                machine.InputContainers.Remove(container1); machine.InputContainers.Add(container);
            }
            else if (container.OutputMachineId != null)
            {
                Machine machine = Factory.Machines.First(m => m.Id == container.OutputMachineId);
                Container container1 = machine.OutputContainers.First(c => c.Id == container.Id);
                machine.OutputContainers.Remove(container1); machine.OutputContainers.Add(container);
            }
            else if (container.FactoryId != null)
            {
                Container container1 = Factory.Containers.First(c => c.Id == container.Id);
                Factory.Containers.Remove(container1); Factory.Containers.Add(container);
            }

            if (redraw)
            {
                DrawFactory();
            }
        }

        public void RefreshMerchandiseTransports()
        {
            // The new list is pushed to the work groups of the machines from the last DrawFactory;
            // before any drawing that list is empty.
            MerchandiseTransports = SoapClient.GetMerchandiseTransports(AccessParams, CurrentCompany.Id).Content;
            foreach (var machine in _vmdrMachines)
            {
                foreach (var workgroup in machine.WorkGroups)
                {
                    workgroup.RefreshMerchandiseTransport();
                }
            }
        }

        public void RefreshOwnedMerchandisesAtAirport()
        {
            // Reloads this airport's owned merchandise and has each drawn machine refresh from it,
            // without a full redraw.
            OwnedMerchandisesAtAirport = SoapClient.GetOwnedMerchandises(AccessParams, CurrentCompany.Id, Factory.AirportId).Content;
            foreach (var machine in _vmdrMachines)
            {
                machine.RefreshOwnedMerchandisesAtAirport();
            }
        }

        #endregion Local update
    }
}
