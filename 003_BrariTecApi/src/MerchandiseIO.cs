namespace BrariTec.Api
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MerchandiseIO", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class MerchandiseIO : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IdField;
        
        private System.Nullable<System.Guid> MachineTypeConstructionMerchandiseIdField;
        
        private MerchandiseType MerchandiseTypeField;
        
        private System.Guid MerchandiseTypeIdField;
        
        private int OrderField;
        
        private int QuantityField;
        
        private System.Nullable<System.Guid> RecipeInputIdField;
        
        private System.Nullable<System.Guid> RecipeOutputIdField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<System.Guid> MachineTypeConstructionMerchandiseId
        {
            get
            {
                return this.MachineTypeConstructionMerchandiseIdField;
            }
            set
            {
                if ((this.MachineTypeConstructionMerchandiseIdField.Equals(value) != true))
                {
                    this.MachineTypeConstructionMerchandiseIdField = value;
                    this.RaisePropertyChanged("MachineTypeConstructionMerchandiseId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public MerchandiseType MerchandiseType
        {
            get
            {
                return this.MerchandiseTypeField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MerchandiseTypeField, value) != true))
                {
                    this.MerchandiseTypeField = value;
                    this.RaisePropertyChanged("MerchandiseType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Guid MerchandiseTypeId
        {
            get
            {
                return this.MerchandiseTypeIdField;
            }
            set
            {
                if ((this.MerchandiseTypeIdField.Equals(value) != true))
                {
                    this.MerchandiseTypeIdField = value;
                    this.RaisePropertyChanged("MerchandiseTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int Quantity
        {
            get
            {
                return this.QuantityField;
            }
            set
            {
                if ((this.QuantityField.Equals(value) != true))
                {
                    this.QuantityField = value;
                    this.RaisePropertyChanged("Quantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.Guid> RecipeInputId
        {
            get
            {
                return this.RecipeInputIdField;
            }
            set
            {
                if ((this.RecipeInputIdField.Equals(value) != true))
                {
                    this.RecipeInputIdField = value;
                    this.RaisePropertyChanged("RecipeInputId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<System.Guid> RecipeOutputId
        {
            get
            {
                return this.RecipeOutputIdField;
            }
            set
            {
                if ((this.RecipeOutputIdField.Equals(value) != true))
                {
                    this.RecipeOutputIdField = value;
                    this.RaisePropertyChanged("RecipeOutputId");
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
