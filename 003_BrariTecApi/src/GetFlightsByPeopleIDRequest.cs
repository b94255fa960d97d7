/*
 * Carries a people flight lookup as a data contract: the company Guid at Order 0 and the PeopleID
 * Guid at Order 1, with no access object. Setters store a value and announce it through
 * RaisePropertyChanged only when it differs from the current one. ExtensionData keeps any
 * undeclared members from incoming data.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract Name and Namespace, not the CLR type, identify this message when serialized.
    /// </summary>
    [DataContract(Name = "GetFlightsByPeopleIDRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFlightsByPeopleIDRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private global::System.Guid CompanyIdField;

        /// <summary>
        /// Guid.Empty until set, so a request sent without assigning it carries that empty id.
        /// </summary>
        private global::System.Guid PeopleIDField;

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

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Guid PeopleID {
            get {
                return this.PeopleIDField;
            }
            set {
                // Assigning the same id again stops here, so handlers see one event per actual
                // change.
                if ((this.PeopleIDField.Equals(value) != true)) {
                    this.PeopleIDField = value;
                    this.RaisePropertyChanged("PeopleID");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected, so derived classes may raise it; a PropertyChangedEventArgs is built only
        /// when a handler exists.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
