namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="CharterPOIMapping", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class CharterPOIMapping : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Nullable<System.Guid> CargoIdField;
        
        private System.Nullable<System.Guid> CharterIdField;
        
        private System.Guid IdField;
        
        private int OrderField;
        
        private BrariTec.Api.POI POIField;
        
        private bool POIValidatedField;
        
        private System.Guid PoiIdField;
        
        private double ValidationRadarAltitudeFtField;
        
        private double ValidationRadiusNMField;
        
        private double ValidationTimeSecField;
        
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
        public System.Nullable<System.Guid> CargoId {
            get {
                return this.CargoIdField;
            }
            set {
                if ((this.CargoIdField.Equals(value) != true)) {
                    this.CargoIdField = value;
                    this.RaisePropertyChanged("CargoId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<System.Guid> CharterId {
            get {
                return this.CharterIdField;
            }
            set {
                if ((this.CharterIdField.Equals(value) != true)) {
                    this.CharterIdField = value;
                    this.RaisePropertyChanged("CharterId");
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
        public int Order {
            get {
                return this.OrderField;
            }
            set {
                if ((this.OrderField.Equals(value) != true)) {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public BrariTec.Api.POI POI {
            get {
                return this.POIField;
            }
            set {
                if ((object.ReferenceEquals(this.POIField, value) != true)) {
                    this.POIField = value;
                    this.RaisePropertyChanged("POI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool POIValidated {
            get {
                return this.POIValidatedField;
            }
            set {
                if ((this.POIValidatedField.Equals(value) != true)) {
                    this.POIValidatedField = value;
                    this.RaisePropertyChanged("POIValidated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid PoiId {
            get {
                return this.PoiIdField;
            }
            set {
                if ((this.PoiIdField.Equals(value) != true)) {
                    this.PoiIdField = value;
                    this.RaisePropertyChanged("PoiId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public double ValidationRadarAltitudeFt {
            get {
                return this.ValidationRadarAltitudeFtField;
            }
            set {
                if ((this.ValidationRadarAltitudeFtField.Equals(value) != true)) {
                    this.ValidationRadarAltitudeFtField = value;
                    this.RaisePropertyChanged("ValidationRadarAltitudeFt");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public double ValidationRadiusNM {
            get {
                return this.ValidationRadiusNMField;
            }
            set {
                if ((this.ValidationRadiusNMField.Equals(value) != true)) {
                    this.ValidationRadiusNMField = value;
                    this.RaisePropertyChanged("ValidationRadiusNM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public double ValidationTimeSec {
            get {
                return this.ValidationTimeSecField;
            }
            set {
                if ((this.ValidationTimeSecField.Equals(value) != true)) {
                    this.ValidationTimeSecField = value;
                    this.RaisePropertyChanged("ValidationTimeSec");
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
