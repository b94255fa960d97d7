/*
 * Represents a user account as a data contract. It holds identity and contact data, the directory
 * the user belongs to, credential and external sign-in fields, subscription state, badges,
 * property values and access tokens. Each property wraps one backing field, and setters store the
 * value and raise PropertyChanged only when it differs. Value types are compared with Equals, and
 * strings, arrays and objects by reference identity. Collections are plain arrays exchanged whole,
 * so listeners learn of a change only when a new array is assigned, not when an element inside an
 * existing one is replaced.
 */
namespace BrariTec.Api.Auth {
    /// <summary>
    /// The contract name and namespace set the XML names under which a User is read and written, so
    /// they have to match whatever the other side of the service expects.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="User", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class User : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized: field-based serialization skips it, and data contract serialization fills
        /// and reads it through ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Every field below is OptionalField, so field-based deserialization of a stream that
        /// lacks it leaves arrays, strings and objects null and numbers and flags at 0 or false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserBadge[] BadgesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreationDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Directory DirectoryField;
        
        /// <summary>
        /// DirectoryId is a non-nullable Guid, unlike the nullable ids in ActivationKey and Badge.
        /// Every User therefore carries a value here even when Directory is null, and setting
        /// Directory does not update it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid DirectoryIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EmailConfirmedField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FirstNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Freelance24HPassField;
        
        /// <summary>
        /// FreelanceSessionEnd is nullable, so no session is shown as null; Freelance24HPass is a
        /// separate int count, and nothing here links the two.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> FreelanceSessionEndField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsDirectoryAdminField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private OAuth2Service OAuth2ServiceField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OAuth2ServiceUserIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PasswordHashField;
        
        /// <summary>
        /// PaypalRetryAt is stored as a string, not a DateTime, so any timestamp in it is neither
        /// parsed nor checked here, and its setter compares by reference.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PaypalRetryAtField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PaypalSubStatus PaypalSubStatusField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private UserPropertyValue[] PropertyValuesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private AccessToken[] TokensField;
        
        /// <summary>
        /// Unknown members found when a User is deserialized are kept here and written again when
        /// it is serialized, so data added by a newer contract is not lost in a round trip. No
        /// event is raised on set.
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UserBadge[] Badges {
            get {
                return this.BadgesField;
            }
            set {
                // Array comparison is by reference. Assigning the same array again raises nothing,
                // and neither does replacing Badges[0] in place; only a new array notifies
                // listeners.
                if ((object.ReferenceEquals(this.BadgesField, value) != true)) {
                    this.BadgesField = value;
                    this.RaisePropertyChanged("Badges");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                // DateTime equality ignores Kind, so a Utc value with the same ticks as the stored
                // Local value is not stored and raises nothing.
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Directory Directory {
            get {
                return this.DirectoryField;
            }
            set {
                // Reference comparison: a different Directory instance with the same content
                // counts as a change, and the Directory object and DirectoryId are never
                // reconciled here.
                if ((object.ReferenceEquals(this.DirectoryField, value) != true)) {
                    this.DirectoryField = value;
                    this.RaisePropertyChanged("Directory");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DirectoryId {
            get {
                return this.DirectoryIdField;
            }
            set {
                if ((this.DirectoryIdField.Equals(value) != true)) {
                    this.DirectoryIdField = value;
                    this.RaisePropertyChanged("DirectoryId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.EmailField;
            }
            set {
                if ((object.ReferenceEquals(this.EmailField, value) != true)) {
                    this.EmailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool EmailConfirmed {
            get {
                return this.EmailConfirmedField;
            }
            set {
                // Flipping EmailConfirmed from false to true raises the event once; setting true
                // again counts as equal and raises nothing.
                if ((this.EmailConfirmedField.Equals(value) != true)) {
                    this.EmailConfirmedField = value;
                    this.RaisePropertyChanged("EmailConfirmed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.FirstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.FirstNameField, value) != true)) {
                    this.FirstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Freelance24HPass {
            get {
                return this.Freelance24HPassField;
            }
            set {
                // Freelance24HPass has no bounds here; any int, including a negative one, is
                // stored and raises the event when it differs.
                if ((this.Freelance24HPassField.Equals(value) != true)) {
                    this.Freelance24HPassField = value;
                    this.RaisePropertyChanged("Freelance24HPass");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> FreelanceSessionEnd {
            get {
                return this.FreelanceSessionEndField;
            }
            set {
                if ((this.FreelanceSessionEndField.Equals(value) != true)) {
                    this.FreelanceSessionEndField = value;
                    this.RaisePropertyChanged("FreelanceSessionEnd");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool IsDirectoryAdmin {
            get {
                return this.IsDirectoryAdminField;
            }
            set {
                if ((this.IsDirectoryAdminField.Equals(value) != true)) {
                    this.IsDirectoryAdminField = value;
                    this.RaisePropertyChanged("IsDirectoryAdmin");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastName {
            get {
                return this.LastNameField;
            }
            set {
                if ((object.ReferenceEquals(this.LastNameField, value) != true)) {
                    this.LastNameField = value;
                    this.RaisePropertyChanged("LastName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OAuth2Service OAuth2Service {
            get {
                return this.OAuth2ServiceField;
            }
            set {
                // Equals compares by value, so reassigning the current OAuth2Service raises
                // nothing.
                if ((this.OAuth2ServiceField.Equals(value) != true)) {
                    this.OAuth2ServiceField = value;
                    this.RaisePropertyChanged("OAuth2Service");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OAuth2ServiceUserId {
            get {
                return this.OAuth2ServiceUserIdField;
            }
            set {
                if ((object.ReferenceEquals(this.OAuth2ServiceUserIdField, value) != true)) {
                    this.OAuth2ServiceUserIdField = value;
                    this.RaisePropertyChanged("OAuth2ServiceUserId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PasswordHash {
            get {
                return this.PasswordHashField;
            }
            set {
                // PasswordHash is a DataMember like the others, so it is part of every User
                // written through this contract.
                if ((object.ReferenceEquals(this.PasswordHashField, value) != true)) {
                    this.PasswordHashField = value;
                    this.RaisePropertyChanged("PasswordHash");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PaypalRetryAt {
            get {
                return this.PaypalRetryAtField;
            }
            set {
                if ((object.ReferenceEquals(this.PaypalRetryAtField, value) != true)) {
                    this.PaypalRetryAtField = value;
                    this.RaisePropertyChanged("PaypalRetryAt");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PaypalSubStatus PaypalSubStatus {
            get {
                return this.PaypalSubStatusField;
            }
            set {
                if ((this.PaypalSubStatusField.Equals(value) != true)) {
                    this.PaypalSubStatusField = value;
                    this.RaisePropertyChanged("PaypalSubStatus");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public UserPropertyValue[] PropertyValues {
            get {
                return this.PropertyValuesField;
            }
            set {
                // PropertyValues and Tokens follow the same rule as Badges: only assigning a
                // different array instance raises the event.
                if ((object.ReferenceEquals(this.PropertyValuesField, value) != true)) {
                    this.PropertyValuesField = value;
                    this.RaisePropertyChanged("PropertyValues");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public AccessToken[] Tokens {
            get {
                return this.TokensField;
            }
            set {
                if ((object.ReferenceEquals(this.TokensField, value) != true)) {
                    this.TokensField = value;
                    this.RaisePropertyChanged("Tokens");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Every setter calls this method after storing its field; the local copy of the delegate
        /// keeps a concurrent unsubscribe from making the null check stale.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // Handlers run synchronously on the setter's thread, and an exception from one
                // propagates out of the setter with the new value already stored.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
