namespace BrariTec.Api {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftType", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AircraftType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AcceptsUnpavedRunwaysField;
        
        private System.Collections.Generic.List<AircraftAddon> AircraftAddonsField;
        
        private AircraftClass AircraftClassField;
        
        private System.Guid AircraftClassIdField;
        
        private string AircraftDataSheetUrlField;
        
        private int AirportMinSizeField;
        
        private bool AllowRefuelingDuringFlightField;
        
        private decimal BasepriceField;
        
        private AircraftTypeCostsData CostsDataField;
        
        private System.DateTime CreationDateField;
        
        private string DiscussionUrlField;
        
        private string DisplayNameField;
        
        private int EquipmentLevelField;
        
        private int FlightsCountField;
        
        private double FuelTotalCapacityInGallonsField;
        
        private bool GliderHasEngineField;
        
        private string HashField;
        
        private int HightimeAirframeField;
        
        private string ICAOField;
        
        private System.Guid IdField;
        
        private bool IsBusinessJetField;
        
        private bool IsDisabledField;
        
        private bool IsFighterField;
        
        private System.Nullable<System.DateTime> LastModerationDateField;
        
        private double LuxeFactorField;
        
        private int MinRunwayLengthField;
        
        private string ModerationCommentField;
        
        private double StandardSeatWeightField;
        
        private int TimeBetweenOverhaulField;
        
        private string TypeNameField;
        
        private double designSpeedVCField;
        
        private double designSpeedVS0Field;
        
        private double designSpeedVS1Field;
        
        private int emptyWeightField;
        
        private short engineTypeField;
        
        private int estimatedCruiseFFField;
        
        private int fuelTypeField;
        
        private int maximumCargoWeightField;
        
        private int maximumGrossWeightField;
        
        private double maximumRangeInHourField;
        
        private double maximumRangeInNMField;
        
        private bool needsCopilotField;
        
        private int numberOfEnginesField;
        
