namespace BrariTec.Api {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Container", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Container : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private decimal BuyContractsPricePerUnitField;
        
        private int BuyContractsWantedQuantityField;
        
        private int ConstructionIndustryPointsCostField;
        
        private double CurrentMerchandiseDecayField;
        
        private bool DisplaySceneryInSimField;
        
        private bool EnableAlertsField;
        
        private string EventsField;
        
        private System.Nullable<System.Guid> FactoryIdField;
        
        private bool HasIllimitedCapacityField;
        
        private double HeadingField;
        
        private System.Guid IdField;
        
        private System.Nullable<System.Guid> InputMachineIdField;
        
        private System.Collections.Generic.List<BrariTec.Api.Connector> InputsField;
        
        private bool IsFactoryInputField;
        
        private bool IsFactoryOutputField;
        
        private System.Nullable<System.DateTime> LastDecayDateField;
        
        private double LatitudeField;
        
        private int LevelField;
        
        private double LongitudeField;
        
        private BrariTec.Api.Merchandise MerchandiseField;
        
        private System.Nullable<System.Guid> MerchandiseIdField;
        
        private int MerchandiseMaxQuantityField;
        
        private int MerchandiseQuantityField;
        
        private BrariTec.Api.MerchandiseType MerchandiseTypeField;
        
        private System.Nullable<System.Guid> MerchandiseTypeIdField;
        
        private System.Collections.Generic.List<BrariTec.Api.Merchandise> MerchandisesField;
        
        private string NameField;
        
        private System.Nullable<System.DateTime> NextDecayDateField;
        
        private BrariTec.Api.FBO OutputFBOField;
        
        private System.Nullable<System.Guid> OutputFBOIdField;
        
        private System.Nullable<System.Guid> OutputMachineIdField;
        
        private BrariTec.Api.OutputMode OutputModeField;
        
        private bool OutputTradingHallAutoSellToSystemField;
        
        private decimal OutputTradingHallPricePerUnitField;
        
        private BrariTec.Api.Airport OutputTransportAirportField;
        
        private System.Nullable<System.Guid> OutputTransportAirportIdField;
        
        private int OutputTransportThresholdQuantityField;
        
        private System.Collections.Generic.List<BrariTec.Api.Connector> OutputsField;
        
        private int PosXField;
        
        private int PosYField;
        
