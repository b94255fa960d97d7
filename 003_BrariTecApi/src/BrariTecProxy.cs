/*
 * Carries airport records between a client and a service as data contracts: boost types, change
 * requests, frequencies, locations, ownerships, scenery decorations and decoration types. Each of
 * the seven classes keeps one private field per member and exposes it through a property marked
 * with an ordered DataMember. Each setter writes the field and raises PropertyChanged only when
 * the new value differs from the stored one. Reference-typed members are compared by reference and
 * value-typed members with Equals, so what counts as a change depends on the member's type.
 * Classes refer to each other through object properties and Guid ids, which are separate fields
 * that nothing here keeps in step.
 */
namespace BrariTec.Api
{
    /// <summary>
    /// Boost type of airport
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirportBoostType", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirportBoostType : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Holds elements that DataContractSerializer read but that match no DataMember of this
        /// class, so serializing the object again writes them back out. It stays null until the
        /// serializer or a caller assigns it.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Reference-typed backing field; its setter below compares by reference, not by text.
        /// </summary>
        private string ColorField;
        
        private string DescriptionField;
        
        /// <summary>
        /// Guid defaults to Guid.Empty, so an instance that was never assigned an Id serializes an
        /// all-zero Guid rather than omitting the member.
        /// </summary>
        private System.Guid IdField;
        
        private string NameField;
        
        private int OrderField;
        
        private AirportBoostShortId ShortIdField;
        
        private int WeeklyBaseCostOwnershipKitsField;
        
