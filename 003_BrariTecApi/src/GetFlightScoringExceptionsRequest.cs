/*
 * Wraps a flight scoring exceptions query as a data contract with an access object, an aircraft
 * type Guid and a company Guid, serialized in Order 0 to 2. Each setter stores and notifies only
 * on a real change, sending its own property name through RaisePropertyChanged to any
 * PropertyChanged handlers. ExtensionData holds members outside this contract, so a round trip
 * does not drop them.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract Name and Namespace decide the element name and namespace in the serialized
    /// message; changing either stops it matching the other side.
    /// </summary>
    [DataContract(Name = "GetFlightScoringExceptionsRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFlightScoringExceptionsRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AccessParams AccessField;

        /// <summary>
        /// Defaults to Guid.Empty; nothing here checks that a real id was set before the request is
        /// sent.
        /// </summary>
        private global::System.Guid AircraftTypeIdField;

        private global::System.Guid CompanyIdField;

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
        public global::System.Guid AircraftTypeId {
            get {
                return this.AircraftTypeIdField;
            }
            set {
                // Guid.Equals compares the full value, so only a different id raises the
                // AircraftTypeId event.
                if ((this.AircraftTypeIdField.Equals(value) != true)) {
                    this.AircraftTypeIdField = value;
                    this.RaisePropertyChanged("AircraftTypeId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        /// Null until a handler subscribes, which RaisePropertyChanged checks before invoking.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
