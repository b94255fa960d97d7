/*
 * Holds one activation key record as a data contract that can be sent across a service boundary.
 * It carries the key text, product and type, price, durations, the users it is tied to, and
 * optional badge and promo code links. Each property reads and writes one private backing field.
 * Every setter except ExtensionData raises PropertyChanged only when the incoming value differs
 * from the stored one, so listeners see each real change once. Related entities appear twice, as
 * an object reference (User, Badge, PromoCode, OrderedByUser) and as a separate Guid id, and
 * nothing here keeps the two in step.
 */
namespace BrariTec.Api.Auth {
    /// <summary>
    /// The DataContract name and namespace set the XML names the serializer reads and writes, so
    /// renaming the class leaves the wire format alone but changing these attribute values does
    /// not. DebuggerStepThrough makes the debugger step over these plain accessors.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ActivationKey", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Authentication")]
    public class ActivationKey : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Marked NonSerialized so field-based serialization of this Serializable type skips it; it
        /// is read and written only through the ExtensionData property.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a field-based deserializer accept a stream that lacks this member,
        /// leaving the field at its default (null here) instead of failing; every data field below
        /// carries the same marker.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ActivationTimeField;
        
        /// <summary>
        /// Object reference to the badge, kept apart from BadgeIdField; assigning one never updates
        /// the other, so code that needs both consistent has to set both.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Badge BadgeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> BadgeIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        /// <summary>
        /// Unlike ActivationTime, CreationDate is not nullable, so a key that was never given a
        /// creation date reports DateTime.MinValue rather than null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime CreationDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DebugField;
        
        /// <summary>
        /// DurationInDays and DurationInMonths are separate counts that default to 0 when absent;
        /// nothing in this class combines them or rejects negative values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DurationInDaysField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int DurationInMonthsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int Freelance24HPassQuantityField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Guid IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool NewAccountOnlyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OrderNumberField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private User OrderedByUserField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> OrderedByUserIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceCurrencyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private decimal PriceValField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActivationKeyProduct ProductField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PromoCode PromoCodeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> PromoCodeIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TagField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ActivationKeyType TypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private User UserField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.Guid> UserIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ValueField;
        
