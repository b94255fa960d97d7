namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftLoadingStatus", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    [System.SerializableAttribute()]
    public class AircraftLoadingStatus : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private double CargoCurrentField;

        private double CargoEndField;

        private System.Nullable<System.DateTime> CargoEndTimeField;

        private double CargoMaxField;

        private double CargoMiddleField;

        private double CargoMinField;

        private double CargoStartField;

        private System.Nullable<System.DateTime> CargoStartTimeField;

        private double FuelCurrentField;

        private double FuelEndField;

        private System.Nullable<System.DateTime> FuelEndTimeField;

        private double FuelMaxField;

        private double FuelMinField;

        private double FuelStartField;

        private System.Nullable<System.DateTime> FuelStartTimeField;

        private double PAXCurrentField;

        private double PAXEndField;

        private System.Nullable<System.DateTime> PAXEndTimeField;

        private double PAXMaxField;

        private double PAXMiddleField;

        private double PAXMinField;

        private double PAXStartField;

        private System.Nullable<System.DateTime> PAXStartTimeField;
        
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
        public double CargoCurrent {
            get {
                return this.CargoCurrentField;
            }
            set {
                if ((this.CargoCurrentField.Equals(value) != true)) {
                    this.CargoCurrentField = value;
                    this.RaisePropertyChanged("CargoCurrent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double CargoEnd {
            get {
                return this.CargoEndField;
            }
            set {
                if ((this.CargoEndField.Equals(value) != true)) {
                    this.CargoEndField = value;
                    this.RaisePropertyChanged("CargoEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.DateTime> CargoEndTime {
            get {
                return this.CargoEndTimeField;
            }
            set {
                if ((this.CargoEndTimeField.Equals(value) != true)) {
                    this.CargoEndTimeField = value;
                    this.RaisePropertyChanged("CargoEndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double CargoMax {
            get {
                return this.CargoMaxField;
            }
            set {
                if ((this.CargoMaxField.Equals(value) != true)) {
                    this.CargoMaxField = value;
                    this.RaisePropertyChanged("CargoMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double CargoMiddle {
            get {
                return this.CargoMiddleField;
            }
            set {
                if ((this.CargoMiddleField.Equals(value) != true)) {
                    this.CargoMiddleField = value;
                    this.RaisePropertyChanged("CargoMiddle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double CargoMin {
            get {
                return this.CargoMinField;
            }
            set {
                if ((this.CargoMinField.Equals(value) != true)) {
                    this.CargoMinField = value;
                    this.RaisePropertyChanged("CargoMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double CargoStart {
            get {
                return this.CargoStartField;
            }
            set {
                if ((this.CargoStartField.Equals(value) != true)) {
                    this.CargoStartField = value;
                    this.RaisePropertyChanged("CargoStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<System.DateTime> CargoStartTime {
            get {
                return this.CargoStartTimeField;
            }
            set {
                if ((this.CargoStartTimeField.Equals(value) != true)) {
                    this.CargoStartTimeField = value;
                    this.RaisePropertyChanged("CargoStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public double FuelCurrent {
            get {
                return this.FuelCurrentField;
            }
            set {
                if ((this.FuelCurrentField.Equals(value) != true)) {
                    this.FuelCurrentField = value;
                    this.RaisePropertyChanged("FuelCurrent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public double FuelEnd {
            get {
                return this.FuelEndField;
            }
            set {
                if ((this.FuelEndField.Equals(value) != true)) {
                    this.FuelEndField = value;
                    this.RaisePropertyChanged("FuelEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<System.DateTime> FuelEndTime {
            get {
                return this.FuelEndTimeField;
            }
            set {
                if ((this.FuelEndTimeField.Equals(value) != true)) {
                    this.FuelEndTimeField = value;
                    this.RaisePropertyChanged("FuelEndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double FuelMax {
            get {
                return this.FuelMaxField;
            }
            set {
                if ((this.FuelMaxField.Equals(value) != true)) {
                    this.FuelMaxField = value;
                    this.RaisePropertyChanged("FuelMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public double FuelMin {
            get {
                return this.FuelMinField;
            }
            set {
                if ((this.FuelMinField.Equals(value) != true)) {
                    this.FuelMinField = value;
                    this.RaisePropertyChanged("FuelMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public double FuelStart {
            get {
                return this.FuelStartField;
            }
            set {
                if ((this.FuelStartField.Equals(value) != true)) {
                    this.FuelStartField = value;
                    this.RaisePropertyChanged("FuelStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<System.DateTime> FuelStartTime {
            get {
                return this.FuelStartTimeField;
            }
            set {
                if ((this.FuelStartTimeField.Equals(value) != true)) {
                    this.FuelStartTimeField = value;
                    this.RaisePropertyChanged("FuelStartTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public double PAXCurrent {
            get {
                return this.PAXCurrentField;
            }
            set {
                if ((this.PAXCurrentField.Equals(value) != true)) {
                    this.PAXCurrentField = value;
                    this.RaisePropertyChanged("PAXCurrent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public double PAXEnd {
            get {
                return this.PAXEndField;
            }
            set {
                if ((this.PAXEndField.Equals(value) != true)) {
                    this.PAXEndField = value;
                    this.RaisePropertyChanged("PAXEnd");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<System.DateTime> PAXEndTime {
            get {
                return this.PAXEndTimeField;
            }
            set {
                if ((this.PAXEndTimeField.Equals(value) != true)) {
                    this.PAXEndTimeField = value;
                    this.RaisePropertyChanged("PAXEndTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public double PAXMax {
            get {
                return this.PAXMaxField;
            }
            set {
                if ((this.PAXMaxField.Equals(value) != true)) {
                    this.PAXMaxField = value;
                    this.RaisePropertyChanged("PAXMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public double PAXMiddle {
            get {
                return this.PAXMiddleField;
            }
            set {
                if ((this.PAXMiddleField.Equals(value) != true)) {
                    this.PAXMiddleField = value;
                    this.RaisePropertyChanged("PAXMiddle");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public double PAXMin {
            get {
                return this.PAXMinField;
            }
            set {
                if ((this.PAXMinField.Equals(value) != true)) {
                    this.PAXMinField = value;
                    this.RaisePropertyChanged("PAXMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public double PAXStart {
            get {
                return this.PAXStartField;
            }
            set {
                if ((this.PAXStartField.Equals(value) != true)) {
                    this.PAXStartField = value;
                    this.RaisePropertyChanged("PAXStart");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Nullable<System.DateTime> PAXStartTime {
            get {
                return this.PAXStartTimeField;
            }
            set {
                if ((this.PAXStartTimeField.Equals(value) != true)) {
                    this.PAXStartTimeField = value;
                    this.RaisePropertyChanged("PAXStartTime");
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
