/*
 * Carries an aircraft flight lookup as a data contract with no access object: the aircraft Guid at
 * Order 0 and the company Guid at Order 1. Setters skip equal values. Otherwise they store the
 * value and raise PropertyChanged through RaisePropertyChanged, using the property name as
 * written, including the capitalised ID. ExtensionData keeps undeclared incoming members for
 * re-serialization.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetFlightsByAircraftIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFlightsByAircraftIDRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// Left as Guid.Empty if never assigned, and that value is still serialized.
        /// </summary>
        private global::System.Guid AircraftIDField;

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
        public global::System.Guid AircraftID {
            get {
                return this.AircraftIDField;
            }
            set {
                // The string passed below must stay in step with the property name AircraftID, or
                // bound listeners watching it will not refresh.
                if ((this.AircraftIDField.Equals(value) != true)) {
                    this.AircraftIDField = value;
                    this.RaisePropertyChanged("AircraftID");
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

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            // With no subscribers the method returns without creating event arguments.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
