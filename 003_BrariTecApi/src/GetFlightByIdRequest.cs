/*
 * Packs a single-flight lookup into a data contract: an access object, a company Guid and a flight
 * Guid in serialization Order 0 to 2, named by the DataContract attribute rather than the class.
 * Property setters act as change gates. Equal values are ignored, while different ones are stored
 * and announced through RaisePropertyChanged to PropertyChanged subscribers. ExtensionData carries
 * through any members the contract lacks.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetFlightByIdRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFlightByIdRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AccessParams AccessField;
        private global::System.Guid CompanyIdField;

        /// <summary>
        /// Starts as Guid.Empty until set; the setter compares with Guid.Equals, so assigning
        /// Guid.Empty to a fresh instance raises no event.
        /// </summary>
        private global::System.Guid FlightIdField;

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

        /// <summary>
        /// Order fixes the element's position in the serialized message, so renumbering changes
        /// what the other side must accept.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Guid FlightId {
            get {
                return this.FlightIdField;
            }
            set {
                if ((this.FlightIdField.Equals(value) != true)) {
                    this.FlightIdField = value;
                    this.RaisePropertyChanged("FlightId");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is attached, and builds the event arguments only when one
        /// is.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
