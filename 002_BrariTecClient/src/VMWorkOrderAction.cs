/*
 * Models one leg of a work order: where it flies, which cargo and charter loads it carries, how
 * much fuel it takes on, and the runway, timing and fuel figures the screen shows. Setting a
 * property such as DestinationAirport, AlternateAirport, DepartureAirport or FuelToLoadGallons
 * goes through the OnPropertyChanged override. That override runs the matching recomputations and
 * calls into the parent VMWorkOrder, so one edit can spread to the other legs. A leg's position in
 * Parent.Actions decides where it departs from, when, and with how much fuel. For that reason
 * ComputeCumuls, ComputeDepartureAirportAndDistanceDisplay and
 * ComputeEstimatedFuelGallonsAtDeparture read values the previous leg must already hold. The
 * nested VMLoad class is one row per cargo or charter; a change to its Loaded or Value calls back
 * into its leg's ComputeWeights. RefreshPayloads must build Loads before any weight or
 * displayed-load computation does anything, and Inited gates the automatic fuel rewrites.
 */
namespace BrariTec.Client
{
    using BrariTec.Api;
    using BrariTec.SharedBusiness;
    using BrariTec.Client;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using Telerik.Windows.Controls;
    /// <summary>
    /// One leg inside Parent.Actions, wrapping the stored WorkOrderAction. Its index in that list
    /// makes it either the first leg, which departs from the work order's departure airport and
    /// start date, or a leg that follows on from the previous leg's destination, ETA and fuel.
    /// </summary>
    public class VMWorkOrderAction : BaseViewModel
    {
        /// <summary>
        /// One cargo or charter that a leg can carry. Exactly one of CargoId and CharterId is set,
        /// depending on the constructor used. Parent is the leg, and Parent.Parent is the work
        /// order, where the selected pilot and the other legs are read.
        /// </summary>
        public class VMLoad : BaseViewModel
        {
            private bool _loaded;
            private bool _required;
            private int _value;
            private bool _showSplitActions;
            private string _legsDisplay;
            private bool _showWarning;
            private string _warningMessage;
            private bool _canCreateLeg;
            private bool _isEnabled;
            private string _isEnabledDisplay;
            private bool _isHighlighted;
            private string _minSeatsDisplay;
            /// <summary>
            /// Becomes true only as the last step of InternInit. Until then OnPropertyChanged
            /// raises the notification but skips the calls into the parent leg, so the values set
            /// during construction (Value, Loaded = false) do not run ComputeWeights on a
            /// half-built row.
            /// </summary>
            private bool _init;

            public bool Loaded
            {
                get
                {
                    return _loaded;
                }

                set
                {
                    _loaded = value;
                    OnPropertyChanged("Loaded");
                }
            }

            public bool Required
            {
                get
                {
                    return _required;
                }

                set
                {
                    _required = value;
                    OnPropertyChanged("Required");
                }
            }
            /// <summary>
            /// The amount chosen for this row. It is a truncated integer weight for plain cargo, a
            /// unit count for merchandise cargo, and a passenger count for a charter. SplitValidate
            /// sends it to the server as the size of the piece to split off.
            /// </summary>
            public int Value
            {
                get
                {
                    return _value;
                }

                set
                {
                    _value = value;
                    OnPropertyChanged("Value");
                }
            }
            public bool ShowSplitActions
            {
                get
                {
                    return _showSplitActions;
                }

                set
                {
                    _showSplitActions = value;
                    OnPropertyChanged("ShowSplitActions");
                }
            }
            public string LegsDisplay
            {
                get
                {
                    return _legsDisplay;
                }

                set
                {
                    _legsDisplay = value;
                    OnPropertyChanged("LegsDisplay");
                }
            }

            public bool ShowWarning
            {
                get
                {
                    return _showWarning;
                }

                set
                {
                    _showWarning = value;
                    OnPropertyChanged("ShowWarning");
                }
            }

            public string WarningMessage
            {
                get
                {
                    return _warningMessage;
                }

                set
                {
                    _warningMessage = value;
                    OnPropertyChanged("WarningMessage");
                }
            }

            public bool CanCreateLeg
            {
                get
                {
                    return _canCreateLeg;
                }

                set
                {
                    _canCreateLeg = value;
                    OnPropertyChanged("CanCreateLeg");
                }
            }

            public bool IsEnabled
            {
                get { return _isEnabled; }
                set
                {
                    _isEnabled = value;
                    OnPropertyChanged("IsEnabled");
                }
            }

            public string IsEnabledDisplay
            {
                get { return _isEnabledDisplay; }
                set
                {
                    _isEnabledDisplay = value;
                    OnPropertyChanged("IsEnabledDisplay");
                }
            }

            public bool IsHighlighted
            {
                get { return _isHighlighted; }
                set
                {
                    _isHighlighted = value;
                    OnPropertyChanged("IsHighlighted");
                }
            }

            public string VABackground
            {
                get; set;
            }

            public Guid? CargoId
            { get; set; }
            public Guid? CharterId
            { get; set; }

            public Mission Mission
            { get; set; }

            public Airport DepartureAirport
            { get; set; }
            public Airport DestinationAirport
            { get; set; }
            public Airport CurrentAirport
            { get; set; }
            public Aircraft CurrentAircraft
            { get; set; }
            public string CurrentLocationDisplay
            { get; set; }

            public string Name
            { get; set; }
            /// <summary>
            /// Upper bound for Value. It is the cargo weight, the merchandise quantity or the
            /// charter's passenger number; SplitCancel resets Value to it.
            /// </summary>
            public int MaxValue
            { get; set; }

            public string RemainingTimeColor
            { get; set; }
            public string RemainingTimeDisplay
            { get; set; }

            public string AvailableTimeImageSource
            { get; set; }

            public string AvailableTimeDisplay
            { get; set; }

            public Nullable<DateTime> AvailableTime
            { get; set; }

            public string LoadedValueDisplay
            { get; set; }

            /// <summary>
            /// Set by RefreshPayloads while it copies Loaded, Required and Value into a newly built
            /// row, so that these assignments do not call ComputeWeights once per load.
            /// </summary>
            public bool DisablePropChanged
            { get; set; }

            public string MissionName
            { get; set; }

            public VAMember AssignedToVAMember
            { get; set; }

            public BaseCommand SplitCommand { get; set; }
            public BaseCommand SplitValidateCommand { get; set; }
            public BaseCommand SplitCancelCommand { get; set; }
            public BaseCommand CreateLegCommand { get; set; }
            public BaseCommand OpenDepartureAirportDetailsCommand { get; set; }
            public BaseCommand OpenDestinationAirportDetailsCommand { get; set; }
            public BaseCommand OpenCurrentDetailsCommand { get; set; }
            public VMWorkOrderAction Parent { get; set; }
            public Cargo Cargo { get; set; }
            public Charter Charter { get; set; }

            /// <summary>
            /// Builds a row for a cargo. Airports are resolved by id through LocalAirportsCache.
            /// The current location prefers the airport the cargo is at, and otherwise uses the
            /// aircraft carrying it. When neither is set, CurrentLocationDisplay stays null.
            /// </summary>
            public VMLoad(Mission mission, Cargo c, VMWorkOrderAction parent)
            {
                Cargo = c;
                Parent = parent;
                this.Mission = mission;
                CargoId = c.Id;
                if (c.DepartureAirportId.HasValue)
                {
                    DepartureAirport = LocalAirportsCache.Instance.GetAirportQuick(c.DepartureAirportId.Value);
                }

                if (c.DestinationAirportId.HasValue)
                {
                    DestinationAirport = LocalAirportsCache.Instance.GetAirportQuick(c.DestinationAirportId.Value);
                }

                if (c.CurrentAirport != null)
                {
                    CurrentAirport = LocalAirportsCache.Instance.GetAirportQuick(c.CurrentAirport.Id);
                    CurrentLocationDisplay = CurrentAirport.ICAO;
                }
                else if (c.CurrentAircraft != null)
                {
                    CurrentAircraft = c.CurrentAircraft;
                    CurrentLocationDisplay = CurrentAircraft.Identifier;
                }


                AvailableTime = c.CargoAvailableTime;

                Name = c.Description;

                // For merchandise, MaxValue is a unit count, and Value is the weight cast to int
                // and then divided by the per-unit weight using integer division. For example, a
                // weight of 520 and 50 per unit gives 10 units, and the remainder is dropped.
                if (c.Merchandise == null)
                {
                    MaxValue = (int)c.Weight;
                    Value = (int)c.Weight;
                }
                else
                {
                    MaxValue = c.Merchandise.Quantity;
                    Value = (int)c.Weight / c.Merchandise.MerchandiseType.WeightPerUnit;
                }

                AssignedToVAMember = c.AssignedToVAMember;
                // Runs before InternInit, so _init is still false. If this disables the row and
                // clears Loaded, the parent leg is not notified. Parent is assigned first because
                // ComputeIsEnabled and ComputeCanAddLeg read Parent and Parent.Parent.
                ComputeIsEnabled();

                VABackground = VABusiness.GetColor(c.CompanyId);

                InternInit();

            }

            /// <summary>
            /// Builds a row for a charter. The seat-class label is only used in LoadedValueDisplay,
            /// and any MinPAXSeatConf other than the three listed leaves it null. Both MaxValue and
            /// Value start at the full passenger number.
            /// </summary>
            public VMLoad(Mission mission, Charter c, VMWorkOrderAction parent)
            {
                Charter = c;
                Parent = parent;
                this.Mission = mission;
                CharterId = c.Id;
                switch (c.MinPAXSeatConf)
                {
                    case PAXSeatConf.Eco:
                        _minSeatsDisplay = "Eco";
                        break;
                    case PAXSeatConf.Business:
                        _minSeatsDisplay = "Bus";
                        break;
                    case PAXSeatConf.First:
                        _minSeatsDisplay = "First";
                        break;
                }

                if (c.DepartureAirportId.HasValue)
                {
                    DepartureAirport = LocalAirportsCache.Instance.GetAirportQuick(c.DepartureAirportId.Value);
                }

                if (c.DestinationAirportId.HasValue)
                {
                    DestinationAirport = LocalAirportsCache.Instance.GetAirportQuick(c.DestinationAirportId.Value);
                }

                if (c.CurrentAirport != null)
                {
                    CurrentAirport = LocalAirportsCache.Instance.GetAirportQuick(c.CurrentAirport.Id);
                    CurrentLocationDisplay = CurrentAirport.ICAO;
                }
                else if (c.CurrentAircraft != null)
                {
                    CurrentAircraft = c.CurrentAircraft;
                    CurrentLocationDisplay = CurrentAircraft.Identifier;
                }

                AvailableTime = c.CharterAvailableTime;

                Name = c.Description;

                MaxValue = c.PassengersNumber;
                Value = c.PassengersNumber;

                AssignedToVAMember = c.AssignedToVAMember;

                ComputeIsEnabled();

                VABackground = VABusiness.GetColor(c.CompanyId);

                InternInit();
            }

