/*
 * Holds one cargo record in the form the data contract serializer reads and writes. Each member is
 * a private field behind a public property, and each property's Order value fixes its element
 * position. Every setter except those of ExtensionData and Mission compares the incoming value
 * with the stored one. It stores the value only when they differ, then calls RaisePropertyChanged
 * with the property name, which passes the change to any PropertyChanged subscribers. Related
 * records appear twice, once as an object and once as a key, in separate fields that are never
 * synchronised with each other. Elements the contract does not recognise are kept in ExtensionData
 * so they survive a read-then-write round trip.
 */
namespace BrariTec.Api {
    
    
    /// <summary>
    /// Cargo
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Cargo", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Cargo : object, global::System.Runtime.Serialization.IExtensibleDataObject,
        global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// The serializer fills this with elements it reads but cannot map to a member and writes
        /// them back out on serialization; assigning it raises no PropertyChanged.
        /// </summary>
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AllowedAircraftField;
        
        /// <summary>
        /// The object and its key field below are stored independently: setting AssignedToVAMember
        /// leaves AssignedToVAMemberId as it was, so the two can disagree unless the caller sets
        /// both.
        /// </summary>
        private BrariTec.Api.VAMember AssignedToVAMemberField;
        
        private System.Nullable<System.Guid> AssignedToVAMemberIdField;
        
        private BrariTec.Api.AssignedWork AssignedWorkField;
        
        private System.Nullable<System.Guid> AssignedWorkIdField;
        
        /// <summary>
        /// Null means no value has been set; two nulls compare equal, so assigning null over null
        /// raises no event.
        /// </summary>
        private System.Nullable<System.DateTime> CargoAvailableTimeField;
        
        private BrariTec.Api.CargoType CargoTypeField;
        
        /// <summary>
        /// Unlike the other relation keys in this class, this one is a plain Guid and cannot be
        /// null; a missing element leaves the field at its type's default.
        /// </summary>
        private System.Guid CargoTypeIdField;
        
        /// <summary>
        /// Only the reference to the list is stored, so adding items to or removing items from that
        /// list changes this object's content without raising PropertyChanged; only replacing the
        /// whole list goes through the setter.
        /// </summary>
        private System.Collections.Generic.List<BrariTec.Api.CharterPOIMapping> CharterPOIMappingsField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Nullable<System.Guid> CompanyIdField;
        
        private System.Nullable<double> ConditionField;
        
        private BrariTec.Api.Aircraft CurrentAircraftField;
        
        private System.Nullable<System.Guid> CurrentAircraftIdField;
        
        private BrariTec.Api.Airport CurrentAirportField;
        
        private System.Nullable<System.Guid> CurrentAirportIdField;
        
        private BrariTec.Api.Airport DepartureAirportField;
        
        private System.Nullable<System.Guid> DepartureAirportIdField;
        
        private string DescriptionField;
        
        private BrariTec.Api.Airport DestinationAirportField;
        
        private System.Nullable<System.Guid> DestinationAirportIdField;
        
        /// <summary>
        /// Distance, Heading and Weight are non-nullable doubles, so an absent element leaves them
        /// at 0 rather than null.
        /// </summary>
        private double DistanceField;
        
        private BrariTec.Api.Aircraft FreelanceAircraftField;
        
        private System.Nullable<System.Guid> FreelanceAircraftIdField;
        
        private BrariTec.Api.FreelanceRouteFlight FreelanceRouteFlightField;
        
        private System.Nullable<System.Guid> FreelanceRouteFlightIdField;
        
        private double HeadingField;
        
        private bool HumanOnlyField;
        
        /// <summary>
        /// This class overrides neither Equals nor GetHashCode, so two Cargo instances with the
        /// same Id are still distinct objects to collections and comparisons.
        /// </summary>
        private System.Guid IdField;
        
        private bool InRecyclingPoolField;
        
        private BrariTec.Api.Incident IncidentField;
        
        private System.Nullable<System.Guid> IncidentIdField;
        
        private BrariTec.Api.Airport LastUnloadAirportField;
        
