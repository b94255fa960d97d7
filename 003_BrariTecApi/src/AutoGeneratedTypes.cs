namespace BrariTec.Api {
    using System.Runtime.Serialization;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftGift", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class ChristmasAirliftGift : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string AircraftIdentifierField;

        private string AircraftTypeNameField;

        private string ArrivalIcaoField;

        private System.Nullable<double> BlockTimeMinutesField;

        private string DepartureIcaoField;

        private System.Nullable<System.Guid> FlightIdField;

        private string MessageKeyField;

        private System.Nullable<int> MilestoneField;

        private System.Nullable<System.Guid> MissionIdField;

        private System.Nullable<System.DateTime> OpenedAtField;

        private string PilotNameField;

        private string PrizeField;

        private System.Nullable<System.Guid> PrizeAircraftIdField;

        private string PrizeAircraftIdentifierField;

        private string PrizeAircraftTypeNameField;

        private int PrizeAirportOwnershipKitsField;

        private int PrizeBasecampKitsField;

        private decimal PrizeCreditsField;

        private string PrizeDeliveredIcaoField;

        private int PrizeFactoryExtensionKitsField;

        private System.Collections.Generic.Dictionary<string, int> PrizeGoodsField;

        private string PrizeIndustryKitField;

        private int PrizeIndustryPointsField;

        private int PrizeTravelTokensField;

        private int PrizeXPField;

        private string RarityField;

        private System.Guid RecipientCompanyIdField;

        private System.Nullable<System.DateTime> ThanksAtField;

        private string ThanksCardField;

        private string ThanksMessageField;

        private System.Nullable<double> TouchdownVerticalSpeedFpmField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AircraftIdentifier {
            get {
                return this.AircraftIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftIdentifierField, value) != true)) {
                    this.AircraftIdentifierField = value;
                    this.RaisePropertyChanged("AircraftIdentifier");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string AircraftTypeName {
            get {
                return this.AircraftTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftTypeNameField, value) != true)) {
                    this.AircraftTypeNameField = value;
                    this.RaisePropertyChanged("AircraftTypeName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ArrivalIcao {
            get {
                return this.ArrivalIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.ArrivalIcaoField, value) != true)) {
                    this.ArrivalIcaoField = value;
                    this.RaisePropertyChanged("ArrivalIcao");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<double> BlockTimeMinutes {
            get {
                return this.BlockTimeMinutesField;
            }
            set {
                if ((this.BlockTimeMinutesField.Equals(value) != true)) {
                    this.BlockTimeMinutesField = value;
                    this.RaisePropertyChanged("BlockTimeMinutes");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string DepartureIcao {
            get {
                return this.DepartureIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartureIcaoField, value) != true)) {
                    this.DepartureIcaoField = value;
                    this.RaisePropertyChanged("DepartureIcao");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.Guid> FlightId {
            get {
                return this.FlightIdField;
            }
            set {
                if ((this.FlightIdField.Equals(value) != true)) {
                    this.FlightIdField = value;
                    this.RaisePropertyChanged("FlightId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string MessageKey {
            get {
                return this.MessageKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageKeyField, value) != true)) {
                    this.MessageKeyField = value;
                    this.RaisePropertyChanged("MessageKey");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<int> Milestone {
            get {
                return this.MilestoneField;
            }
            set {
                if ((this.MilestoneField.Equals(value) != true)) {
                    this.MilestoneField = value;
                    this.RaisePropertyChanged("Milestone");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<System.Guid> MissionId {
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<System.DateTime> OpenedAt {
            get {
                return this.OpenedAtField;
            }
            set {
                if ((this.OpenedAtField.Equals(value) != true)) {
                    this.OpenedAtField = value;
                    this.RaisePropertyChanged("OpenedAt");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string PilotName {
            get {
                return this.PilotNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PilotNameField, value) != true)) {
                    this.PilotNameField = value;
                    this.RaisePropertyChanged("PilotName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Prize {
            get {
                return this.PrizeField;
            }
            set {
                if ((object.ReferenceEquals(this.PrizeField, value) != true)) {
                    this.PrizeField = value;
                    this.RaisePropertyChanged("Prize");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<System.Guid> PrizeAircraftId {
            get {
                return this.PrizeAircraftIdField;
            }
            set {
                if ((this.PrizeAircraftIdField.Equals(value) != true)) {
                    this.PrizeAircraftIdField = value;
                    this.RaisePropertyChanged("PrizeAircraftId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string PrizeAircraftIdentifier {
            get {
                return this.PrizeAircraftIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.PrizeAircraftIdentifierField, value) != true)) {
                    this.PrizeAircraftIdentifierField = value;
                    this.RaisePropertyChanged("PrizeAircraftIdentifier");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string PrizeAircraftTypeName {
            get {
                return this.PrizeAircraftTypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.PrizeAircraftTypeNameField, value) != true)) {
                    this.PrizeAircraftTypeNameField = value;
                    this.RaisePropertyChanged("PrizeAircraftTypeName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int PrizeAirportOwnershipKits {
            get {
                return this.PrizeAirportOwnershipKitsField;
            }
            set {
                if ((this.PrizeAirportOwnershipKitsField.Equals(value) != true)) {
                    this.PrizeAirportOwnershipKitsField = value;
                    this.RaisePropertyChanged("PrizeAirportOwnershipKits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int PrizeBasecampKits {
            get {
                return this.PrizeBasecampKitsField;
            }
            set {
                if ((this.PrizeBasecampKitsField.Equals(value) != true)) {
                    this.PrizeBasecampKitsField = value;
                    this.RaisePropertyChanged("PrizeBasecampKits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public decimal PrizeCredits {
            get {
                return this.PrizeCreditsField;
            }
            set {
                if ((this.PrizeCreditsField.Equals(value) != true)) {
                    this.PrizeCreditsField = value;
                    this.RaisePropertyChanged("PrizeCredits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string PrizeDeliveredIcao {
            get {
                return this.PrizeDeliveredIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.PrizeDeliveredIcaoField, value) != true)) {
                    this.PrizeDeliveredIcaoField = value;
                    this.RaisePropertyChanged("PrizeDeliveredIcao");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public int PrizeFactoryExtensionKits {
            get {
                return this.PrizeFactoryExtensionKitsField;
            }
            set {
                if ((this.PrizeFactoryExtensionKitsField.Equals(value) != true)) {
                    this.PrizeFactoryExtensionKitsField = value;
                    this.RaisePropertyChanged("PrizeFactoryExtensionKits");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Collections.Generic.Dictionary<string, int> PrizeGoods {
            get {
                return this.PrizeGoodsField;
            }
            set {
                if ((object.ReferenceEquals(this.PrizeGoodsField, value) != true)) {
                    this.PrizeGoodsField = value;
                    this.RaisePropertyChanged("PrizeGoods");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string PrizeIndustryKit {
            get {
                return this.PrizeIndustryKitField;
            }
            set {
                if ((object.ReferenceEquals(this.PrizeIndustryKitField, value) != true)) {
                    this.PrizeIndustryKitField = value;
                    this.RaisePropertyChanged("PrizeIndustryKit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public int PrizeIndustryPoints {
            get {
                return this.PrizeIndustryPointsField;
            }
            set {
                if ((this.PrizeIndustryPointsField.Equals(value) != true)) {
                    this.PrizeIndustryPointsField = value;
                    this.RaisePropertyChanged("PrizeIndustryPoints");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public int PrizeTravelTokens {
            get {
                return this.PrizeTravelTokensField;
            }
            set {
                if ((this.PrizeTravelTokensField.Equals(value) != true)) {
                    this.PrizeTravelTokensField = value;
                    this.RaisePropertyChanged("PrizeTravelTokens");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public int PrizeXP {
            get {
                return this.PrizeXPField;
            }
            set {
                if ((this.PrizeXPField.Equals(value) != true)) {
                    this.PrizeXPField = value;
                    this.RaisePropertyChanged("PrizeXP");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string Rarity {
            get {
                return this.RarityField;
            }
            set {
                if ((object.ReferenceEquals(this.RarityField, value) != true)) {
                    this.RarityField = value;
                    this.RaisePropertyChanged("Rarity");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Nullable<System.DateTime> ThanksAt {
            get {
                return this.ThanksAtField;
            }
            set {
                if ((this.ThanksAtField.Equals(value) != true)) {
                    this.ThanksAtField = value;
                    this.RaisePropertyChanged("ThanksAt");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string ThanksCard {
            get {
                return this.ThanksCardField;
            }
            set {
                if ((object.ReferenceEquals(this.ThanksCardField, value) != true)) {
                    this.ThanksCardField = value;
                    this.RaisePropertyChanged("ThanksCard");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string ThanksMessage {
            get {
                return this.ThanksMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.ThanksMessageField, value) != true)) {
                    this.ThanksMessageField = value;
                    this.RaisePropertyChanged("ThanksMessage");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public System.Nullable<double> TouchdownVerticalSpeedFpm {
            get {
                return this.TouchdownVerticalSpeedFpmField;
            }
            set {
                if ((this.TouchdownVerticalSpeedFpmField.Equals(value) != true)) {
                    this.TouchdownVerticalSpeedFpmField = value;
                    this.RaisePropertyChanged("TouchdownVerticalSpeedFpm");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftHub", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class ChristmasAirliftHub : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid AirportIdField;

        private int AvailableField;

        private int DestinationsField;

        private string IcaoField;

        private double LatitudeField;

        private int LitField;

        private double LongitudeField;

        private int MaxParcelsField;

        private int ReceivedField;

        private int ReservedField;

        private int WorkshopRunsInProgressField;

        private double ZoneBonusField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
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
        public int Available {
            get {
                return this.AvailableField;
            }
            set {
                if ((this.AvailableField.Equals(value) != true)) {
                    this.AvailableField = value;
                    this.RaisePropertyChanged("Available");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int Destinations {
            get {
                return this.DestinationsField;
            }
            set {
                if ((this.DestinationsField.Equals(value) != true)) {
                    this.DestinationsField = value;
                    this.RaisePropertyChanged("Destinations");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                if ((this.LatitudeField.Equals(value) != true)) {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int Lit {
            get {
                return this.LitField;
            }
            set {
                if ((this.LitField.Equals(value) != true)) {
                    this.LitField = value;
                    this.RaisePropertyChanged("Lit");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                if ((this.LongitudeField.Equals(value) != true)) {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int MaxParcels {
            get {
                return this.MaxParcelsField;
            }
            set {
                if ((this.MaxParcelsField.Equals(value) != true)) {
                    this.MaxParcelsField = value;
                    this.RaisePropertyChanged("MaxParcels");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int Received {
            get {
                return this.ReceivedField;
            }
            set {
                if ((this.ReceivedField.Equals(value) != true)) {
                    this.ReceivedField = value;
                    this.RaisePropertyChanged("Received");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int Reserved {
            get {
                return this.ReservedField;
            }
            set {
                if ((this.ReservedField.Equals(value) != true)) {
                    this.ReservedField = value;
                    this.RaisePropertyChanged("Reserved");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int WorkshopRunsInProgress {
            get {
                return this.WorkshopRunsInProgressField;
            }
            set {
                if ((this.WorkshopRunsInProgressField.Equals(value) != true)) {
                    this.WorkshopRunsInProgressField = value;
                    this.RaisePropertyChanged("WorkshopRunsInProgress");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double ZoneBonus {
            get {
                return this.ZoneBonusField;
            }
            set {
                if ((this.ZoneBonusField.Equals(value) != true)) {
                    this.ZoneBonusField = value;
                    this.RaisePropertyChanged("ZoneBonus");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftLeaderboardLine", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class ChristmasAirliftLeaderboardLine : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string AirlineCodeField;

        private double AirportsField;

        private System.Guid CompanyIdField;

        private string CompanyNameField;

        private double MissionsField;

        private double QuizPointsField;

        private int RankField;

        private double ScoreField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AirlineCode {
            get {
                return this.AirlineCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.AirlineCodeField, value) != true)) {
                    this.AirlineCodeField = value;
                    this.RaisePropertyChanged("AirlineCode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string CompanyName {
            get {
                return this.CompanyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyNameField, value) != true)) {
                    this.CompanyNameField = value;
                    this.RaisePropertyChanged("CompanyName");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
    [System.Runtime.Serialization.DataContractAttribute(Name="ChristmasAirliftMission", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class ChristmasAirliftMission : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Nullable<double> ConditionField;

        private string DepartureIcaoField;

        private string DestinationIcaoField;

        private System.Nullable<System.DateTime> DoneOnField;

        private System.Nullable<System.DateTime> ExpiresOnField;

        private System.Nullable<System.Guid> FreelanceAircraftIdField;

        private System.Guid MissionIdField;

        private string OutcomeField;

        private decimal PayField;

        private double SizeBonusField;

        private System.DateTime TakenOnField;

        private string TypeField;

        private int XPField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Nullable<double> Condition {
            get {
                return this.ConditionField;
            }
            set {
                if ((this.ConditionField.Equals(value) != true)) {
                    this.ConditionField = value;
                    this.RaisePropertyChanged("Condition");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string DepartureIcao {
            get {
                return this.DepartureIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartureIcaoField, value) != true)) {
                    this.DepartureIcaoField = value;
                    this.RaisePropertyChanged("DepartureIcao");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.DateTime> DoneOn {
            get {
                return this.DoneOnField;
            }
            set {
                if ((this.DoneOnField.Equals(value) != true)) {
                    this.DoneOnField = value;
                    this.RaisePropertyChanged("DoneOn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<System.DateTime> ExpiresOn {
            get {
                return this.ExpiresOnField;
            }
            set {
                if ((this.ExpiresOnField.Equals(value) != true)) {
                    this.ExpiresOnField = value;
                    this.RaisePropertyChanged("ExpiresOn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.Guid> FreelanceAircraftId {
            get {
                return this.FreelanceAircraftIdField;
            }
            set {
                if ((this.FreelanceAircraftIdField.Equals(value) != true)) {
                    this.FreelanceAircraftIdField = value;
                    this.RaisePropertyChanged("FreelanceAircraftId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string Outcome {
            get {
                return this.OutcomeField;
            }
            set {
                if ((object.ReferenceEquals(this.OutcomeField, value) != true)) {
                    this.OutcomeField = value;
                    this.RaisePropertyChanged("Outcome");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.DateTime TakenOn {
            get {
                return this.TakenOnField;
            }
            set {
                if ((this.TakenOnField.Equals(value) != true)) {
                    this.TakenOnField = value;
                    this.RaisePropertyChanged("TakenOn");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
}
