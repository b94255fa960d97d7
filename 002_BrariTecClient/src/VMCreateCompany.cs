/*
 * Drives the page where a player sets up a new company in one world. The constructor fills fixed
 * difficulty and simulator choices, then Load fetches avatars and the account name on a background
 * thread and moves collection updates onto the UI thread. Every property change passes through the
 * OnPropertyChanged override, which recomputes the create button state, applies survival settings
 * and starts a server availability check once the airline code has four characters. CreateCompany
 * validates the fields locally, remembers the chosen simulator, calls CreateCompany2 and, on
 * success, opens the new company.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using BrariTec.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BrariTec.Client
{
    public class VMCreateCompany : BaseViewModel
    {
        private string _pilotName;
        private string _airlineName;
        private DateTime _pilotBirthsday;
        private string _airlineCode;
        private bool _enableCreateButton;
        private Airport _selectedAirport;
        private string _errorMessage;
        private bool _showLoader;
        private VMAvatar _selectedAvatar;
        private string _accountName;
        private double _companyPayBonusFactor;
        private bool _inSurvival;
        private bool _enableSurvival;
        private ComboBoxSimConnector _selectedSimConnector;
        private VMDifficulty _difficultyLevel;
        private bool _showAirlineCodeLoader;
        private bool _showAirlineCodeAvailable;
        private bool _showAirlineCodeNotAvailable;

        public string PilotName { get { return _pilotName; } set { _pilotName = value; OnPropertyChanged(nameof(PilotName)); } }
        public string AirlineName { get { return _airlineName; } set { _airlineName = value; OnPropertyChanged(nameof(AirlineName)); } }
        public DateTime PilotBirthsday { get { return _pilotBirthsday; } set { _pilotBirthsday = value; OnPropertyChanged(nameof(PilotBirthsday)); } }
        /// <summary>
        /// The setter upper-cases the value, so "ab12" is stored as "AB12" and null stays null;
        /// this is what lets lowercase input pass the _acceptedChars test in CreateCompany.
        /// </summary>
        public string AirlineCode { get { return _airlineCode; } set { _airlineCode = value?.ToUpper(); OnPropertyChanged(nameof(AirlineCode)); } }
        public bool EnableCreateButton { get { return _enableCreateButton; } set { _enableCreateButton = value; OnPropertyChanged(nameof(EnableCreateButton)); } }
        public Airport SelectedAirport { get { return _selectedAirport; } set { _selectedAirport = value; OnPropertyChanged(nameof(SelectedAirport)); } }
        public string ErrorMessage { get { return _errorMessage; } set { _errorMessage = value; OnPropertyChanged(nameof(ErrorMessage)); } }
        public string PageTitle { get; set; }
        public string BackgroundSource { get; set; }
        public bool ShowLoader { get { return _showLoader; } set { _showLoader = value; OnPropertyChanged(nameof(ShowLoader)); } }
        public VMAvatar SelectedAvatar { get { return _selectedAvatar; } set { _selectedAvatar = value; OnPropertyChanged(nameof(SelectedAvatar)); } }
        public World World { get; set; }
        public string AccountName { get { return _accountName; } set { _accountName = value; OnPropertyChanged(nameof(AccountName)); } }
        /// <summary>
        /// Truncates to one decimal with Math.Floor rather than rounding: 1.27 becomes 1.2, 1.29
        /// becomes 1.2, and -0.05 becomes -0.1 because Math.Floor(-0.5) is -1.
        /// </summary>
        public double CompanyPayBonusFactor { get { return _companyPayBonusFactor; } set { _companyPayBonusFactor = Math.Floor(value * 10) / 10; OnPropertyChanged(nameof(CompanyPayBonusFactor)); } }
        public bool InSurvival { get { return _inSurvival; } set { _inSurvival = value; OnPropertyChanged(nameof(InSurvival)); } }
        public bool EnableSurvival { get { return _enableSurvival; } set { _enableSurvival = value; OnPropertyChanged(nameof(EnableSurvival)); } }
        public ComboBoxSimConnector SelectedSimConnector { get { return _selectedSimConnector; } set { _selectedSimConnector = value; OnPropertyChanged(nameof(SelectedSimConnector)); } }
        public VMDifficulty DifficultyLevel { get { return _difficultyLevel; } set { _difficultyLevel = value; OnPropertyChanged(nameof(DifficultyLevel)); } }
        public ObservableRangeCollection<AirlineCodeOption> AirlineCodeOptions { get; set; }
        public bool ShowAirlineCodeLoader { get { return _showAirlineCodeLoader; } set { _showAirlineCodeLoader = value; OnPropertyChanged(nameof(ShowAirlineCodeLoader)); } }
        public bool ShowAirlineCodeAvailable { get { return _showAirlineCodeAvailable; } set { _showAirlineCodeAvailable = value; OnPropertyChanged(nameof(ShowAirlineCodeAvailable)); } }
        public bool ShowAirlineCodeNotAvailable { get { return _showAirlineCodeNotAvailable; } set { _showAirlineCodeNotAvailable = value; OnPropertyChanged(nameof(ShowAirlineCodeNotAvailable)); } }
        public ObservableRangeCollection<ComboBoxSimConnector> SimConnectors { get; set; }
        public ObservableRangeCollection<VMDifficulty> DifficultyLevels { get; set; }
        public ObservableRangeCollection<VMAvatar> Avatars { get; set; }
        public BaseCommand CreateCommand { get; set; }
        public BaseCommand GoBackCommand { get; set; }
        public BaseCommand ChangeAccountCommand { get; set; }

        /// <summary>
        /// Holds only uppercase A–Z and digits 0–9, so any other character, such as '-', a space or
        /// an accented letter, makes CreateCompany reject the code.
        /// </summary>
        private char[] _acceptedChars = new char[]
        {
            'A', 'B', 'C', 'D', 'E', 'F', 'G', 'H', 'I', 'J', 'K', 'L', 'M', 'N', 'O', 'P', 'Q', 'R', 'S', 'T', 'U', 'V', 'W', 'X', 'Y', 'Z', '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 
        };

        /// <summary>
        /// DifficultyLevels must be filled before Load runs, because Load can set InSurvival, and
        /// OnPropertyChanged then reads DifficultyLevels.Last().
        /// </summary>
        public VMCreateCompany(World world)
        {
            World = world;
            ShowAirlineCodeAvailable = false;
            ShowAirlineCodeNotAvailable = false;
            AirlineCodeOptions = new ObservableRangeCollection<AirlineCodeOption>();
            SimConnectors = new ObservableRangeCollection<ComboBoxSimConnector>();
            DifficultyLevels = new ObservableRangeCollection<VMDifficulty>();
            Avatars = new ObservableRangeCollection<VMAvatar>();
            CreateCommand = new BaseCommand(() => { CreateCompany(); });
            GoBackCommand = new BaseCommand(() => { GoBack(); });
            // Logs the user out, then replaces the main window frame's content with a new
            // authentication page.
            ChangeAccountCommand = new BaseCommand(new Action(() =>
            {
                AuthenticationBusiness.Logout();
                PGAuthentication pgAuthentication = new PGAuthentication();
                GlobalData.Instance.MainWindow.Frame.Navigate(pgAuthentication);
            }));

            PageTitle = "SETUP YOUR COMPANY IN " + world.Name.ToUpper();
            BackgroundSource = "/Views/Images/lobby/background_company.jpg";

            DifficultyLevels.Add(new VMDifficulty() { Value = 0, Name = "Easy" });
            DifficultyLevels.Add(new VMDifficulty() { Value = 1, Name = "Classic" });
            DifficultyLevels.Add(new VMDifficulty() { Value = 2, Name = "Realistic" });
            // Defaults to "Classic" (Value 1), the middle of the three entries added above.
            DifficultyLevel = DifficultyLevels[1];

            SimConnectors.Add(new ComboBoxSimConnector() { Name = "MSFS", Value = SimConnectorEnum.FS2020 });
            SimConnectors.Add(new ComboBoxSimConnector() { Name = "P3D v4 +", Value = SimConnectorEnum.P3Dx64 });
            SimConnectors.Add(new ComboBoxSimConnector() { Name = "X-Plane", Value = SimConnectorEnum.XPlane });
            // "Tycoon mode" carries a null Value; CreateCompany reads that null as NoSimulator and
            // does not store it in LocalConf.
            if (!world.IsHumanOnly)
            {
                SimConnectors.Add(new ComboBoxSimConnector() { Name = "Tycoon mode", Value = null });
            }
            // The first entry, MSFS, is always the default, whether or not Tycoon mode was added.
            SelectedSimConnector = SimConnectors.First();

            PilotName = "";
            // Defaults the birthday to the current UTC date minus thirty years.
            PilotBirthsday = DateTime.UtcNow.AddYears(-30);
            SelectedAirport = null;
            EnableCreateButton = false;

            Load();
        }

        /// <summary>
        /// In a survival world the survival box is forced on and locked. Setting InSurvival to true
        /// also makes OnPropertyChanged reset the bonus factor to 0 and the difficulty to
        /// Realistic.
        /// </summary>
        public void Load()
        {
            ShowLoader = true;
            if(World.IsSurvival)
            {
                InSurvival = true;
                EnableSurvival = false;
            }
            else
            {
                InSurvival = false;
                EnableSurvival = true;
            }

            // The SOAP avatar call and the account lookup run off the UI thread. The bound Avatars
            // collection is changed only inside InvokeOnUIThread, and First there needs at least
            // one avatar in the result.
            ThreadCatch thAvatar = new ThreadCatch(() =>
            {
                WSGetAvatarsResult result = GlobalData.Instance.SoapClient.GetAvatars(GlobalData.Instance.AccessParams);
                AccountInfos accountInfos = AuthenticationBusiness.GetAccountInfos();
                AccountName = accountInfos.FirstName;
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(new Action(() =>
                {
                    Avatars.Clear();
                    Avatars.AddRange(result.Avatars.Select(a => new VMAvatar(this, a)));
                    SelectedAvatar = Avatars.First();
                    ShowLoader = false;
                }));
            });
            thAvatar.Start();
        }

        /// <summary>
        /// Every setter in this class funnels here, including the ones this method itself sets. The
        /// EnableCreateButton check stops that property from re-entering without end. Setting
        /// CompanyPayBonusFactor or DifficultyLevel below re-enters too, but with a different name,
        /// so the survival branch does not run again.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName != nameof(EnableCreateButton))
            {
                // Only the airport and pilot name decide the button state; code, airline name and
                // length rules are checked in CreateCompany instead.
                EnableCreateButton = SelectedAirport != null && !String.IsNullOrEmpty(PilotName) && PilotBirthsday != null;
            }

            // Runs only when survival is switched on: it forces a zero pay bonus and the last
            // difficulty entry, Realistic (Value 2). Switching survival off leaves both values as
            // they are.
            if (propertyName == nameof(InSurvival) && InSurvival == true)
            {
                CompanyPayBonusFactor = 0;
                DifficultyLevel = DifficultyLevels.Last();
            }

            if (propertyName == nameof(AirlineCode))
            {
                // Only an exact length of four starts a server check: "AB1" or "AB123" just hide
                // both indicators and leave any earlier suggestions listed.
                if (AirlineCode != null && AirlineCode.Length == 4)
                {
                    CheckAirlineCode();
                }
                else
                {
                    ShowAirlineCodeAvailable = false;
                    ShowAirlineCodeNotAvailable = false;
                }
            }
        }

        /// <summary>
        /// The request reads AirlineCode when the thread runs, not when the check was started. When
        /// the code is available, the previous suggestion list is left as it is. When it is
        /// unavailable, suggestions are built on the worker thread and swapped into
        /// AirlineCodeOptions on the UI thread. The loader flag is cleared after either branch.
        /// </summary>
        private void CheckAirlineCode()
        {
            ShowAirlineCodeLoader = true;
            ThreadCatch thFbo = new ThreadCatch(() =>
            {
                WSBrariTecResult<CheckAirlineCodeAvailableResult> result = SoapClient.CheckAirlineCodeAvailable(AccessParams, AirlineCode, World.Id);
                if (result.Content.IsAvailable)
                {
                    ShowAirlineCodeAvailable = true;
                    ShowAirlineCodeNotAvailable = false;
                }
                else
                {
                    ShowAirlineCodeAvailable = false;
                    ShowAirlineCodeNotAvailable = true;
                    // Stays null when the server sends no suggestions, so the UI step below still
                    // clears the old list but adds nothing.
                    List<AirlineCodeOption> options = null;
                    if (result.Content.AvailableOptions != null)
                    {
                        options = result.Content.AvailableOptions.Select(o => new AirlineCodeOption(this, o)).ToList();
                    }
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(new Action(() =>
                    {
                        AirlineCodeOptions.Clear();
                        if (options != null) AirlineCodeOptions.AddRange(options);
                    }));
                }
                ShowAirlineCodeLoader = false;
            });
            thFbo.Start();
        }

        private void GoBack()
        {
            // Returns to the lobby, passing false to the navigation helper.
            Navigation.NavigateToLobby(false);
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, which sets ErrorMessage. For
        /// example, "ab-1" is stored as "AB-1", passes both length checks and then fails the
        /// character check.
        /// </summary>
        private void CreateCompany()
        {
            if (AirlineCode == null || (AirlineCode != null && AirlineCode.Length < 4))
            {
                ErrorMessage = "The Airline Code is too short (4 char)";
                return;
            }

            if (AirlineCode.Length > 4)
            {
                ErrorMessage = "The Airline Code is too long (4 char)";
                return;
            }

            if (AirlineCode.ToList().Any(c => !_acceptedChars.Contains(c)))
            {
                ErrorMessage = "The Airline Code must contain only letters or numbers";
                return;
            }

            if (AirlineName == null || (AirlineName != null && AirlineName.Length < 5))
            {
                ErrorMessage = "The Airline Name is too short (5 char min.)";
                return;
            }

            // A pilot name passes with two or more characters; null or a single character stops
            // here.
            if (PilotName == null || (PilotName != null && PilotName.Length < 2))
            {
                ErrorMessage = "The Pilot Name is too short (3 char min.)";
                return;
            }

            ShowLoader = true;

            // Let's save the simconnector used
            if (SelectedSimConnector != null && SelectedSimConnector.Value != null)
            {
                // The nullable enum is cast to int for local storage; Save is called with false.
                LocalConf.Current.SimConnector = (int)(SelectedSimConnector?.Value);
                LocalConf.Current.Save(false);
            }

            // The result is discarded on purpose so the UI thread is not blocked; all failures are
            // handled inside the lambda.
            _ = Task.Run(() =>
            {
                try
                {
                    // A null Value means Tycoon mode was chosen, so the company is created without
                    // a simulator.
                    bool noSimulator = (SelectedSimConnector.Value == null);

                    // SelectedAirport, SelectedAvatar and DifficultyLevel are dereferenced
                    // directly; a null throws into the catch below, which logs the error and shows
                    // its message.
                    WSBrariTecResult<Guid> result = SoapClient.CreateCompany2(AccessParams, new WSCreateCompany2Params
                    {
                        CompanyCode = AirlineCode,
                        CompanyName = AirlineName,
                        HomeAirportId = SelectedAirport.Id,
                        PilotPseudo = PilotName,
                        PilotAvatar = SelectedAvatar.Avatar.Key,
                        PilotBirthday = PilotBirthsday,
                        WorldId = World.Id,
                        PayBonusFactor = CompanyPayBonusFactor,
                        ActivateSurvival = InSurvival,
                        NoSimulator = noSimulator,
                        DifficultyLevel = DifficultyLevel.Value,
                    });

                    // CreateCompany2 returns a Guid, but the company is fetched again by owner and
                    // world to get a full Company object. Its dashboard is preset to Main before
                    // navigation.
                    if (result.IsOk == true)
                    {
                        Company company = SoapClient.GetCompanyByOwner(AccessParams, World.Id);
                        LocalConf.Current.LastDashboardDic[company.Id] = LocalConf.DashboardEnum.Main;
                        Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(new Action(() =>
                        {
                            Navigation.NavigateToLoadCompany(company, false, true, false);
                            ShowLoader = false;
                        }));
                    }
                    else
                    {
                        // Server-side failures are logged with a "1:" prefix, which keeps them
                        // apart from thrown exceptions in the log.
                        App.LogException(new Exception("1:" + result.Message), null, null);
                        ErrorMessage = result.Message;
                        ShowLoader = false;
                    }
                }
                catch (Exception ex)
                {
                    App.LogException(ex, null, null);
                    ErrorMessage = ex.Message;
                    ShowLoader = false;
                }
            });
        }
    }

    /// <summary>
    /// Wraps one avatar for the picker. Its command clears IsSelected on the parent's current
    /// choice, makes itself the parent's SelectedAvatar and marks itself selected, so at most one
    /// wrapper stays flagged while selection goes through this command.
    /// </summary>
    public class VMAvatar : BaseViewModel
    {
        private bool _isSelected;

        public Avatar Avatar { get; set; }
        public BaseCommand SelectAvatarCommand { get; set; }
        public bool IsSelected { get { return _isSelected; } set { _isSelected = value; OnPropertyChanged(nameof(IsSelected)); } }

        public VMAvatar(VMCreateCompany vmmain, Avatar avatar)
        {
            Avatar = avatar;
            SelectAvatarCommand = new BaseCommand(() =>
            {
                if (vmmain.SelectedAvatar != null) vmmain.SelectedAvatar.IsSelected = false;
                vmmain.SelectedAvatar = this;
                IsSelected = true;
            });
        }
    }

    /// <summary>
    /// Value is sent as the DifficultyLevel in the creation request: 0 Easy, 1 Classic, 2
    /// Realistic.
    /// </summary>
    public class VMDifficulty
    {
        public int Value { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// Represents one server-suggested code. Selecting it writes back into the parent's
    /// AirlineCode, which upper-cases it and, if it has four characters, runs the availability
    /// check again.
    /// </summary>
    public class AirlineCodeOption
    {
        private VMCreateCompany _parent;

        public string AirlineCode { get; set; }
        public BaseCommand SelectCommand { get; set; }

        public AirlineCodeOption(VMCreateCompany parent, string code)
        {
            _parent = parent;
            AirlineCode = code;
            SelectCommand = new BaseCommand(CMDSelect);
        }

        private void CMDSelect()
        {
            _parent.AirlineCode = AirlineCode;
        }
    }
}
