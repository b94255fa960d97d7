namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AircraftLeaseStopQuotation", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Business")]
    [System.SerializableAttribute()]
    public class AircraftLeaseStopQuotation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private decimal AmountField;

        private string MessageField;

        private decimal RefundedAmountField;

        private int RefundedWeeksField;

        private int RemainingPaymentsField;

        private int RemainingWeeksField;
        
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
        public decimal Amount {
            get {
                return this.AmountField;
            }
            set {
                if ((this.AmountField.Equals(value) != true)) {
                    this.AmountField = value;
                    this.RaisePropertyChanged("Amount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public decimal RefundedAmount {
            get {
                return this.RefundedAmountField;
            }
            set {
                if ((this.RefundedAmountField.Equals(value) != true)) {
                    this.RefundedAmountField = value;
                    this.RaisePropertyChanged("RefundedAmount");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int RefundedWeeks {
            get {
                return this.RefundedWeeksField;
            }
            set {
                if ((this.RefundedWeeksField.Equals(value) != true)) {
                    this.RefundedWeeksField = value;
                    this.RaisePropertyChanged("RefundedWeeks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int RemainingPayments {
            get {
                return this.RemainingPaymentsField;
            }
            set {
                if ((this.RemainingPaymentsField.Equals(value) != true)) {
                    this.RemainingPaymentsField = value;
                    this.RaisePropertyChanged("RemainingPayments");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int RemainingWeeks {
            get {
                return this.RemainingWeeksField;
            }
            set {
                if ((this.RemainingWeeksField.Equals(value) != true)) {
                    this.RemainingWeeksField = value;
                    this.RaisePropertyChanged("RemainingWeeks");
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
