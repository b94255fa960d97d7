namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegularRouteCrew", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class RegularRouteCrew : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IdField;
        
        private System.Nullable<System.Guid> OverrideRegularRouteFlightIdField;
        
        private BrariTec.Api.People PeopleField;
        
        private System.Guid PeopleIdField;
        
        private System.Guid RegularRouteIdField;
        
        private BrariTec.Api.FlightCrewRole RoleField;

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
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.Equals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged(nameof(Id));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<System.Guid> OverrideRegularRouteFlightId {
            get {
                return this.OverrideRegularRouteFlightIdField;
            }
            set {
                if ((object.Equals(this.OverrideRegularRouteFlightIdField, value) != true)) {
                    this.OverrideRegularRouteFlightIdField = value;
                    this.RaisePropertyChanged(nameof(OverrideRegularRouteFlightId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public BrariTec.Api.People People {
            get {
                return this.PeopleField;
            }
            set {
                if ((object.Equals(this.PeopleField, value) != true)) {
                    this.PeopleField = value;
                    this.RaisePropertyChanged(nameof(People));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Guid PeopleId {
            get {
                return this.PeopleIdField;
            }
            set {
                if ((object.Equals(this.PeopleIdField, value) != true)) {
                    this.PeopleIdField = value;
                    this.RaisePropertyChanged(nameof(PeopleId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid RegularRouteId {
            get {
                return this.RegularRouteIdField;
            }
            set {
                if ((object.Equals(this.RegularRouteIdField, value) != true)) {
                    this.RegularRouteIdField = value;
                    this.RaisePropertyChanged(nameof(RegularRouteId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public BrariTec.Api.FlightCrewRole Role {
            get {
                return this.RoleField;
            }
            set {
                if ((object.Equals(this.RoleField, value) != true)) {
                    this.RoleField = value;
                    this.RaisePropertyChanged(nameof(Role));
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