            /// <summary>
            /// Highlights a row whose own departure and destination airports match this leg's. When
            /// any of the four airports is null, it returns without touching IsHighlighted, so the
            /// previous value stays.
            /// </summary>
            public void ComputeIsHighlighted()
            {
                if (Parent.DepartureAirport == null || Parent.DestinationAirport == null || DepartureAirport == null || this.DestinationAirport == null)
                {
                    return;
                }
                IsHighlighted = (Parent.DepartureAirport.Id == this.DepartureAirport.Id && Parent.DestinationAirport.Id == this.DestinationAirport.Id);
            }

            /// <summary>
            /// Starts from enabled and applies two checks in turn. When both apply, the
            /// outsourced-job message is written last and wins. A row that ends up disabled is
            /// unloaded. CanCreateLeg is recomputed at the end because it depends on IsEnabled.
            /// </summary>
            public void ComputeIsEnabled()
            {
                IsEnabled = true;
                IsEnabledDisplay = null;
                if (Cargo != null)
                {
                    // A HumanOnly job is refused when the work order's selected pilot has a People
                    // record without a UserID. When no pilot is selected, the check is skipped and
                    // the row stays enabled.
                    if (Cargo.HumanOnly && Parent.Parent.SelectedPilot != null)
                    {
                        if (!Parent.Parent.SelectedPilot.People.UserID.HasValue)
                        {
                            IsEnabled = false;
                            IsEnabledDisplay = "This job cannot be flown by an AI pilot.";
                        }
                    }
                    // Any AssignedWorkId disables the row, whatever the pilot check decided.
                    if (Cargo.AssignedWorkId.HasValue)
                    {
                        IsEnabled = false;
                        IsEnabledDisplay = "Can not load an outsourced cargo.";
                    }
                }
                else if (Charter != null)
                {
                    if (Charter.HumanOnly && Parent.Parent.SelectedPilot != null)
                    {
                        if (!Parent.Parent.SelectedPilot.People.UserID.HasValue)
                        {
                            IsEnabled = false;
                            IsEnabledDisplay = "This job cannot be flown by an AI pilot.";
                        }
                    }
                    if (Charter.AssignedWorkId.HasValue)
                    {
                        IsEnabled = false;
                        IsEnabledDisplay = "Can not load an outsourced cargo.";
                    }
                }
                // Clearing Loaded here after _init has been set goes through OnPropertyChanged, so
                // the leg's weights are recomputed.
                if (!IsEnabled && Loaded)
                {
                    Loaded = false;
                }
                ComputeCanAddLeg();
            }
            /// <summary>
            /// True only when the load has a destination, sits at an airport, and that airport is
            /// exactly where this leg ends, and the row is enabled. CreateLeg relies on
            /// DestinationAirport being non-null, which this guarantees.
            /// </summary>
            public void ComputeCanAddLeg()
            {

                CanCreateLeg = DestinationAirport != null
                        && CurrentAirport != null
                        && Parent.DestinationAirport != null
                        && CurrentAirport.Id == Parent.DestinationAirport.Id
                        && IsEnabled;
            }

            /// <summary>
            /// Lists the Order of every leg in which the same load is marked loaded. Rows match on
            /// both ids, and null equals null for the id the row does not use. For example, loaded
            /// on legs 1 and 3 gives "#1,#3", and loaded nowhere gives an empty string.
            /// </summary>
            public void ComputeLegsDisplay(ObservableRangeCollection<VMWorkOrderAction> actions)
            {
                List<VMWorkOrderAction> loadActions = actions.Where(a => a.Loads.Any(l => l.CargoId == CargoId && l.CharterId == CharterId && l.Loaded)).ToList();
                LegsDisplay = string.Join(",", loadActions.Select(l => "#" + l.Order.ToString()));
            }

            /// <summary>
            /// Wires the commands, then fills the display strings, the expiry color and text, and
            /// the conflict warning. The final step sets _init, so the assignments made here
            /// (Loaded = false, Required = true) never reach the parent leg.
            /// </summary>
            private void InternInit()
            {
                CreateLegCommand = new BaseCommand(CreateLeg);
                SplitCommand = new BaseCommand(Split);
                SplitValidateCommand = new BaseCommand(SplitValidate);
                SplitCancelCommand = new BaseCommand(SplitCancel);
                OpenDepartureAirportDetailsCommand = new BaseCommand(() => Navigation.NavigateToAirport(DepartureAirport.Id));
                OpenDestinationAirportDetailsCommand = new BaseCommand(() => Navigation.NavigateToAirport(DestinationAirport.Id));
                OpenCurrentDetailsCommand = new BaseCommand(() =>
                {
                    if (CurrentAirport != null)
                    {
                        Navigation.NavigateToAirport(CurrentAirport.Id);
                    }
                    else if (CurrentAircraft != null)
                    {
                        Navigation.NavigateToAircraft(CurrentAircraft.Id);
                    }
                });
                Loaded = false;
                Required = true;

                if (CharterId.HasValue)
                {
                    // Example: 12 passengers with a Business minimum gives "12 Bus PAX".
                    LoadedValueDisplay = string.Format("{0:N0} {1} PAX", MaxValue, _minSeatsDisplay);
                }
                else if (Cargo.Merchandise == null)
                {
                    LoadedValueDisplay = WeightConverter.Convert(MaxValue) ?? "";
                }
                else
                {
                    // Shows the unit count followed by the converted total weight of those units.
                    // For example, 10 units of 50 give "10 units (" plus the converted 500 plus
                    // ")".
                    LoadedValueDisplay = string.Format("{0} units ({1})", MaxValue, WeightConverter.Convert(MaxValue * Cargo.Merchandise.MerchandiseType.WeightPerUnit));
                }

                if (Mission != null)
                {
                    // A main-quest mission gets the color computed for a date three years ahead,
                    // whatever its own expiration date. The remaining-time text below still uses
                    // the mission's real ExpirationDate.
                    if (Mission.Category == MissionCategory.MainQuest)
                    {
                        RemainingTimeColor = Helper.RemaintingTimeColor(DateTime.UtcNow.AddYears(3));
                    }
                    else
                    {
                        RemainingTimeColor = Helper.RemaintingTimeColor(Mission.ExpirationDate);
                    }

                    if (Mission.ExpirationDate.HasValue)
                    {
                        // The span from now to the expiration. It is negative once the date has
                        // passed, and Helper.ToReadableString formats whatever it receives.
                        string d = Helper.ToReadableString(Mission.ExpirationDate.Value - DateTime.UtcNow);
                        RemainingTimeDisplay = string.Format("UTC {0} ({1})", Mission.ExpirationDate.Value.ToLongDateString() + " " + Mission.ExpirationDate.Value.ToShortTimeString(), d);
                    }
                    else
                    {
                        RemainingTimeDisplay = "Never expires";
                    }
                }
                else
                {
                    RemainingTimeColor = Helper.RemaintingTimeColor(DateTime.UtcNow.AddYears(3));
                    RemainingTimeDisplay = "Never expires";
                }
                AvailableTimeImageSource = VMMissionLeg.GetAvailableTimeImageSource(AvailableTime);
                AvailableTimeDisplay = VMMissionLeg.GetAvailableTimeDisplay(AvailableTime);

                // Looks for other work orders, excluded by Id, that have an aircraft, are Idle,
                // InProgress or OnPause, and list this same load in any of their actions. Each
                // match becomes one warning line. With no match, ShowWarning keeps its default of
                // false.
                List<WorkOrder> assignements = null;
                VMWorkOrders parentVM = Parent.Parent.ParentVM;
                if (CargoId.HasValue)
                {
                    assignements = parentVM.AllWorkOrders.Where(o => o.Id != Parent.Parent.Model.Id && o.Aircraft != null
                        && (o.Status == WorkOrderStatus.Idle || o.Status == WorkOrderStatus.InProgress || o.Status == WorkOrderStatus.OnPause)
                        && o.Actions.Any(a => a.Loads.Any(l => l.CargoId == this.CargoId))).ToList();

                    if (assignements.Count > 0)
                    {
                        ShowWarning = true;
                        WarningMessage = string.Join("\n", assignements.Select(o => "Cargo already assigned to " + o.Aircraft.Identifier + " (" + o.Name + ")"));
                    }
                }
                else if (CharterId.HasValue)
                {
                    assignements = parentVM.AllWorkOrders.Where(o => o.Id != Parent.Parent.Model.Id && o.Aircraft != null
                         && (o.Status == WorkOrderStatus.Idle || o.Status == WorkOrderStatus.InProgress || o.Status == WorkOrderStatus.OnPause)
                         && o.Actions.Any(a => a.Loads.Any(l => l.CharterId == this.CharterId))).ToList();

                    if (assignements.Count > 0)
                    {
                        ShowWarning = true;
                        WarningMessage = string.Join("\n", assignements.Select(o => "PAX already assigned to " + o.Aircraft.Identifier + " (" + o.Name + ")"));
                    }
                }

                if (Mission == null)
                {
                    MissionName = "None";
                }
                else
                {
                    // Mission label plus the first five characters of the mission's Guid string,
                    // for example "Deliver spares (3f2a9)".
                    MissionName = Mission.Description + " (" + Mission.Id.ToString().Substring(0, 5) + ")";
                }

                _init = true;
            }

            /// <summary>
            /// Inserts a new leg right after this row's leg, flying to the load's destination. If
            /// the parent returns a leg, the same load is ticked as loaded on it. A null return
            /// means no leg was created, and nothing else happens.
            /// </summary>
            private void CreateLeg()
            {
                int curIndex = Parent.Parent.Actions.IndexOf(Parent);
                VMWorkOrderAction newLeg = Parent.Parent.CMDCreateAction(curIndex + 1, DestinationAirport.Id);
                if (newLeg == null)
                {
                    return;
                }
                VMLoad load = newLeg.Loads.FirstOrDefault(l => l.CargoId == this.CargoId && l.CharterId == this.CharterId);
                if (load != null)
                {
                    load.Loaded = true;
                }
            }

            /// <summary>
            /// The base notification is always raised first. Only after init, and while
            /// DisablePropChanged is off, do Loaded and Value changes recompute the leg's weights.
            /// Loading a row onto a leg that has no destination yet also gives the leg this load's
            /// destination.
            /// </summary>
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);

                if (!_init)
                {
                    return;
                }

                if (DisablePropChanged)
                {
                    return;
                }

                if (propertyName == "Loaded")
                {
                    Parent.ComputeWeights();
                    if (Loaded && Parent.DestinationAirport == null && DestinationAirport != null)
                    {
                        // Setting the leg's DestinationAirport runs the leg's own
                        // DestinationAirport handler: alternate choice, distances, map and fuel.
                        Parent.DestinationAirport = DestinationAirport;
                    }
                }
                else if (propertyName == "Value")
                {
                    Parent.ComputeWeights();
                }
            }

