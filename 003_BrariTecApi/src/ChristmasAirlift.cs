namespace BrariTec.Api {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftMyState", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public partial class ChristmasAirliftMyState : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private double AirportsField;
        
        private System.Collections.Generic.List<ChristmasAirliftMission> DoneTodayField;
        
        private bool HasHomeAirportField;
        
        private int HubDeliveriesPerDayField;
        
        private int HubDeliveriesTodayField;
        
        private System.Collections.Generic.List<ChristmasAirliftMission> InProgressField;
        
        private double MissionsField;
        
        private bool QuizDoneThisWeekField;
        
        private double QuizPointsField;
        
        private int RankField;
        
        private double ScoreField;
        
        private bool SecretSantaDrawnTodayField;
        
        private int UnopenedGiftsField;
        
        private System.Collections.Generic.List<string> WorkshopRunHubsTodayField;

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
        public double Airports {
            get {
                return this.AirportsField;
            }
            set {
                if ((this.AirportsField.Equals(value) != true)) {
                    this.AirportsField = value;
                    this.RaisePropertyChanged("Airports");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Collections.Generic.List<ChristmasAirliftMission> DoneToday {
            get {
                return this.DoneTodayField;
            }
            set {
                if ((object.ReferenceEquals(this.DoneTodayField, value) != true)) {
                    this.DoneTodayField = value;
                    this.RaisePropertyChanged("DoneToday");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool HasHomeAirport {
            get {
                return this.HasHomeAirportField;
            }
            set {
                if ((this.HasHomeAirportField.Equals(value) != true)) {
                    this.HasHomeAirportField = value;
                    this.RaisePropertyChanged("HasHomeAirport");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int HubDeliveriesPerDay {
            get {
                return this.HubDeliveriesPerDayField;
            }
            set {
                if ((this.HubDeliveriesPerDayField.Equals(value) != true)) {
                    this.HubDeliveriesPerDayField = value;
                    this.RaisePropertyChanged("HubDeliveriesPerDay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int HubDeliveriesToday {
            get {
                return this.HubDeliveriesTodayField;
            }
            set {
                if ((this.HubDeliveriesTodayField.Equals(value) != true)) {
                    this.HubDeliveriesTodayField = value;
                    this.RaisePropertyChanged("HubDeliveriesToday");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Collections.Generic.List<ChristmasAirliftMission> InProgress {
            get {
                return this.InProgressField;
            }
            set {
                if ((object.ReferenceEquals(this.InProgressField, value) != true)) {
                    this.InProgressField = value;
                    this.RaisePropertyChanged("InProgress");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double Missions {
            get {
                return this.MissionsField;
            }
            set {
                if ((this.MissionsField.Equals(value) != true)) {
                    this.MissionsField = value;
                    this.RaisePropertyChanged("Missions");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool QuizDoneThisWeek {
            get {
                return this.QuizDoneThisWeekField;
            }
            set {
                if ((this.QuizDoneThisWeekField.Equals(value) != true)) {
                    this.QuizDoneThisWeekField = value;
                    this.RaisePropertyChanged("QuizDoneThisWeek");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public double QuizPoints {
            get {
                return this.QuizPointsField;
            }
            set {
                if ((this.QuizPointsField.Equals(value) != true)) {
                    this.QuizPointsField = value;
                    this.RaisePropertyChanged("QuizPoints");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int Rank {
            get {
                return this.RankField;
            }
            set {
                if ((this.RankField.Equals(value) != true)) {
                    this.RankField = value;
                    this.RaisePropertyChanged("Rank");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public double Score {
            get {
                return this.ScoreField;
            }
            set {
                if ((this.ScoreField.Equals(value) != true)) {
                    this.ScoreField = value;
                    this.RaisePropertyChanged("Score");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public bool SecretSantaDrawnToday {
            get {
                return this.SecretSantaDrawnTodayField;
            }
            set {
                if ((this.SecretSantaDrawnTodayField.Equals(value) != true)) {
                    this.SecretSantaDrawnTodayField = value;
                    this.RaisePropertyChanged("SecretSantaDrawnToday");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int UnopenedGifts {
            get {
                return this.UnopenedGiftsField;
            }
            set {
                if ((this.UnopenedGiftsField.Equals(value) != true)) {
                    this.UnopenedGiftsField = value;
                    this.RaisePropertyChanged("UnopenedGifts");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Collections.Generic.List<string> WorkshopRunHubsToday {
            get {
                return this.WorkshopRunHubsTodayField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkshopRunHubsTodayField, value) != true)) {
                    this.WorkshopRunHubsTodayField = value;
                    this.RaisePropertyChanged("WorkshopRunHubsToday");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftOffer", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public partial class ChristmasAirliftOffer : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid AirportIdField;
        
        private double DistanceField;
        
        private decimal FreelancePayField;
        
        private int FreelanceXPField;
        
        private bool HasLightsField;
        
        private string IcaoField;
        
        private decimal PayField;
        
        private double SizeBonusField;
        
        private int XPField;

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
        public System.Guid AirportId {
            get {
                return this.AirportIdField;
            }
            set {
                if ((this.AirportIdField.Equals(value) != true)) {
                    this.AirportIdField = value;
                    this.RaisePropertyChanged("AirportId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double Distance {
            get {
                return this.DistanceField;
            }
            set {
                if ((this.DistanceField.Equals(value) != true)) {
                    this.DistanceField = value;
                    this.RaisePropertyChanged("Distance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public decimal FreelancePay {
            get {
                return this.FreelancePayField;
            }
            set {
                if ((this.FreelancePayField.Equals(value) != true)) {
                    this.FreelancePayField = value;
                    this.RaisePropertyChanged("FreelancePay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int FreelanceXP {
            get {
                return this.FreelanceXPField;
            }
            set {
                if ((this.FreelanceXPField.Equals(value) != true)) {
                    this.FreelanceXPField = value;
                    this.RaisePropertyChanged("FreelanceXP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool HasLights {
            get {
                return this.HasLightsField;
            }
            set {
                if ((this.HasLightsField.Equals(value) != true)) {
                    this.HasLightsField = value;
                    this.RaisePropertyChanged("HasLights");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string Icao {
            get {
                return this.IcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.IcaoField, value) != true)) {
                    this.IcaoField = value;
                    this.RaisePropertyChanged("Icao");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public decimal Pay {
            get {
                return this.PayField;
            }
            set {
                if ((this.PayField.Equals(value) != true)) {
                    this.PayField = value;
                    this.RaisePropertyChanged("Pay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public double SizeBonus {
            get {
                return this.SizeBonusField;
            }
            set {
                if ((this.SizeBonusField.Equals(value) != true)) {
                    this.SizeBonusField = value;
                    this.RaisePropertyChanged("SizeBonus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int XP {
            get {
                return this.XPField;
            }
            set {
                if ((this.XPField.Equals(value) != true)) {
                    this.XPField = value;
                    this.RaisePropertyChanged("XP");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftSecretSantaDraw", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public partial class ChristmasAirliftSecretSantaDraw : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CandidatesCountField;
        
        private string DestinationIcaoField;
        
        private double DistanceField;
        
        private decimal FreelancePayField;
        
        private int FreelanceXPField;
        
        private System.Guid MissionIdField;
        
        private decimal PayField;
        
        private System.Guid RecipientCompanyIdField;
        
        private string RecipientCompanyNameField;
        
        private System.Nullable<System.Guid> ReturnMissionIdField;
        
        private double SizeBonusField;
        
        private int XPField;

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
        public int CandidatesCount {
            get {
                return this.CandidatesCountField;
            }
            set {
                if ((this.CandidatesCountField.Equals(value) != true)) {
                    this.CandidatesCountField = value;
                    this.RaisePropertyChanged("CandidatesCount");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string DestinationIcao {
            get {
                return this.DestinationIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinationIcaoField, value) != true)) {
                    this.DestinationIcaoField = value;
                    this.RaisePropertyChanged("DestinationIcao");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double Distance {
            get {
                return this.DistanceField;
            }
            set {
                if ((this.DistanceField.Equals(value) != true)) {
                    this.DistanceField = value;
                    this.RaisePropertyChanged("Distance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public decimal FreelancePay {
            get {
                return this.FreelancePayField;
            }
            set {
                if ((this.FreelancePayField.Equals(value) != true)) {
                    this.FreelancePayField = value;
                    this.RaisePropertyChanged("FreelancePay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int FreelanceXP {
            get {
                return this.FreelanceXPField;
            }
            set {
                if ((this.FreelanceXPField.Equals(value) != true)) {
                    this.FreelanceXPField = value;
                    this.RaisePropertyChanged("FreelanceXP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Guid MissionId {
            get {
                return this.MissionIdField;
            }
            set {
                if ((this.MissionIdField.Equals(value) != true)) {
                    this.MissionIdField = value;
                    this.RaisePropertyChanged("MissionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public decimal Pay {
            get {
                return this.PayField;
            }
            set {
                if ((this.PayField.Equals(value) != true)) {
                    this.PayField = value;
                    this.RaisePropertyChanged("Pay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Guid RecipientCompanyId {
            get {
                return this.RecipientCompanyIdField;
            }
            set {
                if ((this.RecipientCompanyIdField.Equals(value) != true)) {
                    this.RecipientCompanyIdField = value;
                    this.RaisePropertyChanged("RecipientCompanyId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string RecipientCompanyName {
            get {
                return this.RecipientCompanyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.RecipientCompanyNameField, value) != true)) {
                    this.RecipientCompanyNameField = value;
                    this.RaisePropertyChanged("RecipientCompanyName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<System.Guid> ReturnMissionId {
            get {
                return this.ReturnMissionIdField;
            }
            set {
                if ((this.ReturnMissionIdField.Equals(value) != true)) {
                    this.ReturnMissionIdField = value;
                    this.RaisePropertyChanged("ReturnMissionId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public double SizeBonus {
            get {
                return this.SizeBonusField;
            }
            set {
                if ((this.SizeBonusField.Equals(value) != true)) {
                    this.SizeBonusField = value;
                    this.RaisePropertyChanged("SizeBonus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int XP {
            get {
                return this.XPField;
            }
            set {
                if ((this.XPField.Equals(value) != true)) {
                    this.XPField = value;
                    this.RaisePropertyChanged("XP");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftSecretSantaFilters", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public partial class ChristmasAirliftSecretSantaFilters : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AllowMilitaryField;
        
        private bool ExcludeHeliportsField;
        
        private bool HeliportsOnlyField;
        
        private bool LightsOnlyField;
        
        private System.Nullable<double> MaxDistanceField;
        
        private System.Nullable<int> MaxSizeField;
        
        private System.Nullable<double> MinDistanceField;
        
        private System.Nullable<int> MinRunwayLengthField;
        
        private int MinSizeField;
        
        private bool SimbriefOnlyField;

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
        public bool AllowMilitary {
            get {
                return this.AllowMilitaryField;
            }
            set {
                if ((this.AllowMilitaryField.Equals(value) != true)) {
                    this.AllowMilitaryField = value;
                    this.RaisePropertyChanged("AllowMilitary");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool ExcludeHeliports {
            get {
                return this.ExcludeHeliportsField;
            }
            set {
                if ((this.ExcludeHeliportsField.Equals(value) != true)) {
                    this.ExcludeHeliportsField = value;
                    this.RaisePropertyChanged("ExcludeHeliports");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool HeliportsOnly {
            get {
                return this.HeliportsOnlyField;
            }
            set {
                if ((this.HeliportsOnlyField.Equals(value) != true)) {
                    this.HeliportsOnlyField = value;
                    this.RaisePropertyChanged("HeliportsOnly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool LightsOnly {
            get {
                return this.LightsOnlyField;
            }
            set {
                if ((this.LightsOnlyField.Equals(value) != true)) {
                    this.LightsOnlyField = value;
                    this.RaisePropertyChanged("LightsOnly");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<double> MaxDistance {
            get {
                return this.MaxDistanceField;
            }
            set {
                if ((this.MaxDistanceField.Equals(value) != true)) {
                    this.MaxDistanceField = value;
                    this.RaisePropertyChanged("MaxDistance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<int> MaxSize {
            get {
                return this.MaxSizeField;
            }
            set {
                if ((this.MaxSizeField.Equals(value) != true)) {
                    this.MaxSizeField = value;
                    this.RaisePropertyChanged("MaxSize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<double> MinDistance {
            get {
                return this.MinDistanceField;
            }
            set {
                if ((this.MinDistanceField.Equals(value) != true)) {
                    this.MinDistanceField = value;
                    this.RaisePropertyChanged("MinDistance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<int> MinRunwayLength {
            get {
                return this.MinRunwayLengthField;
            }
            set {
                if ((this.MinRunwayLengthField.Equals(value) != true)) {
                    this.MinRunwayLengthField = value;
                    this.RaisePropertyChanged("MinRunwayLength");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int MinSize {
            get {
                return this.MinSizeField;
            }
            set {
                if ((this.MinSizeField.Equals(value) != true)) {
                    this.MinSizeField = value;
                    this.RaisePropertyChanged("MinSize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool SimbriefOnly {
            get {
                return this.SimbriefOnlyField;
            }
            set {
                if ((this.SimbriefOnlyField.Equals(value) != true)) {
                    this.SimbriefOnlyField = value;
                    this.RaisePropertyChanged("SimbriefOnly");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftState", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public partial class ChristmasAirliftState : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AirportsVersionField;
        
        private System.DateTime ComputedOnField;
        
        private ChristmasAirliftDeliveryBoost DeliveryBoostField;
        
        private ChristmasAirliftElves ElvesField;
        
        private System.Nullable<System.DateTime> EndsOnField;
        
        private double GoalBonusField;
        
        private int GoalLitField;
        
        private int GoalMaxField;
        
        private System.Collections.Generic.List<ChristmasAirliftHub> HubsField;
        
        private int HubsMaxField;
        
        private int HubsReceivedField;
        
        private System.Collections.Generic.List<ChristmasAirliftDelivery> LastDeliveriesField;
        
        private string LitBitsField;
        
        private System.Collections.Generic.List<string> MilestoneRaritiesField;
        
        private System.Collections.Generic.List<int> MilestonesField;
        
        private string OfferedBitsField;
        
        private int QuizMaxPointsPerLevelField;
        
        private string ReservedBitsField;
        
        private bool SayThanksField;
        
        private bool SecretSantaHubDepartureField;
        
        private System.Nullable<System.DateTime> StartsOnField;
        
        private string StatusField;
        
        private System.Collections.Generic.List<ChristmasAirliftLeaderboardLine> TopField;
        
        private System.Guid WorkshopAirportIdField;
        
        private string WorkshopIcaoField;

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
        public string AirportsVersion {
            get {
                return this.AirportsVersionField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportsVersionField, value) != true)) {
                    this.AirportsVersionField = value;
                    this.RaisePropertyChanged("AirportsVersion");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime ComputedOn {
            get {
                return this.ComputedOnField;
            }
            set {
                if ((this.ComputedOnField.Equals(value) != true)) {
                    this.ComputedOnField = value;
                    this.RaisePropertyChanged("ComputedOn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public ChristmasAirliftDeliveryBoost DeliveryBoost {
            get {
                return this.DeliveryBoostField;
            }
            set {
                if ((object.ReferenceEquals(this.DeliveryBoostField, value) != true)) {
                    this.DeliveryBoostField = value;
                    this.RaisePropertyChanged("DeliveryBoost");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public ChristmasAirliftElves Elves {
            get {
                return this.ElvesField;
            }
            set {
                if ((object.ReferenceEquals(this.ElvesField, value) != true)) {
                    this.ElvesField = value;
                    this.RaisePropertyChanged("Elves");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<System.DateTime> EndsOn {
            get {
                return this.EndsOnField;
            }
            set {
                if ((this.EndsOnField.Equals(value) != true)) {
                    this.EndsOnField = value;
                    this.RaisePropertyChanged("EndsOn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double GoalBonus {
            get {
                return this.GoalBonusField;
            }
            set {
                if ((this.GoalBonusField.Equals(value) != true)) {
                    this.GoalBonusField = value;
                    this.RaisePropertyChanged("GoalBonus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int GoalLit {
            get {
                return this.GoalLitField;
            }
            set {
                if ((this.GoalLitField.Equals(value) != true)) {
                    this.GoalLitField = value;
                    this.RaisePropertyChanged("GoalLit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int GoalMax {
            get {
                return this.GoalMaxField;
            }
            set {
                if ((this.GoalMaxField.Equals(value) != true)) {
                    this.GoalMaxField = value;
                    this.RaisePropertyChanged("GoalMax");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Collections.Generic.List<ChristmasAirliftHub> Hubs {
            get {
                return this.HubsField;
            }
            set {
                if ((object.ReferenceEquals(this.HubsField, value) != true)) {
                    this.HubsField = value;
                    this.RaisePropertyChanged("Hubs");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int HubsMax {
            get {
                return this.HubsMaxField;
            }
            set {
                if ((this.HubsMaxField.Equals(value) != true)) {
                    this.HubsMaxField = value;
                    this.RaisePropertyChanged("HubsMax");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int HubsReceived {
            get {
                return this.HubsReceivedField;
            }
            set {
                if ((this.HubsReceivedField.Equals(value) != true)) {
                    this.HubsReceivedField = value;
                    this.RaisePropertyChanged("HubsReceived");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Collections.Generic.List<ChristmasAirliftDelivery> LastDeliveries {
            get {
                return this.LastDeliveriesField;
            }
            set {
                if ((object.ReferenceEquals(this.LastDeliveriesField, value) != true)) {
                    this.LastDeliveriesField = value;
                    this.RaisePropertyChanged("LastDeliveries");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string LitBits {
            get {
                return this.LitBitsField;
            }
            set {
                if ((object.ReferenceEquals(this.LitBitsField, value) != true)) {
                    this.LitBitsField = value;
                    this.RaisePropertyChanged("LitBits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Collections.Generic.List<string> MilestoneRarities {
            get {
                return this.MilestoneRaritiesField;
            }
            set {
                if ((object.ReferenceEquals(this.MilestoneRaritiesField, value) != true)) {
                    this.MilestoneRaritiesField = value;
                    this.RaisePropertyChanged("MilestoneRarities");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Collections.Generic.List<int> Milestones {
            get {
                return this.MilestonesField;
            }
            set {
                if ((object.ReferenceEquals(this.MilestonesField, value) != true)) {
                    this.MilestonesField = value;
                    this.RaisePropertyChanged("Milestones");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string OfferedBits {
            get {
                return this.OfferedBitsField;
            }
            set {
                if ((object.ReferenceEquals(this.OfferedBitsField, value) != true)) {
                    this.OfferedBitsField = value;
                    this.RaisePropertyChanged("OfferedBits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int QuizMaxPointsPerLevel {
            get {
                return this.QuizMaxPointsPerLevelField;
            }
            set {
                if ((this.QuizMaxPointsPerLevelField.Equals(value) != true)) {
                    this.QuizMaxPointsPerLevelField = value;
                    this.RaisePropertyChanged("QuizMaxPointsPerLevel");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string ReservedBits {
            get {
                return this.ReservedBitsField;
            }
            set {
                if ((object.ReferenceEquals(this.ReservedBitsField, value) != true)) {
                    this.ReservedBitsField = value;
                    this.RaisePropertyChanged("ReservedBits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public bool SayThanks {
            get {
                return this.SayThanksField;
            }
            set {
                if ((this.SayThanksField.Equals(value) != true)) {
                    this.SayThanksField = value;
                    this.RaisePropertyChanged("SayThanks");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public bool SecretSantaHubDeparture {
            get {
                return this.SecretSantaHubDepartureField;
            }
            set {
                if ((this.SecretSantaHubDepartureField.Equals(value) != true)) {
                    this.SecretSantaHubDepartureField = value;
                    this.RaisePropertyChanged("SecretSantaHubDeparture");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<System.DateTime> StartsOn {
            get {
                return this.StartsOnField;
            }
            set {
                if ((this.StartsOnField.Equals(value) != true)) {
                    this.StartsOnField = value;
                    this.RaisePropertyChanged("StartsOn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Collections.Generic.List<ChristmasAirliftLeaderboardLine> Top {
            get {
                return this.TopField;
            }
            set {
                if ((object.ReferenceEquals(this.TopField, value) != true)) {
                    this.TopField = value;
                    this.RaisePropertyChanged("Top");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Guid WorkshopAirportId {
            get {
                return this.WorkshopAirportIdField;
            }
            set {
                if ((this.WorkshopAirportIdField.Equals(value) != true)) {
                    this.WorkshopAirportIdField = value;
                    this.RaisePropertyChanged("WorkshopAirportId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string WorkshopIcao {
            get {
                return this.WorkshopIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.WorkshopIcaoField, value) != true)) {
                    this.WorkshopIcaoField = value;
                    this.RaisePropertyChanged("WorkshopIcao");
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
