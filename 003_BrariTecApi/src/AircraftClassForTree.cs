namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftClassForTree", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    [System.SerializableAttribute()]
    public class AircraftClassForTree : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid AircraftClassIdField;
        
        private int AircraftCountField;
        
        private System.Collections.Generic.List<AircraftTypeForTree> AircraftTypesForTreeField;
        
        private string HumanDisplayField;
        
        private int HumanFlightCountField;
        
        private int HumanFlightHoursField;
        
        private string TotalDisplayField;
        
        private int TotalFlightCountField;
        
        private int TotalFlightHoursField;
        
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
        public System.Guid AircraftClassId {
            get {
                return this.AircraftClassIdField;
            }
            set {
                if ((this.AircraftClassIdField.Equals(value) != true)) {
                    this.AircraftClassIdField = value;
                    this.RaisePropertyChanged("AircraftClassId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int AircraftCount {
            get {
                return this.AircraftCountField;
            }
            set {
                if ((this.AircraftCountField.Equals(value) != true)) {
                    this.AircraftCountField = value;
                    this.RaisePropertyChanged("AircraftCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Collections.Generic.List<AircraftTypeForTree> AircraftTypesForTree {
            get {
                return this.AircraftTypesForTreeField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftTypesForTreeField, value) != true)) {
                    this.AircraftTypesForTreeField = value;
                    this.RaisePropertyChanged("AircraftTypesForTree");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string HumanDisplay {
            get {
                return this.HumanDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.HumanDisplayField, value) != true)) {
                    this.HumanDisplayField = value;
                    this.RaisePropertyChanged("HumanDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int HumanFlightCount {
            get {
                return this.HumanFlightCountField;
            }
            set {
                if ((this.HumanFlightCountField.Equals(value) != true)) {
                    this.HumanFlightCountField = value;
                    this.RaisePropertyChanged("HumanFlightCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int HumanFlightHours {
            get {
                return this.HumanFlightHoursField;
            }
            set {
                if ((this.HumanFlightHoursField.Equals(value) != true)) {
                    this.HumanFlightHoursField = value;
                    this.RaisePropertyChanged("HumanFlightHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string TotalDisplay {
            get {
                return this.TotalDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.TotalDisplayField, value) != true)) {
                    this.TotalDisplayField = value;
                    this.RaisePropertyChanged("TotalDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int TotalFlightCount {
            get {
                return this.TotalFlightCountField;
            }
            set {
                if ((this.TotalFlightCountField.Equals(value) != true)) {
                    this.TotalFlightCountField = value;
                    this.RaisePropertyChanged("TotalFlightCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int TotalFlightHours {
            get {
                return this.TotalFlightHoursField;
            }
            set {
                if ((this.TotalFlightHoursField.Equals(value) != true)) {
                    this.TotalFlightHoursField = value;
                    this.RaisePropertyChanged("TotalFlightHours");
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
