/*
 * Packages an aircraft Guid, a company Guid and an AccessParams value held in P into a
 * DataContract request message. Setters write the backing field and raise PropertyChanged only on
 * an actual change, so the event tracks real edits. ExtensionData holds unknown elements met
 * during deserialization so they survive re-serialization. Data members go out in ascending Order:
 * AircraftId, then CompanyId, then P.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="GetValidFBOsRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public class GetValidFBOsRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private global::System.Guid AircraftIdField;
        
        private global::System.Guid CompanyIdField;
        
        /// <summary>
        /// Backs P, which is serialized last at Order 2, whereas the other request types in this
        /// namespace place their AccessParams member first at Order 0.
        /// </summary>
        private AccessParams PField;
        
        /// <summary>
        /// Browsable(false) keeps this member out of property grids and similar designers.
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
        
        /// <summary>
        /// Order values fix the element sequence; DataContractSerializer reads members in that
        /// sequence, so renumbering one changes the message layout the peer must match.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public global::System.Guid AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                // Guid equality is by value, so re-setting the same identifier leaves the field
                // alone and raises no event.
                if ((this.AircraftIdField.Equals(value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged("AircraftId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public AccessParams P {
            get {
                return this.PField;
            }
            set {
                // Only a different reference counts as a change; mutating the current AccessParams
                // instance in place does not raise PropertyChanged.
                if ((object.ReferenceEquals(this.PField, value) != true)) {
                    this.PField = value;
                    this.RaisePropertyChanged("P");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The handler is read once into a local so it cannot become null between the check and
            // the invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
