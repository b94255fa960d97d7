namespace BrariTec.Api
{
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Company", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Company : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AircraftRentLevel AircraftRentLevelField;

        private string AirlineCodeField;

        private bool AllowUserTPField;

        private bool AutoUnloadMerchandisesField;

        private string CallsignField;

        private CheckrideLevel CheckrideLevelField;

        private System.Collections.Generic.List<CompanySkillPoint> CompanySkillPointsField;

        private CompanyType CompanyTypeField;

        private System.DateTime CreationDateField;

        private System.Nullable<System.Guid> CurrentBadgeIdField;

        private string CurrentBadgeNameField;

        private string CurrentBadgeUrlField;

        private int DifficultyLevelField;

        private bool DisableFlightScoringField;

        private bool DisableSeatsConfigCheckField;

        private System.Collections.Generic.List<DiscordWebhookSetting> DiscordWebhooksField;

        private bool EnableCargosAndChartersLoadingTimeField;

        private bool EnableEmployeesFlightDutyAndSleepField;

        private bool EnableFlightScoringLightsField;

        private bool EnableLandingPenalitiesField;

        private bool EnableSimFailuresField;

        private bool EnableSkillTreeField;

        private int EventData1Field;

        private string EventData2Field;

        private bool ExcludeAirportsNotInSimbriefField;

        private bool ForceTimeInSimulatorField;

        private System.Guid IdField;

        private bool InChallengeModeField;

        private bool InSurvivalField;

        private int IndustryPointsField;

        private bool IsAdvancedManagementModeUnlockedField;

        private bool IsAirlinerCompanyField;

        private bool IsDeletedField;

        private bool IsDestroyedField;

        private bool IsOnlineField;

        private bool IsVAField;

        private string LangCodeField;

        private System.Nullable<System.DateTime> LastConnectionField;

        private System.Nullable<System.DateTime> LastManagementModeUpdateDateField;

        private System.Nullable<System.DateTime> LastQuizStartDateField;

        private System.Nullable<System.DateTime> LastQuizSubmitDateField;

        private System.DateTime LastReportDateField;

        private System.Nullable<System.DateTime> LastSwapDateField;

        private System.Nullable<System.DateTime> LastWeeklyManagementsPaymentDateField;

        private int LevelField;

        private int LevelXPField;

        private System.Nullable<System.Guid> MainAircraftIdField;

        private ManagementMode ManagementModeField;

        private string NameField;

        private bool NoSimulatorField;

        private System.Guid OwnerIdField;

        private bool PausedField;

        private System.Nullable<System.DateTime> PausedDateField;

        private double PayBonusFactorField;

        private PlayStyle PlayStyleField;

        private bool RealisticSimProceduresField;

        private double ReputationField;

        private string ShortnameField;

        private int SkillTreeResetCountField;

        private string TagField;

        private int TotalContractsCompletedField;

        private decimal TotalContractsEarnedCreditsField;

        private int TotalIndustryPointsField;

        private bool TransportEmployeeInstantField;

        private bool TransportPlayerInstantField;

        private int TravelTokensField;

        private double UTCOffsetinHoursField;

        private bool UseOnlyVanillaAirportsField;

        private bool UseSmallAirportsField;

        private World WorldField;

        private System.Guid WorldIdField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AircraftRentLevel AircraftRentLevel {
            get {
                return this.AircraftRentLevelField;
            }
            set {
                if ((ReferenceEquals(this.AircraftRentLevelField, value) != true)) {
                    this.AircraftRentLevelField = value;
                    this.RaisePropertyChanged("AircraftRentLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string AirlineCode {
            get {
                return this.AirlineCodeField;
            }
            set {
                if ((ReferenceEquals(this.AirlineCodeField, value) != true)) {
                    this.AirlineCodeField = value;
                    this.RaisePropertyChanged("AirlineCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool AllowUserTP {
            get {
                return this.AllowUserTPField;
            }
            set {
                if ((this.AllowUserTPField.Equals(value) != true)) {
                    this.AllowUserTPField = value;
                    this.RaisePropertyChanged("AllowUserTP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool AutoUnloadMerchandises {
            get {
                return this.AutoUnloadMerchandisesField;
            }
            set {
                if ((this.AutoUnloadMerchandisesField.Equals(value) != true)) {
                    this.AutoUnloadMerchandisesField = value;
                    this.RaisePropertyChanged("AutoUnloadMerchandises");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Callsign {
            get {
                return this.CallsignField;
            }
            set {
                if ((ReferenceEquals(this.CallsignField, value) != true)) {
                    this.CallsignField = value;
                    this.RaisePropertyChanged("Callsign");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public CheckrideLevel CheckrideLevel {
            get {
                return this.CheckrideLevelField;
            }
            set {
                if ((ReferenceEquals(this.CheckrideLevelField, value) != true)) {
                    this.CheckrideLevelField = value;
                    this.RaisePropertyChanged("CheckrideLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Collections.Generic.List<CompanySkillPoint> CompanySkillPoints {
            get {
                return this.CompanySkillPointsField;
            }
            set {
                if ((ReferenceEquals(this.CompanySkillPointsField, value) != true)) {
                    this.CompanySkillPointsField = value;
                    this.RaisePropertyChanged("CompanySkillPoints");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public CompanyType CompanyType {
            get {
                return this.CompanyTypeField;
            }
            set {
                if ((ReferenceEquals(this.CompanyTypeField, value) != true)) {
                    this.CompanyTypeField = value;
                    this.RaisePropertyChanged("CompanyType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<System.Guid> CurrentBadgeId {
            get {
                return this.CurrentBadgeIdField;
            }
            set {
                if ((this.CurrentBadgeIdField.Equals(value) != true)) {
                    this.CurrentBadgeIdField = value;
                    this.RaisePropertyChanged("CurrentBadgeId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string CurrentBadgeName {
            get {
                return this.CurrentBadgeNameField;
            }
            set {
                if ((ReferenceEquals(this.CurrentBadgeNameField, value) != true)) {
                    this.CurrentBadgeNameField = value;
                    this.RaisePropertyChanged("CurrentBadgeName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string CurrentBadgeUrl {
            get {
                return this.CurrentBadgeUrlField;
            }
            set {
                if ((ReferenceEquals(this.CurrentBadgeUrlField, value) != true)) {
                    this.CurrentBadgeUrlField = value;
                    this.RaisePropertyChanged("CurrentBadgeUrl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int DifficultyLevel {
            get {
                return this.DifficultyLevelField;
            }
            set {
                if ((this.DifficultyLevelField.Equals(value) != true)) {
                    this.DifficultyLevelField = value;
                    this.RaisePropertyChanged("DifficultyLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool DisableFlightScoring {
            get {
                return this.DisableFlightScoringField;
            }
            set {
                if ((this.DisableFlightScoringField.Equals(value) != true)) {
                    this.DisableFlightScoringField = value;
                    this.RaisePropertyChanged("DisableFlightScoring");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public bool DisableSeatsConfigCheck {
            get {
                return this.DisableSeatsConfigCheckField;
            }
            set {
                if ((this.DisableSeatsConfigCheckField.Equals(value) != true)) {
                    this.DisableSeatsConfigCheckField = value;
                    this.RaisePropertyChanged("DisableSeatsConfigCheck");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Collections.Generic.List<DiscordWebhookSetting> DiscordWebhooks {
            get {
                return this.DiscordWebhooksField;
            }
            set {
                if ((ReferenceEquals(this.DiscordWebhooksField, value) != true)) {
                    this.DiscordWebhooksField = value;
                    this.RaisePropertyChanged("DiscordWebhooks");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public bool EnableCargosAndChartersLoadingTime {
            get {
                return this.EnableCargosAndChartersLoadingTimeField;
            }
            set {
                if ((this.EnableCargosAndChartersLoadingTimeField.Equals(value) != true)) {
                    this.EnableCargosAndChartersLoadingTimeField = value;
                    this.RaisePropertyChanged("EnableCargosAndChartersLoadingTime");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public bool EnableEmployeesFlightDutyAndSleep {
            get {
                return this.EnableEmployeesFlightDutyAndSleepField;
            }
            set {
                if ((this.EnableEmployeesFlightDutyAndSleepField.Equals(value) != true)) {
                    this.EnableEmployeesFlightDutyAndSleepField = value;
                    this.RaisePropertyChanged("EnableEmployeesFlightDutyAndSleep");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public bool EnableFlightScoringLights {
            get {
                return this.EnableFlightScoringLightsField;
            }
            set {
                if ((this.EnableFlightScoringLightsField.Equals(value) != true)) {
                    this.EnableFlightScoringLightsField = value;
                    this.RaisePropertyChanged("EnableFlightScoringLights");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public bool EnableLandingPenalities {
            get {
                return this.EnableLandingPenalitiesField;
            }
            set {
                if ((this.EnableLandingPenalitiesField.Equals(value) != true)) {
                    this.EnableLandingPenalitiesField = value;
                    this.RaisePropertyChanged("EnableLandingPenalities");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public bool EnableSimFailures {
            get {
                return this.EnableSimFailuresField;
            }
            set {
                if ((this.EnableSimFailuresField.Equals(value) != true)) {
                    this.EnableSimFailuresField = value;
                    this.RaisePropertyChanged("EnableSimFailures");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public bool EnableSkillTree {
            get {
                return this.EnableSkillTreeField;
            }
            set {
                if ((this.EnableSkillTreeField.Equals(value) != true)) {
                    this.EnableSkillTreeField = value;
                    this.RaisePropertyChanged("EnableSkillTree");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public int EventData1 {
            get {
                return this.EventData1Field;
            }
            set {
                if ((this.EventData1Field.Equals(value) != true)) {
                    this.EventData1Field = value;
                    this.RaisePropertyChanged("EventData1");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string EventData2 {
            get {
                return this.EventData2Field;
            }
            set {
                if ((ReferenceEquals(this.EventData2Field, value) != true)) {
                    this.EventData2Field = value;
                    this.RaisePropertyChanged("EventData2");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public bool ExcludeAirportsNotInSimbrief {
            get {
                return this.ExcludeAirportsNotInSimbriefField;
            }
            set {
                if ((this.ExcludeAirportsNotInSimbriefField.Equals(value) != true)) {
                    this.ExcludeAirportsNotInSimbriefField = value;
                    this.RaisePropertyChanged("ExcludeAirportsNotInSimbrief");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public bool ForceTimeInSimulator {
            get {
                return this.ForceTimeInSimulatorField;
            }
            set {
                if ((this.ForceTimeInSimulatorField.Equals(value) != true)) {
                    this.ForceTimeInSimulatorField = value;
                    this.RaisePropertyChanged("ForceTimeInSimulator");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public bool InChallengeMode {
            get {
                return this.InChallengeModeField;
            }
            set {
                if ((this.InChallengeModeField.Equals(value) != true)) {
                    this.InChallengeModeField = value;
                    this.RaisePropertyChanged("InChallengeMode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public bool InSurvival {
            get {
                return this.InSurvivalField;
            }
            set {
                if ((this.InSurvivalField.Equals(value) != true)) {
                    this.InSurvivalField = value;
                    this.RaisePropertyChanged("InSurvival");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public int IndustryPoints {
            get {
                return this.IndustryPointsField;
            }
            set {
                if ((this.IndustryPointsField.Equals(value) != true)) {
                    this.IndustryPointsField = value;
                    this.RaisePropertyChanged("IndustryPoints");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public bool IsAdvancedManagementModeUnlocked {
            get {
                return this.IsAdvancedManagementModeUnlockedField;
            }
            set {
                if ((this.IsAdvancedManagementModeUnlockedField.Equals(value) != true)) {
                    this.IsAdvancedManagementModeUnlockedField = value;
                    this.RaisePropertyChanged("IsAdvancedManagementModeUnlocked");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public bool IsAirlinerCompany {
            get {
                return this.IsAirlinerCompanyField;
            }
            set {
                if ((this.IsAirlinerCompanyField.Equals(value) != true)) {
                    this.IsAirlinerCompanyField = value;
                    this.RaisePropertyChanged("IsAirlinerCompany");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public bool IsDeleted {
            get {
                return this.IsDeletedField;
            }
            set {
                if ((this.IsDeletedField.Equals(value) != true)) {
                    this.IsDeletedField = value;
                    this.RaisePropertyChanged("IsDeleted");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public bool IsDestroyed {
            get {
                return this.IsDestroyedField;
            }
            set {
                if ((this.IsDestroyedField.Equals(value) != true)) {
                    this.IsDestroyedField = value;
                    this.RaisePropertyChanged("IsDestroyed");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public bool IsOnline {
            get {
                return this.IsOnlineField;
            }
            set {
                if ((this.IsOnlineField.Equals(value) != true)) {
                    this.IsOnlineField = value;
                    this.RaisePropertyChanged("IsOnline");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public bool IsVA {
            get {
                return this.IsVAField;
            }
            set {
                if ((this.IsVAField.Equals(value) != true)) {
                    this.IsVAField = value;
                    this.RaisePropertyChanged("IsVA");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public string LangCode {
            get {
                return this.LangCodeField;
            }
            set {
                if ((ReferenceEquals(this.LangCodeField, value) != true)) {
                    this.LangCodeField = value;
                    this.RaisePropertyChanged("LangCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Nullable<System.DateTime> LastConnection {
            get {
                return this.LastConnectionField;
            }
            set {
                if ((this.LastConnectionField.Equals(value) != true)) {
                    this.LastConnectionField = value;
                    this.RaisePropertyChanged("LastConnection");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public System.Nullable<System.DateTime> LastManagementModeUpdateDate {
            get {
                return this.LastManagementModeUpdateDateField;
            }
            set {
                if ((this.LastManagementModeUpdateDateField.Equals(value) != true)) {
                    this.LastManagementModeUpdateDateField = value;
                    this.RaisePropertyChanged("LastManagementModeUpdateDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public System.Nullable<System.DateTime> LastQuizStartDate {
            get {
                return this.LastQuizStartDateField;
            }
            set {
                if ((this.LastQuizStartDateField.Equals(value) != true)) {
                    this.LastQuizStartDateField = value;
                    this.RaisePropertyChanged("LastQuizStartDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public System.Nullable<System.DateTime> LastQuizSubmitDate {
            get {
                return this.LastQuizSubmitDateField;
            }
            set {
                if ((this.LastQuizSubmitDateField.Equals(value) != true)) {
                    this.LastQuizSubmitDateField = value;
                    this.RaisePropertyChanged("LastQuizSubmitDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public System.DateTime LastReportDate {
            get {
                return this.LastReportDateField;
            }
            set {
                if ((this.LastReportDateField.Equals(value) != true)) {
                    this.LastReportDateField = value;
                    this.RaisePropertyChanged("LastReportDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public System.Nullable<System.DateTime> LastSwapDate {
            get {
                return this.LastSwapDateField;
            }
            set {
                if ((this.LastSwapDateField.Equals(value) != true)) {
                    this.LastSwapDateField = value;
                    this.RaisePropertyChanged("LastSwapDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public System.Nullable<System.DateTime> LastWeeklyManagementsPaymentDate {
            get {
                return this.LastWeeklyManagementsPaymentDateField;
            }
            set {
                if ((this.LastWeeklyManagementsPaymentDateField.Equals(value) != true)) {
                    this.LastWeeklyManagementsPaymentDateField = value;
                    this.RaisePropertyChanged("LastWeeklyManagementsPaymentDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public int Level {
            get {
                return this.LevelField;
            }
            set {
                if ((this.LevelField.Equals(value) != true)) {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public int LevelXP {
            get {
                return this.LevelXPField;
            }
            set {
                if ((this.LevelXPField.Equals(value) != true)) {
                    this.LevelXPField = value;
                    this.RaisePropertyChanged("LevelXP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public System.Nullable<System.Guid> MainAircraftId {
            get {
                return this.MainAircraftIdField;
            }
            set {
                if ((this.MainAircraftIdField.Equals(value) != true)) {
                    this.MainAircraftIdField = value;
                    this.RaisePropertyChanged("MainAircraftId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public ManagementMode ManagementMode {
            get {
                return this.ManagementModeField;
            }
            set {
                if ((ReferenceEquals(this.ManagementModeField, value) != true)) {
                    this.ManagementModeField = value;
                    this.RaisePropertyChanged("ManagementMode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public bool NoSimulator {
            get {
                return this.NoSimulatorField;
            }
            set {
                if ((this.NoSimulatorField.Equals(value) != true)) {
                    this.NoSimulatorField = value;
                    this.RaisePropertyChanged("NoSimulator");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public System.Guid OwnerId {
            get {
                return this.OwnerIdField;
            }
            set {
                if ((this.OwnerIdField.Equals(value) != true)) {
                    this.OwnerIdField = value;
                    this.RaisePropertyChanged("OwnerId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
        public bool Paused {
            get {
                return this.PausedField;
            }
            set {
                if ((this.PausedField.Equals(value) != true)) {
                    this.PausedField = value;
                    this.RaisePropertyChanged("Paused");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public System.Nullable<System.DateTime> PausedDate {
            get {
                return this.PausedDateField;
            }
            set {
                if ((this.PausedDateField.Equals(value) != true)) {
                    this.PausedDateField = value;
                    this.RaisePropertyChanged("PausedDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public double PayBonusFactor {
            get {
                return this.PayBonusFactorField;
            }
            set {
                if ((this.PayBonusFactorField.Equals(value) != true)) {
                    this.PayBonusFactorField = value;
                    this.RaisePropertyChanged("PayBonusFactor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public PlayStyle PlayStyle {
            get {
                return this.PlayStyleField;
            }
            set {
                if ((ReferenceEquals(this.PlayStyleField, value) != true)) {
                    this.PlayStyleField = value;
                    this.RaisePropertyChanged("PlayStyle");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=55)]
        public bool RealisticSimProcedures {
            get {
                return this.RealisticSimProceduresField;
            }
            set {
                if ((this.RealisticSimProceduresField.Equals(value) != true)) {
                    this.RealisticSimProceduresField = value;
                    this.RaisePropertyChanged("RealisticSimProcedures");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=56)]
        public double Reputation {
            get {
                return this.ReputationField;
            }
            set {
                if ((this.ReputationField.Equals(value) != true)) {
                    this.ReputationField = value;
                    this.RaisePropertyChanged("Reputation");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=57)]
        public string Shortname {
            get {
                return this.ShortnameField;
            }
            set {
                if ((ReferenceEquals(this.ShortnameField, value) != true)) {
                    this.ShortnameField = value;
                    this.RaisePropertyChanged("Shortname");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=58)]
        public int SkillTreeResetCount {
            get {
                return this.SkillTreeResetCountField;
            }
            set {
                if ((this.SkillTreeResetCountField.Equals(value) != true)) {
                    this.SkillTreeResetCountField = value;
                    this.RaisePropertyChanged("SkillTreeResetCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=59)]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                if ((ReferenceEquals(this.TagField, value) != true)) {
                    this.TagField = value;
                    this.RaisePropertyChanged("Tag");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=60)]
        public int TotalContractsCompleted {
            get {
                return this.TotalContractsCompletedField;
            }
            set {
                if ((this.TotalContractsCompletedField.Equals(value) != true)) {
                    this.TotalContractsCompletedField = value;
                    this.RaisePropertyChanged("TotalContractsCompleted");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=61)]
        public decimal TotalContractsEarnedCredits {
            get {
                return this.TotalContractsEarnedCreditsField;
            }
            set {
                if ((this.TotalContractsEarnedCreditsField.Equals(value) != true)) {
                    this.TotalContractsEarnedCreditsField = value;
                    this.RaisePropertyChanged("TotalContractsEarnedCredits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=62)]
        public int TotalIndustryPoints {
            get {
                return this.TotalIndustryPointsField;
            }
            set {
                if ((this.TotalIndustryPointsField.Equals(value) != true)) {
                    this.TotalIndustryPointsField = value;
                    this.RaisePropertyChanged("TotalIndustryPoints");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=63)]
        public bool TransportEmployeeInstant {
            get {
                return this.TransportEmployeeInstantField;
            }
            set {
                if ((this.TransportEmployeeInstantField.Equals(value) != true)) {
                    this.TransportEmployeeInstantField = value;
                    this.RaisePropertyChanged("TransportEmployeeInstant");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=64)]
        public bool TransportPlayerInstant {
            get {
                return this.TransportPlayerInstantField;
            }
            set {
                if ((this.TransportPlayerInstantField.Equals(value) != true)) {
                    this.TransportPlayerInstantField = value;
                    this.RaisePropertyChanged("TransportPlayerInstant");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=65)]
        public int TravelTokens {
            get {
                return this.TravelTokensField;
            }
            set {
                if ((this.TravelTokensField.Equals(value) != true)) {
                    this.TravelTokensField = value;
                    this.RaisePropertyChanged("TravelTokens");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=66)]
        public double UTCOffsetinHours {
            get {
                return this.UTCOffsetinHoursField;
            }
            set {
                if ((this.UTCOffsetinHoursField.Equals(value) != true)) {
                    this.UTCOffsetinHoursField = value;
                    this.RaisePropertyChanged("UTCOffsetinHours");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=67)]
        public bool UseOnlyVanillaAirports {
            get {
                return this.UseOnlyVanillaAirportsField;
            }
            set {
                if ((this.UseOnlyVanillaAirportsField.Equals(value) != true)) {
                    this.UseOnlyVanillaAirportsField = value;
                    this.RaisePropertyChanged("UseOnlyVanillaAirports");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=68)]
        public bool UseSmallAirports {
            get {
                return this.UseSmallAirportsField;
            }
            set {
                if ((this.UseSmallAirportsField.Equals(value) != true)) {
                    this.UseSmallAirportsField = value;
                    this.RaisePropertyChanged("UseSmallAirports");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=69)]
        public World World {
            get {
                return this.WorldField;
            }
            set {
                if ((ReferenceEquals(this.WorldField, value) != true)) {
                    this.WorldField = value;
                    this.RaisePropertyChanged("World");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=70)]
        public System.Guid WorldId {
            get {
                return this.WorldIdField;
            }
            set {
                if ((this.WorldIdField.Equals(value) != true)) {
                    this.WorldIdField = value;
                    this.RaisePropertyChanged("WorldId");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CompanySkill", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class CompanySkill : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private Company CompanyField;

        private System.Guid CompanyIdField;

        private System.Guid IdField;

        private int LevelField;

        private CompanySkillEnum SkillField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Company Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid CompanyId {
            get {
                return this.CompanyIdField;
            }
            set {
                if ((this.CompanyIdField.Equals(value) != true)) {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int Level {
            get {
                return this.LevelField;
            }
            set {
                if ((this.LevelField.Equals(value) != true)) {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public CompanySkillEnum Skill {
            get {
                return this.SkillField;
            }
            set {
                if ((this.SkillField.Equals(value) != true)) {
                    this.SkillField = value;
                    this.RaisePropertyChanged("Skill");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
