/*
 * Carries an AccessParams, a company Guid, a string and a work-order Guid as the
 * SetWorkOrderNameRequest data contract. Order values put them on the wire as Access, CompanyId,
 * Name, WorkOrderId. Every setter compares the new value with the stored one, by reference for
 * Access and Name and by value for the Guids. Only on a difference does it store the value and
 * raise PropertyChanged with the property name. Members that arrive on the wire but are not
 * declared here are held in ExtensionData for the next serialization.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetWorkOrderNameRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetWorkOrderNameRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        private System.Guid CompanyIdField;
        
        /// <summary>
        /// Name is accepted as given, including null or empty, with no trimming or length limit in
        /// this class.
        /// </summary>
        private string NameField;
        
        private System.Guid WorkOrderIdField;
        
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
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // The reference test means an equal string in a different instance is stored again
                // and announced, while the identical instance is skipped.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Guid WorkOrderId {
            get {
                return this.WorkOrderIdField;
            }
            set {
                // Example: setting WorkOrderId to a Guid equal to the stored one stops at the
                // Equals test, so the field and listeners are left alone.
                if ((this.WorkOrderIdField.Equals(value) != true)) {
                    this.WorkOrderIdField = value;
                    this.RaisePropertyChanged("WorkOrderId");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // A single read of the event into a local keeps the null check and the invocation on
            // the same delegate.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
