/*
 * Backs a preferences screen that edits two kinds of settings: company settings and per-machine
 * settings. Company settings are stored on the server through SoapClient and mirrored in
 * CurrentCompany; per-machine settings live in LocalConf.Current. The constructor copies both
 * sources into bindable properties, loads the company keys, builds the choice lists and wires all
 * the commands, and Init then fills the aircraft list and sets _inited, which unlocks the
 * sim-connector side effects. Most edits stay in memory until UpdateSettings sends one Company
 * object to the server and, only on success, copies the values back and saves LocalConf. A few
 * properties act at once through the OnPropertyChanged override instead, saving LocalConf or
 * switching the connector, HTTP server or TCP ping.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Speech.Synthesis;
using System.IO;
using System.Windows;
using System.Windows.Forms;
using System.Diagnostics;
using Newtonsoft.Json;
using System.ServiceModel;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Application;

namespace BrariTec.Client
{
    /// <summary>
    /// Members used here without qualification, such as SoapClient, AccessParams, CurrentCompany,
    /// InvokeOnUIThread, Init and Refresh, come from BaseViewModel, since this class does not
    /// declare them.
    /// </summary>
    public class VMPreferences : BaseViewModel
    {
        /// <summary>
        /// Values meant for the constructor's tabIndex argument, which is stored as-is in
        /// SelectedTabIndex; nothing here checks that a passed index is one of these six.
        /// </summary>
        public const int TAB_INDEX_COMPANY_CONF = 0;
        public const int TAB_INDEX_SIM_CONF = 1;
        public const int TAB_INDEX_APP = 2;
        public const int TAB_INDEX_COMPANY_MODE = 3;
        public const int TAB_INDEX_WORLD_TRANSFER = 4;
        public const int TAB_INDEX_DEBUG = 5;

        #region Properties
        /// <summary>
        /// Company clock offset in hours, which may be fractional. Setting it runs the
        /// CompanyOffsetinHours branch of OnPropertyChanged, which refreshes the four OffsetHelp*
        /// strings. UpdateSettings sends it to the server as UTCOffsetinHours.
        /// </summary>
        private double _companyOffsetinHours;
        public double CompanyOffsetinHours
        {
            get
            {
                return _companyOffsetinHours;
            }
            set
            {
                _companyOffsetinHours = value;
                OnPropertyChanged("CompanyOffsetinHours");
            }
        }

        /// <summary>
        /// The four Display*3DModel flags are per-machine settings, loaded from LocalConf in the
        /// constructor and written back only inside the success branch of UpdateSettings.
        /// </summary>
        private bool _displayRescue3DModel;
        public bool DisplayRescue3DModel
        {
            get
            {
                return _displayRescue3DModel;
            }
            set
            {
                _displayRescue3DModel = value;
                OnPropertyChanged("DisplayRescue3DModel");
            }
        }

        private bool _displaySightSeeing3DModel;
        public bool DisplaySightSeeing3DModel
        {
            get
            {
                return _displaySightSeeing3DModel;
            }
            set
            {
                _displaySightSeeing3DModel = value;
                OnPropertyChanged("DisplaySightSeeing3DModel");
            }
        }

        private bool _displayRace3DModel;
        public bool DisplayRace3DModel
        {
            get
            {
                return _displayRace3DModel;
            }
            set
            {
                _displayRace3DModel = value;
                OnPropertyChanged("DisplayRace3DModel");
            }
        }

        private bool _displayFactory3DModel;
        public bool DisplayFactory3DModel
        {
            get
            {
                return _displayFactory3DModel;
            }
            set
            {
                _displayFactory3DModel = value;
                OnPropertyChanged("DisplayFactory3DModel");
            }
        }

        /// <summary>
        /// Per-machine flag, copied back to LocalConf only after a successful UpdateSettings.
        /// </summary>
        private bool _displayNotifications;
        public bool DisplayNotifications
        {
            get
            {
                return _displayNotifications;
            }
            set
            {
                _displayNotifications = value;
                OnPropertyChanged("DisplayNotifications");
            }
        }


        /// <summary>
        /// Company-level flag, loaded from CurrentCompany and sent to the server by both
        /// UpdateSettings and DisableSurvivalCommand.
        /// </summary>
        private bool _noSimulator;
        public bool NoSimulator
        {
            get
            {
                return _noSimulator;
            }
            set
            {
                _noSimulator = value;
                OnPropertyChanged("NoSimulator");
            }
        }

        /// <summary>
        /// AmbianceSounds, AnnounceWinds and InterfaceSounds map to LocalConf's PlayAmbianceSounds,
        /// SayWindAtApproach and PlayInterfaceSounds, and are saved only by UpdateSettings.
        /// </summary>
        private bool _ambianceSounds;

        public bool AmbianceSounds
        {
            get { return _ambianceSounds; }
            set
            {
                _ambianceSounds = value;
                OnPropertyChanged(nameof(AmbianceSounds));
            }
        }

        private bool _announceWinds;

        public bool AnnounceWinds
        {
            get { return _announceWinds; }
            set
            {
                _announceWinds = value;
                OnPropertyChanged(nameof(AnnounceWinds));
            }
        }

        private bool _interfaceSounds;

        public bool InterfaceSounds
        {
            get { return _interfaceSounds; }
            set
            {
                _interfaceSounds = value;
                OnPropertyChanged(nameof(InterfaceSounds));
            }
        }

        /// <summary>
        /// Stored inverted: LocalConf keeps NoSoundInFlightTracker, so true here is saved as false
        /// there, both when loading and when saving.
        /// </summary>
        private bool _soundInFlightTracker;

        public bool SoundInFlightTracker
        {
            get { return _soundInFlightTracker; }
            set
            {
                _soundInFlightTracker = value;
                OnPropertyChanged(nameof(SoundInFlightTracker));
            }
        }

        /// <summary>
        /// Set once in the constructor without change notification; a theme switch restarts the
        /// process, so it never needs to change while this view model is alive.
        /// </summary>
        public string CurrentThemeDisplay { get; set; }



        /// <summary>
        /// The two Transport*Instant flags are company settings loaded from CurrentCompany and sent
        /// in both Company objects built by this class.
        /// </summary>
        private bool _transportPlayerInstant;
        public bool TransportPlayerInstant
        {
            get
            {
                return _transportPlayerInstant;
            }
            set
            {
                _transportPlayerInstant = value;
                OnPropertyChanged("TransportPlayerInstant");
            }
        }


        private bool _transportEmployeeInstant;
        public bool TransportEmployeeInstant
        {
            get
            {
                return _transportEmployeeInstant;
            }
            set
            {
                _transportEmployeeInstant = value;
                OnPropertyChanged("TransportEmployeeInstant");
            }
        }

        /// <summary>
        /// Turning this off also sets EnableLandingPenalities to false, through the
        /// ForceTimeInSimulator branch of OnPropertyChanged.
        /// </summary>
        private bool _forceTimeInSimulator;
        public bool ForceTimeInSimulator
        {
            get
            {
                return _forceTimeInSimulator;
            }
            set
            {
                _forceTimeInSimulator = value;
                OnPropertyChanged("ForceTimeInSimulator");
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification; it is read when UpdateSettings or
        /// DisableSurvivalCommand builds its Company object.
        /// </summary>
        public string Callsign { get; set; }

        /// <summary>
        /// Company setting sent by UpdateSettings and copied to CurrentCompany on success.
        /// </summary>
        private bool _useOnlyVanillaAirports;
        public bool UseOnlyVanillaAirports
        {
            get
            {
                return _useOnlyVanillaAirports;
            }
            set
            {
                _useOnlyVanillaAirports = value;

                OnPropertyChanged("UseOnlyVanillaAirports");
            }
        }

        /// <summary>
        /// Besides storing the flag, the setter writes LastMissionAirportMinSize into LocalConf at
        /// once: true gives 0, false gives 2. This happens during construction too, because the
        /// constructor assigns this property; LocalConf is not saved here.
        /// </summary>
        private bool _useSmallAirports;
        public bool UseSmallAirports
        {
            get
            {
                return _useSmallAirports;
            }
            set
            {
                _useSmallAirports = value;
                LocalConf.Current.LastMissionAirportMinSize = _useSmallAirports ? 0 : 2;
                OnPropertyChanged("UseSmallAirports");
            }
        }


        /// <summary>
        /// The four OffsetHelp* strings are display-only and are computed in OnPropertyChanged
        /// whenever CompanyOffsetinHours changes.
        /// </summary>
        private string _offsetHelpLocalTime;
        public string OffsetHelpLocalTime
        {
            get
            {
                return _offsetHelpLocalTime;
            }
            set
            {
                _offsetHelpLocalTime = value;
                OnPropertyChanged("OffsetHelpLocalTime");
            }
        }

        /// <summary>
        /// String form of the current company's Id, set once in the constructor.
        /// </summary>
        private string _companyUniqueID;
        public string CompanyUniqueID
        {
            get
            {
                return _companyUniqueID;
            }
            set
            {
                _companyUniqueID = value;
                OnPropertyChanged("CompanyUniqueID");
            }
        }


        /// <summary>
        /// Sent as Name by both update paths.
        /// </summary>
        private string _companyName;
        public string CompanyName
        {
            get
            {
                return _companyName;
            }
            set
            {
                _companyName = value;
                OnPropertyChanged("CompanyName");
            }
        }

        private string _companyCode;
        /// <summary>
        /// Uppercased by OnPropertyChanged right after each set. Its allowed length is exposed
        /// separately as CompanyCodeMaxLength.
        /// </summary>
        public string CompanyCode
        {
            get
            {
                return _companyCode;
            }
            set
            {
                _companyCode = value;
                OnPropertyChanged("CompanyCode");
            }
        }


        private string _offsetHelpUTCTime;
        public string OffsetHelpUTCTime
        {
            get
            {
                return _offsetHelpUTCTime;
            }
            set
            {
                _offsetHelpUTCTime = value;
                OnPropertyChanged("OffsetHelpUTCTime");
            }
        }


        private string _offsetHelpLocalTimeSim;
        public string OffsetHelpLocalTimeSim
        {
            get
            {
                return _offsetHelpLocalTimeSim;
            }
            set
            {
                _offsetHelpLocalTimeSim = value;
                OnPropertyChanged("OffsetHelpLocalTimeSim");
            }
        }


        private string _offsetHelpUTCTimeSim;
        public string OffsetHelpUTCTimeSim
        {
            get
            {
                return _offsetHelpUTCTimeSim;
            }
            set
            {
                _offsetHelpUTCTimeSim = value;
                OnPropertyChanged("OffsetHelpUTCTimeSim");
            }
        }

        /// <summary>
        /// Backed by _unlockSkillTree; sent to the server as EnableSkillTree.
        /// </summary>
        private bool _unlockSkillTree;
        public bool EnableSkillTree
        {
            get
            {
                return _unlockSkillTree;
            }
            set
            {
                _unlockSkillTree = value;
                OnPropertyChanged("EnableSkillTree");
            }
        }

        /// <summary>
        /// Chosen from CheckrideDifficulties, which lists Low, Medium and Real.
        /// </summary>
        private CheckrideLevel _checkrideLevel;
        public CheckrideLevel CheckrideLevel
        {
            get
            {
                return _checkrideLevel;
            }
            set
            {
                _checkrideLevel = value;
                OnPropertyChanged("CheckrideLevel");
            }
        }


        /// <summary>
        /// Name of the speech voice. When the loaded value is null or empty, the constructor falls
        /// back to the first installed voice. UpdateSettings saves it and applies it to
        /// TextToSpeech.Synthesiszer.
        /// </summary>
        private string _defaultVoice;

        public string DefaultVoice
        {
            get { return _defaultVoice; }
            set
            {
                _defaultVoice = value;
                OnPropertyChanged(nameof(DefaultVoice));
            }
        }

        private bool _enableCargosAndChartersLoadingTime;
        public bool EnableCargosAndChartersLoadingTime
        {
            get
            {
                return _enableCargosAndChartersLoadingTime;
            }
            set
            {
                _enableCargosAndChartersLoadingTime = value;
                OnPropertyChanged("EnableCargosAndChartersLoadingTime");
            }
        }

        private bool _enableEmployeesFlightDutyAndSleep;
        public bool EnableEmployeesFlightDutyAndSleep
        {
            get
            {
                return _enableEmployeesFlightDutyAndSleep;
            }
            set
            {
                _enableEmployeesFlightDutyAndSleep = value;
                OnPropertyChanged("EnableEmployeesFlightDutyAndSleep");
            }
        }


        /// <summary>
        /// Forced to false whenever ForceTimeInSimulator becomes false. In the constructor,
        /// ForceTimeInSimulator is assigned before this property, so the server value loaded here
        /// is kept at start-up.
        /// </summary>
        private bool _enableLandingPenalities;
        public bool EnableLandingPenalities
        {
            get
            {
                return _enableLandingPenalities;
            }
            set
            {
                _enableLandingPenalities = value;
                OnPropertyChanged("EnableLandingPenalities");
            }
        }

        /// <summary>
        /// Current survival state of the company. DisableSurvivalCommand sets it to false after the
        /// server accepts the change.
        /// </summary>
        private bool _inSurvival;
        public bool InSurvival
        {
            get
            {
                return _inSurvival;
            }
            set
            {
                _inSurvival = value;
                OnPropertyChanged("InSurvival");
            }
        }


        /// <summary>
        /// True only when the current world is not a survival world; it is the inverse of
        /// CurrentWorld.IsSurvival.
        /// </summary>
        private bool _enableSurvival;
        public bool EnableSurvival
        {
            get
            {
                return _enableSurvival;
            }
            set
            {
                _enableSurvival = value;
                OnPropertyChanged("EnableSurvival");
            }
        }

        /// <summary>
        /// Chosen from AircraftRentLevels (Low, Medium, Realistic).
        /// </summary>
        private AircraftRentLevel _aircraftRentLevel;
        public AircraftRentLevel AircraftRentLevel
        {
            get
            {
                return _aircraftRentLevel;
            }
            set
            {
                _aircraftRentLevel = value;
                OnPropertyChanged("AircraftRentLevel");
            }
        }

        /// <summary>
        /// Derived in OnPropertyChanged from SelectedSimConnector; true only when the selected
        /// connector's Value is XPlane.
        /// </summary>
        bool _xplaneSimSelected;
        public bool XPlaneSimSelected
        {
            get
            {
                return _xplaneSimSelected;
            }
            set
            {
                _xplaneSimSelected = value;
                OnPropertyChanged("XPlaneSimSelected");
            }
        }

        /// <summary>
        /// After Init, every change is saved to LocalConf immediately and the connector is switched
        /// to XPlane (see the _inited branch of OnPropertyChanged).
        /// </summary>
        bool _xplaneRemoteComputer;
        public bool XPlaneRemoteComputer
        {
            get { return _xplaneRemoteComputer; }
            set { _xplaneRemoteComputer = value; OnPropertyChanged(nameof(XPlaneRemoteComputer)); }
        }


        /// <summary>
        /// Directory path chosen through XPlanePickDirCommand. A change runs the same branch as
        /// SelectedSimConnector: it refreshes the display string and, after Init, saves and
        /// switches the connector.
        /// </summary>
        private string _xPlaneSimConnectorDirPath;
        public string XPlaneSimConnectorDirPath
        {
            get
            {
                return _xPlaneSimConnectorDirPath;
            }
            set
            {
                _xPlaneSimConnectorDirPath = value;
                OnPropertyChanged("XPlaneSimConnectorDirPath");
            }
        }

        /// <summary>
        /// Copy of XPlaneSimConnectorDirPath with backslashes replaced by forward slashes, for
        /// example C:\Sims\XP becomes C:/Sims/XP; it keeps its previous value when the path is
        /// null.
        /// </summary>
        string _xplaneSimConnectorDirPathDisplay;

        public string XPlaneSimConnectorDirPathDisplay
        {
            get
            {
                return _xplaneSimConnectorDirPathDisplay;
            }
            set
            {
                _xplaneSimConnectorDirPathDisplay = value;
                OnPropertyChanged("XPlaneSimConnectorDirPathDisplay");
            }
        }

        /// <summary>
        /// Mirrors VMFlightTracking2.Instance.TrackingStarted and is refreshed in both Init and
        /// Refresh.
        /// </summary>
        private bool _isTracking;
        public bool IsTracking
        {
            get
            {
                return _isTracking;
            }
            set
            {
                _isTracking = value;
                OnPropertyChanged(nameof(IsTracking));
            }
        }

        /// <summary>
        /// Company setting; its loaded value is also kept in _enableSimFailuresOriginalValue.
        /// </summary>
        private bool _enableSimFailures;
        public bool EnableSimFailures
        {
            get
            {
                return _enableSimFailures;
            }
            set
            {
                _enableSimFailures = value;
                OnPropertyChanged("EnableSimFailures");
            }
        }

        /// <summary>
        /// Button label chosen in the constructor from LocalConf.IsDarkMode; it always names the
        /// theme the button would switch to.
        /// </summary>
        private string _switchThemeButtonText;
        public string SwitchThemeButtonText
        {
            get
            {
                return _switchThemeButtonText;
            }
            set
            {
                _switchThemeButtonText = value;
                OnPropertyChanged(nameof(SwitchThemeButtonText));
            }
        }

        /// <summary>
        /// The setter pushes the new volume into LocalConf.Current at once, without saving.
        /// UpdateSettings writes it again and saves on success.
        /// </summary>
        private double _soundVolume;

        public double SoundVolume
        {
            get { return _soundVolume; }
            set
            {
                _soundVolume = value;

                LocalConf.Current.SoundVolume = SoundVolume;

                OnPropertyChanged(nameof(SoundVolume));
            }
        }

        /// <summary>
        /// Truncated down to one decimal place: Math.Floor(value * 10) / 10 turns 1.27 into 1.2 and
        /// -0.35 into -0.4, because Floor rounds toward negative infinity.
        /// </summary>
        private double _companyPayBonusFactor;
        public double CompanyPayBonusFactor
        {
            get
            {
                return _companyPayBonusFactor;
            }
            set
            {
                _companyPayBonusFactor = Math.Floor(value * 10) / 10;
                OnPropertyChanged("CompanyPayBonusFactor");
            }
        }

        /// <summary>
        /// Company setting; RealisticSimProceduresRulesCommand opens the matching rules page.
        /// </summary>
        private bool _realisticSimProcedures;
        public bool RealisticSimProcedures
        {
            get
            {
                return _realisticSimProcedures;
            }
            set
            {
                _realisticSimProcedures = value;
                OnPropertyChanged("RealisticSimProcedures");
            }
        }

        /// <summary>
        /// One of the three SimConnectors entries, or null if the stored LocalConf.SimConnector
        /// matches none. While it is null, the connector branch of OnPropertyChanged returns
        /// without doing anything.
        /// </summary>
        private ComboBoxSimConnector _selectedSimConnector;
        public ComboBoxSimConnector SelectedSimConnector
        {
            get
            {
                return _selectedSimConnector;
            }
            set
            {
                _selectedSimConnector = value;
                OnPropertyChanged("SelectedSimConnector");
            }
        }

        /// <summary>
        /// Pings the TCP server in the background; see TestConnectivity.
        /// </summary>
        public BaseCommand TestConnectivityCommand { get; set; }

        /// <summary>
        /// Takes effect immediately. A change that differs from LocalConf starts or stops the TCP
        /// ping, and the value is saved to LocalConf on every set.
        /// </summary>
        private bool _manualKeepAliveTCP;
        public bool ManualKeepAliveTCP
        {
            get { return _manualKeepAliveTCP; }

            set
            {
                _manualKeepAliveTCP = value;
                OnPropertyChanged(nameof(ManualKeepAliveTCP));
            }
        }

        /// <summary>
        /// Saved as soon as it differs from LocalConf, after which a restart-required message is
        /// shown.
        /// </summary>
        private bool _useHardwareRendering;
        public bool UseHardwareRendering
        {
            get { return _useHardwareRendering; }

            set
            {
                _useHardwareRendering = value;
                OnPropertyChanged(nameof(UseHardwareRendering));
            }
        }

        /// <summary>
        /// Saved as soon as it differs from LocalConf, then IntegratedHttpServer.Instance is
        /// started or stopped to match.
        /// </summary>
        private bool _enableMSFSInGamePanel;
        public bool EnableMSFSInGamePanel
        {
            get { return _enableMSFSInGamePanel; }

            set
            {
                _enableMSFSInGamePanel = value;
                OnPropertyChanged(nameof(EnableMSFSInGamePanel));
            }
        }

        /// <summary>
        /// Saved to LocalConf on every set, including the initial assignment in the constructor.
        /// </summary>
        private bool _enableMapTilesCaching;
        public bool EnableMapTilesCaching
        {
            get { return _enableMapTilesCaching; }

            set
            {
                _enableMapTilesCaching = value;
                OnPropertyChanged(nameof(EnableMapTilesCaching));
            }
        }

        /// <summary>
        /// Company setting sent by both update paths.
        /// </summary>
        private bool _disableSeatsConfigCheck;
        public bool DisableSeatsConfigCheck
        {
            get
            {
                return _disableSeatsConfigCheck;
            }
            set
            {
                _disableSeatsConfigCheck = value;
                OnPropertyChanged("DisableSeatsConfigCheck");
            }
        }


        /// <summary>
        /// ShouldSaveSimFlight, WriteTailNumberInSim and AutoPlayLocalRadio are per-machine flags
        /// that only UpdateSettings writes back to LocalConf.
        /// </summary>
        private bool _shouldSaveSimFlight;
        public bool ShouldSaveSimFlight
        {
            get { return _shouldSaveSimFlight; }

            set
            {
                _shouldSaveSimFlight = value;
                OnPropertyChanged(nameof(ShouldSaveSimFlight));
            }
        }

        private bool _writeTailNumberInSim;
        public bool WriteTailNumberInSim
        {
            get { return _writeTailNumberInSim; }
            set { _writeTailNumberInSim = value; OnPropertyChanged(nameof(WriteTailNumberInSim)); }
        }

        private bool _autoPlayLocalRadio;
        public bool AutoPlayLocalRadio
        {
            get { return _autoPlayLocalRadio; }
            set { _autoPlayLocalRadio = value; OnPropertyChanged(nameof(AutoPlayLocalRadio)); }
        }

        /// <summary>
        /// No change notification: the constructor assigns one instance, and Init refills that same
        /// instance on the UI thread.
        /// </summary>
        private ObservableRangeCollection<Aircraft> _aircrafts;

        public ObservableRangeCollection<Aircraft> Aircrafts
        {
            get { return _aircrafts; }
            set { _aircrafts = value; }
        }

        /// <summary>
        /// True only while the selected connector's Value is FS2020; it is recomputed in
        /// OnPropertyChanged.
        /// </summary>
        private bool _canAutoInstallMSFSCommunityPackages;
        public bool CanAutoInstallMSFSCommunityPackages
        {
            get { return _canAutoInstallMSFSCommunityPackages; }
            set { _canAutoInstallMSFSCommunityPackages = value; OnPropertyChanged(nameof(CanAutoInstallMSFSCommunityPackages)); }
        }

        /// <summary>
        /// Chosen from WeightUnitsList (Lbs or Kg) and saved by UpdateSettings.
        /// </summary>
        private LocalConf.WeightUnitsEnum _weightUnits;
        public LocalConf.WeightUnitsEnum WeightUnits
        {
            get { return _weightUnits; }
            set { _weightUnits = value; OnPropertyChanged(nameof(WeightUnits)); }
        }


        private bool _enableDestinationPrefill;
        public bool EnableDestinationPrefill
        {
            get { return _enableDestinationPrefill; }
            set { _enableDestinationPrefill = value; OnPropertyChanged(nameof(EnableDestinationPrefill)); }
        }

        /// <summary>
        /// Picked from Aircrafts. Its Id is sent as MainAircraftId, and a null selection sends and
        /// stores null. Init sets it from CurrentCompany.MainAircraftId.
        /// </summary>
        private Aircraft _mainAircraft;
        public Aircraft MainAircraft
        {
            get { return _mainAircraft; }
            set { _mainAircraft = value; OnPropertyChanged(nameof(MainAircraft)); }
        }

        /// <summary>
        /// AutomaticallyRegisterFlightAtEnginesShutdown and AutomaticallyInstallMSFSAssets are
        /// per-machine flags saved only by UpdateSettings.
        /// </summary>
        private bool _automaticallyRegisterFlightAtEnginesShutdown;
        public bool AutomaticallyRegisterFlightAtEnginesShutdown
        {
            get { return _automaticallyRegisterFlightAtEnginesShutdown; }
            set { _automaticallyRegisterFlightAtEnginesShutdown = value; OnPropertyChanged(nameof(AutomaticallyRegisterFlightAtEnginesShutdown)); }
        }

        private bool _automaticallyInstallMSFSAssets;
        public bool AutomaticallyInstallMSFSAssets
        {
            get { return _automaticallyInstallMSFSAssets; }
            set { _automaticallyInstallMSFSAssets = value; OnPropertyChanged(nameof(AutomaticallyInstallMSFSAssets)); }
        }

        /// <summary>
        /// AutoUnloadMerchandises, ExcludeAirportsNotInSimbrief, DisableFlightScoring and
        /// EnableFlightScoringLights are company settings sent in both Company objects built here.
        /// </summary>
        private bool _autoUnloadMerchandises;
        public bool AutoUnloadMerchandises
        {
            get { return _autoUnloadMerchandises; }
            set { _autoUnloadMerchandises = value; OnPropertyChanged(nameof(AutoUnloadMerchandises)); }
        }

        private bool _excludeAirportsNotInSimbrief;
        public bool ExcludeAirportsNotInSimbrief
        {
            get { return _excludeAirportsNotInSimbrief; }
            set { _excludeAirportsNotInSimbrief = value; OnPropertyChanged(nameof(ExcludeAirportsNotInSimbrief)); }
        }

        private bool _disableFlightScoring;
        public bool DisableFlightScoring
        {
            get { return _disableFlightScoring; }
            set { _disableFlightScoring = value; OnPropertyChanged(nameof(DisableFlightScoring)); }
        }

        /// <summary>
        /// Loaded by LoadCompanyKeys and saved through its own server call in
        /// SaveSayIntentionsPilotKey, not inside the Company object.
        /// </summary>
        private string _sayIntentionsPilotKey;
        public string SayIntentionsPilotKey
        {
            get { return _sayIntentionsPilotKey; }
            set { _sayIntentionsPilotKey = value; OnPropertyChanged(nameof(SayIntentionsPilotKey)); }
        }

        private bool _enableFlightScoringLights;
        public bool EnableFlightScoringLights
        {
            get { return _enableFlightScoringLights; }
            set { _enableFlightScoringLights = value; OnPropertyChanged(nameof(EnableFlightScoringLights)); }
        }

        /// <summary>
        /// EnableDebugOption and SimBriefAirlineCode are per-machine values saved only by
        /// UpdateSettings.
        /// </summary>
        private bool _enableDebugOption;
        public bool EnableDebugOption
        {
            get { return _enableDebugOption; }
            set { _enableDebugOption = value; OnPropertyChanged(nameof(EnableDebugOption)); }
        }

        private string _simBriefAirlineCode;
        public string SimBriefAirlineCode
        {
            get { return _simBriefAirlineCode; }
            set { _simBriefAirlineCode = value; OnPropertyChanged(nameof(SimBriefAirlineCode)); }
        }

        /// <summary>
        /// Starts as the airport of People.HomeAirportId. UpdateSettings calls Relocate only when
        /// the selected airport's Id differs from that value.
        /// </summary>
        private Airport _avatarHomeAirport;

        public Airport AvatarHomeAirport
        {
            get { return _avatarHomeAirport; }
            set { _avatarHomeAirport = value; OnPropertyChanged(nameof(AvatarHomeAirport)); }
        }

        int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get { return _selectedTabIndex; }
            set { _selectedTabIndex = value; OnPropertyChanged(nameof(SelectedTabIndex)); }
        }

        /// <summary>
        /// True for admins or for companies in Advanced management mode.
        /// </summary>
        private bool _showWorldTransferTab;

        public bool ShowWorldTransferTab
        {
            get { return _showWorldTransferTab; }
            set { _showWorldTransferTab = value; OnPropertyChanged(nameof(ShowWorldTransferTab)); }
        }

        /// <summary>
        /// Per-machine setting backed by _disableTimeSynchronizationForRoute and saved only by
        /// UpdateSettings.
        /// </summary>
        private bool _disableTimeSynchronizationForRoute;
        public bool DisableTimeSynchronizationForRoutes
        {
            get { return _disableTimeSynchronizationForRoute; }
            set { _disableTimeSynchronizationForRoute = value; OnPropertyChanged(nameof(DisableTimeSynchronizationForRoutes)); }
        }

        #endregion
        #region Commands
        /// <summary>
        /// All commands below are assigned in the constructor; none is replaced afterwards.
        /// </summary>
        public BaseCommand DeleteCompanyCommand { get; set; }
        public BaseCommand UpdateSettings { get; set; }
        public BaseCommand PauseCompanyCommand { get; set; }

        public BaseCommand SayTestCommand { get; set; }
        public BaseCommand DisableSurvivalCommand { get; set; }
        public BaseCommand RealisticSimProceduresRulesCommand { get; set; }
        public BaseCommand AutoInstallMSFSCommunityPackagesCommand { get; set; }
        public BaseCommand XPlaneAutoInstallCommand { get; set; }
        public BaseCommand XPlanePickDirCommand { get; set; }
        public BaseCommand SwitchThemeCommand { get; set; }

        public BaseCommand TestSimConnectionCommand { get; set; }

        public BaseCommand ImportNewAircraftCommand { get; set; }
        #endregion
        #region Other
        public World World { get; set; }
        public bool ShowBanner { get; set; }
        /// <summary>
        /// Company API key, filled by LoadCompanyKeys only when the key request succeeds.
        /// </summary>
        public Guid APIKey { get; set; }
        /// <summary>
        /// Taken from the current company's OwnerId.
        /// </summary>
        public Guid UserUniqueID { get; set; }

        public string Version { get; set; }
        public ObservableRangeCollection<string> Voices { get; set; }
        public List<CheckrideLevel> CheckrideDifficulties { get; set; }
        public List<AircraftRentLevel> AircraftRentLevels { get; set; }
        public List<LocalConf.WeightUnitsEnum> WeightUnitsList { get; set; }

        /// <summary>
        /// The three connector choices added in the constructor; SelectedSimConnector is matched
        /// against it by Value.
        /// </summary>
        public ObservableRangeCollection<ComboBoxSimConnector> SimConnectors { get; set; }
        /// <summary>
        /// Same condition as the Advanced-mode half of ShowWorldTransferTab; admins are not
        /// included here.
        /// </summary>
        public bool CanPauseCompany { get; set; }
        public string DeleteButtonDisplay { get; set; }
        public string DeleteInfoDisplay { get; set; }
        /// <summary>
        /// Five characters for a VA company, four otherwise.
        /// </summary>
        public int CompanyCodeMaxLength { get; set; }

        /// <summary>
        /// Child view models whose Init and Refresh are called from this class's Init and Refresh;
        /// VMTabDiscordWebhooks is also saved by UpdateSettings.
        /// </summary>
        public VMMigration VMMigration { get; set; }
        public VMTabDiscordWebhooks VMTabDiscordWebhooks { get; set; }

        /// <summary>
        /// Runs synchronously from the constructor. On success it fills APIKey and the pilot key
        /// and records the key as its unchanged baseline. A failed result leaves all three as they
        /// were, and any exception is only logged, so construction continues.
        /// </summary>
        void LoadCompanyKeys()
        {
            try
            {
                WSBrariTecResult<CompanyKeys> result = SoapClient.GetCompanyKeys(AccessParams, CurrentCompany.Id);
                if (result.IsOk)
                {
                    APIKey = result.Content.ApiKey;
                    SayIntentionsPilotKey = result.Content.SayIntentionsPilotKey;
                    _sayIntentionsPilotKeyOriginalValue = SayIntentionsPilotKey;
                }
            }
            catch (Exception ex)
            {
                App.LogException(ex);
            }
        }

        /// <summary>
        /// Skips the server call when the key equals the value last loaded or saved. On success the
        /// baseline moves to the new value, so a second UpdateSettings without edits sends nothing.
        /// On failure the server message is shown and the baseline stays, so the next save retries.
        /// </summary>
        void SaveSayIntentionsPilotKey()
        {
            if (SayIntentionsPilotKey == _sayIntentionsPilotKeyOriginalValue)
                return;

            WSBrariTecResult result = SoapClient.SetSayIntentionsPilotKey(AccessParams, CurrentCompany.Id, SayIntentionsPilotKey);
            if (result.IsOk)
            {
                _sayIntentionsPilotKeyOriginalValue = SayIntentionsPilotKey;
            }
            else
            {
                InvokeOnUIThread(() => { MessageBox.Show(Application.Current.MainWindow, result.Message); });
            }
        }

        /// <summary>
        /// Copies server-side company values and local LocalConf values into the properties, then
        /// builds lists and commands. Every assignment raises OnPropertyChanged, but _inited is
        /// still false, so the connector and XPlaneRemoteComputer side effects stay off. The
        /// unguarded branches (map tiles caching, keep-alive) still save LocalConf here.
        /// </summary>
        public VMPreferences(int tabIndex)
        {
            Version = "v" + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            VMMigration = new VMMigration();
            VMTabDiscordWebhooks = new VMTabDiscordWebhooks();

            SelectedTabIndex = tabIndex;
            // Example: a VA company gets 5, any other company gets 4.
            CompanyCodeMaxLength = CurrentCompany.IsVA ? 5 : 4;
            Version += " 64-bit";
                
            // Picks the label for the other theme: in dark mode the button offers light.
            if (LocalConf.Current.IsDarkMode)
            {
                SwitchThemeButtonText = "Switch to Light Theme";
                CurrentThemeDisplay = "Dark";
            }
            else
            {
                SwitchThemeButtonText = "Switch to Dark Theme";
                CurrentThemeDisplay = "Light";
            }

            // Admins always see the world transfer tab; other users see it only in Advanced
            // management mode.
            ShowWorldTransferTab = GlobalData.IsAdmin || CurrentCompany.ManagementMode == ManagementMode.Advanced;

            World = GlobalData.Instance.CurrentWorld;
            TestConnectivityCommand = new BaseCommand(TestConnectivity);

            // A synchronous network call inside the constructor; its exceptions are caught and
            // logged inside LoadCompanyKeys.
            LoadCompanyKeys();

            CompanyUniqueID = GlobalData.Instance.CurrentCompany.Id.ToString();
            UserUniqueID = GlobalData.Instance.CurrentCompany.OwnerId;
            
            CompanyOffsetinHours = GlobalData.Instance.CurrentCompany.UTCOffsetinHours;
            // Snapshot of the loaded offset, taken right after the property set so it matches what
            // the server returned.
            _companyOffsetinHoursOriginalValue = CompanyOffsetinHours;
            CompanyPayBonusFactor = GlobalData.Instance.CurrentCompany.PayBonusFactor;
            NoSimulator = GlobalData.Instance.CurrentCompany.NoSimulator;
            DisplayRescue3DModel = LocalConf.Current.DisplayRescue3DModel;
            DisplaySightSeeing3DModel = LocalConf.Current.DisplaySightSeeing3DModel;
            DisplayRace3DModel = LocalConf.Current.DisplayRace3DModel;
            DisplayFactory3DModel = LocalConf.Current.DisplayFactory3DModel;
            DisplayNotifications = LocalConf.Current.DisplayNotifications;
            SoundVolume = LocalConf.Current.SoundVolume;
            // Assigned before SelectedSimConnector exists, so its OnPropertyChanged call returns
            // early on the null check and sets neither XPlaneSimSelected nor the display path yet.
            XPlaneSimConnectorDirPath = LocalConf.Current.XPlaneSimConnectorDirPath;
            TransportEmployeeInstant = GlobalData.Instance.CurrentCompany.TransportEmployeeInstant;
            TransportPlayerInstant = GlobalData.Instance.CurrentCompany.TransportPlayerInstant;
            ForceTimeInSimulator = GlobalData.Instance.CurrentCompany.ForceTimeInSimulator;
            // This assignment also writes LastMissionAirportMinSize into LocalConf through the
            // setter.
            UseSmallAirports = GlobalData.Instance.CurrentCompany.UseSmallAirports;
            AutoUnloadMerchandises = CurrentCompany.AutoUnloadMerchandises;
            ExcludeAirportsNotInSimbrief = CurrentCompany.ExcludeAirportsNotInSimbrief;
            DisableFlightScoring = CurrentCompany.DisableFlightScoring;
            EnableFlightScoringLights = CurrentCompany.EnableFlightScoringLights;
            EnableSkillTree = GlobalData.Instance.CurrentCompany.EnableSkillTree;
            CheckrideLevel = GlobalData.Instance.CurrentCompany.CheckrideLevel;
            AnnounceWinds = LocalConf.Current.SayWindAtApproach;
            AmbianceSounds = LocalConf.Current.PlayAmbianceSounds;
            InterfaceSounds = LocalConf.Current.PlayInterfaceSounds;
            // Inverts the stored NoSoundInFlightTracker flag.
            SoundInFlightTracker = !LocalConf.Current.NoSoundInFlightTracker;
            DefaultVoice = LocalConf.Current.DefaultVoice;
            UseOnlyVanillaAirports = GlobalData.Instance.CurrentCompany.UseOnlyVanillaAirports;
            EnableCargosAndChartersLoadingTime = GlobalData.Instance.CurrentCompany.EnableCargosAndChartersLoadingTime;
            EnableEmployeesFlightDutyAndSleep = GlobalData.Instance.CurrentCompany.EnableEmployeesFlightDutyAndSleep;
            EnableLandingPenalities = GlobalData.Instance.CurrentCompany.EnableLandingPenalities;
            InSurvival = GlobalData.Instance.CurrentCompany.InSurvival;
            AircraftRentLevel = GlobalData.Instance.CurrentCompany.AircraftRentLevel;
            // Survival can be turned off only in a non-survival world; in a survival world this is
            // false.
            EnableSurvival = !GlobalData.Instance.CurrentWorld.IsSurvival;
            CompanyName = GlobalData.Instance.CurrentCompany.Name;
            CompanyCode = CurrentCompany.AirlineCode;
            Callsign = CurrentCompany.Callsign;
            EnableSimFailures = GlobalData.Instance.CurrentCompany.EnableSimFailures;
            _enableSimFailuresOriginalValue = EnableSimFailures;  
            RealisticSimProcedures = GlobalData.Instance.CurrentCompany.RealisticSimProcedures;
            DisableSeatsConfigCheck = GlobalData.Instance.CurrentCompany.DisableSeatsConfigCheck;
            // Looks up the avatar's home airport in the local cache. The result becomes the
            // baseline UpdateSettings compares against before relocating.
            AvatarHomeAirport = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);
            ManualKeepAliveTCP = LocalConf.Current.ManualKeepAliveTCP;
            UseHardwareRendering = LocalConf.Current.UseHardwareRendering;
            EnableMSFSInGamePanel = LocalConf.Current.EnableMSFSInGamePanel;
            ShouldSaveSimFlight = LocalConf.Current.ShouldSaveSimFlight;
            WriteTailNumberInSim = LocalConf.Current.WriteTailNumberInSim;
            AutoPlayLocalRadio = LocalConf.Current.AutoPlayLocalRadio;
            EnableMapTilesCaching = LocalConf.Current.EnableMapTilesCaching;
            WeightUnits = LocalConf.Current.WeightUnits;
            EnableDestinationPrefill = LocalConf.Current.EnableDestinationPrefill;
            AutomaticallyRegisterFlightAtEnginesShutdown = LocalConf.Current.AutomaticallyRegisterFlightAtEnginesShutdown;
            AutomaticallyInstallMSFSAssets = LocalConf.Current.AutomaticallyInstallMSFSAssets;
            XPlaneRemoteComputer = LocalConf.Current.XPlaneRemoteComputer;
            EnableDebugOption = LocalConf.Current.EnableDebugOption;
            SimBriefAirlineCode = LocalConf.Current.SimBriefAirlineCode;
            DisableTimeSynchronizationForRoutes = LocalConf.Current.DisableTimeSynchronizationForRoutes;

            // Pausing is offered only to companies in Advanced management mode.
            CanPauseCompany = CurrentCompany.ManagementMode == ManagementMode.Advanced;


            SwitchThemeCommand = new BaseCommand(SwitchTheme);

            
            // Created here before any items are added; Init later refills Aircrafts in place.
            Voices = new ObservableRangeCollection<string>();
            SimConnectors = new ObservableRangeCollection<ComboBoxSimConnector>();
            Aircrafts = new ObservableRangeCollection<Aircraft>();

            if(GlobalData.Instance.CurrentCompany.IsVA)
            {
                DeleteButtonDisplay = "Delete VA";
                DeleteInfoDisplay = "This will erase your VA";
            }
            else
            {
                DeleteButtonDisplay = "Delete my Company";
                DeleteInfoDisplay = "This will erase your current company";
            }


            // The three connector choices; SelectedSimConnector must be one of these instances,
            // since it is found by FirstOrDefault below.
            SimConnectors.Add(new ComboBoxSimConnector()
            {
                Name = "MSFS",
                Value = BrariTec.Api.SimConnectorEnum.FS2020
            });

            SimConnectors.Add(new ComboBoxSimConnector()
            {
                Name = "P3D v4 +",
                Value = BrariTec.Api.SimConnectorEnum.P3Dx64
            });

            SimConnectors.Add(new ComboBoxSimConnector()
            {
                Name = "X-Plane",
                Value = BrariTec.Api.SimConnectorEnum.XPlane
            });

            // Casts the stored int to SimConnectorEnum and picks the matching entry. Because
            // _inited is false, this only derives XPlaneSimSelected,
            // CanAutoInstallMSFSCommunityPackages and the display path, without saving or
            // switching. No match gives null.
            SelectedSimConnector = SimConnectors.FirstOrDefault(c => c.Value == (BrariTec.Api.SimConnectorEnum)LocalConf.Current.SimConnector);


            // Installed voices come from TextToSpeech.GetAllVoices.
            Voices.AddRange(TextToSpeech.GetAllVoices());

            // Falls back to the first voice. With no voices installed, FirstOrDefault gives null
            // and DefaultVoice stays null.
            if (string.IsNullOrEmpty(DefaultVoice))
                DefaultVoice = Voices.FirstOrDefault();

            // Fixed choice lists for the checkride, weight unit and rent level selectors.
            CheckrideDifficulties = new List<CheckrideLevel>()
            {
                CheckrideLevel.Low,
                CheckrideLevel.Medium,
                CheckrideLevel.Real,
            };

            WeightUnitsList = new List<LocalConf.WeightUnitsEnum>()
            {
                LocalConf.WeightUnitsEnum.Lbs,
                LocalConf.WeightUnitsEnum.Kg
            };

            AircraftRentLevels = new List<AircraftRentLevel>()
            {
                BrariTec.Api.AircraftRentLevel.Low,
                BrariTec.Api.AircraftRentLevel.Medium,
                BrariTec.Api.AircraftRentLevel.Realistic
            };

            TestSimConnectionCommand = new BaseCommand(TestSimConnection);

            // Navigates to the aircraft test screen; nothing is saved first.
            ImportNewAircraftCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToTestAircraft();
            });

            // Uses a new SpeechSynthesizer per click rather than the shared
            // TextToSpeech.Synthesiszer, so testing a voice does not change the voice used
            // elsewhere until UpdateSettings.
            SayTestCommand = new BaseCommand(() =>
            {
                SpeechSynthesizer _synthesizer = new SpeechSynthesizer();
                _synthesizer.SetOutputToDefaultAudioDevice();
                if(DefaultVoice!=null)
                {
                    try
                    {
                        // SelectVoice throws when the named voice is not installed; the error is
                        // swallowed and the synthesizer keeps its default voice.
                        _synthesizer.SelectVoice(DefaultVoice);
                    }
                    catch (Exception) { }
                }
                // SpeakAsync returns at once, so the command does not block while the phrase
                // plays.
                _synthesizer.SpeakAsync("Hello, welcome to BrariTec Company");
            });

            // Asks for confirmation first, since the message states that survival cannot be
            // re-enabled for this company. It then sends the current in-memory company settings
            // with InSurvival forced to false.
            DisableSurvivalCommand = new BaseCommand(() =>
            {
                string message;
                message = "You will deactivate Survival Mode.\nYou will not be able to reactivate it with this Company.\nAre you sure ?";

                if (MessageBox.Show(Application.Current.MainWindow, message, "Survival mode", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    Async.Run(() =>
                    {
                        // Runs inside Async.Run, off the UI thread. The values sent are the
                        // current unsaved edits on this screen, not the last saved company.
                        WSBrariTecResult<bool> result = GlobalData.Instance.SoapClient.CompanyUpdateSettings(GlobalData.Instance.AccessParams,
                                new Company() { Id = GlobalData.Instance.CurrentCompany.Id, UTCOffsetinHours = CompanyOffsetinHours, NoSimulator = NoSimulator,
                                    TransportEmployeeInstant = TransportEmployeeInstant, TransportPlayerInstant = TransportPlayerInstant, ForceTimeInSimulator = ForceTimeInSimulator,
                                    UseSmallAirports = UseSmallAirports, EnableSkillTree = EnableSkillTree, CheckrideLevel = CheckrideLevel, EnableCargosAndChartersLoadingTime = EnableCargosAndChartersLoadingTime,
                                    EnableEmployeesFlightDutyAndSleep = EnableEmployeesFlightDutyAndSleep, EnableLandingPenalities = EnableLandingPenalities,
                                    InSurvival = false, AircraftRentLevel=AircraftRentLevel, RealisticSimProcedures = RealisticSimProcedures, Name = CompanyName, AirlineCode = CompanyCode,
                                    EnableSimFailures = EnableSimFailures, DisableSeatsConfigCheck = DisableSeatsConfigCheck, Callsign = Callsign,
                                    AutoUnloadMerchandises = AutoUnloadMerchandises, ExcludeAirportsNotInSimbrief = ExcludeAirportsNotInSimbrief,
                                    DisableFlightScoring = DisableFlightScoring, EnableFlightScoringLights = EnableFlightScoringLights
                                }
                            );
                        // On success only the survival flag is updated, both here and on
                        // CurrentCompany; the server message is shown otherwise.
                        if (result.IsOk)
                        {
                            InSurvival = false;
                            GlobalData.Instance.CurrentCompany.InSurvival = false;
                        }
                        else
                        {
                            InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, result.Message);
                            });
                        }
                    }, "Exiting Survival Mode...");
                }
            });

            // Uses a file dialog rather than a folder dialog: the user picks the executable, and
            // the folder containing it is kept.
            XPlanePickDirCommand = new BaseCommand(() =>
            {
                OpenFileDialog folderBrowserDialog = new OpenFileDialog();
                folderBrowserDialog.DefaultExt = ".exe";
                folderBrowserDialog.FileName = "X-Plane";
                // DialogResult is the Windows Forms enum, matching the Windows Forms
                // OpenFileDialog.
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    string path = folderBrowserDialog.FileName;
                    if (path == null) return;
                    // A picked file is reduced to its parent directory, so C:\XP\X-Plane.exe
                    // becomes C:\XP; a path that is already a directory is kept.
                    if ((File.GetAttributes(path) & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        path = Path.GetDirectoryName(path);
                    }

                    // The path is kept even when the executable check below fails. The warning
                    // only informs the user, and the OnPropertyChanged branch still saves the path
                    // and switches the connector once _inited is true.
                    XPlaneSimConnectorDirPath = path;
                    if (!string.IsNullOrWhiteSpace(XPlaneSimConnectorDirPath))
                    {
                        // check if file existing in this directory
                        if (!Directory.EnumerateFiles(XPlaneSimConnectorDirPath).Select(f => Path.GetFileName(f)).Any(f => f.Equals("X-Plane.exe", StringComparison.OrdinalIgnoreCase)))
                        {
                            MessageBox.Show("X-Plane.exe not found in this directory.");
                        }
                    }
                }
            });


            // Does nothing when no SimLinkManager or connector exists.
            XPlaneAutoInstallCommand = new BaseCommand(() =>
            {
                if (GlobalData.Instance.SimLinkManager?.SimConnector != null)
                {
                    // Update() returning true triggers a new connection attempt; the sim status
                    // panel is refreshed in both cases.
                    if (GlobalData.Instance.SimLinkManager.SimConnector.Update())
                    {
                        GlobalData.Instance.SimLinkManager.StartConnectToSim();
                    }
                    VMSimStatus.Instance.UpdateSimStatus();
                }
            });

            // The confirmation text and title depend on whether the company is a VA.
            DeleteCompanyCommand = new BaseCommand(() =>
            {
                string message = null;
                string title = null;
                if (CurrentCompany.IsVA)
                {
                    message = "Definitively delete your VA! Are you sure?";
                    title = "Delete";
                }
                else
                {
                    message = "Definitively delete your current company! Are you sure?";
                    title = "Restart a new company";
                }

                if (MessageBox.Show(Application.Current.MainWindow, message, title, MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // The delete call runs off the UI thread; everything after it runs inside
                    // InvokeOnUIThread because it shows dialogs, navigates or kills the process.
                    Async.Run(() =>
                    {
                        WSBrariTecResult result = GlobalData.Instance.SoapClient.DeleteCompany(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
                        InvokeOnUIThread(() =>
                        {
                            if (result.IsOk)
                            {
                                // Resets CurrentWorldId to default(Guid) and saves before leaving
                                // the screen, so the stored world no longer points at the deleted
                                // company's world.
                                LocalConf.Current.CurrentWorldId = default(Guid);
                                LocalConf.Current.Save(false);
                                // A VA deletion ends the process after a notice; a regular company
                                // returns to the lobby.
                                if (CurrentCompany.IsVA)
                                {
                                    MessageBox.Show(Application.Current.MainWindow, "VA Management Console will close.");
                                    // Kill ends the process immediately, which is why LocalConf
                                    // was saved just above.
                                    Process.GetCurrentProcess().Kill();
                                }
                                else
                                    Navigation.NavigateToLobby(false);
                            }
                            else
                            {
                                MessageBox.Show(Application.Current.MainWindow, result.Message);
                            }
                        });
                    }, "Creating new company...");
                }
            });

            // Order inside the background task: relocate the avatar, save webhooks, save the pilot
            // key, then send company settings. The first three are independent of the last, so a
            // failed relocation shows its message and the rest still runs.
            UpdateSettings = new BaseCommand(() =>
            {
                try
                {
                    // The steps below block on server calls, so they run in Async.Run; every
                    // dialog inside is marshalled with InvokeOnUIThread.
                    Async.Run(() =>
                    {       
                        //Update avatar home
                        if (AvatarHomeAirport != null
                            && AvatarHomeAirport.Id != GlobalData.Instance.People.HomeAirportId)
                        {
                            // Relocation runs only when a different airport was picked. On
                            // success, RefreshPeople reloads the avatar, which also updates
                            // HomeAirportId for the next comparison.
                            var relocateResult = SoapClient.Relocate(AccessParams, CurrentCompany.Id, GlobalData.Instance.People.Id, AvatarHomeAirport.Id, false);

                            if (relocateResult.IsOk)
                            {
                                GlobalData.Instance.RefreshPeople();
                            }
                            else
                            {
                                InvokeOnUIThread(() =>
                                {
                                    MessageBox.Show(Application.Current.MainWindow, relocateResult.Message);
                                });
                            }
                        }

                        VMTabDiscordWebhooks.Save();    
                        SaveSayIntentionsPilotKey();
                        // Sends every company-level property in one Company object. Local-only
                        // settings are not part of it and are applied below only when this call
                        // succeeds.
                        WSBrariTecResult<bool> result = GlobalData.Instance.SoapClient.CompanyUpdateSettings(GlobalData.Instance.AccessParams,
                                new Company() { Id = GlobalData.Instance.CurrentCompany.Id, UTCOffsetinHours = CompanyOffsetinHours, NoSimulator = NoSimulator,
                                    TransportEmployeeInstant = TransportEmployeeInstant, TransportPlayerInstant = TransportPlayerInstant, ForceTimeInSimulator = ForceTimeInSimulator,
                                    UseSmallAirports = UseSmallAirports, EnableSkillTree = EnableSkillTree, CheckrideLevel = CheckrideLevel, EnableCargosAndChartersLoadingTime = EnableCargosAndChartersLoadingTime,
                                    EnableEmployeesFlightDutyAndSleep = EnableEmployeesFlightDutyAndSleep,
                                    EnableLandingPenalities = EnableLandingPenalities, InSurvival = InSurvival, AircraftRentLevel=AircraftRentLevel,
                                    PayBonusFactor = CompanyPayBonusFactor, RealisticSimProcedures = RealisticSimProcedures, Name = CompanyName, EnableSimFailures = EnableSimFailures, DisableSeatsConfigCheck = DisableSeatsConfigCheck,
                                    UseOnlyVanillaAirports = UseOnlyVanillaAirports, MainAircraftId = MainAircraft?.Id, Callsign = Callsign, AutoUnloadMerchandises = AutoUnloadMerchandises,
                                    ExcludeAirportsNotInSimbrief = ExcludeAirportsNotInSimbrief, DisableFlightScoring = DisableFlightScoring, EnableFlightScoringLights = EnableFlightScoringLights,
                                    AirlineCode = CompanyCode
                                }
                            );
                        // CurrentCompany is updated only after the server accepted the values, so
                        // on failure the in-memory company keeps the last saved state while this
                        // screen keeps the edits.
                        if (result.IsOk)
                        {
                            CurrentCompany.UTCOffsetinHours = CompanyOffsetinHours;
                            CurrentCompany.NoSimulator = NoSimulator;                            
                            CurrentCompany.ForceTimeInSimulator = ForceTimeInSimulator;
                            CurrentCompany.UseSmallAirports = UseSmallAirports;
                            CurrentCompany.EnableSkillTree = EnableSkillTree;
                            CurrentCompany.CheckrideLevel = CheckrideLevel;
                            CurrentCompany.TransportEmployeeInstant = TransportEmployeeInstant;
                            CurrentCompany.TransportPlayerInstant = TransportPlayerInstant;
                            CurrentCompany.EnableCargosAndChartersLoadingTime = EnableCargosAndChartersLoadingTime;
                            CurrentCompany.EnableEmployeesFlightDutyAndSleep = EnableEmployeesFlightDutyAndSleep;
                            CurrentCompany.EnableLandingPenalities = EnableLandingPenalities;
                            CurrentCompany.InSurvival = InSurvival;
                            CurrentCompany.AircraftRentLevel = AircraftRentLevel;
                            CurrentCompany.PayBonusFactor = CompanyPayBonusFactor;
                            CurrentCompany.RealisticSimProcedures = RealisticSimProcedures;
                            CurrentCompany.Name = CompanyName;
                            CurrentCompany.Callsign = Callsign;
                            CurrentCompany.EnableSimFailures = EnableSimFailures;
                            CurrentCompany.DisableSeatsConfigCheck = DisableSeatsConfigCheck;
                            CurrentCompany.UseOnlyVanillaAirports = UseOnlyVanillaAirports;
                            CurrentCompany.MainAircraftId = MainAircraft?.Id;
                            CurrentCompany.AutoUnloadMerchandises = AutoUnloadMerchandises;
                            CurrentCompany.ExcludeAirportsNotInSimbrief = ExcludeAirportsNotInSimbrief;
                            CurrentCompany.DisableFlightScoring = DisableFlightScoring;
                            CurrentCompany.EnableFlightScoringLights = EnableFlightScoringLights;
                            CurrentCompany.AirlineCode = CompanyCode;

                            // Local settings are written only in this success branch, so a server
                            // failure also leaves LocalConf unchanged, apart from the values some
                            // setters and OnPropertyChanged already wrote.
                            LocalConf.Current.SoundVolume = SoundVolume;                            
                            LocalConf.Current.DisplayNotifications = DisplayNotifications;

                            LocalConf.Current.DisplayRescue3DModel = DisplayRescue3DModel;
                            LocalConf.Current.DisplaySightSeeing3DModel = DisplaySightSeeing3DModel;
                            LocalConf.Current.DisplayRace3DModel = DisplayRace3DModel;
                            LocalConf.Current.DisplayFactory3DModel = DisplayFactory3DModel;

                            LocalConf.Current.DisplayNotifications = DisplayNotifications;
                            LocalConf.Current.SayWindAtApproach = AnnounceWinds;
                            LocalConf.Current.PlayAmbianceSounds = AmbianceSounds;
                            LocalConf.Current.PlayInterfaceSounds = InterfaceSounds;
                            LocalConf.Current.NoSoundInFlightTracker = !SoundInFlightTracker;
                            LocalConf.Current.ShouldSaveSimFlight = ShouldSaveSimFlight;
                            LocalConf.Current.WriteTailNumberInSim = WriteTailNumberInSim;
                            LocalConf.Current.AutoPlayLocalRadio = AutoPlayLocalRadio;
                            LocalConf.Current.WeightUnits = WeightUnits;
                            LocalConf.Current.EnableDestinationPrefill = EnableDestinationPrefill;
                            LocalConf.Current.AutomaticallyRegisterFlightAtEnginesShutdown = AutomaticallyRegisterFlightAtEnginesShutdown;
                            LocalConf.Current.AutomaticallyInstallMSFSAssets = AutomaticallyInstallMSFSAssets;
                            LocalConf.Current.XPlaneRemoteComputer = XPlaneRemoteComputer;
                            LocalConf.Current.EnableDebugOption = EnableDebugOption;
                            LocalConf.Current.SimBriefAirlineCode = SimBriefAirlineCode;
                            LocalConf.Current.DisableTimeSynchronizationForRoutes = DisableTimeSynchronizationForRoutes;
                            LocalConf.Current.DefaultVoice = DefaultVoice;

                            // Applies the chosen voice to the shared synthesizer; a missing voice
                            // throws and is ignored, leaving the previous voice in use.
                            if(DefaultVoice != null)
                            {
                                try
                                {
                                    TextToSpeech.Synthesiszer.SelectVoice(DefaultVoice);
                                }
                                catch (Exception) { }
                            }

                            // A single save covers all the LocalConf fields set above; the sim
                            // status and window title are then refreshed to reflect the new
                            // values.
                            LocalConf.Current.Save(false);
                            VMSimStatus.Instance.UpdateSimStatus();

                            App.UpdateTitle(CurrentCompany, GlobalData.Instance.CurrentWorld);
                        }
                        else
                        {
                            InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, result.Message);
                            });
                        }
                    }, "Updating your company settings");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Application.Current.MainWindow, ex.Message);
                }
            });

            // Two steps: first fetch the pause cost, whose server message is shown as the
            // confirmation text, then pause only when the user presses OK.
            PauseCompanyCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    // Runs in Async.Run; a failed cost request shows its message and no pause is
                    // attempted.
                    WSBrariTecResult result = GlobalData.Instance.SoapClient.CompanyGetPausedCost(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
                    if (result.IsOk)
                    {
                        InvokeOnUIThread(() =>
                        {
                            var messageBoxResult = MessageBox.Show(Application.Current.MainWindow, result.Message, "Pause company", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                            if (messageBoxResult == MessageBoxResult.OK)
                            {
                                // The pause request is made inside the UI-thread callback, right
                                // after the confirmation dialog closes.
                                WSBrariTecResult paused = GlobalData.Instance.SoapClient.CompanySetPaused(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
                                if (paused.IsOk)
                                {
                                    // On success the user is sent to company selection, since the
                                    // paused company is no longer active.
                                    VMNavigation.Instance.ChangeCompany();
                                }
                                else
                                {
                                    InvokeOnUIThread(() =>
                                    {
                                        MessageBox.Show(Application.Current.MainWindow, paused.Message, "Pause company", MessageBoxButton.OK);
                                    });
                                }
                            }
                        });
                    }
                    else
                    {
                        InvokeOnUIThread(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, result.Message, "Pause company", MessageBoxButton.OK);
                        });
                    }
                }, "Gathering data, please wait...");
            });

            // Launches the rules page with Process.Start. Any exception, for example when no
            // handler is registered, is swallowed, so the command shows no error.
            RealisticSimProceduresRulesCommand = new BaseCommand(() =>
            {
                try
                {
                    Process.Start("https://airline-game.example/manuals/reference/flight.html");
                }
                catch (Exception)
                {
                }
            });
            // Points at the static method, which keeps no state on this instance.
            AutoInstallMSFSCommunityPackagesCommand = new BaseCommand(AutoInstallMSFSCommunityPackages);
        }

        #endregion

        /// <summary>
        /// Pings through the shared TCP client in the background and shows either the round-trip
        /// time in milliseconds or the exception message; both end in one dialog on the UI thread.
        /// </summary>
        private void TestConnectivity()
        {
            Async.Run(() =>
            {
                string resultMessage = null;
                try
                {
                    long ms = GlobalData.Instance.TCPWorld.TCPClient.Ping();
                    resultMessage = $"Server reached ({ms} ms).";
                }
                catch(Exception ex)
                {
                    resultMessage = ex.Message;
                }
                InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, resultMessage);
                });                
            }, "Testing connectivity...");
        }

        /// <summary>
        /// Asks for confirmation because switching requires a restart. It then flips IsDarkMode,
        /// saves, and restarts the process.
        /// </summary>
        private void SwitchTheme()
        {
            var message = $"Are you sure you want to switch the Theme ?\r\nThis will require a restart of BrariTec.";

            if (MessageBox.Show(Application.Current.MainWindow, message, "Switch Theme", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                LocalConf.Current.IsDarkMode = !LocalConf.Current.IsDarkMode;
                // Saved before the restart, since RestartBrariTec kills the current process right
                // after starting the new one.
                LocalConf.Current.Save(true);

                RestartBrariTec();
            }
        }

        /// <summary>
        /// Central hook for side effects. The base notification is raised first, so bindings see
        /// the new value, and then at most one branch runs for the changed property. Branches that
        /// return early skip nothing else, because each property matches only one branch.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // The value is written to LocalConf only when it differs from the stored one, so the
            // initial load in the constructor shows no message.
            if (propertyName == nameof(UseHardwareRendering))
            {
                if (UseHardwareRendering != LocalConf.Current.UseHardwareRendering)
                {
                    LocalConf.Current.UseHardwareRendering = UseHardwareRendering;
                    LocalConf.Current.Save(false);
                    InvokeOnUIThread(() =>
                    {
                        String message = null;
                        if (UseHardwareRendering)
                            message = $"Enabling hardware rendering requires a restart of BrariTec.";
                        else
                            message = $"Disabling hardware rendering requires a restart of BrariTec.";
                        MessageBox.Show(Application.Current.MainWindow, message);
                    });
                    // The message is shown on every real change, since rendering mode only takes
                    // effect after a restart.
                    return;
                }
            }
            else if(propertyName == nameof(CompanyCode) && !_disablePropChangedAirlineCode)
            {
                // The flag stops re-entry: setting CompanyCode again calls this method, which now
                // skips this branch, so "ab1" becomes "AB1" with exactly one extra notification.
                _disablePropChangedAirlineCode = true;
                CompanyCode = CompanyCode.ToUpper();
                _disablePropChangedAirlineCode = false;
            }
            else if (propertyName == nameof(EnableMapTilesCaching))
            {
                // Saved on every set, with no comparison against the stored value, including the
                // constructor's initial assignment.
                LocalConf.Current.EnableMapTilesCaching = EnableMapTilesCaching;
                LocalConf.Current.Save(false);
                return;
            }
            else if (propertyName == nameof(EnableMSFSInGamePanel))
            {
                // Acts only on a real change. The panel's HTTP server is started or stopped to
                // match, after the flag has been saved.
                if (EnableMSFSInGamePanel != LocalConf.Current.EnableMSFSInGamePanel)
                {
                    LocalConf.Current.EnableMSFSInGamePanel = EnableMSFSInGamePanel;
                    LocalConf.Current.Save(false);
                    if (EnableMSFSInGamePanel)
                        IntegratedHttpServer.Instance.Start();
                    else
                        IntegratedHttpServer.Instance.Stop();
                    return;
                }
            }
            else if (propertyName == nameof(CompanyOffsetinHours))
            {
                // Only the hour is kept and the date is fixed, since the strings show just a time.
                // Example: local hour 14, UTC hour 12, offset 2.5 gives 14:00, 12:00, 16:30 and
                // 14:30, formatted in the current culture; crossing midnight only changes the
                // unused date.
                DateTime localDt = new DateTime(2000, 1, 1, DateTime.Now.Hour, 0, 0);
                DateTime UTCDt = new DateTime(2000, 1, 1, DateTime.UtcNow.Hour, 0, 0);
                DateTime localDtSim = localDt.AddHours(CompanyOffsetinHours);
                DateTime UTCDtSim = UTCDt.AddHours(CompanyOffsetinHours);
                OffsetHelpLocalTime = localDt.ToShortTimeString();
                OffsetHelpUTCTime = UTCDt.ToShortTimeString();
                OffsetHelpLocalTimeSim = localDtSim.ToShortTimeString();
                OffsetHelpUTCTimeSim = UTCDtSim.ToShortTimeString();
                return;
            }
            else if (propertyName == nameof(ForceTimeInSimulator))
            {
                // Landing penalities depend on forced sim time, so turning ForceTimeInSimulator
                // off also clears them; turning it on leaves them unchanged.
                if (!ForceTimeInSimulator)
                    EnableLandingPenalities = false;
            }
            else if (propertyName == nameof(SelectedSimConnector) || propertyName == nameof(XPlaneSimConnectorDirPath))
            {
                // Runs for both connector and path changes; with no connector selected nothing is
                // derived or saved.
                if (SelectedSimConnector == null) return;

                // Both flags are recomputed on every connector or path change, so exactly one of
                // them can be true at a time.
                XPlaneSimSelected = SelectedSimConnector.Value == BrariTec.Api.SimConnectorEnum.XPlane;
                CanAutoInstallMSFSCommunityPackages = SelectedSimConnector.Value == BrariTec.Api.SimConnectorEnum.FS2020;

                // A null path leaves the previous display string in place.
                if (XPlaneSimConnectorDirPath != null)
                {
                    XPlaneSimConnectorDirPathDisplay = XPlaneSimConnectorDirPath.Replace('\\', '/');
                }

                // Saving and switching wait until Init has set _inited, so the constructor's
                // initial assignments never switch the connector.
                if(_inited)
                {
                    try
                    {
                        
                        // Stores the enum as an int, matching the cast used when reading it in the
                        // constructor.
                        LocalConf.Current.SimConnector = (int)SelectedSimConnector.Value;
                        LocalConf.Current.XPlaneSimConnectorDirPath = XPlaneSimConnectorDirPath;
                        LocalConf.Current.Save(false);
                        // SelectedSimConnector.Value is nullable here; a null, or any error while
                        // switching, ends in App.HandleException instead of escaping the property
                        // setter.
                        GlobalData.Instance.SimLinkManager.SwitchConnector(SelectedSimConnector.Value.Value);
                    } 
                    catch(Exception ex)
                    {
                        App.HandleException(ex);
                    }
                }
            }
            else if (propertyName == nameof(ManualKeepAliveTCP))
            {
                // Ping is started or stopped only on a change from the stored value, so the
                // constructor's load has no network effect; the value is still saved each time.
                if (ManualKeepAliveTCP != LocalConf.Current.ManualKeepAliveTCP)
                {
                    if (ManualKeepAliveTCP)
                    {
                        GlobalData.Instance.TCPWorld.StartPing();
                    }
                    else
                    {
                        GlobalData.Instance.TCPWorld.StopPing();
                    }
                }
                LocalConf.Current.ManualKeepAliveTCP = ManualKeepAliveTCP;
                LocalConf.Current.Save(false);
            }
            else if(_inited)
            {
                // Any other property reaches this point only after Init; of these, only
                // XPlaneRemoteComputer has a side effect, saving and reconnecting the XPlane
                // connector.
                if (propertyName == nameof(XPlaneRemoteComputer))
                {
                    LocalConf.Current.XPlaneRemoteComputer = XPlaneRemoteComputer;
                    LocalConf.Current.Save(false);

                    GlobalData.Instance.SimLinkManager.SwitchConnector(BrariTec.Api.SimConnectorEnum.XPlane);
                }
            }
        }

        /// <summary>
        /// Must run after the constructor: it initializes the child view models and loads aircraft,
        /// and it sets _inited last, so connector changes made before it are never saved or
        /// applied.
        /// </summary>
        public override void Init()
        {
            base.Init();

            VMMigration.Init();
            VMTabDiscordWebhooks.Init();

            // Refreshed again in Refresh, since tracking can start or stop while the screen stays
            // open.
            IsTracking = VMFlightTracking2.Instance.TrackingStarted;

            // Company aircraft without freelance ones, sorted by type display name; built on the
            // calling thread.
            var aircrafts = GlobalData.Instance.Aircrafts.Select(a => a.Aircraft).Where(a => !a.IsFreelanceAircraft).OrderBy(a => a.AircraftType.DisplayName).ToList();

            if (GlobalData.Instance.CurrentCompany.MainAircraftId != null)
            {
                // Stays null when the stored main aircraft is not in the filtered list, for
                // example a freelance aircraft.
                MainAircraft = aircrafts.FirstOrDefault(a => a.Id == GlobalData.Instance.CurrentCompany.MainAircraftId);
            }

            // The bound collection is changed on the UI thread; Clear first, so repeated Init
            // calls do not duplicate entries.
            InvokeOnUIThread(() =>
            {
                Aircrafts.Clear();
                Aircrafts.AddRange(aircrafts);
            });

            _inited = true;
        }

        /// <summary>
        /// Updates only the child view models and the tracking flag; company and local settings
        /// shown on screen are not reloaded.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            VMMigration.Refresh();
            VMTabDiscordWebhooks.Refresh();

            IsTracking = VMFlightTracking2.Instance.TrackingStarted;
        }

        /// <summary>
        /// Starts a new instance of the same executable without arguments, then kills the current
        /// process, so nothing after this call runs.
        /// </summary>
        private void RestartBrariTec()
        {
            Process p = Process.GetCurrentProcess();
            Process.Start(p.MainModule.FileName);
            p.Kill();
        }

        /// <summary>
        /// Checks in order that a connector exists, is up to date, is connected and reports an
        /// aircraft addon. The first failure is shown alone and ends the test; otherwise the addon
        /// is also looked up on the server and all lines are shown together.
        /// </summary>
        void TestSimConnection()
        {
            List<string> lines = new List<string>();
            ISimConnector simConnector = GlobalData.Instance.SimLinkManager.SimConnector;
            if (simConnector == null)
            {
                lines.Add($"No sim connector set up");
                DisplayLines(lines);
                return;
            }
            // The connector's runtime type name is included in each message to tell connectors
            // apart.
            if (!simConnector.IsUpToDate())
            {
                lines.Add($"Sim connector not up to date ({simConnector.GetType().Name})");
                DisplayLines(lines);
                return;
            }
            if (!simConnector.IsConnected())
            {
                lines.Add($"Sim connector is not connected ({simConnector.GetType().Name})");
                DisplayLines(lines);
                return;
            }
            
            AircraftAddon addon = null;
            WSBrariTecResult<AircraftAddon> aircraftAddonResult;
            try
            {
                // Exceptions from the sim lookup are shown as their message instead of propagating
                // out of the command.
                addon = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSimWithThrow();
                if (addon == null)
                {
                    lines.Add($"No addon detected in simulator ({simConnector.GetType().Name})");
                    DisplayLines(lines);
                    return;
                }
            }
            catch (Exception ex)
            {
                lines.Add(ex.Message);
                DisplayLines(lines);
                return;
            }

            lines.Add($"Sim connected and up to date. ({simConnector.GetType().Name})");
            // Weights are labelled in lbs and fuel in gallons, formatted with at most two
            // decimals, for example 53.1 gal.
            lines.Add($"Detected sim addon local: {addon.DisplayName} (sim {addon.simulatorVersion}, MGW {addon.maximumGrossWeight} lbs, EW {addon.emptyWeight} lbs, fuel {addon.FuelTotalCapacityInGallons:0.##} gal, {addon.AirFileName})");
            
            // A synchronous server call that matches the local addon against the server's record
            // for this company and user.
            aircraftAddonResult = GlobalData.Instance.SoapClient.GetAircraftAddon(
                    AccessParams,
                    CurrentCompany.Id,
                    addon,
                    GlobalData.Instance.People.UserID.Value
                );
            if (aircraftAddonResult.IsOk)
            {
                var addon_LiveInDB = aircraftAddonResult.Content;
                lines.Add($"Detected sim addon live: {addon_LiveInDB.DisplayName} ({addon_LiveInDB.Hash})");
            }
            else
            {
                // A failed lookup adds its message, or an empty line when the message is null.
                lines.Add(aircraftAddonResult.Message ?? "");
            }

            DisplayLines(lines);
        }

        /// <summary>
        /// Joins the lines with newlines and shows them in one dialog on the UI thread, so it can
        /// be called from any thread.
        /// </summary>
        void DisplayLines(List<string> lines)
        {
            String message = string.Join("\n", lines);
            InvokeOnUIThread(() =>
            {
                MessageBox.Show(Application.Current.MainWindow, message);
            });
        }

        /// <summary>
        /// Static, so it can be used without an instance. Each of the four packages is
        /// force-updated in its own try block, so one failure does not stop the others, and every
        /// outcome ends up in a single combined message.
        /// </summary>
        public static void AutoInstallMSFSCommunityPackages()
        {
            Async.Run(() =>
            {
                var outBuilder = new System.Text.StringBuilder();

                try
                {
                    // The package keys are passed to ExtraPackagesBusiness.UpdatePackageForce as
                    // they stand; a failure adds that package's error line and continues.
                    ExtraPackagesBusiness.UpdatePackageForce("MSFS_INGAME_PANEL");
                    outBuilder.AppendLine("MSFS 2020 ingame panel package installed.");
                }
                catch (Exception ex)
                {
                    outBuilder.AppendLine("Cannot install MSFS 2020 ingame panel package: " + ex.Message);
                }
                try
                {
                    ExtraPackagesBusiness.UpdatePackageForce("MSFS_3D_MODELS");
                    outBuilder.AppendLine("MSFS 2020 3D Models package installed.");
                }
                catch (Exception ex)
                {
                    outBuilder.AppendLine("Cannot install MSFS 2020 3D Models package: " + ex.Message);
                }
                try
                {
                    ExtraPackagesBusiness.UpdatePackageForce("MSFS2024_INGAME_PANEL");
                    outBuilder.AppendLine("MSFS 2024 ingame panel package installed.");
                }
                catch (Exception ex)
                {
                    outBuilder.AppendLine("Cannot install MSFS 2024 ingame panel package: " + ex.Message);
                }
                try
                {
                    ExtraPackagesBusiness.UpdatePackageForce("MSFS2024_3D_MODELS");
                    outBuilder.AppendLine("MSFS 2024 3D Models package installed.");
                }
                catch (Exception ex)
                {
                    outBuilder.AppendLine("Cannot install MSFS 2024 3D Models package: " + ex.Message);
                }

                // Shown once after all four attempts, on the UI thread.
                InvokeOnUIThread(() =>
                {
                    MessageBox.Show(Application.Current.MainWindow, outBuilder.ToString());
                });
            }, "Gathering data, please wait...");
        }

        private double _companyOffsetinHoursOriginalValue;
        private bool _enableSimFailuresOriginalValue;
        /// <summary>
        /// Baseline for the pilot key, set by LoadCompanyKeys and after each successful save;
        /// SaveSayIntentionsPilotKey compares against it to skip unchanged keys.
        /// </summary>
        private string _sayIntentionsPilotKeyOriginalValue;

        /// <summary>
        /// False during construction, set at the end of Init; it gates the connector switch and the
        /// XPlaneRemoteComputer handling in OnPropertyChanged.
        /// </summary>
        bool _inited;
        /// <summary>
        /// Re-entry guard, true only during the uppercase reassignment of CompanyCode.
        /// </summary>
        private bool _disablePropChangedAirlineCode;
    }
}
