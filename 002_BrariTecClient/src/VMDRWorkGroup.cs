/*
 * Presents one staffed slot of a machine and drives its relief. The constructor derives display
 * state from the slot definition and the optional assigned group, where null means the slot is
 * empty, and then looks up any relief transport in the parent machine view model. Opening the
 * relief window first runs ComputeRelieveWindow, which picks one of three panels from the staff
 * waiting at the airport and, for two of them, fetches a server quotation on a background thread
 * to fill their texts. The relief commands call the server on a background thread and, on success,
 * refresh parent stock and machine status on the UI thread before closing RelieveWindow.
 */
using BrariTec.Api;
using Telerik.Windows.Controls;
using System.Linq;
using System.Windows;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VMDRWorkGroup : BaseViewModel
    {
        public bool ImageIsGrayScale { get; set; }
        public string EfficiencyColor { get; set; }
        public bool ShowQuantity { get; set; }
        public string DisplayName { get; set; }
        public bool ShowReliefButton { get; set; }
        public double Fatigue { get; set; }
        public bool ShowNotNourished { get; set; }
        public WorkGroup WorkGroup { get; set; }
        public WorkGroupDefinition WorkGroupDefinition { get; set; }
        public VMDRMachine VMDRMachine { get; set; }
        public string Tooltip { get; set; }
        public string RelieveButtonImageSource { get; set; }
        public string RelieveButtonTooltip { get; set; }
        public Machine Machine { get; set; }
        public Factory Factory { get; set; }
        public BaseCommand NavigateToRelieveWindowCommand { get; set; }
        public BaseCommand RelieveGroupAndFlyTiredStaffMySelfCommand { get; set; }
        public BaseCommand RelieveGroupAndTransferTiredStaffByTruckCommand { get; set; }
        public BaseCommand RelieveGroupCommand { get; set; }
        public BaseCommand AutoRelieveGroupCommand { get; set; }
        public BaseCommand NavigateToTradingHallCommand { get; set; }
        /// <summary>
        /// Set by the WWorkGroupRelieve constructor. The relief commands set its DialogResult,
        /// close it and clear it to null after a successful call, and use it as owner for error
        /// messages.
        /// </summary>
        public Window RelieveWindow { get; set; }

        /// <summary>
        /// The auto-properties above raise no change notification, so they only suit values fixed
        /// before binding. The properties from here on notify because ComputeRelieveWindow and the
        /// commands change them while the window is open.
        /// </summary>
        private bool _showLoader;
        public bool ShowLoader
        {
            get => _showLoader;
            set
            {
                _showLoader = value;
                this.OnPropertyChanged("ShowLoader");
            }
        }

        private bool _showNotEnoughStaffAvailable;
        public bool ShowNotEnoughStaffAvailable
        {
            get => _showNotEnoughStaffAvailable;
            set
            {
                _showNotEnoughStaffAvailable = value;
                this.OnPropertyChanged("ShowNotEnoughStaffAvailable");
            }
        }

        private bool _showEnoughStaffAvailableWithReturn;
        public bool ShowEnoughStaffAvailableWithReturn
        {
            get => _showEnoughStaffAvailableWithReturn;
            set
            {
                _showEnoughStaffAvailableWithReturn = value;
                this.OnPropertyChanged("ShowEnoughStaffAvailableWithReturn");
            }
        }

        private string _enoughStaffAvailableWithReturnText;
        public string EnoughStaffAvailableWithReturnText
        {
            get => _enoughStaffAvailableWithReturnText;
            set
            {
                _enoughStaffAvailableWithReturnText = value;
                this.OnPropertyChanged("EnoughStaffAvailableWithReturnText");
            }
        }

        private bool _showEnoughStaffAvailableNoReturn;
        public bool ShowEnoughStaffAvailableNoReturn
        {
            get => _showEnoughStaffAvailableNoReturn;
            set
            {
                _showEnoughStaffAvailableNoReturn = value;
                this.OnPropertyChanged("ShowEnoughStaffAvailableNoReturn");
            }
        }

        private string _notEnoughStaffAvailableText;
        public string NotEnoughStaffAvailableText
        {
            get => _notEnoughStaffAvailableText;
            set
            {
                _notEnoughStaffAvailableText = value;
                this.OnPropertyChanged("NotEnoughStaffAvailableText");
            }
        }

        private string _NotEnoughStaffAvailableReliefButtonText;
        public string NotEnoughStaffAvailableReliefButtonText
        {
            get => _NotEnoughStaffAvailableReliefButtonText;
            set
            {
                _NotEnoughStaffAvailableReliefButtonText = value;
                this.OnPropertyChanged("NotEnoughStaffAvailableReliefButtonText");
            }
        }

        private decimal _relieveTruckCost;
        public decimal RelieveTruckCost
        {
            get => _relieveTruckCost;
            set
            {
                _relieveTruckCost = value;
                this.OnPropertyChanged("RelieveTruckCost");
            }
        }

        private double _relieveTruckDurationInHours;
        public double RelieveTruckDurationInHours
        {
            get => _relieveTruckDurationInHours;
            set
            {
                _relieveTruckDurationInHours = value;
                this.OnPropertyChanged("RelieveTruckDurationInHours");
            }
        }

        /// <summary>
        /// The transport carrying relief crew for this slot on this machine, or null when none is
        /// found; RefreshMerchandiseTransport assigns it.
        /// </summary>
        private MerchandiseTransport _reliefCrewTransport;

        public MerchandiseTransport ReliefCrewTransport
        {
            get => _reliefCrewTransport;
            set
            {
                _reliefCrewTransport = value;
                OnPropertyChanged(nameof(ReliefCrewTransport));
            }
        }


        /// <summary>
        /// Filled by the background work in ComputeRelieveWindow. AutoRelieveGroup reads its
        /// industry point cost and transport duration, so it relies on a quotation fetched earlier.
        /// </summary>
        private AutomaticRelieveQuotation _automaticRelieveQuotation;
        public AutomaticRelieveQuotation AutomaticRelieveQuotation
        {
            get
            {
                return _automaticRelieveQuotation;
            }

            set
            {
                _automaticRelieveQuotation = value;
                OnPropertyChanged(nameof(AutomaticRelieveQuotation));
            }
        }

        /// <summary>
        /// wg may be null for an unassigned slot, and vmdrmachine may be null, in which case the
        /// relief button stays hidden and no transport is looked up.
        /// </summary>
        public VMDRWorkGroup(WorkGroupDefinition wgDef, WorkGroup wg, Machine machine, Factory factory, VMDRMachine vmdrmachine)
        {
            WorkGroupDefinition = wgDef;
            WorkGroup = wg;
            Machine = machine;
            Factory = factory;
            VMDRMachine = vmdrmachine;

            if (VMDRMachine != null)
            {
                // Relief is offered only while the machine is starved or stalled.
                ShowReliefButton = vmdrmachine.Machine.Status == MachineStatus.Starved ||
                    vmdrmachine.Machine.Status == MachineStatus.Stalled;
            }
            // Order is zero-based, so Order 0 displays as "#1".
            DisplayName = $"{WorkGroupDefinition.MerchandiseType.Name} #{WorkGroupDefinition.Order+1}";
            Tooltip = $"{WorkGroupDefinition.Quantity} x {WorkGroupDefinition.MerchandiseType.Name}";
            ImageIsGrayScale = wg == null;
            // The quantity badge appears only for groups of more than one.
            ShowQuantity = WorkGroupDefinition.Quantity > 1;
            if (WorkGroup != null)
            {
                ShowNotNourished = !WorkGroup.IsNourished;
                EfficiencyColor = IndustryBusiness.GetEfficiencyColor(wg.Efficiency, WorkGroup.IsNourished);
                RelieveButtonImageSource = "/Views/Industry/Images/machine_settings/relieve.png";
                RelieveButtonTooltip = "Relieve";

                if (!WorkGroup.IsNourished)
                {
                    Tooltip += " - 1 Food Ration per day is needed for each " +
                        $"{WorkGroupDefinition.MerchandiseType.Name}. Bring food rations at the airport.";
                }
                // Fatigue is the complement of efficiency: an efficiency of 0.75 gives a fatigue
                // of 0.25.
                Fatigue = 1 - WorkGroup.Efficiency;
            }
            else
            {
                // An empty slot gets a grey color and an add icon with an Assign tooltip; Fatigue
                // stays at its default 0.
                ShowNotNourished = false;
                EfficiencyColor = "DarkGray";
                RelieveButtonImageSource = "/Views/Industry/Images/machine_settings/add.png";
                RelieveButtonTooltip = "Assign";
            }

            // Runs after VMDRMachine is assigned above, since the lookup goes through it.
            RefreshMerchandiseTransport();

            NavigateToRelieveWindowCommand = new BaseCommand(() => NavigateToRelieveWindow());
            RelieveGroupCommand = new BaseCommand(() => RelieveGroup(false));
            RelieveGroupAndFlyTiredStaffMySelfCommand = new BaseCommand(() => RelieveGroupAndFlyTiredStaffMySelf());
            RelieveGroupAndTransferTiredStaffByTruckCommand = new BaseCommand(() => RelieveGroupAndTransferTiredStaffByTruck());
            AutoRelieveGroupCommand = new BaseCommand(() => AutoRelieveGroup());
            NavigateToTradingHallCommand = new BaseCommand(() => NavigateToTradingHall());
        }

        public void RefreshMerchandiseTransport()
        {
            // With no machine view model, or while the parent is minimized, ReliefCrewTransport
            // keeps its previous value.
            if (VMDRMachine == null || VMDRMachine.ParentVM.Minimized)
                return;

            // Matching both the definition id and the machine id selects the transport for this
            // exact slot; the first match wins, and none yields null.
            ReliefCrewTransport = VMDRMachine.ParentVM.MerchandiseTransports.
                FirstOrDefault(t => t.WorkGroupDefinitionId == WorkGroupDefinition.Id && t.MachineId == VMDRMachine.Machine.Id);
        }

        private void NavigateToRelieveWindow()
        {
            // Panels and texts are computed before the window opens; a quotation may still be
            // loading when it shows, which ShowLoader reflects.
            ComputeRelieveWindow(VMDRMachine.ParentVM.OwnedMerchandisesAtAirport, VMDRMachine.ParentVM.Factory.Airport);

            // The dialog is owned by the machine settings window when one is open, otherwise by
            // the main window.
            var owner = VMDRMachine?.SettingsWindow;
            if (owner == null) owner = Application.Current.MainWindow;
            Navigation.NavigateToWorkGroupRelieveWindow(this, owner);
        }

        private void NavigateToTradingHall()
        {
            var factoryAirport = Factory.Airport;
            // For types with unlimited supplies, the Trading Hall of the nearest airport meeting
            // the type's minimum supplies size is opened instead of the factory's own airport.
            if (WorkGroupDefinition.MerchandiseType.HasUnlimitedSupplies)
            {
                factoryAirport = LocalAirportsCache.Instance.NearestAirport(factoryAirport.Latitude, factoryAirport.Longitude,
                    true,
                    WorkGroupDefinition.MerchandiseType.SuppliesMinAirportSize);
            }
            Navigation.NavigateToTradingHall(factoryAirport.Id, WorkGroupDefinition.MerchandiseTypeId, null);

            // After navigating, the relief dialog and the machine settings window are closed and
            // their references cleared, so later code does not reuse closed windows.
            if (RelieveWindow != null)
            {
                RelieveWindow.Close();
                RelieveWindow = null;
            }

            if (VMDRMachine?.SettingsWindow != null)
            {
                VMDRMachine.SettingsWindow.Close();
                VMDRMachine.SettingsWindow = null;
            }
        }

        public void ComputeRelieveWindow(List<Merchandise> merchandisesAtAirport, Airport airport)
        {
            // Waiting staff of this type are summed across stacks and compared with the group
            // size: stacks of 2 and 1 against a quantity of 3 count as enough.
            bool enough = merchandisesAtAirport.Where(m => m.MerchandiseTypeId == WorkGroupDefinition.MerchandiseTypeId).
                Sum(m => m.Quantity) >= WorkGroupDefinition.Quantity;

            ShowNotEnoughStaffAvailable = !enough;
            var isBasecamp = airport.IsBasecamp;
            // Exactly one of the three panels is true. Not enough staff gives the first. Enough
            // staff at a basecamp with a group already assigned gives the return panel. Any other
            // case of enough staff gives the no-return panel.
            ShowEnoughStaffAvailableWithReturn = enough && isBasecamp && WorkGroup != null;
            ShowEnoughStaffAvailableNoReturn = enough && !ShowEnoughStaffAvailableWithReturn;

            // Only the two panels that show costs need a quotation; the no-return panel shows
            // none.
            if (ShowNotEnoughStaffAvailable || ShowEnoughStaffAvailableWithReturn)
            {
                ShowLoader = true;
                // The server call runs off the UI thread; only the message box is marshalled back
                // explicitly.
                var thread = new ThreadCatch(delegate ()
                {
                    var quotationResult = SoapClient.GetAutomaticRelieveQuotation(AccessParams, CurrentCompany.Id, Machine.Id, WorkGroupDefinition.Id);
                    // On failure or empty content, the loader is hidden and the server message
                    // shown, and the panel texts keep their previous values.
                    if (!quotationResult.IsOk || quotationResult.Content == null)
                    {
                        ShowLoader = false;
                        InvokeOnUIThread(delegate ()
                        {
                            MessageBox.Show(quotationResult.Message);
                        });
                        return;
                    }
                    AutomaticRelieveQuotation = quotationResult.Content;

                    // The total relief cost adds outbound transport, return transport and
                    // contracts: 100 + 40 + 60 gives 200 Cr.
                    var job1Cost = AutomaticRelieveQuotation.TransportCost + AutomaticRelieveQuotation.ReturnTransportCost + AutomaticRelieveQuotation.ContractsCost;
                    // If the return airport is not in the local cache, the null-conditional leaves
                    // the ICAO blank in the text.
                    var returnAirport = LocalAirportsCache.Instance.GetAirport(AutomaticRelieveQuotation.ReturnAirportId);
                    EnoughStaffAvailableWithReturnText = $"Enough {WorkGroupDefinition.MerchandiseType.Name} awaiting assignment at this airport.\r\n\r\n" +
                            $"The tired staff need to be transfered to {returnAirport?.ICAO}.\r\n" +
                            $"The transfer can be done by bus/boat, it will cost you {AutomaticRelieveQuotation.ReturnTransportCost:N2} Cr.";

                    // A zero transport duration selects the wording for signing contracts at this
                    // airport; any other duration selects bus/boat wording with industry points
                    // and hours.
                    if (AutomaticRelieveQuotation.TransportDurationInHours == 0)
                    {
                        NotEnoughStaffAvailableReliefButtonText = "Relief";
                        NotEnoughStaffAvailableText = $"Not enough {WorkGroupDefinition.MerchandiseType.Name} awaiting assignement at this airport.\r\n\r\n" +
                            $"The relieve can be done by signing {WorkGroupDefinition.Quantity} x {WorkGroupDefinition.MerchandiseType.Name} contract(s) at {airport.ICAO}, it will cost you {job1Cost:N2} Cr.";
                    }
                    else
                    {
                        NotEnoughStaffAvailableReliefButtonText = "Relief by bus/boat";
                        NotEnoughStaffAvailableText = $"Not enough {WorkGroupDefinition.MerchandiseType.Name} awaiting assignement at this airport.\r\n\r\n" +
                             $"The relieve can be done by bus/boat, it will cost you {job1Cost:N2} Cr., {AutomaticRelieveQuotation.TransportIndustryPointsCost} Industry Points and take {AutomaticRelieveQuotation.TransportDurationInHours:N1} hours.";
                    }

                    ShowLoader = false;
                });
                thread.Start();
            }
        }

        /// <summary>
        /// Passes true so the server call includes paying for the tired staff's return transport;
        /// the variant below and RelieveGroupCommand both pass false.
        /// </summary>
        private void RelieveGroupAndTransferTiredStaffByTruck()
        {
            RelieveGroup(true);
        }

        private void RelieveGroupAndFlyTiredStaffMySelf()
        {
            RelieveGroup(false);
        }

        /// <summary>
        /// Replaces the assigned group through the server; payForTruckReturnJob is passed straight
        /// through to the call.
        /// </summary>
        private void RelieveGroup(bool payForTruckReturnJob)
        {
            var thread = new ThreadCatch(delegate ()
            {
                ShowLoader = true;
                var soapResult = SoapClient.ReplaceWorkGroup(AccessParams, CurrentCompany.Id, Machine.Id, WorkGroupDefinition.Id, payForTruckReturnJob);
                ShowLoader = false;
                InvokeOnUIThread(delegate ()
                {
                    if (soapResult.IsOk)
                    {
                        // Parent stock is refreshed before the machine status, as the inline note
                        // requires; with no machine view model, both calls are skipped.
                        VMDRMachine?.ParentVM?.RefreshOwnedMerchandisesAtAirport(); // must be done first
                        VMDRMachine?.UpdateStatus(soapResult.Content.Machine);

                        MessageBox.Show($"{WorkGroupDefinition.Quantity} x {WorkGroupDefinition.MerchandiseType.Name} staff assigned.");

                        // DialogResult true reports success to whoever showed the dialog, which is
                        // then closed and released.
                        RelieveWindow.DialogResult = true;
                        RelieveWindow.Close();
                        RelieveWindow = null;
                    }
                    else
                        MessageBox.Show(RelieveWindow, soapResult.Message);
                });
            });
            thread.Start();
        }

        private void AutoRelieveGroup()
        {
            var thread = new ThreadCatch(delegate ()
            {
                ShowLoader = true;
                // Starts the automatic relief quoted earlier; the success path below reuses that
                // quotation's figures.
                var soapResult = SoapClient.StartAutomaticRelieve(AccessParams, CurrentCompany.Id, Machine.Id, WorkGroupDefinition.Id);
                ShowLoader = false;
                InvokeOnUIThread(delegate ()
                {
                    if (soapResult.IsOk)
                    {
                        if (VMDRMachine != null) // null when Machine Settings Window was closed for instance
                        {
                            // Industry points are deducted locally from both the parent view model
                            // and the company rather than reloaded: 500 points with a quoted cost
                            // of 20 leave 480 in each.
                            VMDRMachine.ParentVM.IndustryPoints -= AutomaticRelieveQuotation.TransportIndustryPointsCost;
                            VMDRMachine.ParentVM.RefreshMerchandiseTransports();
                            VMDRMachine.ParentVM.RefreshOwnedMerchandisesAtAirport(); // must be done first
                            VMDRMachine.UpdateStatus(soapResult.Content.Machine);
                        }

                        CurrentCompany.IndustryPoints -= AutomaticRelieveQuotation.TransportIndustryPointsCost;

                        // Same duration rule as the quotation text: zero means immediate
                        // assignment, otherwise arrival by bus/boat after the quoted hours.
                        if (AutomaticRelieveQuotation.TransportDurationInHours == 0)
                            MessageBox.Show($"{WorkGroupDefinition.Quantity} x {WorkGroupDefinition.MerchandiseType.Name} staff assigned.");
                        else
                            MessageBox.Show($"{WorkGroupDefinition.Quantity} x {WorkGroupDefinition.MerchandiseType.Name} staff will be relieved by bus/boat in {AutomaticRelieveQuotation.TransportDurationInHours:N1} hours.");

                        RelieveWindow.DialogResult = true;
                        RelieveWindow.Close();
                        RelieveWindow = null;
                    }
                    else
                        MessageBox.Show(RelieveWindow, soapResult.Message);
                });
            });
            thread.Start();
        }
    }
}