        /// <summary>
        /// Browsable(false) hides this member from property grids. Unlike the data members, its
        /// setter has no equality check and raises no PropertyChanged, so listeners never see
        /// extension data arrive.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// The Order values fix the sequence in which the serializer writes and expects elements.
        /// No Name is given, so the element name is the property name, and renaming the property
        /// changes the serialized contract.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string Color
        {
            get
            {
                return this.ColorField;
            }
            set
            {
                // Strings are compared by reference, not by content. Assigning a new string
                // instance with the same text as the current one still stores it and raises Color.
                // Assigning null when the field is already null raises nothing.
                if ((object.ReferenceEquals(this.ColorField, value) != true))
                {
                    this.ColorField = value;
                    // The name is a literal, so renaming the property without changing this string
                    // leaves listeners filtering on the old name.
                    this.RaisePropertyChanged("Color");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Description
        {
            get
            {
                return this.DescriptionField;
            }
            set
            {
                // Same reference test as Color: a Description read again from another source with
                // identical text counts as a change and fires the event.
                if ((object.ReferenceEquals(this.DescriptionField, value) != true))
                {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                // Guid.Equals compares the 128-bit value. Reassigning the same id taken from
                // another object is therefore ignored and raises nothing.
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                // By-reference test; for example, "Hub" built by concatenation and the literal
                // "Hub" are usually different instances, so that swap raises Name.
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// The int property named Order is data; the DataMember Order=4 on it only places this
        /// member fifth in the serialized sequence, and the two are unrelated.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int Order
        {
            get
            {
                return this.OrderField;
            }
            set
            {
                // Integer comparison: only a different number is stored and raises Order, so
                // setting 3 over 3 does nothing.
                if ((this.OrderField.Equals(value) != true))
                {
                    this.OrderField = value;
                    this.RaisePropertyChanged("Order");
                }
            }
        }
        
        /// <summary>
        /// Uses the type's own Equals instead of ReferenceEquals, so whatever equality
        /// AirportBoostShortId defines decides whether ShortId fires.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public AirportBoostShortId ShortId
        {
            get
            {
                return this.ShortIdField;
            }
            set
            {
                if ((this.ShortIdField.Equals(value) != true))
                {
                    this.ShortIdField = value;
                    this.RaisePropertyChanged("ShortId");
                }
            }
        }
        
        /// <summary>
        /// Order=6 makes this the last element of the contract. A member added after it needs Order
        /// 7 or higher to keep the existing element sequence unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int WeeklyBaseCostOwnershipKits
        {
            get
            {
                return this.WeeklyBaseCostOwnershipKitsField;
            }
            set
            {
                // Only a changed count is stored. Negative and zero values pass through unchecked,
                // because the Equals test is the setter's only filter.
                if ((this.WeeklyBaseCostOwnershipKitsField.Equals(value) != true))
                {
                    this.WeeklyBaseCostOwnershipKitsField = value;
                    this.RaisePropertyChanged("WeeklyBaseCostOwnershipKits");
                }
            }
        }
        
        /// <summary>
        /// Raised at most once per setter call, and only when the stored value changed; an
        /// assignment equal to the current value produces no event at all.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Copies the delegate into a local before the null test, so a handler removed on another
        /// thread between the test and the call cannot cause a null invocation. Setters call this
        /// after writing the field, so handlers read the new value. A handler that throws
        /// propagates to the setter's caller with the field already changed.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Change to airport request
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirportChangeRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirportChangeRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Filled by the serializer from unknown incoming elements and written back on output, as
        /// in the other contract classes here.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool AcceptedField;
        
        /// <summary>
        /// Holds a nested Airport object alongside the separate AirportId below. Setting one leaves
        /// the other untouched, so a caller changing the target airport must set both when both are
        /// sent.
        /// </summary>
        private Airport AirportField;
        
        private System.Guid AirportIdField;
        
        /// <summary>
        /// A non-nullable DateTime, so an unset value is default(DateTime) rather than absent.
        /// Contrast ModerationDate, which can be null.
        /// </summary>
        private System.DateTime CreationDateField;
        
        private System.Guid IdField;
        
        private bool IsClosedField;
        
        /// <summary>
        /// Four independent flags follow, one per simulator. Any combination, including all true or
        /// all false, can be stored and sent.
        /// </summary>
        private bool IsNotInVanillaFS2020Field;
        
        private bool IsNotInVanillaFSXField;
        
        private bool IsNotInVanillaP3DField;
        
        private bool IsNotInVanillaXPLANEField;
        
        /// <summary>
        /// Moderated and Accepted are separate bools. Nothing here stops Accepted being true while
        /// Moderated is false; that combination is carried as given.
        /// </summary>
        private bool ModeratedField;
        
        /// <summary>
        /// Nullable, so null means no moderation date is recorded. It is kept apart from Moderated,
        /// and neither setter touches the other.
        /// </summary>
        private global::System.Nullable<System.DateTime> ModerationDateField;
        
        /// <summary>
        /// Plain Guid id with no matching object property in this class, unlike AirportId, which
        /// pairs with Airport.
        /// </summary>
        private System.Guid UserIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool Accepted
        {
            get
            {
                return this.AcceptedField;
            }
            set
            {
                // bool.Equals compares the values, so only a true-to-false or false-to-true flip
                // is stored and raises Accepted.
                if ((this.AcceptedField.Equals(value) != true))
                {
                    this.AcceptedField = value;
                    this.RaisePropertyChanged("Accepted");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public Airport Airport
        {
            get
            {
                return this.AirportField;
            }
            set
            {
                // Compared by reference: assigning a different Airport instance with identical
                // contents raises Airport. Changing members inside the current instance raises
                // nothing on this request.
                if ((object.ReferenceEquals(this.AirportField, value) != true))
                {
                    this.AirportField = value;
                    this.RaisePropertyChanged("Airport");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid AirportId
        {
            get
            {
                return this.AirportIdField;
            }
            set
            {
                // Setting AirportId does not clear or reload the Airport object above, and setting
                // Airport does not update this id.
                if ((this.AirportIdField.Equals(value) != true))
                {
                    this.AirportIdField = value;
                    this.RaisePropertyChanged("AirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.DateTime CreationDate
        {
            get
            {
                return this.CreationDateField;
            }
            set
            {
                // DateTime.Equals compares ticks and ignores Kind. Assigning the same instant
                // marked Utc over one marked Local is treated as no change, so the field keeps the
                // old Kind and that Kind is what gets serialized.
                if ((this.CreationDateField.Equals(value) != true))
                {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool IsClosed
        {
            get
            {
                return this.IsClosedField;
            }
            set
            {
                // Value comparison of the bool; a repeated close or reopen with the same value
                // raises nothing.
                if ((this.IsClosedField.Equals(value) != true))
                {
                    this.IsClosedField = value;
                    this.RaisePropertyChanged("IsClosed");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public bool IsNotInVanillaFS2020
        {
            get
            {
                return this.IsNotInVanillaFS2020Field;
            }
            set
            {
                // Each simulator flag notifies under its own literal name, so a listener must
                // match the exact string, including its casing.
                if ((this.IsNotInVanillaFS2020Field.Equals(value) != true))
                {
                    this.IsNotInVanillaFS2020Field = value;
                    this.RaisePropertyChanged("IsNotInVanillaFS2020");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public bool IsNotInVanillaFSX
        {
            get
            {
                return this.IsNotInVanillaFSXField;
            }
            set
            {
                // Setting one platform flag never changes the others; callers update each one they
                // mean to change.
                if ((this.IsNotInVanillaFSXField.Equals(value) != true))
                {
                    this.IsNotInVanillaFSXField = value;
                    this.RaisePropertyChanged("IsNotInVanillaFSX");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool IsNotInVanillaP3D
        {
            get
            {
                return this.IsNotInVanillaP3DField;
            }
            set
            {
                if ((this.IsNotInVanillaP3DField.Equals(value) != true))
                {
                    this.IsNotInVanillaP3DField = value;
                    this.RaisePropertyChanged("IsNotInVanillaP3D");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public bool IsNotInVanillaXPLANE
        {
            get
            {
                return this.IsNotInVanillaXPLANEField;
            }
            set
            {
                // Same value test as the other flags: IsNotInVanillaXPLANE fires only on an actual
                // flip.
                if ((this.IsNotInVanillaXPLANEField.Equals(value) != true))
                {
                    this.IsNotInVanillaXPLANEField = value;
                    this.RaisePropertyChanged("IsNotInVanillaXPLANE");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public bool Moderated
        {
            get
            {
                return this.ModeratedField;
            }
            set
            {
                // Changing Moderated does not set ModerationDate; a caller that marks a request
                // moderated assigns the date separately.
                if ((this.ModeratedField.Equals(value) != true))
                {
                    this.ModeratedField = value;
                    this.RaisePropertyChanged("Moderated");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public global::System.Nullable<System.DateTime> ModerationDate
        {
            get
            {
                return this.ModerationDateField;
            }
            set
            {
                // Nullable Equals treats two nulls as equal and null as unequal to any date, so
                // going from null to a date or back raises ModerationDate. Between two dates, the
                // tick-only comparison used for CreationDate applies, and Kind is ignored.
                if ((this.ModerationDateField.Equals(value) != true))
                {
                    this.ModerationDateField = value;
                    this.RaisePropertyChanged("ModerationDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Guid UserId
        {
            get
            {
                return this.UserIdField;
            }
            set
            {
                // Guid value comparison, as for Id and AirportId.
                if ((this.UserIdField.Equals(value) != true))
                {
                    this.UserIdField = value;
                    this.RaisePropertyChanged("UserId");
                }
            }
        }
        
        /// <summary>
        /// Each class declares its own event and raiser, and there is no shared base type. A change
        /// to how notification works must therefore be repeated in all seven classes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Frequency of airport
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirportFrequency", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirportFrequency : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Unlike AirportChangeRequest.AirportId, this is nullable, so null and Guid.Empty are
        /// distinct values: setting Guid.Empty over null is a change and raises AirportId.
        /// </summary>
        private global::System.Nullable<System.Guid> AirportIdField;
        
        /// <summary>
        /// A plain double; the setter stores any value it receives, subject only to the Equals
        /// check below.
        /// </summary>
        private double FrequencyField;
        
        /// <summary>
        /// The frequency kind is held as free text, not an enum, so any string, including null or
        /// empty, is stored and serialized unchanged.
        /// </summary>
        private string FrequencyTypeField;
        
        private System.Guid IdField;
        
        private string NameField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public global::System.Nullable<System.Guid> AirportId
        {
            get
            {
                return this.AirportIdField;
            }
            set
            {
                // Nullable<Guid>.Equals first compares whether each side has a value, then
                // compares the Guids, so null to null raises nothing and null to a value always
                // raises.
                if ((this.AirportIdField.Equals(value) != true))
                {
                    this.AirportIdField = value;
                    this.RaisePropertyChanged("AirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public double Frequency
        {
            get
            {
                return this.FrequencyField;
            }
            set
            {
                // double.Equals treats NaN as equal to NaN, so a second NaN assignment raises
                // nothing. It also treats 0.0 and -0.0 as equal, so assigning -0.0 over 0.0 is not
                // stored and the old sign is kept.
                if ((this.FrequencyField.Equals(value) != true))
                {
                    this.FrequencyField = value;
                    this.RaisePropertyChanged("Frequency");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string FrequencyType
        {
            get
            {
                return this.FrequencyTypeField;
            }
            set
            {
                // Reference comparison, so re-reading the same type text from a new payload raises
                // FrequencyType even though the text is unchanged.
                if ((object.ReferenceEquals(this.FrequencyTypeField, value) != true))
                {
                    this.FrequencyTypeField = value;
                    this.RaisePropertyChanged("FrequencyType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                // Guid value comparison; the Id only fires when it actually differs.
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                // Same reference test used for every string member in these classes.
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        /// <summary>
        /// Listeners attach to each instance separately; replacing an instance with one freshly
        /// deserialized drops every subscription made on the old one.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            // Same local-copy pattern as in AirportBoostType, so removing a handler during the
            // call is handled the same way.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Location on airport
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirportLocation", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirportLocation : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Nullable like AirportFrequency.AirportId, so a location can be sent with no airport id
        /// at all, which is distinct from Guid.Empty.
        /// </summary>
        private global::System.Nullable<System.Guid> AirportIdField;
        
        private System.Guid IdField;
        
        /// <summary>
        /// Latitude and Longitude are separate members with separate events. Moving a point
        /// therefore raises two notifications, and a listener that runs between them sees the new
        /// latitude with the old longitude.
        /// </summary>
        private double LatitudeField;
        
        private double LongitudeField;
        
        /// <summary>
        /// Stored as given. 0 and 360 are different doubles to Equals, so changing one to the other
        /// raises MagneticHeading even if both mean the same direction.
        /// </summary>
        private double MagneticHeadingField;
        
        private string NameField;
        
        /// <summary>
        /// Its setter uses Equals rather than ReferenceEquals, so AirportLocationType's own
        /// equality decides whether a change fires.
        /// </summary>
        private AirportLocationType TypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public global::System.Nullable<System.Guid> AirportId
        {
            get
            {
                return this.AirportIdField;
            }
            set
            {
                if ((this.AirportIdField.Equals(value) != true))
                {
                    this.AirportIdField = value;
                    this.RaisePropertyChanged("AirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double Latitude
        {
            get
            {
                return this.LatitudeField;
            }
            set
            {
                // double comparison; the NaN and signed-zero cases described for Frequency apply
                // here too.
                if ((this.LatitudeField.Equals(value) != true))
                {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double Longitude
        {
            get
            {
                return this.LongitudeField;
            }
            set
            {
                if ((this.LongitudeField.Equals(value) != true))
                {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double MagneticHeading
        {
            get
            {
                return this.MagneticHeadingField;
            }
            set
            {
                // No normalization happens before the comparison: a value such as 370 or -10 is
                // stored and compared exactly as given.
                if ((this.MagneticHeadingField.Equals(value) != true))
                {
                    this.MagneticHeadingField = value;
                    this.RaisePropertyChanged("MagneticHeading");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public AirportLocationType Type
        {
            get
            {
                return this.TypeField;
            }
            set
            {
                // A value-equal Type raises nothing; only a Type that differs by
                // AirportLocationType's Equals is stored.
                if ((this.TypeField.Equals(value) != true))
                {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Ownership of airport
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirportOwnership", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirportOwnership : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// AI and non-AI flights are counted in two fields, and no total is stored. A caller
        /// wanting the sum adds AIFlightsCount and NonAIFlightsCount.
        /// </summary>
        private int AIFlightsCountField;
        
        private System.Guid AirportIdField;
        
        /// <summary>
        /// The list is held by reference. Adding or removing items in place raises no
        /// PropertyChanged; only assigning a different list instance does. It stays null unless it
        /// is assigned or present in the payload.
        /// </summary>
        private global::System.Collections.Generic.List<AirportBoost> BoostsField;
        
        /// <summary>
        /// A nested Company object beside the separate CompanyId; as with Airport and AirportId on
        /// change requests, the two are not linked.
        /// </summary>
        private Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        private bool HasImageField;
        
        private System.Guid IdField;
        
        /// <summary>
        /// decimal keeps its scale, but decimal.Equals ignores it. Assigning 1.00m over 1.0m is
        /// therefore treated as no change, and the field keeps 1.0m, which is the form that gets
        /// serialized.
        /// </summary>
        private decimal LandingFeeCostPer1000LbsField;
        
        /// <summary>
        /// Nullable, so null means no weekly payment has been recorded, rather than a default date.
        /// </summary>
        private global::System.Nullable<System.DateTime> LastWeeklyOwnershipPaymentDateField;
        
        private int NonAIFlightsCountField;
        
        /// <summary>
        /// Null here is a separate state from any date; code reading it must handle the null case
        /// before comparing dates.
        /// </summary>
        private global::System.Nullable<System.DateTime> OwnershipEndDateField;
        
        private decimal ParkingFeeHourlyCostPer1000LbsOver200kField;
        
        private decimal ParkingFeeHourlyFixedCostField;
        
        /// <summary>
        /// A plain int count with no bounds; the setter accepts any value, including negatives.
        /// </summary>
        private int SkippedWeeklyPaymentField;
        
        /// <summary>
        /// The cargo figure is a double while the passenger count below is an int, so cargo can be
        /// fractional and the passenger count cannot.
        /// </summary>
        private double TransitedCargoWeightField;
        
        private int TransitedPAXCountField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int AIFlightsCount
        {
            get
            {
                return this.AIFlightsCountField;
            }
            set
            {
                if ((this.AIFlightsCountField.Equals(value) != true))
                {
                    this.AIFlightsCountField = value;
                    this.RaisePropertyChanged("AIFlightsCount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid AirportId
        {
            get
            {
                return this.AirportIdField;
            }
            set
            {
                if ((this.AirportIdField.Equals(value) != true))
                {
                    this.AirportIdField = value;
                    this.RaisePropertyChanged("AirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public global::System.Collections.Generic.List<AirportBoost> Boosts
        {
            get
            {
                return this.BoostsField;
            }
            set
            {
                // ReferenceEquals on the list: assigning the same list object back after editing
                // it raises nothing, so listeners miss those edits unless a new list is assigned.
                if ((object.ReferenceEquals(this.BoostsField, value) != true))
                {
                    this.BoostsField = value;
                    this.RaisePropertyChanged("Boosts");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public Company Company
        {
            get
            {
                return this.CompanyField;
            }
            set
            {
                // Reference comparison of Company, so a refreshed copy of the same company raises
                // Company even when nothing in it differs.
                if ((object.ReferenceEquals(this.CompanyField, value) != true))
                {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid CompanyId
        {
            get
            {
                return this.CompanyIdField;
            }
            set
            {
                if ((this.CompanyIdField.Equals(value) != true))
                {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public bool HasImage
        {
            get
            {
                return this.HasImageField;
            }
            set
            {
                // bool value comparison; HasImage fires only on a flip.
                if ((this.HasImageField.Equals(value) != true))
                {
                    this.HasImageField = value;
                    this.RaisePropertyChanged("HasImage");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public decimal LandingFeeCostPer1000Lbs
        {
            get
            {
                return this.LandingFeeCostPer1000LbsField;
            }
            set
            {
                // Uses decimal.Equals, so the scale case described at the field applies: 5m over
                // 5.00m is ignored.
                if ((this.LandingFeeCostPer1000LbsField.Equals(value) != true))
                {
                    this.LandingFeeCostPer1000LbsField = value;
                    this.RaisePropertyChanged("LandingFeeCostPer1000Lbs");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public global::System.Nullable<System.DateTime> LastWeeklyOwnershipPaymentDate
        {
            get
            {
                return this.LastWeeklyOwnershipPaymentDateField;
            }
            set
            {
                // Nullable date comparison. Null to a date raises the event; two dates with equal
                // ticks but different Kind do not.
                if ((this.LastWeeklyOwnershipPaymentDateField.Equals(value) != true))
                {
                    this.LastWeeklyOwnershipPaymentDateField = value;
                    this.RaisePropertyChanged("LastWeeklyOwnershipPaymentDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int NonAIFlightsCount
        {
            get
            {
                return this.NonAIFlightsCountField;
            }
            set
            {
                if ((this.NonAIFlightsCountField.Equals(value) != true))
                {
                    this.NonAIFlightsCountField = value;
                    this.RaisePropertyChanged("NonAIFlightsCount");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public global::System.Nullable<System.DateTime> OwnershipEndDate
        {
            get
            {
                return this.OwnershipEndDateField;
            }
            set
            {
                if ((this.OwnershipEndDateField.Equals(value) != true))
                {
                    // Same null-versus-date rule as LastWeeklyOwnershipPaymentDate.
                    this.OwnershipEndDateField = value;
                    this.RaisePropertyChanged("OwnershipEndDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public decimal ParkingFeeHourlyCostPer1000LbsOver200k
        {
            get
            {
                return this.ParkingFeeHourlyCostPer1000LbsOver200kField;
            }
            set
            {
                // decimal value comparison; only a numerically different fee is stored.
                if ((this.ParkingFeeHourlyCostPer1000LbsOver200kField.Equals(value) != true))
                {
                    this.ParkingFeeHourlyCostPer1000LbsOver200kField = value;
                    this.RaisePropertyChanged("ParkingFeeHourlyCostPer1000LbsOver200k");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public decimal ParkingFeeHourlyFixedCost
        {
            get
            {
                return this.ParkingFeeHourlyFixedCostField;
            }
            set
            {
                // Same scale-insensitive decimal check as the other fee members.
                if ((this.ParkingFeeHourlyFixedCostField.Equals(value) != true))
                {
                    this.ParkingFeeHourlyFixedCostField = value;
                    this.RaisePropertyChanged("ParkingFeeHourlyFixedCost");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public int SkippedWeeklyPayment
        {
            get
            {
                return this.SkippedWeeklyPaymentField;
            }
            set
            {
                // int comparison: each distinct count, including one lower than before, raises
                // SkippedWeeklyPayment.
                if ((this.SkippedWeeklyPaymentField.Equals(value) != true))
                {
                    this.SkippedWeeklyPaymentField = value;
                    this.RaisePropertyChanged("SkippedWeeklyPayment");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public double TransitedCargoWeight
        {
            get
            {
                return this.TransitedCargoWeightField;
            }
            set
            {
                // double comparison with the NaN and signed-zero behavior of double.Equals.
                if ((this.TransitedCargoWeightField.Equals(value) != true))
                {
                    this.TransitedCargoWeightField = value;
                    this.RaisePropertyChanged("TransitedCargoWeight");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public int TransitedPAXCount
        {
            get
            {
                return this.TransitedPAXCountField;
            }
            set
            {
                // Last member of the contract at Order=15; a new member needs Order 16 or higher
                // to stay behind it.
                if ((this.TransitedPAXCountField.Equals(value) != true))
                {
                    this.TransitedPAXCountField = value;
                    this.RaisePropertyChanged("TransitedPAXCount");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            // Same delegate-copy pattern as in the other classes; the event fires on the calling
            // thread.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Decoration on airport
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirportSceneryDecoration", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirportSceneryDecoration : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid AirportIdField;
        
        /// <summary>
        /// A nested decoration type object held beside its separate Guid id below. Setting either
        /// leaves the other as it was.
        /// </summary>
        private AirportSceneryDecorationType AirportSceneryDecorationTypeField;
        
        private System.Guid AirportSceneryDecorationTypeIdField;
        
        /// <summary>
        /// Company object and CompanyId are another independent pair; a payload may carry one, both
        /// or neither.
        /// </summary>
        private Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        /// <summary>
        /// A double with no normalization, so 0 and 360 are distinct headings to the setter's
        /// check.
        /// </summary>
        private double HeadingField;
        
        private System.Guid IdField;
        
        private double LatitudeField;
        
        private double LongitudeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Guid AirportId
        {
            get
            {
                return this.AirportIdField;
            }
            set
            {
                // Guid value comparison for the owning airport.
                if ((this.AirportIdField.Equals(value) != true))
                {
                    this.AirportIdField = value;
                    this.RaisePropertyChanged("AirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public AirportSceneryDecorationType AirportSceneryDecorationType
        {
            get
            {
                return this.AirportSceneryDecorationTypeField;
            }
            set
            {
                // Reference comparison: a freshly deserialized copy of the same decoration type
                // raises AirportSceneryDecorationType.
                if ((object.ReferenceEquals(this.AirportSceneryDecorationTypeField, value) != true))
                {
                    this.AirportSceneryDecorationTypeField = value;
                    this.RaisePropertyChanged("AirportSceneryDecorationType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid AirportSceneryDecorationTypeId
        {
            get
            {
                return this.AirportSceneryDecorationTypeIdField;
            }
            set
            {
                // Changing this id does not replace or clear the AirportSceneryDecorationType
                // object above.
                if ((this.AirportSceneryDecorationTypeIdField.Equals(value) != true))
                {
                    this.AirportSceneryDecorationTypeIdField = value;
                    this.RaisePropertyChanged("AirportSceneryDecorationTypeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public Company Company
        {
            get
            {
                return this.CompanyField;
            }
            set
            {
                // Reference test on Company, as in AirportOwnership.
                if ((object.ReferenceEquals(this.CompanyField, value) != true))
                {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Guid CompanyId
        {
            get
            {
                return this.CompanyIdField;
            }
            set
            {
                if ((this.CompanyIdField.Equals(value) != true))
                {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged("CompanyId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double Heading
        {
            get
            {
                return this.HeadingField;
            }
            set
            {
                // double.Equals: the NaN and signed-zero cases apply, and 360 over 0 counts as a
                // change.
                if ((this.HeadingField.Equals(value) != true))
                {
                    this.HeadingField = value;
                    this.RaisePropertyChanged("Heading");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public double Latitude
        {
            get
            {
                return this.LatitudeField;
            }
            set
            {
                if ((this.LatitudeField.Equals(value) != true))
                {
                    // Latitude and Longitude each notify separately, so moving a decoration raises
                    // two events, one for each.
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public double Longitude
        {
            get
            {
                return this.LongitudeField;
            }
            set
            {
                if ((this.LongitudeField.Equals(value) != true))
                {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            // Same local-copy raise as the other classes; a handler that throws leaves the new
            // value already stored.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Decoration type on airport
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirportSceneryDecorationType", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirportSceneryDecorationType : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private System.Guid IdField;
        
        /// <summary>
        /// A bool flag that defaults to false, so a decoration type with no IsDisabled in its
        /// payload reads as enabled.
        /// </summary>
        private bool IsDisabledField;
        
        /// <summary>
        /// Free-text model name stored exactly as received; empty and null are kept as distinct
        /// values.
        /// </summary>
        private string ModelNameField;
        
        private string NameField;
        
        /// <summary>
        /// Another free-text member; its setter compares by reference like the other strings.
        /// </summary>
        private string TagField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Guid Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                if ((this.IdField.Equals(value) != true))
                {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public bool IsDisabled
        {
            get
            {
                return this.IsDisabledField;
            }
            set
            {
                // bool value comparison; IsDisabled fires only on a flip.
                if ((this.IsDisabledField.Equals(value) != true))
                {
                    this.IsDisabledField = value;
                    this.RaisePropertyChanged("IsDisabled");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ModelName
        {
            get
            {
                return this.ModelNameField;
            }
            set
            {
                // Reference comparison, so an equal ModelName string from a new payload still
                // raises ModelName.
                if ((object.ReferenceEquals(this.ModelNameField, value) != true))
                {
                    this.ModelNameField = value;
                    this.RaisePropertyChanged("ModelName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Name
        {
            get
            {
                return this.NameField;
            }
            set
            {
                if ((object.ReferenceEquals(this.NameField, value) != true))
                {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Tag
        {
            get
            {
                return this.TagField;
            }
            set
            {
                // Same by-reference string test as Name and ModelName.
                if ((object.ReferenceEquals(this.TagField, value) != true))
                {
                    this.TagField = value;
                    this.RaisePropertyChanged("Tag");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName)
        {
            // Same local-copy raise as the other six classes; each notification names the property
            // that changed.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
