namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [DataContractAttribute(Name="FBO", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class FBO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private int AircraftHangarCapacityField;
        
        private System.Nullable<System.DateTime> AircraftHangarConstructionEndDateField;
        
        private int AircraftHangarOrderedCapacityField;
        
        private int AircraftTieDownCapacityField;
        
        private System.Nullable<System.DateTime> AircraftTieDownConstructionEndDateField;
        
        private int AircraftTieDownOrderedCapacityField;
        
        private System.Guid AirportIdField;
        
        private bool AllowFuel100LLSellingField;
        
        private bool AllowFuelJetSellingField;
        
        private bool AllowWorkshopSellingField;
        
        private System.Nullable<System.DateTime> CargoConstructionEndDateField;
        
        private double CargoOrderedCapacityField;
        
        private double CargoWeightCapacityField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Nullable<System.Guid> CompanyIdField;
        
        private double Fuel100LLCapacityField;
        
        private System.Nullable<System.DateTime> Fuel100LLConstructionEndDateField;
        
        private double Fuel100LLOrderedCapacityField;
        
        private double Fuel100LLOrderedQuantityField;
        
        private double Fuel100LLQuantityField;
        
        private decimal Fuel100LLSellPriceField;
        
        private System.Nullable<System.DateTime> FuelDeliveryDateField;
        
        private double FuelJetCapacityField;
        
        private System.Nullable<System.DateTime> FuelJetConstructionEndDateField;
        
        private double FuelJetOrderedCapacityField;
        
        private double FuelJetOrderedQuantityField;
        
        private double FuelJetQuantityField;
        
        private decimal FuelJetSellPriceField;
        
        private System.Guid IdField;
        
        private System.Nullable<System.DateTime> LastConstructionEndDateField;
        
        private System.Nullable<System.DateTime> LastWeeklyOwnershipPaymentDateField;
        
        private double MarkupWorkshopSellingField;
        
        private string NameField;
        
        private double SleepingCapacityField;
        
        private System.Nullable<System.DateTime> SleepingConstructionEndDateField;
        
        private double SleepingOrderedCapacityField;
        
        private bool WorkshopAnnualHeavyJetField;
        
        private bool WorkshopAnnualHelicopterField;
        
        private bool WorkshopAnnualJetField;
        
        private bool WorkshopAnnualMEPField;
        
        private bool WorkshopAnnualSEPField;
        
        private bool WorkshopAnnualTurboPropField;
        
        private System.Nullable<System.DateTime> WorkshopConstructionEndDateField;
        
        private bool WorkshopHeavyJetField;
        
        private bool WorkshopHelicopterField;
        
        private bool WorkshopJetField;
        
        private bool WorkshopMEPField;
        
        private bool WorkshopSEPField;
        
        private bool WorkshopTurboPropField;
        
        private bool WorkshopUnderConstructionField;
        
        private World WorldField;
        
        private System.Guid WorldIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [DataMemberAttribute(Order=0)]
        public int AircraftHangarCapacity {
            get {
                return this.AircraftHangarCapacityField;
            }
            set {
                if ((this.AircraftHangarCapacityField.Equals(value) != true)) {
                    this.AircraftHangarCapacityField = value;
                    this.RaisePropertyChanged("AircraftHangarCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=1)]
        public System.Nullable<System.DateTime> AircraftHangarConstructionEndDate {
            get {
                return this.AircraftHangarConstructionEndDateField;
            }
            set {
                if ((this.AircraftHangarConstructionEndDateField.Equals(value) != true)) {
                    this.AircraftHangarConstructionEndDateField = value;
                    this.RaisePropertyChanged("AircraftHangarConstructionEndDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=2)]
        public int AircraftHangarOrderedCapacity {
            get {
                return this.AircraftHangarOrderedCapacityField;
            }
            set {
                if ((this.AircraftHangarOrderedCapacityField.Equals(value) != true)) {
                    this.AircraftHangarOrderedCapacityField = value;
                    this.RaisePropertyChanged("AircraftHangarOrderedCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=3)]
        public int AircraftTieDownCapacity {
            get {
                return this.AircraftTieDownCapacityField;
            }
            set {
                if ((this.AircraftTieDownCapacityField.Equals(value) != true)) {
                    this.AircraftTieDownCapacityField = value;
                    this.RaisePropertyChanged("AircraftTieDownCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=4)]
        public System.Nullable<System.DateTime> AircraftTieDownConstructionEndDate {
            get {
                return this.AircraftTieDownConstructionEndDateField;
            }
            set {
                if ((this.AircraftTieDownConstructionEndDateField.Equals(value) != true)) {
                    this.AircraftTieDownConstructionEndDateField = value;
                    this.RaisePropertyChanged("AircraftTieDownConstructionEndDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=5)]
        public int AircraftTieDownOrderedCapacity {
            get {
                return this.AircraftTieDownOrderedCapacityField;
            }
            set {
                if ((this.AircraftTieDownOrderedCapacityField.Equals(value) != true)) {
                    this.AircraftTieDownOrderedCapacityField = value;
                    this.RaisePropertyChanged("AircraftTieDownOrderedCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=6)]
        public System.Guid AirportId {
            get {
                return this.AirportIdField;
            }
            set {
                if ((this.AirportIdField.Equals(value) != true)) {
                    this.AirportIdField = value;
                    this.RaisePropertyChanged("AirportId");
                }
            }
        }
        
        [DataMemberAttribute(Order=7)]
        public bool AllowFuel100LLSelling {
            get {
                return this.AllowFuel100LLSellingField;
            }
            set {
                if ((this.AllowFuel100LLSellingField.Equals(value) != true)) {
                    this.AllowFuel100LLSellingField = value;
                    this.RaisePropertyChanged("AllowFuel100LLSelling");
                }
            }
        }
        
        [DataMemberAttribute(Order=8)]
        public bool AllowFuelJetSelling {
            get {
                return this.AllowFuelJetSellingField;
            }
            set {
                if ((this.AllowFuelJetSellingField.Equals(value) != true)) {
                    this.AllowFuelJetSellingField = value;
                    this.RaisePropertyChanged("AllowFuelJetSelling");
                }
            }
        }
        
        [DataMemberAttribute(Order=9)]
        public bool AllowWorkshopSelling {
            get {
                return this.AllowWorkshopSellingField;
            }
            set {
                if ((this.AllowWorkshopSellingField.Equals(value) != true)) {
                    this.AllowWorkshopSellingField = value;
                    this.RaisePropertyChanged("AllowWorkshopSelling");
                }
            }
        }
        
        [DataMemberAttribute(Order=10)]
        public System.Nullable<System.DateTime> CargoConstructionEndDate {
            get {
                return this.CargoConstructionEndDateField;
            }
            set {
                if ((this.CargoConstructionEndDateField.Equals(value) != true)) {
                    this.CargoConstructionEndDateField = value;
                    this.RaisePropertyChanged("CargoConstructionEndDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=11)]
        public double CargoOrderedCapacity {
            get {
                return this.CargoOrderedCapacityField;
            }
            set {
                if ((this.CargoOrderedCapacityField.Equals(value) != true)) {
                    this.CargoOrderedCapacityField = value;
                    this.RaisePropertyChanged("CargoOrderedCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=12)]
        public double CargoWeightCapacity {
            get {
                return this.CargoWeightCapacityField;
            }
            set {
                if ((this.CargoWeightCapacityField.Equals(value) != true)) {
                    this.CargoWeightCapacityField = value;
                    this.RaisePropertyChanged("CargoWeightCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=13)]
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
        
        [DataMemberAttribute(Order=14)]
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
        
        [DataMemberAttribute(Order=15)]
        public double Fuel100LLCapacity {
            get {
                return this.Fuel100LLCapacityField;
            }
            set {
                if ((this.Fuel100LLCapacityField.Equals(value) != true)) {
                    this.Fuel100LLCapacityField = value;
                    this.RaisePropertyChanged("Fuel100LLCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=16)]
        public System.Nullable<System.DateTime> Fuel100LLConstructionEndDate {
            get {
                return this.Fuel100LLConstructionEndDateField;
            }
            set {
                if ((this.Fuel100LLConstructionEndDateField.Equals(value) != true)) {
                    this.Fuel100LLConstructionEndDateField = value;
                    this.RaisePropertyChanged("Fuel100LLConstructionEndDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=17)]
        public double Fuel100LLOrderedCapacity {
            get {
                return this.Fuel100LLOrderedCapacityField;
            }
            set {
                if ((this.Fuel100LLOrderedCapacityField.Equals(value) != true)) {
                    this.Fuel100LLOrderedCapacityField = value;
                    this.RaisePropertyChanged("Fuel100LLOrderedCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=18)]
        public double Fuel100LLOrderedQuantity {
            get {
                return this.Fuel100LLOrderedQuantityField;
            }
            set {
                if ((this.Fuel100LLOrderedQuantityField.Equals(value) != true)) {
                    this.Fuel100LLOrderedQuantityField = value;
                    this.RaisePropertyChanged("Fuel100LLOrderedQuantity");
                }
            }
        }
        
        [DataMemberAttribute(Order=19)]
        public double Fuel100LLQuantity {
            get {
                return this.Fuel100LLQuantityField;
            }
            set {
                if ((this.Fuel100LLQuantityField.Equals(value) != true)) {
                    this.Fuel100LLQuantityField = value;
                    this.RaisePropertyChanged("Fuel100LLQuantity");
                }
            }
        }
        
        [DataMemberAttribute(Order=20)]
        public decimal Fuel100LLSellPrice {
            get {
                return this.Fuel100LLSellPriceField;
            }
            set {
                if ((this.Fuel100LLSellPriceField.Equals(value) != true)) {
                    this.Fuel100LLSellPriceField = value;
                    this.RaisePropertyChanged("Fuel100LLSellPrice");
                }
            }
        }
        
        [DataMemberAttribute(Order=21)]
        public System.Nullable<System.DateTime> FuelDeliveryDate {
            get {
                return this.FuelDeliveryDateField;
            }
            set {
                if ((this.FuelDeliveryDateField.Equals(value) != true)) {
                    this.FuelDeliveryDateField = value;
                    this.RaisePropertyChanged("FuelDeliveryDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=22)]
        public double FuelJetCapacity {
            get {
                return this.FuelJetCapacityField;
            }
            set {
                if ((this.FuelJetCapacityField.Equals(value) != true)) {
                    this.FuelJetCapacityField = value;
                    this.RaisePropertyChanged("FuelJetCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=23)]
        public System.Nullable<System.DateTime> FuelJetConstructionEndDate {
            get {
                return this.FuelJetConstructionEndDateField;
            }
            set {
                if ((this.FuelJetConstructionEndDateField.Equals(value) != true)) {
                    this.FuelJetConstructionEndDateField = value;
                    this.RaisePropertyChanged("FuelJetConstructionEndDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=24)]
        public double FuelJetOrderedCapacity {
            get {
                return this.FuelJetOrderedCapacityField;
            }
            set {
                if ((this.FuelJetOrderedCapacityField.Equals(value) != true)) {
                    this.FuelJetOrderedCapacityField = value;
                    this.RaisePropertyChanged("FuelJetOrderedCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=25)]
        public double FuelJetOrderedQuantity {
            get {
                return this.FuelJetOrderedQuantityField;
            }
            set {
                if ((this.FuelJetOrderedQuantityField.Equals(value) != true)) {
                    this.FuelJetOrderedQuantityField = value;
                    this.RaisePropertyChanged("FuelJetOrderedQuantity");
                }
            }
        }
        
        [DataMemberAttribute(Order=26)]
        public double FuelJetQuantity {
            get {
                return this.FuelJetQuantityField;
            }
            set {
                if ((this.FuelJetQuantityField.Equals(value) != true)) {
                    this.FuelJetQuantityField = value;
                    this.RaisePropertyChanged("FuelJetQuantity");
                }
            }
        }
        
        [DataMemberAttribute(Order=27)]
        public decimal FuelJetSellPrice {
            get {
                return this.FuelJetSellPriceField;
            }
            set {
                if ((this.FuelJetSellPriceField.Equals(value) != true)) {
                    this.FuelJetSellPriceField = value;
                    this.RaisePropertyChanged("FuelJetSellPrice");
                }
            }
        }
        
        [DataMemberAttribute(Order=28)]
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
        
        [DataMemberAttribute(Order=29)]
        public System.Nullable<System.DateTime> LastConstructionEndDate {
            get {
                return this.LastConstructionEndDateField;
            }
            set {
                if ((this.LastConstructionEndDateField.Equals(value) != true)) {
                    this.LastConstructionEndDateField = value;
                    this.RaisePropertyChanged("LastConstructionEndDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=30)]
        public System.Nullable<System.DateTime> LastWeeklyOwnershipPaymentDate {
            get {
                return this.LastWeeklyOwnershipPaymentDateField;
            }
            set {
                if ((this.LastWeeklyOwnershipPaymentDateField.Equals(value) != true)) {
                    this.LastWeeklyOwnershipPaymentDateField = value;
                    this.RaisePropertyChanged("LastWeeklyOwnershipPaymentDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=31)]
        public double MarkupWorkshopSelling {
            get {
                return this.MarkupWorkshopSellingField;
            }
            set {
                if ((this.MarkupWorkshopSellingField.Equals(value) != true)) {
                    this.MarkupWorkshopSellingField = value;
                    this.RaisePropertyChanged("MarkupWorkshopSelling");
                }
            }
        }
        
        [DataMemberAttribute(Order=32)]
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
        
        [DataMemberAttribute(Order=33)]
        public double SleepingCapacity {
            get {
                return this.SleepingCapacityField;
            }
            set {
                if ((this.SleepingCapacityField.Equals(value) != true)) {
                    this.SleepingCapacityField = value;
                    this.RaisePropertyChanged("SleepingCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=34)]
        public System.Nullable<System.DateTime> SleepingConstructionEndDate {
            get {
                return this.SleepingConstructionEndDateField;
            }
            set {
                if ((this.SleepingConstructionEndDateField.Equals(value) != true)) {
                    this.SleepingConstructionEndDateField = value;
                    this.RaisePropertyChanged("SleepingConstructionEndDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=35)]
        public double SleepingOrderedCapacity {
            get {
                return this.SleepingOrderedCapacityField;
            }
            set {
                if ((this.SleepingOrderedCapacityField.Equals(value) != true)) {
                    this.SleepingOrderedCapacityField = value;
                    this.RaisePropertyChanged("SleepingOrderedCapacity");
                }
            }
        }
        
        [DataMemberAttribute(Order=36)]
        public bool WorkshopAnnualHeavyJet {
            get {
                return this.WorkshopAnnualHeavyJetField;
            }
            set {
                if ((this.WorkshopAnnualHeavyJetField.Equals(value) != true)) {
                    this.WorkshopAnnualHeavyJetField = value;
                    this.RaisePropertyChanged("WorkshopAnnualHeavyJet");
                }
            }
        }
        
        [DataMemberAttribute(Order=37)]
        public bool WorkshopAnnualHelicopter {
            get {
                return this.WorkshopAnnualHelicopterField;
            }
            set {
                if ((this.WorkshopAnnualHelicopterField.Equals(value) != true)) {
                    this.WorkshopAnnualHelicopterField = value;
                    this.RaisePropertyChanged("WorkshopAnnualHelicopter");
                }
            }
        }
        
        [DataMemberAttribute(Order=38)]
        public bool WorkshopAnnualJet {
            get {
                return this.WorkshopAnnualJetField;
            }
            set {
                if ((this.WorkshopAnnualJetField.Equals(value) != true)) {
                    this.WorkshopAnnualJetField = value;
                    this.RaisePropertyChanged("WorkshopAnnualJet");
                }
            }
        }
        
        [DataMemberAttribute(Order=39)]
        public bool WorkshopAnnualMEP {
            get {
                return this.WorkshopAnnualMEPField;
            }
            set {
                if ((this.WorkshopAnnualMEPField.Equals(value) != true)) {
                    this.WorkshopAnnualMEPField = value;
                    this.RaisePropertyChanged("WorkshopAnnualMEP");
                }
            }
        }
        
        [DataMemberAttribute(Order=40)]
        public bool WorkshopAnnualSEP {
            get {
                return this.WorkshopAnnualSEPField;
            }
            set {
                if ((this.WorkshopAnnualSEPField.Equals(value) != true)) {
                    this.WorkshopAnnualSEPField = value;
                    this.RaisePropertyChanged("WorkshopAnnualSEP");
                }
            }
        }
        
        [DataMemberAttribute(Order=41)]
        public bool WorkshopAnnualTurboProp {
            get {
                return this.WorkshopAnnualTurboPropField;
            }
            set {
                if ((this.WorkshopAnnualTurboPropField.Equals(value) != true)) {
                    this.WorkshopAnnualTurboPropField = value;
                    this.RaisePropertyChanged("WorkshopAnnualTurboProp");
                }
            }
        }
        
        [DataMemberAttribute(Order=42)]
        public System.Nullable<System.DateTime> WorkshopConstructionEndDate {
            get {
                return this.WorkshopConstructionEndDateField;
            }
            set {
                if ((this.WorkshopConstructionEndDateField.Equals(value) != true)) {
                    this.WorkshopConstructionEndDateField = value;
                    this.RaisePropertyChanged("WorkshopConstructionEndDate");
                }
            }
        }
        
        [DataMemberAttribute(Order=43)]
        public bool WorkshopHeavyJet {
            get {
                return this.WorkshopHeavyJetField;
            }
            set {
                if ((this.WorkshopHeavyJetField.Equals(value) != true)) {
                    this.WorkshopHeavyJetField = value;
                    this.RaisePropertyChanged("WorkshopHeavyJet");
                }
            }
        }
        
        [DataMemberAttribute(Order=44)]
        public bool WorkshopHelicopter {
            get {
                return this.WorkshopHelicopterField;
            }
            set {
                if ((this.WorkshopHelicopterField.Equals(value) != true)) {
                    this.WorkshopHelicopterField = value;
                    this.RaisePropertyChanged("WorkshopHelicopter");
                }
            }
        }
        
        [DataMemberAttribute(Order=45)]
        public bool WorkshopJet {
            get {
                return this.WorkshopJetField;
            }
            set {
                if ((this.WorkshopJetField.Equals(value) != true)) {
                    this.WorkshopJetField = value;
                    this.RaisePropertyChanged("WorkshopJet");
                }
            }
        }
        
        [DataMemberAttribute(Order=46)]
        public bool WorkshopMEP {
            get {
                return this.WorkshopMEPField;
            }
            set {
                if ((this.WorkshopMEPField.Equals(value) != true)) {
                    this.WorkshopMEPField = value;
                    this.RaisePropertyChanged("WorkshopMEP");
                }
            }
        }
        
        [DataMemberAttribute(Order=47)]
        public bool WorkshopSEP {
            get {
                return this.WorkshopSEPField;
            }
            set {
                if ((this.WorkshopSEPField.Equals(value) != true)) {
                    this.WorkshopSEPField = value;
                    this.RaisePropertyChanged("WorkshopSEP");
                }
            }
        }
        
        [DataMemberAttribute(Order=48)]
        public bool WorkshopTurboProp {
            get {
                return this.WorkshopTurboPropField;
            }
            set {
                if ((this.WorkshopTurboPropField.Equals(value) != true)) {
                    this.WorkshopTurboPropField = value;
                    this.RaisePropertyChanged("WorkshopTurboProp");
                }
            }
        }
        
        [DataMemberAttribute(Order=49)]
        public bool WorkshopUnderConstruction {
            get {
                return this.WorkshopUnderConstructionField;
            }
            set {
                if ((this.WorkshopUnderConstructionField.Equals(value) != true)) {
                    this.WorkshopUnderConstructionField = value;
                    this.RaisePropertyChanged("WorkshopUnderConstruction");
                }
            }
        }
        
        [DataMemberAttribute(Order=50)]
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
        
        [DataMemberAttribute(Order=51)]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
