/*
 * Wraps an AccessParams and a string as the SetPlayerPartnerTagRequest data contract, serialized
 * as Access, then PartnerTag. Each setter stores a value and announces it through PropertyChanged
 * only when the new reference differs from the stored one. ExtensionData carries unrecognized wire
 * members through a round trip.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetPlayerPartnerTagRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetPlayerPartnerTagRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        /// <summary>
        /// Defaults to null when never assigned, and is serialized that way.
        /// </summary>
        private string PartnerTagField;
        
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
        public string PartnerTag {
            get {
                return this.PartnerTagField;
            }
            set {
                // String comparison here is by reference, not content. An equal string held in a
                // different instance is stored and raises PropertyChanged, while the same instance
                // is ignored. Null, empty or any length is accepted without checks.
                if ((object.ReferenceEquals(this.PartnerTagField, value) != true)) {
                    this.PartnerTagField = value;
                    this.RaisePropertyChanged("PartnerTag");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Reading the delegate once into a local means the null check and the call use the
            // same handler set.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
