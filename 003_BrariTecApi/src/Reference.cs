namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FBOLogisticQuery", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public partial class FBOLogisticQuery : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AddReturnLegField;
        
        private bool CanGenerateMissionsField;
        
        private bool ExcludeMilitaryAirportsField;
        
        private BrariTec.Api.FBO FBOField;
        
        private System.Guid FBOIdField;
        
        private int GeneratedMissionsCountField;
        
        private double HeadingField;
        
        private System.Guid IdField;
        
        private System.Nullable<System.DateTime> LastRequestField;
        
        private int MaxAirportSizeField;
        
        private double MaxCargoWeightField;
        
        private double MaxPAXField;
        
        private double MaxRangeField;
        
        private int MinAirportSizeField;
        
        private double MinCargoWeightField;
        
        private double MinPAXField;
        
        private double MinRangeField;
        
        private System.Nullable<System.DateTime> NextRequestField;
        
        private int OrderField;
        
        private System.Nullable<PAXSeatConf> PreferredPAXSeatsField;
        
        private int[] QUERY_DELAY_MINUTESField;
        
        private string SelectedFBOsField;
        
        private string StatusField;
        
        private BrariTec.Api.FBOLogisticQueryType TypeField;
        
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
        public bool AddReturnLeg {
            get {
                return this.AddReturnLegField;
            }
            set {
                if ((this.AddReturnLegField.Equals(value) != true)) {
                    this.AddReturnLegField = value;
                    this.RaisePropertyChanged("AddReturnLeg");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool CanGenerateMissions {
            get {
                return this.CanGenerateMissionsField;
            }
            set {
                if ((this.CanGenerateMissionsField.Equals(value) != true)) {
                    this.CanGenerateMissionsField = value;
                    this.RaisePropertyChanged("CanGenerateMissions");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool ExcludeMilitaryAirports {
            get {
                return this.ExcludeMilitaryAirportsField;
            }
            set {
                if ((this.ExcludeMilitaryAirportsField.Equals(value) != true)) {
                    this.ExcludeMilitaryAirportsField = value;
                    this.RaisePropertyChanged("ExcludeMilitaryAirports");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public BrariTec.Api.FBO FBO {
            get {
                return this.FBOField;
            }
            set {
                if ((object.ReferenceEquals(this.FBOField, value) != true)) {
                    this.FBOField = value;
                    this.RaisePropertyChanged("FBO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid FBOId {
            get {
                return this.FBOIdField;
            }
            set {
                if ((this.FBOIdField.Equals(value) != true)) {
                    this.FBOIdField = value;
                    this.RaisePropertyChanged("FBOId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int GeneratedMissionsCount {
            get {
                return this.GeneratedMissionsCountField;
            }
            set {
                if ((this.GeneratedMissionsCountField.Equals(value) != true)) {
                    this.GeneratedMissionsCountField = value;
                    this.RaisePropertyChanged("GeneratedMissionsCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double Heading {
            get {
                return this.HeadingField;
            }
            set {
                if ((this.HeadingField.Equals(value) != true)) {
                    this.HeadingField = value;
                    this.RaisePropertyChanged("Heading");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<System.DateTime> LastRequest {
            get {
                return this.LastRequestField;
            }
            set {
                if ((this.LastRequestField.Equals(value) != true)) {
                    this.LastRequestField = value;
                    this.RaisePropertyChanged("LastRequest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int MaxAirportSize {
            get {
                return this.MaxAirportSizeField;
            }
            set {
                if ((this.MaxAirportSizeField.Equals(value) != true)) {
                    this.MaxAirportSizeField = value;
                    this.RaisePropertyChanged("MaxAirportSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public double MaxCargoWeight {
            get {
                return this.MaxCargoWeightField;
            }
            set {
                if ((this.MaxCargoWeightField.Equals(value) != true)) {
                    this.MaxCargoWeightField = value;
                    this.RaisePropertyChanged("MaxCargoWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double MaxPAX {
            get {
                return this.MaxPAXField;
            }
            set {
                if ((this.MaxPAXField.Equals(value) != true)) {
                    this.MaxPAXField = value;
                    this.RaisePropertyChanged("MaxPAX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public double MaxRange {
            get {
                return this.MaxRangeField;
            }
            set {
                if ((this.MaxRangeField.Equals(value) != true)) {
                    this.MaxRangeField = value;
                    this.RaisePropertyChanged("MaxRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int MinAirportSize {
            get {
                return this.MinAirportSizeField;
            }
            set {
                if ((this.MinAirportSizeField.Equals(value) != true)) {
                    this.MinAirportSizeField = value;
                    this.RaisePropertyChanged("MinAirportSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public double MinCargoWeight {
            get {
                return this.MinCargoWeightField;
            }
            set {
                if ((this.MinCargoWeightField.Equals(value) != true)) {
                    this.MinCargoWeightField = value;
                    this.RaisePropertyChanged("MinCargoWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public double MinPAX {
            get {
                return this.MinPAXField;
            }
            set {
                if ((this.MinPAXField.Equals(value) != true)) {
                    this.MinPAXField = value;
                    this.RaisePropertyChanged("MinPAX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public double MinRange {
            get {
                return this.MinRangeField;
            }
            set {
                if ((this.MinRangeField.Equals(value) != true)) {
                    this.MinRangeField = value;
                    this.RaisePropertyChanged("MinRange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<System.DateTime> NextRequest {
            get {
                return this.NextRequestField;
            }
            set {
                if ((this.NextRequestField.Equals(value) != true)) {
                    this.NextRequestField = value;
                    this.RaisePropertyChanged("NextRequest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<PAXSeatConf> PreferredPAXSeats {
            get {
                return this.PreferredPAXSeatsField;
            }
            set {
                if ((this.PreferredPAXSeatsField.Equals(value) != true)) {
                    this.PreferredPAXSeatsField = value;
                    this.RaisePropertyChanged("PreferredPAXSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public int[] QUERY_DELAY_MINUTES {
            get {
                return this.QUERY_DELAY_MINUTESField;
            }
            set {
                if ((object.ReferenceEquals(this.QUERY_DELAY_MINUTESField, value) != true)) {
                    this.QUERY_DELAY_MINUTESField = value;
                    this.RaisePropertyChanged("QUERY_DELAY_MINUTES");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string SelectedFBOs {
            get {
                return this.SelectedFBOsField;
            }
            set {
                if ((object.ReferenceEquals(this.SelectedFBOsField, value) != true)) {
                    this.SelectedFBOsField = value;
                    this.RaisePropertyChanged("SelectedFBOs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public BrariTec.Api.FBOLogisticQueryType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FR24Airline", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public partial class FR24Airline : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AirportsICAOsField;
        
        private string CountryNameField;
        
        private int EstimatedRoutesCountField;
        
        private bool ForceDownloadField;
        
        private System.Guid IdField;
        
        private int RoutesCountField;
        
        private System.Nullable<System.DateTime> RoutesDownloadDateField;
        
        private string RoutesDownloadErrorMessageField;
        
        private System.Nullable<int> accidents_last_5yField;
        
        private System.Nullable<float> average_fleet_ageField;
        
        private string callsignField;
        
        private string country_codeField;
        
        private System.Nullable<int> crashes_last_5yField;
        
        private string facebookField;
        
        private System.Nullable<int> iata_accountingField;
        
        private string iata_codeField;
        
        private System.Nullable<int> iata_prefixField;
        
        private string icao_codeField;
        
        private string instagramField;
        
        private System.Nullable<int> iosa_registeredField;
        
        private System.Nullable<int> is_cargoField;
        
        private System.Nullable<int> is_internationalField;
        
        private System.Nullable<int> is_passengerField;
        
        private System.Nullable<int> is_scheduledField;
        
        private string linkedinField;
        
        private string nameField;
        
        private string slugField;
        
        private System.Nullable<int> total_aircraftsField;
        
        private string twitterField;
        
        private string websiteField;
        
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
        public string AirportsICAOs {
            get {
                return this.AirportsICAOsField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportsICAOsField, value) != true)) {
                    this.AirportsICAOsField = value;
                    this.RaisePropertyChanged("AirportsICAOs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string CountryName {
            get {
                return this.CountryNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryNameField, value) != true)) {
                    this.CountryNameField = value;
                    this.RaisePropertyChanged("CountryName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int EstimatedRoutesCount {
            get {
                return this.EstimatedRoutesCountField;
            }
            set {
                if ((this.EstimatedRoutesCountField.Equals(value) != true)) {
                    this.EstimatedRoutesCountField = value;
                    this.RaisePropertyChanged("EstimatedRoutesCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool ForceDownload {
            get {
                return this.ForceDownloadField;
            }
            set {
                if ((this.ForceDownloadField.Equals(value) != true)) {
                    this.ForceDownloadField = value;
                    this.RaisePropertyChanged("ForceDownload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int RoutesCount {
            get {
                return this.RoutesCountField;
            }
            set {
                if ((this.RoutesCountField.Equals(value) != true)) {
                    this.RoutesCountField = value;
                    this.RaisePropertyChanged("RoutesCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.DateTime> RoutesDownloadDate {
            get {
                return this.RoutesDownloadDateField;
            }
            set {
                if ((this.RoutesDownloadDateField.Equals(value) != true)) {
                    this.RoutesDownloadDateField = value;
                    this.RaisePropertyChanged("RoutesDownloadDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string RoutesDownloadErrorMessage {
            get {
                return this.RoutesDownloadErrorMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.RoutesDownloadErrorMessageField, value) != true)) {
                    this.RoutesDownloadErrorMessageField = value;
                    this.RaisePropertyChanged("RoutesDownloadErrorMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<int> accidents_last_5y {
            get {
                return this.accidents_last_5yField;
            }
            set {
                if ((this.accidents_last_5yField.Equals(value) != true)) {
                    this.accidents_last_5yField = value;
                    this.RaisePropertyChanged("accidents_last_5y");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<float> average_fleet_age {
            get {
                return this.average_fleet_ageField;
            }
            set {
                if ((this.average_fleet_ageField.Equals(value) != true)) {
                    this.average_fleet_ageField = value;
                    this.RaisePropertyChanged("average_fleet_age");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string callsign {
            get {
                return this.callsignField;
            }
            set {
                if ((object.ReferenceEquals(this.callsignField, value) != true)) {
                    this.callsignField = value;
                    this.RaisePropertyChanged("callsign");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string country_code {
            get {
                return this.country_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.country_codeField, value) != true)) {
                    this.country_codeField = value;
                    this.RaisePropertyChanged("country_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<int> crashes_last_5y {
            get {
                return this.crashes_last_5yField;
            }
            set {
                if ((this.crashes_last_5yField.Equals(value) != true)) {
                    this.crashes_last_5yField = value;
                    this.RaisePropertyChanged("crashes_last_5y");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string facebook {
            get {
                return this.facebookField;
            }
            set {
                if ((object.ReferenceEquals(this.facebookField, value) != true)) {
                    this.facebookField = value;
                    this.RaisePropertyChanged("facebook");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<int> iata_accounting {
            get {
                return this.iata_accountingField;
            }
            set {
                if ((this.iata_accountingField.Equals(value) != true)) {
                    this.iata_accountingField = value;
                    this.RaisePropertyChanged("iata_accounting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string iata_code {
            get {
                return this.iata_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.iata_codeField, value) != true)) {
                    this.iata_codeField = value;
                    this.RaisePropertyChanged("iata_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public System.Nullable<int> iata_prefix {
            get {
                return this.iata_prefixField;
            }
            set {
                if ((this.iata_prefixField.Equals(value) != true)) {
                    this.iata_prefixField = value;
                    this.RaisePropertyChanged("iata_prefix");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string icao_code {
            get {
                return this.icao_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.icao_codeField, value) != true)) {
                    this.icao_codeField = value;
                    this.RaisePropertyChanged("icao_code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string instagram {
            get {
                return this.instagramField;
            }
            set {
                if ((object.ReferenceEquals(this.instagramField, value) != true)) {
                    this.instagramField = value;
                    this.RaisePropertyChanged("instagram");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<int> iosa_registered {
            get {
                return this.iosa_registeredField;
            }
            set {
                if ((this.iosa_registeredField.Equals(value) != true)) {
                    this.iosa_registeredField = value;
                    this.RaisePropertyChanged("iosa_registered");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<int> is_cargo {
            get {
                return this.is_cargoField;
            }
            set {
                if ((this.is_cargoField.Equals(value) != true)) {
                    this.is_cargoField = value;
                    this.RaisePropertyChanged("is_cargo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.Nullable<int> is_international {
            get {
                return this.is_internationalField;
            }
            set {
                if ((this.is_internationalField.Equals(value) != true)) {
                    this.is_internationalField = value;
                    this.RaisePropertyChanged("is_international");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Nullable<int> is_passenger {
            get {
                return this.is_passengerField;
            }
            set {
                if ((this.is_passengerField.Equals(value) != true)) {
                    this.is_passengerField = value;
                    this.RaisePropertyChanged("is_passenger");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Nullable<int> is_scheduled {
            get {
                return this.is_scheduledField;
            }
            set {
                if ((this.is_scheduledField.Equals(value) != true)) {
                    this.is_scheduledField = value;
                    this.RaisePropertyChanged("is_scheduled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string linkedin {
            get {
                return this.linkedinField;
            }
            set {
                if ((object.ReferenceEquals(this.linkedinField, value) != true)) {
                    this.linkedinField = value;
                    this.RaisePropertyChanged("linkedin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string slug {
            get {
                return this.slugField;
            }
            set {
                if ((object.ReferenceEquals(this.slugField, value) != true)) {
                    this.slugField = value;
                    this.RaisePropertyChanged("slug");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Nullable<int> total_aircrafts {
            get {
                return this.total_aircraftsField;
            }
            set {
                if ((this.total_aircraftsField.Equals(value) != true)) {
                    this.total_aircraftsField = value;
                    this.RaisePropertyChanged("total_aircrafts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string twitter {
            get {
                return this.twitterField;
            }
            set {
                if ((object.ReferenceEquals(this.twitterField, value) != true)) {
                    this.twitterField = value;
                    this.RaisePropertyChanged("twitter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string website {
            get {
                return this.websiteField;
            }
            set {
                if ((object.ReferenceEquals(this.websiteField, value) != true)) {
                    this.websiteField = value;
                    this.RaisePropertyChanged("website");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="FR24Route", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public partial class FR24Route : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BrariTec.Api.Airport ArrivalAirportField;
        
        private System.Guid ArrivalAirportIdField;
        
        private double ArrivalTimeHoursUTCField;
        
        private BrariTec.Api.Airport DepartureAirportField;
        
        private System.Guid DepartureAirportIdField;
        
        private double DepartureTimeHoursUTCField;
        
        private BrariTec.Api.FR24Airline FR24AirlineField;
        
        private System.Guid FR24AirlineIdField;
        
        private System.Guid IdField;
        
        private string flight_numberField;
        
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
        public BrariTec.Api.Airport ArrivalAirport {
            get {
                return this.ArrivalAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.ArrivalAirportField, value) != true)) {
                    this.ArrivalAirportField = value;
                    this.RaisePropertyChanged("ArrivalAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid ArrivalAirportId {
            get {
                return this.ArrivalAirportIdField;
            }
            set {
                if ((this.ArrivalAirportIdField.Equals(value) != true)) {
                    this.ArrivalAirportIdField = value;
                    this.RaisePropertyChanged("ArrivalAirportId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double ArrivalTimeHoursUTC {
            get {
                return this.ArrivalTimeHoursUTCField;
            }
            set {
                if ((this.ArrivalTimeHoursUTCField.Equals(value) != true)) {
                    this.ArrivalTimeHoursUTCField = value;
                    this.RaisePropertyChanged("ArrivalTimeHoursUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public BrariTec.Api.Airport DepartureAirport {
            get {
                return this.DepartureAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartureAirportField, value) != true)) {
                    this.DepartureAirportField = value;
                    this.RaisePropertyChanged("DepartureAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid DepartureAirportId {
            get {
                return this.DepartureAirportIdField;
            }
            set {
                if ((this.DepartureAirportIdField.Equals(value) != true)) {
                    this.DepartureAirportIdField = value;
                    this.RaisePropertyChanged("DepartureAirportId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double DepartureTimeHoursUTC {
            get {
                return this.DepartureTimeHoursUTCField;
            }
            set {
                if ((this.DepartureTimeHoursUTCField.Equals(value) != true)) {
                    this.DepartureTimeHoursUTCField = value;
                    this.RaisePropertyChanged("DepartureTimeHoursUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public BrariTec.Api.FR24Airline FR24Airline {
            get {
                return this.FR24AirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.FR24AirlineField, value) != true)) {
                    this.FR24AirlineField = value;
                    this.RaisePropertyChanged("FR24Airline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Guid FR24AirlineId {
            get {
                return this.FR24AirlineIdField;
            }
            set {
                if ((this.FR24AirlineIdField.Equals(value) != true)) {
                    this.FR24AirlineIdField = value;
                    this.RaisePropertyChanged("FR24AirlineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string flight_number {
            get {
                return this.flight_numberField;
            }
            set {
                if ((object.ReferenceEquals(this.flight_numberField, value) != true)) {
                    this.flight_numberField = value;
                    this.RaisePropertyChanged("flight_number");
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
