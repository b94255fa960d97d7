/*
 * Defines two records, an airline and a scheduled route, that the data contract serializer reads
 * and writes under the BrariTec.Database contract namespace. Each DataMember attribute sits on a
 * property, so serialization runs through the getters and setters. Each setter stores the value
 * and raises PropertyChanged only when the new value differs from the stored one, which means
 * bound views refresh only on real changes. AirlabsRoute embeds an AirlabsAirline and two Airport
 * objects beside their Guid keys, and keeps no link between a nested object and its key. Both
 * classes keep an ExtensionDataObject, so the data contract serializer can carry elements they do
 * not know through a read followed by a write.
 */
namespace BrariTec.Api {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these accessors. The DataContract Name and
    /// Namespace fix the XML element name and namespace that the serializer reads and writes, so
    /// changing either breaks matching with data written under the current contract.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirlabsAirline", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirlabsAirline : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Holds any incoming elements that the serializer cannot map to a member of this class, so
        /// a record that is read and then written again can carry them along.
        /// </summary>
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// These backing fields hold state only. The serializer reaches them through the DataMember
        /// properties below, so every value set during a read also passes through the change check
        /// in its setter.
        /// </summary>
        private string AirportsICAOsField;

        private string CountryNameField;

        /// <summary>
        /// Guid starts as Guid.Empty and int starts as 0. A record whose data omits these elements
        /// therefore looks the same as one that sent those values.
        /// </summary>
        private System.Guid IdField;

        private int RoutesCountField;

        /// <summary>
        /// The nullable fields start as null, which keeps a missing value apart from a real zero.
        /// Their setters compare with Nullable.Equals, so null against null counts as unchanged.
        /// </summary>
        private System.Nullable<int> accidents_last_5yField;
        
        /// <summary>
        /// A nullable float, so null and 0.0 stay distinct values.
        /// </summary>
        private System.Nullable<float> average_fleet_ageField;
        
        private string callsignField;
        
        private string country_codeField;
        
        private System.Nullable<int> crashes_last_5yField;
        
        private string facebookField;
        
        private System.Nullable<int> iata_accountingField;
        
        private string iata_codeField;
        
        private System.Nullable<int> iata_prefixField;
        
        private string icao_codeField;
        
        private string instagramField;
        
        private System.Nullable<int> iosa_registeredField;
        
        private System.Nullable<int> is_cargoField;
        
        private System.Nullable<int> is_internationalField;
        
        private System.Nullable<int> is_passengerField;
        
        private System.Nullable<int> is_scheduledField;
        
        private string linkedinField;
        
        private string nameField;
        
        private string slugField;
        
        private System.Nullable<int> total_aircraftsField;
        
        private string twitterField;
        
        private string websiteField;
        
