namespace BrariTec.Api.Auth {
    using System.Runtime.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftAddon", Namespace="http://braritec.company/")]
    public class AircraftAddon : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IdField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string HashField;
        
        private System.Guid AircraftTypeIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private BrariTec.Api.Auth.AircraftType AircraftTypeField;
        
        private System.DateTime CreationDateField;
        
        private System.Nullable<System.DateTime> LastModerationDateField;
        
        private double FuelTotalCapacityInGallonsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeNameField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AirFileNameField;
        
        private short simulatorVersionField;
        
        private int emptyWeightField;
        
        private int maximumGrossWeightField;
        
        private int estimatedCruiseFFField;
        
        private short engineTypeField;
        
        private int numberOfEnginesField;
        
        private int fuelTypeField;
        
        private double designSpeedVS0Field;
        
        private double designSpeedVS1Field;
        
        private double designSpeedVCField;
        
        private bool IsDisabledField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ModerationCommentField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AircraftDataSheetUrlField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AddonUrlField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DiscussionUrlField;
        
        private bool IsVanillaField;
        
        private System.Nullable<System.Guid> CreatedByUserIdField;
        
        private bool TestedByUserField;
        
        private System.Nullable<System.DateTime> LastTestFlightDateField;
        
        private double ConsolidatedDesignSpeedVCField;
        
        private double ConsolidatedEstimatedCruiseFFField;
        
        private bool EnableAutoConsolidationField;
        
        private System.Nullable<System.DateTime> ConsolidationDeprecatedFlightsDateField;
        
        private int ComputedMaxPayloadField;
        
        private int ComputedSeatsField;
        
        private int ProposedSeatsField;
        
        private int ProposedMaxPayloadField;
        
        private int FlightsCountField;
        
        private bool DisableHardLandingField;
        
        private bool DisableAutoSetField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SimVersionShortDisplayField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SimVersionDisplayField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public BrariTec.Api.Auth.AircraftType AircraftType {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=6)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=15)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=17)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=18)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=20)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=22)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=23)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=25)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=26)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=27)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=28)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=29)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=30)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=31)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=32)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=33)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=34)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=35)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=36)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=37)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=38)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(IsRequired=true, Order=39)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=40)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=41)]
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
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
