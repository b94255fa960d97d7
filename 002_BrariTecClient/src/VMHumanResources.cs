/*
 * View model for a human resources page that runs in one of two modes: a job market of people the
 * company can hire, or the company's own employees. Init and Refresh load people from the server
 * into a private master list, restore the earlier selection and attach virtual airline member
 * data. FilterPeople then copies a filtered, sorted subset into the bound Employees collection on
 * the UI thread. Changing the aircraft class or category selection re-runs that filter through the
 * OnPropertyChanged override. Batch commands act on the selected rows of Employees: each asks for
 * confirmation, runs a per-person action in the background, refreshes, then opens a result window.
 */
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

using Telerik.Windows.Controls;


namespace BrariTec.Client
{
    /// <summary>
    /// Also exposed through the static CurrentInstance, which each new instance overwrites in its
    /// constructor.
    /// </summary>
    public class VMHumanResources : BaseViewModel
    {
        /// <summary>
        /// Points at the most recently constructed page; earlier instances are no longer reachable
        /// through it.
        /// </summary>
        public static VMHumanResources CurrentInstance;

        private string _pageTitle;
        private bool _isJobMarket;
        private AircraftClassComboVM _selectedAircraftClassVM;
        private bool _canAccess;
        private bool _showBatchCommands;
        private string _batchCommandsDisplay;
        private Api.Airport _selectedBatchAirport;
        private AircraftClassComboVM _selectedBatchAircraftClassVM;
        private EmployeeCategoryComboVM _selectedEmployeeCategoryComboVM;
        private bool _showVAButtons;

        /// <summary>
        /// Master list of every loaded person before filtering. Employees is only the filtered view
        /// of it: LoadPeople rebuilds this list, and RemovePeopleJobMarket removes from both.
        /// </summary>
        private List<PeopleVM> _allEmployees;
        /// <summary>
        /// Set in LoadPeople only when a current VA exists or the company is a VA; otherwise it
        /// keeps its earlier value, which is null on a fresh page, and the per-employee VA member
        /// lists are then left untouched.
        /// </summary>
        private List<Api.VAMember> _vaMembers;
        /// <summary>
        /// These defaults come from the caller. LoadComboBox re-applies the class and category
        /// defaults as filter selections on every reload, and the airport default is copied onto
        /// each job market person.
        /// </summary>
        private Guid? _defaultAircraftClassId;
        private Guid? _defaultAirportId;
        private Api.PeopleCategory? _defaultCategory;

        public string PageTitle
        {
            get => _pageTitle;
            set
            {
                _pageTitle = value;
                OnPropertyChanged("PageTitle");
            }
        }

        public bool IsJobMarket
        {
            get => _isJobMarket;
            set
            {
                _isJobMarket = value;
                OnPropertyChanged("IsJobMarket");
            }
        }

        /// <summary>
        /// Setting this also re-filters Employees, because the OnPropertyChanged override watches
        /// this property name.
        /// </summary>
        public AircraftClassComboVM SelectedAircraftClassVM
        {
            get => _selectedAircraftClassVM; set
            {
                _selectedAircraftClassVM = value;
                OnPropertyChanged("SelectedAircraftClassVM");
            }
        }

        public bool CanAccess
        {
            get => _canAccess; set
            {
                _canAccess = value;
                OnPropertyChanged("CanAccess");
            }
        }
        
        public bool ShowBatchCommands
        {
            get => _showBatchCommands; set
            {
                _showBatchCommands = value;
                OnPropertyChanged("ShowBatchCommands"); 
            }
        }
        public string BatchCommandsDisplay
        {
            get => _batchCommandsDisplay;set
            {
                _batchCommandsDisplay = value;
                OnPropertyChanged("BatchCommandsDisplay");
                    
            }
        }

        public Api.Airport SelectedBatchAirport
        {
            get => _selectedBatchAirport;
            set
            {
                _selectedBatchAirport = value;
                OnPropertyChanged("SelectedBatchAirport");
            }
        }

        public AircraftClassComboVM SelectedBatchAircraftClassVM
        {
            get => _selectedBatchAircraftClassVM; set
            {
                _selectedBatchAircraftClassVM = value;
                OnPropertyChanged("SelectedBatchAircraftClassVM");
            }
        }

        public EmployeeCategoryComboVM SelectedEmployeeCategoryComboVM
        {
            get => _selectedEmployeeCategoryComboVM;
            set
            {
                _selectedEmployeeCategoryComboVM = value;
                OnPropertyChanged("SelectedEmployeeCategoryComboVM");
            }
        }

