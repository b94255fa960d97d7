/*
 * View model for one container tile on a factory canvas: it builds the tile's tooltips, image,
 * colour, quantity text and six connector points (three in, three out) from an Api.Container, and
 * backs the container settings window. Settings fields are plain notifying properties, and the
 * OnPropertyChanged override is the hub that recomputes dependent values (visible settings panels,
 * transport figures, trading hall prices, FBO cost, offered output modes) whenever a selection
 * changes. The constructor sets these properties in a deliberate order and marks itself
 * initialised only at the end, so the first merchandise type assignment keeps the stored price.
 * Commands for moving, deleting, saving settings and buying from the Trading Hall run server calls
 * off the UI thread and marshal results back with InvokeOnUIThread.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMDRContainer : VMDrawable
    {
        /// <summary>
        /// One entry in the output mode list, pairing the enum value sent to the server with the
        /// label shown to the user.
        /// </summary>
        public class OutputModeOption
        {
            public string Name { get; set; }
            public Api.OutputMode OutputMode { get; set; }
        }

        /// <summary>
        /// One FBO choice for fuel refuelling output, with its distance from the factory's airport
        /// precomputed so the list can be sorted nearest first.
        /// </summary>
        public class FBOOption
        {
            public Api.FBO FBO { get; set; }
            public double DistanceNM { get; set; }
            public Api.Airport Airport { get; set; }
            /// <summary>
            /// Looks the FBO's airport up in the local cache and measures its great distance to the
            /// factory's own airport; the result feeds both the list ordering and the refuel
            /// transport cost.
            /// </summary>
            public FBOOption(VMFactoryManage parent, Api.FBO fbo)
            {
                FBO = fbo;

                var airport = LocalAirportsCache.Instance.GetAirport(fbo.AirportId);
                var currentFactoryAirport = parent.Factory.Airport;
                DistanceNM = BrariTec.SharedBusiness.SharedFormulae.ComputeDistance(
                        airport.Latitude, airport.Longitude, currentFactoryAirport.Latitude, currentFactoryAirport.Longitude);

                Airport = LocalAirportsCache.Instance.GetAirportQuick(fbo.AirportId);
            }
        }
        /// <summary>
        /// Exposes shared constants as instance properties so views can bind to them; the empty
        /// setter makes any write from a binding a no-op.
        /// </summary>
        public int INDUSTRY_FBO_REFUEL_MAX_FREE_RANGE_NM { get { return BrariTec.SharedBusiness.Constants.INDUSTRY_FBO_REFUEL_MAX_FREE_RANGE_NM; } set { } }
        public int INDUSTRY_GALLONS_PER_FUEL_TANK { get { return BrariTec.SharedBusiness.Constants.INDUSTRY_GALLONS_PER_FUEL_TANK; } set { } }

        /// <summary>
        /// Changing this selection drives the six Show... panel flags through OnPropertyChanged.
        /// </summary>
        OutputModeOption _selectedOutputModeOption;
        public OutputModeOption SelectedOutputModeOption
        {
            get { return _selectedOutputModeOption; }
            set
            {
                _selectedOutputModeOption = value;
                OnPropertyChanged("SelectedOutputModeOption");
            }
        }

        bool _showOutputModeTransportSettings;
        public bool ShowOutputModeTransportSettings
        {
            get { return _showOutputModeTransportSettings; }
            set
            {
                _showOutputModeTransportSettings = value;
                OnPropertyChanged("ShowOutputModeTransportSettings");
            }
        }

        bool _showOutputModeTradingHallSettings;
        public bool ShowOutputModeTradingHallSettings
        {
            get { return _showOutputModeTradingHallSettings; }
            set
            {
                _showOutputModeTradingHallSettings = value;
                OnPropertyChanged("ShowOutputModeTradingHallSettings");
            }
        }

        bool _showOutputModeStorageSettings;
        public bool ShowOutputModeStorageSettings
        {
            get { return _showOutputModeStorageSettings; }
            set
            {
                _showOutputModeStorageSettings = value;
                OnPropertyChanged("ShowOutputModeStorageSettings");
            }
        }

        bool _showOutputModeInternalTransportSettings;
        public bool ShowOutputModeInternalTransportSettings
        {
            get { return _showOutputModeInternalTransportSettings; }
            set
            {
                _showOutputModeInternalTransportSettings = value;
                OnPropertyChanged("ShowOutputModeInternalTransportSettings");
            }
        }

        bool _showOutputModeFBORefuelSettings;
        public bool ShowOutputModeFBORefuelSettings
        {
            get { return _showOutputModeFBORefuelSettings; }
            set
            {
                _showOutputModeFBORefuelSettings = value;
                OnPropertyChanged("ShowOutputModeFBORefuelSettings");
            }
        }

        bool _showOutputModeLocalDealerSettings;
        public bool ShowOutputModeLocalDealerSettings
        {
            get { return _showOutputModeLocalDealerSettings; }
            set
            {
                _showOutputModeLocalDealerSettings = value;
                OnPropertyChanged("ShowOutputModeLocalDealerSettings");
            }
        }

        /// <summary>
        /// Destination airport for truck/boat transport; setting it recomputes distance, weight,
        /// cost and duration, provided a merchandise type is also selected.
        /// </summary>
        Airport _transportAirport;
        public Airport TransportAirport
        {
            get { return _transportAirport; }
            set
            {
                _transportAirport = value;
                OnPropertyChanged("TransportAirport");
            }
        }

        /// <summary>
        /// Number of units that triggers a transport; it multiplies into TransportTotalWeight, so
        /// changing it recomputes the transport figures.
        /// </summary>
        int _transportThresholdQuantity;
        public int TransportThresholdQuantity
        {
            get { return _transportThresholdQuantity; }
            set
            {
                _transportThresholdQuantity = value;
                OnPropertyChanged("TransportThresholdQuantity");
            }
        }

        decimal _transportCost;
        public decimal TransportCost
        {
            get { return _transportCost; }
            set
            {
                _transportCost = value;
                OnPropertyChanged("TransportCost");
            }
        }

        double _transportDistance;
        public double TransportDistance
        {
            get { return _transportDistance; }
            set
            {
                _transportDistance = value;
                OnPropertyChanged("TransportDistance");
            }
        }

        double _transportDuration;
        public double TransportDuration
        {
            get { return _transportDuration; }
            set
            {
                _transportDuration = value;
                OnPropertyChanged("TransportDuration");
            }
        }

        double _transportTotalWeight;
        public double TransportTotalWeight
        {
            get { return _transportTotalWeight; }
            set
            {
                _transportTotalWeight = value;
                OnPropertyChanged("TransportTotalWeight");
            }
        }

        /// <summary>
        /// Relative path of the icon for the current output mode, chosen by
        /// ComputeOutputModeImageSource.
        /// </summary>
        string _outputModeImageSource;
        public string OutputModeImageSource
        {
            get { return _outputModeImageSource; }
            set
            {
                _outputModeImageSource = value;
                OnPropertyChanged("OutputModeImageSource");
            }
        }

        bool _showBuyFromTradingHallButton;
        public bool ShowBuyFromTradingHallButton
        {
            get { return _showBuyFromTradingHallButton; }
            set
            {
                _showBuyFromTradingHallButton = value;
                OnPropertyChanged("ShowBuyFromTradingHallButton");
            }
        }

        /// <summary>
        /// Transport cost for moving fuel tanks to the selected FBO, derived from its distance in
        /// ComputeFBORefuelDisplay.
        /// </summary>
        decimal _fboRefuelTransportCost;
        public decimal FBORefuelTransportCost
        {
            get { return _fboRefuelTransportCost; }
            set
            {
                _fboRefuelTransportCost = value;
                OnPropertyChanged("FBORefuelTransportCost");
            }
        }

        FBOOption _selectedFBOOption;
        public FBOOption SelectedFBOOption
        {
            get { return _selectedFBOOption; }
            set
            {
                _selectedFBOOption = value;
                OnPropertyChanged("SelectedFBOOption");
            }
        }

        /// <summary>
        /// Content type chosen in the settings window; it may differ from
        /// Container.MerchandiseTypeId until settings are saved, and that difference is what
        /// CMDUpdateSettings uses to detect a type change.
        /// </summary>
        Api.MerchandiseType _selectedMerchandiseType;
        public Api.MerchandiseType SelectedMerchandiseType
        {
            get { return _selectedMerchandiseType; }
            set
            {
                _selectedMerchandiseType = value;
                OnPropertyChanged("SelectedMerchandiseType");
            }
        }

        /// <summary>
        /// Price offered when auto selling, set to 60% of the type's base price; for a base price
        /// of 10 it is 6.
        /// </summary>
        decimal _outputTradingHallAutoSellPricePerUnit;
        public decimal OutputTradingHallAutoSellPricePerUnit
        {
            get { return _outputTradingHallAutoSellPricePerUnit; }
            set
            {
                _outputTradingHallAutoSellPricePerUnit = value;
                OnPropertyChanged("OutputTradingHallAutoSellPricePerUnit");
            }
        }

        decimal _outputTradingHallPricePerUnit;
        public decimal OutputTradingHallPricePerUnit
        {
            get { return _outputTradingHallPricePerUnit; }
            set
            {
                _outputTradingHallPricePerUnit = value;
                OnPropertyChanged("OutputTradingHallPricePerUnit");
            }
        }

        bool _outputTradingHallCanAutoSell;
        public bool OutputTradingHallCanAutoSell
        {
            get { return _outputTradingHallCanAutoSell; }
            set
            {
                _outputTradingHallCanAutoSell = value;
                OnPropertyChanged("OutputTradingHallCanAutoSell");
            }
        }

        /// <summary>
        /// Local dealer prices are only filled in for the two fuel tank types; for other types they
        /// keep whatever was last computed.
        /// </summary>
        decimal _outputLocalDealerPricePerGallons;
        public decimal OutputLocalDealerPricePerGallons
        {
            get { return _outputLocalDealerPricePerGallons; }
            set
            {
                _outputLocalDealerPricePerGallons = value;
                OnPropertyChanged("OutputLocalDealerPricePerGallons");
            }
        }

        decimal _outputLocalDealerPricePerFuelTank;
        public decimal OutputLocalDealerPricePerFuelTank
        {
            get { return _outputLocalDealerPricePerFuelTank; }
            set
            {
                _outputLocalDealerPricePerFuelTank = value;
                OnPropertyChanged("OutputLocalDealerPricePerFuelTank");
            }
        }

        public ImageSource ImageSource { get; set; }
        public string Tooltip { get; set; }
        public string BackgroundColor { get; set; }
        public ObservableRangeCollection<OutputModeOption> OutputModeOptions { get; set; }
        public Api.Container Container { get; set; }

        public List<FBOOption> FBOOptions { get; set; }
        public List<VMDRConnectorPointIn> ConnectorPointsIn { get; set; }
        public List<VMDRConnectorPointOut> ConnectorPointsOut { get; set; }
        public List<Api.MerchandiseType> MerchandiseTypes { get; set; }
        public string QuantityDisplay { get; set; }
        public string DecayTooltip { get; set; }

        public BaseCommand StartMoveCommand { get; set; }
        public BaseCommand SettingsCommand { get; set; }
        public BaseCommand DeleteCommand { get; set; }
        public BaseCommand UpdateSettingsCommand { get; set; }
        public BaseCommand NavigateToTradingHallCommand { get; set; }
        /// <summary>
        /// Set only while the container settings window is open, so commands can parent their
        /// message boxes to it and close it after success.
        /// </summary>
        public Window SettingsWindow { get; set; }
        /// <summary>
        /// Stays false throughout the constructor so the first SelectedMerchandiseType assignment
        /// does not zero the stored trading hall price.
        /// </summary>
        bool _inited = false;

        /// <summary>
        /// Builds all display state once from the container and the parent factory view model.
        /// Order matters: threshold, airport and price are set before SelectedMerchandiseType, so
        /// their change handlers bail out early and the merchandise type handler then recomputes
        /// everything once with the stored values in place.
        /// </summary>
        public VMDRContainer(Canvas canvas, VMFactoryManage parent, Api.Container container)
            : base(canvas, parent)
        {
            Container = container;
            OutputModeOptions = new ObservableRangeCollection<OutputModeOption>();

            // A container without a merchandise type is treated as empty; for a type named X
            // holding 40 of 100 the tooltip reads "X container 40/100." followed by the type
            // description on a new line.
            if (container.MerchandiseType != null)
            {
                Tooltip = string.Format("{0} container {1}/{2}.\r\n{3}",
                    container.MerchandiseType.Name,
                    container.MerchandiseQuantity,
                    container.MerchandiseMaxQuantity,
                    container.MerchandiseType.Description);

                // The decay line is only produced for a positive DailyDecayFactor; the P0 format
                // turns 0.05 into 5 percent with no decimals.
                if (Container.MerchandiseType.DailyDecayFactor > 0)
                {
                    DecayTooltip =
                        string.Format("{0} is decaying: {1:P0} per day.", Container.MerchandiseType.Name, Container.MerchandiseType.DailyDecayFactor);
                }
            }
            else
            {
                Tooltip = "Empty container.";
            }
            
            // The tile image depends only on the container level, e.g. level 2 loads
            // Container_2.jpg.
            ImageSource = App.ImageSourceFromPath(
                string.Format(
                    "/Views/Industry/Images/machines/Container_{0}.jpg",
                    container.Level));

            StartMoveCommand = new BaseCommand(CMDStartMove);
            SettingsCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToContainerSettingsWindow(this);
            });
            DeleteCommand = new BaseCommand(CMDDelete);
            UpdateSettingsCommand = new BaseCommand(CMDUpdateSettings);
            NavigateToTradingHallCommand = new BaseCommand(CMDNavigateToTradingHall);

            ConnectorPointsIn = new List<VMDRConnectorPointIn>();
            ConnectorPointsOut = new List<VMDRConnectorPointOut>();

            // Three in and three out connector points are created with orders 0 to 2; their
            // on-canvas positions are set later in OnCanvasPopulated.
            for (int i = 0; i < 3; ++i)
            {
                ConnectorPointsIn.Add(new VMDRConnectorPointIn(canvas, container, this, i, false));
                ConnectorPointsOut.Add(new VMDRConnectorPointOut(canvas, container, this, i, false, 0.0));
            }

            // Quantity display

            if (container.MerchandiseMaxQuantity == -1 || ParentVM.Minimized)
            {
                // With a maximum of -1 or a minimized factory view only the count is shown, e.g.
                // "40"; otherwise both, e.g. "40/100".
                QuantityDisplay = string.Format("{0}", Container.MerchandiseQuantity);
            }
            else
            {
                QuantityDisplay = string.Format("{0}/{1}", Container.MerchandiseQuantity, Container.MerchandiseMaxQuantity);
            }

            // Background coloring

            if (container.IsFactoryInput)
            {
                BackgroundColor = "#1e7f3b"; // Green
            }
            else if (container.IsFactoryOutput)
            {
                BackgroundColor = "#005f99"; // Blue
            }
            else
            {
                BackgroundColor = "#46B1C9"; // Neutral
            }

            // Output modes
            ShowBuyFromTradingHallButton =
                Container.IsFactoryInput &&
                Container.MerchandiseType != null;
            // Raises TransportThresholdQuantity, whose handler returns early here because no
            // merchandise type has been selected yet.
            TransportThresholdQuantity = container.OutputTransportThresholdQuantity;

            // The airport id may be unset; the transport display stays uncomputed while
            // TransportAirport is null.
            TransportAirport = LocalAirportsCache.Instance.GetAirport(container.OutputTransportAirportId);

            // Trading hall
            OutputTradingHallPricePerUnit = container.OutputTradingHallPricePerUnit;

            // FBOs
            if (ParentVM.FBOs != null)
            {
                // FBOs are sorted by ascending distance, so FirstOrDefault below yields the
                // nearest one when the container has no stored FBO or its FBO is no longer listed.
                FBOOptions = ParentVM.FBOs.
                    Select(f => new FBOOption(parent, f)).
                    OrderBy(f => f.DistanceNM).
                    ToList();
                SelectedFBOOption = FBOOptions.FirstOrDefault(f => f.FBO.Id == Container.OutputFBOId);

                if (SelectedFBOOption == null)
                {
                    SelectedFBOOption = FBOOptions.FirstOrDefault();
                }
            }

            // Merchandise types
            if (ParentVM.MerchandiseTypes != null)
            {
                // Types are sorted by name for the picker. Assigning SelectedMerchandiseType fires
                // its handler, which already builds the output modes and trading hall price; if no
                // type matches the container's id the selection is null.
                MerchandiseTypes = ParentVM.MerchandiseTypes.
                    OrderBy(t => t.Name).
                    ToList();
                SelectedMerchandiseType = MerchandiseTypes.FirstOrDefault(t =>
                    t.Id == Container.MerchandiseTypeId);
            }

            // Runs again explicitly because the merchandise type handler only fires when
            // ParentVM.MerchandiseTypes is not null.
            ComputeOutputTradingHall();
            // Rebuilds the mode list and restores the container's stored mode, which in turn sets
            // the Show... panel flags; the image source step right after depends on
            // SelectedOutputModeOption being set here.
            ComputeOutputModes(container.OutputMode);
            ComputeOutputModeImageSource();

            _inited = true;
        }

        /// <summary>
        /// Asks for confirmation, then opens the Trading Hall filtered to the factory's airport and
        /// this container's merchandise type; Cancel does nothing.
        /// </summary>
        void CMDNavigateToTradingHall()
        {
            if (MessageBox.Show(
                Application.Current.MainWindow,
                "Buy " + Container.MerchandiseType.Name + " from the Trading Hall?",
                "BrariTec Company",
                MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return;
            }

            Navigation.NavigateToTradingHall(
                ParentVM.Factory.AirportId,
                Container.MerchandiseTypeId,
                null);
        }

        /// <summary>
        /// Saves the settings window's choices. Values are copied onto Container on the UI thread
        /// first, then a worker thread sends them to the server and, when the content type changed,
        /// sends a second type update.
        /// </summary>
        void CMDUpdateSettings()
        {
            var window = Application.Current.MainWindow;

            // Only used in the Container Settings window
            if (SettingsWindow != null)
            {
                window = SettingsWindow;
            }

            // True when the picked type differs from the container's current type; only then is
            // the user warned that current goods move to the Goods Inventory, and only then is the
            // second server call made.
            bool updateMerchandiseType =
                SelectedMerchandiseType?.Id != Container.MerchandiseTypeId;
            
            if (updateMerchandiseType)
            {
                if (MessageBox.Show(
                    window,
                    "Update content type of this container? All currently contained trading goods will be available in your Goods Inventory.",
                    "",
                    MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                {
                    return;
                }
            }

            // Container is modified in memory here, before the server call, so it keeps these
            // values even if the update is rejected.
            Container.OutputMode = SelectedOutputModeOption.OutputMode;
            Container.OutputTransportThresholdQuantity = TransportThresholdQuantity;
            Container.OutputTransportAirportId = TransportAirport?.Id;
            Container.OutputTradingHallPricePerUnit = OutputTradingHallPricePerUnit;

            // An FBO id is only stored for the FBO refuelling mode; every other mode clears it.
            if (Container.OutputMode == OutputMode.FBORefueling)
            {
                Container.OutputFBOId = SelectedFBOOption?.FBO?.Id;
            }
            else
            {
                Container.OutputFBOId = null;
            }

            Action action = () =>
            {
                // Sends the connectors attached to the out points along with the container,
                // skipping points with no connector.
                var cons = ConnectorPointsOut.
                    Where(c => c.Connector != null).
                    Select(c => c.Connector).
                    ToList();

                var soapResult1 = SoapClient.UpdateContainer(
                    AccessParams,
                    CurrentCompany.Id,
                    Container,
                    cons);

                // On failure the message is shown and the method stops, leaving the settings
                // window open and skipping the type change.
                if (!soapResult1.IsOk)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(window, soapResult1.Message);
                    });

                    return;
                }

                // The type change goes through its own call and returns an updated factory, which
                // replaces the parent's factory state on success.
                if (updateMerchandiseType)
                {
                    var soapResult2 = SoapClient.UpdateContainerMerchandiseType(
                        AccessParams,
                        CurrentCompany.Id,
                        Container.Id,
                        SelectedMerchandiseType.Id);
                    
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (soapResult2.IsOk)
                        {
                            ParentVM.UpdateFactory(soapResult2.Content);
                        }
                        else
                        {
                            MessageBox.Show(
                                Application.Current.MainWindow,
                                soapResult2.Message);
                        }
                    });
                }

                // Runs whether or not the type change succeeded: the mode icon is refreshed and
                // the settings window, if any, is closed and released.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    ComputeOutputModeImageSource();

                    SettingsWindow?.Close();
                    SettingsWindow = null;
                });
            };

            new ThreadCatch(action).Start();
        }

        /// <summary>
        /// Moves the container to a free spot: on a worker thread it asks the parent for a valid
        /// 1x1 cell position, blocking on the task result, then sends the truncated integer
        /// coordinates and applies the returned factory on the UI thread.
        /// </summary>
        void CMDStartMove()
        {
            var thread = new ThreadCatch(() =>
            {
                var res = ParentVM.GetValidPosition(new Size(1, 1)).Result;
                var soapResult = SoapClient.UpdateContainerPosition(
                    access: AccessParams,
                    companyId: CurrentCompany.Id,
                    containerId: Container.Id,
                    posX: (int)res.X,
                    posY: (int)res.Y);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        ParentVM.UpdateFactory(soapResult.Content);
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            });

            thread.Start();
        }

        /// <summary>
        /// After confirmation, deletes the container on the server while a wait message is shown;
        /// on success the construction cost in industry points is refunded to both the factory view
        /// and the company, the container is dropped from the factory list and the returned factory
        /// is applied.
        /// </summary>
        void CMDDelete()
        {
            if (MessageBox.Show(Application.Current.MainWindow, "Delete this container?", "Delete", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return;
            }

            Async.Run(() =>
            {
                var soapResult = SoapClient.DeleteContainer(
                    access: AccessParams,
                    companyId: CurrentCompany.Id,
                    containerId: Container.Id);

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        ParentVM.IndustryPoints += Container.ConstructionIndustryPointsCost;
                        CurrentCompany.IndustryPoints += Container.ConstructionIndustryPointsCost;
                        ParentVM.Factory.Containers.Remove(Container);
                        ParentVM.UpdateFactory(soapResult.Content);

                        SettingsWindow?.Close();
                        SettingsWindow = null;
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Picks the compact or full control depending on the parent's minimized state and places
        /// it on the grid; for PosX 3 and a cell size of 100 the left edge is 300, and the control
        /// is exactly one cell square.
        /// </summary>
        protected override UIElement CreateUIElement()
        {
            UserControl uc = null;

            if (ParentVM.Minimized)
            {
                uc = new UCContainerMinimized();
            }
            else
            {
                uc = new UCContainer();
            }

            uc.DataContext = this;
            Canvas.SetLeft(uc, Container.PosX * ParentVM.CELL_SIZE);
            Canvas.SetTop(uc, Container.PosY * ParentVM.CELL_SIZE);
            uc.Width = ParentVM.CELL_SIZE;
            uc.Height = ParentVM.CELL_SIZE;

            return uc;
        }

        /// <summary>
        /// Connector points can only be positioned once the canvas is populated, since placement
        /// depends on the container's cell and each point's own size.
        /// </summary>
        protected override void OnCanvasPopulated()
        {
            base.OnCanvasPopulated();

            foreach (var i in ConnectorPointsIn)
            {
                SetConnectorPointIn(i, i.Order);
            }

            foreach (var o in ConnectorPointsOut)
            {
                SetConnectorPointOut(o, o.Order);
            }
        }

        /// <summary>
        /// Centres in-points on the container's left edge, moved inward by the border width, and
        /// stacks them with a gap of Height plus a 10 margin. With a cell size of 100 and a point
        /// height of 10, offsetY is 50 - 15 - 10 = 25, giving tops at y+25, y+45 and y+65, so the
        /// middle point's centre sits at y+50, the cell's vertical middle.
        /// </summary>
        void SetConnectorPointIn(VMDRConnectorPointIn vmdrIn, int order)
        {
            const int BorderWidth = 2;

            var x = Container.PosX * ParentVM.CELL_SIZE;
            var y = Container.PosY * ParentVM.CELL_SIZE;
            var startOffsetX = ParentVM.CELL_SIZE;
            var m = 10; // margin
            var offsetY = startOffsetX / 2 - vmdrIn.Height * 1.5 - m;

            var dx = x - vmdrIn.Width / 2 + BorderWidth;
            var dy = y + (order * (vmdrIn.Height + m)) + offsetY;

            vmdrIn.SetPosition(dx, dy);
        }

        /// <summary>
        /// Same vertical layout as the in-points, but centred on the right edge (x plus one cell)
        /// and moved inward by the border width.
        /// </summary>
        void SetConnectorPointOut(VMDRConnectorPointOut vmdrOut, int order)
        {
            const int BorderWidth = 2;

            var x = Container.PosX * ParentVM.CELL_SIZE;
            var y = Container.PosY * ParentVM.CELL_SIZE;
            var startOffsetX = ParentVM.CELL_SIZE;
            var cellSize = ParentVM.CELL_SIZE;
            var m = 10; // margin
            var offsetY = startOffsetX / 2 - vmdrOut.Height * 1.5 - m;

            var dx = x + cellSize - vmdrOut.Width / 2 - BorderWidth;
            var dy = y + (order * (vmdrOut.Height + m)) + offsetY;

            vmdrOut.SetPosition(dx, dy);
        }

        /// <summary>
        /// Fixed layering value for container tiles on the canvas.
        /// </summary>
        protected override int GetZIndex()
        {
            return 1;
        }

        /// <summary>
        /// Calls the base first so the UI is notified, then updates whatever depends on the changed
        /// property; several branches set further properties, which re-enter this method.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "SelectedOutputModeOption")
            {
                // A null selection is ignored and the panel flags keep their previous values.
                if (SelectedOutputModeOption == null)
                {
                    return;
                }

                ShowOutputModeStorageSettings = SelectedOutputModeOption.OutputMode == OutputMode.Storage;
                ShowOutputModeTransportSettings = SelectedOutputModeOption.OutputMode == OutputMode.Transport;
                // Exactly one of the six flags is true when the selection matches one of the six
                // listed modes.
                ShowOutputModeTradingHallSettings = SelectedOutputModeOption.OutputMode == OutputMode.TradingHall;
                ShowOutputModeInternalTransportSettings = SelectedOutputModeOption.OutputMode == OutputMode.InternalTransport;
                ShowOutputModeFBORefuelSettings = SelectedOutputModeOption.OutputMode == OutputMode.FBORefueling;
                ShowOutputModeLocalDealerSettings = SelectedOutputModeOption.OutputMode == OutputMode.LocalDealer;
            }
            else if (propertyName == "TransportAirport")
            {
                ComputeTransportDisplay();
            }
            else if (propertyName == "TransportThresholdQuantity")
            {
                ComputeTransportDisplay();
            }
            else if (propertyName == "SelectedMerchandiseType")
            {
                // The mode list is rebuilt because fuel types offer extra modes; the current
                // selection is kept where still offered, and before any selection exists the
                // container's stored mode is used.
                if (SelectedOutputModeOption == null)
                {
                    ComputeOutputModes(Container.OutputMode);
                }
                else
                {
                    ComputeOutputModes(SelectedOutputModeOption.OutputMode);
                }

                // After construction, picking another type zeroes the price so
                // ComputeOutputTradingHall fills in a default for the new type.
                if (_inited)
                {
                    OutputTradingHallPricePerUnit = 0;
                }
                ComputeOutputTradingHall();
                ComputeTransportDisplay();
            }
            else if (propertyName == "SelectedFBOOption")
            {
                ComputeFBORefuelDisplay();
            }
        }

        /// <summary>
        /// Fills a default trading hall price only when the current price is 0, taking the first
        /// non-zero of base price, average supply price and average demand price; if all are 0 the
        /// price stays 0. Auto selling is only offered for a positive base price.
        /// </summary>
        void ComputeOutputTradingHall()
        {
            if (OutputTradingHallPricePerUnit == 0 &&
                SelectedMerchandiseType != null)
            {
                if (SelectedMerchandiseType.BasePricePerUnit != 0)
                {
                    OutputTradingHallPricePerUnit = SelectedMerchandiseType.BasePricePerUnit;
                }
                else if (SelectedMerchandiseType.AverageSupplyPrice != 0)
                {
                    OutputTradingHallPricePerUnit = SelectedMerchandiseType.AverageSupplyPrice;
                }
                else if (SelectedMerchandiseType.AverageDemandPrice != 0)
                {
                    OutputTradingHallPricePerUnit = SelectedMerchandiseType.AverageDemandPrice;
                }
            }

            if (SelectedMerchandiseType != null)
            {
                OutputTradingHallAutoSellPricePerUnit =
                    SelectedMerchandiseType.BasePricePerUnit * (decimal).6;
                OutputTradingHallCanAutoSell = SelectedMerchandiseType.BasePricePerUnit > 0;
            }
        }
        
        /// <summary>
        /// Does nothing without a selected FBO; otherwise the cost comes from the precomputed
        /// distance alone.
        /// </summary>
        void ComputeFBORefuelDisplay()
        {
            if (SelectedFBOOption == null)
            {
                return;
            }

            FBORefuelTransportCost = BrariTec.SharedBusiness.SharedIndustryBusiness.
                GetFuelTankTransportCost(SelectedFBOOption.DistanceNM);
        }

        /// <summary>
        /// Needs both a destination airport and a merchandise type, otherwise the previous figures
        /// are left as they are. Weight is threshold times unit weight, e.g. 200 units at 5 each
        /// gives 1000; distance runs from the factory's airport to the destination; cost uses
        /// distance, weight and the type's short id, and duration uses distance only.
        /// </summary>
        void ComputeTransportDisplay()
        {
            if (TransportAirport == null ||
                SelectedMerchandiseType == null)
            {
                return;
            }

            var currentFactoryAirport = ParentVM.Factory.Airport;

            // Total weight
            TransportTotalWeight = TransportThresholdQuantity * SelectedMerchandiseType.WeightPerUnit;

            // Distance 
            TransportDistance = Formulae.ComputeDistance(
                currentFactoryAirport.Latitude, currentFactoryAirport.Longitude,
                TransportAirport.Latitude, TransportAirport.Longitude);

            // Cost
            TransportCost = BrariTec.SharedBusiness.SharedIndustryBusiness.GetMerchandiseTransportCost(
                TransportDistance, TransportTotalWeight, (int)SelectedMerchandiseType.ShortId);

            // Duration
            TransportDuration = BrariTec.SharedBusiness.SharedIndustryBusiness.GetMerchandiseTransportDurationInHours(
                TransportDistance);
        }

        /// <summary>
        /// Rebuilds the list of offered output modes, then reselects selectedMode, falling back to
        /// the first entry, Storage, when that mode is not offered; a container set to FBO
        /// refuelling whose type becomes a non-fuel type thus falls back to Storage. DEBUGSTATUS
        /// records how far the steps got and is embedded with the container id in the rethrown
        /// exception.
        /// </summary>
        void ComputeOutputModes(OutputMode selectedMode)
        {
            string DEBUGSTATUS = "0";

            try
            {
                if (OutputModeOptions == null)
                {
                    return;
                }

                DEBUGSTATUS += "1";

                // Clearing replaces every option object, so the reselection below always assigns a
                // new instance and so raises the change handler.
                OutputModeOptions.Clear();
                
                DEBUGSTATUS += "2";

                // These four modes are offered for every container, including one with no
                // merchandise type.
                OutputModeOptions.Add(new OutputModeOption() { OutputMode = OutputMode.Storage, Name = "Storage" });
                OutputModeOptions.Add(new OutputModeOption() { OutputMode = OutputMode.Transport, Name = "Truck/boat transport" });
                OutputModeOptions.Add(new OutputModeOption() { OutputMode = OutputMode.TradingHall, Name = "Trading Hall" });
                OutputModeOptions.Add(new OutputModeOption() { OutputMode = OutputMode.InternalTransport, Name = "Inter-factory transport" });

                DEBUGSTATUS += "3";

                // Only the two fuel tank types add FBO refuelling and local dealer modes.
                if (SelectedMerchandiseType != null)
                {
                    // Jet fuel, avgas
                    if (SelectedMerchandiseType.ShortId == MerchandiseTypeShortId.Fuel100LLTank ||
                        SelectedMerchandiseType.ShortId == MerchandiseTypeShortId.FuelJETTank)
                    {
                        DEBUGSTATUS += "4";

                        OutputModeOptions.Add(new OutputModeOption() { OutputMode = OutputMode.FBORefueling, Name = "FBO refuel" });
                        OutputModeOptions.Add(new OutputModeOption() { OutputMode = OutputMode.LocalDealer, Name = "Local dealer" });

                        DEBUGSTATUS += "5";

                        if (SelectedMerchandiseType.ShortId ==
                            MerchandiseTypeShortId.FuelJETTank)
                        {
                            DEBUGSTATUS += "6";

                            OutputLocalDealerPricePerGallons =
                                GlobalData.Instance.CurrentWorld.FuelJetBasePrice;

                            DEBUGSTATUS += "6.1";

                            // The dealer price per tank is the world's per-gallon base price times
                            // the gallons per tank constant; a price of 5 with a constant of 1000
                            // would give 5000.
                            OutputLocalDealerPricePerFuelTank =
                                OutputLocalDealerPricePerGallons * INDUSTRY_GALLONS_PER_FUEL_TANK;
                        }
                        else if (SelectedMerchandiseType.ShortId ==
                            MerchandiseTypeShortId.Fuel100LLTank)
                        {
                            DEBUGSTATUS += "7";

                            OutputLocalDealerPricePerGallons =
                                GlobalData.Instance.CurrentWorld.Fuel100LLBasePrice;

                            DEBUGSTATUS += "7.1";

                            OutputLocalDealerPricePerFuelTank =
                                OutputLocalDealerPricePerGallons * INDUSTRY_GALLONS_PER_FUEL_TANK;
                        }

                        DEBUGSTATUS += "8";
                    }
                }

                DEBUGSTATUS += "9";

                SelectedOutputModeOption = OutputModeOptions.FirstOrDefault(o => o.OutputMode == selectedMode);
                if (SelectedOutputModeOption == null)
                {
                    SelectedOutputModeOption = OutputModeOptions.FirstOrDefault();
                }

                DEBUGSTATUS += "10";
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("INTERNAL STATUS: {0} | CONTAINER ID: {1} | {2} | {3}",
                    DEBUGSTATUS, Container?.Id, ex.Message, ex.StackTrace));
            }
        }

        /// <summary>
        /// Builds the icon path from the enum member name, e.g. Storage.png; for TradingHall with
        /// auto selling to the system switched on in Container it uses TradingHall_system.png
        /// instead. It reads SelectedOutputModeOption directly, so it runs after ComputeOutputModes
        /// has set it.
        /// </summary>
        void ComputeOutputModeImageSource()
        {
            if (SelectedOutputModeOption.OutputMode == OutputMode.TradingHall &&
                Container.OutputTradingHallAutoSellToSystem)
            {
                OutputModeImageSource = string.Format("/Views/Industry/Images/Containers/{0}_system.png",
                    SelectedOutputModeOption.OutputMode);
                return;
            }

            OutputModeImageSource = string.Format("/Views/Industry/Images/Containers/{0}.png",
                    SelectedOutputModeOption.OutputMode);
        }
    }
}
