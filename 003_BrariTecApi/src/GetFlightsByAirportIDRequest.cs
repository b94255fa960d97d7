/*
 * Holds an airport flight lookup for the data contract serializer: the airport Guid at Order 0 and
 * the company Guid at Order 1, with no access object. Each setter is a change gate. It stores a
 * differing value and raises PropertyChanged via RaisePropertyChanged, while equal values leave
 * the object and subscribers untouched. Members the contract lacks are kept in ExtensionData.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetFlightsByAirportIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFlightsByAirportIDRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private global::System.Guid AirportIDField;

        private global::System.Guid CompanyIdField;

        /// <summary>
        /// Not a data member and hidden from designers; the serializer fills it through
        /// IExtensibleDataObject, and setting it raises no event.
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

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public global::System.Guid AirportID {
            get {
                return this.AirportIDField;
            }
            set {
                if ((this.AirportIDField.Equals(value) != true)) {
                    this.AirportIDField = value;
                    this.RaisePropertyChanged("AirportID");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Guid CompanyId {
            get {
                return this.CompanyIdField;
            }
            set {
                // Example: setting CompanyId to the Guid it already holds stops at this check with
                // no event.
                if ((this.CompanyIdField.Equals(value) != true)) {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // Copying first guards against a handler being removed between the check and the call.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