        public bool ShowVAButtons
        {
            get => _showVAButtons;
            set
            {
                _showVAButtons = value;
                OnPropertyChanged("ShowVAButtons");
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification; the constructor sets it once from
        /// whether a current VA exists.
        /// </summary>
        public bool ShowVAColumn { get; set; }
        public ObservableRangeCollection<PeopleVM> Employees { get; set; }
        public ObservableRangeCollection<AircraftClassComboVM> AircraftClassComboVMs { get; set; }
        public ObservableRangeCollection<EmployeeCategoryComboVM> EmployeeCategoryComboVMs { get; set; }

        public BaseCommand SearchAircraftTypeCommand { get; set; }
        public BaseCommand HireEmployeesCommand { get; set; }
        public BaseCommand NavigateToSkillTreeCommand { get; set; }
        public BaseCommand BatchRestCommand { get; set; }
        public BaseCommand BatchFireCommand { get; set; }
        public BaseCommand BatchTransportCommand { get; set; }
        public BaseCommand BatchRelocateCommand { get; set; }
        public BaseCommand BatchSkillsTrainingCommand { get; set; }
        public BaseCommand BatchClassTrainingCommand { get; set; }
        public BaseCommand SelectAllInViewCommand { get; set; }
        public BaseCommand UnselectAllCommand { get; set; }

        /// <summary>
        /// Assigned from outside this class; CMDSelectAllInView reads its Items, so the grid must
        /// be set before that command runs.
        /// </summary>
        public Telerik.Windows.Controls.RadGridView EmployeesGridView { get; set; }

        /// <summary>
        /// Builds the empty collections and commands before mode-specific state. Outside the job
        /// market, VA buttons show when the company is itself a VA, or when the current VA member's
        /// role permission compares at or below Manager in the enum's value order.
        /// </summary>
        public VMHumanResources(bool isJobMarket, Guid? defaultAircraftClassId, Guid? defaultAirportId, Api.PeopleCategory? defaultCategory)
        {
            CurrentInstance = this;
            _defaultAircraftClassId = defaultAircraftClassId;
            _defaultAirportId = defaultAirportId;
            _defaultCategory = defaultCategory;
            ShowVAColumn = GlobalData.Instance.CurrentVA != null;
            AircraftClassComboVMs = new ObservableRangeCollection<AircraftClassComboVM>();
            Employees = new ObservableRangeCollection<PeopleVM>();
            EmployeeCategoryComboVMs = new ObservableRangeCollection<EmployeeCategoryComboVM>();
            _allEmployees = new List<PeopleVM>();
            SearchAircraftTypeCommand = new BaseCommand(
                    () =>
                    {
                        SearchAircraftType();
                    });

            HireEmployeesCommand = new BaseCommand(
                    () =>
                    {
                        GotoHireEmployees();
                    });

            NavigateToSkillTreeCommand = new BaseCommand(
                    () =>
                    {
                        Navigation.NavigateToSkillsTree();
                    });

            BatchRestCommand = new BaseCommand(CMDBatchRest);

            BatchFireCommand = new BaseCommand(CMDBatchFire);

            BatchTransportCommand = new BaseCommand(CMDBatchTransport);

            BatchRelocateCommand = new BaseCommand(CMDBatchRelocate);

            BatchSkillsTrainingCommand = new BaseCommand(CMDBatchSkillsTraining);

            BatchClassTrainingCommand = new BaseCommand(CMDBatchClassTraining);

            SelectAllInViewCommand = new BaseCommand(CMDSelectAllInView);

            UnselectAllCommand = new BaseCommand(CMDUnselectAll);
            IsJobMarket = isJobMarket;
            if(IsJobMarket)
            {
                PageTitle = "Job Market";
                ShowVAButtons = false;
            }
            else
            {
                PageTitle = "My Employees";
                ShowVAButtons = GlobalData.Instance.CurrentCompany.IsVA || (GlobalData.Instance.CurrentVAMember != null && GlobalData.Instance.CurrentVAMember.VARole.Permission <= Api.VAMemberPermission.Manager);
            }
        }

        /// <summary>
        /// The two filter selections re-filter on every set. A reload therefore filters several
        /// times: once from LoadPeople and once for each selection LoadComboBox assigns.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "SelectedAircraftClassVM" || propertyName == "SelectedEmployeeCategoryComboVM")
            {
                FilterPeople();
            }
        }

        /// <summary>
        /// Walks the grid's own Items, the rows the grid currently holds, rather than Employees,
        /// and casts each one to PeopleVM. The player's own row is never selected.
        /// </summary>
        private void CMDSelectAllInView()
        {
            foreach (var row in EmployeesGridView.Items)
            {
                var employee = row as PeopleVM;
                if(!employee.IsPlayer)
                    employee.IsSelected = true;
            }
        }

        /// <summary>
        /// Clears only people in the filtered Employees list. People hidden by the current filter
        /// keep their IsSelected flag, and LoadPeople may restore it after a reload.
        /// </summary>
        private void CMDUnselectAll()
        {
            foreach (var employee in Employees)
            {
                employee.IsSelected = false;
            }
        }

        private void CMDBatchRest()
        {
            BatchProcess("Rest selected employees?", (p) => p.RestNowValidateSync());
        }
        private void CMDBatchFire()
        {
            BatchProcess("Fire selected employees?", (p) => p.FireValidateSync(true));
        }
        /// <summary>
        /// The confirmation shows an estimated total that only counts idle people with a known
        /// airport different from the target. For example, with one idle person elsewhere and one
        /// busy person, only the first person's distance-based transport cost is added.
        /// </summary>
        private void CMDBatchTransport()
        {
            if (SelectedBatchAirport == null)
            {
                System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Please select an airport to transport to.", "Batch transport");
                return;
            }
            var cost = 0.0M;
            foreach (var people in GetSelectedPeoples())
            {
                var currentAirport = people.People.CurrentAirport;
                if (people.People.Status == Api.PeopleStatus.Idle)
                {
                    if (currentAirport != null && currentAirport.Id != SelectedBatchAirport.Id)
                    {
                        var distance = SharedBusiness.SharedFormulae.ComputeDistance(currentAirport.Latitude, currentAirport.Longitude, SelectedBatchAirport.Latitude, SelectedBatchAirport.Longitude);
                        cost += SharedCompanyBusiness.GetEmployeesTransportCost(distance);
                    }
                }
            }

            BatchProcess($"Transport selected employees to {SelectedBatchAirport.Name} ({SelectedBatchAirport.ICAO})? \r\nIt will cost {cost:N2} Cr.", (p) => p.TransportValidateSync(SelectedBatchAirport, true));
        }
        /// <summary>
        /// Needs a target airport before asking; without one it warns and returns without a
        /// confirmation.
        /// </summary>
        private void CMDBatchRelocate()
        {
            if (SelectedBatchAirport == null)
            {
                System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Please select an airport to relocate to.", "Batch relocate");
                return;
            }
            BatchProcess("Relocate selected employees to " + SelectedBatchAirport.Name + " (" + SelectedBatchAirport.ICAO + ")?", (p) => p.RelocateValidateSync(SelectedBatchAirport, true));
        }
        private void CMDBatchSkillsTraining()
        {
            BatchProcess("Start Skills Training for selected employees?", (p) => p.TrainingSkillsValidateSync(true));
        }
        /// <summary>
        /// A class must be chosen; LoadComboBox preselects the first class, so this is null only
        /// when no classes were loaded or the user cleared it.
        /// </summary>
        private void CMDBatchClassTraining()
        {
            if (SelectedBatchAircraftClassVM == null)
            {
                System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Please select an aircraft class to train.", "Batch Class Training");
                return;
            }
            BatchProcess("Start Class Training for selected employees?", (p) => p.TrainingValidateSync(SelectedBatchAircraftClassVM.AircraftClass, true));
        }

        /// <summary>
        /// The selection is captured before the confirmation box, and Cancel stops everything. On
        /// the background task each action runs in its own try, so one failure records its message
        /// and the loop continues. Successes record the person's pseudo, or an empty string when it
        /// is null. Refresh then reloads everything on that background task before the result
        /// window is opened on the UI thread.
        /// </summary>
        private void BatchProcess(string confirm, Action<PeopleVM> action)
        {
            var selectedPeoples = GetSelectedPeoples();
            if (System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, confirm, "Batch process", System.Windows.MessageBoxButton.OKCancel) == System.Windows.MessageBoxResult.Cancel)
            {
                return;
            }
            var completed = new List<string>();
            var errors = new List<string>();
            Async.Run(() =>
            {
                foreach (var people in selectedPeoples)
                {
                    try
                    {
                        action(people);
                        completed.Add(people.People.Pseudo ?? "");
                    }
                    catch (Exception ex)
                    {
                        errors.Add(ex.Message);
                    }
                }
                Refresh();
                DisplayBatchResult(completed, errors);
            }, "Gathering data, please wait...");
        }
        /// <summary>
        /// People are loaded first so the filter selections set by LoadComboBox re-filter an
        /// already filled master list.
        /// </summary>
        public override void Init()
        {
            LoadPeople();
            LoadComboBox();
        }
        public override void Refresh()
        {
            base.Refresh();
            LoadPeople();
            LoadComboBox();
        }

