/*
 * Holds an aircraft type flight query as a data contract: the AircraftTyepeID Guid at Order 0 and
 * the asking company Guid at Order 1, with no access object. Setters store a value and raise
 * PropertyChanged through RaisePropertyChanged only when it differs. ExtensionData keeps
 * undeclared incoming members.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetFlightsNoAIByAircraftTypeIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFlightsNoAIByAircraftTypeIDRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// The member is spelled AircraftTyepeID, and with no Name on the DataMember the serializer
        /// uses that spelling as the element name, so both sides must match it.
        /// </summary>
        private global::System.Guid AircraftTyepeIDField;

        private global::System.Guid AskingCompanyIdField;

        /// <summary>
        /// Hidden from designers, and setting it raises no change event.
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
        public global::System.Guid AircraftTyepeID {
            get {
                return this.AircraftTyepeIDField;
            }
            set {
                if ((this.AircraftTyepeIDField.Equals(value) != true)) {
                    this.AircraftTyepeIDField = value;
                    // This string must match the property's spelling exactly for bound listeners
                    // to react.
                    this.RaisePropertyChanged("AircraftTyepeID");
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

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate keeps the check and the call on one snapshot of the subscriber
            // list.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
