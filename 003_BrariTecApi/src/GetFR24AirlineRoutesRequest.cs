/*
 * Carries an airline route query as a data contract: an access object plus airline and company
 * Guids, serialized in Order 0 to 2 under the contract name and namespace given on the class
 * rather than the CLR names. Each property setter compares the new value with the stored one. Only
 * on a change does it store the value and call RaisePropertyChanged with the property's own name,
 * which hands the event to any subscribers. ExtensionData keeps members the contract does not
 * declare, so they survive a read and re-write.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetFR24AirlineRoutesRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFR24AirlineRoutesRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AccessParams AccessField;

        private global::System.Guid AirlineIdField;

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
                // Compares by reference, so assigning a different AccessParams instance with equal
                // contents still raises the event, while mutating the stored instance raises
                // nothing.
                if ((object.ReferenceEquals(this.AccessField, value) != true)) {
                    this.AccessField = value;
                    this.RaisePropertyChanged("Access");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Guid AirlineId {
            get {
                return this.AirlineIdField;
            }
            set {
                if ((this.AirlineIdField.Equals(value) != true)) {
                    this.AirlineIdField = value;
                    this.RaisePropertyChanged("AirlineId");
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

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot cause a null reference.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
