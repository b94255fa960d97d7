namespace BrariTec.Api
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MerchandiseTransport", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class MerchandiseTransport : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        private Airport DepartureAirportField;
        
        private System.Guid DepartureAirportIdField;
        
        private Airport DestinationAirportField;
        
        private System.Guid DestinationAirportIdField;
        
        private System.DateTime EndDateField;
        
        private System.Guid IdField;
        
        private int IndustryPointsCostField;
        
        private Machine MachineField;
        
        private System.Nullable<System.Guid> MachineIdField;
        
        private int MerchandiseQuantityField;
        
        private MerchandiseType MerchandiseTypeField;
        
        private System.Guid MerchandiseTypeIdField;
        
        private System.DateTime StartDateField;
        
        private WorkGroupDefinition WorkGroupDefinitionField;
        
        private System.Nullable<System.Guid> WorkGroupDefinitionIdField;
        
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
        public Company Company
        {
            get
            {
                return this.CompanyField;
            }
            set
            {
                if ((object.ReferenceEquals(this.CompanyField, value) != true))
                {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid CompanyId
        {
            get
            {
                return this.CompanyIdField;
            }
            set
            {
                if ((this.CompanyIdField.Equals(value) != true))
                {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Airport DepartureAirport
        {
            get
            {
                return this.DepartureAirportField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DepartureAirportField, value) != true))
                {
                    this.DepartureAirportField = value;
                    this.RaisePropertyChanged("DepartureAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Guid DepartureAirportId
        {
            get
            {
                return this.DepartureAirportIdField;
            }
            set
            {
                if ((this.DepartureAirportIdField.Equals(value) != true))
                {
                    this.DepartureAirportIdField = value;
                    this.RaisePropertyChanged("DepartureAirportId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public Airport DestinationAirport
        {
            get
            {
                return this.DestinationAirportField;
            }
            set
            {
                if ((object.ReferenceEquals(this.DestinationAirportField, value) != true))
                {
                    this.DestinationAirportField = value;
                    this.RaisePropertyChanged("DestinationAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Guid DestinationAirportId
        {
            get
            {
                return this.DestinationAirportIdField;
            }
            set
            {
                if ((this.DestinationAirportIdField.Equals(value) != true))
                {
                    this.DestinationAirportIdField = value;
                    this.RaisePropertyChanged("DestinationAirportId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.DateTime EndDate
        {
            get
            {
                return this.EndDateField;
            }
            set
            {
                if ((this.EndDateField.Equals(value) != true))
                {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int IndustryPointsCost
        {
            get
            {
                return this.IndustryPointsCostField;
            }
            set
            {
                if ((this.IndustryPointsCostField.Equals(value) != true))
                {
                    this.IndustryPointsCostField = value;
                    this.RaisePropertyChanged("IndustryPointsCost");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public Machine Machine
        {
            get
            {
                return this.MachineField;
            }
            set
            {
                if ((object.ReferenceEquals(this.MachineField, value) != true))
                {
                    this.MachineField = value;
                    this.RaisePropertyChanged("Machine");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<System.Guid> MachineId
        {
            get
            {
                return this.MachineIdField;
            }
            set
            {
                if ((this.MachineIdField.Equals(value) != true))
                {
                    this.MachineIdField = value;
                    this.RaisePropertyChanged("MachineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public int MerchandiseQuantity
        {
            get
            {
                return this.MerchandiseQuantityField;
            }
            set
            {
                if ((this.MerchandiseQuantityField.Equals(value) != true))
                {
                    this.MerchandiseQuantityField = value;
                    this.RaisePropertyChanged("MerchandiseQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public System.DateTime StartDate
        {
            get
            {
                return this.StartDateField;
            }
            set
            {
                if ((this.StartDateField.Equals(value) != true))
                {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public WorkGroupDefinition WorkGroupDefinition
        {
            get
            {
                return this.WorkGroupDefinitionField;
            }
            set
            {
                if ((object.ReferenceEquals(this.WorkGroupDefinitionField, value) != true))
                {
                    this.WorkGroupDefinitionField = value;
                    this.RaisePropertyChanged("WorkGroupDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public System.Nullable<System.Guid> WorkGroupDefinitionId
        {
            get
            {
                return this.WorkGroupDefinitionIdField;
            }
            set
            {
                if ((this.WorkGroupDefinitionIdField.Equals(value) != true))
                {
                    this.WorkGroupDefinitionIdField = value;
                    this.RaisePropertyChanged("WorkGroupDefinitionId");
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
