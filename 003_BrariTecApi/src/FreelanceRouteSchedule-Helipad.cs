namespace BrariTec.Api {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="FreelanceRouteSchedule", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class FreelanceRouteSchedule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AircraftType AircraftTypeField;
        
        private System.Guid AircraftTypeIdField;
        
        private AirlabsAirline AirlabsAirlineField;
        
        private System.Nullable<System.Guid> AirlabsAirlineIdField;
        
        private Company CompanyField;
        
        private System.Guid CompanyIdField;

        private string CompletionCommentField;

        private FR24Airline FR24AirlineField;

        private System.Nullable<System.Guid> FR24AirlineIdField;

        private System.Collections.Generic.List<BrariTec.Api.FreelanceRouteFlight> FlightsField;

        private GFLAirline GFLAirlineField;

        private System.Nullable<System.Guid> GFLAirlineIdField;

        private System.Guid IdField;

        private System.DateTime StartDateField;

        private FreelanceRouteState StateField;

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
        public AircraftType AircraftType {
            get {
                return this.AircraftTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftTypeField, value) != true)) {
                    this.AircraftTypeField = value;
                    this.RaisePropertyChanged("AircraftType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid AircraftTypeId {
            get {
                return this.AircraftTypeIdField;
            }
            set {
                if ((this.AircraftTypeIdField.Equals(value) != true)) {
                    this.AircraftTypeIdField = value;
                    this.RaisePropertyChanged("AircraftTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public AirlabsAirline AirlabsAirline {
            get {
                return this.AirlabsAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.AirlabsAirlineField, value) != true)) {
                    this.AirlabsAirlineField = value;
                    this.RaisePropertyChanged("AirlabsAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.Guid> AirlabsAirlineId {
            get {
                return this.AirlabsAirlineIdField;
            }
            set {
                if ((this.AirlabsAirlineIdField.Equals(value) != true)) {
                    this.AirlabsAirlineIdField = value;
                    this.RaisePropertyChanged("AirlabsAirlineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Company Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string CompletionComment {
            get {
                return this.CompletionCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.CompletionCommentField, value) != true)) {
                    this.CompletionCommentField = value;
                    this.RaisePropertyChanged("CompletionComment");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public FR24Airline FR24Airline {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<System.Guid> FR24AirlineId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Collections.Generic.List<BrariTec.Api.FreelanceRouteFlight> Flights {
            get {
                return this.FlightsField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightsField, value) != true)) {
                    this.FlightsField = value;
                    this.RaisePropertyChanged("Flights");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public GFLAirline GFLAirline {
            get {
                return this.GFLAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.GFLAirlineField, value) != true)) {
                    this.GFLAirlineField = value;
                    this.RaisePropertyChanged("GFLAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.Guid> GFLAirlineId {
            get {
                return this.GFLAirlineIdField;
            }
            set {
                if ((this.GFLAirlineIdField.Equals(value) != true)) {
                    this.GFLAirlineIdField = value;
                    this.RaisePropertyChanged("GFLAirlineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.DateTime StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((this.StartDateField.Equals(value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public FreelanceRouteState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GFLAirline", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class GFLAirline : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IdField;
        
        private int RoutesCountField;
        
        private System.Nullable<System.DateTime> RoutesLastUpdateField;
        
        private float ageFleetField;
        
        private int airlineIdField;
        
        private string callsignField;
        
        private string codeHubField;
        
        private string codeIataAirlineField;
        
        private string codeIcaoAirlineField;
        
        private string codeIso2CountryField;
        
        private int foundingField;
        
        private string iataPrefixAccountingField;
        
        private string nameAirlineField;
        
        private string nameCountryField;
        
        private int sizeAirlineField;
        
        private string statusAirlineField;
        
        private string typeField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.DateTime> RoutesLastUpdate {
            get {
                return this.RoutesLastUpdateField;
            }
            set {
                if ((this.RoutesLastUpdateField.Equals(value) != true)) {
                    this.RoutesLastUpdateField = value;
                    this.RaisePropertyChanged("RoutesLastUpdate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public float ageFleet {
            get {
                return this.ageFleetField;
            }
            set {
                if ((this.ageFleetField.Equals(value) != true)) {
                    this.ageFleetField = value;
                    this.RaisePropertyChanged("ageFleet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int airlineId {
            get {
                return this.airlineIdField;
            }
            set {
                if ((this.airlineIdField.Equals(value) != true)) {
                    this.airlineIdField = value;
                    this.RaisePropertyChanged("airlineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string codeHub {
            get {
                return this.codeHubField;
            }
            set {
                if ((object.ReferenceEquals(this.codeHubField, value) != true)) {
                    this.codeHubField = value;
                    this.RaisePropertyChanged("codeHub");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string codeIataAirline {
            get {
                return this.codeIataAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.codeIataAirlineField, value) != true)) {
                    this.codeIataAirlineField = value;
                    this.RaisePropertyChanged("codeIataAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string codeIcaoAirline {
            get {
                return this.codeIcaoAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.codeIcaoAirlineField, value) != true)) {
                    this.codeIcaoAirlineField = value;
                    this.RaisePropertyChanged("codeIcaoAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string codeIso2Country {
            get {
                return this.codeIso2CountryField;
            }
            set {
                if ((object.ReferenceEquals(this.codeIso2CountryField, value) != true)) {
                    this.codeIso2CountryField = value;
                    this.RaisePropertyChanged("codeIso2Country");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int founding {
            get {
                return this.foundingField;
            }
            set {
                if ((this.foundingField.Equals(value) != true)) {
                    this.foundingField = value;
                    this.RaisePropertyChanged("founding");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string iataPrefixAccounting {
            get {
                return this.iataPrefixAccountingField;
            }
            set {
                if ((object.ReferenceEquals(this.iataPrefixAccountingField, value) != true)) {
                    this.iataPrefixAccountingField = value;
                    this.RaisePropertyChanged("iataPrefixAccounting");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string nameAirline {
            get {
                return this.nameAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.nameAirlineField, value) != true)) {
                    this.nameAirlineField = value;
                    this.RaisePropertyChanged("nameAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string nameCountry {
            get {
                return this.nameCountryField;
            }
            set {
                if ((object.ReferenceEquals(this.nameCountryField, value) != true)) {
                    this.nameCountryField = value;
                    this.RaisePropertyChanged("nameCountry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int sizeAirline {
            get {
                return this.sizeAirlineField;
            }
            set {
                if ((this.sizeAirlineField.Equals(value) != true)) {
                    this.sizeAirlineField = value;
                    this.RaisePropertyChanged("sizeAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string statusAirline {
            get {
                return this.statusAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.statusAirlineField, value) != true)) {
                    this.statusAirlineField = value;
                    this.RaisePropertyChanged("statusAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string type {
            get {
                return this.typeField;
            }
            set {
                if ((object.ReferenceEquals(this.typeField, value) != true)) {
                    this.typeField = value;
                    this.RaisePropertyChanged("type");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GFLRoute", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class GFLRoute : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Airport ArrivalAirportField;
        
        private System.Nullable<System.Guid> ArrivalAirportIdField;

        private double ArrivalTimeHoursUTCField;

        private System.DateTime CreationDateField;

        private Airport DepartureAirportField;
        
        private System.Nullable<System.Guid> DepartureAirportIdField;

        private double DepartureTimeHoursUTCField;

        private GFLAirline GFLAirlineField;
        
        private System.Nullable<System.Guid> GFLAirlineIdField;
        
        private System.Guid IdField;
        
        private string airlineIataField;
        
        private string airlineIcaoField;
        
        private string arrivalIataField;
        
        private string arrivalIcaoField;
        
        private string arrivalTerminalField;
        
        private string arrivalTimeField;
        
        private string departureIataField;
        
        private string departureIcaoField;
        
        private string departureTerminalField;
        
        private string departureTimeField;
        
        private string flightNumberField;
        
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
        public Airport ArrivalAirport {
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
        public System.Nullable<System.Guid> ArrivalAirportId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Airport DepartureAirport {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.Guid> DepartureAirportId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public GFLAirline GFLAirline {
            get {
                return this.GFLAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.GFLAirlineField, value) != true)) {
                    this.GFLAirlineField = value;
                    this.RaisePropertyChanged("GFLAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<System.Guid> GFLAirlineId {
            get {
                return this.GFLAirlineIdField;
            }
            set {
                if ((this.GFLAirlineIdField.Equals(value) != true)) {
                    this.GFLAirlineIdField = value;
                    this.RaisePropertyChanged("GFLAirlineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string airlineIata {
            get {
                return this.airlineIataField;
            }
            set {
                if ((object.ReferenceEquals(this.airlineIataField, value) != true)) {
                    this.airlineIataField = value;
                    this.RaisePropertyChanged("airlineIata");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string airlineIcao {
            get {
                return this.airlineIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.airlineIcaoField, value) != true)) {
                    this.airlineIcaoField = value;
                    this.RaisePropertyChanged("airlineIcao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string arrivalIata {
            get {
                return this.arrivalIataField;
            }
            set {
                if ((object.ReferenceEquals(this.arrivalIataField, value) != true)) {
                    this.arrivalIataField = value;
                    this.RaisePropertyChanged("arrivalIata");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string arrivalIcao {
            get {
                return this.arrivalIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.arrivalIcaoField, value) != true)) {
                    this.arrivalIcaoField = value;
                    this.RaisePropertyChanged("arrivalIcao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string arrivalTerminal {
            get {
                return this.arrivalTerminalField;
            }
            set {
                if ((object.ReferenceEquals(this.arrivalTerminalField, value) != true)) {
                    this.arrivalTerminalField = value;
                    this.RaisePropertyChanged("arrivalTerminal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string arrivalTime {
            get {
                return this.arrivalTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.arrivalTimeField, value) != true)) {
                    this.arrivalTimeField = value;
                    this.RaisePropertyChanged("arrivalTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string departureIata {
            get {
                return this.departureIataField;
            }
            set {
                if ((object.ReferenceEquals(this.departureIataField, value) != true)) {
                    this.departureIataField = value;
                    this.RaisePropertyChanged("departureIata");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string departureIcao {
            get {
                return this.departureIcaoField;
            }
            set {
                if ((object.ReferenceEquals(this.departureIcaoField, value) != true)) {
                    this.departureIcaoField = value;
                    this.RaisePropertyChanged("departureIcao");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string departureTerminal {
            get {
                return this.departureTerminalField;
            }
            set {
                if ((object.ReferenceEquals(this.departureTerminalField, value) != true)) {
                    this.departureTerminalField = value;
                    this.RaisePropertyChanged("departureTerminal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string departureTime {
            get {
                return this.departureTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.departureTimeField, value) != true)) {
                    this.departureTimeField = value;
                    this.RaisePropertyChanged("departureTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string flightNumber {
            get {
                return this.flightNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.flightNumberField, value) != true)) {
                    this.flightNumberField = value;
                    this.RaisePropertyChanged("flightNumber");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="GliderMissionInfo", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class GliderMissionInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IdField;
        
        private bool IsValidatedField;
        
        private int MaxDepartureAltitudeField;
        
        private int MinFlightTimeMinutesField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool IsValidated {
            get {
                return this.IsValidatedField;
            }
            set {
                if ((this.IsValidatedField.Equals(value) != true)) {
                    this.IsValidatedField = value;
                    this.RaisePropertyChanged("IsValidated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int MaxDepartureAltitude {
            get {
                return this.MaxDepartureAltitudeField;
            }
            set {
                if ((this.MaxDepartureAltitudeField.Equals(value) != true)) {
                    this.MaxDepartureAltitudeField = value;
                    this.RaisePropertyChanged("MaxDepartureAltitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int MinFlightTimeMinutes {
            get {
                return this.MinFlightTimeMinutesField;
            }
            set {
                if ((this.MinFlightTimeMinutesField.Equals(value) != true)) {
                    this.MinFlightTimeMinutesField = value;
                    this.RaisePropertyChanged("MinFlightTimeMinutes");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Helipad", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Helipad : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid AirportIdField;
        
        private double AltitudeField;
        
        private float HeadingField;
        
        private System.Guid IdField;
        
        private double LatitudeField;
        
        private float LengthField;
        
        private double LongitudeField;
        
        private SurfaceType SurfaceField;
        
        private HelipadType TypeField;
        
        private float WidthField;
        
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
        public double Altitude {
            get {
                return this.AltitudeField;
            }
            set {
                if ((this.AltitudeField.Equals(value) != true)) {
                    this.AltitudeField = value;
                    this.RaisePropertyChanged("Altitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public float Heading {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        public float Length {
            get {
                return this.LengthField;
            }
            set {
                if ((this.LengthField.Equals(value) != true)) {
                    this.LengthField = value;
                    this.RaisePropertyChanged("Length");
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
        public SurfaceType Surface {
            get {
                return this.SurfaceField;
            }
            set {
                if ((this.SurfaceField.Equals(value) != true)) {
                    this.SurfaceField = value;
                    this.RaisePropertyChanged("Surface");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public HelipadType Type {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public float Width {
            get {
                return this.WidthField;
            }
            set {
                if ((this.WidthField.Equals(value) != true)) {
                    this.WidthField = value;
                    this.RaisePropertyChanged("Width");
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
