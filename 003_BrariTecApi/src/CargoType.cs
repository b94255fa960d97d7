/*
 * Holds one cargo type record as a serializer data contract with ten ordered members, each backed
 * by a private field. Every setter except ExtensionData's stores a value only when it differs from
 * the current one and then raises PropertyChanged. Strings and related objects are compared by
 * reference; ints, Guids and nullable doubles are compared with Equals. Unrecognised elements pass
 * through ExtensionData so they survive a round trip.
 */
namespace BrariTec.Api {
    
    
    /// <summary>
    /// CargoType
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CargoType", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class CargoType : object, global::System.Runtime.Serialization.IExtensibleDataObject,
        global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The Airport object and the AirportId key are separate fields; setting one leaves the
        /// other unchanged.
        /// </summary>
        private BrariTec.Api.Airport AirportField;
        
        private System.Nullable<System.Guid> AirportIdField;
        
        private BrariTec.Api.CargoTypeCategory CargoTypeCategoryField;
        
        private System.Guid IdField;
        
        /// <summary>
        /// Latitude and Longitude are nullable and set separately, so one can hold a value while
        /// the other is null, and each assignment raises its own event.
        /// </summary>
        private System.Nullable<double> LatitudeField;
        
        private System.Nullable<double> LongitudeField;
        
        /// <summary>
        /// MaxLbs and MinLbs have no ordering check between them: MinLbs 500 with MaxLbs 100 is
        /// stored exactly as given, and each setter fires on its own.
        /// </summary>
        private int MaxLbsField;
        
        private int MinLbsField;
        
        private string NameField;
        
        private string ShortNameField;
        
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
        /// Order values 0 to 9 follow declaration order; the serializer writes and expects elements
        /// in this sequence.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public BrariTec.Api.Airport Airport {
            get {
                return this.AirportField;
            }
            set {
                if ((object.ReferenceEquals(this.AirportField, value) != true)) {
                    this.AirportField = value;
                    this.RaisePropertyChanged("Airport");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<System.Guid> AirportId {
            get {
                return this.AirportIdField;
            }
            set {
                if ((this.AirportIdField.Equals(value) != true)) {
                    this.AirportIdField = value;
                    this.RaisePropertyChanged("AirportId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public BrariTec.Api.CargoTypeCategory CargoTypeCategory {
            get {
                return this.CargoTypeCategoryField;
            }
            set {
                // The category is stored by reference, so changing members of the current category
                // object raises nothing here.
                if ((object.ReferenceEquals(this.CargoTypeCategoryField, value) != true)) {
                    this.CargoTypeCategoryField = value;
                    this.RaisePropertyChanged("CargoTypeCategory");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<double> Latitude {
            get {
                return this.LatitudeField;
            }
            set {
                if ((this.LatitudeField.Equals(value) != true)) {
                    this.LatitudeField = value;
                    this.RaisePropertyChanged("Latitude");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<double> Longitude {
            get {
                return this.LongitudeField;
            }
            set {
                if ((this.LongitudeField.Equals(value) != true)) {
                    this.LongitudeField = value;
                    this.RaisePropertyChanged("Longitude");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int MaxLbs {
            get {
                return this.MaxLbsField;
            }
            set {
                if ((this.MaxLbsField.Equals(value) != true)) {
                    this.MaxLbsField = value;
                    this.RaisePropertyChanged("MaxLbs");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int MinLbs {
            get {
                return this.MinLbsField;
            }
            set {
                if ((this.MinLbsField.Equals(value) != true)) {
                    this.MinLbsField = value;
                    this.RaisePropertyChanged("MinLbs");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                // Name and ShortName compare by reference, so an equal string held in a different
                // instance still triggers the event.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public string ShortName {
            get {
                return this.ShortNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ShortNameField, value) != true)) {
                    this.ShortNameField = value;
                    this.RaisePropertyChanged("ShortName");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Setters call this after storing the value, and the delegate is copied to a local first
        /// so a concurrent unsubscribe cannot null it between the check and the call.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
