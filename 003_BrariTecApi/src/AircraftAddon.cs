namespace BrariTec.Api {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftAddon", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public partial class AircraftAddon : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AddonUrlField;
        
        private string AirFileNameField;
        
        private string AircraftDataSheetUrlField;
        
        private BrariTec.Api.AircraftType AircraftTypeField;
        
        private System.Guid AircraftTypeIdField;
        
        private int ComputedMaxPayloadField;
        
        private int ComputedSeatsField;
        
        private double ConsolidatedDesignSpeedVCField;
        
        private double ConsolidatedEstimatedCruiseFFField;
        
        private System.Nullable<System.DateTime> ConsolidationDeprecatedFlightsDateField;
        
        private System.Nullable<System.Guid> CreatedByUserIdField;
        
        private System.DateTime CreationDateField;
        
        private bool DisableAutoSetField;
        
        private bool DisableAutoSetFuelField;
        
        private bool DisableAutoSetPayloadField;
        
        private bool DisableHardLandingField;
        
        private string DiscussionUrlField;
        
        private string DisplayNameField;
        
        private System.Nullable<int> EmptyWeightMaxField;
        
        private System.Nullable<int> EmptyWeightMinField;
        
        private bool EnableAutoConsolidationField;
        
        private int FlightsCountField;
        
        private System.Collections.Generic.List<BrariTec.Api.AircraftAddonFuelTank> FuelTanksField;
        
        private double FuelTotalCapacityInGallonsField;
        
        private string HashField;
        
        private System.Guid IdField;
        
        private bool IsDisabledField;
        
        private bool IsVanillaField;
        
        private System.Nullable<System.DateTime> LastModerationDateField;
        
        private System.Nullable<System.DateTime> LastTestFlightDateField;
        
        private string ModerationCommentField;
        
        private int ProposedMaxPayloadField;
        
        private int ProposedSeatsField;
        
        private string SimVersionDisplayField;
        
        private string SimVersionShortDisplayField;
        
        private bool TestedByUserField;
        
        private string TypeNameField;
        
        private double designSpeedVCField;
        
        private double designSpeedVS0Field;
        
        private double designSpeedVS1Field;
        
        private int emptyWeightField;
        
        private short engineTypeField;
        
        private int estimatedCruiseFFField;
        
        private int fuelTypeField;
        
        private int maximumGrossWeightField;
        
        private int numberOfEnginesField;
        
        private short simulatorVersionField;
        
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
        public string AddonUrl {
            get {
                return this.AddonUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.AddonUrlField, value) != true)) {
                    this.AddonUrlField = value;
                    this.RaisePropertyChanged("AddonUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string AirFileName {
            get {
                return this.AirFileNameField;
            }
            set {
                if ((object.ReferenceEquals(this.AirFileNameField, value) != true)) {
                    this.AirFileNameField = value;
                    this.RaisePropertyChanged("AirFileName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string AircraftDataSheetUrl {
            get {
                return this.AircraftDataSheetUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftDataSheetUrlField, value) != true)) {
                    this.AircraftDataSheetUrlField = value;
                    this.RaisePropertyChanged("AircraftDataSheetUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int ComputedMaxPayload {
            get {
                return this.ComputedMaxPayloadField;
            }
            set {
                if ((this.ComputedMaxPayloadField.Equals(value) != true)) {
                    this.ComputedMaxPayloadField = value;
                    this.RaisePropertyChanged("ComputedMaxPayload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int ComputedSeats {
            get {
                return this.ComputedSeatsField;
            }
            set {
                if ((this.ComputedSeatsField.Equals(value) != true)) {
                    this.ComputedSeatsField = value;
                    this.RaisePropertyChanged("ComputedSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public double ConsolidatedDesignSpeedVC {
            get {
                return this.ConsolidatedDesignSpeedVCField;
            }
            set {
                if ((this.ConsolidatedDesignSpeedVCField.Equals(value) != true)) {
                    this.ConsolidatedDesignSpeedVCField = value;
                    this.RaisePropertyChanged("ConsolidatedDesignSpeedVC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public double ConsolidatedEstimatedCruiseFF {
            get {
                return this.ConsolidatedEstimatedCruiseFFField;
            }
            set {
                if ((this.ConsolidatedEstimatedCruiseFFField.Equals(value) != true)) {
                    this.ConsolidatedEstimatedCruiseFFField = value;
                    this.RaisePropertyChanged("ConsolidatedEstimatedCruiseFF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<System.DateTime> ConsolidationDeprecatedFlightsDate {
            get {
                return this.ConsolidationDeprecatedFlightsDateField;
            }
            set {
                if ((this.ConsolidationDeprecatedFlightsDateField.Equals(value) != true)) {
                    this.ConsolidationDeprecatedFlightsDateField = value;
                    this.RaisePropertyChanged("ConsolidationDeprecatedFlightsDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<System.Guid> CreatedByUserId {
            get {
                return this.CreatedByUserIdField;
            }
            set {
                if ((this.CreatedByUserIdField.Equals(value) != true)) {
                    this.CreatedByUserIdField = value;
                    this.RaisePropertyChanged("CreatedByUserId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public bool DisableAutoSet {
            get {
                return this.DisableAutoSetField;
            }
            set {
                if ((this.DisableAutoSetField.Equals(value) != true)) {
                    this.DisableAutoSetField = value;
                    this.RaisePropertyChanged("DisableAutoSet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool DisableAutoSetFuel {
            get {
                return this.DisableAutoSetFuelField;
            }
            set {
                if ((this.DisableAutoSetFuelField.Equals(value) != true)) {
                    this.DisableAutoSetFuelField = value;
                    this.RaisePropertyChanged("DisableAutoSetFuel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public bool DisableAutoSetPayload {
            get {
                return this.DisableAutoSetPayloadField;
            }
            set {
                if ((this.DisableAutoSetPayloadField.Equals(value) != true)) {
                    this.DisableAutoSetPayloadField = value;
                    this.RaisePropertyChanged("DisableAutoSetPayload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public bool DisableHardLanding {
            get {
                return this.DisableHardLandingField;
            }
            set {
                if ((this.DisableHardLandingField.Equals(value) != true)) {
                    this.DisableHardLandingField = value;
                    this.RaisePropertyChanged("DisableHardLanding");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string DiscussionUrl {
            get {
                return this.DiscussionUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.DiscussionUrlField, value) != true)) {
                    this.DiscussionUrlField = value;
                    this.RaisePropertyChanged("DiscussionUrl");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string DisplayName {
            get {
                return this.DisplayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                    this.DisplayNameField = value;
                    this.RaisePropertyChanged("DisplayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Nullable<int> EmptyWeightMax {
            get {
                return this.EmptyWeightMaxField;
            }
            set {
                if ((this.EmptyWeightMaxField.Equals(value) != true)) {
                    this.EmptyWeightMaxField = value;
                    this.RaisePropertyChanged("EmptyWeightMax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<int> EmptyWeightMin {
            get {
                return this.EmptyWeightMinField;
            }
            set {
                if ((this.EmptyWeightMinField.Equals(value) != true)) {
                    this.EmptyWeightMinField = value;
                    this.RaisePropertyChanged("EmptyWeightMin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public bool EnableAutoConsolidation {
            get {
                return this.EnableAutoConsolidationField;
            }
            set {
                if ((this.EnableAutoConsolidationField.Equals(value) != true)) {
                    this.EnableAutoConsolidationField = value;
                    this.RaisePropertyChanged("EnableAutoConsolidation");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public int FlightsCount {
            get {
                return this.FlightsCountField;
            }
            set {
                if ((this.FlightsCountField.Equals(value) != true)) {
                    this.FlightsCountField = value;
                    this.RaisePropertyChanged("FlightsCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public System.Collections.Generic.List<BrariTec.Api.AircraftAddonFuelTank> FuelTanks {
            get {
                return this.FuelTanksField;
            }
            set {
                if ((object.ReferenceEquals(this.FuelTanksField, value) != true)) {
                    this.FuelTanksField = value;
                    this.RaisePropertyChanged("FuelTanks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public double FuelTotalCapacityInGallons {
            get {
                return this.FuelTotalCapacityInGallonsField;
            }
            set {
                if ((this.FuelTotalCapacityInGallonsField.Equals(value) != true)) {
                    this.FuelTotalCapacityInGallonsField = value;
                    this.RaisePropertyChanged("FuelTotalCapacityInGallons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string Hash {
            get {
                return this.HashField;
            }
            set {
                if ((object.ReferenceEquals(this.HashField, value) != true)) {
                    this.HashField = value;
                    this.RaisePropertyChanged("Hash");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public bool IsDisabled {
            get {
                return this.IsDisabledField;
            }
            set {
                if ((this.IsDisabledField.Equals(value) != true)) {
                    this.IsDisabledField = value;
                    this.RaisePropertyChanged("IsDisabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public bool IsVanilla {
            get {
                return this.IsVanillaField;
            }
            set {
                if ((this.IsVanillaField.Equals(value) != true)) {
                    this.IsVanillaField = value;
                    this.RaisePropertyChanged("IsVanilla");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public System.Nullable<System.DateTime> LastModerationDate {
            get {
                return this.LastModerationDateField;
            }
            set {
                if ((this.LastModerationDateField.Equals(value) != true)) {
                    this.LastModerationDateField = value;
                    this.RaisePropertyChanged("LastModerationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public System.Nullable<System.DateTime> LastTestFlightDate {
            get {
                return this.LastTestFlightDateField;
            }
            set {
                if ((this.LastTestFlightDateField.Equals(value) != true)) {
                    this.LastTestFlightDateField = value;
                    this.RaisePropertyChanged("LastTestFlightDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string ModerationComment {
            get {
                return this.ModerationCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.ModerationCommentField, value) != true)) {
                    this.ModerationCommentField = value;
                    this.RaisePropertyChanged("ModerationComment");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public int ProposedMaxPayload {
            get {
                return this.ProposedMaxPayloadField;
            }
            set {
                if ((this.ProposedMaxPayloadField.Equals(value) != true)) {
                    this.ProposedMaxPayloadField = value;
                    this.RaisePropertyChanged("ProposedMaxPayload");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public int ProposedSeats {
            get {
                return this.ProposedSeatsField;
            }
            set {
                if ((this.ProposedSeatsField.Equals(value) != true)) {
                    this.ProposedSeatsField = value;
                    this.RaisePropertyChanged("ProposedSeats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public string SimVersionDisplay {
            get {
                return this.SimVersionDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.SimVersionDisplayField, value) != true)) {
                    this.SimVersionDisplayField = value;
                    this.RaisePropertyChanged("SimVersionDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public string SimVersionShortDisplay {
            get {
                return this.SimVersionShortDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.SimVersionShortDisplayField, value) != true)) {
                    this.SimVersionShortDisplayField = value;
                    this.RaisePropertyChanged("SimVersionShortDisplay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public bool TestedByUser {
            get {
                return this.TestedByUserField;
            }
            set {
                if ((this.TestedByUserField.Equals(value) != true)) {
                    this.TestedByUserField = value;
                    this.RaisePropertyChanged("TestedByUser");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public string TypeName {
            get {
                return this.TypeNameField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeNameField, value) != true)) {
                    this.TypeNameField = value;
                    this.RaisePropertyChanged("TypeName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public double designSpeedVC {
            get {
                return this.designSpeedVCField;
            }
            set {
                if ((this.designSpeedVCField.Equals(value) != true)) {
                    this.designSpeedVCField = value;
                    this.RaisePropertyChanged("designSpeedVC");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public double designSpeedVS0 {
            get {
                return this.designSpeedVS0Field;
            }
            set {
                if ((this.designSpeedVS0Field.Equals(value) != true)) {
                    this.designSpeedVS0Field = value;
                    this.RaisePropertyChanged("designSpeedVS0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public double designSpeedVS1 {
            get {
                return this.designSpeedVS1Field;
            }
            set {
                if ((this.designSpeedVS1Field.Equals(value) != true)) {
                    this.designSpeedVS1Field = value;
                    this.RaisePropertyChanged("designSpeedVS1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public int emptyWeight {
            get {
                return this.emptyWeightField;
            }
            set {
                if ((this.emptyWeightField.Equals(value) != true)) {
                    this.emptyWeightField = value;
                    this.RaisePropertyChanged("emptyWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public short engineType {
            get {
                return this.engineTypeField;
            }
            set {
                if ((this.engineTypeField.Equals(value) != true)) {
                    this.engineTypeField = value;
                    this.RaisePropertyChanged("engineType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public int estimatedCruiseFF {
            get {
                return this.estimatedCruiseFFField;
            }
            set {
                if ((this.estimatedCruiseFFField.Equals(value) != true)) {
                    this.estimatedCruiseFFField = value;
                    this.RaisePropertyChanged("estimatedCruiseFF");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public int fuelType {
            get {
                return this.fuelTypeField;
            }
            set {
                if ((this.fuelTypeField.Equals(value) != true)) {
                    this.fuelTypeField = value;
                    this.RaisePropertyChanged("fuelType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public int maximumGrossWeight {
            get {
                return this.maximumGrossWeightField;
            }
            set {
                if ((this.maximumGrossWeightField.Equals(value) != true)) {
                    this.maximumGrossWeightField = value;
                    this.RaisePropertyChanged("maximumGrossWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public int numberOfEngines {
            get {
                return this.numberOfEnginesField;
            }
            set {
                if ((this.numberOfEnginesField.Equals(value) != true)) {
                    this.numberOfEnginesField = value;
                    this.RaisePropertyChanged("numberOfEngines");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public short simulatorVersion {
            get {
                return this.simulatorVersionField;
            }
            set {
                if ((this.simulatorVersionField.Equals(value) != true)) {
                    this.simulatorVersionField = value;
                    this.RaisePropertyChanged("simulatorVersion");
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