        public override void OnDisappear()
        {
            base.OnDisappear();
        }

        /// <summary>
        /// Only the own-employees view refreshes automatically; the job market list refreshes only
        /// on request.
        /// </summary>
        public override bool ShouldAutoRefresh()
        {
            return !IsJobMarket;
        }

        public override bool CanRefresh()
        {
            return true;
        }

        public override bool CanDetach()
        {
            return true;
        }

        private void SearchAircraftType()
        {
            FilterPeople();
        }

        private void GotoHireEmployees()
        {
            // Opens this page in job market mode, passing the current class and category filters
            // as the new page's defaults and no default airport.
            Navigation.NavigateToHumanRessources(true, false, 1, SelectedAircraftClassVM?.AircraftClass?.Id,null,SelectedEmployeeCategoryComboVM?.Category);
        }

        
       
        /// <summary>
        /// All work happens on the UI thread because Employees is bound. The class filter keeps
        /// people holding a certification for the chosen class, and the category filter keeps an
        /// exact category match. Both filters stack: with class A and Pilot selected, only pilots
        /// certified for A remain. The result is ordered by category, then by last status change,
        /// and the batch command bar is recomputed from the selection that is still visible.
        /// </summary>
        private void FilterPeople()
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Employees.Clear();
                var result = _allEmployees;
                if (SelectedAircraftClassVM != null)
                {
                    result = result.Where(pvm => pvm.WSPeople.People.ClassCertifications.Any(c=> c.AircraftClassId == SelectedAircraftClassVM.AircraftClass.Id)).ToList();
                }
                if(SelectedEmployeeCategoryComboVM != null)
                {
                    result = result.Where(pvm => pvm.WSPeople.People.Category == SelectedEmployeeCategoryComboVM.Category).ToList();
                }
                Employees.AddRange(result.OrderBy(e => e.People.Category).ThenBy(e => e.People.LastStatusChange));
                ComputeShowBatchCommands();
            });
        }

        /// <summary>
        /// The class list is fetched on the caller's thread, then the combos are rebuilt on the UI
        /// thread. The batch class defaults to the first class. A default class id that matches no
        /// loaded class gives null, which means no class filter.
        /// </summary>
        private void LoadComboBox()
        {
            var acClasses = GlobalData.Instance.SoapClient.GetAircraftClasses();
            ViewModelBase.InvokeOnUIThread(() => {

                EmployeeCategoryComboVMs.Clear();
                EmployeeCategoryComboVMs.AddRange(new List<EmployeeCategoryComboVM>
                {
                   new EmployeeCategoryComboVM{Name="Pilot/Co-Pilot",Category=Api.PeopleCategory.Pilot,ImageSource="/Views/Images/PeopleCategories/icon-pilot.png" },
                   new EmployeeCategoryComboVM{Name="Attendants",Category=Api.PeopleCategory.CabinCrew,ImageSource="/Views/Images/PeopleCategories/icon-steward.png" },
                   new EmployeeCategoryComboVM{Name="Mechanics",Category=Api.PeopleCategory.Mechanic,ImageSource="/Views/Images/PeopleCategories/icon-mechanic2.png" }
                });
                AircraftClassComboVMs.Clear();
                AircraftClassComboVMs.AddRange(acClasses.Select(ac => new AircraftClassComboVM(ac, null)));

                SelectedBatchAircraftClassVM = AircraftClassComboVMs.FirstOrDefault();

                if (_defaultAircraftClassId != null)
                {
                    SelectedAircraftClassVM = AircraftClassComboVMs.FirstOrDefault(c => c.AircraftClass.Id == _defaultAircraftClassId);
                }
                else
                {
                    SelectedAircraftClassVM = null;
                }
                if (_defaultCategory!=null)
                {
                    SelectedEmployeeCategoryComboVM = EmployeeCategoryComboVMs.FirstOrDefault(c => c.Category == _defaultCategory);
                }
                else
                {
                    SelectedEmployeeCategoryComboVM = null;
                }
            });
        }

        /// <summary>
        /// The ids of selected people are saved before the master list is cleared and re-applied to
        /// the newly built view models, so selection survives a reload. In the job market, a failed
        /// access check leaves the list empty. Own employees get this page as their parent and have
        /// their management permissions computed.
        /// </summary>
        private void LoadPeople()
        {

            if (GlobalData.Instance.CurrentVA != null)
            {
                _vaMembers = SoapClient.VAGetMembers(GlobalData.Instance.CurrentVA.Id).Content;
            }
            else
            if (CurrentCompany.IsVA)
            {
                _vaMembers = SoapClient.VAGetMembers(CurrentCompany.Id).Content;
            }
            var selectedPeoples = _allEmployees.Where(p=>p.IsSelected).Select(p => p.People.Id).ToList() ;
            _allEmployees.Clear();
            if (IsJobMarket)
            {
                //Load Job Market Employees
                var apr = GlobalData.Instance.SoapClient.GetAvailablePeople(GlobalData.Instance.CurrentCompany.Id);
                CanAccess = apr.CanAccess;
                if (CanAccess)
                {
                    _allEmployees.Clear();
                    _allEmployees.AddRange(apr.Peoples.Select(c => new PeopleVM(c)));
                    foreach (var peopleVm in _allEmployees)
                    {
                        peopleVm.DefaultAirportId = _defaultAirportId;
                    }
                }
            }
            else
            {
                // Own employees are always accessible; only the job market response carries an
                // access flag.
                CanAccess = true;
                var ownEmployees = GlobalData.Instance.LoadEmployeesInUIThread();
                _allEmployees.AddRange(ownEmployees);
                foreach (var peopleVm in _allEmployees)
                {
                    peopleVm.ParentVM = this;
                    peopleVm.ComputeCanManagePermissions();
                }
            }
            //Reset selection
            foreach (var selectedPeopleId in selectedPeoples)
            {
                var peoples = _allEmployees.FirstOrDefault(p => p.People.Id == selectedPeopleId);
                if (peoples != null)
                {
                    peoples.IsSelected = true;
                }
            }
            //Authorized VA Members
            if (_vaMembers != null)
            {
                

                // For each person, a UI-thread update lists the VA members whose assigned people
                // include this employee. The members are ordered by role permission, and the
                // display string joins their airline codes with commas.
                foreach(var people in _allEmployees)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        var vams = _vaMembers.Where(m => m.Peoples.Any(a => a.EmployeeId == people.People.Id)).OrderBy(m => m.VARole.Permission).ToList();
                        people.AuthorizedVAMembers.Clear();
                        people.AuthorizedVAMembers.AddRange(vams);
                        people.AuthorizedVAMembersDisplay = string.Join(",", vams.Select(m => m.Company.AirlineCode));
                    });
                }
                
            }
            // Filtering runs last so it sees the restored selection and VA data.
            FilterPeople();
        }

        
        private void DisplayBatchResult(List<string> completed, List<string> errors)
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Navigation.NavigateToBatchProcessResultWindow(completed, errors);
            });
        }
        /// <summary>
        /// Counts only selected people in the filtered list. For example, three visible selected
        /// people give "Batch process 3" and show the batch bar; none hides it.
        /// </summary>
        public void ComputeShowBatchCommands()
        {
            var people = GetSelectedPeoples();
            ShowBatchCommands = people.Count > 0;
            BatchCommandsDisplay = $"Batch process {people.Count}";
        }

        /// <summary>
        /// Taken from Employees, not the master list, so selected people hidden by the filter are
        /// neither counted nor processed by batch commands.
        /// </summary>
        private List<PeopleVM> GetSelectedPeoples()
        {
            return Employees.Where(p => p.IsSelected).ToList();
        }

        /// <summary>
        /// Has no effect outside the job market or for an unknown id; otherwise it drops the person
        /// from both the master and the visible lists.
        /// </summary>
        public void RemovePeopleJobMarket(Guid peopleId)
        {
            if (!IsJobMarket)
                return;
            var people = _allEmployees.FirstOrDefault(a => a.People.Id == peopleId);
            if(people!=null)
            {
                _allEmployees.Remove(people);
                Employees.Remove(people);
            }
        }
    }

    /// <summary>
    /// Item for the category combo; its properties raise no change notifications and are filled
    /// once in LoadComboBox.
    /// </summary>
    public class EmployeeCategoryComboVM: BaseViewModel
    {
        public string ImageSource { get; set; }
        public string Name { get; set; }
        public Api.PeopleCategory Category { get; set; }
    }
}
