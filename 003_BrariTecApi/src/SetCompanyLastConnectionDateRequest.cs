/*
 * Holds the three values of the SetCompanyLastConnectionDateRequest data contract for the
 * DataContractSerializer: an AccessParams, a ClientType and the company Guid. The contract name
 * and namespace must match what the receiving side expects. Each setter stores a new value only
 * when it differs from the current one, then raises PropertyChanged with the property's name.
 * ExtensionData keeps any wire members this class does not declare, so a read-then-write round
 * trip passes them on.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetCompanyLastConnectionDateRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetCompanyLastConnectionDateRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Set by the serializer during deserialization; it stays null on an instance built in
        /// code.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessParamsField;
        
        private ClientType ClientTypeField;
        
        private System.Guid CompanyIDField;
        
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
        /// Order fixes where each member is written: AccessParams at 0, ClientType at 1 and
        /// CompanyID at 2. Changing a number changes the serialized layout.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AccessParams AccessParams {
            get {
                return this.AccessParamsField;
            }
            set {
                if ((object.ReferenceEquals(this.AccessParamsField, value) != true)) {
                    this.AccessParamsField = value;
                    this.RaisePropertyChanged("AccessParams");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public ClientType ClientType {
            get {
                return this.ClientTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ClientTypeField, value) != true)) {
                    this.ClientTypeField = value;
                    this.RaisePropertyChanged("ClientType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid CompanyID {
            get {
                return this.CompanyIDField;
            }
            set {
                // Guid.Equals compares the 128-bit value, so assigning the same CompanyID twice
                // raises PropertyChanged only on the first assignment.
                if ((this.CompanyIDField.Equals(value) != true)) {
                    this.CompanyIDField = value;
                    this.RaisePropertyChanged("CompanyID");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The event is read into a local once, so the null test and the call use the same
            // delegate even if another thread removes the last handler in between. With no
            // handlers, nothing is raised.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
