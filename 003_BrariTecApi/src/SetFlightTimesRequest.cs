/*
 * Groups an AccessParams, two Guid identifiers and four optional DateTime values into one
 * SetFlightTimesRequest data contract. Each of the nullable times (Airborne, EngineOff, EngineOn
 * and Landed) can hold a value or be null independently. Nothing here relates them to one another
 * or checks their order. Every setter stores a value and raises PropertyChanged with the property
 * name only when the value differs from the stored one. Unknown members read from the wire are
 * kept in ExtensionData, so a later serialization writes them back.
 */
namespace BrariTec.Api {
    
    
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SetFlightTimesRequest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server.Controllers")]
    public partial class SetFlightTimesRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private AccessParams AccessField;
        
        /// <summary>
        /// Null is the default for each of the four time fields, so a request built without setting
        /// them serializes them as null.
        /// </summary>
        private System.Nullable<System.DateTime> AirborneField;
        
        private System.Guid CompanyIdField;
        
        private System.Nullable<System.DateTime> EngineOffField;
        
        private System.Nullable<System.DateTime> EngineOnField;
        
        private System.Guid FlightIdField;
        
        private System.Nullable<System.DateTime> LandedField;
        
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
        /// Order values follow the member names alphabetically: Access 0, Airborne 1, CompanyId 2,
        /// EngineOff 3, EngineOn 4, FlightId 5, Landed 6. The serialized form uses this sequence.
        /// </summary>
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
        public System.Nullable<System.DateTime> Airborne {
            get {
                return this.AirborneField;
            }
            set {
                // Nullable Equals is true when both sides are null and false when only one has a
                // value; otherwise it compares the DateTime ticks. So setting Airborne from a time
                // to null raises PropertyChanged, while setting null over null does not.
                if ((this.AirborneField.Equals(value) != true)) {
                    this.AirborneField = value;
                    this.RaisePropertyChanged("Airborne");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.DateTime> EngineOff {
            get {
                return this.EngineOffField;
            }
            set {
                if ((this.EngineOffField.Equals(value) != true)) {
                    this.EngineOffField = value;
                    this.RaisePropertyChanged("EngineOff");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<System.DateTime> EngineOn {
            get {
                return this.EngineOnField;
            }
            set {
                // As with the other times, a value equal in ticks but different in Kind is treated
                // as unchanged, and the stored Kind is kept.
                if ((this.EngineOnField.Equals(value) != true)) {
                    this.EngineOnField = value;
                    this.RaisePropertyChanged("EngineOn");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Guid FlightId {
            get {
                return this.FlightIdField;
            }
            set {
                if ((this.FlightIdField.Equals(value) != true)) {
                    this.FlightIdField = value;
                    this.RaisePropertyChanged("FlightId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.DateTime> Landed {
            get {
                return this.LandedField;
            }
            set {
                if ((this.LandedField.Equals(value) != true)) {
                    this.LandedField = value;
                    this.RaisePropertyChanged("Landed");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy of the delegate lets the null check and the call agree even if
            // handlers change on another thread between them.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
