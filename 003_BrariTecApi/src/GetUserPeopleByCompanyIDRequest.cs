/*
 * Wraps an AccessParams object and a company Guid as a request message that DataContractSerializer
 * writes under the contract name and namespace given in the attribute. Each property setter stores
 * the new value and calls RaisePropertyChanged only when it differs from the stored one, so bound
 * listeners hear only real changes. ExtensionData keeps any elements the serializer could not map
 * to a member, so they are written back out on a read-then-write round trip.
 */
namespace BrariTec.Api {
    
    
    /// <summary>
    /// The debugger steps over these members instead of into them.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="GetUserPeopleByCompanyIDRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public class GetUserPeopleByCompanyIDRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Filled by the serializer with elements it does not recognise; it is not marked as a data
        /// member itself.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessParamsField;
        
        private global::System.Guid CompanyIDField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Order 0 puts this element first on the wire, ahead of CompanyID at Order 1.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AccessParams AccessParams {
            get {
                return this.AccessParamsField;
            }
            set {
                // Change is tested by reference, so a different AccessParams instance with
                // identical contents still raises the event, while editing the held instance in
                // place raises nothing.
                if ((object.ReferenceEquals(this.AccessParamsField, value) != true)) {
                    this.AccessParamsField = value;
                    this.RaisePropertyChanged("AccessParams");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public global::System.Guid CompanyID {
            get {
                return this.CompanyIDField;
            }
            set {
                // Guid compares by value, so assigning the same identifier again stores nothing
                // and raises no event.
                if ((this.CompanyIDField.Equals(value) != true)) {
                    this.CompanyIDField = value;
                    this.RaisePropertyChanged("CompanyID");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the handler to a local first means a subscriber removed between the null
            // check and the call cannot turn the call into a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
