/*
 * Packs an AccessParams, a company Guid, a WorkOrderStatus and a work-order Guid into the
 * SetWorkOrderStatusRequest data contract, written in the order Access, CompanyId, Status,
 * WorkOrderId. Each setter stores a new value only when it differs from the stored one, then
 * raises PropertyChanged with the property name. Access and Status are compared with
 * ReferenceEquals, the two Guids with Guid.Equals. ExtensionData keeps unknown members of an
 * incoming message so they are written back when the object is serialized again.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetWorkOrderStatusRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetWorkOrderStatusRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        private System.Guid CompanyIdField;
        
        /// <summary>
        /// Whatever WorkOrderStatus value is assigned is stored and serialized as given; this class
        /// does not check it.
        /// </summary>
        private WorkOrderStatus StatusField;
        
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
        
        /// <summary>
        /// Renumbering any Order value changes where that member is written in the serialized form.
        /// </summary>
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
        public WorkOrderStatus Status {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Guid WorkOrderId {
            get {
                return this.WorkOrderIdField;
            }
            set {
                // Guids compare by value, so an equal WorkOrderId assigned again raises no
                // PropertyChanged.
                if ((this.WorkOrderIdField.Equals(value) != true)) {
                    this.WorkOrderIdField = value;
                    this.RaisePropertyChanged("WorkOrderId");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Reading the event once into a local ensures the null test and the call see the same
            // delegate; without subscribers the method does nothing.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
