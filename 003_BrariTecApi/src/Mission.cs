namespace BrariTec.Api
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Mission", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class Mission : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {

        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        private AssignedWork AssignedWorkField;

        private Airport BaseAirportField;

        private System.Guid BaseAirportIdField;

        private bool CanAccessField;

        private string CanAccessDisplayField;

        private System.Collections.Generic.List<Cargo> CargosField;

        private MissionCategory CategoryField;

        private System.Collections.Generic.List<Charter> ChartersField;

        private Company CompanyField;

        private System.Nullable<System.Guid> CompanyIdField;

        private System.Nullable<System.DateTime> CompletionDateField;

        private Flight CompletionFlightField;

        private System.Nullable<System.Guid> CompletionFlightIdField;

        private System.DateTime CreationDateField;

        private string CustomIdField;

        private System.Nullable<double> DeliveryConditionField;

        private string DescriptionField;

        private System.Nullable<System.DateTime> ExpirationDateField;

        private FBOLogisticQuery FBOLogisticQueryField;

        private System.Nullable<System.Guid> FBOLogisticQueryIdField;

        private Aircraft FreelanceAircraftField;

        private System.Nullable<System.Guid> FreelanceAircraftIdField;

        private FreelanceRouteFlight FreelanceRouteFlightField;

        private System.Nullable<System.Guid> FreelanceRouteFlightIdField;

        private GliderMissionInfo GliderMissionInfoField;

        private System.Nullable<System.Guid> GliderMissionInfoIdField;

        private string HashField;

        private System.Guid IdField;

        private bool IsFavoritedField;

        private bool IsGoodValueField;

        private bool IsLastMinuteField;

        private Airport MainAirportField;

        private double MainAirportHeadingField;

        private System.Guid MainAirportIdField;

        private double MaxDistanceField;

        private double MinCompanyReputField;

        private MissionType MissionTypeField;

        private System.Guid MissionTypeIdField;

        private System.Nullable<System.DateTime> PaidDateField;

        private decimal PayField;

        private System.Nullable<decimal> PayAirportBoostBonusField;

        private string PayAirportBoostBonusDescriptionField;

        private System.Nullable<decimal> PayCompanyBonusField;

        private System.Nullable<decimal> PayLastMinuteBonusField;

        private decimal PenalityField;

        private Race RaceField;

        private System.Nullable<System.Guid> RaceIdField;

        private decimal RealPayField;

        private decimal RealPenalityField;

        private RegularRoute RegularRouteField;

        private RegularRouteFlight RegularRouteFlightField;

        private System.Nullable<System.Guid> RegularRouteFlightIdField;

        private System.Nullable<System.Guid> RegularRouteIdField;

        private double ReputationImpactField;

        private int SkillPointField;

        private MissionState StateField;

        private System.Nullable<System.DateTime> TakenDateField;

        private double TotalCargoTransportedField;

        private double TotalDistanceField;

        private int TotalPaxTransportedField;

        private Tour TourField;

        private System.Nullable<System.Guid> TourIdField;

        private double ValuePerLbsPerDistanceField;

        private System.Nullable<System.Guid> WorkOrderIdField;

        private World WorldField;

        private WorldEvent WorldEventField;

        private System.Nullable<System.Guid> WorldEventIdField;

        private System.Nullable<System.Guid> WorldIdField;

        private int XPField;

        [global::System.ComponentModel.Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public AssignedWork AssignedWork {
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public Airport BaseAirport {
            get {
                return this.BaseAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.BaseAirportField, value) != true)) {
                    this.BaseAirportField = value;
                    this.RaisePropertyChanged("BaseAirport");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Guid BaseAirportId {
            get {
                return this.BaseAirportIdField;
            }
            set {
                if ((this.BaseAirportIdField.Equals(value) != true)) {
                    this.BaseAirportIdField = value;
                    this.RaisePropertyChanged("BaseAirportId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public bool CanAccess {
            get {
                return this.CanAccessField;
            }
            set {
                if ((this.CanAccessField.Equals(value) != true)) {
                    this.CanAccessField = value;
                    this.RaisePropertyChanged("CanAccess");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public string CanAccessDisplay {
            get {
                return this.CanAccessDisplayField;
            }
            set {
                if ((object.ReferenceEquals(this.CanAccessDisplayField, value) != true)) {
                    this.CanAccessDisplayField = value;
                    this.RaisePropertyChanged("CanAccessDisplay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public System.Collections.Generic.List<Cargo> Cargos {
            get {
                return this.CargosField;
            }
            set {
                if ((object.ReferenceEquals(this.CargosField, value) != true)) {
                    this.CargosField = value;
                    this.RaisePropertyChanged("Cargos");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public MissionCategory Category {
            get {
                return this.CategoryField;
            }
            set {
                if ((this.CategoryField.Equals(value) != true)) {
                    this.CategoryField = value;
                    this.RaisePropertyChanged("Category");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public System.Collections.Generic.List<Charter> Charters {
            get {
                return this.ChartersField;
            }
            set {
                if ((object.ReferenceEquals(this.ChartersField, value) != true)) {
                    this.ChartersField = value;
                    this.RaisePropertyChanged("Charters");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public Company Company {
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public System.Nullable<System.DateTime> CompletionDate {
            get {
                return this.CompletionDateField;
            }
            set {
                if ((this.CompletionDateField.Equals(value) != true)) {
                    this.CompletionDateField = value;
                    this.RaisePropertyChanged("CompletionDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public Flight CompletionFlight {
            get {
                return this.CompletionFlightField;
            }
            set {
                if ((object.ReferenceEquals(this.CompletionFlightField, value) != true)) {
                    this.CompletionFlightField = value;
                    this.RaisePropertyChanged("CompletionFlight");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public System.Nullable<System.Guid> CompletionFlightId {
            get {
                return this.CompletionFlightIdField;
            }
            set {
                if ((this.CompletionFlightIdField.Equals(value) != true)) {
                    this.CompletionFlightIdField = value;
                    this.RaisePropertyChanged("CompletionFlightId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public System.DateTime CreationDate {
            get {
                return this.CreationDateField;
            }
            set {
                if ((this.CreationDateField.Equals(value) != true)) {
                    this.CreationDateField = value;
                    this.RaisePropertyChanged("CreationDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public string CustomId {
            get {
                return this.CustomIdField;
            }
            set {
                if ((object.ReferenceEquals(this.CustomIdField, value) != true)) {
                    this.CustomIdField = value;
                    this.RaisePropertyChanged("CustomId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<double> DeliveryCondition {
            get {
                return this.DeliveryConditionField;
            }
            set {
                if ((this.DeliveryConditionField.Equals(value) != true)) {
                    this.DeliveryConditionField = value;
                    this.RaisePropertyChanged("DeliveryCondition");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public System.Nullable<System.DateTime> ExpirationDate {
            get {
                return this.ExpirationDateField;
            }
            set {
                if ((this.ExpirationDateField.Equals(value) != true)) {
                    this.ExpirationDateField = value;
                    this.RaisePropertyChanged("ExpirationDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public FBOLogisticQuery FBOLogisticQuery {
            get {
                return this.FBOLogisticQueryField;
            }
            set {
                if ((object.ReferenceEquals(this.FBOLogisticQueryField, value) != true)) {
                    this.FBOLogisticQueryField = value;
                    this.RaisePropertyChanged("FBOLogisticQuery");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Nullable<System.Guid> FBOLogisticQueryId {
            get {
                return this.FBOLogisticQueryIdField;
            }
            set {
                if ((this.FBOLogisticQueryIdField.Equals(value) != true)) {
                    this.FBOLogisticQueryIdField = value;
                    this.RaisePropertyChanged("FBOLogisticQueryId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public Aircraft FreelanceAircraft {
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public FreelanceRouteFlight FreelanceRouteFlight {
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public GliderMissionInfo GliderMissionInfo {
            get {
                return this.GliderMissionInfoField;
            }
            set {
                if ((object.ReferenceEquals(this.GliderMissionInfoField, value) != true)) {
                    this.GliderMissionInfoField = value;
                    this.RaisePropertyChanged("GliderMissionInfo");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public System.Nullable<System.Guid> GliderMissionInfoId {
            get {
                return this.GliderMissionInfoIdField;
            }
            set {
                if ((this.GliderMissionInfoIdField.Equals(value) != true)) {
                    this.GliderMissionInfoIdField = value;
                    this.RaisePropertyChanged("GliderMissionInfoId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public string Hash {
            get {
                return this.HashField;
            }
            set {
                if ((object.ReferenceEquals(this.HashField, value) != true)) {
                    this.HashField = value;
                    this.RaisePropertyChanged("Hash");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public bool IsFavorited {
            get {
                return this.IsFavoritedField;
            }
            set {
                if ((this.IsFavoritedField.Equals(value) != true)) {
                    this.IsFavoritedField = value;
                    this.RaisePropertyChanged("IsFavorited");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public bool IsGoodValue {
            get {
                return this.IsGoodValueField;
            }
            set {
                if ((this.IsGoodValueField.Equals(value) != true)) {
                    this.IsGoodValueField = value;
                    this.RaisePropertyChanged("IsGoodValue");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public bool IsLastMinute {
            get {
                return this.IsLastMinuteField;
            }
            set {
                if ((this.IsLastMinuteField.Equals(value) != true)) {
                    this.IsLastMinuteField = value;
                    this.RaisePropertyChanged("IsLastMinute");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public Airport MainAirport {
            get {
                return this.MainAirportField;
            }
            set {
                if ((object.ReferenceEquals(this.MainAirportField, value) != true)) {
                    this.MainAirportField = value;
                    this.RaisePropertyChanged("MainAirport");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public double MainAirportHeading {
            get {
                return this.MainAirportHeadingField;
            }
            set {
                if ((this.MainAirportHeadingField.Equals(value) != true)) {
                    this.MainAirportHeadingField = value;
                    this.RaisePropertyChanged("MainAirportHeading");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public System.Guid MainAirportId {
            get {
                return this.MainAirportIdField;
            }
            set {
                if ((this.MainAirportIdField.Equals(value) != true)) {
                    this.MainAirportIdField = value;
                    this.RaisePropertyChanged("MainAirportId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public double MaxDistance {
            get {
                return this.MaxDistanceField;
            }
            set {
                if ((this.MaxDistanceField.Equals(value) != true)) {
                    this.MaxDistanceField = value;
                    this.RaisePropertyChanged("MaxDistance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public double MinCompanyReput {
            get {
                return this.MinCompanyReputField;
            }
            set {
                if ((this.MinCompanyReputField.Equals(value) != true)) {
                    this.MinCompanyReputField = value;
                    this.RaisePropertyChanged("MinCompanyReput");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public MissionType MissionType {
            get {
                return this.MissionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.MissionTypeField, value) != true)) {
                    this.MissionTypeField = value;
                    this.RaisePropertyChanged("MissionType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public System.Guid MissionTypeId {
            get {
                return this.MissionTypeIdField;
            }
            set {
                if ((this.MissionTypeIdField.Equals(value) != true)) {
                    this.MissionTypeIdField = value;
                    this.RaisePropertyChanged("MissionTypeId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public System.Nullable<System.DateTime> PaidDate {
            get {
                return this.PaidDateField;
            }
            set {
                if ((this.PaidDateField.Equals(value) != true)) {
                    this.PaidDateField = value;
                    this.RaisePropertyChanged("PaidDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public decimal Pay {
            get {
                return this.PayField;
            }
            set {
                if ((this.PayField.Equals(value) != true)) {
                    this.PayField = value;
                    this.RaisePropertyChanged("Pay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public System.Nullable<decimal> PayAirportBoostBonus {
            get {
                return this.PayAirportBoostBonusField;
            }
            set {
                if ((this.PayAirportBoostBonusField.Equals(value) != true)) {
                    this.PayAirportBoostBonusField = value;
                    this.RaisePropertyChanged("PayAirportBoostBonus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public string PayAirportBoostBonusDescription {
            get {
                return this.PayAirportBoostBonusDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.PayAirportBoostBonusDescriptionField, value) != true)) {
                    this.PayAirportBoostBonusDescriptionField = value;
                    this.RaisePropertyChanged("PayAirportBoostBonusDescription");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public System.Nullable<decimal> PayCompanyBonus {
            get {
                return this.PayCompanyBonusField;
            }
            set {
                if ((this.PayCompanyBonusField.Equals(value) != true)) {
                    this.PayCompanyBonusField = value;
                    this.RaisePropertyChanged("PayCompanyBonus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public System.Nullable<decimal> PayLastMinuteBonus {
            get {
                return this.PayLastMinuteBonusField;
            }
            set {
                if ((this.PayLastMinuteBonusField.Equals(value) != true)) {
                    this.PayLastMinuteBonusField = value;
                    this.RaisePropertyChanged("PayLastMinuteBonus");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public decimal Penality {
            get {
                return this.PenalityField;
            }
            set {
                if ((this.PenalityField.Equals(value) != true)) {
                    this.PenalityField = value;
                    this.RaisePropertyChanged("Penality");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public Race Race {
            get {
                return this.RaceField;
            }
            set {
                if ((object.ReferenceEquals(this.RaceField, value) != true)) {
                    this.RaceField = value;
                    this.RaisePropertyChanged("Race");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public decimal RealPay {
            get {
                return this.RealPayField;
            }
            set {
                if ((this.RealPayField.Equals(value) != true)) {
                    this.RealPayField = value;
                    this.RaisePropertyChanged("RealPay");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public decimal RealPenality {
            get {
                return this.RealPenalityField;
            }
            set {
                if ((this.RealPenalityField.Equals(value) != true)) {
                    this.RealPenalityField = value;
                    this.RaisePropertyChanged("RealPenality");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public RegularRoute RegularRoute {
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public RegularRouteFlight RegularRouteFlight {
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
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

        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public double ReputationImpact {
            get {
                return this.ReputationImpactField;
            }
            set {
                if ((this.ReputationImpactField.Equals(value) != true)) {
                    this.ReputationImpactField = value;
                    this.RaisePropertyChanged("ReputationImpact");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=54)]
        public int SkillPoint {
            get {
                return this.SkillPointField;
            }
            set {
                if ((this.SkillPointField.Equals(value) != true)) {
                    this.SkillPointField = value;
                    this.RaisePropertyChanged("SkillPoint");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=55)]
        public MissionState State {
            get {
                return this.StateField;
            }
            set {
                if ((this.StateField.Equals(value) != true)) {
                    this.StateField = value;
                    this.RaisePropertyChanged("State");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=56)]
        public System.Nullable<System.DateTime> TakenDate {
            get {
                return this.TakenDateField;
            }
            set {
                if ((this.TakenDateField.Equals(value) != true)) {
                    this.TakenDateField = value;
                    this.RaisePropertyChanged("TakenDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=57)]
        public double TotalCargoTransported {
            get {
                return this.TotalCargoTransportedField;
            }
            set {
                if ((this.TotalCargoTransportedField.Equals(value) != true)) {
                    this.TotalCargoTransportedField = value;
                    this.RaisePropertyChanged("TotalCargoTransported");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=58)]
        public double TotalDistance {
            get {
                return this.TotalDistanceField;
            }
            set {
                if ((this.TotalDistanceField.Equals(value) != true)) {
                    this.TotalDistanceField = value;
                    this.RaisePropertyChanged("TotalDistance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=59)]
        public int TotalPaxTransported {
            get {
                return this.TotalPaxTransportedField;
            }
            set {
                if ((this.TotalPaxTransportedField.Equals(value) != true)) {
                    this.TotalPaxTransportedField = value;
                    this.RaisePropertyChanged("TotalPaxTransported");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=60)]
        public Tour Tour {
            get {
                return this.TourField;
            }
            set {
                if ((object.ReferenceEquals(this.TourField, value) != true)) {
                    this.TourField = value;
                    this.RaisePropertyChanged("Tour");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=61)]
        public System.Nullable<System.Guid> TourId {
            get {
                return this.TourIdField;
            }
            set {
                if ((this.TourIdField.Equals(value) != true)) {
                    this.TourIdField = value;
                    this.RaisePropertyChanged("TourId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=62)]
        public double ValuePerLbsPerDistance {
            get {
                return this.ValuePerLbsPerDistanceField;
            }
            set {
                if ((this.ValuePerLbsPerDistanceField.Equals(value) != true)) {
                    this.ValuePerLbsPerDistanceField = value;
                    this.RaisePropertyChanged("ValuePerLbsPerDistance");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=63)]
        public System.Nullable<System.Guid> WorkOrderId {
            get {
                return this.WorkOrderIdField;
            }
            set {
                if ((this.WorkOrderIdField.Equals(value) != true)) {
                    this.WorkOrderIdField = value;
                    this.RaisePropertyChanged("WorkOrderId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=64)]
        public World World {
            get {
                return this.WorldField;
            }
            set {
                if ((object.ReferenceEquals(this.WorldField, value) != true)) {
                    this.WorldField = value;
                    this.RaisePropertyChanged("World");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=65)]
        public WorldEvent WorldEvent {
            get {
                return this.WorldEventField;
            }
            set {
                if ((object.ReferenceEquals(this.WorldEventField, value) != true)) {
                    this.WorldEventField = value;
                    this.RaisePropertyChanged("WorldEvent");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=66)]
        public System.Nullable<System.Guid> WorldEventId {
            get {
                return this.WorldEventIdField;
            }
            set {
                if ((this.WorldEventIdField.Equals(value) != true)) {
                    this.WorldEventIdField = value;
                    this.RaisePropertyChanged("WorldEventId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=67)]
        public System.Nullable<System.Guid> WorldId {
            get {
                return this.WorldIdField;
            }
            set {
                if ((this.WorldIdField.Equals(value) != true)) {
                    this.WorldIdField = value;
                    this.RaisePropertyChanged("WorldId");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(Order=68)]
        public int XP {
            get {
                return this.XPField;
            }
            set {
                if ((this.XPField.Equals(value) != true)) {
                    this.XPField = value;
                    this.RaisePropertyChanged("XP");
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