        private bool ProposeBuyContractsField;
        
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
        public decimal BuyContractsPricePerUnit {
            get {
                return this.BuyContractsPricePerUnitField;
            }
            set {
                if ((this.BuyContractsPricePerUnitField.Equals(value) != true)) {
                    this.BuyContractsPricePerUnitField = value;
                    this.RaisePropertyChanged("BuyContractsPricePerUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int BuyContractsWantedQuantity {
            get {
                return this.BuyContractsWantedQuantityField;
            }
            set {
                if ((this.BuyContractsWantedQuantityField.Equals(value) != true)) {
                    this.BuyContractsWantedQuantityField = value;
                    this.RaisePropertyChanged("BuyContractsWantedQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int ConstructionIndustryPointsCost {
            get {
                return this.ConstructionIndustryPointsCostField;
            }
            set {
                if ((this.ConstructionIndustryPointsCostField.Equals(value) != true)) {
                    this.ConstructionIndustryPointsCostField = value;
                    this.RaisePropertyChanged("ConstructionIndustryPointsCost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double CurrentMerchandiseDecay {
            get {
                return this.CurrentMerchandiseDecayField;
            }
            set {
                if ((this.CurrentMerchandiseDecayField.Equals(value) != true)) {
                    this.CurrentMerchandiseDecayField = value;
                    this.RaisePropertyChanged("CurrentMerchandiseDecay");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public bool DisplaySceneryInSim {
            get {
                return this.DisplaySceneryInSimField;
            }
            set {
                if ((this.DisplaySceneryInSimField.Equals(value) != true)) {
                    this.DisplaySceneryInSimField = value;
                    this.RaisePropertyChanged("DisplaySceneryInSim");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool EnableAlerts {
            get {
                return this.EnableAlertsField;
            }
            set {
                if ((this.EnableAlertsField.Equals(value) != true)) {
                    this.EnableAlertsField = value;
                    this.RaisePropertyChanged("EnableAlerts");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string Events {
            get {
                return this.EventsField;
            }
            set {
                if ((object.ReferenceEquals(this.EventsField, value) != true)) {
                    this.EventsField = value;
                    this.RaisePropertyChanged("Events");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<System.Guid> FactoryId {
            get {
                return this.FactoryIdField;
            }
            set {
                if ((this.FactoryIdField.Equals(value) != true)) {
                    this.FactoryIdField = value;
                    this.RaisePropertyChanged("FactoryId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool HasIllimitedCapacity {
            get {
                return this.HasIllimitedCapacityField;
            }
            set {
                if ((this.HasIllimitedCapacityField.Equals(value) != true)) {
                    this.HasIllimitedCapacityField = value;
                    this.RaisePropertyChanged("HasIllimitedCapacity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.Guid> InputMachineId {
            get {
                return this.InputMachineIdField;
            }
            set {
                if ((this.InputMachineIdField.Equals(value) != true)) {
                    this.InputMachineIdField = value;
                    this.RaisePropertyChanged("InputMachineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Collections.Generic.List<BrariTec.Api.Connector> Inputs {
            get {
                return this.InputsField;
            }
            set {
                if ((object.ReferenceEquals(this.InputsField, value) != true)) {
                    this.InputsField = value;
                    this.RaisePropertyChanged("Inputs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public bool IsFactoryInput {
            get {
                return this.IsFactoryInputField;
            }
            set {
                if ((this.IsFactoryInputField.Equals(value) != true)) {
                    this.IsFactoryInputField = value;
                    this.RaisePropertyChanged("IsFactoryInput");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public bool IsFactoryOutput {
            get {
                return this.IsFactoryOutputField;
            }
            set {
                if ((this.IsFactoryOutputField.Equals(value) != true)) {
                    this.IsFactoryOutputField = value;
                    this.RaisePropertyChanged("IsFactoryOutput");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<System.DateTime> LastDecayDate {
            get {
                return this.LastDecayDateField;
            }
            set {
                if ((this.LastDecayDateField.Equals(value) != true)) {
                    this.LastDecayDateField = value;
                    this.RaisePropertyChanged("LastDecayDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public int Level {
            get {
                return this.LevelField;
            }
            set {
                if ((this.LevelField.Equals(value) != true)) {
                    this.LevelField = value;
                    this.RaisePropertyChanged("Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public BrariTec.Api.Merchandise Merchandise {
            get {
                return this.MerchandiseField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchandiseField, value) != true)) {
                    this.MerchandiseField = value;
                    this.RaisePropertyChanged("Merchandise");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<System.Guid> MerchandiseId {
            get {
                return this.MerchandiseIdField;
            }
            set {
                if ((this.MerchandiseIdField.Equals(value) != true)) {
                    this.MerchandiseIdField = value;
                    this.RaisePropertyChanged("MerchandiseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public int MerchandiseMaxQuantity {
            get {
                return this.MerchandiseMaxQuantityField;
            }
            set {
                if ((this.MerchandiseMaxQuantityField.Equals(value) != true)) {
                    this.MerchandiseMaxQuantityField = value;
                    this.RaisePropertyChanged("MerchandiseMaxQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public int MerchandiseQuantity {
            get {
                return this.MerchandiseQuantityField;
            }
            set {
                if ((this.MerchandiseQuantityField.Equals(value) != true)) {
                    this.MerchandiseQuantityField = value;
                    this.RaisePropertyChanged("MerchandiseQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public BrariTec.Api.MerchandiseType MerchandiseType {
            get {
                return this.MerchandiseTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchandiseTypeField, value) != true)) {
                    this.MerchandiseTypeField = value;
                    this.RaisePropertyChanged("MerchandiseType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public System.Nullable<System.Guid> MerchandiseTypeId {
            get {
                return this.MerchandiseTypeIdField;
            }
            set {
                if ((this.MerchandiseTypeIdField.Equals(value) != true)) {
                    this.MerchandiseTypeIdField = value;
                    this.RaisePropertyChanged("MerchandiseTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public System.Collections.Generic.List<BrariTec.Api.Merchandise> Merchandises {
            get {
                return this.MerchandisesField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchandisesField, value) != true)) {
                    this.MerchandisesField = value;
                    this.RaisePropertyChanged("Merchandises");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Nullable<System.DateTime> NextDecayDate {
            get {
                return this.NextDecayDateField;
            }
            set {
                if ((this.NextDecayDateField.Equals(value) != true)) {
                    this.NextDecayDateField = value;
                    this.RaisePropertyChanged("NextDecayDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public BrariTec.Api.FBO OutputFBO {
            get {
                return this.OutputFBOField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputFBOField, value) != true)) {
                    this.OutputFBOField = value;
                    this.RaisePropertyChanged("OutputFBO");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public System.Nullable<System.Guid> OutputFBOId {
            get {
                return this.OutputFBOIdField;
            }
            set {
                if ((this.OutputFBOIdField.Equals(value) != true)) {
                    this.OutputFBOIdField = value;
                    this.RaisePropertyChanged("OutputFBOId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public System.Nullable<System.Guid> OutputMachineId {
            get {
                return this.OutputMachineIdField;
            }
            set {
                if ((this.OutputMachineIdField.Equals(value) != true)) {
                    this.OutputMachineIdField = value;
                    this.RaisePropertyChanged("OutputMachineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public BrariTec.Api.OutputMode OutputMode {
            get {
                return this.OutputModeField;
            }
            set {
                if ((this.OutputModeField.Equals(value) != true)) {
                    this.OutputModeField = value;
                    this.RaisePropertyChanged("OutputMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public bool OutputTradingHallAutoSellToSystem {
            get {
                return this.OutputTradingHallAutoSellToSystemField;
            }
            set {
                if ((this.OutputTradingHallAutoSellToSystemField.Equals(value) != true)) {
                    this.OutputTradingHallAutoSellToSystemField = value;
                    this.RaisePropertyChanged("OutputTradingHallAutoSellToSystem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public decimal OutputTradingHallPricePerUnit {
            get {
                return this.OutputTradingHallPricePerUnitField;
            }
            set {
                if ((this.OutputTradingHallPricePerUnitField.Equals(value) != true)) {
                    this.OutputTradingHallPricePerUnitField = value;
                    this.RaisePropertyChanged("OutputTradingHallPricePerUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public BrariTec.Api.Airport OutputTransportAirport {
            get {
                return this.OutputTransportAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputTransportAirportField, value) != true)) {
                    this.OutputTransportAirportField = value;
                    this.RaisePropertyChanged("OutputTransportAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public System.Nullable<System.Guid> OutputTransportAirportId {
            get {
                return this.OutputTransportAirportIdField;
            }
            set {
                if ((this.OutputTransportAirportIdField.Equals(value) != true)) {
                    this.OutputTransportAirportIdField = value;
                    this.RaisePropertyChanged("OutputTransportAirportId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public int OutputTransportThresholdQuantity {
            get {
                return this.OutputTransportThresholdQuantityField;
            }
            set {
                if ((this.OutputTransportThresholdQuantityField.Equals(value) != true)) {
                    this.OutputTransportThresholdQuantityField = value;
                    this.RaisePropertyChanged("OutputTransportThresholdQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Collections.Generic.List<BrariTec.Api.Connector> Outputs {
            get {
                return this.OutputsField;
            }
            set {
                if ((object.ReferenceEquals(this.OutputsField, value) != true)) {
                    this.OutputsField = value;
                    this.RaisePropertyChanged("Outputs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public int PosX {
            get {
                return this.PosXField;
            }
            set {
                if ((this.PosXField.Equals(value) != true)) {
                    this.PosXField = value;
                    this.RaisePropertyChanged("PosX");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public int PosY {
            get {
                return this.PosYField;
            }
            set {
                if ((this.PosYField.Equals(value) != true)) {
                    this.PosYField = value;
                    this.RaisePropertyChanged("PosY");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public bool ProposeBuyContracts {
            get {
                return this.ProposeBuyContractsField;
            }
            set {
                if ((this.ProposeBuyContractsField.Equals(value) != true)) {
                    this.ProposeBuyContractsField = value;
                    this.RaisePropertyChanged("ProposeBuyContracts");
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