            /// <summary>
            /// Only shows the split editor; nothing changes until SplitValidate or SplitCancel
            /// runs.
            /// </summary>
            private void Split()
            {
                ShowSplitActions = true;
            }

            /// <summary>
            /// Closes the editor and puts Value back to the full amount.
            /// </summary>
            private void SplitCancel()
            {
                ShowSplitActions = false;
                Value = MaxValue;
            }

            /// <summary>
            /// Runs the server split through Async.Run with the label "Splitting...". The returned
            /// pieces replace the split cargo or charter at the same index in the work order's
            /// merchandise list and in the mission's list. Then, on the UI thread, the row is
            /// replaced in every leg by one new VMLoad per piece.
            /// </summary>
            private void SplitValidate()
            {
                Async.Run(delegate
               {
                   if (CargoId.HasValue)
                   {
                       // The amount sent is a weight. Plain cargo sends Value directly;
                       // merchandise converts units to weight, so 4 units at 50 per unit sends
                       // 200.
                       double unloadingQty = 0;
                       if (Cargo.Merchandise == null)
                       {
                           unloadingQty = Value;
                       }
                       else
                       {
                           unloadingQty = Value * Cargo.Merchandise.MerchandiseType.WeightPerUnit;
                       }
                       List<Cargo> cargos = GlobalData.Instance.SoapClient.SplitCargo(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, CargoId.Value, unloadingQty);

                       if (Cargo.Merchandise != null)
                       {
                           int idx = Parent.Parent.MerchandisesCargos.IndexOf(Cargo);
                           Parent.Parent.MerchandisesCargos.Remove(Cargo);
                           Parent.Parent.MerchandisesCargos.InsertRange(idx, cargos);
                       }

                       if (Mission != null)
                       {
                           int idx = Mission.Cargos.IndexOf(Cargo);
                           Mission.Cargos.Remove(Cargo);
                           Mission.Cargos.InsertRange(idx, cargos);
                       }
                       ViewModelBase.InvokeOnUIThread(delegate
                       {
                           foreach (VMWorkOrderAction a in Parent.Parent.Actions)
                           {
                               // First throws InvalidOperationException if some leg has no row
                               // with this CargoId, so every leg in Parent.Parent.Actions must
                               // carry a row for the load.
                               VMLoad load = a.Loads.First(l => l.CargoId == this.CargoId);
                               int idx = a.Loads.IndexOf(load);
                               a.Loads.Remove(load);
                               foreach (Cargo c in cargos)
                               {
                                   VMLoad newLoad = new VMLoad(Mission, c, a);
                                   // idx is incremented after each insert, so the pieces occupy
                                   // the old row's position in the order the server returned them.
                                   a.Loads.Insert(idx++, newLoad);
                                   // Only the piece that keeps the split cargo's Id inherits
                                   // Loaded and Required. The other pieces start unloaded and
                                   // required, as InternInit leaves them.
                                   if (c.Id == load.CargoId)
                                   {
                                       newLoad.Loaded = load.Loaded;
                                       newLoad.Required = load.Required;
                                   }
                               }
                               // force is needed because ShowAllLoads and the departure airport
                               // have not changed, so the cached check in ComputeDisplayedLoads
                               // would otherwise skip the refresh.
                               a.ComputeDisplayedLoads(true);
                           }
                       });
                   }
                   else if (CharterId.HasValue)
                   {
                       // Charters are split by passenger count, so Value is sent as is.
                       List<Charter> charters = GlobalData.Instance.SoapClient.SplitCharter(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, CharterId.Value, Value);

                       if (Charter.Merchandise != null)
                       {
                           int idx = Parent.Parent.MerchandisesCharters.IndexOf(Charter);
                           Parent.Parent.MerchandisesCharters.Remove(Charter);
                           Parent.Parent.MerchandisesCharters.InsertRange(idx, charters);
                       }

                       if (Mission != null)
                       {
                           int idx = Mission.Charters.IndexOf(Charter);
                           Mission.Charters.Remove(Charter);
                           Mission.Charters.InsertRange(idx, charters);
                       }
                       ViewModelBase.InvokeOnUIThread(delegate
                       {
                           foreach (VMWorkOrderAction a in Parent.Parent.Actions)
                           {
                               // As for cargo, First throws if any leg lacks a row for this
                               // charter.
                               VMLoad load = a.Loads.First(l => l.CharterId == this.CharterId);
                               int idx = a.Loads.IndexOf(load);
                               a.Loads.Remove(load);
                               foreach (Charter c in charters)
                               {
                                   VMLoad newLoad = new VMLoad(Mission, c, a);
                                   a.Loads.Insert(idx++, newLoad);
                                   if (c.Id == load.CharterId)
                                   {
                                       newLoad.Loaded = load.Loaded;
                                       newLoad.Required = load.Required;
                                   }
                               }
                               a.ComputeDisplayedLoads(true);
                           }
                       });
                   }
               }, "Splitting...");
            }

