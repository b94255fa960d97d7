/*
 * Holds a factories query for the data contract serializer: an access object, a company Guid and
 * an IncludeOtherPlayers flag, written in Order 0, 1 and 2. Setters store and notify only when the
 * value differs, passing the property name to RaisePropertyChanged for any PropertyChanged
 * subscribers. Unknown incoming members land in ExtensionData and are written back on
 * re-serialization.
 */
namespace BrariTec.Api
{
    using System.Runtime.Serialization;

    [DataContract(Name = "GetFactoriesRequest", Namespace = "http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    [global::System.Diagnostics.DebuggerStepThrough]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    public class GetFactoriesRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {

        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AccessParams AccessField;

        private global::System.Guid CompanyIdField;

        /// <summary>
        /// Defaults to false, so a request that never sets the flag still carries false.
        /// </summary>
        private bool IncludeOtherPlayersField;

        /// <summary>
        /// Hidden from designer property grids, and its setter raises no change event, unlike the
        /// data members.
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

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IncludeOtherPlayers {
            get {
                return this.IncludeOtherPlayersField;
            }
            set {
                // bool.Equals compares values, so setting true twice raises the event once.
                if ((this.IncludeOtherPlayersField.Equals(value) != true)) {
                    this.IncludeOtherPlayersField = value;
                    this.RaisePropertyChanged("IncludeOtherPlayers");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected so a subclass can raise the event for its own properties; the name passed must
        /// match the property exactly for bound listeners to pick it up.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
