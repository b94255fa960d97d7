namespace BrariTec.Api
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MerchandiseType", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class MerchandiseType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private decimal AverageDemandPriceField;
        
        private decimal AverageSupplyPriceField;
        
        private decimal BasePricePerUnitField;
        
        private double DailyDecayFactorField;
        
        private int DemandMaxQuantityField;
        
        private int DemandsCountField;
        
        private string DescriptionField;
        
        private bool HasUnlimitedSuppliesField;
        
        private System.Guid IdField;
        
        private bool IsBasicGearField;
        
        private bool IsDisabledField;
        
        private bool IsFragileField;
        
        private bool IsOreField;
        
        private string NameField;
        
        private int OrderField;
        
        private string OreDepositNameField;
        
        private MerchandiseTypeShortId ShortIdField;
        
        private int SuppliesCountField;
        
        private int SuppliesMinAirportSizeField;
        
        private int SupplyMaxQuantityField;
        
        private MerchandiseTypeTransportationMode TransportationModeField;
        
        private int WeightPerUnitField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public decimal AverageDemandPrice
        {
            get
            {
                return this.AverageDemandPriceField;
            }
            set
            {
                if ((this.AverageDemandPriceField.Equals(value) != true))
                {
                    this.AverageDemandPriceField = value;
                    this.RaisePropertyChanged("AverageDemandPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public decimal AverageSupplyPrice
        {
            get
            {
                return this.AverageSupplyPriceField;
            }
            set
            {
                if ((this.AverageSupplyPriceField.Equals(value) != true))
                {
                    this.AverageSupplyPriceField = value;
                    this.RaisePropertyChanged("AverageSupplyPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public decimal BasePricePerUnit
        {
            get
            {
                return this.BasePricePerUnitField;
            }
            set
            {
                if ((this.BasePricePerUnitField.Equals(value) != true))
                {
                    this.BasePricePerUnitField = value;
                    this.RaisePropertyChanged("BasePricePerUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double DailyDecayFactor
        {
            get
            {
                return this.DailyDecayFactorField;
            }
            set
            {
                if ((this.DailyDecayFactorField.Equals(value) != true))
                {
                    this.DailyDecayFactorField = value;
                    this.RaisePropertyChanged("DailyDecayFactor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int DemandMaxQuantity
        {
            get
            {
                return this.DemandMaxQuantityField;
            }
            set
            {
                if ((this.DemandMaxQuantityField.Equals(value) != true))
                {
                    this.DemandMaxQuantityField = value;
                    this.RaisePropertyChanged("DemandMaxQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int DemandsCount
        {
            get
            {
                return this.DemandsCountField;
            }
            set
            {
                if ((this.DemandsCountField.Equals(value) != true))
                {
                    this.DemandsCountField = value;
                    this.RaisePropertyChanged("DemandsCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true))
                {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool HasUnlimitedSupplies
        {
            get
            {
                return this.HasUnlimitedSuppliesField;
            }
            set
            {
                if ((this.HasUnlimitedSuppliesField.Equals(value) != true))
                {
                    this.HasUnlimitedSuppliesField = value;
                    this.RaisePropertyChanged("HasUnlimitedSupplies");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool IsBasicGear
        {
            get
            {
                return this.IsBasicGearField;
            }
            set
            {
                if ((this.IsBasicGearField.Equals(value) != true))
                {
                    this.IsBasicGearField = value;
                    this.RaisePropertyChanged("IsBasicGear");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool IsDisabled
        {
            get
            {
                return this.IsDisabledField;
            }
            set
            {
                if ((this.IsDisabledField.Equals(value) != true))
                {
                    this.IsDisabledField = value;
                    this.RaisePropertyChanged("IsDisabled");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public bool IsFragile
        {
            get
            {
                return this.IsFragileField;
            }
            set
            {
                if ((this.IsFragileField.Equals(value) != true))
                {
                    this.IsFragileField = value;
                    this.RaisePropertyChanged("IsFragile");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public bool IsOre
        {
            get
            {
                return this.IsOreField;
            }
            set
            {
                if ((this.IsOreField.Equals(value) != true))
                {
                    this.IsOreField = value;
                    this.RaisePropertyChanged("IsOre");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int Order
        {
            get
            {
                return this.OrderField;
            }
            set
            {
                if ((this.OrderField.Equals(value) != true))
                {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string OreDepositName
        {
            get
            {
                return this.OreDepositNameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.OreDepositNameField, value) != true))
                {
                    this.OreDepositNameField = value;
                    this.RaisePropertyChanged("OreDepositName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public MerchandiseTypeShortId ShortId
        {
            get
            {
                return this.ShortIdField;
            }
            set
            {
                if ((object.ReferenceEquals(this.ShortIdField, value) != true))
                {
                    this.ShortIdField = value;
                    this.RaisePropertyChanged("ShortId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public int SuppliesCount
        {
            get
            {
                return this.SuppliesCountField;
            }
            set
            {
                if ((this.SuppliesCountField.Equals(value) != true))
                {
                    this.SuppliesCountField = value;
                    this.RaisePropertyChanged("SuppliesCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public int SuppliesMinAirportSize
        {
            get
            {
                return this.SuppliesMinAirportSizeField;
            }
            set
            {
                if ((this.SuppliesMinAirportSizeField.Equals(value) != true))
                {
                    this.SuppliesMinAirportSizeField = value;
                    this.RaisePropertyChanged("SuppliesMinAirportSize");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public int SupplyMaxQuantity
        {
            get
            {
                return this.SupplyMaxQuantityField;
            }
            set
            {
                if ((this.SupplyMaxQuantityField.Equals(value) != true))
                {
                    this.SupplyMaxQuantityField = value;
                    this.RaisePropertyChanged("SupplyMaxQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public MerchandiseTypeTransportationMode TransportationMode
        {
            get
            {
                return this.TransportationModeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.TransportationModeField, value) != true))
                {
                    this.TransportationModeField = value;
                    this.RaisePropertyChanged("TransportationMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public int WeightPerUnit
        {
            get
            {
                return this.WeightPerUnitField;
            }
            set
            {
                if ((this.WeightPerUnitField.Equals(value) != true))
                {
                    this.WeightPerUnitField = value;
                    this.RaisePropertyChanged("WeightPerUnit");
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
