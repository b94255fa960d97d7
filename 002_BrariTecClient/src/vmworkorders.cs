/*
 * Holds the state of a work-order list screen. Load pulls missions, payloads and work orders from
 * the SOAP client, wraps each order in a VMWorkOrder, and rebuilds the aircraft, pilot and status
 * filter lists. Setting any filter property goes through the OnPropertyChanged override, which
 * reruns ComputeDisplayedWorkOrders to rebuild the visible WorkOrders collection from
 * AllWorkOrdersVMs. The _inited flag blocks that filtering while Load restores selections, so
 * filtering runs once at the end of Load. Commands create a work order, reload payloads or delete
 * completed orders, running their server calls inside Async.Run.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Init and Refresh both end in Load, so a refresh re-fetches everything from the server
    /// instead of patching the existing lists.
    /// </summary>
    public class VMWorkOrders : BaseViewModel
    {
        #region Properties
        // ------------------------------
        // ------------ Accessors from outside
        public Aircraft SelectedAircraft
        {
            get
            {
                return _selectedAircraft;
            }
            set
            {
                // Besides notifying bindings, raising this change makes the OnPropertyChanged
                // override re-filter the displayed list.
                _selectedAircraft = value;
                OnPropertyChanged(nameof(SelectedAircraft));
            }
        }
        private Aircraft _selectedAircraft;

        public People SelectedPilot
        {
            get
            {
                return _selectedPilot;
            }
            set
            {
                _selectedPilot = value;
                OnPropertyChanged(nameof(SelectedPilot));
            }
        }
        private People _selectedPilot;

        /// <summary>
        /// Load first sets this to the total, then ComputeDisplayedWorkOrders overwrites it with
        /// the size of the filtered list.
        /// </summary>
        public int WorkOrdersCount
        {
            get
            {
                return _workOrdersCount;
            }
            set
            {
                _workOrdersCount = value;
                OnPropertyChanged(nameof(WorkOrdersCount));
            }
        }
        private int _workOrdersCount;

        public string SelectedStatus
        {
            get
            {
                return _selectedStatus;
            }
            set
            {
                _selectedStatus = value;
                OnPropertyChanged(nameof(SelectedStatus));
            }
        }
        private string _selectedStatus;

        public bool HideOldCompletedWorkOrders
        {
            get
            {
                return _hideOldCompletedWorkOrders;
            }
            set
            {
                // The OnPropertyChanged override saves this value to LocalConf and then
                // re-filters.
                _hideOldCompletedWorkOrders = value;
                OnPropertyChanged(nameof(HideOldCompletedWorkOrders));
            }
        }
        private bool _hideOldCompletedWorkOrders;
        // ------------ Accessors from outside
        // ------------------------------

        public string BannerTitle { get; set; }

        /// <summary>
        /// Raw server list, kept whole: it still holds orders dropped from AllWorkOrdersVMs by the
        /// aircraft check, and the pilot filter list is built from it.
        /// </summary>
        public List<WorkOrder> AllWorkOrders { get; set; }

        public ObservableRangeCollection<VMWorkOrder> WorkOrders { get; set; }
        public ObservableRangeCollection<Aircraft> Aircrafts { get; set; }
        public ObservableRangeCollection<People> Pilots { get; set; }

        public ObservableRangeCollection<string> Statuses { get; set; }

        public BaseCommand CreateNewWorkOrderCommand { get; set; }

        public BaseCommand RefreshPayloadsCommand { get; set; }

        public BaseCommand DeleteCompletedWorkOrdersCommand { get; set; }
        #endregion

        /// <summary>
        /// Pending preselections, either from the constructor or copied from the current selection
        /// when Load starts; Load applies each one and then resets the aircraft, pilot and status
        /// values to null.
        /// </summary>
        private Guid? _aircraftId;
        private Guid? _peopleId;
        private string _status;
        /// <summary>
        /// Cached payload lists passed to every VMWorkOrder built here; Load and RefreshPayloads
        /// replace them.
        /// </summary>
        private List<Mission> _missions;
        private List<Cargo> _merchandisesCargos;
        private List<Charter> _merchandisesCharters;
        /// <summary>
        /// False while Load is rebuilding, so ComputeDisplayedWorkOrders does nothing until Load
        /// finishes.
        /// </summary>
        private bool _inited;
        private List<Aircraft> _aircrafts;
        private List<People> _pilots;
        private List<string> _statuses;
        public bool LoadPayloads { get; set; }
        /// <summary>
        /// Letters used for new order names when no airline code is available; the position reached
        /// is stored in LocalConf.Current.CurrentWorkIndexSuffix, so it carries across sessions.
        /// </summary>
        private string _workOrderSuffixes = "ABCDEFGHIJKLMNOPQRSTUIVWXYZ";

        public VMWorkOrders(Guid? aircraftId, Guid? peopleId, bool loadPayloads)
        {
            LoadPayloads = loadPayloads;

            _aircraftId = aircraftId;
            _peopleId = peopleId;

            this.WorkOrders = new ObservableRangeCollection<VMWorkOrder>();
            this.Aircrafts = new ObservableRangeCollection<Aircraft>();
            this.Pilots = new ObservableRangeCollection<People>();
            this.Statuses = new ObservableRangeCollection<string>();

            // Assigned through the field, not the property, so building the view model neither
            // saves LocalConf nor triggers filtering.
            this._hideOldCompletedWorkOrders = LocalConf.Current.HideOldCompletedWorkOrders;

            CreateNewWorkOrderCommand = new BaseCommand(CreateNewWorkOrder);
            RefreshPayloadsCommand = new BaseCommand(RefreshPayloads);
            DeleteCompletedWorkOrdersCommand = new BaseCommand(DeleteCompletedWorkOrders);

            BannerTitle = "Work orders";
        }

        public override void Init()
        {
            base.Init();

            Load();
        }

        public override void Refresh()
        {
            base.Refresh();

            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        /// <summary>
        /// Data is reloaded only when Refresh is called explicitly.
        /// </summary>
        public override bool ShouldAutoRefresh()
        {
            return false;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if(nameof(this.SelectedAircraft) == propertyName)
            {
                this.ComputeDisplayedWorkOrders();
            }

            if (nameof(this.SelectedPilot) == propertyName)
            {
                this.ComputeDisplayedWorkOrders();
            }

            if (nameof(this.SelectedStatus) == propertyName)
            {
                this.ComputeDisplayedWorkOrders();
            }

            // The setting is saved before re-filtering, so the choice is stored even if filtering
            // fails.
            if (nameof(this.HideOldCompletedWorkOrders) == propertyName)
            {
                LocalConf.Current.HideOldCompletedWorkOrders = this.HideOldCompletedWorkOrders;
                LocalConf.Current.Save(true);

                this.ComputeDisplayedWorkOrders();
            }
        }

        private void ComputeDisplayedWorkOrders()
        {
            // Setters called during Load land here and return early; Load calls this method itself
            // once the lists are ready.
            if (!_inited)
            {
                return;
            }

            // Filters are composed lazily; the query runs once for Count and again inside the
            // UI-thread callback, both times reading the current filter properties.
            IEnumerable<VMWorkOrder> wos = AllWorkOrdersVMs;

            if(this.SelectedPilot != null)
            {
                // Matches any crew member with the selected person's Id, whatever their role.
                wos = wos.Where(w => w.Model.Crews.Any(c => c.PeopleId == this.SelectedPilot.Id));
            }

            if (this.SelectedAircraft != null)
            {
                // Orders with no aircraft or aircraft view model give null here, so they never
                // match once an aircraft is selected.
                wos = wos.Where(w => w.Aircraft?.Aircraft?.Id == this.SelectedAircraft.Id);
            }

            if (this.SelectedStatus != null)
            {
                wos = wos.Where(w => w.StatusTitle == this.SelectedStatus);
            }

            if (this.HideOldCompletedWorkOrders)
            {
                // The cutoff is computed once per call, two days before now in UTC.
                var cutoff = DateTime.UtcNow.AddDays(-2);
                wos = wos.Where(w =>
                {
                    // Only Done orders can be hidden. Example: a Done order whose latest action
                    // ended three days ago is dropped, one ending yesterday stays; actions without
                    // EndedTime count as DateTime.MinValue, so if none has an end time the order
                    // is dropped. With no actions, StartDate decides instead.
                    if (w.Model.Status == WorkOrderStatus.Done)
                    {
                        if (w.Model.Actions.Count > 0)
                        {
                            return w.Model.Actions.Max(a => a.EndedTime ?? DateTime.MinValue) >= cutoff;
                        }
                        else
                        {
                            return w.Model.StartDate >= cutoff;
                        }
                    }

                    return true;
                });
            }

            WorkOrdersCount = wos.Count();

            // The bound collection is changed only on the UI thread, since callers such as
            // CreateNewWorkOrder run on a background thread.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                WorkOrders.Clear();
                WorkOrders.AddRange(wos);
            });
        }

        private void DeleteCompletedWorkOrders()
        {
            // Anything but OK in the confirmation box cancels without calling the server.
            if (System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Are you sure you want to delete all completed Work Orders?", "BrariTec Company", System.Windows.MessageBoxButton.OKCancel) != System.Windows.MessageBoxResult.OK)
            {
                return;
            }

            Async.Run(() =>
            {
                // The server deletes for the whole current company, whatever filters are active;
                // on success Refresh runs Load on this background thread before the confirmation
                // is shown.
                var res = SoapClient.DeleteCompletedWorkOrders(AccessParams, CurrentCompany.Id);

                if (res.IsOk)
                {
                    this.Refresh();
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Completed Work Orders deleted");
                    });
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, res.Message);
                    });
                }
            }, "Gathering data, please wait...");

        }

        private void CreateNewWorkOrder()
        {
            // The index advances and is saved even when an airline code is used for the name. When
            // the stored index is the last position, nextIdx equals the string length and wraps to
            // 0, giving the first letter.
            var nextIdx = LocalConf.Current.CurrentWorkIndexSuffix + 1;
            if (nextIdx >= _workOrderSuffixes.Length)
            {
                nextIdx = 0;
            }

            string name = null;
            // A selected pilot with a company names the order after that company's airline code
            // instead of a letter.
            if (this.SelectedPilot != null && this.SelectedPilot.Company != null)
            {
                name = this.SelectedPilot.Company.AirlineCode;
            }
            else
            {
                name = _workOrderSuffixes[nextIdx].ToString();
            }
            LocalConf.Current.CurrentWorkIndexSuffix = nextIdx;

            LocalConf.Current.Save(true);

            Async.Run(() =>
            {
                // AircraftId stays null when no aircraft is selected; StartDate is the current UTC
                // time.
                var workOrder = new WorkOrder
                {
                    AircraftId = this.SelectedAircraft?.Id,
                    CompanyId = GlobalData.Instance.CurrentCompany.Id,
                    StartDate = DateTime.UtcNow,
                    Name = "Work Order " + name,
                };
                // The selected person is added as the only crew member, with the Pilot role.
                if (this.SelectedPilot != null)
                {
                    workOrder.Crews = new List<WorkOrderCrew>();
                    workOrder.Crews.Add(new WorkOrderCrew()
                    {
                        Id = Guid.NewGuid(),
                        PeopleId = this.SelectedPilot.Id,
                        Role = FlightCrewRole.Pilot,
                    });
                }

                WSBrariTecResult<WorkOrder> result = GlobalData.Instance.SoapClient.CreateWorkOrder(this.AccessParams, this.CurrentCompany.Id, workOrder);
                if (result.IsOk)
                {
                    // The server's returned order is wrapped and added locally instead of
                    // reloading, then filtering runs again; it appears only if it passes the
                    // active filters.
                    var vm = new VMWorkOrder(result.Content, this, _missions, _merchandisesCargos, _merchandisesCharters);
                    this.AllWorkOrdersVMs.Add(vm);
                    ComputeDisplayedWorkOrders();

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        // Opens the new order's detail view on the UI thread.
                        vm.DetailCommand.Execute(null);
                    });

                    this.WorkOrdersCount++;
                }
                else
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, result.Message, "Work Order", System.Windows.MessageBoxButton.OK);
                    });
                }
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// The new payload lists go only to the view models currently displayed; the cached fields
        /// are used for any VMWorkOrder built afterwards.
        /// </summary>
        private void RefreshPayloads()
        {
            Async.Run(() =>
            {
                _missions = SoapClient.GetMissionsByCompanyID(AccessParams, CurrentCompany.Id);
                var payloads = SoapClient.GetOwnedMerchandisesCargosAndCharters(AccessParams, CurrentCompany.Id);
                _merchandisesCargos = payloads.Content;
                _merchandisesCharters = payloads.Content2;

                foreach (var wo in this.WorkOrders)
                {
                    wo.RefreshPayloads(_missions, _merchandisesCargos, _merchandisesCharters);
                }
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Server calls here run on the caller's thread.
        /// </summary>
        public void Load()
        {
            _inited = false;

            // Current selections are copied into the pending fields so they survive the rebuild;
            // on a first load they are null and the constructor's ids are used.
            if (SelectedAircraft != null)
            {
                _aircraftId = SelectedAircraft.Id;
            }

            if (this.SelectedPilot != null)
            {
                _peopleId = this.SelectedPilot.Id;
            }

            if (this.SelectedStatus != null)
            {
                _status = this.SelectedStatus;
            }

            this._missions = SoapClient.GetMissionsByCompanyID(AccessParams, CurrentCompany.Id);
            var payloads = SoapClient.GetOwnedMerchandisesCargosAndCharters(AccessParams, CurrentCompany.Id);
            _merchandisesCargos = payloads.Content;
            _merchandisesCharters = payloads.Content2;

            AllWorkOrders = SoapClient.GetWorkOrders(AccessParams, CurrentCompany.Id);

            // Orders tied to an aircraft missing from GlobalData.Instance.Aircrafts are left out;
            // orders with no aircraft are kept. Results are sorted by StartDate, oldest first.
            AllWorkOrdersVMs = AllWorkOrders
                .Where(o => !o.AircraftId.HasValue || GlobalData.Instance.Aircrafts.Any(a => a.Aircraft.Id == o.AircraftId))
                .OrderBy(o => o.StartDate)
                .Select(o => new VMWorkOrder(o, this, _missions, _merchandisesCargos, _merchandisesCharters))
                .ToList();
            WorkOrdersCount = AllWorkOrdersVMs.Count;

            // Freelance aircraft are left out of the aircraft filter list, which is sorted by type
            // display name and then identifier.
            _aircrafts = GlobalData.Instance.Aircrafts
                .Select(a => a.Aircraft)
                .Where(a => !a.IsFreelanceAircraft)
                .OrderBy(a => a.AircraftType.DisplayName)
                .ThenBy(a => a.Identifier)
                .ToList();

            // Only crew with the Pilot role are listed; sorting comes before Distinct, which keeps
            // the first entry for each Id, so the list stays ordered by Pseudo.
            _pilots = AllWorkOrders
                .SelectMany(w => w.Crews)
                .Where(c => c.Role == FlightCrewRole.Pilot)
                .Select(c => c.People)
                .OrderBy(p => p.Pseudo)
                .Distinct(new IdEqualityComparer<People>(p => p.Id))
                .ToList();

            // Status choices come from the wrapped orders, deduplicated and sorted alphabetically.
            _statuses = this.AllWorkOrdersVMs.Select(w => w.StatusTitle).Distinct().OrderBy(s => s).ToList();

            // Snapshot of the selections before the lists are rebuilt, used as a fallback when no
            // pending value is set.
            var selectedAircraftId = SelectedAircraft?.Id;
            var selectedPilotId = SelectedPilot?.Id;
            var selectedStatus = SelectedStatus;

            // Change notifications are held back while the three lists are cleared and refilled,
            // and resumed below after selections are restored.
            this.Aircrafts.StopNotifications();
            this.Pilots.StopNotifications();
            this.Statuses.StopNotifications();

            this.Aircrafts.Clear();
            this.Aircrafts.AddRange(_aircrafts);

            this.Pilots.Clear();
            this.Pilots.AddRange(_pilots);

            this.Statuses.Clear();
            this.Statuses.AddRange(_statuses);

            if(_aircraftId != null)
            {
                // If the id is not in the new list the selection becomes null, which clears that
                // filter; resetting the pending id lets later loads use the current selection
                // instead.
                this.SelectedAircraft = _aircrafts.FirstOrDefault(a => a.Id == _aircraftId);
                _aircraftId = null;
            }
            else if(selectedAircraftId != null)
            {
                this.SelectedAircraft = _aircrafts.FirstOrDefault(a => a.Id == selectedAircraftId);
            }

            if (_peopleId != null)
            {
                this.SelectedPilot = _pilots.FirstOrDefault(p => p.Id == _peopleId);
                _peopleId = null;
            }
            else if (selectedPilotId != null)
            {
                this.SelectedPilot = _pilots.FirstOrDefault(p => p.Id == selectedPilotId);
            }

            if (_status != null)
            {
                // A status that no longer appears in the loaded orders becomes null, clearing the
                // status filter.
                this.SelectedStatus = _statuses.FirstOrDefault(s => s == _status);
                _status = null;
            }
            else if(selectedStatus != null)
            {
                this.SelectedStatus = _statuses.FirstOrDefault(s => s == selectedStatus);
            }

            this.Aircrafts.ResumeNotifications(true);
            this.Pilots.ResumeNotifications(true);
            this.Statuses.ResumeNotifications(true);

            // Filtering is enabled again and run once, now with all restored selections in place.
            _inited = true;

            this.ComputeDisplayedWorkOrders();
        }

        /// <summary>
        /// Removes the view model only from the local list and re-filters; no server call is made,
        /// and a view model not in the list is ignored.
        /// </summary>
        public void RemoveWorkOrder(VMWorkOrder wo)
        {
            if (this.AllWorkOrdersVMs.Contains(wo))
            {
                this.AllWorkOrdersVMs.Remove(wo);
                this.ComputeDisplayedWorkOrders();
            }
        }

        /// <summary>
        /// Wrapped and aircraft-checked orders that every filter pass starts from; Load replaces
        /// it, while CreateNewWorkOrder and RemoveWorkOrder change it in place.
        /// </summary>
        public List<VMWorkOrder> AllWorkOrdersVMs { get; set; }
    }
}