        /// <summary>
        /// Holds XML members the serializer met while deserializing that this contract does not
        /// define, so they are written back out when the object is serialized again. Its setter
        /// raises no PropertyChanged, unlike all the other setters, and Browsable(false) hides it
        /// from property grids.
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
        public System.Nullable<System.DateTime> ActivationTime {
            get {
                return this.ActivationTimeField;
            }
            set {
                // Nullable Equals treats two nulls as equal and compares the values otherwise, so
                // setting null over null, or the same instant again, raises nothing.
                if ((this.ActivationTimeField.Equals(value) != true)) {
                    this.ActivationTimeField = value;
                    this.RaisePropertyChanged("ActivationTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Badge Badge {
            get {
                return this.BadgeField;
            }
            set {
                // Reference comparison: assigning a different Badge instance with identical
                // contents still raises the event, while changing the current badge's own
                // properties raises nothing here.
                if ((object.ReferenceEquals(this.BadgeField, value) != true)) {
                    this.BadgeField = value;
                    this.RaisePropertyChanged("Badge");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> BadgeId {
            get {
                return this.BadgeIdField;
            }
            set {
                // BadgeId may be null or hold an id whether or not Badge is set.
                if ((this.BadgeIdField.Equals(value) != true)) {
                    this.BadgeIdField = value;
                    this.RaisePropertyChanged("BadgeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                // Strings are compared by reference, not by content. Assigning an equal string
                // built separately at runtime stores the new instance and raises Comment again,
                // while assigning the very same instance raises nothing.
                if ((object.ReferenceEquals(this.CommentField, value) != true)) {
                    this.CommentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                // DateTime.Equals compares only ticks and ignores Kind. Replacing a Local value
                // with a Utc value of the same ticks counts as no change, so the old Kind is kept
                // and no event fires.
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool Debug {
            get {
                return this.DebugField;
            }
            set {
                if ((this.DebugField.Equals(value) != true)) {
                    this.DebugField = value;
                    this.RaisePropertyChanged("Debug");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInDays {
            get {
                return this.DurationInDaysField;
            }
            set {
                if ((this.DurationInDaysField.Equals(value) != true)) {
                    this.DurationInDaysField = value;
                    this.RaisePropertyChanged("DurationInDays");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int DurationInMonths {
            get {
                return this.DurationInMonthsField;
            }
            set {
                if ((this.DurationInMonthsField.Equals(value) != true)) {
                    this.DurationInMonthsField = value;
                    this.RaisePropertyChanged("DurationInMonths");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Freelance24HPassQuantity {
            get {
                return this.Freelance24HPassQuantityField;
            }
            set {
                if ((this.Freelance24HPassQuantityField.Equals(value) != true)) {
                    this.Freelance24HPassQuantityField = value;
                    this.RaisePropertyChanged("Freelance24HPassQuantity");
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
        public bool NewAccountOnly {
            get {
                return this.NewAccountOnlyField;
            }
            set {
                if ((this.NewAccountOnlyField.Equals(value) != true)) {
                    this.NewAccountOnlyField = value;
                    this.RaisePropertyChanged("NewAccountOnly");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderNumber {
            get {
                return this.OrderNumberField;
            }
            set {
                if ((object.ReferenceEquals(this.OrderNumberField, value) != true)) {
                    this.OrderNumberField = value;
                    this.RaisePropertyChanged("OrderNumber");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public User OrderedByUser {
            get {
                return this.OrderedByUserField;
            }
            set {
                // The contract does not set IsReference. If the same User instance is assigned to
                // both User and OrderedByUser, then unless the serializer preserves object
                // references, it is written twice and read back as two separate objects.
                if ((object.ReferenceEquals(this.OrderedByUserField, value) != true)) {
                    this.OrderedByUserField = value;
                    this.RaisePropertyChanged("OrderedByUser");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> OrderedByUserId {
            get {
                return this.OrderedByUserIdField;
            }
            set {
                if ((this.OrderedByUserIdField.Equals(value) != true)) {
                    this.OrderedByUserIdField = value;
                    this.RaisePropertyChanged("OrderedByUserId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PriceCurrency {
            get {
                return this.PriceCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceCurrencyField, value) != true)) {
                    this.PriceCurrencyField = value;
                    this.RaisePropertyChanged("PriceCurrency");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public decimal PriceVal {
            get {
                return this.PriceValField;
            }
            set {
                // decimal.Equals ignores scale. With PriceVal at 10.0m, setting 10.00m counts as
                // equal, so the stored value keeps its one decimal place and no event is raised.
                if ((this.PriceValField.Equals(value) != true)) {
                    this.PriceValField = value;
                    this.RaisePropertyChanged("PriceVal");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ActivationKeyProduct Product {
            get {
                return this.ProductField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductField, value) != true)) {
                    this.ProductField = value;
                    this.RaisePropertyChanged("Product");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PromoCode PromoCode {
            get {
                return this.PromoCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.PromoCodeField, value) != true)) {
                    this.PromoCodeField = value;
                    this.RaisePropertyChanged("PromoCode");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> PromoCodeId {
            get {
                return this.PromoCodeIdField;
            }
            set {
                if ((this.PromoCodeIdField.Equals(value) != true)) {
                    this.PromoCodeIdField = value;
                    this.RaisePropertyChanged("PromoCodeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                if ((object.ReferenceEquals(this.TagField, value) != true)) {
                    this.TagField = value;
                    this.RaisePropertyChanged("Tag");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ActivationKeyType Type {
            get {
                return this.TypeField;
            }
            set {
                // Type is compared with Equals like the other value-typed members, so only a
                // different value raises the event.
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public User User {
            get {
                return this.UserField;
            }
            set {
                if ((object.ReferenceEquals(this.UserField, value) != true)) {
                    this.UserField = value;
                    this.RaisePropertyChanged("User");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.Guid> UserId {
            get {
                return this.UserIdField;
            }
            set {
                if ((this.UserIdField.Equals(value) != true)) {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Value {
            get {
                return this.ValueField;
            }
            set {
                if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        /// <summary>
        /// Raised synchronously from inside each setter after the field has been assigned, so
        /// handlers that read the property see the new value.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Shared by every setter, each passing its own property name so listeners can refresh only
        /// that member. It is protected, so a derived class can raise it for its own properties.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate first means a handler removed on another thread between the
            // null check and the call cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // An exception thrown by a handler propagates out of the setter after the field
                // has already changed, so the new value stays stored.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
