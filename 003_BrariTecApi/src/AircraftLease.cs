namespace BrariTec.Api {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftLease", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public partial class AircraftLease : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BrariTec.Api.AircraftLeaseStatus AircraftLeaseStatusField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        private System.DateTime EndDateField;
        
        private System.Guid IdField;
        
        private System.DateTime NextWeeklyPaymentDateField;
        
        private double StartAirframeConditionField;
        
        private System.DateTime StartDateField;
        
        private double StartEnginesAverageConditionField;
        
        private decimal WeeklyPaymentField;
        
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
        public BrariTec.Api.AircraftLeaseStatus AircraftLeaseStatus {
            get {
                return this.AircraftLeaseStatusField;
            }
            set {
                if ((this.AircraftLeaseStatusField.Equals(value) != true)) {
                    this.AircraftLeaseStatusField = value;
                    this.RaisePropertyChanged("AircraftLeaseStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public BrariTec.Api.Company Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime EndDate {
            get {
                return this.EndDateField;
            }
            set {
                if ((this.EndDateField.Equals(value) != true)) {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.DateTime NextWeeklyPaymentDate {
            get {
                return this.NextWeeklyPaymentDateField;
            }
            set {
                if ((this.NextWeeklyPaymentDateField.Equals(value) != true)) {
                    this.NextWeeklyPaymentDateField = value;
                    this.RaisePropertyChanged("NextWeeklyPaymentDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double StartAirframeCondition {
            get {
                return this.StartAirframeConditionField;
            }
            set {
                if ((this.StartAirframeConditionField.Equals(value) != true)) {
                    this.StartAirframeConditionField = value;
                    this.RaisePropertyChanged("StartAirframeCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((this.StartDateField.Equals(value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public double StartEnginesAverageCondition {
            get {
                return this.StartEnginesAverageConditionField;
            }
            set {
                if ((this.StartEnginesAverageConditionField.Equals(value) != true)) {
                    this.StartEnginesAverageConditionField = value;
                    this.RaisePropertyChanged("StartEnginesAverageCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public decimal WeeklyPayment {
            get {
                return this.WeeklyPaymentField;
            }
            set {
                if ((this.WeeklyPaymentField.Equals(value) != true)) {
                    this.WeeklyPaymentField = value;
                    this.RaisePropertyChanged("WeeklyPayment");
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
