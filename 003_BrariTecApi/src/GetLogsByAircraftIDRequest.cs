/*
 * Holds a log lookup by aircraft as a one-member data contract whose AircraftID Guid is serialized
 * at Order 0. Its setter stores the id and raises PropertyChanged through RaisePropertyChanged
 * only when it differs. ExtensionData retains members the contract does not declare, so they are
 * written back on re-serialization.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetLogsByAircraftIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetLogsByAircraftIDRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// Guid.Empty until set, and sent as such if never assigned.
        /// </summary>
        private global::System.Guid AircraftIDField;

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
        public global::System.Guid AircraftID {
            get {
                return this.AircraftIDField;
            }
            set {
                // Assigning the current id again stops at this check with no event.
                if ((this.AircraftIDField.Equals(value) != true)) {
                    this.AircraftIDField = value;
                    this.RaisePropertyChanged("AircraftID");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate avoids a null reference if the last handler unsubscribes
            // concurrently.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
