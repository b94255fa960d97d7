/*
 * Bundles an AccessParams, a company Guid, a flight Guid and a FlightSimulator value into one
 * SetFlightSimulatorRequest data contract. Every property setter follows the same steps: compare
 * with the stored value and, only if it differs, store it and raise PropertyChanged with the
 * property's name. The serializer writes the members in Order sequence: Access, CompanyId,
 * FlightId, Flightsim. It keeps unknown incoming members in ExtensionData so they survive
 * reserialization.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetFlightSimulatorRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetFlightSimulatorRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        private System.Guid CompanyIdField;
        
        private System.Guid FlightIdField;
        
        /// <summary>
        /// Its setter compares with ReferenceEquals, the same test used for Access, while the two
        /// Guid identifiers are compared by value.
        /// </summary>
        private FlightSimulator FlightsimField;
        
        /// <summary>
        /// Browsable(false) hides ExtensionData from property grids and designers; the serializer
        /// still uses it for the round trip.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AccessParams Access {
            get {
                return this.AccessField;
            }
            set {
                if ((object.ReferenceEquals(this.AccessField, value) != true)) {
                    this.AccessField = value;
                    this.RaisePropertyChanged("Access");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        /// <summary>
        /// Example: after FlightId is set to a Guid g, setting it to a new Guid equal to g stops at
        /// the Equals test, without touching the field or raising PropertyChanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid FlightId {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public FlightSimulator Flightsim {
            get {
                return this.FlightsimField;
            }
            set {
                if ((object.ReferenceEquals(this.FlightsimField, value) != true)) {
                    this.FlightsimField = value;
                    this.RaisePropertyChanged("Flightsim");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // With no subscribers the local is null and the method returns without doing anything.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
