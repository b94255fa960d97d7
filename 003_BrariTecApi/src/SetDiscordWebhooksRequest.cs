/*
 * Carries an AccessParams, a company Guid and a list of DiscordWebhookSetting entries as one
 * SetDiscordWebhooksRequest data contract. A setter stores a value and raises PropertyChanged,
 * named after the property, only when the value counts as new. Access and Webhooks are compared by
 * reference and CompanyId by Guid value. Members on the wire that the class does not declare are
 * held in ExtensionData and written back out when the object is serialized again.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetDiscordWebhooksRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetDiscordWebhooksRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        private System.Guid CompanyIdField;
        
        /// <summary>
        /// The setter keeps the caller's list reference, so later changes the caller makes to that
        /// list appear in this request.
        /// </summary>
        private System.Collections.Generic.List<DiscordWebhookSetting> WebhooksField;
        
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
        public System.Guid CompanyId {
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
        
        /// <summary>
        /// Adding, removing or editing items in the current list raises no PropertyChanged. Only
        /// assigning a different list instance does, and assigning the same instance again is
        /// ignored.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Collections.Generic.List<DiscordWebhookSetting> Webhooks {
            get {
                return this.WebhooksField;
            }
            set {
                if ((object.ReferenceEquals(this.WebhooksField, value) != true)) {
                    this.WebhooksField = value;
                    this.RaisePropertyChanged("Webhooks");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The single read into a local stops a handler that another thread removes after the
            // null test from turning the call into a null dereference.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
