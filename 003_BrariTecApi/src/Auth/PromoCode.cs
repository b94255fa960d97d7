/*
 * Carries a promo code as a data contract: the code text, an optional window given by StartDate
 * and EndDate, durations in days and months, an event and key name, and a new-account-only flag.
 * Every property is a straight read and write of its backing field. Setters raise PropertyChanged
 * when the new value is not equal to the stored one. Nothing here checks that StartDate comes
 * before EndDate or that the durations are positive.
 */
namespace BrariTec.Api.Auth {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PromoCode", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class PromoCode : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps extension data out of field-based serialization; the data contract
        /// path reaches it through ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Each data field is OptionalField, so a stream that omits it still deserializes. Strings
        /// and nullable dates are left null, and the numbers and the flag are left at 0 or false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DurationInDaysField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DurationInMonthsField;
        
        /// <summary>
        /// EndDate is nullable, so null stands for no end bound in the data; StartDate follows the
        /// same pattern for the start.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> EndDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EventNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KeyNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NewAccountOnlyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> StartDateField;
        
        /// <summary>
        /// Unknown members from a newer contract land here during deserialization and are written
        /// back when the object is serialized; the setter raises no change notification.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                // Code is compared by reference, so assigning a separately built string with the
                // same characters still raises Code.
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInDays {
            get {
                return this.DurationInDaysField;
            }
            set {
                // int Equals is a plain value comparison: setting 30 over 30 raises nothing, and
                // 30 over 31 raises DurationInDays once.
                if ((this.DurationInDaysField.Equals(value) != true)) {
                    this.DurationInDaysField = value;
                    this.RaisePropertyChanged("DurationInDays");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInMonths {
            get {
                return this.DurationInMonthsField;
            }
            set {
                if ((this.DurationInMonthsField.Equals(value) != true)) {
                    this.DurationInMonthsField = value;
                    this.RaisePropertyChanged("DurationInMonths");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> EndDate {
            get {
                return this.EndDateField;
            }
            set {
                // Nullable DateTime equality compares ticks and treats null as equal to null, so a
                // change only in Kind is ignored.
                if ((this.EndDateField.Equals(value) != true)) {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EventName {
            get {
                return this.EventNameField;
            }
            set {
                if ((object.ReferenceEquals(this.EventNameField, value) != true)) {
                    this.EventNameField = value;
                    this.RaisePropertyChanged("EventName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string KeyName {
            get {
                return this.KeyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.KeyNameField, value) != true)) {
                    this.KeyNameField = value;
                    this.RaisePropertyChanged("KeyName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool NewAccountOnly {
            get {
                return this.NewAccountOnlyField;
            }
            set {
                // NewAccountOnly is false when missing from the incoming data.
                if ((this.NewAccountOnlyField.Equals(value) != true)) {
                    this.NewAccountOnlyField = value;
                    this.RaisePropertyChanged("NewAccountOnly");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((this.StartDateField.Equals(value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Single raise point for all setters here; the local copy of the delegate guards against a
        /// handler being removed between the null test and the call.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Handlers run synchronously, so a slow handler delays the setter's return, and an
                // exception from one leaves the field already updated.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
