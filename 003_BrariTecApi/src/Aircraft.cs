namespace BrariTec.Api
{
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Net.Http;
    using System.Net.Http.Headers;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    /// <summary>
    /// Database entity: aircraft
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Aircraft", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Aircraft : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BrariTec.Api.AircraftLease AircraftLeaseField;
        
        private System.Nullable<System.Guid> AircraftLeaseIdField;
        
        private BrariTec.Api.AircraftMaintenance AircraftMaintenanceField;
        
        private System.Nullable<System.Guid> AircraftMaintenanceIdField;
        
        private BrariTec.Api.AircraftStatus AircraftStatusField;
        
        private BrariTec.Api.AircraftType AircraftTypeField;
        
        private System.Guid AircraftTypeIdField;
        
        private double AirframeMaxConditionField;
        
        private bool AllowLeaseField;
        
        private bool AllowRentField;
        
        private bool AllowSellField;
        
        private double AltitudeField;
        
        private BrariTec.Api.AssignedWork AssignedWorkField;
        
        private System.Nullable<System.Guid> AssignedWorkIdField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Nullable<System.Guid> CompanyIdField;
        
        private int ConfigBusSeatsField;
        
        private int ConfigEcoSeatsField;
        
        private int ConfigFirstSeatsField;
        
        private BrariTec.Api.Airport CurrentAirportField;
        
        private System.Nullable<System.Guid> CurrentAirportIdField;
        
        private System.Guid CurrentCompanyIdField;
        
        private System.Nullable<System.Guid> CurrentCompanyIdIfAnyField;
        
        private BrariTec.Api.Flight CurrentFlightField;
        
        private int CurrentSeatsField;
        
        private int CurrentStatusDurationInMinutesField;
        
        private BrariTec.Api.WorkOrder CurrentWorkOrderField;
        
        private System.Collections.Generic.List<BrariTec.Api.Engine> EnginesField;
        
        private double ExtraWeightCapacityField;
        
        private System.Collections.Generic.List<BrariTec.Api.AircraftFailure> FailuresField;
        
        private double GroundSpeedField;
        
        private double HeadingField;
        
        private double HoursBefore100HInspectionField;
        
        private System.Guid IdField;
        
        private string IdentifierField;
        
        private System.Nullable<BrariTec.Api.InFlightStatus> InFlightStatusField;
        
        private double IndicatedSpeedField;
        
        private bool IsControlledByAIField;
        
        private bool IsFreelanceAircraftField;
        
        private System.DateTime Last100hInspectionField;
        
        private System.DateTime LastAnnualCheckupField;
        
        private System.Nullable<System.DateTime> LastJobTowardBaseGenerationDateField;
        
        private System.Nullable<System.DateTime> LastMagicTransportationDateField;
        
        private System.DateTime LastParkingFeePaymentField;
        
        private System.Nullable<System.DateTime> LastReturnJobDateField;
        
        private System.DateTime LastStatusChangeField;
        
        private System.DateTime LastWeeklyOwnershipPaymentField;
        
        private double LatitudeField;
        
        private double LongitudeField;
        
        private string MaintenanceDisplayField;
        
        private bool MustDoMaintenanceField;
        
        private string MustDoMaintenanceDisplayField;
        
        private bool MustDoMaintenanceSoonField;
        
        private string MustDoMaintenanceSoonDisplayField;
        
        private string NicknameField;
        
        private System.Nullable<System.DateTime> PositionUpdatedOnField;
        
        private BrariTec.Api.Airport RentAirportField;
        
        private System.Nullable<System.Guid> RentAirportIdField;
        
        private System.Nullable<decimal> RentCautionAmountField;
        
        private BrariTec.Api.Company RentCompanyField;
        
        private System.Nullable<System.Guid> RentCompanyIdField;
        
        private System.Nullable<double> RentFuelTotalGallonsField;
        
        private decimal RentHourPriceField;
        
        private System.Nullable<System.DateTime> RentLastDailyChargeDateField;
        
        private System.Nullable<System.DateTime> RentMaxDateField;
        
        private System.Nullable<System.DateTime> RentStartDateField;
        
        private System.Nullable<System.Guid> RestrictedMissionIdField;
        
        private int SeatsReservedForEmployeesField;
        
        private decimal SellPriceField;
        
        private double TotalWeightCapacityField;
        
        private BrariTec.Api.World WorldField;
        
        private System.Guid WorldIdField;
        
        private double airframeConditionField;
        
        private double airframeHoursField;
        
        private double fuelTotalGallonsField;
        
        private short fuelWeightField;
        
        private double loadedWeightField;
        
        private int zeroFuelWeightField;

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
        public BrariTec.Api.AircraftLease AircraftLease {
            get {
                return this.AircraftLeaseField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftLeaseField, value) != true)) {
                    this.AircraftLeaseField = value;
                    this.RaisePropertyChanged("AircraftLease");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<System.Guid> AircraftLeaseId {
            get {
                return this.AircraftLeaseIdField;
            }
            set {
                if ((this.AircraftLeaseIdField.Equals(value) != true)) {
                    this.AircraftLeaseIdField = value;
                    this.RaisePropertyChanged("AircraftLeaseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.Guid> AircraftMaintenanceId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public BrariTec.Api.AircraftStatus AircraftStatus {
            get {
                return this.AircraftStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftStatusField, value) != true)) {
                    this.AircraftStatusField = value;
                    this.RaisePropertyChanged("AircraftStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public BrariTec.Api.AircraftType AircraftType {
            get {
                return this.AircraftTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftTypeField, value) != true)) {
                    this.AircraftTypeField = value;
                    this.RaisePropertyChanged("AircraftType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid AircraftTypeId {
            get {
                return this.AircraftTypeIdField;
            }
            set {
                if ((this.AircraftTypeIdField.Equals(value) != true)) {
                    this.AircraftTypeIdField = value;
                    this.RaisePropertyChanged("AircraftTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public double AirframeMaxCondition {
            get {
                return this.AirframeMaxConditionField;
            }
            set {
                if ((this.AirframeMaxConditionField.Equals(value) != true)) {
                    this.AirframeMaxConditionField = value;
                    this.RaisePropertyChanged("AirframeMaxCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool AllowLease {
            get {
                return this.AllowLeaseField;
            }
            set {
                if ((this.AllowLeaseField.Equals(value) != true)) {
                    this.AllowLeaseField = value;
                    this.RaisePropertyChanged("AllowLease");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool AllowRent {
            get {
                return this.AllowRentField;
            }
            set {
                if ((this.AllowRentField.Equals(value) != true)) {
                    this.AllowRentField = value;
                    this.RaisePropertyChanged("AllowRent");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool AllowSell {
            get {
                return this.AllowSellField;
            }
            set {
                if ((this.AllowSellField.Equals(value) != true)) {
                    this.AllowSellField = value;
                    this.RaisePropertyChanged("AllowSell");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double Altitude {
            get {
                return this.AltitudeField;
            }
            set {
                if ((this.AltitudeField.Equals(value) != true)) {
                    this.AltitudeField = value;
                    this.RaisePropertyChanged("Altitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public BrariTec.Api.AssignedWork AssignedWork {
            get {
                return this.AssignedWorkField;
            }
            set {
                if ((object.ReferenceEquals(this.AssignedWorkField, value) != true)) {
                    this.AssignedWorkField = value;
                    this.RaisePropertyChanged("AssignedWork");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Nullable<System.Guid> AssignedWorkId {
            get {
                return this.AssignedWorkIdField;
            }
            set {
                if ((this.AssignedWorkIdField.Equals(value) != true)) {
                    this.AssignedWorkIdField = value;
                    this.RaisePropertyChanged("AssignedWorkId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<System.Guid> CompanyId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int ConfigBusSeats {
            get {
                return this.ConfigBusSeatsField;
            }
            set {
                if ((this.ConfigBusSeatsField.Equals(value) != true)) {
                    this.ConfigBusSeatsField = value;
                    this.RaisePropertyChanged("ConfigBusSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public int ConfigEcoSeats {
            get {
                return this.ConfigEcoSeatsField;
            }
            set {
                if ((this.ConfigEcoSeatsField.Equals(value) != true)) {
                    this.ConfigEcoSeatsField = value;
                    this.RaisePropertyChanged("ConfigEcoSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public int ConfigFirstSeats {
            get {
                return this.ConfigFirstSeatsField;
            }
            set {
                if ((this.ConfigFirstSeatsField.Equals(value) != true)) {
                    this.ConfigFirstSeatsField = value;
                    this.RaisePropertyChanged("ConfigFirstSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public BrariTec.Api.Airport CurrentAirport {
            get {
                return this.CurrentAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentAirportField, value) != true)) {
                    this.CurrentAirportField = value;
                    this.RaisePropertyChanged("CurrentAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<System.Guid> CurrentAirportId {
            get {
                return this.CurrentAirportIdField;
            }
            set {
                if ((this.CurrentAirportIdField.Equals(value) != true)) {
                    this.CurrentAirportIdField = value;
                    this.RaisePropertyChanged("CurrentAirportId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.Guid CurrentCompanyId {
            get {
                return this.CurrentCompanyIdField;
            }
            set {
                if ((this.CurrentCompanyIdField.Equals(value) != true)) {
                    this.CurrentCompanyIdField = value;
                    this.RaisePropertyChanged("CurrentCompanyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Nullable<System.Guid> CurrentCompanyIdIfAny {
            get {
                return this.CurrentCompanyIdIfAnyField;
            }
            set {
                if ((this.CurrentCompanyIdIfAnyField.Equals(value) != true)) {
                    this.CurrentCompanyIdIfAnyField = value;
                    this.RaisePropertyChanged("CurrentCompanyIdIfAny");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public BrariTec.Api.Flight CurrentFlight {
            get {
                return this.CurrentFlightField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentFlightField, value) != true)) {
                    this.CurrentFlightField = value;
                    this.RaisePropertyChanged("CurrentFlight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public int CurrentSeats {
            get {
                return this.CurrentSeatsField;
            }
            set {
                if ((this.CurrentSeatsField.Equals(value) != true)) {
                    this.CurrentSeatsField = value;
                    this.RaisePropertyChanged("CurrentSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public int CurrentStatusDurationInMinutes {
            get {
                return this.CurrentStatusDurationInMinutesField;
            }
            set {
                if ((this.CurrentStatusDurationInMinutesField.Equals(value) != true)) {
                    this.CurrentStatusDurationInMinutesField = value;
                    this.RaisePropertyChanged("CurrentStatusDurationInMinutes");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public BrariTec.Api.WorkOrder CurrentWorkOrder {
            get {
                return this.CurrentWorkOrderField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentWorkOrderField, value) != true)) {
                    this.CurrentWorkOrderField = value;
                    this.RaisePropertyChanged("CurrentWorkOrder");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Collections.Generic.List<BrariTec.Api.Engine> Engines {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public double ExtraWeightCapacity {
            get {
                return this.ExtraWeightCapacityField;
            }
            set {
                if ((this.ExtraWeightCapacityField.Equals(value) != true)) {
                    this.ExtraWeightCapacityField = value;
                    this.RaisePropertyChanged("ExtraWeightCapacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public System.Collections.Generic.List<BrariTec.Api.AircraftFailure> Failures {
            get {
                return this.FailuresField;
            }
            set {
                if ((object.ReferenceEquals(this.FailuresField, value) != true)) {
                    this.FailuresField = value;
                    this.RaisePropertyChanged("Failures");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public double GroundSpeed {
            get {
                return this.GroundSpeedField;
            }
            set {
                if ((this.GroundSpeedField.Equals(value) != true)) {
                    this.GroundSpeedField = value;
                    this.RaisePropertyChanged("GroundSpeed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public double Heading {
            get {
                return this.HeadingField;
            }
            set {
                if ((this.HeadingField.Equals(value) != true)) {
                    this.HeadingField = value;
                    this.RaisePropertyChanged("Heading");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public double HoursBefore100HInspection {
            get {
                return this.HoursBefore100HInspectionField;
            }
            set {
                if ((this.HoursBefore100HInspectionField.Equals(value) != true)) {
                    this.HoursBefore100HInspectionField = value;
                    this.RaisePropertyChanged("HoursBefore100HInspection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string Identifier {
            get {
                return this.IdentifierField;
            }
            set {
                if ((object.ReferenceEquals(this.IdentifierField, value) != true)) {
                    this.IdentifierField = value;
                    this.RaisePropertyChanged("Identifier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public System.Nullable<BrariTec.Api.InFlightStatus> InFlightStatus {
            get {
                return this.InFlightStatusField;
            }
            set {
                if ((this.InFlightStatusField.Equals(value) != true)) {
                    this.InFlightStatusField = value;
                    this.RaisePropertyChanged("InFlightStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public double IndicatedSpeed {
            get {
                return this.IndicatedSpeedField;
            }
            set {
                if ((this.IndicatedSpeedField.Equals(value) != true)) {
                    this.IndicatedSpeedField = value;
                    this.RaisePropertyChanged("IndicatedSpeed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public bool IsControlledByAI {
            get {
                return this.IsControlledByAIField;
            }
            set {
                if ((this.IsControlledByAIField.Equals(value) != true)) {
                    this.IsControlledByAIField = value;
                    this.RaisePropertyChanged("IsControlledByAI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public bool IsFreelanceAircraft {
            get {
                return this.IsFreelanceAircraftField;
            }
            set {
                if ((this.IsFreelanceAircraftField.Equals(value) != true)) {
                    this.IsFreelanceAircraftField = value;
                    this.RaisePropertyChanged("IsFreelanceAircraft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public System.DateTime Last100hInspection {
            get {
                return this.Last100hInspectionField;
            }
            set {
                if ((this.Last100hInspectionField.Equals(value) != true)) {
                    this.Last100hInspectionField = value;
                    this.RaisePropertyChanged("Last100hInspection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public System.DateTime LastAnnualCheckup {
            get {
                return this.LastAnnualCheckupField;
            }
            set {
                if ((this.LastAnnualCheckupField.Equals(value) != true)) {
                    this.LastAnnualCheckupField = value;
                    this.RaisePropertyChanged("LastAnnualCheckup");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public System.Nullable<System.DateTime> LastJobTowardBaseGenerationDate {
            get {
                return this.LastJobTowardBaseGenerationDateField;
            }
            set {
                if ((this.LastJobTowardBaseGenerationDateField.Equals(value) != true)) {
                    this.LastJobTowardBaseGenerationDateField = value;
                    this.RaisePropertyChanged("LastJobTowardBaseGenerationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public System.Nullable<System.DateTime> LastMagicTransportationDate {
            get {
                return this.LastMagicTransportationDateField;
            }
            set {
                if ((this.LastMagicTransportationDateField.Equals(value) != true)) {
                    this.LastMagicTransportationDateField = value;
                    this.RaisePropertyChanged("LastMagicTransportationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public System.DateTime LastParkingFeePayment {
            get {
                return this.LastParkingFeePaymentField;
            }
            set {
                if ((this.LastParkingFeePaymentField.Equals(value) != true)) {
                    this.LastParkingFeePaymentField = value;
                    this.RaisePropertyChanged("LastParkingFeePayment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public System.Nullable<System.DateTime> LastReturnJobDate {
            get {
                return this.LastReturnJobDateField;
            }
            set {
                if ((this.LastReturnJobDateField.Equals(value) != true)) {
                    this.LastReturnJobDateField = value;
                    this.RaisePropertyChanged("LastReturnJobDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public System.DateTime LastStatusChange {
            get {
                return this.LastStatusChangeField;
            }
            set {
                if ((this.LastStatusChangeField.Equals(value) != true)) {
                    this.LastStatusChangeField = value;
                    this.RaisePropertyChanged("LastStatusChange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public System.DateTime LastWeeklyOwnershipPayment {
            get {
                return this.LastWeeklyOwnershipPaymentField;
            }
            set {
                if ((this.LastWeeklyOwnershipPaymentField.Equals(value) != true)) {
                    this.LastWeeklyOwnershipPaymentField = value;
                    this.RaisePropertyChanged("LastWeeklyOwnershipPayment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public double Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                if ((this.LatitudeField.Equals(value) != true)) {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public double Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                if ((this.LongitudeField.Equals(value) != true)) {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public string MaintenanceDisplay {
            get {
                return this.MaintenanceDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.MaintenanceDisplayField, value) != true)) {
                    this.MaintenanceDisplayField = value;
                    this.RaisePropertyChanged("MaintenanceDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public bool MustDoMaintenance {
            get {
                return this.MustDoMaintenanceField;
            }
            set {
                if ((this.MustDoMaintenanceField.Equals(value) != true)) {
                    this.MustDoMaintenanceField = value;
                    this.RaisePropertyChanged("MustDoMaintenance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
        public string MustDoMaintenanceDisplay {
            get {
                return this.MustDoMaintenanceDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.MustDoMaintenanceDisplayField, value) != true)) {
                    this.MustDoMaintenanceDisplayField = value;
                    this.RaisePropertyChanged("MustDoMaintenanceDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public bool MustDoMaintenanceSoon {
            get {
                return this.MustDoMaintenanceSoonField;
            }
            set {
                if ((this.MustDoMaintenanceSoonField.Equals(value) != true)) {
                    this.MustDoMaintenanceSoonField = value;
                    this.RaisePropertyChanged("MustDoMaintenanceSoon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public string MustDoMaintenanceSoonDisplay {
            get {
                return this.MustDoMaintenanceSoonDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.MustDoMaintenanceSoonDisplayField, value) != true)) {
                    this.MustDoMaintenanceSoonDisplayField = value;
                    this.RaisePropertyChanged("MustDoMaintenanceSoonDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public string Nickname {
            get {
                return this.NicknameField;
            }
            set {
                if ((object.ReferenceEquals(this.NicknameField, value) != true)) {
                    this.NicknameField = value;
                    this.RaisePropertyChanged("Nickname");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=55)]
        public System.Nullable<System.DateTime> PositionUpdatedOn {
            get {
                return this.PositionUpdatedOnField;
            }
            set {
                if ((this.PositionUpdatedOnField.Equals(value) != true)) {
                    this.PositionUpdatedOnField = value;
                    this.RaisePropertyChanged("PositionUpdatedOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=56)]
        public BrariTec.Api.Airport RentAirport {
            get {
                return this.RentAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.RentAirportField, value) != true)) {
                    this.RentAirportField = value;
                    this.RaisePropertyChanged("RentAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=57)]
        public System.Nullable<System.Guid> RentAirportId {
            get {
                return this.RentAirportIdField;
            }
            set {
                if ((this.RentAirportIdField.Equals(value) != true)) {
                    this.RentAirportIdField = value;
                    this.RaisePropertyChanged("RentAirportId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=58)]
        public System.Nullable<decimal> RentCautionAmount {
            get {
                return this.RentCautionAmountField;
            }
            set {
                if ((this.RentCautionAmountField.Equals(value) != true)) {
                    this.RentCautionAmountField = value;
                    this.RaisePropertyChanged("RentCautionAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=59)]
        public BrariTec.Api.Company RentCompany {
            get {
                return this.RentCompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.RentCompanyField, value) != true)) {
                    this.RentCompanyField = value;
                    this.RaisePropertyChanged("RentCompany");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=60)]
        public System.Nullable<System.Guid> RentCompanyId {
            get {
                return this.RentCompanyIdField;
            }
            set {
                if ((this.RentCompanyIdField.Equals(value) != true)) {
                    this.RentCompanyIdField = value;
                    this.RaisePropertyChanged("RentCompanyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=61)]
        public System.Nullable<double> RentFuelTotalGallons {
            get {
                return this.RentFuelTotalGallonsField;
            }
            set {
                if ((this.RentFuelTotalGallonsField.Equals(value) != true)) {
                    this.RentFuelTotalGallonsField = value;
                    this.RaisePropertyChanged("RentFuelTotalGallons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=62)]
        public decimal RentHourPrice {
            get {
                return this.RentHourPriceField;
            }
            set {
                if ((this.RentHourPriceField.Equals(value) != true)) {
                    this.RentHourPriceField = value;
                    this.RaisePropertyChanged("RentHourPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=63)]
        public System.Nullable<System.DateTime> RentLastDailyChargeDate {
            get {
                return this.RentLastDailyChargeDateField;
            }
            set {
                if ((this.RentLastDailyChargeDateField.Equals(value) != true)) {
                    this.RentLastDailyChargeDateField = value;
                    this.RaisePropertyChanged("RentLastDailyChargeDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=64)]
        public System.Nullable<System.DateTime> RentMaxDate {
            get {
                return this.RentMaxDateField;
            }
            set {
                if ((this.RentMaxDateField.Equals(value) != true)) {
                    this.RentMaxDateField = value;
                    this.RaisePropertyChanged("RentMaxDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=65)]
        public System.Nullable<System.DateTime> RentStartDate {
            get {
                return this.RentStartDateField;
            }
            set {
                if ((this.RentStartDateField.Equals(value) != true)) {
                    this.RentStartDateField = value;
                    this.RaisePropertyChanged("RentStartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=66)]
        public System.Nullable<System.Guid> RestrictedMissionId {
            get {
                return this.RestrictedMissionIdField;
            }
            set {
                if ((this.RestrictedMissionIdField.Equals(value) != true)) {
                    this.RestrictedMissionIdField = value;
                    this.RaisePropertyChanged("RestrictedMissionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=67)]
        public int SeatsReservedForEmployees {
            get {
                return this.SeatsReservedForEmployeesField;
            }
            set {
                if ((this.SeatsReservedForEmployeesField.Equals(value) != true)) {
                    this.SeatsReservedForEmployeesField = value;
                    this.RaisePropertyChanged("SeatsReservedForEmployees");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=68)]
        public decimal SellPrice {
            get {
                return this.SellPriceField;
            }
            set {
                if ((this.SellPriceField.Equals(value) != true)) {
                    this.SellPriceField = value;
                    this.RaisePropertyChanged("SellPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=69)]
        public double TotalWeightCapacity {
            get {
                return this.TotalWeightCapacityField;
            }
            set {
                if ((this.TotalWeightCapacityField.Equals(value) != true)) {
                    this.TotalWeightCapacityField = value;
                    this.RaisePropertyChanged("TotalWeightCapacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=70)]
        public BrariTec.Api.World World {
            get {
                return this.WorldField;
            }
            set {
                if ((object.ReferenceEquals(this.WorldField, value) != true)) {
                    this.WorldField = value;
                    this.RaisePropertyChanged("World");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=71)]
        public System.Guid WorldId {
            get {
                return this.WorldIdField;
            }
            set {
                if ((this.WorldIdField.Equals(value) != true)) {
                    this.WorldIdField = value;
                    this.RaisePropertyChanged("WorldId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=72)]
        public double airframeCondition {
            get {
                return this.airframeConditionField;
            }
            set {
                if ((this.airframeConditionField.Equals(value) != true)) {
                    this.airframeConditionField = value;
                    this.RaisePropertyChanged("airframeCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=73)]
        public double airframeHours {
            get {
                return this.airframeHoursField;
            }
            set {
                if ((this.airframeHoursField.Equals(value) != true)) {
                    this.airframeHoursField = value;
                    this.RaisePropertyChanged("airframeHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=74)]
        public double fuelTotalGallons {
            get {
                return this.fuelTotalGallonsField;
            }
            set {
                if ((this.fuelTotalGallonsField.Equals(value) != true)) {
                    this.fuelTotalGallonsField = value;
                    this.RaisePropertyChanged("fuelTotalGallons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=75)]
        public short fuelWeight {
            get {
                return this.fuelWeightField;
            }
            set {
                if ((this.fuelWeightField.Equals(value) != true)) {
                    this.fuelWeightField = value;
                    this.RaisePropertyChanged("fuelWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=76)]
        public double loadedWeight {
            get {
                return this.loadedWeightField;
            }
            set {
                if ((this.loadedWeightField.Equals(value) != true)) {
                    this.loadedWeightField = value;
                    this.RaisePropertyChanged("loadedWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=77)]
        public int zeroFuelWeight {
            get {
                return this.zeroFuelWeightField;
            }
            set {
                if ((this.zeroFuelWeightField.Equals(value) != true)) {
                    this.zeroFuelWeightField = value;
                    this.RaisePropertyChanged("zeroFuelWeight");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
