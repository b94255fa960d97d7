namespace BrariTec.Api {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WSBrariTecResult", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server")]
    public class WSBrariTecResult : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private bool IsBusinessErrorField;

        private bool IsOkField;

        private string MessageField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public bool IsBusinessError {
            get {
                return this.IsBusinessErrorField;
            }
            set {
                if ((this.IsBusinessErrorField.Equals(value) != true)) {
                    this.IsBusinessErrorField = value;
                    this.RaisePropertyChanged("IsBusinessError");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool IsOk {
            get {
                return this.IsOkField;
            }
            set {
                if ((this.IsOkField.Equals(value) != true)) {
                    this.IsOkField = value;
                    this.RaisePropertyChanged("IsOk");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                if ((object.ReferenceEquals(this.MessageField, value) != true)) {
                    this.MessageField = value;
                    this.RaisePropertyChanged("Message");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WSBrariTecResult", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server")]
    public class WSBrariTecResult<T> : WSBrariTecResult {
        private T ContentField;

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public T Content {
            get {
                return this.ContentField;
            }
            set {
                if ((object.ReferenceEquals(this.ContentField, value) != true)) {
                    this.ContentField = value;
                    this.RaisePropertyChanged("Content");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WSBrariTecResult", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server")]
    public class WSBrariTecResult<T, U> : WSBrariTecResult<T> {
        private U Content2Field;

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public U Content2 {
            get {
                return this.Content2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Content2Field, value) != true)) {
                    this.Content2Field = value;
                    this.RaisePropertyChanged("Content2");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WSPeople", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server")]
    public class WSPeople : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string AvatarUrlField;

        private People PeopleField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AvatarUrl {
            get {
                return this.AvatarUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.AvatarUrlField, value) != true)) {
                    this.AvatarUrlField = value;
                    this.RaisePropertyChanged("AvatarUrl");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public People People {
            get {
                return this.PeopleField;
            }
            set {
                if ((object.ReferenceEquals(this.PeopleField, value) != true)) {
                    this.PeopleField = value;
                    this.RaisePropertyChanged("People");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WSPrepareAircraftTestFlightResult", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server")]
    public class WSPrepareAircraftTestFlightResult : WSBrariTecResult {

        private System.Guid AircraftIdField;

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Guid AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                if ((this.AircraftIdField.Equals(value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged("AircraftId");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WSRentAircraftResult", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server")]
    public class WSRentAircraftResult : WSBrariTecResult {

        private Aircraft RentedAircraftField;

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public Aircraft RentedAircraft {
            get {
                return this.RentedAircraftField;
            }
            set {
                if ((object.ReferenceEquals(this.RentedAircraftField, value) != true)) {
                    this.RentedAircraftField = value;
                    this.RaisePropertyChanged("RentedAircraft");
                }
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WSSimulatorVersion", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Server")]
    public class WSSimulatorVersion : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private string SimNameField;

        private short SimVersionField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string SimName {
            get {
                return this.SimNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SimNameField, value) != true)) {
                    this.SimNameField = value;
                    this.RaisePropertyChanged("SimName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public short SimVersion {
            get {
                return this.SimVersionField;
            }
            set {
                if ((this.SimVersionField.Equals(value) != true)) {
                    this.SimVersionField = value;
                    this.RaisePropertyChanged("SimVersion");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AddAircraftAgentParams", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public class AddAircraftAgentParams : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AircraftStatus AircraftEndStatusField;

        private System.Guid AircraftIdField;

        private System.Nullable<System.Guid> AirportIdField;

        private System.Nullable<System.Guid> CompanyIdField;

        private double DeltaFuelGalField;

        private System.Nullable<System.Guid> FBOIdField;

        private double LoadedCargoLbsField;

        private int LoadedCharterPaxField;

        private System.Collections.Generic.List<BrariTec.Api.OnBoardManifest> ManifestField;

        private System.Nullable<System.Guid> PeopleIdField;

        private AircraftAgentType TypeField;

        private double UnloadedCargoLbsField;

        private int UnloadedCharterPaxField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AircraftStatus AircraftEndStatus {
            get {
                return this.AircraftEndStatusField;
            }
            set {
                if ((this.AircraftEndStatusField.Equals(value) != true)) {
                    this.AircraftEndStatusField = value;
                    this.RaisePropertyChanged("AircraftEndStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Guid AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                if ((this.AircraftIdField.Equals(value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged("AircraftId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double DeltaFuelGal {
            get {
                return this.DeltaFuelGalField;
            }
            set {
                if ((this.DeltaFuelGalField.Equals(value) != true)) {
                    this.DeltaFuelGalField = value;
                    this.RaisePropertyChanged("DeltaFuelGal");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Nullable<System.Guid> FBOId {
            get {
                return this.FBOIdField;
            }
            set {
                if ((this.FBOIdField.Equals(value) != true)) {
                    this.FBOIdField = value;
                    this.RaisePropertyChanged("FBOId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double LoadedCargoLbs {
            get {
                return this.LoadedCargoLbsField;
            }
            set {
                if ((this.LoadedCargoLbsField.Equals(value) != true)) {
                    this.LoadedCargoLbsField = value;
                    this.RaisePropertyChanged("LoadedCargoLbs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int LoadedCharterPax {
            get {
                return this.LoadedCharterPaxField;
            }
            set {
                if ((this.LoadedCharterPaxField.Equals(value) != true)) {
                    this.LoadedCharterPaxField = value;
                    this.RaisePropertyChanged("LoadedCharterPax");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Collections.Generic.List<BrariTec.Api.OnBoardManifest> Manifest {
            get {
                return this.ManifestField;
            }
            set {
                if ((object.ReferenceEquals(this.ManifestField, value) != true)) {
                    this.ManifestField = value;
                    this.RaisePropertyChanged("Manifest");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Nullable<System.Guid> PeopleId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public AircraftAgentType Type {
            get {
                return this.TypeField;
            }
            set {
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double UnloadedCargoLbs {
            get {
                return this.UnloadedCargoLbsField;
            }
            set {
                if ((this.UnloadedCargoLbsField.Equals(value) != true)) {
                    this.UnloadedCargoLbsField = value;
                    this.RaisePropertyChanged("UnloadedCargoLbs");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public int UnloadedCharterPax {
            get {
                return this.UnloadedCharterPaxField;
            }
            set {
                if ((this.UnloadedCharterPaxField.Equals(value) != true)) {
                    this.UnloadedCharterPaxField = value;
                    this.RaisePropertyChanged("UnloadedCharterPax");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="OnBoardManifest", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public class OnBoardManifest : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private PAXSeatConf BoardedPAXSeatField;

        private System.Nullable<System.Guid> CargoIDField;

        private System.Nullable<System.Guid> CharterIDField;

        private int PassengersNumberField;

        private double WeightField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public PAXSeatConf BoardedPAXSeat {
            get {
                return this.BoardedPAXSeatField;
            }
            set {
                if ((object.ReferenceEquals(this.BoardedPAXSeatField, value) != true)) {
                    this.BoardedPAXSeatField = value;
                    this.RaisePropertyChanged("BoardedPAXSeat");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.Nullable<System.Guid> CargoID {
            get {
                return this.CargoIDField;
            }
            set {
                if ((this.CargoIDField.Equals(value) != true)) {
                    this.CargoIDField = value;
                    this.RaisePropertyChanged("CargoID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.Guid> CharterID {
            get {
                return this.CharterIDField;
            }
            set {
                if ((this.CharterIDField.Equals(value) != true)) {
                    this.CharterIDField = value;
                    this.RaisePropertyChanged("CharterID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int PassengersNumber {
            get {
                return this.PassengersNumberField;
            }
            set {
                if ((this.PassengersNumberField.Equals(value) != true)) {
                    this.PassengersNumberField = value;
                    this.RaisePropertyChanged("PassengersNumber");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double Weight {
            get {
                return this.WeightField;
            }
            set {
                if ((this.WeightField.Equals(value) != true)) {
                    this.WeightField = value;
                    this.RaisePropertyChanged("Weight");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="WorldAircraft", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.SharedBusiness")]
    public class WorldAircraft : System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private System.Guid AircraftIdField;

        private AircraftStatus AircraftStatusField;

        private double AirframeConditionField;

        private double AirframeHoursField;

        private double AltitudeField;

        private System.Nullable<System.Guid> CurrentAirportIdField;

        private string CurrentRunwayNameField;

        private System.Guid DepartureAirportIdField;

        private System.Guid DestinationAirportIdField;

        private System.DateTime EstimatedArrivalTimeField;

        private double FOBField;

        private string FromToField;

        private double HeadingField;

        private System.Nullable<InFlightStatus> InFlightStateField;

        private bool IsControlledByAIField;

        private System.DateTime LastStatusChangeField;

        private double LatitudeField;

        private double LongitudeField;

        private System.Nullable<System.DateTime> PositionUpdatedOnField;

        private double SpeedField;

        private string StatusField;

        private double VerticalSpeedField;

        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public System.Guid AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                if ((this.AircraftIdField.Equals(value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged("AircraftId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public AircraftStatus AircraftStatus {
            get {
                return this.AircraftStatusField;
            }
            set {
                if ((this.AircraftStatusField.Equals(value) != true)) {
                    this.AircraftStatusField = value;
                    this.RaisePropertyChanged("AircraftStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public double AirframeCondition {
            get {
                return this.AirframeConditionField;
            }
            set {
                if ((this.AirframeConditionField.Equals(value) != true)) {
                    this.AirframeConditionField = value;
                    this.RaisePropertyChanged("AirframeCondition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public double AirframeHours {
            get {
                return this.AirframeHoursField;
            }
            set {
                if ((this.AirframeHoursField.Equals(value) != true)) {
                    this.AirframeHoursField = value;
                    this.RaisePropertyChanged("AirframeHours");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public double Altitude {
            get {
                return this.AltitudeField;
            }
            set {
                if ((this.AltitudeField.Equals(value) != true)) {
                    this.AltitudeField = value;
                    this.RaisePropertyChanged("Altitude");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public string CurrentRunwayName {
            get {
                return this.CurrentRunwayNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentRunwayNameField, value) != true)) {
                    this.CurrentRunwayNameField = value;
                    this.RaisePropertyChanged("CurrentRunwayName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public System.Guid DestinationAirportId {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.DateTime EstimatedArrivalTime {
            get {
                return this.EstimatedArrivalTimeField;
            }
            set {
                if ((this.EstimatedArrivalTimeField.Equals(value) != true)) {
                    this.EstimatedArrivalTimeField = value;
                    this.RaisePropertyChanged("EstimatedArrivalTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public double FOB {
            get {
                return this.FOBField;
            }
            set {
                if ((this.FOBField.Equals(value) != true)) {
                    this.FOBField = value;
                    this.RaisePropertyChanged("FOB");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public string FromTo {
            get {
                return this.FromToField;
            }
            set {
                if ((object.ReferenceEquals(this.FromToField, value) != true)) {
                    this.FromToField = value;
                    this.RaisePropertyChanged("FromTo");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public double Heading {
            get {
                return this.HeadingField;
            }
            set {
                if ((this.HeadingField.Equals(value) != true)) {
                    this.HeadingField = value;
                    this.RaisePropertyChanged("Heading");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.Nullable<InFlightStatus> InFlightState {
            get {
                return this.InFlightStateField;
            }
            set {
                if ((this.InFlightStateField.Equals(value) != true)) {
                    this.InFlightStateField = value;
                    this.RaisePropertyChanged("InFlightState");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public bool IsControlledByAI {
            get {
                return this.IsControlledByAIField;
            }
            set {
                if ((this.IsControlledByAIField.Equals(value) != true)) {
                    this.IsControlledByAIField = value;
                    this.RaisePropertyChanged("IsControlledByAI");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.DateTime LastStatusChange {
            get {
                return this.LastStatusChangeField;
            }
            set {
                if ((this.LastStatusChangeField.Equals(value) != true)) {
                    this.LastStatusChangeField = value;
                    this.RaisePropertyChanged("LastStatusChange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public double Latitude {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public double Longitude {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public System.Nullable<System.DateTime> PositionUpdatedOn {
            get {
                return this.PositionUpdatedOnField;
            }
            set {
                if ((this.PositionUpdatedOnField.Equals(value) != true)) {
                    this.PositionUpdatedOnField = value;
                    this.RaisePropertyChanged("PositionUpdatedOn");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public double Speed {
            get {
                return this.SpeedField;
            }
            set {
                if ((this.SpeedField.Equals(value) != true)) {
                    this.SpeedField = value;
                    this.RaisePropertyChanged("Speed");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public string Status {
            get {
                return this.StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusField, value) != true)) {
                    this.StatusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public double VerticalSpeed {
            get {
                return this.VerticalSpeedField;
            }
            set {
                if ((this.VerticalSpeedField.Equals(value) != true)) {
                    this.VerticalSpeedField = value;
                    this.RaisePropertyChanged("VerticalSpeed");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
