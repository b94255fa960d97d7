/*
 * View model for one merchandise lot in lists and on the map. The constructor derives display
 * strings, images, a position and permission flags from where the lot is: at an airport, loaded in
 * an aircraft on the ground or in flight, or in a transport passed as an argument. Assigning
 * Merchandise runs Load to compute the weight and value totals. Each server command asks for
 * confirmation and then calls SoapClient inside Async.Run; on success it asks the parent view
 * model to refresh, and on failure it shows the server message through InvokeOnUIThread. Changing
 * TransportCount or TransportAirport recomputes EnableTransportButton through the
 * OnPropertyChanged override.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMMerchandise : BaseViewModel
    {
        /// <summary>
        /// Integer total weight, filled by Load as quantity times weight per unit.
        /// </summary>
        private int _totalWeight;
        public int TotalWeight
        {
            get
            {
                return _totalWeight;
            }
            set
            {
                _totalWeight = value;
                OnPropertyChanged("TotalWeight");
            }
        }

        private decimal _totalValue;
        public decimal TotalValue
        {
            get
            {
                return _totalValue;
            }
            set
            {
                _totalValue = value;
                OnPropertyChanged("TotalValue");
            }
        }

        private Merchandise _merchandise;
        public Merchandise Merchandise
        {
            get
            {
                return _merchandise;
            }
            set
            {
                _merchandise = value;
                OnPropertyChanged("Merchandise");
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Number of units CMDClaim asks the server to claim; starts at 1.
        /// </summary>
        private int _claimCount;
        public int ClaimCount
        {
            get { return _claimCount; }
            set
            {
                _claimCount = value;
                OnPropertyChanged(nameof(ClaimCount));
            }
        }

        /// <summary>
        /// Units to send with CMDTransport. It starts at the full quantity, and every change
        /// re-evaluates EnableTransportButton.
        /// </summary>
        private int _transportCount;
        public int TransportCount
        {
            get { return _transportCount;  }
            set
            {
                _transportCount = value;
                OnPropertyChanged(nameof(TransportCount));
            }
        }

        /// <summary>
        /// Destination chosen for a transport. It is null until picked, which keeps the transport
        /// button disabled.
        /// </summary>
        private Airport _transportAirport;
        public Airport TransportAirport
        {
            get { return _transportAirport; }
            set
            {
                _transportAirport = value;
                OnPropertyChanged(nameof(TransportAirport));
            }
        }

        public bool CanUnloadAtAirport { get; set; }
        public bool CanInstallCamp { get; set; }
        public bool CanClaim { get; set; } // For tokens
        public bool CanTransport { get; set; }
        public string ClaimTooltip { get; set; }

        private bool _enableTransportButton;
        public bool EnableTransportButton
        {
            get
            {
                return _enableTransportButton;
            }
            set
            {
                _enableTransportButton = value;
                OnPropertyChanged(nameof(EnableTransportButton));

            }
        }

        /// <summary>
        /// Ratio of this lot's price to the base price rather than a percentage: 8 against base 10
        /// gives 0.8.
        /// </summary>
        public double BasePricePerUnitDeltaPercent { get; set; }
        public string BasePricePerUnitDeltaPercentColor { get; set; }
        public string QuantityToolTip { get; set; }

        public Location Location { get; set; }
        public Airport Airport { get; set; }
        public string TransportDisplay { get; set; }
        public string TransportImageSource { get; set; }
        public string UnloadAtAirportButtonText { get; set; }
        public string TradingHallDisplayName { get; set; }

        public bool CanDelete { get; set; }
        public MerchandiseTransport MerchandiseTransport { get; set; }

        public BaseCommand GoToAirportCommand { get; set; }
        public BaseCommand InstallCampCommand { get; set; }
        public BaseCommand UnloadAtAirportCommand { get; set; }
        public BaseCommand DeleteCommand { get; set; }
        public BaseCommand ClaimCommand { get; set; }
        public BaseCommand TransportCommand { get; set; }

        /// <summary>
        /// Receives Refresh after successful server calls; CMDInstallCamp reloads it only when it
        /// is a VMMerchandisesInventory.
        /// </summary>
        private BaseViewModel _parentVM;

        public VMMerchandise(Merchandise merchandise, decimal basePricePerUnit, BaseViewModel parentVM, MerchandiseTransport transport = null)
        {
            _parentVM = parentVM;
            InstallCampCommand = new BaseCommand(CMDInstallCamp);
            GoToAirportCommand = new BaseCommand(CMDGoToAirport);
            UnloadAtAirportCommand = new BaseCommand(CMDUnloadAtAirport);
            DeleteCommand = new BaseCommand(CMDDelete);
            ClaimCommand = new BaseCommand(CMDClaim);
            TransportCommand = new BaseCommand(CMDTransport);

            // A lot shown as part of a transport can be neither deleted nor transported again.
            CanDelete = transport == null;
            ClaimCount = 1;
            // Setting Merchandise triggers Load through the override, so the totals exist before
            // the rest of the constructor runs.
            Merchandise = merchandise;
            MerchandiseTransport = transport;
            CanTransport = Merchandise.CurrentAirport != null && transport == null;
            // This also re-evaluates EnableTransportButton, which stays false because no
            // destination is chosen yet.
            TransportCount = Merchandise.Quantity;

            // The same text serves as the verb and title of the CMDUnloadAtAirport dialog.
            if (merchandise.MerchandiseType.TransportationMode == MerchandiseTypeTransportationMode.Charter)
            {
                UnloadAtAirportButtonText = "Deboard";
            }
            else
            {
                UnloadAtAirportButtonText = "Unload";
            }

            // A zero base price yields ratio 0, which avoids a decimal division by zero.
            if (basePricePerUnit == 0)
            {
                BasePricePerUnitDeltaPercent = 0;
            }
            else
            {
                BasePricePerUnitDeltaPercent = Convert.ToDouble(merchandise.PricePerUnit / basePricePerUnit);
            }
            // This is the opposite of VMDemand: here a price below base is Green. A ratio of 0
            // from a zero base is therefore Green too, and exactly 1.0 is Red.
            if (BasePricePerUnitDeltaPercent < 1)
            {
                BasePricePerUnitDeltaPercentColor = "Green";
            }
            else
            {
                BasePricePerUnitDeltaPercentColor = "Red";
            }

            // Non-cargo types get " contract" appended, so a type named "X" shows as "X contract".
            if (Merchandise.MerchandiseType.TransportationMode == MerchandiseTypeTransportationMode.Cargo)
            {
                TradingHallDisplayName = Merchandise.MerchandiseType.Name;
            }
            else
            {
                TradingHallDisplayName = Merchandise.MerchandiseType.Name + " contract";
            }

            // Position prefers the aircraft's coordinates; with neither an aircraft nor an
            // airport, Location stays null.
            if (merchandise.CurrentAircraft != null)
                Location = new Location(merchandise.CurrentAircraft.Latitude, merchandise.CurrentAircraft.Longitude);
            else if (merchandise.CurrentAirport != null)
                Location = new Location(merchandise.CurrentAirport.Latitude, merchandise.CurrentAirport.Longitude);
            // Airport uses the reverse priority. A lot at an airport uses that airport; otherwise
            // it uses the aircraft's airport when parked, or the flight's intended arrival airport
            // when flying.
            if (merchandise.CurrentAirport != null)
            {
                Airport = merchandise.CurrentAirport;
                TransportImageSource = "/Views/Images/empty.png";
            }
            else if (merchandise.CurrentAircraft != null)
            {
                Aircraft aircraft = merchandise.CurrentAircraft;

                if (merchandise.CurrentAircraft.CurrentAirport != null)
                {
                    Airport = merchandise.CurrentAircraft.CurrentAirport;
                    // Camp install is offered only for a construction kit aboard an aircraft
                    // parked at an airport.
                    CanInstallCamp = merchandise.MerchandiseType.ShortId == MerchandiseTypeShortId.ConstructionKit;
                    TransportDisplay = "Loaded in " + aircraft.AircraftType.DisplayName + " (" + aircraft.Identifier + ")";
                    TransportImageSource = "/Views/Industry/Images/aircraft_idle.png";
                }
                else if (merchandise.CurrentAircraft.CurrentFlight != null)
                {
                    Airport = merchandise.CurrentAircraft.CurrentFlight.ArrivalIntendedAirport;
                    TransportDisplay = $"Transported in {aircraft.AircraftType.DisplayName} ({aircraft.Identifier})\r\nDeparted from {aircraft.CurrentFlight.DepartureAirport.ICAO} at UTC {aircraft.CurrentFlight.StartTime:HH:mm}";
                    TransportImageSource = "/Views/Industry/Images/aircraft_flying.png";
                }
            }

            // A transport overrides any display text and image set above.
            if (transport != null)
            {
                TransportDisplay = $"In transit from {transport.DepartureAirport.ICAO} to {transport.DestinationAirport.ICAO}\r\nETA: {transport.EndDate}";
                TransportImageSource = "/Views/Industry/Images/containers/Transport.png";
            }

            // The tooltip stays null when the lot has no Supply.
            if (merchandise.Supply != null)
            {
                QuantityToolTip = $"Quantity available at this location.\r\nDaily production: {merchandise.Supply.DailyGeneratedQuantity}.\r\nMaximum stock: {merchandise.Supply.MaxQuantity}.";
            }

            // Unloading needs an aircraft with an airport id set. Construction kits on the ground
            // get the camp action instead, because CanInstallCamp excludes them here.
            CanUnloadAtAirport = !CanInstallCamp && merchandise.CurrentAircraft != null && merchandise.CurrentAircraft.CurrentAirportId != null;

            if (merchandise.MerchandiseType.ShortId == MerchandiseTypeShortId.TravelToken)
            {
                CanClaim = true;
                ClaimTooltip = "Once claimed, travel tokens can be used from the 'My Company > Travel Tokens' menu to transport your aircraft and pilot to any location.";
            }

            // Runs last, once Merchandise and TransportCount are in place.
            ComputeEnableTransportButton();
        }

        private void Load()
        {
            // Example: 40 units at 25 per unit give a TotalWeight of 1000; the value multiplies
            // the same quantity by the price per unit.
            TotalWeight = Merchandise.Quantity * Merchandise.MerchandiseType.WeightPerUnit;
            TotalValue = Merchandise.Quantity * Merchandise.PricePerUnit;
        }

        #region COMMANDS

        private void CMDTransport()
        {
            // Can't transport if no quantity or if no selected Airport
            if (Merchandise.CurrentAirport == null || TransportCount == 0 || TransportAirport == null)
                return;

            // Cost and duration are computed locally, only for the confirmation text. For example,
            // 10 units of weight 50 give a totalWeight of 500, which together with the distance
            // between the two airports feeds the cost formula.
            Airport departure = Merchandise.CurrentAirport;
            int totalWeight = TransportCount * Merchandise.MerchandiseType.WeightPerUnit;
            double distance = Formulae.ComputeDistance(departure.Latitude, departure.Longitude, TransportAirport.Latitude, TransportAirport.Longitude);
            decimal cost = SharedIndustryBusiness.GetMerchandiseTransportCost(distance, totalWeight, (int)Merchandise.MerchandiseType.ShortId);
            double hoursDuration = SharedIndustryBusiness.GetMerchandiseTransportDurationInHours(distance);

            string message = $"Transport {TransportCount} x {Merchandise.MerchandiseType.Name} from {departure.ICAO} to {TransportAirport.ICAO}?\r\nIt will cost {cost:N2} Cr. and take {hoursDuration:N1} hours.";
            if (MessageBox.Show(Application.Current.MainWindow, message, "Transport", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                return;

            // The request is built inside Async.Run while the busy text shows. Only TransportCount
            // units are moved, and Merchandise.Id tells the server which lot they come from.
            Async.Run(() =>
            {
                MerchandiseTransport newTransport = new MerchandiseTransport
                {
                    CompanyId = CurrentCompany.Id,
                    DepartureAirportId = Merchandise.CurrentAirport.Id,
                    DestinationAirportId = TransportAirport.Id,
                    MerchandiseQuantity = TransportCount,
                    MerchandiseTypeId = Merchandise.MerchandiseTypeId
                };
                WSBrariTecResult<MerchandiseTransport> soapResult = SoapClient.StartMerchandiseTransport(AccessParams, CurrentCompany.Id, newTransport, Merchandise.Id);
                // Success only triggers a parent refresh; this instance's own fields are not
                // updated.
                if (soapResult.IsOk)
                {
                    _parentVM?.Refresh();
                }
                else
                {
                    // Server errors are routed through InvokeOnUIThread so the dialog is shown on
                    // the UI thread.
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    });
                }
            }, "Gathering data, please wait...");

        }

        private void CMDClaim()
        {
            // The message appends ClaimTooltip, which is null, and so prints nothing, for
            // non-token types.
            string message = $"Claim {ClaimCount} x {Merchandise.MerchandiseType.Name}? {ClaimTooltip}";
            if (MessageBox.Show(Application.Current.MainWindow, message, "Claim", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                return;

            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = SoapClient.ClaimMerchandise(AccessParams, CurrentCompany.Id, Merchandise.Id, ClaimCount);
                if (soapResult.IsOk)
                {
                    // IsOk with Content false does nothing: no refresh and no message.
                    if (soapResult.Content)
                    {
                        _parentVM?.Refresh();
                        if (Merchandise.MerchandiseType.ShortId == MerchandiseTypeShortId.TravelToken)
                        {
                            // The local token count and the menu are updated by adding ClaimCount
                            // directly rather than by reloading the company.
                            CurrentCompany.TravelTokens += ClaimCount;
                            VMAdvancedRadMenu.Instance.UpdateTravelTokenMenuDisplay();

                        }
                    }
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    });
                }
            }, "Gathering data, please wait...");
        }

        private void CMDDelete()
        {
            // Deletion covers the whole lot: the message shows the full Quantity and only
            // Merchandise.Id is sent.
            string message = $"Delete {Merchandise.Quantity} x {Merchandise.MerchandiseType.Name}? This cannot be undone.";
            if (MessageBox.Show(Application.Current.MainWindow, message, "Delete", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                return;

            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = SoapClient.DeleteMerchandise(AccessParams, CurrentCompany.Id, Merchandise.Id);
                if (soapResult.IsOk)
                {
                    _parentVM.Refresh();
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    });
                }
            }, "Gathering data, please wait...");
        }

        private void CMDGoToAirport()
        {
            Navigation.NavigateToAirport(Airport?.Id);
        }

        private void CMDUnloadAtAirport()
        {
            Aircraft aircraft = Merchandise.CurrentAircraft;
            // Unloading requires the lot to be aboard an aircraft parked at an airport; otherwise
            // the command does nothing.
            if (aircraft == null || aircraft.CurrentAirport == null)
                return;

            string message = $"{UnloadAtAirportButtonText} {Merchandise.Quantity} x {Merchandise.MerchandiseType.Name} at {aircraft.CurrentAirport.ICAO}?";
            if (MessageBox.Show(Application.Current.MainWindow, message, UnloadAtAirportButtonText, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                return;

            Async.Run(() =>
            {
                // The whole lot is unloaded, since no quantity is sent.
                WSBrariTecResult<bool> soapResult = SoapClient.UnloadMerchandise(AccessParams, CurrentCompany.Id, Merchandise.Id);
                if (soapResult.IsOk)
                {
                    _parentVM.Refresh();
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    });
                }
            }, "Gathering data, please wait...");
        }

        private void CMDInstallCamp()
        {
            // The navigation result decides whether to reload; false, or no parent, leaves the
            // view as it is.
            bool res = Navigation.NavigateToBaseCampInstall(Merchandise.Id);
            if (res && _parentVM != null)
            {
                Async.Run(() =>
                {
                    // Only an inventory parent is reloaded; other parent types are not refreshed
                    // here.
                    if (_parentVM is VMMerchandisesInventory)
                    {
                        (_parentVM as VMMerchandisesInventory).Load();
                    }

                }, "Gathering data, please wait...");
            }
        }

        #endregion

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Each branch runs after the base notification. A change to EnableTransportButton
            // itself matches no branch, so its recompute does not loop.
            if (propertyName == nameof(Merchandise))
            {
                Load();
            }
            else if (propertyName == nameof(TransportCount))
            {
                ComputeEnableTransportButton();
            }
            else if (propertyName == nameof(TransportAirport))
            {
                ComputeEnableTransportButton();
            }
        }

        private void ComputeEnableTransportButton()
        {
            // Example: a lot at airport 5 with destination 5 keeps the button disabled, as does a
            // count of 0 or no destination. TransportAirport is checked for null before its Id is
            // read.
            EnableTransportButton = TransportCount > 0 && TransportAirport != null && TransportAirport.Id != Merchandise.CurrentAirportId;
        }
    }
}
