namespace BrariTec.Api {
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftMaintenanceQuotation", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class AircraftMaintenanceQuotation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
                private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

                private double AircraftHangarConstructionMinutesField;

                private double AircraftTieDownConstructionMinutesField;

                private double CargoConstructionMinutesField;

                private string DescriptionField;

                private System.Collections.Generic.List<BrariTec.Api.AircraftMaintenanceQuotationItem> DetailledQuotationsField;

                private double Fuel100LLConstructionMinutesField;

                private double FuelJetConstructionMinutesField;

                private bool IsMarkupAppliedField;

                private decimal NewWeeklyOwnershipField;

                private decimal RawAssetPriceField;

                private double SleepingConstructionMinutesField;

                private decimal TotalPriceField;

                private double TotalTimeInMinutesField;

                private double WorkshopConstructionMinutesField;
        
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
                public double AircraftHangarConstructionMinutes {
                    get {
                        return this.AircraftHangarConstructionMinutesField;
                    }
                    set {
                        if ((this.AircraftHangarConstructionMinutesField.Equals(value) != true)) {
                            this.AircraftHangarConstructionMinutesField = value;
                            this.RaisePropertyChanged("AircraftHangarConstructionMinutes");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
                public double AircraftTieDownConstructionMinutes {
                    get {
                        return this.AircraftTieDownConstructionMinutesField;
                    }
                    set {
                        if ((this.AircraftTieDownConstructionMinutesField.Equals(value) != true)) {
                            this.AircraftTieDownConstructionMinutesField = value;
                            this.RaisePropertyChanged("AircraftTieDownConstructionMinutes");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
                public double CargoConstructionMinutes {
                    get {
                        return this.CargoConstructionMinutesField;
                    }
                    set {
                        if ((this.CargoConstructionMinutesField.Equals(value) != true)) {
                            this.CargoConstructionMinutesField = value;
                            this.RaisePropertyChanged("CargoConstructionMinutes");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
                public string Description {
                    get {
                        return this.DescriptionField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                            this.DescriptionField = value;
                            this.RaisePropertyChanged("Description");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
                public System.Collections.Generic.List<BrariTec.Api.AircraftMaintenanceQuotationItem> DetailledQuotations {
                    get {
                        return this.DetailledQuotationsField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.DetailledQuotationsField, value) != true)) {
                            this.DetailledQuotationsField = value;
                            this.RaisePropertyChanged("DetailledQuotations");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
                public double Fuel100LLConstructionMinutes {
                    get {
                        return this.Fuel100LLConstructionMinutesField;
                    }
                    set {
                        if ((this.Fuel100LLConstructionMinutesField.Equals(value) != true)) {
                            this.Fuel100LLConstructionMinutesField = value;
                            this.RaisePropertyChanged("Fuel100LLConstructionMinutes");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
                public double FuelJetConstructionMinutes {
                    get {
                        return this.FuelJetConstructionMinutesField;
                    }
                    set {
                        if ((this.FuelJetConstructionMinutesField.Equals(value) != true)) {
                            this.FuelJetConstructionMinutesField = value;
                            this.RaisePropertyChanged("FuelJetConstructionMinutes");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
                public bool IsMarkupApplied {
                    get {
                        return this.IsMarkupAppliedField;
                    }
                    set {
                        if ((this.IsMarkupAppliedField.Equals(value) != true)) {
                            this.IsMarkupAppliedField = value;
                            this.RaisePropertyChanged("IsMarkupApplied");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
                public decimal NewWeeklyOwnership {
                    get {
                        return this.NewWeeklyOwnershipField;
                    }
                    set {
                        if ((this.NewWeeklyOwnershipField.Equals(value) != true)) {
                            this.NewWeeklyOwnershipField = value;
                            this.RaisePropertyChanged("NewWeeklyOwnership");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
                public decimal RawAssetPrice {
                    get {
                        return this.RawAssetPriceField;
                    }
                    set {
                        if ((this.RawAssetPriceField.Equals(value) != true)) {
                            this.RawAssetPriceField = value;
                            this.RaisePropertyChanged("RawAssetPrice");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
                public double SleepingConstructionMinutes {
                    get {
                        return this.SleepingConstructionMinutesField;
                    }
                    set {
                        if ((this.SleepingConstructionMinutesField.Equals(value) != true)) {
                            this.SleepingConstructionMinutesField = value;
                            this.RaisePropertyChanged("SleepingConstructionMinutes");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
                public decimal TotalPrice {
                    get {
                        return this.TotalPriceField;
                    }
                    set {
                        if ((this.TotalPriceField.Equals(value) != true)) {
                            this.TotalPriceField = value;
                            this.RaisePropertyChanged("TotalPrice");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
                public double TotalTimeInMinutes {
                    get {
                        return this.TotalTimeInMinutesField;
                    }
                    set {
                        if ((this.TotalTimeInMinutesField.Equals(value) != true)) {
                            this.TotalTimeInMinutesField = value;
                            this.RaisePropertyChanged("TotalTimeInMinutes");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
                public double WorkshopConstructionMinutes {
                    get {
                        return this.WorkshopConstructionMinutesField;
                    }
                    set {
                        if ((this.WorkshopConstructionMinutesField.Equals(value) != true)) {
                            this.WorkshopConstructionMinutesField = value;
                            this.RaisePropertyChanged("WorkshopConstructionMinutes");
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftMaintenanceQuotationItem", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class AircraftMaintenanceQuotationItem : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
                private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

                private string DescriptionField;

                private bool IsRawAssetField;

                private decimal PriceField;

                private double TimeInMinutesField;
        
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
                public string Description {
                    get {
                        return this.DescriptionField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                            this.DescriptionField = value;
                            this.RaisePropertyChanged("Description");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
                public bool IsRawAsset {
                    get {
                        return this.IsRawAssetField;
                    }
                    set {
                        if ((this.IsRawAssetField.Equals(value) != true)) {
                            this.IsRawAssetField = value;
                            this.RaisePropertyChanged("IsRawAsset");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
                public decimal Price {
                    get {
                        return this.PriceField;
                    }
                    set {
                        if ((this.PriceField.Equals(value) != true)) {
                            this.PriceField = value;
                            this.RaisePropertyChanged("Price");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
                public double TimeInMinutes {
                    get {
                        return this.TimeInMinutesField;
                    }
                    set {
                        if ((this.TimeInMinutesField.Equals(value) != true)) {
                            this.TimeInMinutesField = value;
                            this.RaisePropertyChanged("TimeInMinutes");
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftTree", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class AircraftTree : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
                private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

                private System.Collections.Generic.List<BrariTec.Api.AircraftClassForTree> AircraftClassesForTreeField;

                private int AircraftCountField;

                private System.DateTime GenerationDateField;

                private string HumanDisplayField;

                private int HumanFlightCountField;

                private int HumanFlightHoursField;

                private string TotalDisplayField;

                private int TotalFlightCountField;

                private int TotalFlightHoursField;
        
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
                public System.Collections.Generic.List<BrariTec.Api.AircraftClassForTree> AircraftClassesForTree {
                    get {
                        return this.AircraftClassesForTreeField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.AircraftClassesForTreeField, value) != true)) {
                            this.AircraftClassesForTreeField = value;
                            this.RaisePropertyChanged("AircraftClassesForTree");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
                public int AircraftCount {
                    get {
                        return this.AircraftCountField;
                    }
                    set {
                        if ((this.AircraftCountField.Equals(value) != true)) {
                            this.AircraftCountField = value;
                            this.RaisePropertyChanged("AircraftCount");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
                public System.DateTime GenerationDate {
                    get {
                        return this.GenerationDateField;
                    }
                    set {
                        if ((this.GenerationDateField.Equals(value) != true)) {
                            this.GenerationDateField = value;
                            this.RaisePropertyChanged("GenerationDate");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
                public string HumanDisplay {
                    get {
                        return this.HumanDisplayField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.HumanDisplayField, value) != true)) {
                            this.HumanDisplayField = value;
                            this.RaisePropertyChanged("HumanDisplay");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
                public int HumanFlightCount {
                    get {
                        return this.HumanFlightCountField;
                    }
                    set {
                        if ((this.HumanFlightCountField.Equals(value) != true)) {
                            this.HumanFlightCountField = value;
                            this.RaisePropertyChanged("HumanFlightCount");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
                public int HumanFlightHours {
                    get {
                        return this.HumanFlightHoursField;
                    }
                    set {
                        if ((this.HumanFlightHoursField.Equals(value) != true)) {
                            this.HumanFlightHoursField = value;
                            this.RaisePropertyChanged("HumanFlightHours");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
                public string TotalDisplay {
                    get {
                        return this.TotalDisplayField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.TotalDisplayField, value) != true)) {
                            this.TotalDisplayField = value;
                            this.RaisePropertyChanged("TotalDisplay");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
                public int TotalFlightCount {
                    get {
                        return this.TotalFlightCountField;
                    }
                    set {
                        if ((this.TotalFlightCountField.Equals(value) != true)) {
                            this.TotalFlightCountField = value;
                            this.RaisePropertyChanged("TotalFlightCount");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
                public int TotalFlightHours {
                    get {
                        return this.TotalFlightHoursField;
                    }
                    set {
                        if ((this.TotalFlightHoursField.Equals(value) != true)) {
                            this.TotalFlightHoursField = value;
                            this.RaisePropertyChanged("TotalFlightHours");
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftTypeFFPerLevelPoint", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class AircraftTypeFFPerLevelPoint : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
                private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

                private double FFField;

                private double FlightLevelField;
        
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
                public double FF {
                    get {
                        return this.FFField;
                    }
                    set {
                        if ((this.FFField.Equals(value) != true)) {
                            this.FFField = value;
                            this.RaisePropertyChanged("FF");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
                public double FlightLevel {
                    get {
                        return this.FlightLevelField;
                    }
                    set {
                        if ((this.FlightLevelField.Equals(value) != true)) {
                            this.FlightLevelField = value;
                            this.RaisePropertyChanged("FlightLevel");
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftTypeForTree", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class AircraftTypeForTree : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
                private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

                private int AircraftCountField;

                private System.Guid AircraftTypeIdField;

                private string HumanDisplayField;

                private int HumanFlightCountField;

                private int HumanFlightHoursField;

                private string TotalDisplayField;

                private int TotalFlightCountField;

                private int TotalFlightHoursField;
        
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
                public int AircraftCount {
                    get {
                        return this.AircraftCountField;
                    }
                    set {
                        if ((this.AircraftCountField.Equals(value) != true)) {
                            this.AircraftCountField = value;
                            this.RaisePropertyChanged("AircraftCount");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
                public string HumanDisplay {
                    get {
                        return this.HumanDisplayField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.HumanDisplayField, value) != true)) {
                            this.HumanDisplayField = value;
                            this.RaisePropertyChanged("HumanDisplay");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
                public int HumanFlightCount {
                    get {
                        return this.HumanFlightCountField;
                    }
                    set {
                        if ((this.HumanFlightCountField.Equals(value) != true)) {
                            this.HumanFlightCountField = value;
                            this.RaisePropertyChanged("HumanFlightCount");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
                public int HumanFlightHours {
                    get {
                        return this.HumanFlightHoursField;
                    }
                    set {
                        if ((this.HumanFlightHoursField.Equals(value) != true)) {
                            this.HumanFlightHoursField = value;
                            this.RaisePropertyChanged("HumanFlightHours");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
                public string TotalDisplay {
                    get {
                        return this.TotalDisplayField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.TotalDisplayField, value) != true)) {
                            this.TotalDisplayField = value;
                            this.RaisePropertyChanged("TotalDisplay");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
                public int TotalFlightCount {
                    get {
                        return this.TotalFlightCountField;
                    }
                    set {
                        if ((this.TotalFlightCountField.Equals(value) != true)) {
                            this.TotalFlightCountField = value;
                            this.RaisePropertyChanged("TotalFlightCount");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
                public int TotalFlightHours {
                    get {
                        return this.TotalFlightHoursField;
                    }
                    set {
                        if ((this.TotalFlightHoursField.Equals(value) != true)) {
                            this.TotalFlightHoursField = value;
                            this.RaisePropertyChanged("TotalFlightHours");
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftTypeStat", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class AircraftTypeStat : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
                private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

                private int AverageNonLevelConsumptionAtCruiseLevelInLbsPerHourField;

                private System.Collections.Generic.List<BrariTec.Api.AircraftTypeFFPerLevelPoint> FFPerLevelField;

                private int FlightsNumberField;
        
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
                public int AverageNonLevelConsumptionAtCruiseLevelInLbsPerHour {
                    get {
                        return this.AverageNonLevelConsumptionAtCruiseLevelInLbsPerHourField;
                    }
                    set {
                        if ((this.AverageNonLevelConsumptionAtCruiseLevelInLbsPerHourField.Equals(value) != true)) {
                            this.AverageNonLevelConsumptionAtCruiseLevelInLbsPerHourField = value;
                            this.RaisePropertyChanged("AverageNonLevelConsumptionAtCruiseLevelInLbsPerHour");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
                public System.Collections.Generic.List<BrariTec.Api.AircraftTypeFFPerLevelPoint> FFPerLevel {
                    get {
                        return this.FFPerLevelField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.FFPerLevelField, value) != true)) {
                            this.FFPerLevelField = value;
                            this.RaisePropertyChanged("FFPerLevel");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
                public int FlightsNumber {
                    get {
                        return this.FlightsNumberField;
                    }
                    set {
                        if ((this.FlightsNumberField.Equals(value) != true)) {
                            this.FlightsNumberField = value;
                            this.RaisePropertyChanged("FlightsNumber");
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

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftMaintenanceManifest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    public class AircraftMaintenanceManifest : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
                private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

                private System.Guid AircraftIdField;

                private bool AnnualCheckupField;

                private System.Guid CompanyIdField;

                private int DeltaBusField;

                private int DeltaEcoField;

                private int DeltaFirstField;

                private System.Collections.Generic.List<int> EngineNumbersToRepairField;

                private System.Collections.Generic.List<int> EngineNumbersToReplaceField;

                private System.Guid FboIdField;

                private bool Inspect100HoursField;

                private System.Guid PeopleIdField;

                private bool RepairField;
        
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
                public int DeltaBus {
                    get {
                        return this.DeltaBusField;
                    }
                    set {
                        if ((this.DeltaBusField.Equals(value) != true)) {
                            this.DeltaBusField = value;
                            this.RaisePropertyChanged("DeltaBus");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
                public int DeltaEco {
                    get {
                        return this.DeltaEcoField;
                    }
                    set {
                        if ((this.DeltaEcoField.Equals(value) != true)) {
                            this.DeltaEcoField = value;
                            this.RaisePropertyChanged("DeltaEco");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
                public int DeltaFirst {
                    get {
                        return this.DeltaFirstField;
                    }
                    set {
                        if ((this.DeltaFirstField.Equals(value) != true)) {
                            this.DeltaFirstField = value;
                            this.RaisePropertyChanged("DeltaFirst");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
                public System.Collections.Generic.List<int> EngineNumbersToRepair {
                    get {
                        return this.EngineNumbersToRepairField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.EngineNumbersToRepairField, value) != true)) {
                            this.EngineNumbersToRepairField = value;
                            this.RaisePropertyChanged("EngineNumbersToRepair");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
                public System.Collections.Generic.List<int> EngineNumbersToReplace {
                    get {
                        return this.EngineNumbersToReplaceField;
                    }
                    set {
                        if ((object.ReferenceEquals(this.EngineNumbersToReplaceField, value) != true)) {
                            this.EngineNumbersToReplaceField = value;
                            this.RaisePropertyChanged("EngineNumbersToReplace");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
                public System.Guid FboId {
                    get {
                        return this.FboIdField;
                    }
                    set {
                        if ((this.FboIdField.Equals(value) != true)) {
                            this.FboIdField = value;
                            this.RaisePropertyChanged("FboId");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
                public bool Inspect100Hours {
                    get {
                        return this.Inspect100HoursField;
                    }
                    set {
                        if ((this.Inspect100HoursField.Equals(value) != true)) {
                            this.Inspect100HoursField = value;
                            this.RaisePropertyChanged("Inspect100Hours");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
                public System.Guid PeopleId {
                    get {
                        return this.PeopleIdField;
                    }
                    set {
                        if ((this.PeopleIdField.Equals(value) != true)) {
                            this.PeopleIdField = value;
                            this.RaisePropertyChanged("PeopleId");
                        }
                    }
                }
                
                [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
                public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

                protected void RaisePropertyChanged(string propertyName) {
                    System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
                    if ((propertyChanged != null)) {
                        propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
                    }
                }
            }
}
