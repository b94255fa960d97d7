/*
 * Packs an AccessParams, a company Guid, a flight Guid and a DateTime into one
 * SetFlightOffsetRequest data contract for the DataContractSerializer. The four members are
 * written in the order given by their Order values, Access first and SimStartTrackDate last. Each
 * setter compares the incoming value with the stored one, and only on a difference stores it and
 * raises PropertyChanged with the property name. ExtensionData carries undeclared wire members
 * through a round trip.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetFlightOffsetRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetFlightOffsetRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        private System.Guid CompanyIdField;
        
        private System.Guid FlightIdField;
        
        /// <summary>
        /// An unassigned DateTime stays at DateTime.MinValue and is serialized with that value;
        /// nothing here checks the range.
        /// </summary>
        private System.DateTime SimStartTrackDateField;
        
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid FlightId {
            get {
                return this.FlightIdField;
            }
            set {
                // Guid comparison is by value, so setting FlightId to an identifier equal to the
                // stored one changes nothing and raises no event.
                if ((this.FlightIdField.Equals(value) != true)) {
                    this.FlightIdField = value;
                    this.RaisePropertyChanged("FlightId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime SimStartTrackDate {
            get {
                return this.SimStartTrackDateField;
            }
            set {
                // DateTime.Equals compares ticks only, so a value with the same ticks but a
                // different Kind counts as equal. The stored value keeps its old Kind and no event
                // fires.
                if ((this.SimStartTrackDateField.Equals(value) != true)) {
                    this.SimStartTrackDateField = value;
                    this.RaisePropertyChanged("SimStartTrackDate");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the event to a local once means the null check and the invocation act on the
            // same delegate.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
