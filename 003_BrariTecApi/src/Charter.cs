namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Charter", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Charter : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private string AllowedAircraftField;
        
        private BrariTec.Api.VAMember AssignedToVAMemberField;
        
        private System.Nullable<System.Guid> AssignedToVAMemberIdField;
        
        private BrariTec.Api.AssignedWork AssignedWorkField;
        
        private System.Nullable<System.Guid> AssignedWorkIdField;
        
        private BrariTec.Api.PAXSeatConf BoardedPAXSeatField;
        
        private System.Nullable<System.DateTime> CharterAvailableTimeField;
        
        private System.Collections.Generic.List<BrariTec.Api.CharterPOIMapping> CharterPOIMappingsField;
        
        private BrariTec.Api.CharterType CharterTypeField;
        
        private System.Guid CharterTypeIdField;
        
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
        
        private double DistanceField;
        
        private BrariTec.Api.Aircraft FreelanceAircraftField;
        
        private System.Nullable<System.Guid> FreelanceAircraftIdField;
        
        private BrariTec.Api.FreelanceRouteFlight FreelanceRouteFlightField;
        
        private System.Nullable<System.Guid> FreelanceRouteFlightIdField;
        
        private double HeadingField;
        
        private bool HumanOnlyField;
        
        private System.Guid IdField;
        
        private bool InRecyclingPoolField;
        
        private BrariTec.Api.Incident IncidentField;
        
        private System.Nullable<System.Guid> IncidentIdField;
        
        private BrariTec.Api.Airport LastUnloadAirportField;
        
        private System.Nullable<System.Guid> LastUnloadAirportIdField;
        
        private System.Nullable<System.DateTime> LastUnloadDateField;
        
        private int LegIndexField;
        
        private System.Nullable<double> MaxAltitudeInFeetField;
        
        private System.Nullable<double> MaxBankField;
        
        private System.Nullable<double> MaxCorridorInNMField;
        
        private System.Nullable<double> MaxGForceField;
        
        private System.Nullable<double> MaxPitchField;
        
        private BrariTec.Api.Merchandise MerchandiseField;
        
        private System.Nullable<System.Guid> MerchandiseIdField;
        
        private double MinAircraftTypeLuxeField;
        
        private BrariTec.Api.PAXSeatConf MinPAXSeatConfField;
        
        private System.Nullable<System.Guid> MissionIdField;
        
        private int PassengersNumberField;
        
        private BrariTec.Api.RegularRoute RegularRouteField;
        
        private BrariTec.Api.RegularRouteFlight RegularRouteFlightField;
        
        private System.Nullable<System.Guid> RegularRouteFlightIdField;
        
        private System.Nullable<System.Guid> RegularRouteIdField;
        
        private bool RescueLateField;
        
        private bool RescueValidatedField;
        
        private System.Nullable<System.DateTime> RoadTransportArrivalDateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public string AllowedAircraft {
            get {
                return this.AllowedAircraftField;
            }
            set {
                if ((object.ReferenceEquals(this.AllowedAircraftField, value) != true)) {
                    this.AllowedAircraftField = value;
                    this.RaisePropertyChanged("AllowedAircraft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public BrariTec.Api.VAMember AssignedToVAMember {
            get {
                return this.AssignedToVAMemberField;
            }
            set {
                if ((object.ReferenceEquals(this.AssignedToVAMemberField, value) != true)) {
                    this.AssignedToVAMemberField = value;
                    this.RaisePropertyChanged("AssignedToVAMember");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.Guid> AssignedToVAMemberId {
            get {
                return this.AssignedToVAMemberIdField;
            }
            set {
                if ((this.AssignedToVAMemberIdField.Equals(value) != true)) {
                    this.AssignedToVAMemberIdField = value;
                    this.RaisePropertyChanged("AssignedToVAMemberId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public BrariTec.Api.AssignedWork AssignedWork {
            get {
                return this.AssignedWorkField;
            }
            set {
                if ((object.ReferenceEquals(this.AssignedWorkField, value) != true)) {
                    this.AssignedWorkField = value;
                    this.RaisePropertyChanged("AssignedWork");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public BrariTec.Api.PAXSeatConf BoardedPAXSeat {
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.DateTime> CharterAvailableTime {
            get {
                return this.CharterAvailableTimeField;
            }
            set {
                if ((this.CharterAvailableTimeField.Equals(value) != true)) {
                    this.CharterAvailableTimeField = value;
                    this.RaisePropertyChanged("CharterAvailableTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Collections.Generic.List<BrariTec.Api.CharterPOIMapping> CharterPOIMappings {
            get {
                return this.CharterPOIMappingsField;
            }
            set {
                if ((object.ReferenceEquals(this.CharterPOIMappingsField, value) != true)) {
                    this.CharterPOIMappingsField = value;
                    this.RaisePropertyChanged("CharterPOIMappings");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public BrariTec.Api.CharterType CharterType {
            get {
                return this.CharterTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.CharterTypeField, value) != true)) {
                    this.CharterTypeField = value;
                    this.RaisePropertyChanged("CharterType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public System.Guid CharterTypeId {
            get {
                return this.CharterTypeIdField;
            }
            set {
                if ((this.CharterTypeIdField.Equals(value) != true)) {
                    this.CharterTypeIdField = value;
                    this.RaisePropertyChanged("CharterTypeId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public BrariTec.Api.Company Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.ReferenceEquals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged("Company");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<double> Condition {
            get {
                return this.ConditionField;
            }
            set {
                if ((this.ConditionField.Equals(value) != true)) {
                    this.ConditionField = value;
                    this.RaisePropertyChanged("Condition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public BrariTec.Api.Aircraft CurrentAircraft {
            get {
                return this.CurrentAircraftField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentAircraftField, value) != true)) {
                    this.CurrentAircraftField = value;
                    this.RaisePropertyChanged("CurrentAircraft");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public BrariTec.Api.Airport CurrentAirport {
            get {
                return this.CurrentAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.CurrentAirportField, value) != true)) {
                    this.CurrentAirportField = value;
                    this.RaisePropertyChanged("CurrentAirport");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public double Distance {
            get {
                return this.DistanceField;
            }
            set {
                if ((this.DistanceField.Equals(value) != true)) {
                    this.DistanceField = value;
                    this.RaisePropertyChanged("Distance");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public BrariTec.Api.FreelanceRouteFlight FreelanceRouteFlight {
            get {
                return this.FreelanceRouteFlightField;
            }
            set {
                if ((object.ReferenceEquals(this.FreelanceRouteFlightField, value) != true)) {
                    this.FreelanceRouteFlightField = value;
                    this.RaisePropertyChanged("FreelanceRouteFlight");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public bool HumanOnly {
            get {
                return this.HumanOnlyField;
            }
            set {
                if ((this.HumanOnlyField.Equals(value) != true)) {
                    this.HumanOnlyField = value;
                    this.RaisePropertyChanged("HumanOnly");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public bool InRecyclingPool {
            get {
                return this.InRecyclingPoolField;
            }
            set {
                if ((this.InRecyclingPoolField.Equals(value) != true)) {
                    this.InRecyclingPoolField = value;
                    this.RaisePropertyChanged("InRecyclingPool");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public System.Nullable<System.Guid> IncidentId {
            get {
                return this.IncidentIdField;
            }
            set {
                if ((this.IncidentIdField.Equals(value) != true)) {
                    this.IncidentIdField = value;
                    this.RaisePropertyChanged("IncidentId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public System.Nullable<System.DateTime> LastUnloadDate {
            get {
                return this.LastUnloadDateField;
            }
            set {
                if ((this.LastUnloadDateField.Equals(value) != true)) {
                    this.LastUnloadDateField = value;
                    this.RaisePropertyChanged("LastUnloadDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public int LegIndex {
            get {
                return this.LegIndexField;
            }
            set {
                if ((this.LegIndexField.Equals(value) != true)) {
                    this.LegIndexField = value;
                    this.RaisePropertyChanged("LegIndex");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Nullable<double> MaxAltitudeInFeet {
            get {
                return this.MaxAltitudeInFeetField;
            }
            set {
                if ((this.MaxAltitudeInFeetField.Equals(value) != true)) {
                    this.MaxAltitudeInFeetField = value;
                    this.RaisePropertyChanged("MaxAltitudeInFeet");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public BrariTec.Api.Merchandise Merchandise {
            get {
                return this.MerchandiseField;
            }
            set {
                if ((object.ReferenceEquals(this.MerchandiseField, value) != true)) {
                    this.MerchandiseField = value;
                    this.RaisePropertyChanged("Merchandise");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public double MinAircraftTypeLuxe {
            get {
                return this.MinAircraftTypeLuxeField;
            }
            set {
                if ((this.MinAircraftTypeLuxeField.Equals(value) != true)) {
                    this.MinAircraftTypeLuxeField = value;
                    this.RaisePropertyChanged("MinAircraftTypeLuxe");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public BrariTec.Api.PAXSeatConf MinPAXSeatConf {
            get {
                return this.MinPAXSeatConfField;
            }
            set {
                if ((object.ReferenceEquals(this.MinPAXSeatConfField, value) != true)) {
                    this.MinPAXSeatConfField = value;
                    this.RaisePropertyChanged("MinPAXSeatConf");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public System.Nullable<System.Guid> MissionId {
            get {
                return this.MissionIdField;
            }
            set {
                if ((this.MissionIdField.Equals(value) != true)) {
                    this.MissionIdField = value;
                    this.RaisePropertyChanged("MissionId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public BrariTec.Api.Mission Mission { get; set; }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public BrariTec.Api.RegularRoute RegularRoute {
            get {
                return this.RegularRouteField;
            }
            set {
                if ((object.ReferenceEquals(this.RegularRouteField, value) != true)) {
                    this.RegularRouteField = value;
                    this.RaisePropertyChanged("RegularRoute");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public bool RescueLate {
            get {
                return this.RescueLateField;
            }
            set {
                if ((this.RescueLateField.Equals(value) != true)) {
                    this.RescueLateField = value;
                    this.RaisePropertyChanged("RescueLate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public System.Nullable<System.DateTime> RoadTransportArrivalDate {
            get {
                return this.RoadTransportArrivalDateField;
            }
            set {
                if ((this.RoadTransportArrivalDateField.Equals(value) != true)) {
                    this.RoadTransportArrivalDateField = value;
                    this.RaisePropertyChanged("RoadTransportArrivalDate");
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
