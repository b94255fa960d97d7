/*
 * Sends an AccessParams and a list of Guids as the SetNotificationsReadRequest data contract,
 * serialized in the order Access, then Ids. Setters compare by reference, store only a different
 * instance, and then raise PropertyChanged with the property name. Unknown wire members travel
 * through ExtensionData.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetNotificationsReadRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetNotificationsReadRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        /// <summary>
        /// Null and an empty list are distinct states, and the setter stores either as given. The
        /// class neither removes duplicate ids nor checks the count.
        /// </summary>
        private System.Collections.Generic.List<System.Guid> IdsField;
        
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
        public System.Collections.Generic.List<System.Guid> Ids {
            get {
                return this.IdsField;
            }
            set {
                // Mutating the stored list in place raises nothing, because the test only sees
                // whether a different list object is assigned.
                if ((object.ReferenceEquals(this.IdsField, value) != true)) {
                    this.IdsField = value;
                    this.RaisePropertyChanged("Ids");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy stops a handler that another thread removes between the null test and
            // the call from causing a call on null.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
