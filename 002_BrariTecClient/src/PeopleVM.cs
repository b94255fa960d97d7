/*
 * Holds the display and action state for one person (pilot, cabin crew or mechanic, employed,
 * freelance or on the job market) in the client's people screens. Both constructors end in
 * InitIntern, which works out VA permission flags, labels, colours and commands, then calls Update
 * and SetStatus to derive the status-dependent flags. Most actions run in two steps: an action
 * command opens a panel or fetches data, and a validate command confirms and runs a server call
 * through Async.Run. The public *Sync methods make the actual server call, throw on a failed
 * result and patch the local People record before SetStatus recomputes the flags. Shared context
 * comes from GlobalData.Instance, and a change to IsSelected tells ParentVM to recompute its batch
 * commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using BrariTec.Api;
using BrariTec.SharedBusiness;

namespace BrariTec.Client
{
    /// <summary>
    /// Each bindable property raises a change notification when set. Flags such as
    /// IsEmployeeReadyOrIdle are stored values that SetStatus recomputes; they are not worked out
    /// when read, so after any change to the person's status, SetStatus must run again for them to
    /// be current.
    /// </summary>
    public class PeopleVM : BaseViewModel
    {
        private string _pseudo;
        private WSPeople _wsPeople;
        /// <summary>
        /// After InitIntern and Update this refers to the same People object as WSPeople.People.
        /// Changes the *Sync methods make to WSPeople.People can therefore also be seen through
        /// People.
        /// </summary>
        private People _people;
        private string _statusDisplay;
        /// <summary>
        /// Update fills this and _nbCertifications from the same ClassCertifications count, so the
        /// two hold equal values whenever that list is present.
        /// </summary>
        private int _classCertifications;
        private bool _isFreelance;
        private bool _isJobMarket;
        private bool _isPilot;
        private bool _isCrew;
        private bool _isMecano;
        private bool _showTransportPanel;
        private bool _showRelocatePanel;
        private bool _showTrainingPanel;
        private bool _showFirePanel;
        private bool _showRestNowPanel;
        /// <summary>
        /// Recomputed by SetStatus: true only for a Ready or Idle person who has HiredSince set, or
        /// any Ready or Idle person when the current company has NoSimulator set.
        /// </summary>
        private bool _isEmployeeReadyOrIdle;
        private bool _isEmployeeReadyOrIdleOrResting;
        private bool _showRelocate;
        private bool _isEmployeeOrFreelanceReadyOrIdle;
        private bool _isPlayer;
        private bool _isFreelanceReadyOrIdle;
        private string _fireContractDisplay;
        private string _trainingContractDisplay;
        private bool _isReadyOrIdle;
        private bool _isSelected;
        private bool _canTransportOrRelocate;
        private bool _canTrainOrFire;
        private Airport _selectedDestinationAirport;
        private AircraftClassComboVM _selectedAircraftClassVM;
        private List<Airport> _airports;
        private string _statusImage;
        private string _statusBigImage;
        private string _statusText;
        private string _punctualityColor;
        private string _comfortColor;
        private string _categoryColor;
        private string _ageDisplay;
        private string _categoryImageUrl;
        private string _roleImageUrl;
        private string _roleText;
        private int _nbCertifications;
        private string _authorizedVAMembersDisplay;
        private bool _canManageVAPermissions;
        private bool _showRestButton;
        private string _statusImageForFleet;
        /// <summary>
        /// Shown busy-until time. InitIntern prefers BusyUntil and falls back to FlightDutyEnd.
        /// Update, TrainingSkillsValidateSync and TrainingValidateSync overwrite it from BusyUntil.
        /// </summary>
        private DateTime? _displayedBusyUntil;

        public string Pseudo
        {
            get { return _pseudo; }
            set
            {
                _pseudo = value;
                OnPropertyChanged(nameof(Pseudo));
            }
        }

        public WSPeople WSPeople
        {
            get { return _wsPeople; }
            set
            {
                _wsPeople = value;
                OnPropertyChanged(nameof(WSPeople));
            }
        }

        public People People
        {
            get { return _people; }
            set
            {
                _people = value;
                OnPropertyChanged(nameof(People));
            }
        }

        public string StatusDisplay
        {
            get { return _statusDisplay; }
            set
            {
                _statusDisplay = value;
                OnPropertyChanged(nameof(StatusDisplay));
            }
        }

        public int ClassCertifications
        {
            get { return _classCertifications; }
            set
            {
                _classCertifications = value;
                OnPropertyChanged(nameof(ClassCertifications));
            }
        }

        public bool IsFreelance
        {
            get { return _isFreelance; }
            set
            {
                _isFreelance = value;
                OnPropertyChanged(nameof(IsFreelance));
            }
        }

        public bool IsJobMarket
        {
            get { return _isJobMarket; }
            set
            {
                _isJobMarket = value;
                OnPropertyChanged(nameof(IsJobMarket));
            }
        }

        public bool IsPilot
        {
            get { return _isPilot; }
            set
            {
                _isPilot = value;
                OnPropertyChanged(nameof(IsPilot));
            }
        }

        public bool IsCrew
        {
            get { return _isCrew; }
            set
            {
                _isCrew = value;
                OnPropertyChanged(nameof(IsCrew));
            }
        }

        public bool IsMecano
        {
            get { return _isMecano; }
            set
            {
                _isMecano = value;
                OnPropertyChanged(nameof(IsMecano));
            }
        }

        public bool ShowTransportPanel
        {
            get { return _showTransportPanel; }
            set
            {
                _showTransportPanel = value;
                OnPropertyChanged(nameof(ShowTransportPanel));
            }
        }

        public bool ShowRelocatePanel
        {
            get { return _showRelocatePanel; }
            set
            {
                _showRelocatePanel = value;
                OnPropertyChanged(nameof(ShowRelocatePanel));
            }
        }

        public bool ShowTrainingPanel
        {
            get { return _showTrainingPanel; }
            set
            {
                _showTrainingPanel = value;
                OnPropertyChanged(nameof(ShowTrainingPanel));
            }
        }

        public bool ShowFirePanel
        {
            get { return _showFirePanel; }
            set
            {
                _showFirePanel = value;
                OnPropertyChanged(nameof(ShowFirePanel));
            }
        }

        public bool ShowRestNowPanel
        {
            get { return _showRestNowPanel; }
            set
            {
                _showRestNowPanel = value;
                OnPropertyChanged(nameof(ShowRestNowPanel));
            }
        }

        public bool IsEmployeeReadyOrIdle
        {
            get { return _isEmployeeReadyOrIdle; }
            set
            {
                _isEmployeeReadyOrIdle = value;
                OnPropertyChanged(nameof(IsEmployeeReadyOrIdle));
            }
        }

        public bool IsEmployeeReadyOrIdleOrResting
        {
            get { return _isEmployeeReadyOrIdleOrResting; }
            set
            {
                _isEmployeeReadyOrIdleOrResting = value;
                OnPropertyChanged(nameof(IsEmployeeReadyOrIdleOrResting));
            }
        }

        public bool ShowRelocate
        {
            get { return _showRelocate; }
            set
            {
                _showRelocate = value;
                OnPropertyChanged(nameof(ShowRelocate));
            }
        }

        public bool IsEmployeeOrFreelanceReadyOrIdle
        {
            get { return _isEmployeeOrFreelanceReadyOrIdle; }
            set
            {
                _isEmployeeOrFreelanceReadyOrIdle = value;
                OnPropertyChanged(nameof(IsEmployeeOrFreelanceReadyOrIdle));
            }
        }

        public bool IsPlayer
        {
            get { return _isPlayer; }
            set
            {
                _isPlayer = value;
                OnPropertyChanged(nameof(IsPlayer));
            }
        }

        public bool IsFreelanceReadyOrIdle
        {
            get { return _isFreelanceReadyOrIdle; }
            set
            {
                _isFreelanceReadyOrIdle = value;
                OnPropertyChanged(nameof(IsFreelanceReadyOrIdle));
            }
        }

        public string FireContractDisplay
        {
            get { return _fireContractDisplay; }
            set
            {
                _fireContractDisplay = value;
                OnPropertyChanged(nameof(FireContractDisplay));
            }
        }

        public string TrainingContractDisplay
        {
            get { return _trainingContractDisplay; }
            set
            {
                _trainingContractDisplay = value;
                OnPropertyChanged(nameof(TrainingContractDisplay));
            }
        }

        public bool IsReadyOrIdle
        {
            get { return _isReadyOrIdle; }
            set
            {
                _isReadyOrIdle = value;
                OnPropertyChanged(nameof(IsReadyOrIdle));
            }
        }

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                _isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        public bool CanTransportOrRelocate
        {
            get => _canTransportOrRelocate;
            set
            {
                _canTransportOrRelocate = value;
                OnPropertyChanged(nameof(CanTransportOrRelocate));
            }
        }

        public bool CanTrainOrFire
        {
            get => _canTrainOrFire;
            set
            {
                _canTrainOrFire = value;
                OnPropertyChanged(nameof(CanTrainOrFire));
            }
        }

        /// <summary>
        /// All these commands are created in InitIntern, except RenameCommand, which is created
        /// first thing there. They stay null until a constructor has run InitIntern.
        /// </summary>
        public BaseCommand HireCommand { get; set; }
        public BaseCommand ManageCommand { get; set; }
        public BaseCommand FreelanceCommand { get; set; }
        public BaseCommand OpenAirportDetailsCommand { get; set; }
        public BaseCommand OpenAircraftDetailsCommand { get; set; }
        public BaseCommand TransportCommand { get; set; }
        public BaseCommand RestNowCommand { get; set; }
        public BaseCommand RelocateCommand { get; set; }
        public BaseCommand FireCommand { get; set; }
        public BaseCommand TrainingCommand { get; set; }
        public BaseCommand TrainingValidateCommand { get; set; }
        public BaseCommand TransportValidateCommand { get; set; }
        public BaseCommand RestNowValidateCommand { get; set; }
        public BaseCommand RelocateValidateCommand { get; set; }
        public BaseCommand FireValidateCommand { get; set; }
        public BaseCommand TrainingSkillsValidateCommand { get; set; }
        public BaseCommand ManageVAPermissionsCommand { get; set; }
        public BaseCommand CompanyDetailCommand { get; set; }
        public BaseCommand CancelActionCommand { get; set; }
        public BaseCommand GoBackToListCommand { get; set; }
        public BaseCommand RenameCommand { get; set; }

        public Airport SelectedDestinationAirport
        {
            get { return _selectedDestinationAirport; }
            set
            {
                _selectedDestinationAirport = value;
                OnPropertyChanged(nameof(SelectedDestinationAirport));
            }
        }

        public AircraftClassComboVM SelectedAircraftClassVM
        {
            get => _selectedAircraftClassVM;
            set
            {
                _selectedAircraftClassVM = value;
                OnPropertyChanged(nameof(SelectedAircraftClassVM));
            }
        }

        public List<Airport> Airports
        {
            get => _airports;
            set
            {
                _airports = value;
                OnPropertyChanged(nameof(Airports));
            }
        }

        /// <summary>
        /// Filled by Training with one entry per aircraft class the server offers for this person,
        /// each paired with its training cost; the list is cleared before each refill.
        /// </summary>
        public ObservableRangeCollection<AircraftClassComboVM> AircraftClassComboVMs { get; set; }

        public string StatusImage
        {
            get => _statusImage;
            set
            {
                _statusImage = value;
                OnPropertyChanged(nameof(StatusImage));
            }
        }

        public string StatusBigImage
        {
            get => _statusBigImage;
            set
            {
                _statusBigImage = value;
                OnPropertyChanged(nameof(StatusBigImage));
            }
        }

        public string StatusText
        {
            get => _statusText;
            set
            {
                _statusText = value;
                OnPropertyChanged(nameof(StatusText));
            }
        }

        public string PunctualityColor
        {
            get => _punctualityColor;
            set
            {
                _punctualityColor = value;
                OnPropertyChanged(nameof(PunctualityColor));
            }
        }

        public string ComfortColor
        {
            get => _comfortColor;
            set
            {
                _comfortColor = value;
                OnPropertyChanged(nameof(ComfortColor));
            }
        }

        public string CategoryColor
        {
            get => _categoryColor;
            set
            {
                _categoryColor = value;
                OnPropertyChanged(nameof(CategoryColor));
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification. Bindings pick up only the value
        /// assigned during InitIntern, so any later assignment stays invisible until the view
        /// rebinds. VABackgroundColor and IsVAEmployee below behave the same way.
        /// </summary>
        public string OnlineColor { get; set; }
        public string AgeDisplay
        {
            get => _ageDisplay;
            set
            {
                _ageDisplay = value;
                OnPropertyChanged(nameof(AgeDisplay));
            }
        }

        public string CategoryImageUrl
        {
            get => _categoryImageUrl;
            set
            {
                _categoryImageUrl = value;
                OnPropertyChanged(nameof(CategoryImageUrl));
            }
        }

        public string RoleImageUrl
        {
            get => _roleImageUrl;
            set
            {
                _roleImageUrl = value;
                OnPropertyChanged(nameof(RoleImageUrl));
            }
        }
        public string RoleText
        {
            get => _roleText;
            set
            {
                _roleText = value;
                OnPropertyChanged(nameof(RoleText));
            }
        }

        /// <summary>
        /// The labels for the two rating lines depend on the category and are set in InitIntern.
        /// For example, a mechanic shows "Precision:" and "Effectiveness:" where a pilot shows
        /// "Punctuality:" and "Resistance under Stress:".
        /// </summary>
        public string PunctualityDisplay { get; set; }
        public string ComfortDisplay { get; set; }
        /// <summary>
        /// Set once in InitIntern as the inverse of IsJobMarket, so people with no company never
        /// show the manage button.
        /// </summary>
        public bool ShowManageButton { get; set; }

        public int NbCertifications
        {
            get => _nbCertifications;
            set
            {
                _nbCertifications = value;
                OnPropertyChanged(nameof(NbCertifications));
            }
        }

        public string AuthorizedVAMembersDisplay
        {
            get => _authorizedVAMembersDisplay;
            set
            {
                _authorizedVAMembersDisplay = value;
                OnPropertyChanged(nameof(AuthorizedVAMembersDisplay));
            }
        }

        public bool CanManageVAPermissions
        {
            get => _canManageVAPermissions;
            set
            {
                _canManageVAPermissions = value;
                OnPropertyChanged(nameof(CanManageVAPermissions));
            }
        }

        public bool ShowRestButton
        {
            get => _showRestButton;
            set
            {
                _showRestButton = value;
                OnPropertyChanged(nameof(ShowRestButton));
            }
        }
        public string VABackgroundColor { get; set; }
        public bool IsVAEmployee { get; set; }
        public string StatusImageForFleet
        {
            get => _statusImageForFleet;
            set
            {
                _statusImageForFleet = value;
                OnPropertyChanged(nameof(StatusImageForFleet));
            }
        }

        public bool ShowFlightHours { get; set; }
        /// <summary>
        /// Three times PerFlightHourWages, worked out once in InitIntern. For example, hourly wages
        /// of 40 give 120.
        /// </summary>
        public decimal FreelancePerDayWages { get; set; }

        public DateTime? DisplayedBusyUntil
        {
            get => _displayedBusyUntil;
            set
            {
                _displayedBusyUntil = value;
                OnPropertyChanged(nameof(DisplayedBusyUntil));
            }
        }

        public bool HasTag { get; set; }

        public string TagImagePath { get; set; }

        /// <summary>
        /// When set, each change to IsSelected calls ParentVM.ComputeShowBatchCommands, so the
        /// parent can update its batch actions across the selected people.
        /// </summary>
        public VMHumanResources ParentVM { get; set; }
        /// <summary>
        /// Both constructors create this empty, before InitIntern runs. Nothing in this class adds
        /// members to it.
        /// </summary>
        public ObservableRangeCollection<VAMember> AuthorizedVAMembers { get; set; }

        /// <summary>
        /// Passed as the preselected airport when Manage opens the hire page; null lets that page
        /// choose its own.
        /// </summary>
        public Guid? DefaultAirportId { get; set; }

        /// <summary>
        /// False when PeopleBusiness returns no fleet status image for the current status. In that
        /// case SetStatus swaps in the empty placeholder image.
        /// </summary>
        private bool _showStatusImageForFleet;

        public bool ShowStatusImageForFleet
        {
            get => _showStatusImageForFleet;
            set
            {
                _showStatusImageForFleet = value;
                OnPropertyChanged(nameof(ShowStatusImageForFleet));
            }
        }

        /// <summary>
        /// Wraps a person already packaged by the server. InitIntern gets no crew role, so
        /// RoleImageUrl and RoleText stay null.
        /// </summary>
        public PeopleVM(WSPeople wsPeople)
        {
            AuthorizedVAMembers = new ObservableRangeCollection<VAMember>();
            WSPeople = wsPeople;
            InitIntern(null);
        }

        /// <summary>
        /// Builds a WSPeople around a bare People record and copies its AvatarUrl across. The role,
        /// when given, selects the crew-role icon and caption, which makes this the path for
        /// showing someone as a member of a flight crew.
        /// </summary>
        public PeopleVM(People people, FlightCrewRole? role)
        {
            AuthorizedVAMembers = new ObservableRangeCollection<VAMember>();
            WSPeople = new WSPeople
            {
                People = people,
                AvatarUrl = people.AvatarUrl
            };
            InitIntern(role);
        }

        /// <summary>
        /// The base notification is raised first, so bindings already see the new IsSelected value
        /// before the parent recomputes its batch commands. No other property change reaches the
        /// parent.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(IsSelected))
            {
                if (ParentVM != null)
                {
                    ParentVM.ComputeShowBatchCommands();
                }
            }
        }

        /// <summary>
        /// Order matters here. Pseudo and the permission flags read WSPeople.People before People
        /// is assigned, and Update plus SetStatus run last, because they need the commands,
        /// IsPlayer and IsJobMarket already set.
        /// </summary>
        private void InitIntern(FlightCrewRole? role)
        {
            Pseudo = WSPeople.People.Pseudo;
            RenameCommand = new BaseCommand(CMDRename);
            // The badge image falls back to a blank placeholder when the company has no
            // CurrentBadgeUrl. People without a company leave HasTag false and TagImagePath null.
            if (WSPeople.People.Company != null)
            {
                HasTag = WSPeople.People.Company.CurrentBadgeUrl != null;

                if (HasTag)
                {
                    TagImagePath = WSPeople.People.Company.CurrentBadgeUrl;
                }
                else
                {
                    TagImagePath = "/Views/Images/empty.png";
                }
            }

            // Droits VA
            if (WSPeople.People.CompanyId != null)
            {
                // VA rules apply when a VA member is signed in and either the current company is a
                // VA or the person belongs to the current VA. Only the direct owner case below
                // grants full rights. In any other case, both flags keep their default of false.
                if (GlobalData.Instance.CurrentVAMember != null && 
                    (GlobalData.Instance.CurrentCompany.IsVA ||  
                     (GlobalData.Instance.CurrentVA != null && WSPeople.People.CompanyId == GlobalData.Instance.CurrentVA.Id)))
                {
                    VAMemberPermission permission = GlobalData.Instance.CurrentVAMember.VARole.Permission;
                    // VAMemberPermission is compared by enum order, so lower values carry more
                    // rights. Training and firing need Dispatcher or anything ordered before it;
                    // transport and relocation need only Pilot or better.
                    CanTrainOrFire = permission <= VAMemberPermission.Dispatcher;
                    CanTransportOrRelocate = permission <= VAMemberPermission.Pilot;
                }
                else if (WSPeople.People.CompanyId == GlobalData.Instance.CurrentCompany.Id)
                {
                    // A person owned directly by the signed-in company can be trained, fired,
                    // transported and relocated without further checks.
                    CanTrainOrFire = true;
                    CanTransportOrRelocate = true;
                }
            }

            // A role that matches none of the three cases leaves RoleImageUrl and RoleText unset.
            if (role != null)
            {
                switch (role)
                {

                    case FlightCrewRole.Pilot:
                        RoleImageUrl = "/Views/Images/PeopleCategories/icon-pilot.png";
                        RoleText = "Pilot in command";
                        break;
                    case FlightCrewRole.Copilot:
                        RoleImageUrl = "/Views/Images/PeopleCategories/icon-mechanic.png";
                        RoleText = "Copilot";
                        break;
                    case FlightCrewRole.FlightAttendant:
                        RoleImageUrl = "/Views/Images/PeopleCategories/icon-steward.png";
                        RoleText = "Cabin attendant";
                        break;
                }
            }

            People = WSPeople.People;
            // Mechanics have no flight hours to show; every other category does.
            ShowFlightHours = People.Category != PeopleCategory.Mechanic;
            FreelancePerDayWages = People.PerFlightHourWages * 3;
            VABackgroundColor = VABusiness.GetColor(People.CompanyId);
            if (GlobalData.Instance.CurrentVA != null)
            {
                IsVAEmployee = People.CompanyId == GlobalData.Instance.CurrentVA.Id;
            }

            // The same rule as the field comment. For example, a person with no BusyUntil but a
            // FlightDutyEnd shows the end of their duty.
            if (WSPeople.People.BusyUntil != null)
            {
                DisplayedBusyUntil = WSPeople.People.BusyUntil.Value;
            }
            else if (WSPeople.People.FlightDutyEnd != null)
            {
                DisplayedBusyUntil = WSPeople.People.FlightDutyEnd.Value;
            }

            switch (People.Category)
            {
                case PeopleCategory.Pilot:
                    PunctualityDisplay = "Punctuality:";
                    ComfortDisplay = "Resistance under Stress:";

                    break;
                case PeopleCategory.CabinCrew:
                    PunctualityDisplay = "Pax care:";
                    ComfortDisplay = "Effectiveness:";
                    break;
                case PeopleCategory.Mechanic:
                    PunctualityDisplay = "Precision:";
                    ComfortDisplay = "Effectiveness:";
                    break;
            }

            CategoryColor = PeopleBusiness.GetCategoryColor(People);
            OnlineColor = PeopleBusiness.GetOnlineColor(People);
            // Every PeopleVM gets the shared list of all airports from the local cache, for the
            // destination pickers on the transport and relocate panels.
            Airports = LocalAirportsCache.Instance.AllAirports;
            AircraftClassComboVMs = new ObservableRangeCollection<AircraftClassComboVM>();
            
            // All action panels start closed. At most one action command reopens a panel, and
            // CancelAction closes them all again.
            ShowTransportPanel = false;
            ShowRelocatePanel = false;
            ShowRestNowPanel = false;
            ShowTrainingPanel = false;
            ShowFirePanel = false;
            // Freelance status is read from FreelanceUntil being set. A null CompanyId means the
            // person is on the job market.
            IsFreelance = WSPeople.People.FreelanceUntil != null;
            IsJobMarket = WSPeople.People.CompanyId == null;
            
            
            // Hire, Manage and Freelance all lead to the same hire page through Manage. Only the
            // command names differ, which lets each view bind the one that fits the person's
            // state.
            ManageCommand = new BaseCommand(() => { Manage(); });
            HireCommand = new BaseCommand(() => { Manage(); });
            FreelanceCommand = new BaseCommand(() => { Manage(); });
            OpenAirportDetailsCommand = new BaseCommand(() => { OpenAirportDetails(); });
            TransportCommand = new BaseCommand(() => { Transport(); });
            RestNowCommand = new BaseCommand(() =>
            {
                RestNow();
            });
            RelocateCommand = new BaseCommand(() => { Relocate(); });
            FireCommand = new BaseCommand(() => { Fire(); });
            TrainingCommand = new BaseCommand(() => { Training(); });
            CancelActionCommand = new BaseCommand(() => { CancelAction(); });
            GoBackToListCommand = new BaseCommand(() => { GoBackToList(); });
            TrainingValidateCommand = new BaseCommand(() => { TrainingValidate(); });
            TransportValidateCommand = new BaseCommand(() => { TransportValidate(); });
            RestNowValidateCommand = new BaseCommand(() => { RestNowValidate(); });
            RelocateValidateCommand = new BaseCommand(() => { RelocateValidate(); });
            FireValidateCommand = new BaseCommand(() => { FireValidate(); });
            TrainingSkillsValidateCommand = new BaseCommand(TrainingSkillsValidate);
            OpenAircraftDetailsCommand = new BaseCommand(OpenAircraftDetails);
            CompanyDetailCommand = new BaseCommand(CompanyDetail);
            ManageVAPermissionsCommand = new BaseCommand(ManageVAPermissions);


            // Having a UserID marks a person played by a real user. This flag changes navigation
            // in Transport, Relocate and the validate steps, and it hides the rest button.
            IsPlayer = People.UserID != null;
            ShowManageButton = !IsJobMarket;
            // Passes the same object WSPeople already holds, so the call only derives the display
            // values and status flags from it.
            Update(WSPeople.People);
        }

        /// <summary>
        /// Replaces the person record in both WSPeople and People, then rebuilds the values that
        /// depend on it. A caller holding a fresh People from the server can refresh this view
        /// model in place.
        /// </summary>
        public void Update(People people)
        {
            WSPeople.People = people;
            People = people;
            // Counts are left unchanged when ClassCertifications is null, so a refresh without
            // that list keeps the earlier numbers.
            if (WSPeople.People.ClassCertifications != null)
            {
                NbCertifications = WSPeople.People.ClassCertifications.Count();
            }
            // Only a set BusyUntil replaces the shown time. A null BusyUntil leaves the earlier
            // value, including a FlightDutyEnd fallback from InitIntern.
            if (WSPeople.People.BusyUntil != null)
            {
                DisplayedBusyUntil = WSPeople.People.BusyUntil.Value;
            }

            // Age in whole years is found by adding the elapsed TimeSpan to the first day of year
            // 1 and reading the year. For example, about 30 years and 100 days gives a date in
            // year 31, which displays as "30 years old".
            var init = new DateTime(1, 1, 1);
            var age = DateTime.UtcNow - WSPeople.People.BirthDate;
            var yearsOld = (init + age).Year - 1;
            AgeDisplay = $"{yearsOld:n0} years old";
            
            // Each rating is mapped to a colour through the shared standard scale. Both colours
            // are assigned again further down with the same inputs.
            PunctualityColor = Helper.GetStandardRatingColor(WSPeople.People.Punctuality);
            ComfortColor = Helper.GetStandardRatingColor(WSPeople.People.Comfort);
            // The category icon is chosen here and the matching IsPilot, IsCrew or IsMecano flag
            // is set to true. This switch never sets any of those flags to false.
            switch (WSPeople.People.Category)
            {
                case PeopleCategory.Pilot:
                    CategoryImageUrl = "/Views/Images/PeopleCategories/icon-pilot.png";
                    IsPilot = true;
                    break;
                case PeopleCategory.CabinCrew:
                    CategoryImageUrl = "/Views/Images/PeopleCategories/icon-steward.png";
                    IsCrew = true;
                    break;
                case PeopleCategory.Mechanic:
                    CategoryImageUrl = "/Views/Images/PeopleCategories/icon-mechanic2.png";
                    IsMecano = true;
                    break;
            }
            if (WSPeople.People.ClassCertifications != null)
            {
                ClassCertifications = WSPeople.People.ClassCertifications.Count();
            }

            ComfortColor = Helper.GetStandardRatingColor(WSPeople.People.Comfort);
            PunctualityColor = Helper.GetStandardRatingColor(WSPeople.People.Punctuality);

            // Rest is offered only to non-player people who belong to a company and are currently
            // Idle or Ready.
            ShowRestButton = !IsPlayer && !IsJobMarket 
                                       && (WSPeople.People.Status == PeopleStatus.Idle 
                                           || WSPeople.People.Status == PeopleStatus.Ready);
            
            SetStatus();
        }
        
        /// <summary>
        /// The user must confirm the fixed price shown in the message first. Cancel does nothing;
        /// OK runs the server call in the background with a progress message.
        /// </summary>
        private void TrainingSkillsValidate()
        {
            var msg = $"Train {WSPeople.People.Pseudo} for 1300 Cr.";
            var result = MessageBox.Show(Application.Current.MainWindow, msg, 
                "Training", MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                Async.Run(() => { TrainingSkillsValidateSync(); }, "Checking training...");
            }
        }

        /// <summary>
        /// Starts skills training on the server, with isBatch passed through for calls made as part
        /// of a batch. A failed result throws its message, and the local record is left unchanged.
        /// </summary>
        public void TrainingSkillsValidateSync(bool isBatch = false)
        {
            var ret = GlobalData.Instance.SoapClient
                .StartSkillsTraining(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, 
                    WSPeople.People.Id, isBatch);
            if (ret.IsOk == false)
            {
                throw new Exception(ret.Message);
            }

            // Mirrors the new state locally: training status, the end time from the server, and
            // cleared flight duty. The view then updates without reloading the person.
            WSPeople.People.Status = PeopleStatus.Training;
            WSPeople.People.BusyUntil = ret.Content.BusyUntil;
            WSPeople.People.FlightDutyStart = null;
            WSPeople.People.FlightDutyEnd = null;
            DisplayedBusyUntil = WSPeople.People.BusyUntil;
            SetStatus();
            ShowTrainingPanel = false;
        }

        /// <summary>
        /// Derives every status-dependent flag and image from the current People record. Call it
        /// after any change to Status, HiredSince or FreelanceSince.
        /// </summary>
        private void SetStatus()
        {
            // NoSimulator lets any Ready or Idle person count as an available employee. Otherwise
            // the person must also have a HiredSince date.
            if ((GlobalData.Instance.CurrentCompany.NoSimulator ||
                WSPeople.People.HiredSince != null) 
                && (WSPeople.People.Status == PeopleStatus.Ready 
                    || WSPeople.People.Status == PeopleStatus.Idle))
            {
                IsEmployeeReadyOrIdle = true;
            }
            else
            {
                IsEmployeeReadyOrIdle = false;
            }

            // Players always see the relocate option, whatever their status. Other people see it
            // only while they are an available employee.
            ShowRelocate = IsEmployeeReadyOrIdle || IsPlayer;
           
            // Unlike the flag above, this one ignores NoSimulator and also accepts Resting. It
            // still requires HiredSince.
            IsEmployeeReadyOrIdleOrResting = WSPeople.People.HiredSince != null
                                             && (WSPeople.People.Status == PeopleStatus.Ready ||
                                                 WSPeople.People.Status == PeopleStatus.Idle ||
                                                 WSPeople.People.Status == PeopleStatus.Resting);


            // Because of how the parentheses group, Ready counts only when FreelanceSince is set,
            // while Idle counts on its own.
            IsFreelanceReadyOrIdle = ((WSPeople.People.FreelanceSince != null &&
                                         WSPeople.People.Status == PeopleStatus.Ready) ||
                                        WSPeople.People.Status == PeopleStatus.Idle);

            // Looks at status alone. Any Ready or Idle person qualifies, whether employed,
            // freelance or on the market.
            IsEmployeeOrFreelanceReadyOrIdle = WSPeople.People.Status == PeopleStatus.Ready 
                                               || WSPeople.People.Status == PeopleStatus.Idle;

            // The small and big status icons come from the same lookup, told apart by the second
            // argument. StatusText is built from the whole record, so it can use more than the
            // status.
            StatusImage = PeopleBusiness.GetStatusImage(WSPeople.People.Status, false);
            StatusBigImage = PeopleBusiness.GetStatusImage(WSPeople.People.Status, true);
            StatusText = PeopleBusiness.GetStatusText(WSPeople.People);
            StatusImageForFleet = PeopleBusiness.GetStatusImageForFleet(WSPeople.People.Status);
            // A status with no fleet image gets the blank placeholder, so the bound image never
            // receives null, and the view hides it.
            if (StatusImageForFleet == null)
            {
                StatusImageForFleet = "/Views/Images/empty.png";
                ShowStatusImageForFleet = false;
            }
            else
            {
                ShowStatusImageForFleet = true;
            }
        }

        /// <summary>
        /// Closes every action panel and leaves the selections made on them in place.
        /// </summary>
        private void CancelAction()
        {
            ShowTransportPanel = false;
            ShowRelocatePanel = false;
            ShowRestNowPanel = false;
            ShowTrainingPanel = false;
            ShowFirePanel = false;
        }

        /// <summary>
        /// Asks the server for both severance and the salary still owed, then shows the figures
        /// with two decimals. For example, 1200.5 and 300 give a total of 1,500.50 in an English
        /// culture. The panel opens only after both calls return.
        /// </summary>
        private void Fire()
        {
            Async.Run(() =>
            {
                var severance = GlobalData.Instance.SoapClient.ComputeSeverancePay(WSPeople.People.Id);
                var salary = GlobalData.Instance.SoapClient.ComputeImmediatePay(WSPeople.People.Id);

                // The contract text is bound in the view, so it is assigned on the UI thread after
                // the two server calls made in the background.
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    FireContractDisplay = $"Pay remaining due Salary : {salary:N2}\n" +
                                          $"Severance Pay : {severance:N2}\n" +
                                          $"Total : {salary + severance:N2}";
                });

                ShowFirePanel = true;
            }, "Preparing workpapers...");
        }

        /// <summary>
        /// Loads the aircraft classes this person can still be trained on. The list is rebuilt on
        /// the UI thread, and the training panel opens once it has been filled.
        /// </summary>
        private void Training()
        {
            Async.Run(() =>
            {
                var acClasses = GlobalData.Instance.SoapClient.GetAircraftClassesAvailable(_wsPeople.People.Id);

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    AircraftClassComboVMs.Clear();

                    // Each class costs one more server call for its price, so the wait grows with
                    // the number of classes returned.
                    foreach (AircraftClass acClass in acClasses)
                    {
                        var costs = GlobalData.Instance.SoapClient.GetTrainingCost(acClass.Id);
                        AircraftClassComboVMs.Add(new AircraftClassComboVM(acClass, costs));
                    }
                });

                ShowTrainingPanel = true;
            }, "Checking training classes...");
        }

        /// <summary>
        /// Opens the relocate panel. For a player it also goes to the hire page with no preset
        /// airport, where the move is handled instead.
        /// </summary>
        private void Relocate()
        {
            ShowRelocatePanel = true;
            if (IsPlayer)
            {
                Navigation.NavigateToHirePeople(_wsPeople.People.Id, null);
            }
        }

        /// <summary>
        /// Sends the Pseudo currently bound to the rename box. On success, the shared people and
        /// employee lists are reloaded before the confirmation appears; on failure, the server's
        /// message is shown and Pseudo keeps the typed value.
        /// </summary>
        private void CMDRename()
        {
            Async.Run(() =>
            {
                var soapResult = SoapClient.RenamePeople(AccessParams, CurrentCompany.Id, WSPeople.People.Id, Pseudo);
                if (soapResult.IsOk)
                {
                    // The refresh runs on the background thread before the message box, so the
                    // lists already hold the new name once the user closes it.
                    GlobalData.Instance.RefreshPeople();
                    GlobalData.Instance.LoadEmployeesInUIThread();
                }

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        System.Windows.MessageBox.Show(Application.Current.MainWindow, "Employee renamed!");
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Does nothing when the person is not assigned to an aircraft.
        /// </summary>
        private void OpenAircraftDetails()
        {
            if (People.CurrentAircraftId != null)
            {
                Navigation.NavigateToAircraft(People.CurrentAircraftId.Value);
            }
        }

        /// <summary>
        /// Opens only the confirmation panel. The server call happens in RestNowValidate.
        /// </summary>
        private void RestNow()
        {
            ShowRestNowPanel = true;
        }

        /// <summary>
        /// Opens the permissions page for this person's id.
        /// </summary>
        private void ManageVAPermissions()
        {
            Navigation.NavigateToManagePeoplePermssions(People.Id);
        }

        /// <summary>
        /// Same flow as Relocate: the panel opens, and players are sent to the hire page.
        /// </summary>
        private void Transport()
        {
            ShowTransportPanel = true;
            if (IsPlayer)
            {
                Navigation.NavigateToHirePeople(_wsPeople.People.Id, null);
            }
        }

        /// <summary>
        /// Checks the input on the UI thread before any server call: a destination must be picked
        /// and must differ by ICAO from the current airport. If both are unknown, their ICAO values
        /// compare equal.
        /// </summary>
        private void TransportValidate()
        {
            if (SelectedDestinationAirport == null)
            {
                System.Windows.MessageBox.Show(Application.Current.MainWindow, "Please select a destination airport.");
                return;
            }

            if (SelectedDestinationAirport?.ICAO == WSPeople.People.CurrentAirport?.ICAO)
            {
                System.Windows.MessageBox.Show(Application.Current.MainWindow, "Please select a different destination airport.");
                return;
            }

            // Duration, distance and cost are all worked out off the UI thread. The cost comes
            // from the shared formula applied to the great-circle distance between the two
            // airports' coordinates.
            Async.Run(() =>
            {
                var hours = GlobalData.Instance.SoapClient.GetStartTransportDuration(GlobalData.Instance.AccessParams,
                    _wsPeople.People.Id, SelectedDestinationAirport.Id);
                var current = _wsPeople.People.CurrentAirport;
                var distance = SharedFormulae.ComputeDistance(current.Latitude, current.Longitude,
                    SelectedDestinationAirport.Latitude, SelectedDestinationAirport.Longitude);
                var cost = SharedCompanyBusiness.GetEmployeesTransportCost(distance);

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    // A negative duration means the server will not start a transport for now.
                    // Zero is shown as instantaneous, and a positive value is shown as a readable
                    // time span in the confirm prompt.
                    if (hours < 0)
                    {
                        System.Windows.MessageBox.Show(Application.Current.MainWindow, "You cannot be transported yet.");
                    }
                    else
                    {
                        string msg = $"The transportation will take {TimeSpan.FromHours(hours).ToReadableString()} to complete and cost {cost:N2} Cr. Start transport?";
                        if (hours == 0)
                        {
                            msg = $"The transportation will be instantaneous and cost {cost:N2} Cr. Start transport ?";
                        }

                        var result = MessageBox.Show(Application.Current.MainWindow, msg,
                            "Transport", MessageBoxButton.YesNo);
                        if (result == MessageBoxResult.Yes)
                        {
                            // The transport runs in a second background task.
                            // SelectedDestinationAirport is read again at that point, so it is the
                            // current selection that gets used. Players go back to the previous
                            // page once the transport has started.
                            Async.Run(() =>
                            {
                                TransportValidateSync(SelectedDestinationAirport);
                                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                                {
                                    if (IsPlayer)
                                    {
                                        Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                                        {
                                            Navigation.NavigateBack();
                                        });
                                    }
                                });
                            }, "Gathering data, please wait...");
                        }
                    }
                });
            }, "Transport...");
        }

        /// <summary>
        /// Starts the transport on the server and throws its message on failure. No People fields
        /// are changed here, so SetStatus works from the status already held.
        /// </summary>
        public void TransportValidateSync(Airport airport, bool isBatch = false)
        {
            var ret = GlobalData.Instance.SoapClient.StartTransport(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id,
                    _wsPeople.People.Id, airport.Id, isBatch);
            if (ret.IsOk == false)
            {
                throw new Exception(ret.Message);
            }
            
            // The flags and the panel change on the UI thread, so this method can be called from a
            // background task.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                SetStatus();
                ShowTransportPanel = false;
            });
        }

        /// <summary>
        /// The outer background task only switches to the UI thread for the Yes/No prompt.
        /// Relocation itself runs in a second task after Yes, using the destination selected at
        /// that moment.
        /// </summary>
        private void RelocateValidate()
        {
            Async.Run(() =>
            {

                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {

                    string msg = "The home base will be instantaneous updated, but you will not be transported to the new location. Start relocate ?";

                    var result = MessageBox.Show(Application.Current.MainWindow, msg,
                        "Relocate", MessageBoxButton.YesNo);
                    if (result == MessageBoxResult.Yes)
                    {
                        Async.Run(() =>
                        {
                            RelocateValidateSync(SelectedDestinationAirport);
                        }, "Gathering data, please wait...");
                    }
                });
            }, "Starting relocation...");
        }
        
        /// <summary>
        /// Moves the person's home base on the server, with isBatch passed through for batch calls.
        /// It throws the server message on failure, and the double the server returns is not read
        /// here.
        /// </summary>
        public void RelocateValidateSync(Airport airport, bool isBatch = false)
        {
            WSBrariTecResult<double> ret = GlobalData.Instance.SoapClient.Relocate(GlobalData.Instance.AccessParams,
                GlobalData.Instance.CurrentCompany.Id,
                _wsPeople.People.Id, airport.Id, isBatch);
            if (ret.IsOk == false)
            {
                throw new Exception(ret.Message);
            }
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                // Both home and current airport become the target, and the status becomes
                // Relocating with BusyUntil set to now. A fresh 14-hour flight duty window starts
                // now, so a move at 08:00 UTC ends duty at 22:00 UTC.
                WSPeople.People.Status = PeopleStatus.Relocating;
                WSPeople.People.BusyUntil = DateTime.UtcNow.AddHours(0);
                WSPeople.People.HomeAirportId = airport.Id;
                WSPeople.People.HomeAirport = airport;
                WSPeople.People.CurrentAirportId = airport.Id;
                WSPeople.People.CurrentAirport = airport;
                WSPeople.People.FlightDutyStart = DateTime.UtcNow;
                // The window end is stored only in FlightDutyEnd. DisplayedBusyUntil is not
                // refreshed here.
                WSPeople.People.FlightDutyEnd = DateTime.UtcNow.AddHours(14);
                SetStatus();
                ShowRelocatePanel = false;
                if (IsPlayer)
                {
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        Navigation.NavigateBack();
                    });
                }
            });
        }

        /// <summary>
        /// Runs the rest request in the background with a progress message. There is no second
        /// confirmation, because the rest panel is the confirmation step.
        /// </summary>
        private void RestNowValidate()
        {
            Async.Run(() =>
            {
                RestNowValidateSync();
            }, "Resting...");
        }

        /// <summary>
        /// Asks the server to put the person to rest and throws the server message when the result
        /// is not OK.
        /// </summary>
        public void RestNowValidateSync()
        {

            var ret = GlobalData.Instance.SoapClient.RestNow(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id,
                _wsPeople.People.Id);
            if (ret.IsOk == false)
            {
                throw new Exception(ret.Message);
            }

            // The server returns the rest length in hours. A value of zero or more is applied
            // locally; for example, 8 sets BusyUntil to eight hours from now. A negative value
            // leaves the record, the button and the panel unchanged.
            if (ret.Content >= 0)
            {
                WSPeople.People.Status = PeopleStatus.Resting;
                WSPeople.People.BusyUntil = DateTime.UtcNow.AddHours(ret.Content);
                WSPeople.People.FlightDutyStart = null;
                WSPeople.People.FlightDutyEnd = null;
                SetStatus();
                ShowRestButton = false;
                ShowRestNowPanel = false;
            }
        }

        /// <summary>
        /// Reads the class picked on the training panel and runs the training request in the
        /// background.
        /// </summary>
        private void TrainingValidate()
        {
            Async.Run(() =>
            {
                TrainingValidateSync(SelectedAircraftClassVM.AircraftClass);
            }, "Training...");
        }

        /// <summary>
        /// Starts type training for one aircraft class, with isBatch passed through for batch
        /// calls, and throws the server message on failure.
        /// </summary>
        public void TrainingValidateSync(AircraftClass aircraftClass, bool isBatch = false)
        {
            var ret = GlobalData.Instance.SoapClient.StartTraining(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id,
                _wsPeople.People.Id, aircraftClass.Id, isBatch);
            if (ret.IsOk == false)
            {
                throw new Exception(ret.Message);
            }

            // The server returns the training length in hours. When that is not negative, the
            // person is marked Training with that end time, flight duty is cleared, and the class
            // is recorded both by id and as an object for display. A negative value leaves
            // everything as it was.
            if (ret.Content >= 0)
            {
                WSPeople.People.Status = PeopleStatus.Training;
                WSPeople.People.BusyUntil = DateTime.UtcNow.AddHours(ret.Content);
                WSPeople.People.FlightDutyStart = null;
                WSPeople.People.FlightDutyEnd = null;
                WSPeople.People.TrainingAircraftClassId = aircraftClass.Id;
                WSPeople.People.TrainingAircraftClass = aircraftClass;
                DisplayedBusyUntil = WSPeople.People.BusyUntil;
                SetStatus();
                ShowTrainingPanel = false;
            }
        }

        /// <summary>
        /// Directors of a VA company may always manage permissions. Anyone else needs a VA member
        /// role of Dispatcher or better (lower in enum order), and the person must belong to the
        /// current VA. Unlike the checks in InitIntern, this one is computed only when called.
        /// </summary>
        public void ComputeCanManagePermissions()
        {
            CanManageVAPermissions =
                (GlobalData.Instance.CurrentCompany.IsVA 
                 || (GlobalData.Instance.CurrentVAMember != null 
                     && GlobalData.Instance.CurrentVAMember.VARole.Permission <= VAMemberPermission.Dispatcher 
                     && GlobalData.Instance.CurrentVA != null 
                     && People != null 
                     && People.CompanyId == GlobalData.Instance.CurrentVA.Id));

        }

        /// <summary>
        /// Fires in the background with a progress message. The fire panel has already shown the
        /// costs, so there is no further prompt here.
        /// </summary>
        private void FireValidate()
        {
            Async.Run(() =>
            {
                FireValidateSync();
            }, "Firing...");
        }

        /// <summary>
        /// Ends the contract on the server, with isBatch passed through for batch calls, and throws
        /// the server message on failure.
        /// </summary>
        public void FireValidateSync(bool isBatch = false)
        {
            var ret = GlobalData.Instance.SoapClient.FirePeople(AccessParams, CurrentCompany.Id, _wsPeople.People.Id, isBatch);
            if (ret.IsOk == false)
            {
                throw new Exception(ret.Message);
            }
             
            // Detaches the person locally: no company, Idle status and no busy time. The view then
            // leaves this page through NavigateBack on the UI thread.
            WSPeople.People.CompanyId = null;
            WSPeople.People.FlightDutyStart = null;
            WSPeople.People.Status = PeopleStatus.Idle;
            WSPeople.People.BusyUntil = null;

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                Navigation.NavigateBack();
            });
        }

        /// <summary>
        /// Returns to the human resources list with fixed arguments, whatever page came before.
        /// </summary>
        private void GoBackToList()
        {
            Navigation.NavigateToHumanRessources(false, false, 
                1, null, null, null);
        }

        /// <summary>
        /// Opens the company page by the airline code of the person's company, so the person must
        /// have a Company loaded.
        /// </summary>
        private void CompanyDetail()
        {
            Navigation.NavigateToCompanyDetail(People.Company.AirlineCode);
        }

        /// <summary>
        /// The single target behind the Hire, Manage and Freelance commands: the hire page for this
        /// person, preset with DefaultAirportId.
        /// </summary>
        private void Manage()
        {
            Navigation.NavigateToHirePeople(_wsPeople.People.Id, this.DefaultAirportId);
        }

        /// <summary>
        /// Needs CurrentAirportId to be set, because reading .Value on a null nullable throws
        /// InvalidOperationException.
        /// </summary>
        private void OpenAirportDetails()
        {
            Navigation.NavigateToAirport(WSPeople.People.CurrentAirportId.Value);
        }
    }
}