        /// <summary>
        /// Browsable(false) hides this member from property grids. Its setter raises no
        /// PropertyChanged, so subscribers never see the extension data being replaced.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Order values run from 0 to 25 in this class with no gaps or repeats. The data contract
        /// serializer writes members in this order and reads them in the same order, so an element
        /// that arrives out of place may not be matched to its property. Renumbering one member
        /// changes the element layout of the whole contract.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AirportsICAOs {
            get {
                return this.AirportsICAOsField;
            }
            set {
                // Strings are compared by reference, not by text. Assigning null over null, or the
                // same instance again, raises nothing. A second string holding the same
                // characters, for example one built by concatenation, counts as a change and fires
                // the event.
                if ((object.ReferenceEquals(this.AirportsICAOsField, value) != true)) {
                    this.AirportsICAOsField = value;
                    this.RaisePropertyChanged("AirportsICAOs");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string CountryName {
            get {
                return this.CountryNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CountryNameField, value) != true)) {
                    this.CountryNameField = value;
                    this.RaisePropertyChanged("CountryName");
                }
            }
        }

        /// <summary>
        /// Being a Guid, Id is never null; an unset record carries Guid.Empty.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                // Guid.Equals compares the whole value, so assigning an identical Guid taken from
                // another record raises no event.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// A plain int that defaults to 0. Nothing in this class counts or checks routes; the
        /// number is stored exactly as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int RoutesCount {
            get {
                return this.RoutesCountField;
            }
            set {
                // int.Equals compares by value. Setting 0 on a fresh record is silent, while
                // setting 5 afterwards raises the event once.
                if ((this.RoutesCountField.Equals(value) != true)) {
                    this.RoutesCountField = value;
                    this.RaisePropertyChanged("RoutesCount");
                }
            }
        }
        
        /// <summary>
        /// Nullable so that an unknown count stays apart from zero; negative values are stored as
        /// given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<int> accidents_last_5y {
            get {
                return this.accidents_last_5yField;
            }
            set {
                // Nullable<int>.Equals counts null as equal to null and null as different from 0.
                // Setting 0 on a fresh record raises the event; setting null does not.
                if ((this.accidents_last_5yField.Equals(value) != true)) {
                    this.accidents_last_5yField = value;
                    this.RaisePropertyChanged("accidents_last_5y");
                }
            }
        }
        
        /// <summary>
        /// Holds the value as float, so precision is that of a single-precision number.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<float> average_fleet_age {
            get {
                return this.average_fleet_ageField;
            }
            set {
                // Nullable<float>.Equals ends in float.Equals, which counts NaN as equal to NaN
                // even though NaN == NaN is false. Writing NaN twice in a row raises the event
                // only the first time. It also counts 0.0f and -0.0f as equal, so switching
                // between them is silent and the stored sign is kept.
                if ((this.average_fleet_ageField.Equals(value) != true)) {
                    this.average_fleet_ageField = value;
                    this.RaisePropertyChanged("average_fleet_age");
                }
            }
        }
        
        /// <summary>
        /// Same reference rule as the other string members. Nothing trims, validates or normalises
        /// the text before it is stored.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string callsign {
            get {
                return this.callsignField;
            }
            set {
                if ((object.ReferenceEquals(this.callsignField, value) != true)) {
                    this.callsignField = value;
                    this.RaisePropertyChanged("callsign");
                }
            }
        }
        
        /// <summary>
        /// Stored exactly as given; no length or case check is applied here.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public string country_code {
            get {
                return this.country_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.country_codeField, value) != true)) {
                    this.country_codeField = value;
                    this.RaisePropertyChanged("country_code");
                }
            }
        }
        
        /// <summary>
        /// Set independently of accidents_last_5y. The class does not check one count against the
        /// other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Nullable<int> crashes_last_5y {
            get {
                return this.crashes_last_5yField;
            }
            set {
                // Same null-aware comparison as the other nullable ints, so going from 2 to null
                // raises the event but null to null does not.
                if ((this.crashes_last_5yField.Equals(value) != true)) {
                    this.crashes_last_5yField = value;
                    this.RaisePropertyChanged("crashes_last_5y");
                }
            }
        }
        
        /// <summary>
        /// Null and the empty string are different references, so switching between them counts as
        /// a change and raises the event.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string facebook {
            get {
                return this.facebookField;
            }
            set {
                if ((object.ReferenceEquals(this.facebookField, value) != true)) {
                    this.facebookField = value;
                    this.RaisePropertyChanged("facebook");
                }
            }
        }
        
        /// <summary>
        /// No range is enforced; any int, including a negative one, is stored.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<int> iata_accounting {
            get {
                return this.iata_accountingField;
            }
            set {
                if ((this.iata_accountingField.Equals(value) != true)) {
                    this.iata_accountingField = value;
                    this.RaisePropertyChanged("iata_accounting");
                }
            }
        }
        
        /// <summary>
        /// Held as text, while iata_prefix and iata_accounting are nullable ints. No member keeps
        /// these related fields consistent with each other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string iata_code {
            get {
                return this.iata_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.iata_codeField, value) != true)) {
                    this.iata_codeField = value;
                    this.RaisePropertyChanged("iata_code");
                }
            }
        }
        
        /// <summary>
        /// Stored as a number, so leading zeros cannot be represented in this member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<int> iata_prefix {
            get {
                return this.iata_prefixField;
            }
            set {
                if ((this.iata_prefixField.Equals(value) != true)) {
                    this.iata_prefixField = value;
                    this.RaisePropertyChanged("iata_prefix");
                }
            }
        }
        
        /// <summary>
        /// Plain string with the usual reference comparison; case is not normalised.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string icao_code {
            get {
                return this.icao_codeField;
            }
            set {
                if ((object.ReferenceEquals(this.icao_codeField, value) != true)) {
                    this.icao_codeField = value;
                    this.RaisePropertyChanged("icao_code");
                }
            }
        }
        
        /// <summary>
        /// Stored as given. The class does not check that the text has any particular form.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string instagram {
            get {
                return this.instagramField;
            }
            set {
                if ((object.ReferenceEquals(this.instagramField, value) != true)) {
                    this.instagramField = value;
                    this.RaisePropertyChanged("instagram");
                }
            }
        }
        
        /// <summary>
        /// Typed as a nullable int rather than bool, so it has three kinds of state: null, zero and
        /// any other number. Nothing here narrows it to 0 or 1.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<int> iosa_registered {
            get {
                return this.iosa_registeredField;
            }
            set {
                if ((this.iosa_registeredField.Equals(value) != true)) {
                    this.iosa_registeredField = value;
                    this.RaisePropertyChanged("iosa_registered");
                }
            }
        }
        
        /// <summary>
        /// Like the other is_ members, this nullable int accepts any integer; setting 1 then 1
        /// raises the event once, 1 then null raises it again.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public System.Nullable<int> is_cargo {
            get {
                return this.is_cargoField;
            }
            set {
                if ((this.is_cargoField.Equals(value) != true)) {
                    this.is_cargoField = value;
                    this.RaisePropertyChanged("is_cargo");
                }
            }
        }
        
        /// <summary>
        /// Independent of is_cargo and is_passenger; no combination of the flag-like members is
        /// ruled out.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<int> is_international {
            get {
                return this.is_internationalField;
            }
            set {
                if ((this.is_internationalField.Equals(value) != true)) {
                    this.is_internationalField = value;
                    this.RaisePropertyChanged("is_international");
                }
            }
        }
        
        /// <summary>
        /// Follows the same null-aware rule as is_cargo.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Nullable<int> is_passenger {
            get {
                return this.is_passengerField;
            }
            set {
                if ((this.is_passengerField.Equals(value) != true)) {
                    this.is_passengerField = value;
                    this.RaisePropertyChanged("is_passenger");
                }
            }
        }
        
        /// <summary>
        /// A nullable int, so a stream that omits the element leaves it null rather than 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<int> is_scheduled {
            get {
                return this.is_scheduledField;
            }
            set {
                if ((this.is_scheduledField.Equals(value) != true)) {
                    this.is_scheduledField = value;
                    this.RaisePropertyChanged("is_scheduled");
                }
            }
        }
        
        /// <summary>
        /// Reference comparison applies here as well, so an equal but separate string still
        /// notifies.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string linkedin {
            get {
                return this.linkedinField;
            }
            set {
                if ((object.ReferenceEquals(this.linkedinField, value) != true)) {
                    this.linkedinField = value;
                    this.RaisePropertyChanged("linkedin");
                }
            }
        }
        
        /// <summary>
        /// No uniqueness or emptiness check is made on name in this class.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("name");
                }
            }
        }
        
        /// <summary>
        /// Stored as given; nothing derives it from name or keeps the two in step.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string slug {
            get {
                return this.slugField;
            }
            set {
                if ((object.ReferenceEquals(this.slugField, value) != true)) {
                    this.slugField = value;
                    this.RaisePropertyChanged("slug");
                }
            }
        }
        
        /// <summary>
        /// A nullable int that is not tied to any collection held by this class. Its value is
        /// whatever was last set.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Nullable<int> total_aircrafts {
            get {
                return this.total_aircraftsField;
            }
            set {
                if ((this.total_aircraftsField.Equals(value) != true)) {
                    this.total_aircraftsField = value;
                    this.RaisePropertyChanged("total_aircrafts");
                }
            }
        }
        
        /// <summary>
        /// Same behaviour as the other link-like string members: reference compared, stored
        /// unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string twitter {
            get {
                return this.twitterField;
            }
            set {
                if ((object.ReferenceEquals(this.twitterField, value) != true)) {
                    this.twitterField = value;
                    this.RaisePropertyChanged("twitter");
                }
            }
        }
        
        /// <summary>
        /// Order 25 is the highest in this contract, so a member added later would take Order 26 to
        /// leave the existing layout as it is.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string website {
            get {
                return this.websiteField;
            }
            set {
                if ((object.ReferenceEquals(this.websiteField, value) != true)) {
                    this.websiteField = value;
                    this.RaisePropertyChanged("website");
                }
            }
        }

        /// <summary>
        /// Raised only by the property setters, each of which passes its own name as a literal
        /// string. Renaming a property without changing that string leaves subscribers listening
        /// for the old name.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Protected, so a derived class can raise the event for members it adds.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copies the delegate first, so a handler removed on another thread between the check
            // and the call cannot leave a null delegate to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            // With no subscribers nothing is invoked and no event args are allocated, which is the
            // common case while the serializer fills a new record.
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    /// <summary>
    /// Describes one route of an airline between two airports. It holds nested objects and their
    /// keys side by side, along with schedule fields kept as strings, string arrays and numbers.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="AirlabsRoute", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class AirlabsRoute : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Same role as in AirlabsAirline: unknown elements from incoming data are kept here for a
        /// later write.
        /// </summary>
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        /// <summary>
        /// Written in full as a child element of the route. With the serializer's default settings,
        /// two routes sharing one AirlabsAirline instance are written as two separate copies.
        /// </summary>
        private AirlabsAirline AirlabsAirlineField;

        /// <summary>
        /// Kept beside the nested object but not synchronised with it. Setting AirlabsAirline
        /// leaves AirlabsAirlineId untouched and the reverse is also true, so code that changes one
        /// must set the other itself.
        /// </summary>
        private System.Guid AirlabsAirlineIdField;

        /// <summary>
        /// ArrivalAirport and ArrivalAirportId follow the same unsynchronised pattern as the
        /// airline pair above.
        /// </summary>
        private Airport ArrivalAirportField;

        private System.Guid ArrivalAirportIdField;

        /// <summary>
        /// ArrivalTimeHoursUTC and DepartureTimeHoursUTC are doubles, independent of the
        /// arr_time_utc and dep_time_utc strings. Nothing here derives one from the other.
        /// </summary>
        private double ArrivalTimeHoursUTCField;

        private Airport DepartureAirportField;

        private System.Guid DepartureAirportIdField;

        private double DepartureTimeHoursUTCField;

        /// <summary>
        /// The route's own key; it defaults to Guid.Empty and is compared by value.
        /// </summary>
        private System.Guid IdField;

        /// <summary>
        /// Text fields such as this one are stored exactly as set, with no parsing.
        /// </summary>
        private string aircraft_icaoField;
        
        private string airline_iataField;
        
        private string airline_icaoField;
        
        private string arr_iataField;
        
        private string arr_icaoField;
        
        /// <summary>
        /// Arrays are compared by reference only, so editing an element in place neither copies the
        /// array nor notifies anyone.
        /// </summary>
        private string[] arr_terminalsField;
        
        private string arr_timeField;
        
        private string arr_time_utcField;
        
        /// <summary>
        /// A non-nullable int, so an omitted element reads back as 0.
        /// </summary>
        private int counterField;
        
        private string cs_airline_iataField;
        
        private string cs_flight_iataField;
        
        private string cs_flight_numberField;
        
        /// <summary>
        /// The days are kept as raw strings; no parsing or ordering is done here.
        /// </summary>
        private string[] daysField;
        
        private string dep_iataField;
        
        private string dep_icaoField;
        
        private string[] dep_terminalsField;
        
        private string dep_timeField;
        
        private string dep_time_utcField;
        
        /// <summary>
        /// Nullable, so a route without a duration stays null rather than 0.
        /// </summary>
        private System.Nullable<int> durationField;
        
        private string flight_iataField;
        
        private string flight_icaoField;
        
        private string flight_numberField;
        
        /// <summary>
        /// A non-nullable DateTime; when the element is absent it keeps the default,
        /// DateTime.MinValue.
        /// </summary>
        private System.DateTime updatedField;
        
        /// <summary>
        /// Hidden from property grids. Its setter skips change notification, as in AirlabsAirline.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Order 0 here puts the nested airline first in the route's element layout.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AirlabsAirline AirlabsAirline {
            get {
                return this.AirlabsAirlineField;
            }
            set {
                // Reference comparison: assigning a different AirlabsAirline object with identical
                // contents still raises the event. Edits made inside the nested airline fire on
                // that airline's own PropertyChanged, not on the route's.
                if ((object.ReferenceEquals(this.AirlabsAirlineField, value) != true)) {
                    this.AirlabsAirlineField = value;
                    this.RaisePropertyChanged("AirlabsAirline");
                }
            }
        }

        /// <summary>
        /// A Guid compared by value, so assigning the key it already holds is silent.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid AirlabsAirlineId {
            get {
                return this.AirlabsAirlineIdField;
            }
            set {
                if ((this.AirlabsAirlineIdField.Equals(value) != true)) {
                    this.AirlabsAirlineIdField = value;
                    this.RaisePropertyChanged("AirlabsAirlineId");
                }
            }
        }

        /// <summary>
        /// Replacing the Airport object notifies, but edits inside the current Airport do not reach
        /// the route's subscribers.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public Airport ArrivalAirport {
            get {
                return this.ArrivalAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.ArrivalAirportField, value) != true)) {
                    this.ArrivalAirportField = value;
                    this.RaisePropertyChanged("ArrivalAirport");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Guid ArrivalAirportId {
            get {
                return this.ArrivalAirportIdField;
            }
            set {
                if ((this.ArrivalAirportIdField.Equals(value) != true)) {
                    this.ArrivalAirportIdField = value;
                    this.RaisePropertyChanged("ArrivalAirportId");
                }
            }
        }

        /// <summary>
        /// A double with no range check, so values outside 0 to 24 are stored as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double ArrivalTimeHoursUTC {
            get {
                return this.ArrivalTimeHoursUTCField;
            }
            set {
                // double.Equals treats NaN as equal to NaN, so repeating NaN is silent. Setting
                // 13.5 twice raises the event once.
                if ((this.ArrivalTimeHoursUTCField.Equals(value) != true)) {
                    this.ArrivalTimeHoursUTCField = value;
                    this.RaisePropertyChanged("ArrivalTimeHoursUTC");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public Airport DepartureAirport {
            get {
                return this.DepartureAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.DepartureAirportField, value) != true)) {
                    this.DepartureAirportField = value;
                    this.RaisePropertyChanged("DepartureAirport");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Guid DepartureAirportId {
            get {
                return this.DepartureAirportIdField;
            }
            set {
                if ((this.DepartureAirportIdField.Equals(value) != true)) {
                    this.DepartureAirportIdField = value;
                    this.RaisePropertyChanged("DepartureAirportId");
                }
            }
        }

        /// <summary>
        /// Uses the same double comparison as ArrivalTimeHoursUTC; the class does not check that
        /// departure comes before arrival.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public double DepartureTimeHoursUTC {
            get {
                return this.DepartureTimeHoursUTCField;
            }
            set {
                if ((this.DepartureTimeHoursUTCField.Equals(value) != true)) {
                    this.DepartureTimeHoursUTCField = value;
                    this.RaisePropertyChanged("DepartureTimeHoursUTC");
                }
            }
        }

        /// <summary>
        /// Order 8 puts Id after the eight PascalCase members, ahead of the lower-case schedule
        /// fields.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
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
        
        /// <summary>
        /// Held as raw text; the same reference rule applies as for every string member.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string aircraft_icao {
            get {
                return this.aircraft_icaoField;
            }
            set {
                if ((object.ReferenceEquals(this.aircraft_icaoField, value) != true)) {
                    this.aircraft_icaoField = value;
                    this.RaisePropertyChanged("aircraft_icao");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public string airline_iata {
            get {
                return this.airline_iataField;
            }
            set {
                if ((object.ReferenceEquals(this.airline_iataField, value) != true)) {
                    this.airline_iataField = value;
                    this.RaisePropertyChanged("airline_iata");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string airline_icao {
            get {
                return this.airline_icaoField;
            }
            set {
                if ((object.ReferenceEquals(this.airline_icaoField, value) != true)) {
                    this.airline_icaoField = value;
                    this.RaisePropertyChanged("airline_icao");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string arr_iata {
            get {
                return this.arr_iataField;
            }
            set {
                if ((object.ReferenceEquals(this.arr_iataField, value) != true)) {
                    this.arr_iataField = value;
                    this.RaisePropertyChanged("arr_iata");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string arr_icao {
            get {
                return this.arr_icaoField;
            }
            set {
                if ((object.ReferenceEquals(this.arr_icaoField, value) != true)) {
                    this.arr_icaoField = value;
                    this.RaisePropertyChanged("arr_icao");
                }
            }
        }
        
        /// <summary>
        /// Either terminal array may be null; a null array and an empty array are different
        /// references.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string[] arr_terminals {
            get {
                return this.arr_terminalsField;
            }
            set {
                // Replacing an element inside the existing array, for example arr_terminals[0] =
                // "2", raises nothing because the reference is unchanged. Only assigning a new
                // array notifies.
                if ((object.ReferenceEquals(this.arr_terminalsField, value) != true)) {
                    this.arr_terminalsField = value;
                    this.RaisePropertyChanged("arr_terminals");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public string arr_time {
            get {
                return this.arr_timeField;
            }
            set {
                if ((object.ReferenceEquals(this.arr_timeField, value) != true)) {
                    this.arr_timeField = value;
                    this.RaisePropertyChanged("arr_time");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public string arr_time_utc {
            get {
                return this.arr_time_utcField;
            }
            set {
                if ((object.ReferenceEquals(this.arr_time_utcField, value) != true)) {
                    this.arr_time_utcField = value;
                    this.RaisePropertyChanged("arr_time_utc");
                }
            }
        }
        
        /// <summary>
        /// An int compared by value; nothing in this class increments it.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public int counter {
            get {
                return this.counterField;
            }
            set {
                if ((this.counterField.Equals(value) != true)) {
                    this.counterField = value;
                    this.RaisePropertyChanged("counter");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string cs_airline_iata {
            get {
                return this.cs_airline_iataField;
            }
            set {
                if ((object.ReferenceEquals(this.cs_airline_iataField, value) != true)) {
                    this.cs_airline_iataField = value;
                    this.RaisePropertyChanged("cs_airline_iata");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string cs_flight_iata {
            get {
                return this.cs_flight_iataField;
            }
            set {
                if ((object.ReferenceEquals(this.cs_flight_iataField, value) != true)) {
                    this.cs_flight_iataField = value;
                    this.RaisePropertyChanged("cs_flight_iata");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string cs_flight_number {
            get {
                return this.cs_flight_numberField;
            }
            set {
                if ((object.ReferenceEquals(this.cs_flight_numberField, value) != true)) {
                    this.cs_flight_numberField = value;
                    this.RaisePropertyChanged("cs_flight_number");
                }
            }
        }
        
        /// <summary>
        /// As with the terminal arrays, changing the contents of days in place gives no
        /// notification.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string[] days {
            get {
                return this.daysField;
            }
            set {
                // Assigning a new array that holds the same day strings still counts as a change
                // and raises the event.
                if ((object.ReferenceEquals(this.daysField, value) != true)) {
                    this.daysField = value;
                    this.RaisePropertyChanged("days");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public string dep_iata {
            get {
                return this.dep_iataField;
            }
            set {
                if ((object.ReferenceEquals(this.dep_iataField, value) != true)) {
                    this.dep_iataField = value;
                    this.RaisePropertyChanged("dep_iata");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public string dep_icao {
            get {
                return this.dep_icaoField;
            }
            set {
                if ((object.ReferenceEquals(this.dep_icaoField, value) != true)) {
                    this.dep_icaoField = value;
                    this.RaisePropertyChanged("dep_icao");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public string[] dep_terminals {
            get {
                return this.dep_terminalsField;
            }
            set {
                if ((object.ReferenceEquals(this.dep_terminalsField, value) != true)) {
                    this.dep_terminalsField = value;
                    this.RaisePropertyChanged("dep_terminals");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public string dep_time {
            get {
                return this.dep_timeField;
            }
            set {
                if ((object.ReferenceEquals(this.dep_timeField, value) != true)) {
                    this.dep_timeField = value;
                    this.RaisePropertyChanged("dep_time");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string dep_time_utc {
            get {
                return this.dep_time_utcField;
            }
            set {
                if ((object.ReferenceEquals(this.dep_time_utcField, value) != true)) {
                    this.dep_time_utcField = value;
                    this.RaisePropertyChanged("dep_time_utc");
                }
            }
        }
        
        /// <summary>
        /// An omitted element leaves duration null rather than 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public System.Nullable<int> duration {
            get {
                return this.durationField;
            }
            set {
                // Setting 90 twice raises the event once; going from 90 to null raises it again.
                if ((this.durationField.Equals(value) != true)) {
                    this.durationField = value;
                    this.RaisePropertyChanged("duration");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public string flight_iata {
            get {
                return this.flight_iataField;
            }
            set {
                if ((object.ReferenceEquals(this.flight_iataField, value) != true)) {
                    this.flight_iataField = value;
                    this.RaisePropertyChanged("flight_iata");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public string flight_icao {
            get {
                return this.flight_icaoField;
            }
            set {
                if ((object.ReferenceEquals(this.flight_icaoField, value) != true)) {
                    this.flight_icaoField = value;
                    this.RaisePropertyChanged("flight_icao");
                }
            }
        }
        
        /// <summary>
        /// Kept as a string, so any leading zeros in the flight number survive unchanged.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public string flight_number {
            get {
                return this.flight_numberField;
            }
            set {
                if ((object.ReferenceEquals(this.flight_numberField, value) != true)) {
                    this.flight_numberField = value;
                    this.RaisePropertyChanged("flight_number");
                }
            }
        }

        /// <summary>
        /// Order 31 is the last position in the route contract.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public System.DateTime updated {
            get {
                return this.updatedField;
            }
            set {
                // DateTime.Equals compares ticks and ignores Kind. Replacing a Local value with a
                // Utc value of the same ticks raises no event, and the new Kind is not stored.
                if ((this.updatedField.Equals(value) != true)) {
                    this.updatedField = value;
                    this.RaisePropertyChanged("updated");
                }
            }
        }

        /// <summary>
        /// Raised with the same literal names as in AirlabsAirline. Subscribers to a route hear
        /// only changes to the route's own members.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Same pattern as the airline's RaisePropertyChanged, protected so a derived class can use
        /// it.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy keeps the null check and the call on the same delegate instance.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
