namespace BrariTec.Api {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Connector", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Connector : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int CurrentSplitQuantityField;
        
        private System.Guid FactoryIdField;
        
        private System.Guid IdField;
        
        private System.Guid InputContainerIdField;
        
        private string InputNameField;
        
        private int InputOrderField;
        
        private System.Guid OutputContainerIdField;
        
        private string OutputNameField;
        
        private int OutputOrderField;
        
        private int SplitQuantityField;
        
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
        public int CurrentSplitQuantity {
            get {
                return this.CurrentSplitQuantityField;
            }
            set {
                if ((this.CurrentSplitQuantityField.Equals(value) != true)) {
                    this.CurrentSplitQuantityField = value;
                    this.RaisePropertyChanged("CurrentSplitQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid FactoryId {
            get {
                return this.FactoryIdField;
            }
            set {
                if ((this.FactoryIdField.Equals(value) != true)) {
                    this.FactoryIdField = value;
                    this.RaisePropertyChanged("FactoryId");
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
        public System.Guid InputContainerId {
            get {
                return this.InputContainerIdField;
            }
            set {
                if ((this.InputContainerIdField.Equals(value) != true)) {
                    this.InputContainerIdField = value;
                    this.RaisePropertyChanged("InputContainerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string InputName {
            get {
                return this.InputNameField;
            }
            set {
                if ((object.ReferenceEquals(this.InputNameField, value) != true)) {
                    this.InputNameField = value;
                    this.RaisePropertyChanged("InputName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int InputOrder {
            get {
                return this.InputOrderField;
            }
            set {
                if ((this.InputOrderField.Equals(value) != true)) {
                    this.InputOrderField = value;
                    this.RaisePropertyChanged("InputOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid OutputContainerId {
            get {
                return this.OutputContainerIdField;
            }
            set {
                if ((this.OutputContainerIdField.Equals(value) != true)) {
                    this.OutputContainerIdField = value;
                    this.RaisePropertyChanged("OutputContainerId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string OutputName {
            get {
                return this.OutputNameField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputNameField, value) != true)) {
                    this.OutputNameField = value;
                    this.RaisePropertyChanged("OutputName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int OutputOrder {
            get {
                return this.OutputOrderField;
            }
            set {
                if ((this.OutputOrderField.Equals(value) != true)) {
                    this.OutputOrderField = value;
                    this.RaisePropertyChanged("OutputOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int SplitQuantity {
            get {
                return this.SplitQuantityField;
            }
            set {
                if ((this.SplitQuantityField.Equals(value) != true)) {
                    this.SplitQuantityField = value;
                    this.RaisePropertyChanged("SplitQuantity");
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