            /// <summary>
            /// Full weight of the load, ignoring any partial Value. A charter counts 190 per
            /// passenger, so 4 passengers give 760. Merchandise gives quantity times per-unit
            /// weight, so 10 units at 50 give 500. A row with neither Charter nor Cargo set would
            /// fail on Cargo.
            /// </summary>
            public double GetWeight()
            {
                if (Charter != null)
                {
                    return Charter.PassengersNumber * 190;
                }
                if (Cargo.Merchandise == null)
                {
                    return Cargo.Weight;
                }
                return Cargo.Merchandise.Quantity * Cargo.Merchandise.MerchandiseType.WeightPerUnit;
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
        private string _name;
        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
                OnPropertyChanged("Name");
            }
        }

        private int _order;
        public int Order
        {
            get
            {
                return _order;
            }

            set
            {
                _order = value;
                OnPropertyChanged("Order");
            }
        }

        private Airport _departureAirport;
        public Airport DepartureAirport
        {
            get
            {
                return _departureAirport;
            }

            set
            {
                _departureAirport = value;
                OnPropertyChanged("DepartureAirport");
            }
        }

        private Airport _destinationAirport;
        public Airport DestinationAirport
        {
            get
            {
                return _destinationAirport;
            }

            set
            {
                _destinationAirport = value;
                OnPropertyChanged("DestinationAirport");
            }
        }

        private Airport _alternateAirport;
        public Airport AlternateAirport
        {
            get
            {
                return _alternateAirport;
            }

            set
            {
                _alternateAirport = value;
                OnPropertyChanged("AlternateAirport");
            }
        }

        /// <summary>
        /// Both start true, so nothing is flagged as too short before ComputeRunwayDisplays first
        /// runs.
        /// </summary>
        private bool _destinationRunwayOk = true;
        private bool _alternateRunwayOk = true;

        // Minimum runway length of the work order's aircraft, e.g. "4,900 ft (paved only)";
        // null when no aircraft is chosen or the aircraft is a helicopter.
        private string _requiredRunwayDisplay;
        public string RequiredRunwayDisplay
        {
            get => _requiredRunwayDisplay;
            set { _requiredRunwayDisplay = value; OnPropertyChanged("RequiredRunwayDisplay"); }
        }

        /// <summary>
        /// Includes its own leading space and parentheses, for example " (runway 5,000 ft)". It is
        /// null until a departure airport is known.
        /// </summary>
        private string _departureRunwayDisplay;
        public string DepartureRunwayDisplay
        {
            get => _departureRunwayDisplay;
            set { _departureRunwayDisplay = value; OnPropertyChanged("DepartureRunwayDisplay"); }
        }

        /// <summary>
        /// Runway length of the destination airport (paved or longest runway as appropriate),
        /// plus a check/cross when an aircraft is chosen. Null until a destination is picked.
        /// </summary>
        private string _destinationRunwayDisplay;
        public string DestinationRunwayDisplay
        {
            get => _destinationRunwayDisplay;
            set { _destinationRunwayDisplay = value; OnPropertyChanged("DestinationRunwayDisplay"); }
        }

        public bool DestinationRunwayOk
        {
            get => _destinationRunwayOk;
            set { _destinationRunwayOk = value; OnPropertyChanged("DestinationRunwayOk"); }
        }

        private string _alternateRunwayDisplay;
        public string AlternateRunwayDisplay
        {
            get => _alternateRunwayDisplay;
            set { _alternateRunwayDisplay = value; OnPropertyChanged("AlternateRunwayDisplay"); }
        }

        public bool AlternateRunwayOk
        {
            get => _alternateRunwayOk;
            set { _alternateRunwayOk = value; OnPropertyChanged("AlternateRunwayOk"); }
        }

        private bool _showFlyAction;
        public bool ShowFlyAction
        {
            get
            {
                return _showFlyAction;
            }

            set
            {
                _showFlyAction = value;
                OnPropertyChanged("ShowFlyAction");
            }
        }
        private bool _showLoadUnloadAction;
        public bool ShowLoadUnloadAction
        {
            get
            {
                return _showLoadUnloadAction;
            }

            set
            {
                _showLoadUnloadAction = value;
                OnPropertyChanged("ShowLoadUnloadAction");
            }
        }
        private bool _canGoUp;
        public bool CanGoUp
        {
            get
            {
                return _canGoUp;
            }

            set
            {
                _canGoUp = value;
                OnPropertyChanged("CanGoUp");
            }
        }

        private bool _canGoDown;
        public bool CanGoDown
        {
            get
            {
                return _canGoDown;
            }

            set
            {
                _canGoDown = value;
                OnPropertyChanged("CanGoDown");
            }
        }
        /// <summary>
        /// The fuel level the leg aims to depart with. While DontLoadFuel is on, it follows
        /// EstimatedFuelGallonsAtDeparture instead of a user choice.
        /// </summary>
        private double _fuelToLoadGallons;
        public double FuelToLoadGallons
        {
            get
            {
                return _fuelToLoadGallons;
            }

            set
            {
                _fuelToLoadGallons = value;
                OnPropertyChanged("FuelToLoadGallons");
            }
        }

        private double _fuelWeight;
        public double FuelWeight
        {
            get
            {
                return _fuelWeight;
            }

            set
            {
                _fuelWeight = value;
                OnPropertyChanged("FuelWeight");
            }
        }
        /// <summary>
        /// Set by ComputeFuelNeeded: fuel for departure to destination, then on to the alternate,
        /// plus a half-hour reserve. It is 0 when any input is missing.
        /// </summary>
        private double _fuelNeededToLoadGallons;
        public double FuelNeededToLoadGallons
        {
            get
            {
                return _fuelNeededToLoadGallons;
            }

            set
            {
                _fuelNeededToLoadGallons = value;
                OnPropertyChanged("FuelNeededToLoadGallons");
            }
        }

        /// <summary>
        /// Set by ComputeFuelNeeded to cover only the departure-to-destination distance. The next
        /// leg subtracts it to estimate what will remain on arrival.
        /// </summary>
        private double _estimatedFuelConsumptionGallons;
        public double EstimatedFuelConsumptionGallons
        {
            get
            {
                return _estimatedFuelConsumptionGallons;
            }

            set
            {
                _estimatedFuelConsumptionGallons = value;
                OnPropertyChanged("EstimatedFuelConsumptionGallons");
            }
        }

        private string _fuelToLoadGallonsColor;
        public string FuelToLoadGallonsColor
        {
            get
            {
                return _fuelToLoadGallonsColor;
            }

            set
            {
                _fuelToLoadGallonsColor = value;
                OnPropertyChanged("FuelToLoadGallonsColor");
            }
        }

        /// <summary>
        /// Filled by ComputeWeights from the fuel target; RangeNMWithReserve keeps half an hour of
        /// fuel back.
        /// </summary>
        private double _rangeNM;
        public double RangeNM
        {
            get
            {
                return _rangeNM;
            }

            set
            {
                _rangeNM = value;
                OnPropertyChanged("RangeNM");
            }
        }

        private double _rangeNMWithReserve;
        public double RangeNMWithReserve
        {
            get
            {
                return _rangeNMWithReserve;
            }

            set
            {
                _rangeNMWithReserve = value;
                OnPropertyChanged("RangeNMWithReserve");
            }
        }

        /// <summary>
        /// The aircraft's total tank capacity. It stays 0 while no aircraft is set, and
        /// UpdateFuelToLoad caps the target to it.
        /// </summary>
        private double _fuelToLoadGallonsMax;
        public double FuelToLoadGallonsMax
        {
            get
            {
                return _fuelToLoadGallonsMax;
            }

            set
            {
                _fuelToLoadGallonsMax = value;
                OnPropertyChanged("FuelToLoadGallonsMax");
            }
        }

        private WorkOrderAction _workOrderAction;
        public WorkOrderAction WorkOrderAction
        {
            get
            {
                return _workOrderAction;
            }

            set
            {
                _workOrderAction = value;
                OnPropertyChanged("WorkOrderAction");
            }
        }

        private string _transportedLoadsDisplay;
        public string TransportedLoadsDisplay
        {
            get
            {
                return _transportedLoadsDisplay;
            }

            set
            {
                _transportedLoadsDisplay = value;
                OnPropertyChanged("TransportedLoadsDisplay");
            }
        }
        private string _etaDisplay;
        public string ETADisplay
        {
            get
            {
                return _etaDisplay;
            }

            set
            {
                _etaDisplay = value;
                OnPropertyChanged("ETADisplay");
            }
        }

        /// <summary>
        /// Filled by ComputeDepartureAirportAndDistanceDisplay as ETA minus ETD, and summed across
        /// legs by ComputeCumuls.
        /// </summary>
        private double _eteHours;
        public double ETEHours
        {
            get
            {
                return _eteHours;
            }

            set
            {
                _eteHours = value;
                OnPropertyChanged("ETEHours");
            }
        }
        private DateTime _eta;
        public DateTime ETA
        {
            get
            {
                return _eta;
            }

            set
            {
                _eta = value;
                OnPropertyChanged("ETA");
            }
        }

        private DateTime _etd;
        public DateTime ETD
        {
            get
            {
                return _etd;
            }

            set
            {
                _etd = value;
                OnPropertyChanged("ETD");
            }
        }

        private string _etdDisplay;
        public string ETDDisplay
        {
            get
            {
                return _etdDisplay;
            }

            set
            {
                _etdDisplay = value;
                OnPropertyChanged("ETDDisplay");
            }
        }

        private string _fuelToLoadText;
        public string FuelToLoadText
        {
            get
            {
                return _fuelToLoadText;
            }

            set
            {
                _fuelToLoadText = value;
                OnPropertyChanged("FuelToLoadText");
            }
        }

        /// <summary>
        /// When true, the leg takes no fuel, and FuelToLoadGallons shows the estimated fuel on
        /// board instead.
        /// </summary>
        private bool _dontLoadFuel;
        public bool DontLoadFuel
        {
            get
            {
                return _dontLoadFuel;
            }

            set
            {
                _dontLoadFuel = value;
                OnPropertyChanged("DontLoadFuel");
            }
        }

        private bool _canEditFuel;
        public bool CanEditFuel
        {
            get
            {
                return _canEditFuel;
            }

            set
            {
                _canEditFuel = value;
                OnPropertyChanged("CanEditFuel");
            }
        }

        /// <summary>
        /// Same as VMWorkOrder.CanEdit but for this action only
        /// </summary>
        private bool _canEdit;
        public bool CanEdit
        {
            get
            {
                return _canEdit;
            }

            set
            {
                _canEdit = value;
                OnPropertyChanged("CanEdit");
            }
        }

        private bool _canInsertAlternateLeg;
        public bool CanInsertAlternateLeg
        {
            get
            {
                return _canInsertAlternateLeg;
            }

            set
            {
                _canInsertAlternateLeg = value;
                OnPropertyChanged("CanInsertAlternateLeg");
            }
        }

        private string _alternateLegButtonDisplay;
        public string AlternateLegButtonDisplay
        {
            get
            {
                return _alternateLegButtonDisplay;
            }

            set
            {
                _alternateLegButtonDisplay = value;
                OnPropertyChanged("AlternateLegButtonDisplay");
            }
        }

        private bool _forceCrewToRestAtEnd;
        public bool ForceCrewToRestAtEnd
        {
            get
            {
                return _forceCrewToRestAtEnd;
            }

            set
            {
                _forceCrewToRestAtEnd = value;
                OnPropertyChanged("ForceCrewToRestAtEnd");
            }
        }

        public string StatusDisplay
        { get; set; }

        public string StatusColor
        { get; set; }

        public string StatusForegroundColor
        { get; set; }

        public string Progress
        { get; set; }

        /// <summary>
        /// When true, a change of AlternateAirport is not pushed to Parent.UpdateAlternates. The
        /// favorite alternate is still saved.
        /// </summary>
        public bool DisableAlternatePropertyChanged
        { get; set; }


        private bool _showAllLoads;
        public bool ShowAllLoads
        {
            get
            {
                return _showAllLoads;
            }

            set
            {

                _showAllLoads = value;
                OnPropertyChanged("ShowAllLoads");
            }
        }
        private string _displayText;
        public string DisplayText
        {
            get
            {
                return _displayText;
            }

            set
            {
                _displayText = value;
                OnPropertyChanged("DisplayText");
            }
        }

        private string _fuelNeededTooltip;
        public string FuelNeededTooltip
        {
            get
            {
                return _fuelNeededTooltip;
            }

            set
            {
                _fuelNeededTooltip = value;
                OnPropertyChanged("FuelNeededTooltip");
            }
        }


        private double _distance;
        public double Distance
        {
            get
            {
                return _distance;
            }

            set
            {
                _distance = value;
                OnPropertyChanged("Distance");
            }
        }

        private double _distanceToAlternate;
        public double DistanceToAlternate
        {
            get
            {
                return _distanceToAlternate;
            }

            set
            {
                _distanceToAlternate = value;
                OnPropertyChanged("DistanceToAlternate");
            }
        }

        /// <summary>
        /// This field, ETEHoursCumul and FuelNeededToLoadGallonsCumul are running totals from the
        /// first leg through this one, filled by ComputeCumuls.
        /// </summary>
        private double _distanceCumul;
        public double DistanceCumul
        {
            get
            {
                return _distanceCumul;
            }

            set
            {
                _distanceCumul = value;
                OnPropertyChanged("DistanceCumul");
            }
        }

        private double _ETEHoursCumul;
        public double ETEHoursCumul
        {
            get
            {
                return _ETEHoursCumul;
            }

            set
            {
                _ETEHoursCumul = value;
                OnPropertyChanged("ETEHoursCumul");
            }
        }

        private double _fuelNeededToLoadGallonsCumul;
        public double FuelNeededToLoadGallonsCumul
        {
            get
            {
                return _fuelNeededToLoadGallonsCumul;
            }

            set
            {
                _fuelNeededToLoadGallonsCumul = value;
                OnPropertyChanged("FuelNeededToLoadGallonsCumul");
            }
        }

        /// <summary>
        /// Fuel expected on board before refueling at this leg's departure, set by
        /// ComputeEstimatedFuelGallonsAtDeparture.
        /// </summary>
        private double _estimatedFuelGallonsAtDeparture;
        public double EstimatedFuelGallonsAtDeparture
        {
            get
            {
                return _estimatedFuelGallonsAtDeparture;
            }

            set
            {
                _estimatedFuelGallonsAtDeparture = value;
                OnPropertyChanged("EstimatedFuelGallonsAtDeparture");
            }
        }

        private string _estimatedFuelGallonsAtDepartureLabel;
        public string EstimatedFuelGallonsAtDepartureLabel
        {
            get
            {
                return _estimatedFuelGallonsAtDepartureLabel;
            }

            set
            {
                _estimatedFuelGallonsAtDepartureLabel = value;
                OnPropertyChanged("EstimatedFuelGallonsAtDepartureLabel");
            }
        }

        private string _warningText;
        public string WarningText
        {
            get
            {
                return _warningText;
            }

            set
            {
                _warningText = value;
                OnPropertyChanged("WarningText");
            }
        }

        public Guid Id
        {
            get; set;
        }

        /// <summary>
        /// Filtered view of Loads for the screen, rebuilt by ComputeDisplayedLoads.
        /// </summary>
        public ObservableRangeCollection<VMLoad> DisplayedLoads
        {
            get; set;
        }
        public ObservableRangeCollection<VMWorkOrder.VMSelectablePeople> EmployeesAsPassengers
        {
            get; set;
        }
        public ObservableRangeCollection<VMWorkOrder.VMSelectablePeople> SelectedEmployeesAsPassengers
        {
            get; set;
        }
        public List<VMWorkOrder.VMSelectablePeople> AllEmployeesAsPassengers
        {
            get; set;
        }
        public BaseCommand UpCommand { get; set; }
        public BaseCommand DownCommand { get; set; }
        public BaseCommand DeleteCommand { get; set; }
        public BaseCommand GoToDepartureAirportCommand { get; set; }
        public BaseCommand GoToDestinationAirportCommand { get; set; }
        public BaseCommand GoToAlternateAirportCommand { get; set; }
        public BaseCommand CreateAlternateLegCommand { get; set; }
        public BaseCommand DisplayDetailCommand { get; set; }
        public BaseCommand FindJobAtDepartureCommand { get; set; }
        public BaseCommand CheckFuelAvailabilityAtDepartureCommand { get; set; }
        public VMWorkOrder Parent { get; set; }
        public VMAircraftWeights VMAircraftWeights { get; set; }

        /// <summary>
        /// Every load the work order could carry on this leg, rebuilt by RefreshPayloads.
        /// DisplayedLoads is the filtered subset that is shown.
        /// </summary>
        public List<VMLoad> Loads
        { get; set; }

        /// <summary>
        /// Not set anywhere in this class. Until it is true, UpdateFuelToLoad and the DontLoadFuel
        /// handler leave FuelToLoadGallons untouched.
        /// </summary>
        public bool Inited
        { get; set; }

        /// <summary>
        /// Set at the end of RefreshPayloads. Until then ComputeWeights and ComputeDisplayedLoads
        /// return immediately, because Loads has not been built.
        /// </summary>
        private bool _loadsInited;

        /// <summary>
        /// Last fuel target chosen while fuel loading was on, restored when DontLoadFuel is turned
        /// back off.
        /// </summary>
        private double _lastFuelToLoadGallons;
        /// <summary>
        /// This field and _lastDepartureAirportId record the inputs of the last
        /// ComputeDisplayedLoads run, so a call with the same inputs can return early.
        /// </summary>
        private bool _lastShowAllLoads;
        private Guid? _lastDepartureAirportId;
        private WorkOrder _wo;
        /// <summary>
        /// Builds the leg from the stored action. Parent and the collections are assigned before
        /// the airports, because setting DestinationAirport already runs the OnPropertyChanged
        /// chain, which reads Parent and Loads. At that point Loads is empty and Inited is false,
        /// so the per-load loops and UpdateFuelToLoad do nothing yet.
        /// </summary>
        public VMWorkOrderAction(WorkOrder wo, WorkOrderAction a, VMWorkOrder parent)
        {
            _wo = wo;
            Parent = parent;
            WorkOrderAction = a;
            Id = a.Id;


            UpCommand = new BaseCommand(Up);
            DownCommand = new BaseCommand(Down);
            DeleteCommand = new BaseCommand(Delete);
            GoToDepartureAirportCommand = new BaseCommand(() => Navigation.NavigateToAirport(DepartureAirport?.Id));
            GoToDestinationAirportCommand = new BaseCommand(() => Navigation.NavigateToAirport(DestinationAirport?.Id));
            GoToAlternateAirportCommand = new BaseCommand(() => Navigation.NavigateToAirport(AlternateAirport?.Id));
            CreateAlternateLegCommand = new BaseCommand(CreateAlternateLeg);
            DisplayDetailCommand = new BaseCommand(() =>
           {
               Parent.SelectedAction = this;
               Parent.SelectedTabIndex = 1;
               Navigation.NavigateToWorkOrder(Parent);
           });
            FindJobAtDepartureCommand = new BaseCommand(() => Navigation.NavigateToAirportMissions(DepartureAirport?.Id, true, Parent.Aircraft?.Aircraft?.Id));
            CheckFuelAvailabilityAtDepartureCommand = new BaseCommand(() => Navigation.NavigateToFBOServicesAvailability(DepartureAirport));


            // A finished leg is read-only even when the work order as a whole can still be edited.
            CanEdit = WorkOrderAction.Status != WorkOrderActionStatus.Finished && Parent.CanEdit;
            Order = WorkOrderAction.Order;
            // Inited is still false here, so the DontLoadFuel handler only sets the label and
            // CanEditFuel and does not overwrite the fuel target.
            DontLoadFuel = a.DontLoadFuel;

            VMAircraftWeights = new VMAircraftWeights();
            DisplayedLoads = new ObservableRangeCollection<VMLoad>();
            EmployeesAsPassengers = new ObservableRangeCollection<VMWorkOrder.VMSelectablePeople>();
            SelectedEmployeesAsPassengers = new ObservableRangeCollection<VMWorkOrder.VMSelectablePeople>();
            Loads = new List<VMLoad>();

            if (a.FlyDestinationAirportId.HasValue)
            {
                // This setter picks an automatic alternate. The stored alternate is applied
                // afterward, so it replaces that pick.
                DestinationAirport = LocalAirportsCache.Instance.GetAirportQuick(a.FlyDestinationAirportId.Value);
            }

            if (a.FlyAlternateAirportId.HasValue)
            {
                AlternateAirport = LocalAirportsCache.Instance.GetAirportQuick(a.FlyAlternateAirportId.Value);
            }

            // One selectable entry per company employee, sorted by Pseudo. Passengers stored on
            // the action are then ticked by PeopleId, and ids with no matching employee are
            // ignored.
            AllEmployeesAsPassengers = GlobalData.Instance.Employees.Select(p => new VMWorkOrder.VMSelectablePeople(Parent, this, p, wo, false)).OrderBy(p => p.Pseudo).ToList();


            foreach (WorkOrderActionPassenger p in a.Passengers)
            {
                VMWorkOrder.VMSelectablePeople emp = AllEmployeesAsPassengers.FirstOrDefault(e => e.Id == p.PeopleId);
                if (emp != null)
                {
                    emp.Selected = true;
                }
            }

            Name = a.Name;
            ForceCrewToRestAtEnd = a.ForceCrewToRestAtEnd;
            // A stored value of 0 with fuel loading on means "fill to max"; the tank capacity is
            // taken from the aircraft here, before OnSelectedAircraftChanged below has run.
            if (a.FuelToLoadGallons == 0 && !a.DontLoadFuel)
            {
                // Without an aircraft, FuelToLoadGallonsMax is still 0 on a new instance, so the
                // target becomes 0.
                if (_wo.Aircraft != null)
                {
                    FuelToLoadGallonsMax = _wo.Aircraft.AircraftType.FuelTotalCapacityInGallons;
                }
                FuelToLoadGallons = FuelToLoadGallonsMax;
            }
            else
            {
                FuelToLoadGallons = a.FuelToLoadGallons;
            }

            // Baseline that the DontLoadFuel handler restores when fuel loading is switched back
            // on.
            _lastFuelToLoadGallons = FuelToLoadGallons;

            // Sets the badge colors and text for each status. Any status not listed leaves all
            // three strings null.
            switch (a.Status)
            {
                case WorkOrderActionStatus.Idle:
                    StatusColor = "DarkGray";
                    StatusForegroundColor = "White";
                    StatusDisplay = "Pending";
                    break;
                case WorkOrderActionStatus.InProgress:
                    StatusDisplay = "In Progress";
                    if (a.WaitingForCargoPAX)
                    {
                        StatusColor = "#FFD652";
                        StatusForegroundColor = "Black";
                    }
                    else
                    {
                        StatusColor = "LightBlue";
                        StatusForegroundColor = "Black";
                    }
                    // Only an in-progress leg shows a step in Progress; unlisted steps leave it
                    // null.
                    switch (a.Step)
                    {
                        case (WorkOrderActionStep.Start):
                            Progress = "Starting...";
                            break;
                        case (WorkOrderActionStep.Loading):
                            Progress = "Boarding/Loading...";
                            break;
                        case (WorkOrderActionStep.FlightInProgress):
                            Progress = "Flying...";
                            break;
                        case (WorkOrderActionStep.WaitingForFlightToStart):
                            Progress = "Ready...";
                            break;
                    }

                    break;
                case WorkOrderActionStatus.Finished:
                    if (a.FinishedAtAlternate)
                    {
                        StatusColor = "#BD61FF";
                        StatusDisplay = "Finished";
                        StatusForegroundColor = "Black";
                    }
                    else
                    {
                        StatusColor = "LightGreen";
                        StatusDisplay = "Finished";
                        StatusForegroundColor = "Black";
                    }
                    break;
                case WorkOrderActionStatus.Failed:
                    StatusColor = "#FF4D4D";
                    StatusDisplay = "Failed";
                    StatusForegroundColor = "Black";
                    break;
            }

            // The server's detail text is appended after a colon, for example "Failed: " plus the
            // detail. With a null StatusDisplay the result starts with ": ".
            if (!string.IsNullOrEmpty(a.StatusDisplay))
            {
                StatusDisplay += ": " + a.StatusDisplay;
            }
            // Applies the runway displays and, when an aircraft is set, the tank capacity and the
            // fuel cap to the freshly built leg.
            OnSelectedAircraftChanged();
            // Counts are taken from the stored loads. Cargo counts one per load, and charters add
            // up their passengers, so 2 cargo loads plus charters of 3 and 5 passengers give "2
            // cargo + 8 PAXs.".
            int numberOfCargos = a.Loads.Count(l => l.Cargo != null);
            int numberOfCharters = a.Loads.Where(l => l.Charter != null).Sum(l => l.Charter.PassengersNumber);
            ComputeTransportedLoadsDisplay(numberOfCargos, numberOfCharters);

        }

        /// <summary>
        /// Refreshes the runway displays: the work order's aircraft minimum, with a
        /// "(paved only)" marker for types that can't use unpaved runways, and the
        /// runway lengths of the departure, destination and alternate airports.
        /// </summary>
        private void ComputeRunwayDisplays()
        {
            // at is null when the work order has no aircraft; the two flags below are derived from
            // it.
            AircraftType at = _wo?.Aircraft?.AircraftType;
            bool helo = at != null && SharedAirportAccessBusiness.IsHelicopterClass(at.AircraftClass?.ShortName);
            // With no aircraft, unpaved is true, so the longest runway of any surface is shown.
            bool unpaved = at == null || at.AcceptsUnpavedRunways;

            RequiredRunwayDisplay = at == null || helo
                ? null
                : string.Format("{0:N0} ft{1}",
                    at.MinRunwayLength, at.AcceptsUnpavedRunways ? "" : " (paved only)");

            DepartureRunwayDisplay = DepartureAirport == null
                ? null
                : string.Format(" (runway {0:N0} ft)", RunwayLength(DepartureAirport, unpaved));

            // A leg with no destination is never flagged. Otherwise LocalAirportsCache.CanUse
            // decides, and it is called with a null aircraft type when none is chosen.
            DestinationRunwayOk = DestinationAirport == null || LocalAirportsCache.CanUse(DestinationAirport, at);
            DestinationRunwayDisplay = DestinationAirport == null ? null
                : RunwayVerdict(DestinationAirport, unpaved, DestinationRunwayOk, at);
            AlternateRunwayOk = AlternateAirport == null || LocalAirportsCache.CanUse(AlternateAirport, at);
            AlternateRunwayDisplay = AlternateAirport == null ? null
                : RunwayVerdict(AlternateAirport, unpaved, AlternateRunwayOk, at);
        }

        /// <summary>
        /// Longest runway of any surface when the aircraft accepts unpaved runways; otherwise the
        /// longest hard-surface runway.
        /// </summary>
        private static int RunwayLength(Airport airport, bool acceptsUnpaved)
            => acceptsUnpaved ? airport.LongestRunwayLength : airport.LongestHardRunwayLength;

        /// <summary>
        /// Length text, plus a verdict only when an aircraft type is known. For example, 6500 ft
        /// that is usable gives "6,500 ft ✓", and 3200 ft that is not gives "3,200 ft ✗ too short".
        /// </summary>
        private static string RunwayVerdict(Airport airport, bool acceptsUnpaved, bool ok, AircraftType aircraftType)
        {
            string len = string.Format("{0:N0} ft", RunwayLength(airport, acceptsUnpaved));
            if (aircraftType == null)
            {
                return len;
            }
            return len + (ok ? " ✓" : " ✗ too short");
        }

        /// <summary>
        /// The base notification is raised first, then any airport change refreshes the runway
        /// texts, then each property runs its own cascade. Several branches set other properties,
        /// which come back through this method, so the order of the steps matters.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "DestinationAirport" || propertyName == "AlternateAirport" || propertyName == "DepartureAirport")
            {
                ComputeRunwayDisplays();
            }
            if (propertyName == "DestinationAirport")
            {
                ComputeMoveUpDownAndAlternateLeg();
                if (DestinationAirport != null)
                {
                    // Searches every other leg, earlier or later, for one flying to the same
                    // destination and reuses its alternate. Only when none has an alternate does
                    // the cache choose one for the destination and aircraft. Setting
                    // AlternateAirport re-enters this method and runs the alternate branch before
                    // the steps below.
                    VMWorkOrderAction previousWithSameDest = Parent.Actions.FirstOrDefault(a => a != this && a.DestinationAirport != null && a.DestinationAirport.Id == DestinationAirport.Id);
                    if (previousWithSameDest != null && previousWithSameDest.AlternateAirport != null)
                    {
                        AlternateAirport = previousWithSameDest.AlternateAirport;
                    }
                    else
                    {
                        AlternateAirport = LocalAirportsCache.Instance.GetAlternateAirport(DestinationAirport, _wo.Aircraft);
                    }
                }
                else if (DestinationAirport == null)
                {
                    AlternateAirport = null;
                }
                // Distances are recomputed before the payloads, load flags, map and fuel, which
                // are computed from the new destination.
                Parent.ComputeDistances();
                if (DestinationAirport != null)
                {
                    Parent.RecomputePayloadsForNextLeg(this);
                }
                ComputeLoadsCreateLeg();
                Parent.ComputeMapCenter();
                Parent.ComputePathData();
                UpdateFuelToLoad();
                ComputeLoadIsHighlighted();

            }
            else if (propertyName == "ForceCrewToRestAtEnd")
            {
                Parent.ComputeDistances();
            }
            else if (propertyName == "AlternateAirport")
            {
                Parent.ComputeDistances();
                ComputeFuelNeeded();
                UpdateFuelToLoad();
                if (!DisableAlternatePropertyChanged)
                {
                    Parent.UpdateAlternates(DestinationAirport, AlternateAirport);
                }
                // Runs on every alternate change, including the automatic choices made when the
                // destination changes.
                LocalConf.Current.SetFavoriteAlternate(DestinationAirport, AlternateAirport);
            }
            else if (propertyName == "DepartureAirport")
            {
                ComputeLoadIsHighlighted();
                ComputeDisplayedLoads();
                UpdateFuelToLoad();
            }
            else if (propertyName == "Order")
            {
                ComputeMoveUpDownAndAlternateLeg();
            }
            else if (propertyName == "FuelToLoadGallons")
            {
                // Only remembered while fuel is being loaded, so the estimate written while
                // DontLoadFuel is on never replaces the user's target.
                if (!DontLoadFuel)
                {
                    _lastFuelToLoadGallons = FuelToLoadGallons;
                }
                ComputeWeights();
                ComputeFuelNeededValid();
                Parent.ComputeEstimatedFuelGallonsAtDeparture();
            }
            else if (propertyName == "DontLoadFuel")
            {
                // Fuel can be typed only when both the work order and this leg are editable and
                // fuel loading is on.
                CanEditFuel = Parent.CanEdit && CanEdit && !DontLoadFuel;
                if (DontLoadFuel)
                {
                    FuelToLoadText = "Estimated remaining fuel:";
                    // Switching modes swaps the target between the estimated remaining fuel and
                    // the remembered target. Before Inited, the stored value is kept instead.
                    if (Inited)
                    {
                        FuelToLoadGallons = EstimatedFuelGallonsAtDeparture;
                    }
                }
                else
                {
                    FuelToLoadText = "Load fuel up to:";
                    if (Inited)
                    {
                        FuelToLoadGallons = _lastFuelToLoadGallons;
                    }
                }
                ComputeFuelNeeded();
                Parent.ComputeEstimatedFuelGallonsAtDeparture();
            }
            else if (propertyName == "ShowAllLoads")
            {
                ComputeDisplayedLoads();
            }
            else if (propertyName == "ETEHoursCumul" || propertyName == "ETA")
            {
                ComputeWarningText();
            }
            else if (propertyName == "EstimatedFuelGallonsAtDeparture")
            {
                // Keeps the target in step with the estimate while no fuel is loaded. The
                // inequality check avoids raising FuelToLoadGallons when nothing changed.
                if (DontLoadFuel && EstimatedFuelGallonsAtDeparture != FuelToLoadGallons)
                {
                    FuelToLoadGallons = EstimatedFuelGallonsAtDeparture;
                }
            }
        }

        /// <summary>
        /// Called when the work order's aircraft changes. With an aircraft, the tank capacity is
        /// refreshed and the target is clamped to it. For example, a target of 120 with a capacity
        /// of 100 becomes 100. Clamping goes through the FuelToLoadGallons handler, which calls
        /// ComputeWeights, so the else branch calls it directly and weights are computed once
        /// either way. Without an aircraft, the fuel fields are left as they are.
        /// </summary>
        public void OnSelectedAircraftChanged()
        {
            ComputeRunwayDisplays();
            if (_wo.Aircraft != null)
            {
                ComputeVMWeights();
                FuelToLoadGallonsMax = _wo.Aircraft.AircraftType.FuelTotalCapacityInGallons;
                if (FuelToLoadGallons > FuelToLoadGallonsMax)
                {
                    FuelToLoadGallons = FuelToLoadGallonsMax;
                }
                else
                {
                    ComputeWeights();
                }
                ComputeWarningText();
            }
        }

        /// <summary>
        /// Rebuilds Loads from the work order's missions and merchandise, sorted by Name. A row
        /// that already existed keeps its Loaded and Required state, and otherwise the stored
        /// action's loads say whether it was loaded and how much. Rows are created with their
        /// owning mission, or with a null mission for merchandise.
        /// </summary>
        public void RefreshPayloads()
        {
            List<VMLoad> loadsBackup = Loads.ToList();
            List<VMLoad> newLoads = new List<VMLoad>();

            foreach (Mission mission in Parent.Missions)
            {
                // Loads whose current airport already equals their destination are left out. Both
                // ids are nullable, so a null on one side only counts as different.
                newLoads.AddRange(mission.Cargos.Where(c => c.DestinationAirportId != c.CurrentAirportId).Select(c => new VMLoad(mission, c, this)));
                newLoads.AddRange(mission.Charters.Where(c => c.DestinationAirportId != c.CurrentAirportId).Select(c => new VMLoad(mission, c, this)));
            }

            foreach (Cargo c in Parent.MerchandisesCargos)
            {
                newLoads.Add(new VMLoad(null, c, this));
            }

            foreach (Charter c in Parent.MerchandisesCharters)
            {
                newLoads.Add(new VMLoad(null, c, this));
            }
            newLoads = newLoads.OrderBy(l => l.Name).ToList<VMLoad>();

            foreach (VMLoad load in newLoads)
            {
                // New rows have finished InternInit, so without this flag each copied Loaded or
                // Value would call ComputeWeights while Loads still holds the previous list.
                load.DisablePropChanged = true;
                VMLoad existingLoad = loadsBackup.FirstOrDefault(l => l.CharterId == load.CharterId && l.CargoId == load.CargoId);

                if (existingLoad != null)
                {
                    load.Loaded = existingLoad.Loaded;
                    load.Required = existingLoad.Required;
                }
                else
                {
                    // A load stored on the action is ticked as loaded, and its stored amount
                    // becomes Value.
                    if (WorkOrderAction.Loads != null)
                    {
                        WorkOrderActionLoad wal = WorkOrderAction.Loads.FirstOrDefault(l => l.CharterId == load.CharterId && l.CargoId == load.CargoId);
                        if (wal != null)
                        {
                            load.Loaded = true;
                            load.Required = wal.Required;
                            if (load.CharterId.HasValue)
                            {
                                load.Value = wal.PassengerNumber;
                            }
                            else if (load.CargoId.HasValue)
                            {
                                if (load.Cargo.Merchandise == null)
                                {
                                    load.Value = (int)wal.CargoWeight;
                                }
                                else
                                {
                                    // Stored cargo weight is turned back into units with integer
                                    // division, so a weight of 260 at 50 per unit gives 5.
                                    load.Value = (int)wal.CargoWeight / load.Cargo.Merchandise.MerchandiseType.WeightPerUnit;
                                }
                            }
                        }
                    }
                }

                load.DisablePropChanged = false;
            }

            Loads = newLoads;
            ComputeLoadsCreateLeg();

            _loadsInited = true;
        }

        /// <summary>
        /// Adds this leg's distance, ETE and needed fuel to the previous leg's running totals, for
        /// example a previous total of 120 NM plus 80 NM gives 200. The previous leg's totals must
        /// already be current, so legs are computed in list order. If this leg is not in
        /// Parent.Actions, IndexOf returns -1 and ElementAt(-2) throws.
        /// </summary>
        public void ComputeCumuls()
        {

            if (Parent.Actions.First() == this)
            {
                DistanceCumul = Distance;
                ETEHoursCumul = ETEHours;
                FuelNeededToLoadGallonsCumul = FuelNeededToLoadGallons;
            }
            else
            {
                int curIndex = Parent.Actions.IndexOf(this);
                VMWorkOrderAction prev = Parent.Actions.ElementAt(curIndex - 1);
                DistanceCumul = prev.DistanceCumul + Distance;
                ETEHoursCumul = prev.ETEHoursCumul + ETEHours;
                FuelNeededToLoadGallonsCumul = prev.FuelNeededToLoadGallonsCumul + FuelNeededToLoadGallons;
            }
        }

        /// <summary>
        /// A finished leg shows no load summary.
        /// </summary>
        private void ComputeTransportedLoadsDisplay(int numberOfCargos, int numberOfCharters)
        {
            if (WorkOrderAction.Status == WorkOrderActionStatus.Finished)
            {
                TransportedLoadsDisplay = null;
            }
            else
            {
                TransportedLoadsDisplay = string.Format("{0} cargo + {1} PAXs.", numberOfCargos, numberOfCharters);
            }
        }

        /// <summary>
        /// Works out where and when this leg departs, then its distance, ETD, ETA and ETE, the
        /// distance to the alternate and finally the fuel needed. The first leg departs from the
        /// work order's departure airport at the later of now and the start date. A later leg
        /// departs from the previous leg's destination, or from its alternate when it finished
        /// there, at the previous ETA. A recorded start or end time replaces the estimate.
        /// </summary>
        public void ComputeDepartureAirportAndDistanceDisplay()
        {
            Airport departureAirport = null;
            DateTime dep = new DateTime();
            if (_workOrderAction.StartedTime.HasValue)
            {
                dep = _workOrderAction.StartedTime.Value;
            }

            if (Parent.Actions.First() == this)
            {
                departureAirport = Parent.DepartureAirport;
                if (!_workOrderAction.StartedTime.HasValue)
                {
                    if (DateTime.UtcNow > Parent.StartDate)
                    {
                        dep = DateTime.UtcNow;
                    }
                    else
                    {
                        dep = Parent.StartDate;
                    }
                }
            }
            else
            {
                int curIndex = Parent.Actions.IndexOf(this);
                VMWorkOrderAction prev = Parent.Actions.ElementAt(curIndex - 1);
                if (prev.WorkOrderAction.FinishedAtAlternate)
                {
                    departureAirport = prev.AlternateAirport;
                }
                else
                {
                    departureAirport = prev.DestinationAirport;
                }
                if (!_workOrderAction.StartedTime.HasValue)
                {
                    dep = prev.ETA;
                    if (prev.ForceCrewToRestAtEnd)
                    {
                        // A previous leg that forces crew rest delays this leg by 8 hours, so a
                        // previous ETA of 14:00 gives an ETD of 22:00.
                        dep = dep.AddHours(8);
                    }
                }
            }
            ETD = dep;

            // When the aircraft, destination or departure is missing, distance and ETE become 0
            // and the texts become empty, while ETA keeps its last value.
            if (_wo.Aircraft != null && DestinationAirport != null && departureAirport != null)
            {
                Distance = SharedFormulae.ComputeDistance(DestinationAirport.Latitude, DestinationAirport.Longitude, departureAirport.Latitude, departureAirport.Longitude);
                if (_workOrderAction.StartedTime.HasValue)
                {
                    ETDDisplay = string.Format("ATD: {0:HH:mm}", ETD);
                }
                else
                {
                    ETDDisplay = string.Format("ETD: {0:HH:mm}", ETD);
                }

                if (_workOrderAction.EndedTime.HasValue)
                {
                    ETA = _workOrderAction.EndedTime.Value;
                    ETADisplay = string.Format("ATA: {0:HH:mm}", ETA);
                }
                else
                {
                    // Flight time is distance over the design cruise speed plus 30 minutes. For
                    // example, 300 NM at 150 kt gives 2 h plus 0.5 h, so an ETD of 10:00 gives an
                    // ETA of 12:30.
                    double speed = _wo.Aircraft.AircraftType.designSpeedVC;
                    TimeSpan duration = TimeSpan.FromHours(Distance / speed);
                    //1/2 extra

                    duration = duration.Add(TimeSpan.FromMinutes(30));

                    ETA = dep.Add(duration);
                    ETADisplay = string.Format("ETA: {0:HH:mm}", ETA);
                }
                // For a leg with recorded start and end times, this is the actual duration.
                ETEHours = (ETA - ETD).TotalHours;
            }
            else
            {
                Distance = 0;
                ETEHours = 0;
                ETDDisplay = "";
                ETADisplay = "";
            }


            // When either airport is missing, DistanceToAlternate keeps its previous value.
            if (AlternateAirport != null && DestinationAirport != null)
            {
                DistanceToAlternate = SharedFormulae.ComputeDistance(DestinationAirport.Latitude, DestinationAirport.Longitude, AlternateAirport.Latitude, AlternateAirport.Longitude);
            }


            // Assigned only when the id changes, so the DepartureAirport handler (highlights,
            // displayed loads, fuel) does not rerun on every recompute.
            if (DepartureAirport == null || DepartureAirport.Id != departureAirport?.Id)
            {
                DepartureAirport = departureAirport;
            }

            ComputeFuelNeeded();

        }
        /// <summary>
        /// Returns until an aircraft is chosen and RefreshPayloads has run. Fuel weight becomes
        /// endurance through the cruise fuel flow, and endurance becomes range at the design cruise
        /// speed. For example, 600 lbs at 60 per hour gives 10 h, and at 150 kt that is 1500 NM, or
        /// 1425 NM when half an hour is kept in reserve (floored at 0 h).
        /// </summary>
        public void ComputeWeights()
        {
            if (Parent.Aircraft == null || !_loadsInited)
            {
                return;
            }
            ComputeVMWeights();

            FuelWeight = SharedFormulae.FuelGallonsToLbs(Parent.Aircraft.AircraftType.fuelType, FuelToLoadGallons);
            double totalHours = FuelWeight / Parent.Aircraft.AircraftType.estimatedCruiseFF;
            RangeNM = Parent.Aircraft.AircraftType.designSpeedVC * totalHours;
            RangeNMWithReserve = Parent.Aircraft.AircraftType.designSpeedVC * Math.Max(0, totalHours - 0.5);

            int numberOfCargos = Loads.Count(l => l.Loaded && l.CargoId.HasValue);
            // Passenger count uses each loaded charter's full MaxValue, plus every selected
            // employee traveling as a passenger.
            int numberOfCharters = Loads.Where(l => l.Loaded && l.CharterId.HasValue).Sum(l => l.MaxValue)
                + AllEmployeesAsPassengers.Count(e => e.Selected);
            ComputeTransportedLoadsDisplay(numberOfCargos, numberOfCharters);

            Parent.ComputeNeededAttendants();

        }

        public void ComputeDisplayedLoads(bool force = false)
        {
            // Strictly refresh DisplayedLoads
            // Disable list change notification because it takes a heavy toll on UI
            if (!_loadsInited)
            {
                return;
            }
            // Skips the rebuild when neither ShowAllLoads nor the departure airport changed since
            // the last run, unless force is set.
            if (!force && _lastShowAllLoads == ShowAllLoads && _lastDepartureAirportId == DepartureAirport?.Id)
            {
                return;
            }
            DisplayedLoads.StopNotifications();
            DisplayedLoads.Clear();
            if (!ShowAllLoads)
            {
                if (DepartureAirport != null)
                {
                    // Shows loads that are ticked, that are at the departure airport, or that are
                    // aboard an aircraft parked there. With ShowAllLoads off and no departure
                    // airport, the list stays empty.
                    DisplayedLoads.AddRange(Loads.Where(l => l.Loaded || ((l.CurrentAirport != null && l.CurrentAirport.Id == DepartureAirport.Id) || (l.CurrentAircraft != null && l.CurrentAircraft.CurrentAirportId == DepartureAirport.Id))));
                }
            }
            else
            {
                DisplayedLoads.AddRange(Loads);
            }

            _lastShowAllLoads = ShowAllLoads;
            _lastDepartureAirportId = DepartureAirport?.Id;

            DisplayedLoads.ResumeNotifications();
        }
        /// <summary>
        /// Re-runs each row's enable checks, for example after the selected pilot changes. This can
        /// untick rows that become disabled.
        /// </summary>
        public void ComputeLoadsEnabled()
        {
            foreach (VMLoad load in Loads)
            {
                load.ComputeIsEnabled();
            }
        }
        /// <summary>
        /// Refreshes each row's CanCreateLeg after this leg's destination or the load list changes.
        /// </summary>
        public void ComputeLoadsCreateLeg()
        {
            foreach (VMLoad load in Loads)
            {
                load.ComputeCanAddLeg();
            }
        }


        /// <summary>
        /// Refreshes the row highlights against this leg's current departure and destination.
        /// </summary>
        public void ComputeLoadIsHighlighted()
        {
            foreach (VMLoad load in Loads)
            {
                load.ComputeIsHighlighted();
            }
        }

        /// <summary>
        /// Rebuilds the visible list of selected employees in one batch, so the UI receives a
        /// single refresh instead of one per item.
        /// </summary>
        public void ComputeSelectedEmployeesAsPassengers()
        {
            SelectedEmployeesAsPassengers.StopNotifications();
            SelectedEmployeesAsPassengers.Clear();
            SelectedEmployeesAsPassengers.AddRange(EmployeesAsPassengers.Where(a => a.Selected));
            SelectedEmployeesAsPassengers.ResumeNotifications();
        }
        /// <summary>
        /// The fuel target turns red when it is below the fuel needed; otherwise it uses the
        /// palette's main foreground color.
        /// </summary>
        private void ComputeFuelNeededValid()
        {
            bool valid = FuelToLoadGallons >= FuelNeededToLoadGallons;
            FuelToLoadGallonsColor = valid ? ConstPalette.MainForegroundColor.ToString() : "Red";
        }

        /// <summary>
        /// Chooses the departure point, which is the work order's departure for the first leg,
        /// otherwise the previous leg's destination, or its alternate when that leg finished there.
        /// Needed fuel covers departure to destination, destination to alternate, and half an hour
        /// at cruise speed. For example, 200 NM plus 40 NM plus 80 NM of reserve at 160 kt is 2 h,
        /// and at 50 lbs per hour that is 100 lbs before conversion to gallons. The estimated
        /// consumption covers only the first 200 NM, which is 62.5 lbs.
        /// </summary>
        private void ComputeFuelNeeded()
        {
            if (Parent.Actions == null || Parent.Actions.Count == 0)
            {
                return;
            }
            double? lat = null;
            double? lon = null;
            Airport computeFuelNeededFromAirport = null;
            if (Parent.Actions.First() == this)
            {
                if (Parent.DepartureAirport != null)
                {
                    lat = Parent.DepartureAirport.Latitude;
                    lon = Parent.DepartureAirport.Longitude;
                    computeFuelNeededFromAirport = Parent.DepartureAirport;
                }
            }
            else
            {
                int curIndex = Parent.Actions.IndexOf(this);
                if (curIndex >= 1)
                {
                    VMWorkOrderAction prev = Parent.Actions.ElementAt(curIndex - 1);
                    if (prev.WorkOrderAction.Status == WorkOrderActionStatus.Finished && prev.WorkOrderAction.FinishedAtAlternate)
                    {
                        lat = prev.AlternateAirport?.Latitude;
                        lon = prev.AlternateAirport?.Longitude;
                        computeFuelNeededFromAirport = prev.AlternateAirport;
                    }
                    else
                    {
                        lat = prev.DestinationAirport?.Latitude;
                        lon = prev.DestinationAirport?.Longitude;
                        computeFuelNeededFromAirport = prev.DestinationAirport;
                    }
                }
            }
            if (DestinationAirport != null && AlternateAirport != null && lat.HasValue && lon.HasValue && _wo.Aircraft != null)
            {
                double distBefore = SharedFormulae.ComputeDistance(lat.Value, lon.Value,
              DestinationAirport.Latitude, DestinationAirport.Longitude);

                double distAfterToAlt = SharedFormulae.ComputeDistance(DestinationAirport.Latitude, DestinationAirport.Longitude,
                    AlternateAirport.Latitude, AlternateAirport.Longitude);

                double reserveDist = _wo.Aircraft.AircraftType.designSpeedVC * 0.5;

                double dist = distBefore + distAfterToAlt + reserveDist;

                double hrs = dist / _wo.Aircraft.AircraftType.designSpeedVC;

                double lbs = hrs * _wo.Aircraft.AircraftType.estimatedCruiseFF;

                double distBeforeHrs = distBefore / _wo.Aircraft.AircraftType.designSpeedVC;
                double distBeforeLbs = distBeforeHrs * _wo.Aircraft.AircraftType.estimatedCruiseFF;
                this.EstimatedFuelConsumptionGallons = SharedFormulae.FuelLbsToGallons(_wo.Aircraft.AircraftType.fuelType, distBeforeLbs);

                this.FuelNeededToLoadGallons = SharedFormulae.FuelLbsToGallons(_wo.Aircraft.AircraftType.fuelType, lbs);

                // The duration in the tooltip leaves out the half-hour reserve, while the gallons
                // figure includes it.
                this.FuelNeededTooltip = string.Format("Distance from {0} to {1}: {2:N0} NM\r\nDistance from {3} to {4}: {5:N0} NM\r\nTotal distance: {6:N0} NM\r\n\r\nEstimated flight duration: {7:N1} hours\r\nEstimated Fuel Consumption (including 30min reserve): {8:N1} gallons",
                    computeFuelNeededFromAirport.ICAO, DestinationAirport.ICAO, distBefore,
                    DestinationAirport.ICAO, AlternateAirport.ICAO, distAfterToAlt,
                    distBefore + distAfterToAlt, (distBefore + distAfterToAlt) / _wo.Aircraft.AircraftType.designSpeedVC,
                    this.FuelNeededToLoadGallons);
            }
            else
            {
                // With any input missing, the need becomes 0, so any target passes the color
                // check.
                this.FuelNeededToLoadGallons = 0;
                this.FuelNeededTooltip = null;
            }
            ComputeFuelNeededValid();
        }

        /// <summary>
        /// Up is allowed only when the leg is not first and the leg above is not finished. Down is
        /// allowed when the leg is not last. Both require CanEdit. The alternate-leg button is
        /// offered only when this leg finished at its alternate and the next leg does not already
        /// fly to the same destination.
        /// </summary>
        private void ComputeMoveUpDownAndAlternateLeg()
        {
            int curIndex = Parent.Actions.IndexOf(this);
            if (Parent.Actions.Count > 0 && CanEdit)
            {
                CanGoUp = curIndex > 0 && Parent.Actions.ElementAt(curIndex - 1).WorkOrderAction.Status != WorkOrderActionStatus.Finished;
                CanGoDown = curIndex < Parent.Actions.Count - 1;
            }
            else
            {
                CanGoUp = false;
                CanGoDown = false;
            }
            if (AlternateAirport != null && DestinationAirport != null)
            {
                VMWorkOrderAction next = null;
                if (Parent.Actions.Count > (curIndex + 1))
                {
                    next = Parent.Actions.ElementAt(curIndex + 1);
                }

                if (next != null && next.DestinationAirport?.Id == DestinationAirport.Id)
                {
                    CanInsertAlternateLeg = false;
                }
                else
                {
                    CanInsertAlternateLeg = WorkOrderAction.Status == WorkOrderActionStatus.Finished && WorkOrderAction.FinishedAtAlternate;
                }

                if (CanInsertAlternateLeg)
                {
                    // The button text names the alternate as the start and this leg's destination
                    // as the end of the new leg.
                    AlternateLegButtonDisplay = "Create a leg from " + AlternateAirport.ICAO + " to " + DestinationAirport.ICAO;
                }
            }
            else
            {
                CanInsertAlternateLeg = false;
                AlternateLegButtonDisplay = null;
            }
        }

        /// <summary>
        /// Does nothing before Inited. Without fuel loading, the target becomes the estimated
        /// remaining fuel, floored at 0. Otherwise it takes the larger of the fuel needed and the
        /// fuel already on board, capped at the tank. For example, a need of 80 with 50 on board
        /// and a capacity of 70 gives 70.
        /// </summary>
        private void UpdateFuelToLoad()
        {
            if (!Inited)
            {
                return;
            }
            double newFuel = 0;
            if (DontLoadFuel)
            {
                newFuel = Math.Max(0, EstimatedFuelGallonsAtDeparture);
            }
            else
            {
                newFuel = Math.Max(FuelNeededToLoadGallons, EstimatedFuelGallonsAtDeparture);
                if (newFuel > FuelToLoadGallonsMax)
                {
                    newFuel = FuelToLoadGallonsMax;
                }
            }
            FuelToLoadGallons = newFuel;
        }

        /// <summary>
        /// Moves the leg one place earlier on the UI thread, then renumbers the legs and selects
        /// this one. The index is read before the move.
        /// </summary>
        private void Up()
        {
            int currentIndex = Parent.Actions.IndexOf(this);
            if (currentIndex > 0)
            {
                ViewModelBase.InvokeOnUIThread(delegate
               {
                   Parent.Actions.Remove(this);
                   Parent.Actions.Insert(currentIndex - 1, this);
                   Parent.ComputeOrders();
                   Parent.SelectedAction = this;
               });
            }

        }

        /// <summary>
        /// Moves the leg one place later, with the same steps as Up.
        /// </summary>
        private void Down()
        {
            int currentIndex = Parent.Actions.IndexOf(this);
            if (currentIndex < Parent.Actions.Count - 1)
            {
                ViewModelBase.InvokeOnUIThread(delegate
                {
                    Parent.Actions.Remove(this);
                    Parent.Actions.Insert(currentIndex + 1, this);
                    Parent.ComputeOrders();
                    Parent.SelectedAction = this;
                });
            }
        }

        /// <summary>
        /// Asks for confirmation first. After removal, the first remaining leg is selected (null
        /// when none remain), and orders and distances are recomputed for the legs that are left.
        /// </summary>
        private void Delete()
        {
            ViewModelBase.InvokeOnUIThread(delegate
            {
                if (MessageBox.Show(Application.Current.MainWindow, "Delete this leg ?", "BrariTec", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    Parent.Actions.Remove(this);
                    Parent.SelectedAction = Parent.Actions.FirstOrDefault();
                    Parent.ComputeOrders();
                    Parent.ComputeDistances();
                }
            });
        }

        /// <summary>
        /// Inserts a leg right after this one that flies to this leg's planned destination. Because
        /// this leg finished at its alternate, the new leg departs from there.
        /// </summary>
        private void CreateAlternateLeg()
        {
            if (CanInsertAlternateLeg)
            {
                int index = Parent.Actions.IndexOf(this) + 1;
                Parent.CMDCreateAction(index, WorkOrderAction.FlyDestinationAirportId);
            }
        }

        /// <summary>
        /// Parent.Aircraft must be non-null, which the callers check first. Each list holds every
        /// ticked cargo or charter, merchandise or not, and is passed with the fuel target, the
        /// crew counts and whether a pilot and copilot are chosen.
        /// </summary>
        private void ComputeVMWeights()
        {
            Aircraft aircraft = Parent.Aircraft.Aircraft;
            List<Cargo> loadedCargosWithoutMerchandise = Loads.Where(l => l.Cargo != null && l.Loaded).Select(l => l.Cargo).ToList();
            List<Charter> loadedChartersWithoutMerchandise = Loads.Where(l => l.Charter != null && l.Loaded).Select(l => l.Charter).ToList();
            int numberOfEmployeesAtPrimaryCrew = Parent.Attendants.Count(a => a.Selected);
            int numberOfEmployeesAsPassengers = AllEmployeesAsPassengers.Count(a => a.Selected);
            bool copilot = Parent.SelectedCopilot != null;
            bool pilot = Parent.SelectedPilot != null;
            VMAircraftWeights.ComputeWeights(aircraft, loadedCargosWithoutMerchandise, loadedChartersWithoutMerchandise, FuelToLoadGallons, numberOfEmployeesAtPrimaryCrew, numberOfEmployeesAsPassengers, pilot, copilot);

        }

        /// <summary>
        /// Republishes the full employee list in one batch.
        /// </summary>
        public void UpdateEmployees()
        {
            EmployeesAsPassengers.StopNotifications();
            EmployeesAsPassengers.Clear();
            EmployeesAsPassengers.AddRange(AllEmployeesAsPassengers);
            EmployeesAsPassengers.ResumeNotifications();
        }

        /// <summary>
        /// A recorded fuel-on-board value wins over any estimate. Otherwise the first leg starts
        /// with the aircraft's current fuel, or 0 without an aircraft. A later leg starts with what
        /// the previous leg carried, minus its consumption. For example, a target of 100 gal with
        /// 35 consumed leaves 65. The result can go negative. The previous leg must be computed
        /// first.
        /// </summary>
        public void ComputeEstimatedFuelGallonsAtDeparture()
        {
            if (WorkOrderAction.ActualFOBAtDepartureBeforeRefuel != null)
            {
                EstimatedFuelGallonsAtDepartureLabel = "FOB before refuel:";
                EstimatedFuelGallonsAtDeparture = WorkOrderAction.ActualFOBAtDepartureBeforeRefuel.Value;
                return;
            }
            else
            {
                EstimatedFuelGallonsAtDepartureLabel = "Estimated FOB at departure:";
            }
            int curIndex = Parent.Actions.IndexOf(this);
            if (curIndex == 0)
            {
                if (Parent.Aircraft != null)
                {
                    EstimatedFuelGallonsAtDeparture = Parent.Aircraft.Aircraft.fuelTotalGallons;
                }
                else
                {
                    EstimatedFuelGallonsAtDeparture = 0;
                }
            }
            else
            {
                VMWorkOrderAction prev = Parent.Actions.ElementAt(curIndex - 1);
                if (prev.DontLoadFuel)
                {
                    EstimatedFuelGallonsAtDeparture = prev.EstimatedFuelGallonsAtDeparture - prev.EstimatedFuelConsumptionGallons;
                }
                else
                {
                    EstimatedFuelGallonsAtDeparture = prev.FuelToLoadGallons - prev.EstimatedFuelConsumptionGallons;
                }
            }
        }

        /// <summary>
        /// The 100-hour check warns when the hours left before inspection, minus the cumulative
        /// flight time through this leg, reach zero. For example, 3.5 h left against a cumulative 4
        /// h warns. The annual check warns when the first anniversary of the last checkup falls
        /// before this leg's ETA. With no aircraft, there are no warnings.
        /// </summary>
        private void ComputeWarningText()
        {
            if (Parent.Aircraft == null)
            {
                WarningText = null;
                return;
            }
            Aircraft ac = Parent.Aircraft.Aircraft;
            List<string> warnings = new List<string>();
            if (ac.HoursBefore100HInspection - ETEHoursCumul <= 0)
            {
                warnings.Add(string.Format("{0} - 100hr inspection may be needed before starting this leg. ({1:N1}hr left)", ac.Identifier, ac.HoursBefore100HInspection));
            }
            if (ac.LastAnnualCheckup.AddYears(1) < ETA)
            {
                warnings.Add(string.Format("{0} - annual inspection may be needed before starting this leg. ({1: MM/dd HH:mm})", ac.Identifier, ac.LastAnnualCheckup.AddYears(1)));
            }
            if (warnings.Count == 0)
            {
                WarningText = null;
            }
            else
            {
                WarningText = string.Join("\n", warnings);
            }
        }
    }
}
