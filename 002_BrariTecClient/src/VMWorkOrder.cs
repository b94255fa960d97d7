/*
 * Presents one work order for editing and running: it wraps a WorkOrder model, offers pilot,
 * copilot and attendant choices built from the global employee data, and turns each stored action
 * into a VMWorkOrderAction leg. From these it derives progression, status colours, ETA, the
 * current leg and map arcs. The constructor creates the collections and commands and then calls
 * LoadCtor, which rebuilds all state from Model. While LoadCtor runs, _init is false, so
 * OnPropertyChanged raises events but skips its cascades. Edits go back to the server through
 * GetWorkOrder and SaveSync, and status changes run in the background, where the returned model
 * replaces Model and LoadCtor runs again. Two nested classes wrap people for the selection lists
 * and derive availability from class certifications.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Data;
using BrariTec.Api;
using System.Windows.Controls;
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
    /// <summary>
    /// Each leg is created with a reference back to this instance, and each attendant wrapper calls
    /// back into ComputeWeights and UpdateSelectedAttendants. Changes therefore flow both ways
    /// between the work order and its children.
    /// </summary>
    public class VMWorkOrder : BaseViewModel
    {
        /// <summary>
        /// Index values for SelectedTabIndex. Only TAB_LEGS is used by name here. The constructor
        /// and CMDDetail write the literal 0, which equals TAB_AIRCRAFT_CREW.
        /// </summary>
        public const int TAB_AIRCRAFT_CREW = 0;
        public const int TAB_LEGS = 1;
        public const int TAB_MAP = 2;

        private String _name;
        private String _statusDisplay;
        private String _statusTitle;
        private DateTime _startDate;
        private String _startDateDisplay;
        /// <summary>
        /// Holds a value from 0 to 1, set only in LoadCtor from the statuses of the model's
        /// actions.
        /// </summary>
        private Double _progressionFactor;
        private VMPilot _selectedPilot;
        private VMPilot _selectedCopilot;
        private bool _canSelectCopilot;
        private bool _canSelectAttendants;
        private VMWorkOrderAction _selectedAction;
        private bool _canStart;
        private bool _canPause;
        private bool _canEdit;
        private String _statusColor;
        private String _statusForegroundColor;
        private Airport _departureAirport;
        private int _neededAttendants;
        private int _selectedAttendantsCount;
        private String _etaDisplay;
        private String _eteDisplay;
        private DateTime _eta;
        private bool _canCopyWorkOrderCrew;
        private VMWorkOrder _selectedOtherWorkOrder;
        private Double _distance;
        private VMWorkOrderAction _currentLeg;
        private VMGlobalAircraft _aircraft;
        private String _aircraftClassBackgroundColor;
        private String _aircraftClassForegroundColor;
        private bool _showLegsEditionButtons;
        private bool _mapIsVisible;
        private int _selectedTabIndex;
        private bool _showNonAiPilotWarning;
        /// <summary>
        /// Full pilot and copilot lists rebuilt by ComputeEmployees. Pilots and Copilots are
        /// reordered copies of these lists. UpdateEmployees returns early while _allPilots is still
        /// null.
        /// </summary>
        private List<VMPilot> _allPilots;
        private List<VMPilot> _allCopilots;
        /// <summary>
        /// False while LoadCtor rebuilds state, so setters called during a load don't start the
        /// cascades in OnPropertyChanged. It stays false from construction until the first LoadCtor
        /// finishes.
        /// </summary>
        private bool _init;

        public String Name { get { return _name; } set { _name = value; this.OnPropertyChanged("Name"); } }
        public String StatusDisplay { get { return _statusDisplay; } set { _statusDisplay = value; this.OnPropertyChanged("StatusDisplay"); } }
        public String StatusTitle { get { return _statusTitle; } set { _statusTitle = value; this.OnPropertyChanged("StatusTitle"); } }
        public DateTime StartDate { get { return _startDate; } set { _startDate = value; this.OnPropertyChanged("StartDate"); } }
        public String StartDateDisplay { get { return _startDateDisplay; } set { _startDateDisplay = value; this.OnPropertyChanged("StartDateDisplay"); } }
        public Double ProgressionFactor { get { return _progressionFactor; } set { _progressionFactor = value; this.OnPropertyChanged("ProgressionFactor"); } }

        public VMPilot SelectedPilot { get { return _selectedPilot; } set { _selectedPilot = value; this.OnPropertyChanged("SelectedPilot"); } }
        public VMPilot SelectedCopilot { get { return _selectedCopilot; } set { _selectedCopilot = value; this.OnPropertyChanged("SelectedCopilot"); } }
        public bool CanSelectCopilot { get { return _canSelectCopilot; } set { _canSelectCopilot = value; this.OnPropertyChanged("CanSelectCopilot"); } }
        public bool CanSelectAttendants { get { return _canSelectAttendants; } set { _canSelectAttendants = value; this.OnPropertyChanged("CanSelectAttendants"); } }
        public VMWorkOrderAction SelectedAction { get { return _selectedAction; } set { _selectedAction = value; this.OnPropertyChanged("SelectedAction"); } }

        public bool CanStart { get { return _canStart; } set { _canStart = value; this.OnPropertyChanged("CanStart"); } }
        public bool CanPause { get { return _canPause; } set { _canPause = value; this.OnPropertyChanged("CanPause"); } }
        public bool CanEdit { get { return _canEdit; } set { _canEdit = value; this.OnPropertyChanged("CanEdit"); } }

        public String StatusColor { get { return _statusColor; } set { _statusColor = value; this.OnPropertyChanged("StatusColor"); } }
        public String StatusForegroundColor { get { return _statusForegroundColor; } set { _statusForegroundColor = value; this.OnPropertyChanged("StatusForegroundColor"); } }

        public Airport DepartureAirport { get { return _departureAirport; } set { _departureAirport = value; this.OnPropertyChanged("DepartureAirport"); } }

        public int NeededAttendants { get { return _neededAttendants; } set { _neededAttendants = value; this.OnPropertyChanged("NeededAttendants"); } }
        public int SelectedAttendantsCount { get { return _selectedAttendantsCount; } set { _selectedAttendantsCount = value; this.OnPropertyChanged("SelectedAttendantsCount"); } }

        public String ETADisplay { get { return _etaDisplay; } set { _etaDisplay = value; this.OnPropertyChanged("ETADisplay"); } }
        public String ETEDisplay { get { return _eteDisplay; } set { _eteDisplay = value; this.OnPropertyChanged("ETEDisplay"); } }
        public DateTime ETA { get { return _eta; } set { _eta = value; this.OnPropertyChanged("ETA"); } }

        public bool CanCopyWorkOrderCrew { get { return _canCopyWorkOrderCrew; } set { _canCopyWorkOrderCrew = value; this.OnPropertyChanged("CanCopyWorkOrderCrew"); } }
        public VMWorkOrder SelectedOtherWorkOrder { get { return _selectedOtherWorkOrder; } set { _selectedOtherWorkOrder = value; this.OnPropertyChanged("SelectedOtherWorkOrder"); } }

        public Double Distance { get { return _distance; } set { _distance = value; this.OnPropertyChanged("Distance"); } }
        public VMWorkOrderAction CurrentLeg { get { return _currentLeg; } set { _currentLeg = value; this.OnPropertyChanged("CurrentLeg"); } }
        public VMGlobalAircraft Aircraft { get { return _aircraft; } set { _aircraft = value; this.OnPropertyChanged("Aircraft"); } }

        public String AircraftClassBackgroundColor { get { return _aircraftClassBackgroundColor; } set { _aircraftClassBackgroundColor = value; this.OnPropertyChanged("AircraftClassBackgroundColor"); } }
        public String AircraftClassForegroundColor { get { return _aircraftClassForegroundColor; } set { _aircraftClassForegroundColor = value; this.OnPropertyChanged("AircraftClassForegroundColor"); } }

        public bool ShowLegsEditionButtons { get { return _showLegsEditionButtons; } set { _showLegsEditionButtons = value; this.OnPropertyChanged("ShowLegsEditionButtons"); } }
        public bool MapIsVisible { get { return _mapIsVisible; } set { _mapIsVisible = value; this.OnPropertyChanged("MapIsVisible"); } }

        public int SelectedTabIndex { get { return _selectedTabIndex; } set { _selectedTabIndex = value; this.OnPropertyChanged("SelectedTabIndex"); } }

        public bool ShowNonAiPilotWarning { get { return _showNonAiPilotWarning; } set { _showNonAiPilotWarning = value; this.OnPropertyChanged("ShowNonAiPilotWarning"); } }

        /// <summary>
        /// Set once in the constructor from whether a VA is current. ShowVAPermissions below uses
        /// the same test.
        /// </summary>
        public bool ShowVAColumn { get; set; }

        public ObservableRangeCollection<VMPilot> Pilots { get; set; }
        public ObservableRangeCollection<VMPilot> Copilots { get; set; }
        public ObservableRangeCollection<VMSelectablePeople> Attendants { get; set; }
        public ObservableRangeCollection<VMSelectablePeople> SelectedAttendants { get; set; }
        public ObservableRangeCollection<VMWorkOrderAction> Actions { get; set; }
        public ObservableRangeCollection<VMWorkOrder> OtherWorkOrders { get; set; }
        public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }
        public ObservableRangeCollection<PathData> PathData { get; set; }
        public ObservableRangeCollection<AirportMapVM> MapAirports { get; set; }

        public BaseCommand CreateActionCommand { get; set; }
        public BaseCommand DeleteCommand { get; set; }
        public BaseCommand DeleteAndGoBackCommand { get; set; }
        public BaseCommand StartFromParentCommand { get; set; }
        public BaseCommand StartCommand { get; set; }
        public BaseCommand PauseCommand { get; set; }
        public BaseCommand CopyCrewCommand { get; set; }
        public BaseCommand DetailCommand { get; set; }
        public BaseCommand SaveCommand { get; set; }
        public BaseCommand GoToLegsTabCommand { get; set; }

        public List<Cargo> MerchandisesCargos { get; set; }
        public List<Charter> MerchandisesCharters { get; set; }
        public List<Mission> Missions { get; set; }
        public WorkOrder Model { get; set; }
        public VMWorkOrders ParentVM { get; set; }
        public VMMapData VMMapData { get; set; }

        public bool ShowVAPermissions { get; set; }

        /// <summary>
        /// Every collection is created before LoadCtor runs, because LoadCtor and the methods it
        /// calls fill these collections in place rather than replacing them. Properties assigned
        /// here fire OnPropertyChanged while _init still has its default false, so they don't
        /// cascade.
        /// </summary>
        public VMWorkOrder(WorkOrder o, VMWorkOrders parentVM, List<Mission> missions, List<Cargo> merchandisesCargos, List<Charter> merchandisesCharters)
        {
            Pilots = new ObservableRangeCollection<VMPilot>();
            Copilots = new ObservableRangeCollection<VMPilot>();
            Attendants = new ObservableRangeCollection<VMSelectablePeople>();
            Actions = new ObservableRangeCollection<VMWorkOrderAction>();
            OtherWorkOrders = new ObservableRangeCollection<VMWorkOrder>();
            Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            PathData = new ObservableRangeCollection<PathData>();
            MapAirports = new ObservableRangeCollection<AirportMapVM>();

            SelectedAttendants = new ObservableRangeCollection<VMSelectablePeople>();

            // Aircraft and airport layers of this map data are switched off, so the map shows this
            // work order's own MapAirports and PathData.
            VMMapData = new VMMapData(false, true, false, true);
            VMMapData.ShowAircrafts = false;
            VMMapData.ShowAirports = false;

            SelectedTabIndex = 0;

            // Both VA flags depend only on GlobalData.Instance.CurrentVA at construction and don't
            // follow later changes.
            ShowVAColumn = GlobalData.Instance.CurrentVA != null;

            // Placeholder colours until ComputeAircraftClassColors and ComputeStatus fill them in
            // during LoadCtor.
            AircraftClassBackgroundColor = "Transparent";
            AircraftClassForegroundColor = "Transparent";
            StatusColor = "Transparent";
            StatusForegroundColor = "Transparent";

            this.ShowVAPermissions = GlobalData.Instance.CurrentVA  != null;

            this.Model = o;
            this.ParentVM = parentVM;
            this.Missions = missions;
            this.MerchandisesCargos = merchandisesCargos;
            this.MerchandisesCharters = merchandisesCharters;

            this.Name = o.Name;
            this.StartDate = o.StartDate;
            this.DepartureAirport = LocalAirportsCache.Instance.GetAirport(o.DepartureAirportId);

            // Paired commands differ only in the goBack flag. The "go back" variants navigate back
            // after a successful server update, while the others stay on the current view.
            CreateActionCommand = new BaseCommand(() => { CMDCreateAction(); });
            DeleteCommand = new BaseCommand(() => { CMDDelete(false); });
            DeleteAndGoBackCommand = new BaseCommand(() => { CMDDelete(true); });
            StartCommand = new BaseCommand(() => { CMDStart(true); });
            StartFromParentCommand = new BaseCommand(() => { CMDStart(false); });
            PauseCommand = new BaseCommand(CMDPause);
            CopyCrewCommand = new BaseCommand(CMDCopyCrew);
            DetailCommand = new BaseCommand(CMDDetail);
            SaveCommand = new BaseCommand(CMDSave);
            GoToLegsTabCommand = new BaseCommand(CMDGoToLegsTab);

            LoadCtor();
        }

        /// <summary>
        /// Rebuilds every derived value from Model, both on construction and after a status change
        /// returns a new model. The order matters: ComputeEmployees must fill _allPilots and
        /// _allCopilots before the crew lookups, Aircrafts must be filled before Aircraft is
        /// chosen, and LoadActions comes last because the legs read the crew, aircraft and
        /// departure airport set above.
        /// </summary>
        private void LoadCtor()
        {
            _init = false;
            this.VMMapData.Init();

            // Legs are emptied without notification before the attendants are rebuilt. Attendant
            // selection changes below call back into ComputeWeights, which then loops over no
            // legs. LoadActions refills the list at the end.
            this.Actions.ClearSilent();

            ComputeEmployees();

            // Marks an attendant as selected when Model has a FlightAttendant crew entry with its
            // id. Each change runs the wrapper's own cascade, which calls UpdateSelectedAttendants
            // on this instance.
            foreach (VMSelectablePeople att in this.Attendants)
            {
                att.Selected = Model.Crews.Any(c => c.Role == FlightCrewRole.FlightAttendant && c.PeopleId == att.Id);
            }
            // The pilot is looked up in _allPilots, which can include VA members. An id missing
            // from that list gives null. When Model has no pilot entry, SelectedPilot is not
            // assigned here and keeps the value it already had.
            WorkOrderCrew pilot = Model.Crews.FirstOrDefault(c => c.Role == FlightCrewRole.Pilot);
            if (pilot != null)
            {
                this.SelectedPilot = _allPilots.FirstOrDefault(p => p.Id == pilot.PeopleId);
            }
            WorkOrderCrew copilot = Model.Crews.FirstOrDefault(c => c.Role == FlightCrewRole.Copilot);
            if (copilot != null)
            {
                // _allCopilots was built while SelectedPilot still held its previous value: null
                // on first construction, or the earlier pilot on a reload. A person who is
                // excluded from that list can't be found here.
                this.SelectedCopilot = _allCopilots.FirstOrDefault(p => p.Id == copilot.PeopleId);
            }
            // Freelance aircraft are left out of the choices, and the rest are sorted by
            // Identifier.
            var aircrafts = GlobalData.Instance.Aircrafts.Where(a => a.Aircraft.IsFreelanceAircraft == false).OrderBy(a => a.Aircraft.Identifier).ToList();
            // Notifications are held while the list is cleared and refilled, so bound controls
            // refresh once instead of once for each item.
            this.Aircrafts.StopNotifications();
            this.Aircrafts.Clear();
            this.Aircrafts.AddRange(aircrafts);
            if (this.Model.AircraftId != null)
            {
                // This assignment happens while _init is false, so the Aircraft branch of
                // OnPropertyChanged doesn't run. Model.Aircraft is left as received and the legs
                // are not notified here.
                this.Aircraft = aircrafts.FirstOrDefault(a => a.Aircraft.Id == this.Model.AircraftId);
            }
            ComputeAircraftClassColors();

            this.Aircrafts.ResumeNotifications(true);

            if (this.Model.Actions.Count == 0)
            {
                this.ProgressionFactor = 0;
            }
            else
            {
                var finishedExecCount = this.Model.Actions.Count(a => a.Status == WorkOrderActionStatus.Finished);
                var executingCount = this.Model.Actions.Count(a => a.Status == WorkOrderActionStatus.InProgress);
                // Finished legs count as 1 and in-progress legs count as 0.5, divided by the
                // total. For example, 4 legs with 1 finished and 1 in progress give (1 + 0.5) / 4
                // = 0.375. The empty branch above avoids dividing by zero.
                this.ProgressionFactor = ((double)finishedExecCount + (0.5 * executingCount)) / (double)this.Model.Actions.Count;
            }

            // UpdateButtons sets CanEdit, and ComputeCanCopyWorkOrderCrew reads it, so these two
            // calls must stay in this order.
            UpdateButtons();

            ComputeCanCopyWorkOrderCrew();

            this.ComputeStatus();
            // UpdateEmployees reorders the pilot lists around the departure airport and selects
            // the chosen people again by id. UpdateEmployeesAircraft then refreshes availability
            // against the current aircraft.
            this.UpdateEmployees();

            this.UpdateEmployeesAircraft();

            this.ComputeStartDateDisplay();

            this.UpdateSelectedAttendants();

            this.LoadActions();

            // Cascades start from here. Later changes to pilot, aircraft, departure airport or
            // selected leg propagate to the legs.
            _init = true;
        }

        /// <summary>
        /// The base event is raised first, so bindings update even during a load. Most handled
        /// properties return after their branch. SelectedPilot and SelectedCopilot fall through,
        /// but no later branch matches them.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (!_init)
            {
                return;
            }

            // A pilot change can change which loads each leg may take, and the weights. If the new
            // pilot is also the copilot, the copilot is cleared. That raises SelectedCopilot,
            // whose branch then finds no clash. The warning shows when the pilot is linked to a
            // user account (UserID set).
            if (propertyName == "SelectedPilot")
            {
                foreach (VMWorkOrderAction act in this.Actions)
                {
                    act.ComputeLoadsEnabled();
                }
                if (SelectedPilot != null && SelectedCopilot != null && SelectedPilot.Id == SelectedCopilot.Id)
                {
                    SelectedCopilot = null;
                }
                this.ComputeWeights();

                this.ShowNonAiPilotWarning = SelectedPilot != null && SelectedPilot.People.UserID != null;
            }
            if (propertyName == "SelectedCopilot")
            {
                // Mirrors the pilot rule: choosing the current pilot as copilot clears the pilot
                // instead.
                if (SelectedPilot != null && SelectedCopilot != null && SelectedPilot.Id == SelectedCopilot.Id)
                {
                    SelectedPilot = null;
                }
                this.ComputeWeights();
            }
            // Copying a crew needs a source work order and an editable work order. An aircraft
            // change can also change the source list through UpdateOtherWorkOrdersToCopyCrew.
            if (propertyName == "SelectedOtherWorkOrder" || propertyName == "CanEdit" || propertyName == "Aircraft")
            {
                ComputeCanCopyWorkOrderCrew();
            }
            if (propertyName == "CanEdit")
            {
                this.UpdateCanSelectCopilot();
                return;
            }
            // Only one leg is flagged IsSelected at a time. The selected leg's loads recompute
            // their leg display against all legs, and the map arcs are redrawn so the selected leg
            // gets the thicker stroke.
            if (propertyName == "SelectedAction")
            {
                foreach (VMWorkOrderAction leg in Actions)
                {
                    leg.IsSelected = false;
                }
                if (this.SelectedAction != null)
                {
                    foreach (VMWorkOrderAction.VMLoad load in this.SelectedAction.Loads)
                    {
                        load.ComputeLegsDisplay(Actions);
                    }
                    this.SelectedAction.IsSelected = true;
                }
                this.ComputePathData();
                return;
            }
            if (propertyName == "StartDate")
            {
                this.ComputeStartDateDisplay();
                return;
            }
            // The first leg departs from the work order's departure airport, so only that leg
            // needs its departure and distance recomputed. The pilot lists are then resorted so
            // that people at the new airport come first.
            if (propertyName == "DepartureAirport")
            {
                if (this.Actions != null && this.Actions.Count > 0)
                {
                    this.Actions.First().ComputeDepartureAirportAndDistanceDisplay();
                }
                this.UpdateEmployees();
                this.ComputeCurrentLeg();
                ComputeMapCenter();
                ComputePathData();
                return;
            }
            if (propertyName == "Aircraft")
            {
                // Model.Aircraft is updated first because UpdateCanSelectCopilot and the leg
                // handlers read the model rather than this property.
                this.Model.Aircraft = Aircraft?.Aircraft;

                this.ComputeAircraftClassColors();

                foreach (var a in this.Actions)
                {
                    a.OnSelectedAircraftChanged();
                }

                if (Aircraft != null)
                {
                    // The departure airport defaults to the aircraft's current airport only when
                    // none is chosen yet. The assignment then runs the DepartureAirport branch,
                    // which updates the employee lists and map.
                    if (Aircraft.Aircraft.CurrentAirportId != null && DepartureAirport == null)
                    {
                        DepartureAirport = LocalAirportsCache.Instance.GetAirport(Aircraft.Aircraft.CurrentAirportId);
                    }
                }
                
                // Availability is recomputed for the new aircraft's class. Attendants who are not
                // certified are deselected by their own UpdateAircraft.
                this.UpdateEmployeesAircraft();
                UpdateOtherWorkOrdersToCopyCrew();

                UpdateCanSelectCopilot();

                ComputeEstimatedFuelGallonsAtDeparture();
                
                this.UpdateEmployees();

                return;
            }
            if (propertyName == "MapIsVisible")
            {
                // The leg editing buttons hide while the map is shown. Path data is not rebuilt
                // here, and ComputePathData does nothing while the map is hidden.
                this.ShowLegsEditionButtons = !this.MapIsVisible;
                return;
            }
        }

        /// <summary>
        /// Rebuilds the employee wrappers from current global data. Selected attendants survive
        /// through ComputeEmployees' id matching, and the pilot and copilot survive through
        /// UpdateEmployees' id lookup.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            this.ComputeEmployees();
            this.UpdateEmployees();
        }

        /// <summary>
        /// Turns Model.Actions, sorted by Order, into leg view models. Orders are then renumbered
        /// 1..n, and distances, fuel, weights and the current leg are computed while notifications
        /// are held. Each leg's Inited is set last, so leg-level cascades start only once every leg
        /// exists.
        /// </summary>
        public void LoadActions()
        {
            this.Actions.StopNotifications();

            var actions = Model.Actions.OrderBy(a => a.Order).Select(a => new VMWorkOrderAction(Model, a, this)).ToList();
            this.Actions.Clear();

            this.Actions.AddRange(actions);
            ComputeOrders();
            ComputeDistances();
            ComputeEstimatedFuelGallonsAtDeparture();
            ComputeWeights();

            ComputeCurrentLeg();

            this.Actions.ResumeNotifications(true);
            // When this runs inside LoadCtor, _init is false, so the SelectedAction cascade is
            // skipped. IsSelected and ComputePathData are therefore applied explicitly below.
            this.SelectedAction = Actions.FirstOrDefault();
            if (this.SelectedAction != null)
            {
                this.SelectedAction.IsSelected = true;
            }
            this.ComputePathData();

            foreach (var a in this.Actions)
            {
                a.Inited = true;
            }
        }

        /// <summary>
        /// Only runs when the parent view model asks for payloads. All legs refresh their payloads
        /// before any leg display is computed, because ComputeLegsDisplay reads across all legs.
        /// </summary>
        public void LoadPayloadsIfNeeded()
        {
            if (ParentVM.LoadPayloads)
            {
                foreach (var a in Actions)
                {
                    a.RefreshPayloads();
                }
                foreach (var eventAction in Actions)
                {
                    foreach (var load in eventAction.Loads)
                    {
                        load.ComputeLegsDisplay(Actions);
                    }
                    eventAction.ComputeDisplayedLoads(true);
                    eventAction.ComputeWeights();
                    eventAction.UpdateEmployees();
                    eventAction.ComputeSelectedEmployeesAsPassengers();
                }
            }
        }

        /// <summary>
        /// The new mission, cargo and charter lists are stored first, because each leg's
        /// RefreshPayloads draws on this instance. Displayed loads are recomputed through the UI
        /// thread, and weights are computed after all legs are refreshed.
        /// </summary>
        public void RefreshPayloads(List<Mission> missions, List<Cargo> cargos, List<Charter> charters)
        {
            Missions = missions;
            MerchandisesCargos = cargos;
            MerchandisesCharters = charters;
            
            foreach (var leg in Actions)
            {
                leg.RefreshPayloads();
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        leg.ComputeDisplayedLoads(true);
                    }
                );
            }
            foreach (var a in this.Actions)
            {
                a.ComputeWeights();
            }
        }

        /// <summary>
        /// Builds a new WorkOrder from the current screen state rather than from Model. Crew
        /// entries come in this order: pilot, copilot, then each selected attendant. Leg Order is
        /// renumbered from the collection's current order, so three legs are sent as 1, 2 and 3
        /// whatever their stored Order.
        /// </summary>
        public WorkOrder GetWorkOrder()
        {
            List<WorkOrderCrew> crews = new List<WorkOrderCrew>();
            if (this.SelectedPilot != null)
            {
                crews.Add(new WorkOrderCrew { PeopleId = this.SelectedPilot.Id, Role = FlightCrewRole.Pilot });
            }
            if (this.SelectedCopilot != null)
            {
                crews.Add(new WorkOrderCrew { PeopleId = this.SelectedCopilot.Id, Role = FlightCrewRole.Copilot });
            }
            // Attendants are taken from the Selected flags in Attendants, not from
            // SelectedAttendants.
            crews.AddRange(Attendants.Where(a => a.Selected).Select(a => new WorkOrderCrew { PeopleId = a.Id, Role = FlightCrewRole.FlightAttendant }));

            List<WorkOrderAction> actions = new List<WorkOrderAction>();
            int i = 1;
            foreach (VMWorkOrderAction act in this.Actions)
            {
                // Only loaded loads are sent, with the passenger count taken from MaxValue and the
                // cargo weight from GetWeight. Employee passengers are included only when
                // selected.
                actions.Add(new WorkOrderAction()
                {
                    Id = act.Id,
                    Order = i,
                    FlyDestinationAirportId = act.DestinationAirport?.Id,
                    FlyAlternateAirportId = act.AlternateAirport?.Id,
                    Name = act.Name,
                    Status = act.WorkOrderAction.Status,
                    FuelToLoadGallons = act.FuelToLoadGallons,
                    DontLoadFuel = act.DontLoadFuel,
                    ForceCrewToRestAtEnd = act.ForceCrewToRestAtEnd,
                    Loads = act.Loads.Where(l => l.Loaded).Select(l => new WorkOrderActionLoad() { CargoId = l.CargoId, CargoWeight = l.GetWeight(), CharterId = l.CharterId, PassengerNumber = l.MaxValue, Required = l.Required }).ToList(),
                    Passengers = act.AllEmployeesAsPassengers.Where(e => e.Selected).Select(e => new WorkOrderActionPassenger()
                    {
                        PeopleId = e.Id
                    }).ToList()
                });
                i++;
            }

            // Id, CompanyId and Status come from Model. Status changes go through
            // UpdateSOAPWorkOrderStatus, not through this object.
            WorkOrder wo = new WorkOrder()
            {
                Id = Model.Id,
                AircraftId = Aircraft?.Aircraft?.Id,
                Name = Name,
                StartDate = StartDate,
                CompanyId = Model.CompanyId,
                Crews = crews,
                Actions = actions,
                Status = Model.Status,
                DepartureAirportId = DepartureAirport?.Id
            };
            return wo;
        }

        /// <summary>
        /// Sends the current state through a synchronous SOAP update and returns its result. With
        /// no current company, it returns a not-ok result without calling the server. An error
        /// message is shown through the UI thread, because CMDSave runs this on a background task.
        /// </summary>
        WSBrariTecResult SaveSync()
        {
            if (GlobalData.Instance.CurrentCompany == null)
            {
                return new WSBrariTecResult() { IsOk = false };
            }
            WSBrariTecResult result = SoapClient.UpdateWorkOrders(this.AccessParams, this.CurrentCompany.Id, new List<WorkOrder>() { GetWorkOrder() });
            if (!result.IsOk)
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(App.Current.MainWindow, result.Message, "Work Orders", MessageBoxButton.OK);
                    }
                );
            }
            return result;
        }

        /// <summary>
        /// Carries state from a leg into the leg after it in Actions. Loads that stay on board go
        /// forward, along with every selected employee passenger. For example, if leg 1 flies to B
        /// carrying cargo bound for C, that cargo is marked loaded on leg 2. It returns without
        /// change when there is no next leg or the leg isn't in the list.
        /// </summary>
        public void RecomputePayloadsForNextLeg(VMWorkOrderAction currentLeg)
        {
            try
            {
                if (Actions.Count <= 1)
                {
                    return;
                }
                int indexCurrentLeg = Actions.IndexOf(currentLeg);
                if (indexCurrentLeg == -1)
                {
                    return;
                }
                int indexNextLeg = indexCurrentLeg + 1;
                if (Actions.Count - 1 < indexNextLeg)
                {
                    return;
                }
                VMWorkOrderAction nextLeg = Actions.ElementAt(indexNextLeg);

                foreach (VMWorkOrderAction.VMLoad load in currentLeg.Loads.Where(l => l.Loaded))
                {
                    if (load.Loaded)
                    {
                        // A leg with no destination carries forward every loaded load. Otherwise
                        // only loads bound somewhere other than this leg's destination go on.
                        if (currentLeg.DestinationAirport == null || currentLeg.DestinationAirport.Id != load.DestinationAirport.Id)
                        {
                            // First throws if the next leg has no matching load or passenger. The
                            // catch below logs it, and copies already made stay in place.
                            nextLeg.Loads.First(l => (l.CargoId == load.CargoId && l.CharterId == load.CharterId)).Loaded = true;
                        }
                    }
                }
                foreach (VMSelectablePeople pax in currentLeg.AllEmployeesAsPassengers.Where(p => p.Selected))
                {
                    nextLeg.AllEmployeesAsPassengers.First(l => l.Id == pax.Id).Selected = true;
                }
            }
            catch (Exception exc)
            {
                App.LogException(exc);
            }
        }

        /// <summary>
        /// Idle enables editing and starting, while InProgress or OnPause enables pausing, which
        /// sets Idle again. Any other status leaves all three flags false.
        /// </summary>
        private void UpdateButtons()
        {
            this.CanEdit = Model.Status == WorkOrderStatus.Idle;
            this.CanStart = Model.Status == WorkOrderStatus.Idle;
            this.CanPause = Model.Status == WorkOrderStatus.InProgress || Model.Status == WorkOrderStatus.OnPause;
            this.CanSelectAttendants = this.CanEdit;
        }

        /// <summary>
        /// Lists every other work order as a crew source, with those on the same aircraft first and
        /// then by name. ToList fixes the order before the UI-thread update, which also selects the
        /// first entry and so recomputes CanCopyWorkOrderCrew.
        /// </summary>
        public void UpdateOtherWorkOrdersToCopyCrew()
        {
            IEnumerable<VMWorkOrder> otherWOs = ParentVM.AllWorkOrdersVMs.Where(o => o.Model.Id != Model.Id);

            if (Aircraft != null)
            {
                // OrderByDescending on a boolean key puts true first, so matching aircraft lead
                // the list.
                otherWOs = otherWOs.OrderByDescending(o => o.Aircraft?.Aircraft?.Id == Aircraft.Aircraft.Id).ThenBy(o => o.Name).ToList();
            }
            else
            {
                otherWOs = otherWOs.OrderBy(o => o.Name).ToList();
            }
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                this.OtherWorkOrders.Clear();
                this.OtherWorkOrders.AddRange(otherWOs);
                this.SelectedOtherWorkOrder = this.OtherWorkOrders.FirstOrDefault();
            });
        }

        /// <summary>
        /// Refreshes the "already assigned" text for every pilot, copilot and attendant wrapper
        /// against the parent's other work orders.
        /// </summary>
        public void UpdateEmployeesWarningMessages()
        {
            foreach (VMPilot pilot in _allPilots)
            {
                pilot.ComputeWarningMessage();
            }
            foreach (VMPilot pilot in this._allCopilots)
            {
                pilot.ComputeWarningMessage();
            }
            foreach (VMSelectablePeople attendant in this.Attendants)
            {
                attendant.ComputeWarningMessage();
            }
        }

        /// <summary>
        /// Rebuilds the wrappers for all people. Pilots are every pilot employee, or only
        /// user-linked pilots in a human-only world, plus VA members when the company is a VA.
        /// Copilots are pilot employees other than the current pilot, with no VA members and no
        /// human-only filter. Attendants are cabin crew without a user link.
        /// </summary>
        private void ComputeEmployees()
        {
            _allPilots = new List<VMPilot>();
            if (!GlobalData.Instance.CurrentWorld.IsHumanOnly)
            {
                _allPilots.AddRange(GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.Pilot).Select(e => new VMPilot(this, e, Model)).ToList());
            }
            else
            {
                _allPilots.AddRange(GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.Pilot && e.People.UserID != null).Select(e => new VMPilot(this, e, Model)).ToList());
            }

            // A synchronous SOAP call runs each time this method runs, including during
            // construction and Refresh.
            if (this.CurrentCompany.IsVA)
            {
                var members = this.SoapClient.VAGetMembersPeoples(this.AccessParams, this.CurrentCompany.Id);
                List<VMPilot> vaPilots = members.Content.Select(e => new VMPilot(this, new PeopleVM(e, FlightCrewRole.Pilot), Model)).ToList();
                _allPilots.AddRange(vaPilots);
            }

            // PseudoWithStatus begins with the location, so this sort groups pilots by where they
            // are and then by pseudo.
            _allPilots = _allPilots.OrderBy(p => p.PseudoWithStatus).ToList();

            _allCopilots = GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.Pilot && e.People.Id != this.SelectedPilot?.Id).Select(e => new VMPilot(this, e, Model)).OrderBy(p => p.PseudoWithStatus).ToList();
            // Selected attendants are captured before new wrappers replace them, so the selection
            // carries over by id to the new objects.
            List<VMSelectablePeople> attendants = Attendants.Where(a => a.Selected).ToList();

            List<VMSelectablePeople> uiAttendants = GlobalData.Instance.Employees
                .Where(e => e.People.Category == PeopleCategory.CabinCrew && e.People.UserID == null)
                .Select(p => new VMSelectablePeople(this, null, p, this.Model, true)).OrderBy(p => p.Pseudo).ToList();
            foreach (VMSelectablePeople attendant in attendants)
            {
                VMSelectablePeople att = uiAttendants.FirstOrDefault(a => a.Id == attendant.Id);
                if (att != null)
                {
                    att.Selected = true;
                }
            }
            Attendants.StopNotifications();
            Attendants.Clear();
            Attendants.AddRange(uiAttendants);
            Attendants.ResumeNotifications(true);
        }

        private void ComputeCanCopyWorkOrderCrew()
        {
            // Both conditions are needed: copying needs a source work order and an editable work
            // order.
            CanCopyWorkOrderCrew = SelectedOtherWorkOrder != null && CanEdit;
        }

        private void ComputeStatus()
        {
            // Text and colours come from the shared business helper, so the same status logic can
            // drive other views.
            var status = WorkOrdersBusiness.GetStatusDisplay(this.Model, false);
            this.StatusDisplay = status.StatusDisplay;
            this.StatusColor = status.StatusColor;
            this.StatusForegroundColor = status.StatusForegroundColor;
            this.StatusTitle = status.StatusTitle;
        }

        private void ComputeWeights()
        {
            foreach (VMWorkOrderAction eventAction in this.Actions)
            {
                eventAction.ComputeWeights();
            }
        }

        /// <summary>
        /// Rebuilt in full from Attendants whenever an attendant's Selected flag changes, keeping
        /// it a filtered copy.
        /// </summary>
        public void UpdateSelectedAttendants()
        {
            this.SelectedAttendants.StopNotifications();
            this.SelectedAttendants.Clear();
            this.SelectedAttendants.AddRange(this.Attendants.Where(a => a.Selected));
            this.SelectedAttendants.ResumeNotifications(true);
        }

        /// <summary>
        /// The leg with the most loaded charter passengers decides the crew needed. For example,
        /// legs with 20 and 45 passengers give GetNeededCrew(45). Cargo loads have no Charter, so
        /// they don't count. With no legs, none are needed.
        /// </summary>
        public void ComputeNeededAttendants()
        {
            if (this.Actions.Count > 0)
            {
                int count = this.Actions.Max(a => a.Loads.Where(l => l.Loaded && l.Charter != null).Sum(l => (l as VMWorkOrderAction.VMLoad).Value));
                this.NeededAttendants = SharedFlightBusiness.GetNeededCrew(count);
            }
            else
            {
                this.NeededAttendants = 0;
            }

            this.SelectedAttendantsCount = this.Attendants.Count(a => a.Selected);
        }

        /// <summary>
        /// Reorders Pilots and Copilots and then selects the chosen people again by id. This
        /// matters after ComputeEmployees, because the old wrapper objects are no longer in the
        /// lists. An id that is no longer listed gives a null selection.
        /// </summary>
        private void UpdateEmployees()
        {
            if (_allPilots == null)
            {
                return;
            }
            this.UpdateCanSelectCopilot();
            // Ids are captured before the lists are cleared so the selection can be restored
            // against the new list contents.
            Guid? selectedPilotId = SelectedPilot?.Id;
            Guid? selectedCopilotId = SelectedCopilot?.Id;

            this.Pilots.StopNotifications();
            this.Copilots.StopNotifications();
            this.Pilots.Clear();
            this.Copilots.Clear();

            if (this.DepartureAirport != null)
            {
                // People whose current airport is the departure airport come first, then the rest
                // by Location.
                this.Pilots.AddRange(_allPilots.OrderByDescending(a => a.People.CurrentAirportId == this.DepartureAirport.Id).ThenBy(a => a.Location));
                this.Copilots.AddRange(_allCopilots.OrderByDescending(a => a.People.CurrentAirportId == this.DepartureAirport.Id).ThenBy(a => a.Location));
            }
            else
            {
                this.Pilots.AddRange(_allPilots);
                this.Copilots.AddRange(_allCopilots);
            }

            this.Pilots.ResumeNotifications(true);
            this.Copilots.ResumeNotifications(true);

            ViewModelBase.InvokeOnUIThread(() => {
                this.SelectedPilot = Pilots.FirstOrDefault(p => p.Id == selectedPilotId);
                // An aircraft type that doesn't need a copilot clears the copilot. Having no
                // aircraft yet keeps the copilot.
                if (Aircraft == null || Aircraft.Aircraft.AircraftType.needsCopilot)
                {
                    this.SelectedCopilot = Copilots.FirstOrDefault(p => p.Id == selectedCopilotId);
                }
                else
                {
                    this.SelectedCopilot = null;
                }
            });
        }

        /// <summary>
        /// Pushes the current aircraft, or null, to every wrapper so each can recompute
        /// availability, highlight and tooltip.
        /// </summary>
        private void UpdateEmployeesAircraft()
        {
            foreach (VMPilot pilot in this._allPilots)
            {
                pilot.UpdateAircraft(Aircraft?.Aircraft);
            }
            foreach (VMPilot pilot in this._allCopilots)
            {
                pilot.UpdateAircraft(Aircraft?.Aircraft);
            }
            foreach (VMSelectablePeople attendant in this.Attendants)
            {
                attendant.UpdateAircraft(Aircraft?.Aircraft);
            }
        }

        private void UpdateCanSelectCopilot()
        {
            // Reads Model.Aircraft, which the Aircraft branch of OnPropertyChanged keeps in step
            // with Aircraft.
            this.CanSelectCopilot = CanEdit && (Model.Aircraft == null || Model.Aircraft.AircraftType.needsCopilot);
        }

        /// <summary>
        /// Renumbers legs 1..n after inserts or removals, working front to back so each leg's
        /// departure and cumulative values follow the legs before it. It then redraws the map arcs.
        /// </summary>
        public void ComputeOrders()
        {
            for (int i = 0; i < Actions.Count; i++)
            {
                Actions[i].Order = i + 1;
                Actions[i].ComputeDepartureAirportAndDistanceDisplay();
                Actions[i].ComputeCumuls();
            }
            ComputePathData();
        }

        /// <summary>
        /// Refreshes each leg first, so ComputeETA and the total Distance read the updated legs.
        /// </summary>
        public void ComputeDistances()
        {
            foreach (var leg in this.Actions)
            {
                leg.ComputeDepartureAirportAndDistanceDisplay();
                leg.ComputeCumuls();
            }
            this.ComputeETA();
            Distance = this.Actions.Sum(a => a.Distance);
            ComputeCurrentLeg();
        }

        public void ComputeEstimatedFuelGallonsAtDeparture()
        {
            foreach (var eventAction in Actions)
            {
                eventAction.ComputeEstimatedFuelGallonsAtDeparture();
            }
        }

        /// <summary>
        /// The start is StartDate, moved to now when an idle work order's start has passed, and
        /// replaced by the first leg's ETD when that is set. For example, a start of 07:30 and a
        /// last-leg ETA of 10:00 give "150 min. (2.5 h)". An ETA at or before the start shows "NA".
        /// </summary>
        private void ComputeETA()
        {
            DateTime start = StartDate;
            if (DateTime.UtcNow > start && Model.Status == WorkOrderStatus.Idle)
            {
                start = DateTime.UtcNow;
            }

            // default(DateTime) marks an ETD or ETA that is not set.
            if (this.Actions.Count > 0 && this.Actions.First().ETD != default(DateTime))
            {
                start = this.Actions.First().ETD;
            }

            if (this.Actions.Count > 0 && this.Actions.Last().ETA != default(DateTime))
            {
                this.ETA = this.Actions.Last().ETA;
                TimeSpan duration = this.ETA - start;

                if (this.ETA > start)
                {
                    ETEDisplay = String.Format("{0:N0} min. ({1:N1} h)", duration.TotalMinutes, duration.TotalHours);
                }
                else
                {
                    ETEDisplay = "NA";
                }
                ETADisplay = String.Format("{0} {1}", this.ETA.ToShortDateString(), this.ETA.ToShortTimeString());
            }
            else
            {
                // Without a final ETA, the work order ETA falls back to the chosen start time and
                // both texts show "NA".
                this.ETA = start;
                this.ETEDisplay = "NA";
                this.ETADisplay = "NA";
            }
        }

        /// <summary>
        /// First resets each leg's DisplayText to its arrival ICAO, using the alternate when the
        /// leg finished there. It then picks the current leg: the last leg when the work order is
        /// Done, else the first leg in progress, else the first idle leg, else the first leg. Only
        /// the current leg shows "DEP &gt; ARR", with "?" for a missing airport.
        /// </summary>
        public void ComputeCurrentLeg()
        {
            if (Actions.Count == 0)
            {
                return;
            }
            foreach (VMWorkOrderAction a in this.Actions)
            {
                if (a.WorkOrderAction.FinishedAtAlternate)
                {
                    a.DisplayText = a?.AlternateAirport?.ICAO ?? "";
                }
                else
                {
                    a.DisplayText = a?.DestinationAirport?.ICAO ?? "";
                }
                CurrentLeg = null;
            }

            if (Model.Status == WorkOrderStatus.Done)
            {
                CurrentLeg = Actions.Last();
            }
            if (CurrentLeg == null)
            {
                VMWorkOrderAction executingAction = Actions.FirstOrDefault(a => a.WorkOrderAction.Status == WorkOrderActionStatus.InProgress);
                if (executingAction != null)
                {
                    CurrentLeg = executingAction;
                }
            }
            if (CurrentLeg == null)
            {
                VMWorkOrderAction onHoldAction = Actions.FirstOrDefault(a => a.WorkOrderAction.Status == WorkOrderActionStatus.Idle);
                if (onHoldAction != null)
                {
                    CurrentLeg = onHoldAction;
                }
            }
            // Reached when no leg is in progress or idle and the work order isn't Done, for
            // example when every leg is finished.
            if (CurrentLeg == null)
            {
                CurrentLeg = Actions.First();
            }

            if (CurrentLeg != null)
            {
                string departureIcao = CurrentLeg.DepartureAirport == null ? "?" : CurrentLeg.DepartureAirport.ICAO;
                String destinationIcao = null;
                if (CurrentLeg.WorkOrderAction.FinishedAtAlternate)
                {
                    destinationIcao = CurrentLeg.AlternateAirport == null ? "?" : CurrentLeg.AlternateAirport.ICAO;
                }
                else
                {
                    destinationIcao = CurrentLeg.DestinationAirport == null ? "?" : CurrentLeg.DestinationAirport.ICAO;
                }
                CurrentLeg.DisplayText = departureIcao + " > " + destinationIcao;
            }
        }

        private void ComputeStartDateDisplay()
        {
            StartDateDisplay = StartDate.ToShortDateString() + " " + StartDate.ToShortTimeString();
        }

        private void ComputeAircraftClassColors()
        {
            if (Aircraft != null)
            {
                AircraftClassBackgroundColor = AircraftsBusiness.GetClassColor(Aircraft.AircraftType.AircraftClass);
                AircraftClassForegroundColor = AircraftsBusiness.GetAircraftClassForeColor(Aircraft.AircraftType.AircraftClass);
            }
            else
            {
                AircraftClassBackgroundColor = "Transparent";
                AircraftClassForegroundColor = "Transparent";
            }
        }

        /// <summary>
        /// Does nothing while the map is hidden. Otherwise it walks the legs from DepartureAirport,
        /// draws one arc from the previous destination to each leg's destination, and collects the
        /// airports without repeats by id. With departure A and legs to B, none and C, only A→B is
        /// drawn, and the airports are A, B and C.
        /// </summary>
        public void ComputePathData()
        {
            if (!this.MapIsVisible)
            {
                return;
            }
            ViewModelBase.InvokeOnUIThread(new Action(
                    () =>
                    {
                        List<PathData> pathData = new List<PathData>();

                        List<AirportMapVM> airports = new List<AirportMapVM>();
                        Airport last = this.DepartureAirport;
                        foreach (var workOrderAction in Actions)
                        {
                            Airport current = workOrderAction.DestinationAirport;
                            if (last != null && airports.All(a => a.Airport.Id != last.Id))
                            {
                                airports.Add(new AirportMapVM(last));
                            }
                            if (current != null && airports.All(a => a.Airport.Id != current.Id))
                            {
                                airports.Add(new AirportMapVM(current));
                            }

                            if (last != null && current != null)
                            {
                                PathData p = new PathData();
                                PathGeometryData pgd = new PathGeometryData();
                                PathFigureData pfd = new PathFigureData();
                                Location l1 = new Location(last.Latitude, last.Longitude);
                                Location l2 = new Location(current.Latitude, current.Longitude);

                                // Each arc is a quadratic Bézier from l1 to l2, whose control
                                // point is the MiddleLocation that TripPartModel2 computes for the
                                // two ends.
                                var pm = new TripPartModel2(l1, l2, 8);
                                var segm = new QuadraticBezierSegmentData();
                                segm.Point1 = pm.MiddleLocation;
                                segm.Point2 = l2;
                                pfd.Segments.Add(segm);

                                pfd.StartPoint = l1;
                                pgd.Figures.Add(pfd);
                                p.Data = pgd;

                                SolidColorBrush red = new SolidColorBrush(Colors.Red);
                                // The selected leg is drawn 5 thick and the others 3.
                                if (workOrderAction.IsSelected)
                                {
                                    p.ShapeFill = new MapShapeFill { Fill = null, Stroke = red, StrokeThickness = 5 };
                                }
                                else
                                {
                                    p.ShapeFill = new MapShapeFill { Fill = null, Stroke = red, StrokeThickness = 3 };
                                }
                                pathData.Add(p);
                            }
                            // last becomes this leg's destination even when that is null, so the
                            // next leg draws no arc either.
                            last = current;
                        }

                        this.PathData.Clear();
                        this.PathData.AddRange(pathData);

                        this.MapAirports.Clear();
                        this.MapAirports.AddRange(airports);
                    }));
        }

        /// <summary>
        /// Skipped before the first load finishes or while no map control exists. It collects the
        /// departure airport and every leg's departure and destination, repeats included, and asks
        /// the helper to fit the view to them.
        /// </summary>
        public void ComputeMapCenter()
        {
            if (Actions == null || this.VMMapData.Map == null || !_init)
            {
                return;
            }
            List<Location> locations = new List<Location>();
            if (this.DepartureAirport != null)
            {
                locations.Add(new Location(this.DepartureAirport.Latitude, this.DepartureAirport.Longitude));
            }
            foreach (VMWorkOrderAction action in Actions)
            {
                if (action.DepartureAirport != null)
                {
                    locations.Add(new Location(action.DepartureAirport.Latitude, action.DepartureAirport.Longitude));
                }
                if (action.DestinationAirport != null)
                {
                    locations.Add(new Location(action.DestinationAirport.Latitude, action.DestinationAirport.Longitude));
                }
            }
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Helper.SetBestView(this.VMMapData.Map, locations);
            });
        }

        /// <summary>
        /// Copies the crew of SelectedOtherWorkOrder. It clears this work order's attendants, then
        /// takes the pilot and copilot only if they are available here; an unavailable one becomes
        /// null. When the source has no pilot or copilot, that seat keeps its current value.
        /// Attendants are matched by id among the available ones.
        /// </summary>
        private void CMDCopyCrew()
        {
            if (SelectedOtherWorkOrder == null)
            {
                return;
            }
            ViewModelBase.InvokeOnUIThread(new Action(
                () =>
                {
                    foreach (VMSelectablePeople attendant in Attendants)
                    {
                        if (attendant.Selected)
                        {
                            attendant.Selected = false;
                        }
                    }
                    if (SelectedOtherWorkOrder.SelectedPilot != null)
                    {
                        SelectedPilot = Pilots.FirstOrDefault(p => p.Available && p.Id == SelectedOtherWorkOrder.SelectedPilot.Id);
                    }
                    if (SelectedOtherWorkOrder.SelectedCopilot != null)
                    {
                        SelectedCopilot = Copilots.FirstOrDefault(p => p.Available && p.Id == SelectedOtherWorkOrder.SelectedCopilot.Id);
                    }
                    foreach (VMSelectablePeople att in SelectedOtherWorkOrder.Attendants.Where(a => a.Selected))
                    {
                        // att.People.Id is the same value as att.Id, which the wrapper's
                        // constructor sets from People.Id.
                        VMSelectablePeople match = this.Attendants.FirstOrDefault(a => a.Available && a.Id == att.People.Id);
                        if (match != null)
                        {
                            match.Selected = true;
                        }
                    }
                }
            ));
        }

        private void CMDDetail()
        {
            // Resets to the first tab (TAB_AIRCRAFT_CREW) before opening the detail view.
            this.SelectedTabIndex = 0;
            Navigation.NavigateToWorkOrder(this, false);
        }

        private void CMDDelete(bool goBack)
        {
            // The status change runs only after a Yes answer, and a deleted work order is removed
            // from the parent list on success.
            if (MessageBox.Show(App.Current.MainWindow, "Delete this work order ?", "BrariTec Company", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                this.UpdateSOAPWorkOrderStatus(WorkOrderStatus.Deleted, goBack);
            }
        }

        /// <summary>
        /// Payloads are loaded first so the saved work order includes them. SaveSync runs directly
        /// on the calling thread. The status moves to InProgress only if the save succeeds and the
        /// user accepts any warnings.
        /// </summary>
        private void CMDStart(bool goBack)
        {
            this.LoadPayloadsIfNeeded();
            if (this.SaveSync().IsOk)
            {
                if (CheckStartWorkOrderWarning() == true)
                {
                    this.UpdateSOAPWorkOrderStatus(WorkOrderStatus.InProgress, goBack);
                }
            }
        }

        /// <summary>
        /// Collects warnings per leg: no loaded payload, or fuel not loaded while the available
        /// payload is under 10% of the maximum. For example, 300 of 4000 is 0.075, which warns.
        /// Returns true without a dialog when there is nothing to warn about, and false only when
        /// the user picks Cancel.
        /// </summary>
        private bool CheckStartWorkOrderWarning()
        {
            System.Collections.Generic.List<string> messages = new System.Collections.Generic.List<string>();
            foreach (var leg in this.Actions)
            {
                if (leg.Loads.Count(l => l.Loaded) == 0)
                {
                    messages.Add(String.Format("Leg #{0}: no payload selected.", leg.Order));
                }
                if (leg.DontLoadFuel == true && (leg.VMAircraftWeights.WeightAvailablePayload / leg.VMAircraftWeights.WeightMaxPayload) < 0.1)
                {
                    messages.Add(String.Format("Leg #{0}: low weights margins ({1}).\r\nIf the fuel consumption differs from the estimation, your work order may not be able to continue.", leg.Order, WeightConverter.Convert(leg.VMAircraftWeights.WeightAvailablePayload)));
                }
            }
            if (messages.Count == 0)
            {
                return true;
            }
            string s = "Warning, are you sure you want to start this work order?\r\n\r\n" + String.Join("\n", messages);
            if (MessageBox.Show(App.Current.MainWindow, s, this.Name, MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
            {
                return false;
            }
            return true;
        }

        private void CMDSave()
        {
            // The save runs in the background with a busy message. Failures surface through
            // SaveSync's UI-thread message box.
            Async.Run(new Action(() => 
            {
                this.SaveSync();
            }), "Saving work order...");
        }

        private void CMDPause()
        {
            // Pausing sets the status back to Idle, which UpdateButtons treats as editable and
            // startable again.
            this.UpdateSOAPWorkOrderStatus(WorkOrderStatus.Idle, false);
        }

        private void CMDGoToLegsTab()
        {
            this.SelectedTabIndex = TAB_LEGS;
        }

        /// <summary>
        /// Creates an empty leg with a new id and an optional destination. An index of -1 appends
        /// it; any other value inserts at that position. The Order set here is replaced by
        /// ComputeOrders. The new leg becomes selected and is returned.
        /// </summary>
        public VMWorkOrderAction CMDCreateAction(Int32 index = -1, Guid? destinationAirportId = null)
        {
            WorkOrderAction action = new WorkOrderAction();
            action.Id = Guid.NewGuid();
            action.Order = this.Actions.Count + 1;
            action.Name = "";
            action.Passengers = new List<WorkOrderActionPassenger>();
            action.FlyDestinationAirportId = destinationAirportId;
            action.Loads = new List<WorkOrderActionLoad>();
            VMWorkOrderAction a = new VMWorkOrderAction(Model, action, this);
            // Inited is set before the payload and employee setup, so leg-level cascades run for
            // this leg right away.
            a.Inited = true;
            a.RefreshPayloads();
            a.UpdateEmployees();
            VMWorkOrderAction last = null;
            if (Actions.Count >= 1)
            {
                // Captured before the insert, so last is the final leg even when inserting in the
                // middle. Only when the new leg lands after it does RecomputePayloadsForNextLeg
                // carry loads and passengers into the new leg; otherwise last has no successor and
                // nothing is carried.
                last = this.Actions.Last();
            }
            this.Actions.StopNotifications();
            if (index < 0)
            {
                this.Actions.Add(a);
            }
            else
            {
                this.Actions.Insert(index, a);
            }
            this.ComputeOrders();
            // _init is normally true here, so the SelectedAction cascade marks the new leg and
            // redraws the path.
            this.SelectedAction = a;
            if (last != null)
            {
                this.RecomputePayloadsForNextLeg(last);
                a.ComputeDisplayedLoads(true);
            }
            this.Actions.ResumeNotifications(true);

            return a;
        }

        /// <summary>
        /// Runs in the background. On success, a deleted work order is removed from the parent. Any
        /// other status replaces Model with the server's copy, reruns LoadCtor on this background
        /// thread, and loads payloads if the parent asks for them. Navigation back and error
        /// messages are sent to the UI thread.
        /// </summary>
        private void UpdateSOAPWorkOrderStatus(WorkOrderStatus s, bool goBack)
        {
            Async.Run(new Action(() =>
            {
                WSBrariTecResult<WorkOrder> result = GlobalData.Instance.SoapClient.SetWorkOrderStatus(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Model.Id, s);
                if (result.IsOk == true)
                {
                    if (s == WorkOrderStatus.Deleted)
                    {
                        this.ParentVM.RemoveWorkOrder(this);
                    }
                    else
                    {
                        this.Model = result.Content;
                        this.LoadCtor();
                        this.LoadPayloadsIfNeeded();
                    }
                    if (goBack == true)
                    {
                        ViewModelBase.InvokeOnUIThread(new Action(() =>
                        {
                            Navigation.NavigateBack();
                        }));
                    }
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(new Action(() =>
                    {
                        MessageBox.Show(App.Current.MainWindow, result.Message, "BrariTec Company", MessageBoxButton.OK);
                    }));
                }
            }), "Gathering data, please wait...");
        }

        /// <summary>
        /// Applies an alternate to every leg that flies to the same destination. Legs that already
        /// have it are left alone, and a null argument does nothing.
        /// </summary>
        public void UpdateAlternates(Airport destinationAirport, Airport alternateAirport)
        {
            if (destinationAirport == null || alternateAirport == null)
            {
                return;
            }
            foreach(var action in Actions)
            {
                if (action.DestinationAirport != null && action.DestinationAirport.Id == destinationAirport.Id)
                {
                    if (action.AlternateAirport == null || action.AlternateAirport.Id != alternateAirport.Id)
                    {
                        // The leg's alternate-change handling is switched off just for this
                        // assignment, so setting the alternate here doesn't run that handling
                        // again.
                        action.DisableAlternatePropertyChanged = true;
                        action.AlternateAirport = alternateAirport;
                        action.DisableAlternatePropertyChanged = false;
                    }
                }
            }
        }

        /// <summary>
        /// Selectable wrapper for a person. With a parent action it stands for an employee
        /// travelling as a passenger on that leg; without one it stands for a work-order attendant.
        /// Selection changes are routed to whichever parent applies.
        /// </summary>
        public class VMSelectablePeople : BaseViewModel
        {
            private String _warningMessage;
            private bool _available;
            private string _tooltip;

            public Guid Id { get; set; }
            public String Pseudo { get; set; }
            public String Location { get; set; }
            public String Status { get; set; }

            public String VABackgroundColor { get; set; }
            public String VADisplay { get; set; }

            public String CertificationsDisplay { get; set; }

            public String CategoryImageUrl { get; set; }
            public String CategoryText { get; set; }

            public string WarningMessage
            {
                get
                {
                    return this._warningMessage;
                }
                set
                {
                    this._warningMessage = value;
                    base.OnPropertyChanged("WarningMessage");
                }
            }

            public bool Available
            {
                get { return _available; }
                set { _available = value; OnPropertyChanged("Available"); }
            }

            public string Tooltip
            {
                get { return _tooltip; }
                set { _tooltip = value; OnPropertyChanged("Tooltip"); }
            }

            private bool _selected;
            public bool Selected
            {
                get { return _selected; }
                set { _selected = value; OnPropertyChanged("Selected"); }
            }

            public People People { get; set; }

            private VMWorkOrder _parent;
            private VMWorkOrderAction _parentAction;
            private bool _init;
            private bool _checkAvailable;
            /// <summary>
            /// Selected is set to false before _init becomes true, so construction raises no
            /// cascade. Location comes from the aircraft the person is aboard, else their airport,
            /// else stays null. When checkAvailable is false, UpdateAircraft returns at once and
            /// Available keeps its default false.
            /// </summary>
            public VMSelectablePeople(VMWorkOrder parent, VMWorkOrderAction parentAction, PeopleVM p, WorkOrder workorder, bool checkAvailable)
            {
                this._checkAvailable = checkAvailable;
                this.People = p.People;
                this._parent = parent;
                this._parentAction = parentAction;
                this.Id = p.People.Id;
                this.Selected = false;
                this.Status = PeopleBusiness.GetStatusText(p.People);
                this.VABackgroundColor = VABusiness.GetColor(this.People.CompanyId);
                this.VADisplay = VABusiness.GetColorDisplay(this.People.CompanyId);
                this._init = true;
                this.Pseudo = this.People.Pseudo;
                if (People.CurrentAircraft != null)
                {
                    Location = People.CurrentAircraft.Identifier;
                }
                else if (People.CurrentAirport != null)
                {
                    Location = People.CurrentAirport.ICAO;
                }

                if (People.ClassCertifications != null)
                {
                    if (People.ClassCertifications.All(c => c.AircraftClass != null))
                    {
                        // Shown only when every certification has its class loaded: distinct short
                        // names, ordered by class Order.
                        CertificationsDisplay = String.Join(", ", People.ClassCertifications.OrderBy(c => c.AircraftClass.Order).Select(c => c.AircraftClass.ShortName).Distinct());
                    }
                }

                this.UpdateAircraft(workorder.Aircraft);
                // Other categories leave the image and text null.
                switch (p.People.Category)
                {
                    case PeopleCategory.Pilot:
                        this.CategoryImageUrl = "/Views/Images/PeopleCategories/icon-pilot.png";
                        this.CategoryText = "Pilot";
                        break;
                    case PeopleCategory.CabinCrew:
                        this.CategoryImageUrl = "/Views/Images/PeopleCategories/icon-steward.png";
                        this.CategoryText = "Flight Attendant";
                        break;
                    case PeopleCategory.Mechanic:
                        this.CategoryImageUrl = "/Views/Images/PeopleCategories/icon-mechanic2.png";
                        this.CategoryText = "Mechanic";
                        break;
                }
            }

            /// <summary>
            /// Looks for active (idle, in progress or paused) other work orders that have an
            /// aircraft and have this person selected as an attendant, and lists each one. When
            /// none match, the existing message is left unchanged.
            /// </summary>
            public void ComputeWarningMessage()
            {
                List<VMWorkOrder> wos = _parent.ParentVM.AllWorkOrdersVMs.Where(o => o.Model.Id != _parent.Model.Id && o.Aircraft != null).ToList();
                List<VMWorkOrder> list = wos.Where(o => {
                    if (o.Model.Status == WorkOrderStatus.Idle || o.Model.Status == WorkOrderStatus.InProgress || o.Model.Status == WorkOrderStatus.OnPause)
                    {
                        return o.Attendants.Any(a => a.Selected && a.Id == Id);
                    }
                    return false;
                }).ToList();
                if (list.Count > 0)
                {
                    WarningMessage = string.Join("\n", list.Select(o => "Employee already assigned to " + o.Aircraft.Aircraft.Identifier + " (" + o.Name + ")"));
                }
            }

            protected override void OnPropertyChanged(String propertyName)
            {
                base.OnPropertyChanged(propertyName);

                if (_init == false)
                {
                    return;
                }

                // A passenger change recomputes its leg's weights and passenger list. An attendant
                // change recomputes the work order's weights and SelectedAttendants.
                if (propertyName == "Selected")
                {
                    if (_parentAction != null)
                    {
                        _parentAction.ComputeWeights();
                        _parentAction.ComputeSelectedEmployeesAsPassengers();
                    }
                    else if (_parent != null)
                    {
                        _parent.ComputeWeights();
                        _parent.UpdateSelectedAttendants();
                    }
                    return;
                }
            }

            /// <summary>
            /// A person is available when no aircraft is chosen or they hold a certification for
            /// the aircraft's class. Someone with no certification list is unavailable even with no
            /// aircraft. An unavailable person is deselected, which runs the Selected cascade.
            /// </summary>
            public void UpdateAircraft(Aircraft aircraft)
            {
                if (_checkAvailable == false)
                {
                    return;
                }
                if (People.ClassCertifications == null)
                {
                    Available = false;
                }
                else
                {
                    Available = aircraft == null || (People.ClassCertifications.Any(c => c.AircraftClassId == aircraft?.AircraftType?.AircraftClassId));
                }
                if (!Available)
                {
                    Tooltip = "Not certified for this aircraft.";
                    if (Selected == true)
                    {
                        Selected = false;
                    }
                }
                else
                {
                    Tooltip = null;
                }
            }
        }

        /// <summary>
        /// Entry in the pilot and copilot lists. Its Location, bold weight and PseudoWithStatus
        /// depend on the aircraft passed to UpdateAircraft.
        /// </summary>
        public class VMPilot : BaseViewModel
        {
            String _warningMessage;
            public String WarningMessage
            {
                get
                {
                    return this._warningMessage;
                }
                set
                {
                    this._warningMessage = value;
                    base.OnPropertyChanged("WarningMessage");
                }
            }

            public Guid Id { get; set; }
            public String PseudoWithStatus { get; set; }
            public String Pseudo { get; set; }
            public String Location { get; set; }
            public String Status { get; set; }
            public FontWeight FontWeight { get; set; }

            public People People { get; set; }

            public String VABackgroundColor { get; set; }

            private bool _available;
            public bool Available
            {
                get { return _available; }
                set { _available = value; OnPropertyChanged("Available"); }
            }

            private string _tooltip;
            public string Tooltip
            {
                get { return _tooltip; }
                set { _tooltip = value; OnPropertyChanged("Tooltip"); }
            }

            private VMWorkOrder _parent;

            /// <summary>
            /// Pseudo is set before UpdateAircraft, because UpdateAircraft builds Tooltip from it
            /// and sets PseudoWithStatus, which ComputeEmployees then sorts by.
            /// </summary>
            public VMPilot(VMWorkOrder parent, PeopleVM p, WorkOrder workorder)
            {
                this._parent = parent;
                this.People = p.People;
                this.Id = p.People.Id;
                this.Pseudo = p.People.Pseudo;
                this.UpdateAircraft(workorder.Aircraft);
                this.VABackgroundColor = VABusiness.GetColor(this.People.CompanyId);
                this.Status = PeopleBusiness.GetStatusText(p.People);
            }

            /// <summary>
            /// Checks both the pilot and copilot seats of other active work orders that have an
            /// aircraft. The message is only set when a conflict is found.
            /// </summary>
            public void ComputeWarningMessage()
            {
                List<VMWorkOrder> wos = _parent.ParentVM.AllWorkOrdersVMs.Where(o => o.Model.Id != _parent.Model.Id && o.Aircraft != null).ToList();
                List<VMWorkOrder> list = wos.Where(o => {
                    if (o.Model.Status == WorkOrderStatus.Idle || o.Model.Status == WorkOrderStatus.InProgress || o.Model.Status == WorkOrderStatus.OnPause)
                    {
                        return o.SelectedPilot?.Id == Id || o.SelectedCopilot?.Id == Id;
                    }
                    return false;
                }).ToList();
                if (list.Count > 0)
                {
                    WarningMessage = string.Join("\n", list.Select(o => "Employee already assigned to " + o.Aircraft.Aircraft.Identifier + " (" + o.Name + ")"));
                }
            }

            /// <summary>
            /// The person shows in bold when they are aboard the chosen aircraft or at the airport
            /// where it sits. With neither an aircraft nor an airport, Location and FontWeight keep
            /// their earlier values.
            /// </summary>
            public void UpdateAircraft(Aircraft aircraft)
            {
                if (this.People.CurrentAircraft != null)
                {
                    this.Location = People.CurrentAircraft.Identifier;
                    if (this.People.CurrentAircraft.Id == aircraft?.Id)
                    {
                        this.FontWeight = FontWeights.Bold;
                    }
                    else
                    {
                        this.FontWeight = FontWeights.Normal;
                    }
                }
                else if (this.People.CurrentAirport != null)
                {
                    this.Location = People.CurrentAirport.ICAO;
                    if (this.People.CurrentAirport.Id == aircraft?.CurrentAirportId)
                    {
                        this.FontWeight = FontWeights.Bold;
                    }
                    else
                    {
                        this.FontWeight = FontWeights.Normal;
                    }
                }

                // Rebuilt from scratch on every call, so the "Not certified" suffix below is not
                // added twice. The format is Location - Pseudo - status text.
                this.PseudoWithStatus = Location + " - " + this.People.Pseudo + " - " + PeopleBusiness.GetStatusText(this.People);
                if (People.ClassCertifications == null)
                {
                    Available = false;
                }
                else
                {
                    // Same availability rule as the attendant wrapper, but an unavailable pilot is
                    // only flagged in the text and tooltip, not deselected here.
                    Available = aircraft == null || (People.ClassCertifications.Any(c => c.AircraftClassId == aircraft?.AircraftType?.AircraftClassId));
                }
                Tooltip = Pseudo;
                if (!Available)
                {
                    PseudoWithStatus += " - Not certified for this aircraft.";
                    Tooltip += " - Not certified for this aircraft.";
                }
            }
        }
    }
}
