/*
 * Describes an incident location search as a data contract: an access object, a company Guid, Lat
 * and Lng values and a RangeMin to RangeMax pair, in Order 0 to 5. Setters store a value and raise
 * PropertyChanged through RaisePropertyChanged only when it differs. ExtensionData keeps members
 * outside the contract. Nothing here bounds the doubles or checks RangeMin against RangeMax.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetIncidentLocationsRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetIncidentLocationsRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AccessParams AccessField;
        private global::System.Guid CompanyIdField;

        /// <summary>
        /// All four doubles default to 0.0 when unset, and that value is serialized like any other.
        /// </summary>
        private double LatField;

        private double LngField;

        private double RangeMaxField;

        private double RangeMinField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AccessParams Access {
            get {
                return this.AccessField;
            }
            set {
                // This is a reference test: a separate AccessParams with identical contents still
                // counts as a change.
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
        public double Lat {
            get {
                return this.LatField;
            }
            set {
                // double.Equals treats NaN as equal to NaN, so setting NaN twice raises one event.
                // It also treats 0.0 and -0.0 as equal, so switching between them neither stores
                // the new sign nor raises.
                if ((this.LatField.Equals(value) != true)) {
                    this.LatField = value;
                    this.RaisePropertyChanged("Lat");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double Lng {
            get {
                return this.LngField;
            }
            set {
                if ((this.LngField.Equals(value) != true)) {
                    this.LngField = value;
                    this.RaisePropertyChanged("Lng");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double RangeMax {
            get {
                return this.RangeMaxField;
            }
            set {
                // Example: with RangeMax at 50.0, setting 50.0 stops here, while setting 75.0
                // stores 75.0 and raises RangeMax.
                if ((this.RangeMaxField.Equals(value) != true)) {
                    this.RangeMaxField = value;
                    this.RaisePropertyChanged("RangeMax");
                }
            }
        }

        /// <summary>
        /// RangeMin is serialized last at Order 5, after RangeMax.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double RangeMin {
            get {
                return this.RangeMinField;
            }
            set {
                if ((this.RangeMinField.Equals(value) != true)) {
                    this.RangeMinField = value;
                    this.RaisePropertyChanged("RangeMin");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Reading the event into a local means a concurrent unsubscribe cannot null it between
            // the check and the call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
