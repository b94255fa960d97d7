namespace BrariTec.Api {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftAddonFuelTank", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public partial class AircraftAddonFuelTank : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid AircraftAddonIdField;
        
        private double CapacityInGallonsField;
        
        private System.Guid IdField;
        
        private string NameField;
        
        private int OrderInSimField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Guid AircraftAddonId {
            get {
                return this.AircraftAddonIdField;
            }
            set {
                if ((this.AircraftAddonIdField.Equals(value) != true)) {
                    this.AircraftAddonIdField = value;
                    this.RaisePropertyChanged("AircraftAddonId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double CapacityInGallons {
            get {
                return this.CapacityInGallonsField;
            }
            set {
                if ((this.CapacityInGallonsField.Equals(value) != true)) {
                    this.CapacityInGallonsField = value;
                    this.RaisePropertyChanged("CapacityInGallons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int OrderInSim {
            get {
                return this.OrderInSimField;
            }
            set {
                if ((this.OrderInSimField.Equals(value) != true)) {
                    this.OrderInSimField = value;
                    this.RaisePropertyChanged("OrderInSim");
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
