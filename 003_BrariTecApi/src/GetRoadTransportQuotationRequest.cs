namespace BrariTec.Api {
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetRoadTransportQuotationRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public class GetRoadTransportQuotationRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        private System.Collections.Generic.List<System.Guid> CargoIdsField;
        
        private System.Collections.Generic.List<System.Guid> CharterIdsField;
        
        private System.Guid CompanyIdField;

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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Collections.Generic.List<System.Guid> CargoIds {
            get {
                return this.CargoIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.CargoIdsField, value) != true)) {
                    this.CargoIdsField = value;
                    this.RaisePropertyChanged("CargoIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Collections.Generic.List<System.Guid> CharterIds {
            get {
                return this.CharterIdsField;
            }
            set {
                if ((object.ReferenceEquals(this.CharterIdsField, value) != true)) {
                    this.CharterIdsField = value;
                    this.RaisePropertyChanged("CharterIds");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