        private System.Nullable<System.Guid> LastUnloadAirportIdField;
        
        private System.Nullable<System.DateTime> LastUnloadDateField;
        
        private int LegIndexField;
        
        /// <summary>
        /// The Max limits are all nullable: null and 0 are different stored values that compare
        /// unequal, so switching between them counts as a change and notifies.
        /// </summary>
        private System.Nullable<double> MaxAltitudeInFeetField;
        
        private System.Nullable<double> MaxBankField;
        
        private System.Nullable<double> MaxCorridorInNMField;
        
        private System.Nullable<double> MaxGForceField;
        
        private System.Nullable<double> MaxPitchField;
        
        private BrariTec.Api.Merchandise MerchandiseField;
        
        private System.Nullable<System.Guid> MerchandiseIdField;
        
        /// <summary>
        /// This key has a notifying property, but the matching Mission object is an auto-property
        /// with no field here and no notification.
        /// </summary>
        private System.Nullable<System.Guid> MissionIdField;
        
        private BrariTec.Api.Race RaceField;
        
        private System.Nullable<System.Guid> RaceIdField;
        
        private bool RaceValidatedField;
        
        private BrariTec.Api.RegularRoute RegularRouteField;
        
        private BrariTec.Api.RegularRouteFlight RegularRouteFlightField;
        
        private System.Nullable<System.Guid> RegularRouteFlightIdField;
        
        private System.Nullable<System.Guid> RegularRouteIdField;
        
        private bool RescueLateField;
        
        private bool RescueValidatedField;
        
        private System.Nullable<System.DateTime> RoadTransportArrivalDateField;
        
        private double WeightField;
        
