/*
 * Holds a single AccessParams object as the only data member of a DataContract request. Its setter
 * assigns the field and raises PropertyChanged only when a different reference is assigned, and
 * ExtensionData keeps any unrecognised elements from deserialization so re-serializing the object
 * writes them back.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="GetWorldsRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public class GetWorldsRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Set by the serializer, not by the data members; the Browsable attribute below hides the
        /// property from designers.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessParamsField;
        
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
        public AccessParams AccessParams {
            get {
                return this.AccessParamsField;
            }
            set {
                // Assigning a new instance with identical contents still raises the event, while
                // changes made inside the held instance raise nothing.
                if ((object.ReferenceEquals(this.AccessParamsField, value) != true)) {
                    this.AccessParamsField = value;
                    this.RaisePropertyChanged("AccessParams");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // The local copy guards against the last handler being removed between the null check
            // and the call.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
