/*
 * Describes a flight query by user rank as a data contract with five members in Order 0 to 4: an
 * access object, a company Guid, MaxDate, MinDate and the rank Guid. Setters compare against the
 * stored value. Only on a difference do they store it and raise PropertyChanged through
 * RaisePropertyChanged. ExtensionData carries members outside the contract through a read and
 * re-write, and the two dates are not checked against each other.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetFlightsForUserRankRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFlightsForUserRankRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AccessParams AccessField;
        private global::System.Guid CompanyIdField;

        /// <summary>
        /// MaxDate precedes MinDate in serialization Order, and both default to DateTime.MinValue
        /// if never set.
        /// </summary>
        private global::System.DateTime MaxDateField;

        private global::System.DateTime MinDateField;

        private global::System.Guid UserRankIdField;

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
        /// Orders 0 to 4 run Access, CompanyId, MaxDate, MinDate, UserRankId; renumbering changes
        /// the message layout the other side reads.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AccessParams Access {
            get {
                return this.AccessField;
            }
            set {
                // This is a reference comparison: a new AccessParams with the same contents still
                // raises the event.
                if ((object.ReferenceEquals(this.AccessField, value) != true)) {
                    this.AccessField = value;
                    this.RaisePropertyChanged("Access");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Guid CompanyId {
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

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.DateTime MaxDate {
            get {
                return this.MaxDateField;
            }
            set {
                // DateTime.Equals ignores Kind, so a UTC value and a local value with equal ticks
                // are treated as the same and no event fires.
                if ((this.MaxDateField.Equals(value) != true)) {
                    this.MaxDateField = value;
                    this.RaisePropertyChanged("MaxDate");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public global::System.Guid UserRankId {
            get {
                return this.UserRankIdField;
            }
            set {
                // Only a different Guid is stored and announced; setting the same rank id twice
                // raises one event.
                if ((this.UserRankIdField.Equals(value) != true)) {
                    this.UserRankIdField = value;
                    this.RaisePropertyChanged("UserRankId");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // A null event means no subscribers, and the call is skipped.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
