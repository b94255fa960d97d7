/*
 * Describes a company flight search as a data contract with eight members in Order 0 to 7: an
 * optional aircraft Guid, an asking company Guid, the company Guid, an optional Limit, a MinDate
 * to MaxDate window, an OnlyActives flag and a StartIndex. Nothing here validates them, so a
 * window with MinDate after MaxDate or a negative StartIndex is serialized as given. Each setter
 * stores the value and raises PropertyChanged through RaisePropertyChanged only on a change.
 * ExtensionData preserves members outside the contract.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetFlightsByCompanyIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFlightsByCompanyIDRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// Null means no aircraft was given; Nullable equality treats null against null as equal,
        /// and null against any Guid, even Guid.Empty, as different.
        /// </summary>
        private global::System.Nullable<global::System.Guid> AircraftIdField;

        private global::System.Guid AskingCompanyIdField;

        private global::System.Guid CompanyIDField;

        /// <summary>
        /// Null and 0 are distinct: moving Limit from null to 0 raises the event, then setting 0
        /// again does not.
        /// </summary>
        private global::System.Nullable<int> LimitField;

        /// <summary>
        /// Both dates default to DateTime.MinValue when unset, and that value is sent as is.
        /// </summary>
        private global::System.DateTime MaxDateField;

        private global::System.DateTime MinDateField;

        private bool OnlyActivesField;

        /// <summary>
        /// A plain int defaulting to 0, so unlike Limit it has no unset state and a number is
        /// always sent.
        /// </summary>
        private int StartIndexField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// The Order values, not the field order above, fix where each member appears in the
        /// serialized message.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public global::System.Nullable<global::System.Guid> AircraftId {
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

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Guid AskingCompanyId {
            get {
                return this.AskingCompanyIdField;
            }
            set {
                if ((this.AskingCompanyIdField.Equals(value) != true)) {
                    this.AskingCompanyIdField = value;
                    this.RaisePropertyChanged("AskingCompanyId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Guid CompanyID {
            get {
                return this.CompanyIDField;
            }
            set {
                if ((this.CompanyIDField.Equals(value) != true)) {
                    this.CompanyIDField = value;
                    // The name string uses this property's capital ID, unlike CompanyId in sibling
                    // requests, and it must match exactly for listeners.
                    this.RaisePropertyChanged("CompanyID");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public global::System.Nullable<int> Limit {
            get {
                return this.LimitField;
            }
            set {
                if ((this.LimitField.Equals(value) != true)) {
                    this.LimitField = value;
                    this.RaisePropertyChanged("Limit");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.DateTime MaxDate {
            get {
                return this.MaxDateField;
            }
            set {
                // DateTime.Equals compares ticks only, so a value with the same ticks but a
                // different Kind counts as equal; it neither replaces the stored Kind nor raises
                // the event.
                if ((this.MaxDateField.Equals(value) != true)) {
                    this.MaxDateField = value;
                    this.RaisePropertyChanged("MaxDate");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public global::System.DateTime MinDate {
            get {
                return this.MinDateField;
            }
            set {
                if ((this.MinDateField.Equals(value) != true)) {
                    this.MinDateField = value;
                    this.RaisePropertyChanged("MinDate");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool OnlyActives {
            get {
                return this.OnlyActivesField;
            }
            set {
                if ((this.OnlyActivesField.Equals(value) != true)) {
                    this.OnlyActivesField = value;
                    this.RaisePropertyChanged("OnlyActives");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int StartIndex {
            get {
                return this.StartIndexField;
            }
            set {
                if ((this.StartIndexField.Equals(value) != true)) {
                    this.StartIndexField = value;
                    this.RaisePropertyChanged("StartIndex");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The local copy means a handler unsubscribed on another thread after the check cannot
        /// trigger a null reference.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
