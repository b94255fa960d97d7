/*
 * Backs a view of a seasonal world event in which the company carries a vial cargo along a chain
 * of airports in a main mission and delivers fuel cargo in secondary missions. Load pulls the
 * current event, the company's active and completed missions, its leaderboard entry and the whole
 * leaderboard from the SOAP client. It turns them into bindable flags, status texts, button
 * margins and the resume actions that the two resume commands later invoke. Load runs on Init, on
 * Refresh and after a secondary mission is cancelled, and each run reattaches the simulator
 * handlers that OnDisappear detaches. The start, restart and secondary-job commands follow one
 * order: detect the aircraft loaded in the simulator, confirm with the user, call the server
 * inside Async.Run, then on the UI thread register the returned aircraft and open its prepare
 * view, or show the server's message.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client{
/// <summary>
/// Every public property with a backing field raises OnPropertyChanged on each set, even when the
/// value does not change. The auto-properties further down raise nothing.
/// </summary>
public class VMWorldEventXmas : BaseViewModel{
        /// <summary>
        /// Backing fields for the bound properties below. Load writes almost all of them through
        /// their properties so that the view is notified.
        /// </summary>
        private bool _canStartEvent;
        private string _secondaryMissionStatus;
        private bool _canResumeSecondaryMission;
        private string _resumeSecondaryMissionFlightButtonColor;
        private string _resumeSecondaryMissionFlightTooltip;
        private string _mainMissionStatus;
        private bool _canResumeMainMission;
        private string _resumeMainMissionFlightButtonColor;
        private string _resumeMainMissionFlightTooltip;
        private bool _vialMissionBIHNCompleted;
        private bool _vialMissionEKVGCompleted;
        private bool _vialMissionENALCompleted;
        private bool _vialMissionENRACompleted;
        private bool _vialMissionESNQCompleted;
        private bool _vialMissionEFIVCompleted;
        private bool _vialMissionBIISCompleted;
        private bool _dilithiumBIHNCompleted;
        private bool _dilithiumEKVGCompleted;
        private bool _dilithiumENALCompleted;
        private bool _dilithiumENRACompleted;
        private bool _dilithiumESNQCompleted;
        private int _dilithiumCountAtBIHN;
        private int _dilithiumCountAtEKVG;
        private int _dilithiumCountAtENAL;
        private int _dilithiumCountAtENRA;
        private int _dilithiumCountAtESNQ;
        private double _myBestScore;
        private double _myCurrentScore;
        private double _worldCompletedVials;
        private bool _eventIsActive;
        private bool _simConnected;
        private AircraftType _inSimAircraftType;
        private Airport _inSimAirport;
        private bool _canRestartEvent;
        private double _vialCurrentCondition;
        private bool _showVialCurrentCondition;
        private Thickness _mainMissionButtonMargin;
        private Thickness _secondaryMissionButtonMargin;
        private bool _showNoDilithiumIcon;
        /// <summary>
        /// The company's active main and secondary missions for the current world event, or null
        /// when there is none. Load keeps the first match of each mission type.
        /// </summary>
        private Mission _mainMission;
        private Mission _secondaryMission;
        /// <summary>
        /// Actions run by the resume buttons. Load assigns them only in states where the matching
        /// CanResume flag becomes true and leaves them untouched otherwise, so an older action can
        /// remain while the button is disabled. They start null, which is why the commands invoke
        /// them with a null check.
        /// </summary>
        private Action _resumeMainMissionAction;
        private Action _resumeSecondaryMissionAction;
        /// <summary>
        /// Last simulator status whose aircraft name started a type lookup.
        /// SimConnector_AircraftUpdated compares against it to skip further lookups while the same
        /// aircraft stays loaded.
        /// </summary>
        private SimAircraftStatus _lastSimAircraftStatus;
        /// <summary>
        /// True while a type lookup is running. Aircraft updates that arrive in the meantime are
        /// dropped instead of starting another lookup.
        /// </summary>
        private bool _isLoadingAircraftType;

        /// <summary>
        /// True only when the company has no active main mission and has completed no main leg.
        /// Load computes it.
        /// </summary>
        public bool CanStartEvent {
            get => _canStartEvent;
            set { _canStartEvent = value;
                OnPropertyChanged(nameof(CanStartEvent)); }
        }

        /// <summary>
        /// Text for the secondary mission panel, or null when no secondary mission is active. In
        /// the warp state it includes the arrival time formatted as MM/dd/yyyy HH:mm.
        /// </summary>
        public string SecondaryMissionStatus {
            get => _secondaryMissionStatus;
            set { _secondaryMissionStatus = value;
                OnPropertyChanged(nameof(SecondaryMissionStatus)); }
        }

        /// <summary>
        /// Enables the secondary resume button. It is true in the at-airport, aircraft-on-ground
        /// and in-flight states, and false in warp or when there is no mission.
        /// </summary>
        public bool CanResumeSecondaryMission {
            get => _canResumeSecondaryMission;
            set { _canResumeSecondaryMission = value;
                OnPropertyChanged(nameof(CanResumeSecondaryMission)); }
        }

        /// <summary>
        /// Color name as a string: the palette button color when a flight can be started, and
        /// "Orange" when a flight in progress can be resumed. The tooltip below is set alongside it
        /// to "Start flight" or "Resume flight".
        /// </summary>
        public string ResumeSecondaryMissionFlightButtonColor {
            get => _resumeSecondaryMissionFlightButtonColor;
            set { _resumeSecondaryMissionFlightButtonColor = value;
                OnPropertyChanged(nameof(ResumeSecondaryMissionFlightButtonColor)); }
        }

        public string ResumeSecondaryMissionFlightTooltip {
            get => _resumeSecondaryMissionFlightTooltip;
            set {
                _resumeSecondaryMissionFlightTooltip = value;
                OnPropertyChanged(nameof(ResumeSecondaryMissionFlightTooltip));
            }
        }

        /// <summary>
        /// Main panel text. It can run over two lines, joined with "\n" or "\r\n", when it adds the
        /// next leg, the missing-fuel note or the warp arrival time.
        /// </summary>
        public string MainMissionStatus {
            get => _mainMissionStatus;
            set { _mainMissionStatus = value;
                OnPropertyChanged(nameof(MainMissionStatus)); }
        }

        /// <summary>
        /// Enables the main resume button. Load sets it true only in states where it also assigns
        /// _resumeMainMissionAction.
        /// </summary>
        public bool CanResumeMainMission {
            get => _canResumeMainMission;
            set { _canResumeMainMission = value;
                OnPropertyChanged(nameof(CanResumeMainMission)); }
        }

        public string ResumeMainMissionFlightButtonColor {
            get => _resumeMainMissionFlightButtonColor;
            set { _resumeMainMissionFlightButtonColor = value;
                OnPropertyChanged(nameof(ResumeMainMissionFlightButtonColor)); }
        }

        public string ResumeMainMissionFlightTooltip {
            get => _resumeMainMissionFlightTooltip;
            set {
                _resumeMainMissionFlightTooltip = value;
                OnPropertyChanged(nameof(ResumeMainMissionFlightTooltip));
            }
        }

        /// <summary>
        /// Route progress flags. Each is true once currentIndex in Load has reached that airport's
        /// position in Constants.WORLD_EVENT_XMAS_AIRPORTS. For example, with currentIndex 3 the
        /// airports at positions 0 to 3 are all marked.
        /// </summary>
        public bool VialMissionBIHNCompleted {
            get => _vialMissionBIHNCompleted;
            set { _vialMissionBIHNCompleted = value;
                OnPropertyChanged(nameof(VialMissionBIHNCompleted)); }
        }

        public bool VialMissionEKVGCompleted {
            get => _vialMissionEKVGCompleted;
            set { _vialMissionEKVGCompleted = value;
                OnPropertyChanged(nameof(VialMissionEKVGCompleted)); }
        }

        public bool VialMissionENALCompleted {
            get => _vialMissionENALCompleted;
            set { _vialMissionENALCompleted = value;
                OnPropertyChanged(nameof(VialMissionENALCompleted)); }
        }

        public bool VialMissionENRACompleted {
            get => _vialMissionENRACompleted;
            set { _vialMissionENRACompleted = value;
                OnPropertyChanged(nameof(VialMissionENRACompleted)); }
        }

        public bool VialMissionESNQCompleted {
            get => _vialMissionESNQCompleted;
            set { _vialMissionESNQCompleted = value;
                OnPropertyChanged(nameof(VialMissionESNQCompleted)); }
        }

        public bool VialMissionEFIVCompleted {
            get => _vialMissionEFIVCompleted;
            set { _vialMissionEFIVCompleted = value;
                OnPropertyChanged(nameof(VialMissionEFIVCompleted)); }
        }

        public bool VialMissionBIISCompleted {
            get => _vialMissionBIISCompleted;
            set { _vialMissionBIISCompleted = value;
                OnPropertyChanged(nameof(VialMissionBIISCompleted)); }
        }

        /// <summary>
        /// True when the company has completed a secondary mission whose MainAirport is this ICAO.
        /// Such a delivery lets a completed main leg continue from that airport even when the
        /// shared fuel count there is zero.
        /// </summary>
        public bool DilithiumBIHNCompleted {
            get => _dilithiumBIHNCompleted;
            set { _dilithiumBIHNCompleted = value;
                OnPropertyChanged(nameof(DilithiumBIHNCompleted)); }
        }

        public bool DilithiumEKVGCompleted {
            get => _dilithiumEKVGCompleted;
            set { _dilithiumEKVGCompleted = value;
                OnPropertyChanged(nameof(DilithiumEKVGCompleted)); }
        }

        public bool DilithiumENALCompleted {
            get => _dilithiumENALCompleted;
            set { _dilithiumENALCompleted = value;
                OnPropertyChanged(nameof(DilithiumENALCompleted)); }
        }

        public bool DilithiumENRACompleted {
            get => _dilithiumENRACompleted;
            set { _dilithiumENRACompleted = value;
                OnPropertyChanged(nameof(DilithiumENRACompleted)); }
        }

        public bool DilithiumESNQCompleted {
            get => _dilithiumESNQCompleted;
            set { _dilithiumESNQCompleted = value;
                OnPropertyChanged(nameof(DilithiumESNQCompleted)); }
        }

        /// <summary>
        /// Shared count read from the event progress bar tagged "XMAS_BAR_" plus the ICAO, with the
        /// fraction cut off by the int cast. It is raised to 1 when the company delivered there
        /// itself and the bar reads 0.
        /// </summary>
        public int DilithiumCountAtBIHN {
            get => _dilithiumCountAtBIHN;
            set { _dilithiumCountAtBIHN = value;
                OnPropertyChanged(nameof(DilithiumCountAtBIHN)); }
        }

        public int DilithiumCountAtEKVG {
            get => _dilithiumCountAtEKVG;
            set { _dilithiumCountAtEKVG = value;
                OnPropertyChanged(nameof(DilithiumCountAtEKVG)); }
        }

        public int DilithiumCountAtENAL {
            get => _dilithiumCountAtENAL;
            set { _dilithiumCountAtENAL = value;
                OnPropertyChanged(nameof(DilithiumCountAtENAL)); }
        }

        public int DilithiumCountAtENRA {
            get => _dilithiumCountAtENRA;
            set { _dilithiumCountAtENRA = value;
                OnPropertyChanged(nameof(DilithiumCountAtENRA)); }
        }

        public int DilithiumCountAtESNQ {
            get => _dilithiumCountAtESNQ;
            set { _dilithiumCountAtESNQ = value;
                OnPropertyChanged(nameof(DilithiumCountAtESNQ)); }
        }

        /// <summary>
        /// Score field of the company's leaderboard entry, or 0 when the company has no entry.
        /// </summary>
        public double MyBestScore {
            get => _myBestScore;
            set { _myBestScore = value;
                OnPropertyChanged(nameof(MyBestScore)); }
        }
        
        /// <summary>
        /// Value1 + Value2 - Value3 of the leaderboard entry; for example 420 + 85 - 30 gives 475.
        /// When there is no entry it keeps the value from the previous Load.
        /// </summary>
        public double MyCurrentScore {
            get => _myCurrentScore;
            set { _myCurrentScore = value;
                OnPropertyChanged(nameof(MyCurrentScore)); }
        }

        /// <summary>
        /// CurrentValue of the progress bar tagged "XMAS_MAIN_MISSION". It is left as it was when
        /// the event has no such bar.
        /// </summary>
        public double WorldCompletedVials {
            get => _worldCompletedVials;
            set { _worldCompletedVials = value;
                OnPropertyChanged(nameof(WorldCompletedVials)); }
        }

        /// <summary>
        /// True until Constants.XMAS_END_DATE has passed. The start date is not checked here.
        /// </summary>
        public bool EventIsActive {
            get => _eventIsActive;
            set { _eventIsActive = value;
                OnPropertyChanged(nameof(EventIsActive)); }
        }

        /// <summary>
        /// Set from the connector's IsConnected on Load and on the connect event, and set false on
        /// disconnect.
        /// </summary>
        public bool SimConnected {
            get => _simConnected;
            set { _simConnected = value;
                OnPropertyChanged(nameof(SimConnected)); }
        }

        /// <summary>
        /// Aircraft type matched on the server for the aircraft loaded in the simulator. It is
        /// written by the lookup in SimConnector_AircraftUpdated and nulled when the simulator
        /// reports no position or disconnects.
        /// </summary>
        public AircraftType InSimAircraftType {
            get => _inSimAircraftType;
            set { _inSimAircraftType = value;
                OnPropertyChanged(nameof(InSimAircraftType)); }
        }

        /// <summary>
        /// Airport nearest to the last reported simulator position, or null when there is no usable
        /// position.
        /// </summary>
        public Airport InSimAirport {
            get => _inSimAirport;
            set { _inSimAirport = value;
                OnPropertyChanged(nameof(InSimAirport)); }
        }

        /// <summary>
        /// Load assigns this in several branches, but its last assignment decides the value.
        /// </summary>
        public bool CanRestartEvent {
            get => _canRestartEvent;
            set { _canRestartEvent = value;
                OnPropertyChanged(nameof(CanRestartEvent)); }
        }

        /// <summary>
        /// With an active leg this is the vial cargo's Condition. After a completed leg it is
        /// Value2 / 100 of the leaderboard entry, so 85 becomes 0.85. A value of exactly 0 is
        /// treated as a broken vial that needs a restart.
        /// </summary>
        public double VialCurrentCondition {
            get => _vialCurrentCondition;
            set { _vialCurrentCondition = value;
                OnPropertyChanged(nameof(VialCurrentCondition)); }
        }

        /// <summary>
        /// False only when the company has neither an active nor a completed main leg.
        /// </summary>
        public bool ShowVialCurrentCondition {
            get => _showVialCurrentCondition;
            set { _showVialCurrentCondition = value;
                OnPropertyChanged(nameof(ShowVialCurrentCondition)); }
        }

        /// <summary>
        /// Chosen by SetMainMissionButtonMargin and SetSecondaryMissionButtonMargin from the
        /// departure ICAO.
        /// </summary>
        public Thickness MainMissionButtonMargin {
            get => _mainMissionButtonMargin;
            set { _mainMissionButtonMargin = value;
                OnPropertyChanged(nameof(MainMissionButtonMargin)); }
        }

        public Thickness SecondaryMissionButtonMargin {
            get => _secondaryMissionButtonMargin;
            set { _secondaryMissionButtonMargin = value;
                OnPropertyChanged(nameof(SecondaryMissionButtonMargin)); }
        }

        /// <summary>
        /// Reset to false at the start of the progress section of each Load. It becomes true only
        /// when a completed leg cannot go on because its departure airport has no fuel.
        /// </summary>
        public bool ShowNoDilithiumIcon {
            get => _showNoDilithiumIcon;
            set { _showNoDilithiumIcon = value;
                OnPropertyChanged(nameof(ShowNoDilithiumIcon)); }
        }

        public Mission MainMission {
            get => _mainMission;
            set { _mainMission = value;
                OnPropertyChanged(nameof(MainMission)); }
        }

        public Mission SecondaryMission {
            get => _secondaryMission;
            set { _secondaryMission = value;
                OnPropertyChanged(nameof(SecondaryMission)); }
        }

        /// <summary>
        /// Plain auto-properties with no change notification. LoadTooltips fills them once, from
        /// the constructor.
        /// </summary>
        public string MainMissionTooltip { get; set; }
        public string SecondaryMissionTooltip { get; set; }
        public string EventTooltip { get; set; }
        public Thickness EventTooltipMargin { get; set; }
        /// <summary>
        /// Created once in the constructor. Load clears and refills it in place on the UI thread,
        /// so bindings keep the same collection instance.
        /// </summary>
        public ObservableRangeCollection<VMXmasLeaderboardEntry> LeaderboardEntries { get; set; }

        /// <summary>
        /// Each of these five starts a secondary job from a fixed departure ICAO through
        /// StartSecondaryMission.
        /// </summary>
        public BaseCommand StartSecondaryJobAtBIARCommand { get; set; }
        public BaseCommand StartSecondaryJobAtEGPACommand { get; set; }
        public BaseCommand StartSecondaryJobAtENBRCommand { get; set; }
        public BaseCommand StartSecondaryJobAtESNZCommand { get; set; }
        public BaseCommand StartSecondaryJobAtENEVCommand { get; set; }
        /// <summary>
        /// Starts the first leg. It shares CMDStartNextMainMission with the next-leg action that
        /// Load builds and differs only in the opening of the confirmation text.
        /// </summary>
        public BaseCommand StartEventCommand { get; set; }
        public BaseCommand RestartMainMissionCommand { get; set; }
        public BaseCommand ResumeMainMissionCommand { get; set; }
        public BaseCommand ResumeSecondaryMissionCommand { get; set; }
        public BaseCommand RestartCurrentMainMissionWithAnotherAircraftCommand { get; set; }
        public BaseCommand CancelCurrentSecondaryMissionCommand { get; set; }
        public BaseCommand GoToRulesWebsiteCommand { get; set; }

        /// <summary>
        /// Wires the commands and fills the tooltips. The tooltip margin is decided here once, not
        /// on each Load.
        /// </summary>
        public VMWorldEventXmas() {
            LeaderboardEntries = new ObservableRangeCollection<VMXmasLeaderboardEntry>();
            // The server picks which leg starts next, so "start the event" and "start the next
            // leg" can use the same call.
            StartEventCommand = new BaseCommand(() => {
                CMDStartNextMainMission("Start the Christmas Challenge");
            });
            ResumeMainMissionCommand = new BaseCommand(CMDResumeMainMission);
            ResumeSecondaryMissionCommand = new BaseCommand(CMDResumeSecondaryMission);
            RestartMainMissionCommand = new BaseCommand(CMDRestartMainMission);
            RestartCurrentMainMissionWithAnotherAircraftCommand = new BaseCommand(CMDRestartCurrentMainMissionWithAnotherAircraftCommand);
            CancelCurrentSecondaryMissionCommand = new BaseCommand(CMDCancelCurrentSecondaryMission);
            StartSecondaryJobAtBIARCommand = new BaseCommand(() => {
                StartSecondaryMission("BIAR");
            });
            StartSecondaryJobAtEGPACommand = new BaseCommand(() => {
                StartSecondaryMission("EGPA");
            });
            StartSecondaryJobAtENBRCommand = new BaseCommand(() => {
                StartSecondaryMission("ENBR");
            });
            StartSecondaryJobAtESNZCommand = new BaseCommand(() => {
                StartSecondaryMission("ESNZ");
            });
            StartSecondaryJobAtENEVCommand = new BaseCommand(() => {
                StartSecondaryMission("ENEV");
            });
            GoToRulesWebsiteCommand = new BaseCommand(() =>
            {
                // Process.Start hands the rules page address to the shell, which opens it with the
                // default handler.
                System.Diagnostics.Process.Start("https://auth.flightsim-events.example/Content/Xmas/event.html");
            });
            LoadTooltips();
        }

        /// <summary>
        /// Init and Refresh both rebuild every value through Load after the base class work.
        /// </summary>
        public override void Init() {
            base.Init();
            Load();
        }

        public override void Refresh() {
            base.Refresh();
            Load();
        }

        /// <summary>
        /// Detaches the three simulator handlers that Load attaches, so a view that has gone away
        /// stops reacting to simulator events. Nothing happens when no connector exists.
        /// </summary>
        public override void OnDisappear() {
            base.OnDisappear();
            if(GlobalData.Instance.SimLinkManager?.SimConnector != null) {
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected -= SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;
            }
        }

        /// <summary>
        /// The margin depends on whether UtcNow lies inside the inclusive window between
        /// XMAS_START_DATE and XMAS_END_DATE at construction. A view built outside that window
        /// keeps the other margin until it is built again.
        /// </summary>
        private void LoadTooltips() {
            MainMissionTooltip = "\r\nTransport the healing vials from Ísafjörður (BIIS) to Ivalo (EFIV) in six flights, stopping at BIHN, EKVG, ENAL, ENRA, ESNQ, and finally EFIV.\r\n\r\nEquipment:\r\n\tThe vials travel in a special stabilizer device (SSD), which must be fueled with Dilithium to function.\r\n\r\nFlight Constraints:\r\n\t- Aircraft must have an empty weight under 6,000 lbs \r\n\t- Do not start the engine before clicking Start Tracking, or you will damage the vial (-2%).\r\n\t- Stay below 300 feet above ground level.\r\n\t- Remain within a 5NM-wide direct route corridor between airports (GPS-locked).\r\n\t- SSD will warn if limits are exceeded—correct quickly to avoid vial damage (20 seconds for altitude, 60 seconds for corridor).\r\n\t- Banking or pitching over 30° causes instant damage.\r\n\t- G-forces above 1.5 or below -0.75 also damage the vial.\r\n";
            SecondaryMissionTooltip = "\r\nIf Dilithium runs out, secondary missions allow you to deliver Dilithium Units from BIAR, EGPA, ENBR, ESNZ, and ENEV. \r\n\r\nThese shorter flights have no aircraft empty weight, altitude, g-force, bank, or pitch restrictions and help keep the main mission going. \r\n\r\nUpon landing, Dilithium can is automatically unloaded for public use.\r\n";
            EventTooltip = "\r\nAt the end of the event, all participants will receive a credit bonus equal to 10% of their company’s freight/PAX and industry revenues generated during the event period (Nov 26 to Dec 24).\r\nThis bonus will be automatically credited to your company beginning of January.\r\n\r\nA participant is defined as any company that has either reached a score of 600 or higher on the leaderboard or completed all 5 secondary missions.\r\n";
            if(Constants.XMAS_START_DATE <= DateTime.UtcNow && DateTime.UtcNow <= Constants.XMAS_END_DATE) {
                EventTooltipMargin = new Thickness(836, 30, 0, 0);
            }else{
                EventTooltipMargin = new Thickness(678, 67, 0, 0);
            }
        }

        private void Load() {
            // Handlers are removed before they are added, so repeated Load calls leave one
            // subscription each. Removing a handler that is not attached does nothing.
            if(GlobalData.Instance.SimLinkManager?.SimConnector != null) {
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated -= SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected -= SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected -= SimConnector_SimDisonnected;
                GlobalData.Instance.SimLinkManager.SimConnector.AircraftUpdated += SimConnector_AircraftUpdated;
                GlobalData.Instance.SimLinkManager.SimConnector.SimConnected += SimConnector_SimConnected;
                GlobalData.Instance.SimLinkManager.SimConnector.SimDisonnected += SimConnector_SimDisonnected;
                SimConnected = GlobalData.Instance.SimLinkManager.SimConnector.IsConnected();
            }


            // The result's Content is used without checking it. Its Id filters the company's
            // missions below, and its ProgressBars supply the fuel counts and the completed-vials
            // total.
            var worldEvent = GlobalData.Instance.SoapClient.GetCurrentWorldEvent(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.CurrentWorld.Id).Content;
            // Only the end date matters here. Before the event starts it still reads as active.
            EventIsActive = DateTime.UtcNow <= Constants.XMAS_END_DATE;

            // Completed missions for this company and world come from a single call and are split
            // by mission type below.
            var completedMissions = GlobalData.Instance.SoapClient.GetCurrentWorldEventCompletedMissions(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.CurrentWorld.Id).Content;
            var myCompanyAllMissions = GlobalData.Instance.SoapClient.GetMissionsByCompanyID(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id);
            // A company's mission list can hold missions from other events. Matching on both
            // WorldEventId and the type's ShortName keeps only this event's main and secondary
            // missions.
            MainMission = myCompanyAllMissions.FirstOrDefault(m => (m.WorldEventId == worldEvent.Id) && (m.MissionType.ShortName == "XMAS_MAIN_MISSION"));
            SecondaryMission = myCompanyAllMissions.FirstOrDefault(m => (m.WorldEventId == worldEvent.Id) && (m.MissionType.ShortName == "XMAS_SECONDARY_MISSION"));

            List<Mission> completedMissionsByMyCompany = completedMissions.Where(m => m.MissionType.ShortName == "XMAS_MAIN_MISSION").ToList();
            CanStartEvent = MainMission == null && completedMissionsByMyCompany.Count == 0;

            List<Mission> completedSubMissionsByMyCompany = completedMissions.Where(m => m.MissionType.ShortName == "XMAS_SECONDARY_MISSION").ToList();
            // A completed secondary mission counts for the airport it delivered to, its
            // MainAirport. Several completions at one airport still give a single true.
            DilithiumBIHNCompleted = completedSubMissionsByMyCompany.Any(m => m.MainAirport.ICAO == "BIHN");
            DilithiumEKVGCompleted = completedSubMissionsByMyCompany.Any(m => m.MainAirport.ICAO == "EKVG");
            DilithiumENALCompleted = completedSubMissionsByMyCompany.Any(m => m.MainAirport.ICAO == "ENAL");
            DilithiumENRACompleted = completedSubMissionsByMyCompany.Any(m => m.MainAirport.ICAO == "ENRA");
            DilithiumESNQCompleted = completedSubMissionsByMyCompany.Any(m => m.MainAirport.ICAO == "ESNQ");

            var myEntry = GlobalData.Instance.SoapClient.WorldEventGetMyLeaderboardEntry(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
            // Without an entry only MyBestScore is reset. MyCurrentScore and, further down, a
            // completed leg's vial condition keep their previous values.
            if(myEntry != null) {
                MyBestScore = myEntry.Score;
                MyCurrentScore = myEntry.Value1 + myEntry.Value2 - myEntry.Value3;
            } else {
                MyBestScore = 0;
            }

            // Positions in this list drive currentIndex and so every VialMission flag. IndexOf
            // returns -1 for an ICAO that is not in the list.
            List<string> xmasAirports = Constants.WORLD_EVENT_XMAS_AIRPORTS.ToList();
            int currentIndex = 0;
            ShowNoDilithiumIcon = false;
            if(MainMission != null) {
                ShowVialCurrentCondition = true;
                // With an active leg, the index is that of its departure, BaseAirport. The
                // departure therefore counts as reached, but the destination does not yet.
                currentIndex = xmasAirports.IndexOf(MainMission.BaseAirport.ICAO);
                // First throws if the mission's aircraft is missing from GlobalData.Aircrafts. The
                // resume actions below capture this aircraft's Id.
                Aircraft aircraft = GlobalData.Instance.Aircrafts.Select<VMGlobalAircraft, Aircraft>(a => a.Aircraft).First(a => a.Id == MainMission.FreelanceAircraftId);
                // The vial is found by cargo type. Condition.Value throws when the condition has
                // no value.
                Cargo cargo = MainMission.Cargos.First(c => c.CargoType.ShortName == "XMAS_CARGOTYPE_VIAL");
                VialCurrentCondition = cargo.Condition.Value;
                SetMainMissionButtonMargin(MainMission.BaseAirport.ICAO);
                // States are checked in order: broken vial, cargo waiting at an airport, cargo in
                // an aircraft parked at an airport, in flight, in warp. If none matches, the
                // status and resume values from the previous Load remain.
                if(VialCurrentCondition == 0) {
                    MainMissionStatus = "The Healing Vial is broken! You need to restart the main mission.";
                    CanResumeMainMission = false;
                    CanRestartEvent = true;
                }else if(cargo.CurrentAirport != null) {
                    // Whether the vial is waiting at an airport or sits in an aircraft on the
                    // ground, the leg still has to be flown, so both branches open the prepare
                    // view for the mission aircraft.
                    ResumeMainMissionFlightButtonColor = ConstPalette.ButtonBackgroundColor.ToString();
                    ResumeMainMissionFlightTooltip = "Start flight";
                    MainMissionStatus = "Healing Vial is ready to be transported to " + MainMission.MainAirport.ICAO + ".";
                    CanResumeMainMission = true;
                    _resumeMainMissionAction = () => Navigation.NavigateToAircraftPrepare(aircraft.Id);
                }else if(cargo.CurrentAircraft?.CurrentAirport != null) {
                    ResumeMainMissionFlightButtonColor = ConstPalette.ButtonBackgroundColor.ToString();
                    ResumeMainMissionFlightTooltip = "Start flight";
                    MainMissionStatus = "Healing Vial is ready to be transported to " + MainMission.MainAirport.ICAO + ".";
                    CanResumeMainMission = true;
                    _resumeMainMissionAction = () => Navigation.NavigateToAircraftPrepare(aircraft.Id);
                }else if(cargo.CurrentAircraft != null && cargo.CurrentAircraft.AircraftStatus == AircraftStatus.InFlight) {
                    MainMissionStatus = "Healing Vial is being transported in " + cargo.CurrentAircraft.AircraftType.DisplayName + " (" + cargo.CurrentAircraft.Identifier + ") from " + MainMission.BaseAirport.ICAO + " to " + MainMission.MainAirport.ICAO + ".";
                    ResumeMainMissionFlightButtonColor = "Orange";
                    ResumeMainMissionFlightTooltip = "Resume flight";
                    CanResumeMainMission = true;
                    _resumeMainMissionAction = () => Navigation.NavigateToFlightTracking(aircraft.Id, true);
                }else if(cargo.CurrentAircraft != null && cargo.CurrentAircraft.AircraftStatus == AircraftStatus.Warp) {
                    // Arrival is LastStatusChange plus the status duration; for example, 10:00
                    // plus 90 minutes shows 11:30. Resume stays off during warp and no new action
                    // is assigned.
                    DateTime arrivalDate = cargo.CurrentAircraft.LastStatusChange.AddMinutes(cargo.CurrentAircraft.CurrentStatusDurationInMinutes);
                    MainMissionStatus = "Vial is being transported in " + cargo.CurrentAircraft.AircraftType.DisplayName + " (" + cargo.CurrentAircraft.Identifier + "). \r\nIn warp until " + arrivalDate.ToString("MM/dd/yyyy HH:mm");
                    CanResumeMainMission = false;
                }
                CanRestartEvent = true;
            }else if(completedMissionsByMyCompany.Count > 0) {
                Mission lastMission = completedMissionsByMyCompany.OrderByDescending(m => m.CompletionDate).First();
                currentIndex = xmasAirports.IndexOf(lastMission.MainAirport.ICAO);
                // The condition here comes from the leaderboard entry. Without an entry
                // VialCurrentCondition keeps the value from the previous Load.
                if(myEntry != null) {
                    VialCurrentCondition = myEntry.Value2 / 100d;
                }
                ShowVialCurrentCondition = true;
                if(VialCurrentCondition == 0) {
                    MainMissionStatus = "The Healing Vial is broken! You need to restart the main mission.";
                    CanResumeMainMission = false;
                    CanRestartEvent = true;
                }else if(lastMission.MainAirport.ICAO == xmasAirports.Last()) {
                    MainMissionStatus = "You have completed the Christmas Challenge!";
                    CanResumeMainMission = false;
                    CanRestartEvent = true;
                }else {
                    // The last leg's destination becomes the departure of the next one.
                    string departureICAO = lastMission.MainAirport.ICAO;
                    string status = "Healing Vial is currently at " + departureICAO + ".";
                    // Fuel check: the bar tagged "XMAS_BAR_" plus the departure ICAO must be above
                    // 0 after the int cast, so a value of 0.6 does not count. First throws if no
                    // bar has that tag.
                    bool canResume = (int)worldEvent.ProgressBars.First(b => b.Tag == ("XMAS_BAR_" + departureICAO)).CurrentValue > 0;
                    int indexDeparture = xmasAirports.IndexOf(departureICAO);
                    // This branch runs only when the departure is not the final entry, so index +
                    // 1 stays in range as long as the departure is in the list.
                    string nextAirportICAO = Constants.WORLD_EVENT_XMAS_AIRPORTS[indexDeparture + 1];
                    SetMainMissionButtonMargin(departureICAO);
                    // A zero shared count is overridden when the company has itself delivered fuel
                    // to that airport. Only the five airports that receive secondary deliveries
                    // are checked.
                    if(!canResume) {
                        if(departureICAO == "BIHN" && DilithiumBIHNCompleted) canResume = true;
                        else if(departureICAO == "EKVG" && DilithiumEKVGCompleted) canResume = true;
                        else if(departureICAO == "ENRA" && DilithiumENRACompleted) canResume = true;
                        else if(departureICAO == "ENAL" && DilithiumENALCompleted) canResume = true;
                        else if(departureICAO == "ESNQ" && DilithiumESNQCompleted) canResume = true;
                    }
                    if(canResume) {
                        status += "\nYou can start the next leg of the journey to " + nextAirportICAO + ".";
                        ResumeMainMissionFlightButtonColor = ConstPalette.ButtonBackgroundColor.ToString();
                        ResumeMainMissionFlightTooltip = "Start flight";
                        CanResumeMainMission = true;
                        // The action captures departureICAO and nextAirportICAO, so pressing
                        // resume later starts exactly the leg that the status names.
                        _resumeMainMissionAction = () => {
                            CMDStartNextMainMission("Start the next leg of the Christmas Challenge from " + departureICAO + " to " + nextAirportICAO);
                        };
                    }else {
                        status += "\nNo dilithium available at " + departureICAO + " to fuel the stabilizer.";
                        ShowNoDilithiumIcon = true;
                        CanResumeMainMission = false;
                        MainMissionStatus = null;
                    }
                    CanRestartEvent = true;
                    // Both outcomes end here, so the status built above is what is shown, with
                    // either the next-leg line or the missing-fuel line.
                    MainMissionStatus = status;
                }
            }else{
                // Neither an active nor a completed leg: the main panel is empty and progress
                // starts at index 0, which still marks the first list entry as reached below.
                currentIndex = 0;
                ShowVialCurrentCondition = false;
                MainMissionStatus = null;
                CanResumeMainMission = false;
                CanRestartEvent = false;
            }
            // This overrides every CanRestartEvent set in the branches above: restart is offered
            // once the vial has moved past the first airport or is broken. On an active mission
            // still at BIIS with an intact vial, IndexOf gives 0, so restart stays off.
            CanRestartEvent = currentIndex > 0 || (ShowVialCurrentCondition && VialCurrentCondition == 0);
            // Each flag compares with its airport's own list position rather than a fixed number,
            // so the flags follow the order of Constants.WORLD_EVENT_XMAS_AIRPORTS.
            VialMissionBIISCompleted = currentIndex >= xmasAirports.IndexOf("BIIS");
            VialMissionBIHNCompleted = currentIndex >= xmasAirports.IndexOf("BIHN");
            VialMissionEKVGCompleted = currentIndex >= xmasAirports.IndexOf("EKVG");
            VialMissionENALCompleted = currentIndex >= xmasAirports.IndexOf("ENAL");
            VialMissionENRACompleted = currentIndex >= xmasAirports.IndexOf("ENRA");
            VialMissionESNQCompleted = currentIndex >= xmasAirports.IndexOf("ESNQ");
            VialMissionEFIVCompleted = currentIndex >= xmasAirports.IndexOf("EFIV");

            // The secondary states follow the same order as the main ones, without the broken-vial
            // check. In warp the button is disabled and the earlier action is left in place.
            if(SecondaryMission != null) {
                SetSecondaryMissionButtonMargin(SecondaryMission.BaseAirport.ICAO);
                // First throws if the mission's aircraft is missing from GlobalData.Aircrafts.
                Aircraft aircraft = GlobalData.Instance.Aircrafts.Select(a => a.Aircraft).First(a => a.Id == SecondaryMission.FreelanceAircraftId);
                // Only the mission's first cargo is examined, and its Description heads every
                // status text.
                Cargo cargo = SecondaryMission.Cargos.First();
                if(cargo.CurrentAirport != null) {
                    ResumeSecondaryMissionFlightButtonColor = ConstPalette.ButtonBackgroundColor.ToString();
                    ResumeSecondaryMissionFlightTooltip = "Start flight";
                    SecondaryMissionStatus = cargo.Description + " ready to be transported to " + SecondaryMission.MainAirport.ICAO + ".";
                    CanResumeSecondaryMission = true;
                    _resumeSecondaryMissionAction = () => Navigation.NavigateToAircraftPrepare(aircraft.Id);
                }else if(cargo.CurrentAircraft?.CurrentAirport != null) {
                    ResumeSecondaryMissionFlightButtonColor = ConstPalette.ButtonBackgroundColor.ToString();
                    ResumeSecondaryMissionFlightTooltip = "Start flight";
                    SecondaryMissionStatus = cargo.Description + " is ready to be transported to " + SecondaryMission.MainAirport.ICAO + ".";
                    CanResumeSecondaryMission = true;
                    _resumeSecondaryMissionAction = () => Navigation.NavigateToAircraftPrepare(aircraft.Id);
                } else if(cargo.CurrentAircraft != null && cargo.CurrentAircraft.AircraftStatus == AircraftStatus.InFlight) {
                    ResumeSecondaryMissionFlightButtonColor = "Orange";
                    ResumeSecondaryMissionFlightTooltip = "Resume flight";
                    SecondaryMissionStatus = cargo.Description + " being transported in " + cargo.CurrentAircraft.AircraftType.DisplayName + " (" + cargo.CurrentAircraft.Identifier + ") from " + SecondaryMission.BaseAirport.ICAO + " to " + SecondaryMission.MainAirport.ICAO + ".";
                    CanResumeSecondaryMission = true;
                    _resumeSecondaryMissionAction = () => Navigation.NavigateToFlightTracking(aircraft.Id, true);
                } else if(cargo.CurrentAircraft != null && cargo.CurrentAircraft.AircraftStatus == AircraftStatus.Warp) {
                    DateTime arrivalDate = cargo.CurrentAircraft.LastStatusChange.AddMinutes(cargo.CurrentAircraft.CurrentStatusDurationInMinutes);
                    SecondaryMissionStatus = cargo.Description + " is being transported in " + cargo.CurrentAircraft.AircraftType.DisplayName + " (" + cargo.CurrentAircraft.Identifier + "). \r\nIn warp until " + arrivalDate.ToString("MM/dd/yyyy HH:mm");
                    CanResumeSecondaryMission = false;
                }
            } else {
                SecondaryMissionStatus = null;
                CanResumeSecondaryMission = false;
            }

            // FirstOrDefault here, unlike the fuel bars, tolerates a missing bar.
            var progressBar = worldEvent.ProgressBars.FirstOrDefault(b => b.Tag == "XMAS_MAIN_MISSION");
            if(progressBar != null) {
                WorldCompletedVials = progressBar.CurrentValue;
            }

            // The leaderboard is fetched on the calling thread, but the collection is changed only
            // inside InvokeOnUIThread. When the result is not OK, the list stays empty after
            // Clear.
            WSBrariTecResult<List<WorldEventLeaderboardEntry>> lbEntries = GlobalData.Instance.SoapClient.GetCurrentWorldEventLeaderboard(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.CurrentWorld.Id);
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                LeaderboardEntries.Clear();
                if(lbEntries.IsOk) {
                    List<VMXmasLeaderboardEntry> fetchedEntries = lbEntries.Content.Select(e => new VMXmasLeaderboardEntry(e)).ToList();
                    LeaderboardEntries.AddRange(fetchedEntries);
                }
            });

            // Dilithium count at airports
            DilithiumCountAtBIHN = (int)worldEvent.ProgressBars.First(b => b.Tag == "XMAS_BAR_BIHN").CurrentValue;
            DilithiumCountAtEKVG = (int)worldEvent.ProgressBars.First(b => b.Tag == "XMAS_BAR_EKVG").CurrentValue;
            DilithiumCountAtENAL = (int)worldEvent.ProgressBars.First(b => b.Tag == "XMAS_BAR_ENAL").CurrentValue;
            DilithiumCountAtENRA = (int)worldEvent.ProgressBars.First(b => b.Tag == "XMAS_BAR_ENRA").CurrentValue;
            DilithiumCountAtESNQ = (int)worldEvent.ProgressBars.First(b => b.Tag == "XMAS_BAR_ESNQ").CurrentValue;
            // A company that completed its own delivery to an airport sees at least 1 there even
            // when the shared bar reads 0. This matches the resume rule applied to completed legs
            // above.
            if(DilithiumBIHNCompleted && DilithiumCountAtBIHN == 0) DilithiumCountAtBIHN = 1;
            if(DilithiumEKVGCompleted && DilithiumCountAtEKVG == 0) DilithiumCountAtEKVG = 1;
            if(DilithiumENALCompleted && DilithiumCountAtENAL == 0) DilithiumCountAtENAL = 1;
            if(DilithiumENRACompleted && DilithiumCountAtENRA == 0) DilithiumCountAtENRA = 1;
            if(DilithiumESNQCompleted && DilithiumCountAtESNQ == 0) DilithiumCountAtESNQ = 1;
        }

        /// <summary>
        /// Maps the departure ICAO to fixed left and top margins. Any ICAO not listed here,
        /// including the final airport, leaves the previous margin in place.
        /// </summary>
        private void SetMainMissionButtonMargin(string icao) {
            if(icao == "BIIS")
                MainMissionButtonMargin = new Thickness(166, 204, 0, 0);
            else if(icao == "BIHN")
                MainMissionButtonMargin = new Thickness(359, 327, 0, 0);
            else if(icao == "EKVG")
                MainMissionButtonMargin = new Thickness(585, 345, 0, 0);
            else if(icao == "ENAL")
                MainMissionButtonMargin = new Thickness(820, 276, 0, 0);
            else if(icao == "ENRA")
                MainMissionButtonMargin = new Thickness(980, 135, 0, 0);
            else if(icao == "ESNQ")
                MainMissionButtonMargin = new Thickness(1130, 62, 0, 0);
        }

        /// <summary>
        /// Keyed by the five departure airports used by the secondary commands. Any other ICAO
        /// keeps the previous margin.
        /// </summary>
        private void SetSecondaryMissionButtonMargin(string icao) {
            if(icao == "BIAR")
                SecondaryMissionButtonMargin = new Thickness(266, 214, 0, 0);
            else if(icao == "EGPA")
                SecondaryMissionButtonMargin = new Thickness(507, 469, 0, 0);
            else if(icao == "ENBR")
                SecondaryMissionButtonMargin = new Thickness(749, 431, 0, 0);
            else if(icao == "ESNZ")
                SecondaryMissionButtonMargin = new Thickness(939, 263, 0, 0);
            else if(icao == "ENEV")
                SecondaryMissionButtonMargin = new Thickness(1023, 62, 0, 0);
        }

        /// <summary>
        /// Both overrides return true without any condition. Each refresh reruns Load through
        /// Refresh.
        /// </summary>
        public override bool CanRefresh() {
            return true;
        }

        public override bool ShouldAutoRefresh() {
            return true;
        }

        /// <summary>
        /// Restarts from the first leg with the aircraft currently loaded in the simulator, and
        /// returns silently when no addon is detected. Only an explicit false from the validation
        /// window cancels; a null result goes on.
        /// </summary>
        private void CMDRestartMainMission() {
            AircraftAddon aircraftAddon = GlobalData.Instance.SimLinkManager.DetectAircraftAddonFromSim();
            if(aircraftAddon == null) return;
            AircraftType aircraftType = aircraftAddon.AircraftType;
            bool? result = Navigation.NavigateToXmasValidationWindow(aircraftType, "Restart the Christmas Challenge from the beginning. Start the first leg with a " + aircraftType.DisplayName + ".\r\n\r\nTo fly with a different aircraft, click Cancel, load your new aircraft in the simulator (max empty weight: 6000 lbs), and restart the mission.");
            if(result == false) return;
            // The server call runs inside Async.Run with a wait message. Its outcome is handled on
            // the UI thread because it either navigates or shows a MessageBox.
            Async.Run(() => {
                WSBrariTecResult<Aircraft> soapResult = SoapClient.WorldEventXMasRestartMainMission(AccessParams, CurrentCompany.Id, aircraftType.Id);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                    if(soapResult.IsOk) {
                        Aircraft aircraft = soapResult.Content;
                        // The returned aircraft is added to the global list and then opened in the
                        // prepare view by its Id.
                        GlobalData.Instance.AddGlobalAircraft(aircraft);
                        Navigation.NavigateToAircraftPrepare(aircraft.Id, false);
                    } else {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Runs whatever action Load last assigned, and does nothing while no action exists.
        /// </summary>
        private void CMDResumeMainMission() {
            _resumeMainMissionAction?.Invoke();
        }

        private void CMDResumeSecondaryMission() {
            _resumeSecondaryMissionAction?.Invoke();
        }

        /// <summary>
        /// Starts whichever main leg the server picks next. The caller supplies only the opening of
        /// the confirmation text, which is completed here with the aircraft name and the loading
        /// advice.
        /// </summary>
        private void CMDStartNextMainMission(string validationMessage) {
            AircraftAddon aircraftAddon = GlobalData.Instance.SimLinkManager.DetectAircraftAddonFromSim();
            if(aircraftAddon == null) return;
            AircraftType aircraftType = aircraftAddon.AircraftType;
            bool? result = Navigation.NavigateToXmasValidationWindow(aircraftType, validationMessage + " with a " + aircraftType.DisplayName + ".\r\n\r\nTo fly with a different aircraft, click Cancel, load your new aircraft in the simulator (max empty weight: 6000 lbs), and start the mission.");
            if(result == false) return;
            Async.Run(() => {
                WSBrariTecResult<Aircraft> soapResult = SoapClient.WorldEventXMasStartNextMainJob(AccessParams, CurrentCompany.Id, aircraftType.Id);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                    if(soapResult.IsOk) {
                        Aircraft aircraft = soapResult.Content;
                        GlobalData.Instance.AddGlobalAircraft(aircraft);
                        Navigation.NavigateToAircraftPrepare(aircraft.Id, false);
                    } else {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Asks for confirmation, then declines the mission on the server and reruns Load inside
        /// the same Async.Run, so every value is rebuilt from the server's new state.
        /// </summary>
        private void CMDCancelCurrentSecondaryMission() {
            if(_secondaryMission == null) return;
            if(MessageBox.Show(Application.Current.MainWindow, "Are you sure you want to cancel the current secondary mission?", "Cancel Secondary Mission", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel) return;
            Async.Run(() => {
                SoapClient.DeclineMission(AccessParams, GlobalData.Instance.People.Id, CurrentCompany.Id, _secondaryMission.Id, null);
                Load();
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Confirms before detecting the aircraft, so a cancelled dialog never queries the
        /// simulator. Unlike the start commands it shows no validation window.
        /// </summary>
        private void CMDRestartCurrentMainMissionWithAnotherAircraftCommand() {
            if(_mainMission == null) return;
            if(MessageBox.Show(Application.Current.MainWindow, "Are you sure you want to cancel the current main mission leg and restart the same leg with another aircraft?", "Cancel Main Mission", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel) return;
            AircraftAddon aircraftAddon = GlobalData.Instance.SimLinkManager.DetectAircraftAddonFromSim();
            if(aircraftAddon == null) return;
            AircraftType aircraftType = aircraftAddon.AircraftType;
            Async.Run(() => {
                WSBrariTecResult<Aircraft> soapResult = SoapClient.WorldEventXMasRestartCurrentMainMissionWithAnotherAircraft(AccessParams, CurrentCompany.Id, aircraftType.Id);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                    if(soapResult.IsOk) {
                        Aircraft aircraft = soapResult.Content;
                        GlobalData.Instance.AddGlobalAircraft(aircraft);
                        Navigation.NavigateToAircraftPrepare(aircraft.Id, false);
                    } else {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        private void StartSecondaryMission(string departureICAO) {
            AircraftAddon aircraftAddon = GlobalData.Instance.SimLinkManager.DetectAircraftAddonFromSim();
            if(aircraftAddon == null) return;
            AircraftType aircraftType = aircraftAddon.AircraftType;
            // Maps a fuel departure to a main-route destination by position. The departure at
            // position i in WORLD_EVENT_XMAS_FUEL_AIRPORTS delivers to entry i + 1 of
            // WORLD_EVENT_XMAS_AIRPORTS; for example, position 0 goes to entry 1. An ICAO not in
            // the fuel list gives IndexOf -1, so the destination is entry 0.
            int indexDeparture = Constants.WORLD_EVENT_XMAS_FUEL_AIRPORTS.ToList().IndexOf(departureICAO) + 1;
            string destinationICAO = Constants.WORLD_EVENT_XMAS_AIRPORTS[indexDeparture];
            bool? result = Navigation.NavigateToXmasValidationWindow(aircraftType, "Deliver 3 Dilithium Units from " + departureICAO + " to " + destinationICAO + " with a " + aircraftType.DisplayName + ".\r\n\r\nTo fly with a different aircraft, click Cancel, load your new aircraft in the simulator, and restart the mission.\r\n\r\nEnsure that the departure and destination airports are suited for your aircraft.");
            if(result == false) return;
            Async.Run(() => {
                WSBrariTecResult<Aircraft> soapResult = SoapClient.WorldEventXMasStartSecondaryJob(AccessParams, CurrentCompany.Id, aircraftType.Id, departureICAO);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                    if(soapResult.IsOk) {
                        Aircraft aircraft = soapResult.Content;
                        GlobalData.Instance.AddGlobalAircraft(aircraft);
                        Navigation.NavigateToAircraftPrepare(aircraft.Id, false);
                    } else {
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Keeps InSimAirport and InSimAircraftType in step with simulator updates. The type is
        /// looked up on the server only when the aircraft name changes or no type is known yet.
        /// </summary>
        private void SimConnector_AircraftUpdated(object sender, SimAircraftStatus e) {
            if(_isLoadingAircraftType) return;

            // A null status, or a position within 0.1 degree of 0 on both latitude and longitude,
            // is treated as having no position, and the airport and type are cleared.
            if(e == null || (Math.Abs(e.Latitude) < 0.1 && Math.Abs(e.Longitude) < 0.1)) {
                InSimAirport = null;
                InSimAircraftType = null;
                return;
            }
            Airport sp = LocalAirportsCache.Instance.NearestAirport(e.Latitude, e.Longitude, true, 0);
            InSimAirport = sp;
            // The lookup is skipped only when a type is already known and the name matches the
            // last one looked up. The status is stored before the lookup finishes, so a failed
            // lookup leaves the type null and the next update tries again.
            if(InSimAircraftType != null && _lastSimAircraftStatus != null) {
                if(e?.AircraftName == _lastSimAircraftStatus.AircraftName) return;
            }
            _lastSimAircraftStatus = e;

            // The flag is set before the lookup starts, so updates arriving while it runs return
            // at the top of this method.
            _isLoadingAircraftType = true;
            ThreadCatch threadGetHub = new ThreadCatch(() => {
                // The flag is cleared however the lookup ends, even when it throws; if it stayed
                // set, no later update would ever reload the type.
                try {
                    AircraftAddon aircraftSim = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim(false);
                    // Any of the three null checks ends the lookup without changing
                    // InSimAircraftType.
                    if(aircraftSim == null) return;
                    AircraftAddon aircraft = GlobalData.Instance.SoapClient.GetAircraftAddon(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, aircraftSim, GlobalData.Instance.People.UserID).Content;
                    if(aircraft == null) return;
                    SimAircraftStatus simAircraftStatusLast = GlobalData.Instance.SimLinkManager.SimConnector.GetLastAircraftStatus();
                    if(simAircraftStatusLast == null) return;
                    InSimAircraftType = aircraft.AircraftType;
                } finally {
                    _isLoadingAircraftType = false;
                }
            });
            threadGetHub.Start();
        }

        /// <summary>
        /// Disconnecting clears every simulator-derived value. Connecting only refreshes the flag,
        /// and the airport and type come back with the next aircraft update.
        /// </summary>
        private void SimConnector_SimDisonnected(object sender, EventArgs e) {
            SimConnected = false;
            InSimAirport = null;
            InSimAircraftType = null;
        }

        private void SimConnector_SimConnected(object sender, EventArgs e) {
            SimConnected = GlobalData.Instance.SimLinkManager.SimConnector.IsConnected();
        }
    }
}