        /// <summary>
        /// Browsable(false) hides ExtensionData from property grids and designers; it has no effect
        /// on serialization.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// The Order values run from 0 to 54 in declaration order with no gaps, skipping only
        /// Mission. Changing a value moves the element's position on the wire, so it no longer
        /// matches a peer that still uses the old layout.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AllowedAircraft {
            get {
                return this.AllowedAircraftField;
            }
            set {
                // Strings compare by reference here. Assigning an equal string held in a different
                // instance (for example, a second "abc" built at run time) stores it and raises
                // the event. Assigning the same instance does nothing.
                if ((object.ReferenceEquals(this.AllowedAircraftField, value) != true)) {
                    this.AllowedAircraftField = value;
                    // The event is raised after the field is stored, so a handler that reads
                    // AllowedAircraft sees the new value.
                    this.RaisePropertyChanged("AllowedAircraft");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public BrariTec.Api.VAMember AssignedToVAMember {
            get {
                return this.AssignedToVAMemberField;
            }
            set {
                // Reference comparison means that replacing this with another object describing
                // the same member still notifies, while changing properties on the current object
                // never reaches this setter.
                if ((object.ReferenceEquals(this.AssignedToVAMemberField, value) != true)) {
                    this.AssignedToVAMemberField = value;
                    this.RaisePropertyChanged("AssignedToVAMember");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.Guid> AssignedToVAMemberId {
            get {
                return this.AssignedToVAMemberIdField;
            }
            set {
                // Nullable equality returns true for null versus null and compares Guids by value
                // otherwise, so null to a value, or a value to null, counts as a change.
                if ((this.AssignedToVAMemberIdField.Equals(value) != true)) {
                    this.AssignedToVAMemberIdField = value;
                    this.RaisePropertyChanged("AssignedToVAMemberId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public BrariTec.Api.AssignedWork AssignedWork {
            get {
                return this.AssignedWorkField;
            }
            set {
                // Setting AssignedWork does not touch AssignedWorkId; the key setter further down
                // keeps its own field and raises its own event.
                if ((object.ReferenceEquals(this.AssignedWorkField, value) != true)) {
                    this.AssignedWorkField = value;
                    this.RaisePropertyChanged("AssignedWork");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<System.Guid> AssignedWorkId {
            get {
                return this.AssignedWorkIdField;
            }
            set {
                if ((this.AssignedWorkIdField.Equals(value) != true)) {
                    this.AssignedWorkIdField = value;
                    this.RaisePropertyChanged("AssignedWorkId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.DateTime> CargoAvailableTime {
            get {
                return this.CargoAvailableTimeField;
            }
            set {
                // DateTime equality compares ticks only and ignores Kind, so assigning a Utc value
                // over a Local value with the same ticks raises no event and keeps the old Kind.
                if ((this.CargoAvailableTimeField.Equals(value) != true)) {
                    this.CargoAvailableTimeField = value;
                    this.RaisePropertyChanged("CargoAvailableTime");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public BrariTec.Api.CargoType CargoType {
            get {
                return this.CargoTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CargoTypeField, value) != true)) {
                    this.CargoTypeField = value;
                    this.RaisePropertyChanged("CargoType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Guid CargoTypeId {
            get {
                return this.CargoTypeIdField;
            }
            set {
                // Guid equality is by value, so assigning a new Guid instance with the same bytes
                // does nothing.
                if ((this.CargoTypeIdField.Equals(value) != true)) {
                    this.CargoTypeIdField = value;
                    this.RaisePropertyChanged("CargoTypeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Collections.Generic.List<BrariTec.Api.CharterPOIMapping> CharterPOIMappings {
            get {
                return this.CharterPOIMappingsField;
            }
            set {
                // Passing the list that is already held does nothing, even if its contents have
                // changed since it was last assigned.
                if ((object.ReferenceEquals(this.CharterPOIMappingsField, value) != true)) {
                    this.CharterPOIMappingsField = value;
                    this.RaisePropertyChanged("CharterPOIMappings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public BrariTec.Api.Company Company {
            get {
                return this.CompanyField;
            }
            set {
                // Company and CompanyId can disagree for the same reason as the other pairs; the
                // setter only tests this field.
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<System.Guid> CompanyId {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<double> Condition {
            get {
                return this.ConditionField;
            }
            set {
                // Double equality treats NaN as equal to NaN and 0.0 as equal to -0.0, so neither
                // substitution raises an event.
                if ((this.ConditionField.Equals(value) != true)) {
                    this.ConditionField = value;
                    this.RaisePropertyChanged("Condition");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public BrariTec.Api.Aircraft CurrentAircraft {
            get {
                return this.CurrentAircraftField;
            }
            set {
                // CurrentAircraft and FreelanceAircraft share the Aircraft type but live in
                // separate fields; assigning one object to both raises two separate events.
                if ((object.ReferenceEquals(this.CurrentAircraftField, value) != true)) {
                    this.CurrentAircraftField = value;
                    this.RaisePropertyChanged("CurrentAircraft");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Nullable<System.Guid> CurrentAircraftId {
            get {
                return this.CurrentAircraftIdField;
            }
            set {
                if ((this.CurrentAircraftIdField.Equals(value) != true)) {
                    this.CurrentAircraftIdField = value;
                    this.RaisePropertyChanged("CurrentAircraftId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public BrariTec.Api.Airport CurrentAirport {
            get {
                return this.CurrentAirportField;
            }
            set {
                // CurrentAirport, DepartureAirport, DestinationAirport and LastUnloadAirport are
                // four independent Airport slots, and the same instance may occupy more than one.
                if ((object.ReferenceEquals(this.CurrentAirportField, value) != true)) {
                    this.CurrentAirportField = value;
                    this.RaisePropertyChanged("CurrentAirport");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<System.Guid> CurrentAirportId {
            get {
                return this.CurrentAirportIdField;
            }
            set {
                if ((this.CurrentAirportIdField.Equals(value) != true)) {
                    this.CurrentAirportIdField = value;
                    this.RaisePropertyChanged("CurrentAirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public BrariTec.Api.Airport DepartureAirport {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<System.Guid> DepartureAirportId {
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                // Description follows the same by-reference string rule as AllowedAircraft.
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public BrariTec.Api.Airport DestinationAirport {
            get {
                return this.DestinationAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.DestinationAirportField, value) != true)) {
                    this.DestinationAirportField = value;
                    this.RaisePropertyChanged("DestinationAirport");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Nullable<System.Guid> DestinationAirportId {
            get {
                return this.DestinationAirportIdField;
            }
            set {
                if ((this.DestinationAirportIdField.Equals(value) != true)) {
                    this.DestinationAirportIdField = value;
                    this.RaisePropertyChanged("DestinationAirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public double Distance {
            get {
                return this.DistanceField;
            }
            set {
                // The comparison is exact, so a recomputed value that differs only in its last bit
                // counts as a change and notifies.
                if ((this.DistanceField.Equals(value) != true)) {
                    this.DistanceField = value;
                    this.RaisePropertyChanged("Distance");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public BrariTec.Api.Aircraft FreelanceAircraft {
            get {
                return this.FreelanceAircraftField;
            }
            set {
                if ((object.ReferenceEquals(this.FreelanceAircraftField, value) != true)) {
                    this.FreelanceAircraftField = value;
                    this.RaisePropertyChanged("FreelanceAircraft");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Nullable<System.Guid> FreelanceAircraftId {
            get {
                return this.FreelanceAircraftIdField;
            }
            set {
                if ((this.FreelanceAircraftIdField.Equals(value) != true)) {
                    this.FreelanceAircraftIdField = value;
                    this.RaisePropertyChanged("FreelanceAircraftId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public BrariTec.Api.FreelanceRouteFlight FreelanceRouteFlight {
            get {
                return this.FreelanceRouteFlightField;
            }
            set {
                // FreelanceRouteFlight and its key are separate from the RegularRoute members;
                // setting one group does not clear or change the other.
                if ((object.ReferenceEquals(this.FreelanceRouteFlightField, value) != true)) {
                    this.FreelanceRouteFlightField = value;
                    this.RaisePropertyChanged("FreelanceRouteFlight");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public System.Nullable<System.Guid> FreelanceRouteFlightId {
            get {
                return this.FreelanceRouteFlightIdField;
            }
            set {
                if ((this.FreelanceRouteFlightIdField.Equals(value) != true)) {
                    this.FreelanceRouteFlightIdField = value;
                    this.RaisePropertyChanged("FreelanceRouteFlightId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public double Heading {
            get {
                return this.HeadingField;
            }
            set {
                // Heading is stored without wrapping or range checks; 370 and 10 are different
                // values and both are kept as given.
                if ((this.HeadingField.Equals(value) != true)) {
                    this.HeadingField = value;
                    this.RaisePropertyChanged("Heading");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public bool HumanOnly {
            get {
                return this.HumanOnlyField;
            }
            set {
                // Bool setters notify only on a real flip: setting true twice raises the event
                // once.
                if ((this.HumanOnlyField.Equals(value) != true)) {
                    this.HumanOnlyField = value;
                    this.RaisePropertyChanged("HumanOnly");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                // Id is an ordinary notifying member; a change raises the event like any other
                // field, and nothing here blocks it.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public bool InRecyclingPool {
            get {
                return this.InRecyclingPoolField;
            }
            set {
                // InRecyclingPool follows the same flip-only rule as HumanOnly.
                if ((this.InRecyclingPoolField.Equals(value) != true)) {
                    this.InRecyclingPoolField = value;
                    this.RaisePropertyChanged("InRecyclingPool");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public BrariTec.Api.Incident Incident {
            get {
                return this.IncidentField;
            }
            set {
                if ((object.ReferenceEquals(this.IncidentField, value) != true)) {
                    this.IncidentField = value;
                    this.RaisePropertyChanged("Incident");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public System.Nullable<System.Guid> IncidentId {
            get {
                return this.IncidentIdField;
            }
            set {
                // IncidentId is compared as a nullable Guid, so the Incident object above can be
                // null while this key holds a value.
                if ((this.IncidentIdField.Equals(value) != true)) {
                    this.IncidentIdField = value;
                    this.RaisePropertyChanged("IncidentId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public BrariTec.Api.Airport LastUnloadAirport {
            get {
                return this.LastUnloadAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.LastUnloadAirportField, value) != true)) {
                    this.LastUnloadAirportField = value;
                    this.RaisePropertyChanged("LastUnloadAirport");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public System.Nullable<System.Guid> LastUnloadAirportId {
            get {
                return this.LastUnloadAirportIdField;
            }
            set {
                if ((this.LastUnloadAirportIdField.Equals(value) != true)) {
                    this.LastUnloadAirportIdField = value;
                    this.RaisePropertyChanged("LastUnloadAirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public System.Nullable<System.DateTime> LastUnloadDate {
            get {
                return this.LastUnloadDateField;
            }
            set {
                // LastUnloadDate ignores Kind when compared, as CargoAvailableTime does.
                if ((this.LastUnloadDateField.Equals(value) != true)) {
                    this.LastUnloadDateField = value;
                    this.RaisePropertyChanged("LastUnloadDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public int LegIndex {
            get {
                return this.LegIndexField;
            }
            set {
                // There is no range check, so any int, negatives included, is stored and notified.
                if ((this.LegIndexField.Equals(value) != true)) {
                    this.LegIndexField = value;
                    this.RaisePropertyChanged("LegIndex");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public System.Nullable<double> MaxAltitudeInFeet {
            get {
                return this.MaxAltitudeInFeetField;
            }
            set {
                // Each limit setter works on its own field, so changing MaxAltitudeInFeet raises
                // exactly one event and leaves the other limits untouched.
                if ((this.MaxAltitudeInFeetField.Equals(value) != true)) {
                    this.MaxAltitudeInFeetField = value;
                    this.RaisePropertyChanged("MaxAltitudeInFeet");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Nullable<double> MaxBank {
            get {
                return this.MaxBankField;
            }
            set {
                if ((this.MaxBankField.Equals(value) != true)) {
                    this.MaxBankField = value;
                    this.RaisePropertyChanged("MaxBank");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public System.Nullable<double> MaxCorridorInNM {
            get {
                return this.MaxCorridorInNMField;
            }
            set {
                if ((this.MaxCorridorInNMField.Equals(value) != true)) {
                    this.MaxCorridorInNMField = value;
                    this.RaisePropertyChanged("MaxCorridorInNM");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public System.Nullable<double> MaxGForce {
            get {
                return this.MaxGForceField;
            }
            set {
                if ((this.MaxGForceField.Equals(value) != true)) {
                    this.MaxGForceField = value;
                    this.RaisePropertyChanged("MaxGForce");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public System.Nullable<double> MaxPitch {
            get {
                return this.MaxPitchField;
            }
            set {
                if ((this.MaxPitchField.Equals(value) != true)) {
                    this.MaxPitchField = value;
                    this.RaisePropertyChanged("MaxPitch");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public BrariTec.Api.Merchandise Merchandise {
            get {
                return this.MerchandiseField;
            }
            set {
                // Merchandise and MerchandiseId are another object-and-key pair with no link
                // between the two setters.
                if ((object.ReferenceEquals(this.MerchandiseField, value) != true)) {
                    this.MerchandiseField = value;
                    this.RaisePropertyChanged("Merchandise");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public System.Nullable<System.Guid> MerchandiseId {
            get {
                return this.MerchandiseIdField;
            }
            set {
                if ((this.MerchandiseIdField.Equals(value) != true)) {
                    this.MerchandiseIdField = value;
                    this.RaisePropertyChanged("MerchandiseId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public System.Nullable<System.Guid> MissionId {
            get {
                return this.MissionIdField;
            }
            set {
                // MissionId notifies like the other keys, but the Mission object declared next
                // does not.
                if ((this.MissionIdField.Equals(value) != true)) {
                    this.MissionIdField = value;
                    this.RaisePropertyChanged("MissionId");
                }
            }
        }
        
        /// <summary>
        /// Having no Order, this member is placed by the serializer before every ordered member. As
        /// an auto-property, its setter neither compares values nor raises PropertyChanged, so
        /// listeners see no change when it is assigned.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public BrariTec.Api.Mission Mission { get; set; }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public BrariTec.Api.Race Race {
            get {
                return this.RaceField;
            }
            set {
                // Race, RaceId and RaceValidated are three independent fields: setting the Race
                // object neither fills in the key nor changes the flag.
                if ((object.ReferenceEquals(this.RaceField, value) != true)) {
                    this.RaceField = value;
                    this.RaisePropertyChanged("Race");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public System.Nullable<System.Guid> RaceId {
            get {
                return this.RaceIdField;
            }
            set {
                if ((this.RaceIdField.Equals(value) != true)) {
                    this.RaceIdField = value;
                    this.RaisePropertyChanged("RaceId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public bool RaceValidated {
            get {
                return this.RaceValidatedField;
            }
            set {
                if ((this.RaceValidatedField.Equals(value) != true)) {
                    this.RaceValidatedField = value;
                    this.RaisePropertyChanged("RaceValidated");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public BrariTec.Api.RegularRoute RegularRoute {
            get {
                return this.RegularRouteField;
            }
            set {
                // RegularRoute has Order 47 and its key RegularRouteId has Order 50, so the object
                // and key are not adjacent on the wire, unlike most pairs here.
                if ((object.ReferenceEquals(this.RegularRouteField, value) != true)) {
                    this.RegularRouteField = value;
                    this.RaisePropertyChanged("RegularRoute");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public BrariTec.Api.RegularRouteFlight RegularRouteFlight {
            get {
                return this.RegularRouteFlightField;
            }
            set {
                if ((object.ReferenceEquals(this.RegularRouteFlightField, value) != true)) {
                    this.RegularRouteFlightField = value;
                    this.RaisePropertyChanged("RegularRouteFlight");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public System.Nullable<System.Guid> RegularRouteFlightId {
            get {
                return this.RegularRouteFlightIdField;
            }
            set {
                if ((this.RegularRouteFlightIdField.Equals(value) != true)) {
                    this.RegularRouteFlightIdField = value;
                    this.RaisePropertyChanged("RegularRouteFlightId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public System.Nullable<System.Guid> RegularRouteId {
            get {
                return this.RegularRouteIdField;
            }
            set {
                if ((this.RegularRouteIdField.Equals(value) != true)) {
                    this.RegularRouteIdField = value;
                    this.RaisePropertyChanged("RegularRouteId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=51)]
        public bool RescueLate {
            get {
                return this.RescueLateField;
            }
            set {
                // RescueLate and RescueValidated each notify only when their own value flips.
                if ((this.RescueLateField.Equals(value) != true)) {
                    this.RescueLateField = value;
                    this.RaisePropertyChanged("RescueLate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public bool RescueValidated {
            get {
                return this.RescueValidatedField;
            }
            set {
                if ((this.RescueValidatedField.Equals(value) != true)) {
                    this.RescueValidatedField = value;
                    this.RaisePropertyChanged("RescueValidated");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public System.Nullable<System.DateTime> RoadTransportArrivalDate {
            get {
                return this.RoadTransportArrivalDateField;
            }
            set {
                // A null arrival date and a set one compare unequal, so clearing it raises an
                // event.
                if ((this.RoadTransportArrivalDateField.Equals(value) != true)) {
                    this.RoadTransportArrivalDateField = value;
                    this.RaisePropertyChanged("RoadTransportArrivalDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public double Weight {
            get {
                return this.WeightField;
            }
            set {
                // Weight uses exact double comparison, so changing 1.0 to 1.0000000001 notifies.
                if ((this.WeightField.Equals(value) != true)) {
                    this.WeightField = value;
                    this.RaisePropertyChanged("Weight");
                }
            }
        }
        
        /// <summary>
        /// This uses the default event accessors. Handlers run synchronously inside the setter, so
        /// an exception thrown by a handler reaches the caller after the new value has already been
        /// stored.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Every notifying setter passes its property name as a string literal, so renaming a
        /// property without updating its literal sends listeners the old name.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate to a local before the null check means that a handler removed
            // on another thread between the check and the call cannot cause a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // The arguments carry only the name; handlers that need the old value must have
                // kept it themselves.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
