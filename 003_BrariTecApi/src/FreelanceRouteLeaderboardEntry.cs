namespace BrariTec.Api {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FreelanceRouteLeaderboardEntry", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class FreelanceRouteLeaderboardEntry : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        private System.Guid IdField;
        
        private decimal TotalCreditsField;
        
        private double TotalDistanceField;
        
        private double TotalFlightHoursField;
        
        private int TotalFlightsCountField;
        
        private int TotalXPField;
        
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public decimal TotalCredits {
            get {
                return this.TotalCreditsField;
            }
            set {
                if ((this.TotalCreditsField.Equals(value) != true)) {
                    this.TotalCreditsField = value;
                    this.RaisePropertyChanged("TotalCredits");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double TotalDistance {
            get {
                return this.TotalDistanceField;
            }
            set {
                if ((this.TotalDistanceField.Equals(value) != true)) {
                    this.TotalDistanceField = value;
                    this.RaisePropertyChanged("TotalDistance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double TotalFlightHours {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int TotalFlightsCount {
            get {
                return this.TotalFlightsCountField;
            }
            set {
                if ((this.TotalFlightsCountField.Equals(value) != true)) {
                    this.TotalFlightsCountField = value;
                    this.RaisePropertyChanged("TotalFlightsCount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int TotalXP {
            get {
                return this.TotalXPField;
            }
            set {
                if ((this.TotalXPField.Equals(value) != true)) {
                    this.TotalXPField = value;
                    this.RaisePropertyChanged("TotalXP");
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
