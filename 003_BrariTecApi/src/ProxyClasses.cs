namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftMaintenance", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AircraftMaintenance : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AirframeRepairField;
        
        private double AirframeRepairConditionField;
        
        private bool AirframeReplaceField;
        
        private decimal AmountField;
        
        private bool AnnualCheckupField;
        
        private int BusSeatsField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        private int EcoSeatsField;
        
        private System.Collections.Generic.List<BrariTec.Api.AircraftMaintenanceEngine> EnginesField;
        
        private bool FailuresRepairField;
        
        private int FirstClassSeatsField;
        
        private System.Guid IdField;
        
        private bool Inspection100HoursField;
        
        private BrariTec.Api.FBO MaintenanceFBOField;
        
        private System.Guid MaintenanceFBOIdField;
        
        private double RemainingMaintenanceWorkHoursField;
        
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
        public bool AirframeRepair {
            get {
                return this.AirframeRepairField;
            }
            set {
                if ((this.AirframeRepairField.Equals(value) != true)) {
                    this.AirframeRepairField = value;
                    this.RaisePropertyChanged("AirframeRepair");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double AirframeRepairCondition {
            get {
                return this.AirframeRepairConditionField;
            }
            set {
                if ((this.AirframeRepairConditionField.Equals(value) != true)) {
                    this.AirframeRepairConditionField = value;
                    this.RaisePropertyChanged("AirframeRepairCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool AirframeReplace {
            get {
                return this.AirframeReplaceField;
            }
            set {
                if ((this.AirframeReplaceField.Equals(value) != true)) {
                    this.AirframeReplaceField = value;
                    this.RaisePropertyChanged("AirframeReplace");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool AnnualCheckup {
            get {
                return this.AnnualCheckupField;
            }
            set {
                if ((this.AnnualCheckupField.Equals(value) != true)) {
                    this.AnnualCheckupField = value;
                    this.RaisePropertyChanged("AnnualCheckup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int BusSeats {
            get {
                return this.BusSeatsField;
            }
            set {
                if ((this.BusSeatsField.Equals(value) != true)) {
                    this.BusSeatsField = value;
                    this.RaisePropertyChanged("BusSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int EcoSeats {
            get {
                return this.EcoSeatsField;
            }
            set {
                if ((this.EcoSeatsField.Equals(value) != true)) {
                    this.EcoSeatsField = value;
                    this.RaisePropertyChanged("EcoSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Collections.Generic.List<BrariTec.Api.AircraftMaintenanceEngine> Engines {
            get {
                return this.EnginesField;
            }
            set {
                if ((object.ReferenceEquals(this.EnginesField, value) != true)) {
                    this.EnginesField = value;
                    this.RaisePropertyChanged("Engines");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool FailuresRepair {
            get {
                return this.FailuresRepairField;
            }
            set {
                if ((this.FailuresRepairField.Equals(value) != true)) {
                    this.FailuresRepairField = value;
                    this.RaisePropertyChanged("FailuresRepair");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int FirstClassSeats {
            get {
                return this.FirstClassSeatsField;
            }
            set {
                if ((this.FirstClassSeatsField.Equals(value) != true)) {
                    this.FirstClassSeatsField = value;
                    this.RaisePropertyChanged("FirstClassSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool Inspection100Hours {
            get {
                return this.Inspection100HoursField;
            }
            set {
                if ((this.Inspection100HoursField.Equals(value) != true)) {
                    this.Inspection100HoursField = value;
                    this.RaisePropertyChanged("Inspection100Hours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public BrariTec.Api.FBO MaintenanceFBO {
            get {
                return this.MaintenanceFBOField;
            }
            set {
                if ((object.ReferenceEquals(this.MaintenanceFBOField, value) != true)) {
                    this.MaintenanceFBOField = value;
                    this.RaisePropertyChanged("MaintenanceFBO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Guid MaintenanceFBOId {
            get {
                return this.MaintenanceFBOIdField;
            }
            set {
                if ((this.MaintenanceFBOIdField.Equals(value) != true)) {
                    this.MaintenanceFBOIdField = value;
                    this.RaisePropertyChanged("MaintenanceFBOId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public double RemainingMaintenanceWorkHours {
            get {
                return this.RemainingMaintenanceWorkHoursField;
            }
            set {
                if ((this.RemainingMaintenanceWorkHoursField.Equals(value) != true)) {
                    this.RemainingMaintenanceWorkHoursField = value;
                    this.RaisePropertyChanged("RemainingMaintenanceWorkHours");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftMaintenanceEngine", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AircraftMaintenanceEngine : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BrariTec.Api.AircraftMaintenance AircraftMaintenanceField;
        
        private System.Guid AircraftMaintenanceIdField;
        
        private System.Guid EngineIdField;
        
        private System.Guid IdField;
        
        private bool RepairField;
        
        private double RepairConditionField;
        
        private bool ReplaceField;
        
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
        public BrariTec.Api.AircraftMaintenance AircraftMaintenance {
            get {
                return this.AircraftMaintenanceField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftMaintenanceField, value) != true)) {
                    this.AircraftMaintenanceField = value;
                    this.RaisePropertyChanged("AircraftMaintenance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid AircraftMaintenanceId {
            get {
                return this.AircraftMaintenanceIdField;
            }
            set {
                if ((this.AircraftMaintenanceIdField.Equals(value) != true)) {
                    this.AircraftMaintenanceIdField = value;
                    this.RaisePropertyChanged("AircraftMaintenanceId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid EngineId {
            get {
                return this.EngineIdField;
            }
            set {
                if ((this.EngineIdField.Equals(value) != true)) {
                    this.EngineIdField = value;
                    this.RaisePropertyChanged("EngineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool Repair {
            get {
                return this.RepairField;
            }
            set {
                if ((this.RepairField.Equals(value) != true)) {
                    this.RepairField = value;
                    this.RaisePropertyChanged("Repair");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double RepairCondition {
            get {
                return this.RepairConditionField;
            }
            set {
                if ((this.RepairConditionField.Equals(value) != true)) {
                    this.RepairConditionField = value;
                    this.RaisePropertyChanged("RepairCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool Replace {
            get {
                return this.ReplaceField;
            }
            set {
                if ((this.ReplaceField.Equals(value) != true)) {
                    this.ReplaceField = value;
                    this.RaisePropertyChanged("Replace");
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

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftMaintenanceSchedule", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AircraftMaintenanceSchedule : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid AircraftIdField;
        
        private string AircraftIdentifierField;
        
        private System.Nullable<double> AirframeRepairBelowField;
        
        private System.Nullable<double> AirframeRepairTargetField;
        
        private string AirportICAOField;
        
        private bool AnnualCheckupField;
        
        private System.Guid CompanyIdField;
        
        private int DayOfWeekField;
        
        private bool EnabledField;
        
        private System.Nullable<double> EngineRepairBelowField;
        
        private System.Nullable<double> EngineRepairTargetField;
        
        private System.Nullable<System.Guid> FBOIdField;
        
        private string FBONameField;
        
        private bool FailuresRepairField;
        
        private double HourUTCField;
        
        private System.Guid IdField;
        
        private bool Inspection100HoursField;
        
        private double InspectionBelowHoursField;
        
        private System.Nullable<System.DateTime> LastAttemptDateField;
        
        private string LastMessageField;
        
        private System.Nullable<System.DateTime> LastRunDateField;
        
        private System.DateTime NextSlotUTCField;
        
        private bool RunOnceField;
        
        private BrariTec.Api.AircraftMaintenanceScheduleState StateField;
        
        private bool WaitIfLoadedField;
        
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
        public System.Guid AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                if ((this.AircraftIdField.Equals(value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged("AircraftId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string AircraftIdentifier {
            get {
                return this.AircraftIdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftIdentifierField, value) != true)) {
                    this.AircraftIdentifierField = value;
                    this.RaisePropertyChanged("AircraftIdentifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<double> AirframeRepairBelow {
            get {
                return this.AirframeRepairBelowField;
            }
            set {
                if ((this.AirframeRepairBelowField.Equals(value) != true)) {
                    this.AirframeRepairBelowField = value;
                    this.RaisePropertyChanged("AirframeRepairBelow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<double> AirframeRepairTarget {
            get {
                return this.AirframeRepairTargetField;
            }
            set {
                if ((this.AirframeRepairTargetField.Equals(value) != true)) {
                    this.AirframeRepairTargetField = value;
                    this.RaisePropertyChanged("AirframeRepairTarget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string AirportICAO {
            get {
                return this.AirportICAOField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportICAOField, value) != true)) {
                    this.AirportICAOField = value;
                    this.RaisePropertyChanged("AirportICAO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool AnnualCheckup {
            get {
                return this.AnnualCheckupField;
            }
            set {
                if ((this.AnnualCheckupField.Equals(value) != true)) {
                    this.AnnualCheckupField = value;
                    this.RaisePropertyChanged("AnnualCheckup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int DayOfWeek {
            get {
                return this.DayOfWeekField;
            }
            set {
                if ((this.DayOfWeekField.Equals(value) != true)) {
                    this.DayOfWeekField = value;
                    this.RaisePropertyChanged("DayOfWeek");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool Enabled {
            get {
                return this.EnabledField;
            }
            set {
                if ((this.EnabledField.Equals(value) != true)) {
                    this.EnabledField = value;
                    this.RaisePropertyChanged("Enabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<double> EngineRepairBelow {
            get {
                return this.EngineRepairBelowField;
            }
            set {
                if ((this.EngineRepairBelowField.Equals(value) != true)) {
                    this.EngineRepairBelowField = value;
                    this.RaisePropertyChanged("EngineRepairBelow");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<double> EngineRepairTarget {
            get {
                return this.EngineRepairTargetField;
            }
            set {
                if ((this.EngineRepairTargetField.Equals(value) != true)) {
                    this.EngineRepairTargetField = value;
                    this.RaisePropertyChanged("EngineRepairTarget");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.Guid> FBOId {
            get {
                return this.FBOIdField;
            }
            set {
                if ((this.FBOIdField.Equals(value) != true)) {
                    this.FBOIdField = value;
                    this.RaisePropertyChanged("FBOId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string FBOName {
            get {
                return this.FBONameField;
            }
            set {
                if ((object.ReferenceEquals(this.FBONameField, value) != true)) {
                    this.FBONameField = value;
                    this.RaisePropertyChanged("FBOName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool FailuresRepair {
            get {
                return this.FailuresRepairField;
            }
            set {
                if ((this.FailuresRepairField.Equals(value) != true)) {
                    this.FailuresRepairField = value;
                    this.RaisePropertyChanged("FailuresRepair");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public double HourUTC {
            get {
                return this.HourUTCField;
            }
            set {
                if ((this.HourUTCField.Equals(value) != true)) {
                    this.HourUTCField = value;
                    this.RaisePropertyChanged("HourUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public bool Inspection100Hours {
            get {
                return this.Inspection100HoursField;
            }
            set {
                if ((this.Inspection100HoursField.Equals(value) != true)) {
                    this.Inspection100HoursField = value;
                    this.RaisePropertyChanged("Inspection100Hours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public double InspectionBelowHours {
            get {
                return this.InspectionBelowHoursField;
            }
            set {
                if ((this.InspectionBelowHoursField.Equals(value) != true)) {
                    this.InspectionBelowHoursField = value;
                    this.RaisePropertyChanged("InspectionBelowHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Nullable<System.DateTime> LastAttemptDate {
            get {
                return this.LastAttemptDateField;
            }
            set {
                if ((this.LastAttemptDateField.Equals(value) != true)) {
                    this.LastAttemptDateField = value;
                    this.RaisePropertyChanged("LastAttemptDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string LastMessage {
            get {
                return this.LastMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.LastMessageField, value) != true)) {
                    this.LastMessageField = value;
                    this.RaisePropertyChanged("LastMessage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<System.DateTime> LastRunDate {
            get {
                return this.LastRunDateField;
            }
            set {
                if ((this.LastRunDateField.Equals(value) != true)) {
                    this.LastRunDateField = value;
                    this.RaisePropertyChanged("LastRunDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.DateTime NextSlotUTC {
            get {
                return this.NextSlotUTCField;
            }
            set {
                if ((this.NextSlotUTCField.Equals(value) != true)) {
                    this.NextSlotUTCField = value;
                    this.RaisePropertyChanged("NextSlotUTC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public bool RunOnce {
            get {
                return this.RunOnceField;
            }
            set {
                if ((this.RunOnceField.Equals(value) != true)) {
                    this.RunOnceField = value;
                    this.RaisePropertyChanged("RunOnce");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public BrariTec.Api.AircraftMaintenanceScheduleState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public bool WaitIfLoaded {
            get {
                return this.WaitIfLoadedField;
            }
            set {
                if ((this.WaitIfLoadedField.Equals(value) != true)) {
                    this.WaitIfLoadedField = value;
                    this.RaisePropertyChanged("WaitIfLoaded");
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
