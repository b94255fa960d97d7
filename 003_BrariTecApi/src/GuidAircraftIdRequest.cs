/*
 * Holds one aircraft Guid as the only data member of a DataContract request, with no AccessParams
 * member. The setter raises PropertyChanged only when the new Guid differs from the stored one,
 * and ExtensionData carries any elements the serializer could not map so they survive a round trip
 * back to XML.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="GuidAircraftIdRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public class GuidAircraftIdRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// A value-type Guid, so a new instance already holds its default Guid before anything is
        /// assigned, and there is no absent state as there would be with a nullable Guid.
        /// </summary>
        private global::System.Guid AircraftIdField;
        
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
        public global::System.Guid AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                // Guid compares by value, so repeating an assignment with the same identifier
                // raises no event.
                if ((this.AircraftIdField.Equals(value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged("AircraftId");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // The handler is copied to a local so it cannot become null between the check and the
            // call.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
