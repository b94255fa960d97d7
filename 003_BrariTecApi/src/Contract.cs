namespace BrariTec.Api {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Contract", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Contract : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BrariTec.Api.Airport AirportField;
        
        private System.Guid AirportIdField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        private int DeliveredQuantityField;
        
        private BrariTec.Api.Demand DemandField;
        
        private System.Nullable<System.Guid> DemandIdField;
        
        private System.DateTime ExpirationDateField;
        
        private System.Guid IdField;
        
        private double IndustryPointsField;
        
        private BrariTec.Api.MerchandiseType MerchandiseTypeField;
        
        private System.Guid MerchandiseTypeIdField;
        
        private decimal PricePerUnitField;
        
        private string ReferenceField;
        
        private int RequiredQuantityField;
        
        private BrariTec.Api.ContractStatus StatusField;
        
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
        public BrariTec.Api.Airport Airport {
            get {
                return this.AirportField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportField, value) != true)) {
                    this.AirportField = value;
                    this.RaisePropertyChanged("Airport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int DeliveredQuantity {
            get {
                return this.DeliveredQuantityField;
            }
            set {
                if ((this.DeliveredQuantityField.Equals(value) != true)) {
                    this.DeliveredQuantityField = value;
                    this.RaisePropertyChanged("DeliveredQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public BrariTec.Api.Demand Demand {
            get {
                return this.DemandField;
            }
            set {
                if ((object.ReferenceEquals(this.DemandField, value) != true)) {
                    this.DemandField = value;
                    this.RaisePropertyChanged("Demand");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.Guid> DemandId {
            get {
                return this.DemandIdField;
            }
            set {
                if ((this.DemandIdField.Equals(value) != true)) {
                    this.DemandIdField = value;
                    this.RaisePropertyChanged("DemandId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.DateTime ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                if ((this.ExpirationDateField.Equals(value) != true)) {
                    this.ExpirationDateField = value;
                    this.RaisePropertyChanged("ExpirationDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public double IndustryPoints {
            get {
                return this.IndustryPointsField;
            }
            set {
                if ((this.IndustryPointsField.Equals(value) != true)) {
                    this.IndustryPointsField = value;
                    this.RaisePropertyChanged("IndustryPoints");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Guid MerchandiseTypeId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public decimal PricePerUnit {
            get {
                return this.PricePerUnitField;
            }
            set {
                if ((this.PricePerUnitField.Equals(value) != true)) {
                    this.PricePerUnitField = value;
                    this.RaisePropertyChanged("PricePerUnit");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string Reference {
            get {
                return this.ReferenceField;
            }
            set {
                if ((object.ReferenceEquals(this.ReferenceField, value) != true)) {
                    this.ReferenceField = value;
                    this.RaisePropertyChanged("Reference");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int RequiredQuantity {
            get {
                return this.RequiredQuantityField;
            }
            set {
                if ((this.RequiredQuantityField.Equals(value) != true)) {
                    this.RequiredQuantityField = value;
                    this.RaisePropertyChanged("RequiredQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public BrariTec.Api.ContractStatus Status {
            get {
                return this.StatusField;
            }
            set {
                if ((this.StatusField.Equals(value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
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
