namespace BrariTec.Api {
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="GetStartTransportDurationRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public class GetStartTransportDurationRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        private System.Guid DestinationAirportIDField;
        
        private System.Guid PeopleIDField;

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
        public System.Guid DestinationAirportID {
            get {
                return this.DestinationAirportIDField;
            }
            set {
                if ((this.DestinationAirportIDField.Equals(value) != true)) {
                    this.DestinationAirportIDField = value;
                    this.RaisePropertyChanged("DestinationAirportID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid PeopleID {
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
