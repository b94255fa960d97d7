namespace BrariTec.Api {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FreelanceRouteFlight", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class FreelanceRouteFlight : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BrariTec.Api.Aircraft AircraftField;
        
        private System.Nullable<System.Guid> AircraftIdField;
        
        private BrariTec.Api.AirlabsRoute AirlabsRouteField;
        
        private System.Nullable<System.Guid> AirlabsRouteIdField;
        
        private BrariTec.Api.Airport ArrivalAirportField;
        
        private System.Guid ArrivalAirportIdField;
        
        private double ArrivalTimeUTCHoursField;
        
        private bool ArrivedLateField;
        
        private BrariTec.Api.Flight CompletionFlightField;
        
        private System.Nullable<System.Guid> CompletionFlightIdField;
        
        private BrariTec.Api.Airport DepartureAirportField;
        
        private System.Guid DepartureAirportIdField;
        
        private double DepartureTimeUTCHoursField;
        
        private BrariTec.Api.FR24Route FR24RouteField;
        
        private System.Nullable<System.Guid> FR24RouteIdField;
        
        private System.Nullable<System.DateTime> FirstFlightEngineOnTimeField;
        
        private string FlightNumberField;
        
        private BrariTec.Api.FreelanceRouteSchedule FreelanceRouteScheduleField;
        
        private System.Guid FreelanceRouteScheduleIdField;
        
        private BrariTec.Api.GFLRoute GFLRouteField;
        
        private System.Nullable<System.Guid> GFLRouteIdField;
        
        private System.Guid IdField;
        
        private bool IsFerryField;
        
        private System.Nullable<System.DateTime> LastFlightEngineOffTimeField;
        
        private int OrderField;
        
        private decimal PayField;
        
        private BrariTec.Api.FreelanceRouteFlightState StateField;
        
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
        public BrariTec.Api.Aircraft Aircraft {
            get {
                return this.AircraftField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftField, value) != true)) {
                    this.AircraftField = value;
                    this.RaisePropertyChanged("Aircraft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<System.Guid> AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                if ((this.AircraftIdField.Equals(value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged("AircraftId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public BrariTec.Api.AirlabsRoute AirlabsRoute {
            get {
                return this.AirlabsRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.AirlabsRouteField, value) != true)) {
                    this.AirlabsRouteField = value;
                    this.RaisePropertyChanged("AirlabsRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.Guid> AirlabsRouteId {
            get {
                return this.AirlabsRouteIdField;
            }
            set {
                if ((this.AirlabsRouteIdField.Equals(value) != true)) {
                    this.AirlabsRouteIdField = value;
                    this.RaisePropertyChanged("AirlabsRouteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double ArrivalTimeUTCHours {
            get {
                return this.ArrivalTimeUTCHoursField;
            }
            set {
                if ((this.ArrivalTimeUTCHoursField.Equals(value) != true)) {
                    this.ArrivalTimeUTCHoursField = value;
                    this.RaisePropertyChanged("ArrivalTimeUTCHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool ArrivedLate {
            get {
                return this.ArrivedLateField;
            }
            set {
                if ((this.ArrivedLateField.Equals(value) != true)) {
                    this.ArrivedLateField = value;
                    this.RaisePropertyChanged("ArrivedLate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public BrariTec.Api.Flight CompletionFlight {
            get {
                return this.CompletionFlightField;
            }
            set {
                if ((object.ReferenceEquals(this.CompletionFlightField, value) != true)) {
                    this.CompletionFlightField = value;
                    this.RaisePropertyChanged("CompletionFlight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<System.Guid> CompletionFlightId {
            get {
                return this.CompletionFlightIdField;
            }
            set {
                if ((this.CompletionFlightIdField.Equals(value) != true)) {
                    this.CompletionFlightIdField = value;
                    this.RaisePropertyChanged("CompletionFlightId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public double DepartureTimeUTCHours {
            get {
                return this.DepartureTimeUTCHoursField;
            }
            set {
                if ((this.DepartureTimeUTCHoursField.Equals(value) != true)) {
                    this.DepartureTimeUTCHoursField = value;
                    this.RaisePropertyChanged("DepartureTimeUTCHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public BrariTec.Api.FR24Route FR24Route {
            get {
                return this.FR24RouteField;
            }
            set {
                if ((object.ReferenceEquals(this.FR24RouteField, value) != true)) {
                    this.FR24RouteField = value;
                    this.RaisePropertyChanged("FR24Route");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<System.Guid> FR24RouteId {
            get {
                return this.FR24RouteIdField;
            }
            set {
                if ((this.FR24RouteIdField.Equals(value) != true)) {
                    this.FR24RouteIdField = value;
                    this.RaisePropertyChanged("FR24RouteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<System.DateTime> FirstFlightEngineOnTime {
            get {
                return this.FirstFlightEngineOnTimeField;
            }
            set {
                if ((this.FirstFlightEngineOnTimeField.Equals(value) != true)) {
                    this.FirstFlightEngineOnTimeField = value;
                    this.RaisePropertyChanged("FirstFlightEngineOnTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string FlightNumber {
            get {
                return this.FlightNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightNumberField, value) != true)) {
                    this.FlightNumberField = value;
                    this.RaisePropertyChanged("FlightNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public BrariTec.Api.FreelanceRouteSchedule FreelanceRouteSchedule {
            get {
                return this.FreelanceRouteScheduleField;
            }
            set {
                if ((object.ReferenceEquals(this.FreelanceRouteScheduleField, value) != true)) {
                    this.FreelanceRouteScheduleField = value;
                    this.RaisePropertyChanged("FreelanceRouteSchedule");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Guid FreelanceRouteScheduleId {
            get {
                return this.FreelanceRouteScheduleIdField;
            }
            set {
                if ((this.FreelanceRouteScheduleIdField.Equals(value) != true)) {
                    this.FreelanceRouteScheduleIdField = value;
                    this.RaisePropertyChanged("FreelanceRouteScheduleId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public BrariTec.Api.GFLRoute GFLRoute {
            get {
                return this.GFLRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.GFLRouteField, value) != true)) {
                    this.GFLRouteField = value;
                    this.RaisePropertyChanged("GFLRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<System.Guid> GFLRouteId {
            get {
                return this.GFLRouteIdField;
            }
            set {
                if ((this.GFLRouteIdField.Equals(value) != true)) {
                    this.GFLRouteIdField = value;
                    this.RaisePropertyChanged("GFLRouteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public bool IsFerry {
            get {
                return this.IsFerryField;
            }
            set {
                if ((this.IsFerryField.Equals(value) != true)) {
                    this.IsFerryField = value;
                    this.RaisePropertyChanged("IsFerry");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Nullable<System.DateTime> LastFlightEngineOffTime {
            get {
                return this.LastFlightEngineOffTimeField;
            }
            set {
                if ((this.LastFlightEngineOffTimeField.Equals(value) != true)) {
                    this.LastFlightEngineOffTimeField = value;
                    this.RaisePropertyChanged("LastFlightEngineOffTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public BrariTec.Api.FreelanceRouteFlightState State {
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
}
