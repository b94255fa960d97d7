/*
 * Bundles an AccessParams object with three Guids, for company, home airport and person, into a
 * DataContract request message. Each setter writes its field and raises PropertyChanged only on a
 * real change, by reference for AccessParams and by value for the Guids. ExtensionData keeps
 * unmapped elements so they are re-emitted on serialization. Members serialize in Order 0 to 3:
 * AccessParams, CompanyID, HomeAirportID, PeopleID.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="HirePeopleRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public class HirePeopleRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Serialized first, at Order 0; this is the only reference-type data member, so it alone
        /// can be null when the message is sent.
        /// </summary>
        private AccessParams AccessParamsField;
        
        private global::System.Guid CompanyIDField;
        
        /// <summary>
        /// A non-nullable Guid, so an unassigned instance still sends its default Guid rather than
        /// omitting the element.
        /// </summary>
        private global::System.Guid HomeAirportIDField;
        
        private global::System.Guid PeopleIDField;
        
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
        /// The Order numbers fix the element sequence DataContractSerializer writes and expects to
        /// read, so renumbering changes the message layout.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AccessParams AccessParams {
            get {
                return this.AccessParamsField;
            }
            set {
                // A different reference with the same contents still counts as a change; editing
                // the held AccessParams in place raises nothing.
                if ((object.ReferenceEquals(this.AccessParamsField, value) != true)) {
                    this.AccessParamsField = value;
                    this.RaisePropertyChanged("AccessParams");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Guid CompanyID {
            get {
                return this.CompanyIDField;
            }
            set {
                if ((this.CompanyIDField.Equals(value) != true)) {
                    this.CompanyIDField = value;
                    this.RaisePropertyChanged("CompanyID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Guid HomeAirportID {
            get {
                return this.HomeAirportIDField;
            }
            set {
                // Value comparison: setting the same airport Guid twice raises the event once, on
                // the first assignment only if it differed from the stored value.
                if ((this.HomeAirportIDField.Equals(value) != true)) {
                    this.HomeAirportIDField = value;
                    this.RaisePropertyChanged("HomeAirportID");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Guid PeopleID {
            get {
                return this.PeopleIDField;
            }
            set {
                if ((this.PeopleIDField.Equals(value) != true)) {
                    this.PeopleIDField = value;
                    this.RaisePropertyChanged("PeopleID");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Reading the event into a local first means a handler removed between the null check
            // and the call cannot turn it into a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
