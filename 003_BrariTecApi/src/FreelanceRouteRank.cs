namespace BrariTec.Api {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FreelanceRouteRank", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class FreelanceRouteRank : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BrariTec.Api.AirlabsAirline AirlabsAirlineField;
        
        private System.Nullable<System.Guid> AirlabsAirlineIdField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        private decimal CreditsField;
        
        private double DistanceField;
        
        private BrariTec.Api.FR24Airline FR24AirlineField;
        
        private System.Nullable<System.Guid> FR24AirlineIdField;
        
        private int FlightCountField;
        
        private double FlightHoursField;
        
        private BrariTec.Api.GFLAirline GFLAirlineField;
        
        private System.Nullable<System.Guid> GFLAirlineIdField;
        
        private System.Guid IdField;
        
        private int RankXPField;
        
        private int XPField;
        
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
        public BrariTec.Api.AirlabsAirline AirlabsAirline {
            get {
                return this.AirlabsAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.AirlabsAirlineField, value) != true)) {
                    this.AirlabsAirlineField = value;
                    this.RaisePropertyChanged("AirlabsAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<System.Guid> AirlabsAirlineId {
            get {
                return this.AirlabsAirlineIdField;
            }
            set {
                if ((this.AirlabsAirlineIdField.Equals(value) != true)) {
                    this.AirlabsAirlineIdField = value;
                    this.RaisePropertyChanged("AirlabsAirlineId");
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
        public decimal Credits {
            get {
                return this.CreditsField;
            }
            set {
                if ((this.CreditsField.Equals(value) != true)) {
                    this.CreditsField = value;
                    this.RaisePropertyChanged("Credits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double Distance {
            get {
                return this.DistanceField;
            }
            set {
                if ((this.DistanceField.Equals(value) != true)) {
                    this.DistanceField = value;
                    this.RaisePropertyChanged("Distance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public BrariTec.Api.FR24Airline FR24Airline {
            get {
                return this.FR24AirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.FR24AirlineField, value) != true)) {
                    this.FR24AirlineField = value;
                    this.RaisePropertyChanged("FR24Airline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Nullable<System.Guid> FR24AirlineId {
            get {
                return this.FR24AirlineIdField;
            }
            set {
                if ((this.FR24AirlineIdField.Equals(value) != true)) {
                    this.FR24AirlineIdField = value;
                    this.RaisePropertyChanged("FR24AirlineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int FlightCount {
            get {
                return this.FlightCountField;
            }
            set {
                if ((this.FlightCountField.Equals(value) != true)) {
                    this.FlightCountField = value;
                    this.RaisePropertyChanged("FlightCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public double FlightHours {
            get {
                return this.FlightHoursField;
            }
            set {
                if ((this.FlightHoursField.Equals(value) != true)) {
                    this.FlightHoursField = value;
                    this.RaisePropertyChanged("FlightHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public BrariTec.Api.GFLAirline GFLAirline {
            get {
                return this.GFLAirlineField;
            }
            set {
                if ((object.ReferenceEquals(this.GFLAirlineField, value) != true)) {
                    this.GFLAirlineField = value;
                    this.RaisePropertyChanged("GFLAirline");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.Guid> GFLAirlineId {
            get {
                return this.GFLAirlineIdField;
            }
            set {
                if ((this.GFLAirlineIdField.Equals(value) != true)) {
                    this.GFLAirlineIdField = value;
                    this.RaisePropertyChanged("GFLAirlineId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int RankXP {
            get {
                return this.RankXPField;
            }
            set {
                if ((this.RankXPField.Equals(value) != true)) {
                    this.RankXPField = value;
                    this.RaisePropertyChanged("RankXP");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int XP {
            get {
                return this.XPField;
            }
            set {
                if ((this.XPField.Equals(value) != true)) {
                    this.XPField = value;
                    this.RaisePropertyChanged("XP");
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