        private int seatsField;
        
        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool AcceptsUnpavedRunways {
            get {
                return this.AcceptsUnpavedRunwaysField;
            }
            set {
                if ((this.AcceptsUnpavedRunwaysField.Equals(value) != true)) {
                    this.AcceptsUnpavedRunwaysField = value;
                    this.RaisePropertyChanged("AcceptsUnpavedRunways");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Collections.Generic.List<AircraftAddon> AircraftAddons {
            get {
                return this.AircraftAddonsField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftAddonsField, value) != true)) {
                    this.AircraftAddonsField = value;
                    this.RaisePropertyChanged("AircraftAddons");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public AircraftClass AircraftClass {
            get {
                return this.AircraftClassField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftClassField, value) != true)) {
                    this.AircraftClassField = value;
                    this.RaisePropertyChanged("AircraftClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int AirportMinSize {
            get {
                return this.AirportMinSizeField;
            }
            set {
                if ((this.AirportMinSizeField.Equals(value) != true)) {
                    this.AirportMinSizeField = value;
                    this.RaisePropertyChanged("AirportMinSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool AllowRefuelingDuringFlight {
            get {
                return this.AllowRefuelingDuringFlightField;
            }
            set {
                if ((this.AllowRefuelingDuringFlightField.Equals(value) != true)) {
                    this.AllowRefuelingDuringFlightField = value;
                    this.RaisePropertyChanged("AllowRefuelingDuringFlight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public decimal Baseprice {
            get {
                return this.BasepriceField;
            }
            set {
                if ((this.BasepriceField.Equals(value) != true)) {
                    this.BasepriceField = value;
                    this.RaisePropertyChanged("Baseprice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public AircraftTypeCostsData CostsData {
            get {
                return this.CostsDataField;
            }
            set {
                if ((object.ReferenceEquals(this.CostsDataField, value) != true)) {
                    this.CostsDataField = value;
                    this.RaisePropertyChanged("CostsData");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int EquipmentLevel {
            get {
                return this.EquipmentLevelField;
            }
            set {
                if ((this.EquipmentLevelField.Equals(value) != true)) {
                    this.EquipmentLevelField = value;
                    this.RaisePropertyChanged("EquipmentLevel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public bool GliderHasEngine {
            get {
                return this.GliderHasEngineField;
            }
            set {
                if ((this.GliderHasEngineField.Equals(value) != true)) {
                    this.GliderHasEngineField = value;
                    this.RaisePropertyChanged("GliderHasEngine");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public int HightimeAirframe {
            get {
                return this.HightimeAirframeField;
            }
            set {
                if ((this.HightimeAirframeField.Equals(value) != true)) {
                    this.HightimeAirframeField = value;
                    this.RaisePropertyChanged("HightimeAirframe");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string ICAO {
            get {
                return this.ICAOField;
            }
            set {
                if ((object.ReferenceEquals(this.ICAOField, value) != true)) {
                    this.ICAOField = value;
                    this.RaisePropertyChanged("ICAO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public bool IsBusinessJet {
            get {
                return this.IsBusinessJetField;
            }
            set {
                if ((this.IsBusinessJetField.Equals(value) != true)) {
                    this.IsBusinessJetField = value;
                    this.RaisePropertyChanged("IsBusinessJet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public bool IsFighter {
            get {
                return this.IsFighterField;
            }
            set {
                if ((this.IsFighterField.Equals(value) != true)) {
                    this.IsFighterField = value;
                    this.RaisePropertyChanged("IsFighter");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public double LuxeFactor {
            get {
                return this.LuxeFactorField;
            }
            set {
                if ((this.LuxeFactorField.Equals(value) != true)) {
                    this.LuxeFactorField = value;
                    this.RaisePropertyChanged("LuxeFactor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public int MinRunwayLength {
            get {
                return this.MinRunwayLengthField;
            }
            set {
                if ((this.MinRunwayLengthField.Equals(value) != true)) {
                    this.MinRunwayLengthField = value;
                    this.RaisePropertyChanged("MinRunwayLength");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public double StandardSeatWeight {
            get {
                return this.StandardSeatWeightField;
            }
            set {
                if ((this.StandardSeatWeightField.Equals(value) != true)) {
                    this.StandardSeatWeightField = value;
                    this.RaisePropertyChanged("StandardSeatWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public int TimeBetweenOverhaul {
            get {
                return this.TimeBetweenOverhaulField;
            }
            set {
                if ((this.TimeBetweenOverhaulField.Equals(value) != true)) {
                    this.TimeBetweenOverhaulField = value;
                    this.RaisePropertyChanged("TimeBetweenOverhaul");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public int maximumCargoWeight {
            get {
                return this.maximumCargoWeightField;
            }
            set {
                if ((this.maximumCargoWeightField.Equals(value) != true)) {
                    this.maximumCargoWeightField = value;
                    this.RaisePropertyChanged("maximumCargoWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public double maximumRangeInHour {
            get {
                return this.maximumRangeInHourField;
            }
            set {
                if ((this.maximumRangeInHourField.Equals(value) != true)) {
                    this.maximumRangeInHourField = value;
                    this.RaisePropertyChanged("maximumRangeInHour");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public double maximumRangeInNM {
            get {
                return this.maximumRangeInNMField;
            }
            set {
                if ((this.maximumRangeInNMField.Equals(value) != true)) {
                    this.maximumRangeInNMField = value;
                    this.RaisePropertyChanged("maximumRangeInNM");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public bool needsCopilot {
            get {
                return this.needsCopilotField;
            }
            set {
                if ((this.needsCopilotField.Equals(value) != true)) {
                    this.needsCopilotField = value;
                    this.RaisePropertyChanged("needsCopilot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public int seats {
            get {
                return this.seatsField;
            }
            set {
                if ((this.seatsField.Equals(value) != true)) {
                    this.seatsField = value;
                    this.RaisePropertyChanged("seats");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftTypeChangeRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AircraftTypeChangeRequest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AcceptedField;
        
        private AircraftClass AircraftClassField;
        
        private System.Guid AircraftClassIdField;
        
        private AircraftType AircraftTypeField;
        
        private System.Guid AircraftTypeIdField;
        
        private System.DateTime CreationDateField;
        
        private double DesignSpeedVS0Field;
        
        private bool DisableAircraftField;
        
        private string DisableReasonField;
        
        private string DisplayNameField;
        
        private int FuelTypeField;
        
        private System.Guid IdField;
        
        private int MaximumCargoWeightField;
        
        private bool ModeratedField;
        
        private System.Nullable<System.DateTime> ModerationDateField;
        
        private bool NeedsCopilotField;
        
        private int SeatsField;
        
        private string SourceField;
        
        private System.Guid UserIdField;
        
        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool Accepted {
            get {
                return this.AcceptedField;
            }
            set {
                if ((this.AcceptedField.Equals(value) != true)) {
                    this.AcceptedField = value;
                    this.RaisePropertyChanged("Accepted");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public AircraftClass AircraftClass {
            get {
                return this.AircraftClassField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftClassField, value) != true)) {
                    this.AircraftClassField = value;
                    this.RaisePropertyChanged("AircraftClass");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public AircraftType AircraftType {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double DesignSpeedVS0 {
            get {
                return this.DesignSpeedVS0Field;
            }
            set {
                if ((this.DesignSpeedVS0Field.Equals(value) != true)) {
                    this.DesignSpeedVS0Field = value;
                    this.RaisePropertyChanged("DesignSpeedVS0");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool DisableAircraft {
            get {
                return this.DisableAircraftField;
            }
            set {
                if ((this.DisableAircraftField.Equals(value) != true)) {
                    this.DisableAircraftField = value;
                    this.RaisePropertyChanged("DisableAircraft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string DisableReason {
            get {
                return this.DisableReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.DisableReasonField, value) != true)) {
                    this.DisableReasonField = value;
                    this.RaisePropertyChanged("DisableReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int FuelType {
            get {
                return this.FuelTypeField;
            }
            set {
                if ((this.FuelTypeField.Equals(value) != true)) {
                    this.FuelTypeField = value;
                    this.RaisePropertyChanged("FuelType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int MaximumCargoWeight {
            get {
                return this.MaximumCargoWeightField;
            }
            set {
                if ((this.MaximumCargoWeightField.Equals(value) != true)) {
                    this.MaximumCargoWeightField = value;
                    this.RaisePropertyChanged("MaximumCargoWeight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool Moderated {
            get {
                return this.ModeratedField;
            }
            set {
                if ((this.ModeratedField.Equals(value) != true)) {
                    this.ModeratedField = value;
                    this.RaisePropertyChanged("Moderated");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.Nullable<System.DateTime> ModerationDate {
            get {
                return this.ModerationDateField;
            }
            set {
                if ((this.ModerationDateField.Equals(value) != true)) {
                    this.ModerationDateField = value;
                    this.RaisePropertyChanged("ModerationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public bool NeedsCopilot {
            get {
                return this.NeedsCopilotField;
            }
            set {
                if ((this.NeedsCopilotField.Equals(value) != true)) {
                    this.NeedsCopilotField = value;
                    this.RaisePropertyChanged("NeedsCopilot");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int Seats {
            get {
                return this.SeatsField;
            }
            set {
                if ((this.SeatsField.Equals(value) != true)) {
                    this.SeatsField = value;
                    this.RaisePropertyChanged("Seats");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string Source {
            get {
                return this.SourceField;
            }
            set {
                if ((object.ReferenceEquals(this.SourceField, value) != true)) {
                    this.SourceField = value;
                    this.RaisePropertyChanged("Source");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Guid UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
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
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftTypeCostsData", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AircraftTypeCostsData : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private decimal BasePriceField;
        
        private decimal LeaseStartCostField;
        
        private decimal RentBondCostField;
        
        private decimal RentHourCostField;
        
        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public decimal BasePrice {
            get {
                return this.BasePriceField;
            }
            set {
                if ((this.BasePriceField.Equals(value) != true)) {
                    this.BasePriceField = value;
                    this.RaisePropertyChanged("BasePrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public decimal LeaseStartCost {
            get {
                return this.LeaseStartCostField;
            }
            set {
                if ((this.LeaseStartCostField.Equals(value) != true)) {
                    this.LeaseStartCostField = value;
                    this.RaisePropertyChanged("LeaseStartCost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public decimal RentBondCost {
            get {
                return this.RentBondCostField;
            }
            set {
                if ((this.RentBondCostField.Equals(value) != true)) {
                    this.RentBondCostField = value;
                    this.RaisePropertyChanged("RentBondCost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public decimal RentHourCost {
            get {
                return this.RentHourCostField;
            }
            set {
                if ((this.RentHourCostField.Equals(value) != true)) {
                    this.RentHourCostField = value;
                    this.RaisePropertyChanged("RentHourCost");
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
