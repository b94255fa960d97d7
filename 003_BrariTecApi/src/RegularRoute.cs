namespace BrariTec.Api {
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("regen-proxy", "1.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RegularRoute", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
    public class RegularRoute : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        private bool ActiveField;
        
        private BrariTec.Api.Aircraft AircraftField;
        
        private System.Nullable<System.Guid> AircraftIdField;
        
        private BrariTec.Api.Airport AlternateAirportField;
        
        private System.Nullable<System.Guid> AlternateAirportIdField;
        
        private BrariTec.Api.Airport ArrivalAirportField;
        
        private System.Nullable<System.Guid> ArrivalAirportIdField;
        
        private double ArrivalSlotDurationField;
        
        private double ArrivalSlotStartTimeUTCField;
        
        private double ArrivalTimeUTCField;
        
        private BrariTec.Api.VAMember AssignedToVAMemberField;
        
        private System.Nullable<System.Guid> AssignedToVAMemberIdField;
        
        private bool AutomaticallySetOptimalPricesField;
        
        private decimal BusSeatTicketPriceField;
        
        private int BusSeatsField;
        
        private decimal Cargo1000LbsPriceField;
        
        private int CargoLbsField;
        
        private string ColorField;
        
        private BrariTec.Api.Company CompanyField;
        
        private System.Guid CompanyIdField;
        
        private System.Collections.Generic.List<BrariTec.Api.RegularRouteCrew> CrewMembersField;
        
        private System.DayOfWeek DayField;
        
        private bool DayFridayField;
        
        private bool DayMondayField;
        
        private bool DaySaturdayField;
        
        private bool DaySundayField;
        
        private bool DayThursdayField;
        
        private bool DayTuesdayField;
        
        private bool DayWednesdayField;
        
        private BrariTec.Api.Airport DepartureAirportField;
        
        private System.Nullable<System.Guid> DepartureAirportIdField;
        
        private double DepartureSlotDurationField;
        
        private double DepartureSlotStartTimeUTCField;
        
        private double DepartureTimeUTCField;
        
        private decimal EcoSeatTicketPriceField;
        
        private int EcoSeatsField;
        
        private decimal FCSeatTicketPriceField;
        
        private int FCSeatsField;
        
        private double FillRateField;
        
        private string FillRateDisplayField;
        
        private int FlightNumberField;
        
        private System.Collections.Generic.List<BrariTec.Api.RegularRouteFlight> FlightsField;
        
        private bool FlyInSimField;
        
        private bool ForceRestCrewField;
        
        private System.Guid IdField;
        
        private System.Nullable<System.DateTime> LastComputeDateField;
        
        private System.Collections.Generic.List<BrariTec.Api.RegularRouteLog> LogsField;
        
        private BrariTec.Api.Flight ReferenceFlightField;
        
        private System.Nullable<System.Guid> ReferenceFlightIdField;
        
        private double ReliabilityField;
        
        private string RouteSetNameField;
        
        private decimal TotalCreditsEarnedField;
        
        private double TotalFlightHoursField;
        
        private int TotalFlightsCountField;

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
        public bool Active {
            get {
                return this.ActiveField;
            }
            set {
                if ((object.Equals(this.ActiveField, value) != true)) {
                    this.ActiveField = value;
                    this.RaisePropertyChanged(nameof(Active));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public BrariTec.Api.Aircraft Aircraft {
            get {
                return this.AircraftField;
            }
            set {
                if ((object.Equals(this.AircraftField, value) != true)) {
                    this.AircraftField = value;
                    this.RaisePropertyChanged(nameof(Aircraft));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.Guid> AircraftId {
            get {
                return this.AircraftIdField;
            }
            set {
                if ((object.Equals(this.AircraftIdField, value) != true)) {
                    this.AircraftIdField = value;
                    this.RaisePropertyChanged(nameof(AircraftId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public BrariTec.Api.Airport AlternateAirport {
            get {
                return this.AlternateAirportField;
            }
            set {
                if ((object.Equals(this.AlternateAirportField, value) != true)) {
                    this.AlternateAirportField = value;
                    this.RaisePropertyChanged(nameof(AlternateAirport));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public System.Nullable<System.Guid> AlternateAirportId {
            get {
                return this.AlternateAirportIdField;
            }
            set {
                if ((object.Equals(this.AlternateAirportIdField, value) != true)) {
                    this.AlternateAirportIdField = value;
                    this.RaisePropertyChanged(nameof(AlternateAirportId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public BrariTec.Api.Airport ArrivalAirport {
            get {
                return this.ArrivalAirportField;
            }
            set {
                if ((object.Equals(this.ArrivalAirportField, value) != true)) {
                    this.ArrivalAirportField = value;
                    this.RaisePropertyChanged(nameof(ArrivalAirport));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public System.Nullable<System.Guid> ArrivalAirportId {
            get {
                return this.ArrivalAirportIdField;
            }
            set {
                if ((object.Equals(this.ArrivalAirportIdField, value) != true)) {
                    this.ArrivalAirportIdField = value;
                    this.RaisePropertyChanged(nameof(ArrivalAirportId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public double ArrivalSlotDuration {
            get {
                return this.ArrivalSlotDurationField;
            }
            set {
                if ((object.Equals(this.ArrivalSlotDurationField, value) != true)) {
                    this.ArrivalSlotDurationField = value;
                    this.RaisePropertyChanged(nameof(ArrivalSlotDuration));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public double ArrivalSlotStartTimeUTC {
            get {
                return this.ArrivalSlotStartTimeUTCField;
            }
            set {
                if ((object.Equals(this.ArrivalSlotStartTimeUTCField, value) != true)) {
                    this.ArrivalSlotStartTimeUTCField = value;
                    this.RaisePropertyChanged(nameof(ArrivalSlotStartTimeUTC));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public double ArrivalTimeUTC {
            get {
                return this.ArrivalTimeUTCField;
            }
            set {
                if ((object.Equals(this.ArrivalTimeUTCField, value) != true)) {
                    this.ArrivalTimeUTCField = value;
                    this.RaisePropertyChanged(nameof(ArrivalTimeUTC));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public BrariTec.Api.VAMember AssignedToVAMember {
            get {
                return this.AssignedToVAMemberField;
            }
            set {
                if ((object.Equals(this.AssignedToVAMemberField, value) != true)) {
                    this.AssignedToVAMemberField = value;
                    this.RaisePropertyChanged(nameof(AssignedToVAMember));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public System.Nullable<System.Guid> AssignedToVAMemberId {
            get {
                return this.AssignedToVAMemberIdField;
            }
            set {
                if ((object.Equals(this.AssignedToVAMemberIdField, value) != true)) {
                    this.AssignedToVAMemberIdField = value;
                    this.RaisePropertyChanged(nameof(AssignedToVAMemberId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public bool AutomaticallySetOptimalPrices {
            get {
                return this.AutomaticallySetOptimalPricesField;
            }
            set {
                if ((object.Equals(this.AutomaticallySetOptimalPricesField, value) != true)) {
                    this.AutomaticallySetOptimalPricesField = value;
                    this.RaisePropertyChanged(nameof(AutomaticallySetOptimalPrices));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public decimal BusSeatTicketPrice {
            get {
                return this.BusSeatTicketPriceField;
            }
            set {
                if ((object.Equals(this.BusSeatTicketPriceField, value) != true)) {
                    this.BusSeatTicketPriceField = value;
                    this.RaisePropertyChanged(nameof(BusSeatTicketPrice));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=14)]
        public int BusSeats {
            get {
                return this.BusSeatsField;
            }
            set {
                if ((object.Equals(this.BusSeatsField, value) != true)) {
                    this.BusSeatsField = value;
                    this.RaisePropertyChanged(nameof(BusSeats));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public decimal Cargo1000LbsPrice {
            get {
                return this.Cargo1000LbsPriceField;
            }
            set {
                if ((object.Equals(this.Cargo1000LbsPriceField, value) != true)) {
                    this.Cargo1000LbsPriceField = value;
                    this.RaisePropertyChanged(nameof(Cargo1000LbsPrice));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=16)]
        public int CargoLbs {
            get {
                return this.CargoLbsField;
            }
            set {
                if ((object.Equals(this.CargoLbsField, value) != true)) {
                    this.CargoLbsField = value;
                    this.RaisePropertyChanged(nameof(CargoLbs));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=17)]
        public string Color {
            get {
                return this.ColorField;
            }
            set {
                if ((object.Equals(this.ColorField, value) != true)) {
                    this.ColorField = value;
                    this.RaisePropertyChanged(nameof(Color));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=18)]
        public BrariTec.Api.Company Company {
            get {
                return this.CompanyField;
            }
            set {
                if ((object.Equals(this.CompanyField, value) != true)) {
                    this.CompanyField = value;
                    this.RaisePropertyChanged(nameof(Company));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public System.Guid CompanyId {
            get {
                return this.CompanyIdField;
            }
            set {
                if ((object.Equals(this.CompanyIdField, value) != true)) {
                    this.CompanyIdField = value;
                    this.RaisePropertyChanged(nameof(CompanyId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=20)]
        public System.Collections.Generic.List<BrariTec.Api.RegularRouteCrew> CrewMembers {
            get {
                return this.CrewMembersField;
            }
            set {
                if ((object.Equals(this.CrewMembersField, value) != true)) {
                    this.CrewMembersField = value;
                    this.RaisePropertyChanged(nameof(CrewMembers));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public System.DayOfWeek Day {
            get {
                return this.DayField;
            }
            set {
                if ((object.Equals(this.DayField, value) != true)) {
                    this.DayField = value;
                    this.RaisePropertyChanged(nameof(Day));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public bool DayFriday {
            get {
                return this.DayFridayField;
            }
            set {
                if ((object.Equals(this.DayFridayField, value) != true)) {
                    this.DayFridayField = value;
                    this.RaisePropertyChanged(nameof(DayFriday));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public bool DayMonday {
            get {
                return this.DayMondayField;
            }
            set {
                if ((object.Equals(this.DayMondayField, value) != true)) {
                    this.DayMondayField = value;
                    this.RaisePropertyChanged(nameof(DayMonday));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public bool DaySaturday {
            get {
                return this.DaySaturdayField;
            }
            set {
                if ((object.Equals(this.DaySaturdayField, value) != true)) {
                    this.DaySaturdayField = value;
                    this.RaisePropertyChanged(nameof(DaySaturday));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=25)]
        public bool DaySunday {
            get {
                return this.DaySundayField;
            }
            set {
                if ((object.Equals(this.DaySundayField, value) != true)) {
                    this.DaySundayField = value;
                    this.RaisePropertyChanged(nameof(DaySunday));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=26)]
        public bool DayThursday {
            get {
                return this.DayThursdayField;
            }
            set {
                if ((object.Equals(this.DayThursdayField, value) != true)) {
                    this.DayThursdayField = value;
                    this.RaisePropertyChanged(nameof(DayThursday));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=27)]
        public bool DayTuesday {
            get {
                return this.DayTuesdayField;
            }
            set {
                if ((object.Equals(this.DayTuesdayField, value) != true)) {
                    this.DayTuesdayField = value;
                    this.RaisePropertyChanged(nameof(DayTuesday));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=28)]
        public bool DayWednesday {
            get {
                return this.DayWednesdayField;
            }
            set {
                if ((object.Equals(this.DayWednesdayField, value) != true)) {
                    this.DayWednesdayField = value;
                    this.RaisePropertyChanged(nameof(DayWednesday));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=29)]
        public BrariTec.Api.Airport DepartureAirport {
            get {
                return this.DepartureAirportField;
            }
            set {
                if ((object.Equals(this.DepartureAirportField, value) != true)) {
                    this.DepartureAirportField = value;
                    this.RaisePropertyChanged(nameof(DepartureAirport));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=30)]
        public System.Nullable<System.Guid> DepartureAirportId {
            get {
                return this.DepartureAirportIdField;
            }
            set {
                if ((object.Equals(this.DepartureAirportIdField, value) != true)) {
                    this.DepartureAirportIdField = value;
                    this.RaisePropertyChanged(nameof(DepartureAirportId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=31)]
        public double DepartureSlotDuration {
            get {
                return this.DepartureSlotDurationField;
            }
            set {
                if ((object.Equals(this.DepartureSlotDurationField, value) != true)) {
                    this.DepartureSlotDurationField = value;
                    this.RaisePropertyChanged(nameof(DepartureSlotDuration));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=32)]
        public double DepartureSlotStartTimeUTC {
            get {
                return this.DepartureSlotStartTimeUTCField;
            }
            set {
                if ((object.Equals(this.DepartureSlotStartTimeUTCField, value) != true)) {
                    this.DepartureSlotStartTimeUTCField = value;
                    this.RaisePropertyChanged(nameof(DepartureSlotStartTimeUTC));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=33)]
        public double DepartureTimeUTC {
            get {
                return this.DepartureTimeUTCField;
            }
            set {
                if ((object.Equals(this.DepartureTimeUTCField, value) != true)) {
                    this.DepartureTimeUTCField = value;
                    this.RaisePropertyChanged(nameof(DepartureTimeUTC));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=34)]
        public decimal EcoSeatTicketPrice {
            get {
                return this.EcoSeatTicketPriceField;
            }
            set {
                if ((object.Equals(this.EcoSeatTicketPriceField, value) != true)) {
                    this.EcoSeatTicketPriceField = value;
                    this.RaisePropertyChanged(nameof(EcoSeatTicketPrice));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=35)]
        public int EcoSeats {
            get {
                return this.EcoSeatsField;
            }
            set {
                if ((object.Equals(this.EcoSeatsField, value) != true)) {
                    this.EcoSeatsField = value;
                    this.RaisePropertyChanged(nameof(EcoSeats));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=36)]
        public decimal FCSeatTicketPrice {
            get {
                return this.FCSeatTicketPriceField;
            }
            set {
                if ((object.Equals(this.FCSeatTicketPriceField, value) != true)) {
                    this.FCSeatTicketPriceField = value;
                    this.RaisePropertyChanged(nameof(FCSeatTicketPrice));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=37)]
        public int FCSeats {
            get {
                return this.FCSeatsField;
            }
            set {
                if ((object.Equals(this.FCSeatsField, value) != true)) {
                    this.FCSeatsField = value;
                    this.RaisePropertyChanged(nameof(FCSeats));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=38)]
        public double FillRate {
            get {
                return this.FillRateField;
            }
            set {
                if ((object.Equals(this.FillRateField, value) != true)) {
                    this.FillRateField = value;
                    this.RaisePropertyChanged(nameof(FillRate));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=39)]
        public string FillRateDisplay {
            get {
                return this.FillRateDisplayField;
            }
            set {
                if ((object.Equals(this.FillRateDisplayField, value) != true)) {
                    this.FillRateDisplayField = value;
                    this.RaisePropertyChanged(nameof(FillRateDisplay));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=40)]
        public int FlightNumber {
            get {
                return this.FlightNumberField;
            }
            set {
                if ((object.Equals(this.FlightNumberField, value) != true)) {
                    this.FlightNumberField = value;
                    this.RaisePropertyChanged(nameof(FlightNumber));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=41)]
        public System.Collections.Generic.List<BrariTec.Api.RegularRouteFlight> Flights {
            get {
                return this.FlightsField;
            }
            set {
                if ((object.Equals(this.FlightsField, value) != true)) {
                    this.FlightsField = value;
                    this.RaisePropertyChanged(nameof(Flights));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=42)]
        public bool FlyInSim {
            get {
                return this.FlyInSimField;
            }
            set {
                if ((object.Equals(this.FlyInSimField, value) != true)) {
                    this.FlyInSimField = value;
                    this.RaisePropertyChanged(nameof(FlyInSim));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=43)]
        public bool ForceRestCrew {
            get {
                return this.ForceRestCrewField;
            }
            set {
                if ((object.Equals(this.ForceRestCrewField, value) != true)) {
                    this.ForceRestCrewField = value;
                    this.RaisePropertyChanged(nameof(ForceRestCrew));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=44)]
        public System.Guid Id {
            get {
                return this.IdField;
            }
            set {
                if ((object.Equals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged(nameof(Id));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=45)]
        public System.Nullable<System.DateTime> LastComputeDate {
            get {
                return this.LastComputeDateField;
            }
            set {
                if ((object.Equals(this.LastComputeDateField, value) != true)) {
                    this.LastComputeDateField = value;
                    this.RaisePropertyChanged(nameof(LastComputeDate));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=46)]
        public System.Collections.Generic.List<BrariTec.Api.RegularRouteLog> Logs {
            get {
                return this.LogsField;
            }
            set {
                if ((object.Equals(this.LogsField, value) != true)) {
                    this.LogsField = value;
                    this.RaisePropertyChanged(nameof(Logs));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=47)]
        public BrariTec.Api.Flight ReferenceFlight {
            get {
                return this.ReferenceFlightField;
            }
            set {
                if ((object.Equals(this.ReferenceFlightField, value) != true)) {
                    this.ReferenceFlightField = value;
                    this.RaisePropertyChanged(nameof(ReferenceFlight));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=48)]
        public System.Nullable<System.Guid> ReferenceFlightId {
            get {
                return this.ReferenceFlightIdField;
            }
            set {
                if ((object.Equals(this.ReferenceFlightIdField, value) != true)) {
                    this.ReferenceFlightIdField = value;
                    this.RaisePropertyChanged(nameof(ReferenceFlightId));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=49)]
        public double Reliability {
            get {
                return this.ReliabilityField;
            }
            set {
                if ((object.Equals(this.ReliabilityField, value) != true)) {
                    this.ReliabilityField = value;
                    this.RaisePropertyChanged(nameof(Reliability));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=50)]
        public string RouteSetName {
            get {
                return this.RouteSetNameField;
            }
            set {
                if ((object.Equals(this.RouteSetNameField, value) != true)) {
                    this.RouteSetNameField = value;
                    this.RaisePropertyChanged(nameof(RouteSetName));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=51)]
        public decimal TotalCreditsEarned {
            get {
                return this.TotalCreditsEarnedField;
            }
            set {
                if ((object.Equals(this.TotalCreditsEarnedField, value) != true)) {
                    this.TotalCreditsEarnedField = value;
                    this.RaisePropertyChanged(nameof(TotalCreditsEarned));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=52)]
        public double TotalFlightHours {
            get {
                return this.TotalFlightHoursField;
            }
            set {
                if ((object.Equals(this.TotalFlightHoursField, value) != true)) {
                    this.TotalFlightHoursField = value;
                    this.RaisePropertyChanged(nameof(TotalFlightHours));
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=53)]
        public int TotalFlightsCount {
            get {
                return this.TotalFlightsCountField;
            }
            set {
                if ((object.Equals(this.TotalFlightsCountField, value) != true)) {
                    this.TotalFlightsCountField = value;
                    this.RaisePropertyChanged(nameof(TotalFlightsCount));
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
