/*
 * Carries an AccessParams object, a required company Guid and two nullable Guids for aircraft and
 * person as a DataContract request. Setters update their field and raise PropertyChanged only when
 * the value really changes, with reference comparison for AccessParams and value comparison for
 * the Guid members. ExtensionData preserves elements the serializer could not map, so a round trip
 * keeps them. Members serialize in Order 0 to 3: AccessParams, AircraftId, CompanyId, PeopleId.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="GetWorkOrdersRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public class GetWorkOrdersRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessParamsField;
        
        /// <summary>
        /// Nullable, so the message can carry no aircraft identifier at all, a state distinct from
        /// every Guid value; a new instance starts with null here.
        /// </summary>
        private global::System.Nullable<global::System.Guid> AircraftIdField;
        
        /// <summary>
        /// Plain Guid, unlike its two neighbours, so this member always has some Guid value and
        /// cannot be sent as absent.
        /// </summary>
        private global::System.Guid CompanyIdField;
        
        private global::System.Nullable<global::System.Guid> PeopleIdField;
        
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
        public AccessParams AccessParams {
            get {
                return this.AccessParamsField;
            }
            set {
                // Reference comparison: a new AccessParams object with equal contents still counts
                // as a change and raises the event.
                if ((object.ReferenceEquals(this.AccessParamsField, value) != true)) {
                    this.AccessParamsField = value;
                    this.RaisePropertyChanged("AccessParams");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Nullable<global::System.Guid> AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                // Nullable Equals treats two nulls as equal and null against a value as different,
                // so setting null twice raises the event once, and each switch between null and a
                // Guid raises it.
                if ((this.AircraftIdField.Equals(value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged("AircraftId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Guid CompanyId {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Nullable<global::System.Guid> PeopleId {
            get {
                return this.PeopleIdField;
            }
            set {
                // Same null-aware comparison as AircraftId: for example, going from null to a Guid
                // and back to null raises two events.
                if ((this.PeopleIdField.Equals(value) != true)) {
                    this.PeopleIdField = value;
                    this.RaisePropertyChanged("PeopleId");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Reading the event into a local before the null check prevents a handler removed
            // between check and call from causing a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
