/*
 * Holds one certification record as a serializer data contract with six ordered members, each
 * behind a field-backed property. Each setter stores a value only when it differs from the current
 * one and then raises PropertyChanged. ExtensionData keeps unrecognised elements through a round
 * trip.
 */
namespace BrariTec.Api {
    
    
    /// <summary>
    /// Certification
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Certification", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    public class Certification : object, global::System.Runtime.Serialization.IExtensibleDataObject,
        global::System.ComponentModel.INotifyPropertyChanged {
        
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The AircraftType object and the non-nullable AircraftTypeId key are independent; setting
        /// either leaves the other as it was.
        /// </summary>
        private BrariTec.Api.AircraftType AircraftTypeField;
        
        private System.Guid AircraftTypeIdField;
        
        private string CommentsField;
        
        private System.Guid IdField;
        
        /// <summary>
        /// Not nullable, so a value never set holds DateTime.MinValue rather than null.
        /// </summary>
        private System.DateTime LastValidationField;
        
        /// <summary>
        /// This key has no matching object member in this class.
        /// </summary>
        private System.Guid PeopleIdField;
        
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public BrariTec.Api.AircraftType AircraftType {
            get {
                return this.AircraftTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.AircraftTypeField, value) != true)) {
                    this.AircraftTypeField = value;
                    this.RaisePropertyChanged("AircraftType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid AircraftTypeId {
            get {
                return this.AircraftTypeIdField;
            }
            set {
                if ((this.AircraftTypeIdField.Equals(value) != true)) {
                    this.AircraftTypeIdField = value;
                    this.RaisePropertyChanged("AircraftTypeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Comments {
            get {
                return this.CommentsField;
            }
            set {
                // Comments compare by reference, so an equal string held in a different instance
                // still notifies.
                if ((object.ReferenceEquals(this.CommentsField, value) != true)) {
                    this.CommentsField = value;
                    this.RaisePropertyChanged("Comments");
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
        public System.DateTime LastValidation {
            get {
                return this.LastValidationField;
            }
            set {
                // DateTime equality ignores Kind, so the same ticks with a different Kind are
                // treated as no change and the stored Kind stays.
                if ((this.LastValidationField.Equals(value) != true)) {
                    this.LastValidationField = value;
                    this.RaisePropertyChanged("LastValidation");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Guid PeopleId {
            get {
                return this.PeopleIdField;
            }
            set {
                if ((this.PeopleIdField.Equals(value) != true)) {
                    this.PeopleIdField = value;
                    this.RaisePropertyChanged("PeopleId");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Handlers run synchronously after the store, with only the property name as the argument.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate first means a handler removed between the check and the call
            // cannot cause a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
