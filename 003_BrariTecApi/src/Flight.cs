using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace BrariTec.Api
{
	[DebuggerStepThrough]
	[DataContract(Name="Flight", Namespace="http://schemas.datacontract.org/2004/07/BrariTec.Database")]
	[GeneratedCode("regen-proxy", "1.0")]
	public class Flight : IExtensibleDataObject, INotifyPropertyChanged
	{
		private ExtensionDataObject extensionDataField;

		private double ActualConsumptionAtCruiseLevelInGalPerHourField;

		private double ActualConsumptionAtCruiseLevelInLbsPerHourField;

		private double ActualCruiseAltitudeField;

		private double ActualCruiseTimeInMinutesField;

		private double ActualPressureAltitudeField;

		private double ActualTASAtCruiseLevelField;

		private double ActualTotalFuelConsumptionInGalField;

		private double ActualTotalFuelConsumptionInLbsField;

		private int AddedFuelQtyField;

		private DateTime? AirborneTimeField;

		private Aircraft AircraftField;

		private AircraftAddon AircraftAddonField;

		private Guid? AircraftAddonIdField;

		private double AircraftCurrentAltitudeField;

		private double AircraftCurrentFOBField;

		private Guid? AircraftIdField;

		private Airport ArrivalActualAirportField;

		private Guid? ArrivalActualAirportIdField;

		private Airport ArrivalAlternateAirportField;

		private Guid ArrivalAlternateAirportIdField;

		private Airport ArrivalIntendedAirportField;

		private Guid ArrivalIntendedAirportIdField;

		private bool CanResumeOrAbortField;

		private FlightCancelReason? CancelReasonField;

		private int CargoField;

		private double CargosTotalWeightField;

		private FlightCategory CategoryField;

		private Company CompanyField;

		private Guid? CompanyIdField;

		private Airport DepartureAirportField;

		private Guid? DepartureAirportIdField;

		private DateTime? EndTimeField;

		private EngineStatusEnum Engine1StatusField;

		private EngineStatusEnum Engine2StatusField;

		private EngineStatusEnum Engine3StatusField;

		private EngineStatusEnum Engine4StatusField;

		private EngineStatusEnum Engine5StatusField;

		private EngineStatusEnum Engine6StatusField;

		private DateTime? EngineOffTimeField;

		private DateTime? EngineOnTimeField;

		private List<FlightCrew> FlightCrewsField;

		private bool HasOverspeededField;

		private bool HasStalledField;

		private Guid IdField;

		private int IntendedFlightLevelField;

		private bool IsAIField;

		private bool? IsRealWeatherField;

		private bool? IsVFRField;

		private DateTime? LandedTimeField;

		private string METARArrivalField;

		private string METARDepartureField;

		private double MaxBankField;

		private double MaxGForceField;

		private double MaxPitchField;

		private double MinGForceField;

		private int PAXCountField;

		private int PassengersField;

		private FlightRegisterState RegisterStateField;

		private bool RegisteredField;

		private bool RestCrewAfterWarpField;

		private string ResultCommentsField;

		private double? ScoreField;

		private FlightSimulator SimulatorField;

		private double? StartHeadingField;

		private double? StartLatitudeField;

		private double? StartLongitudeField;

		private DateTime StartTimeField;

		private double TimeOffsetField;

		private bool UseFreelanceRouteScheduleField;

		private VA VAField;

		private Guid? VAIdField;

		private double VerticalSpeedAtTouchdownMpSField;

		private bool WrongFuelDetectedField;

		private bool WrongWeightDetectedField;

		private int XPFlightField;

		private double XPFlightBonusField;

		private int XPMissionsField;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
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

		[DataMember(Order=0)]
		public double ActualConsumptionAtCruiseLevelInGalPerHour
		{
			get
			{
				return this.ActualConsumptionAtCruiseLevelInGalPerHourField;
			}
			set
			{
				if (this.ActualConsumptionAtCruiseLevelInGalPerHourField != value)
				{
					this.ActualConsumptionAtCruiseLevelInGalPerHourField = value;
					this.RaisePropertyChanged("ActualConsumptionAtCruiseLevelInGalPerHour");
				}
			}
		}

		[DataMember(Order=1)]
		public double ActualConsumptionAtCruiseLevelInLbsPerHour
		{
			get
			{
				return this.ActualConsumptionAtCruiseLevelInLbsPerHourField;
			}
			set
			{
				if (this.ActualConsumptionAtCruiseLevelInLbsPerHourField != value)
				{
					this.ActualConsumptionAtCruiseLevelInLbsPerHourField = value;
					this.RaisePropertyChanged("ActualConsumptionAtCruiseLevelInLbsPerHour");
				}
			}
		}

		[DataMember(Order=2)]
		public double ActualCruiseAltitude
		{
			get
			{
				return this.ActualCruiseAltitudeField;
			}
			set
			{
				if (this.ActualCruiseAltitudeField != value)
				{
					this.ActualCruiseAltitudeField = value;
					this.RaisePropertyChanged("ActualCruiseAltitude");
				}
			}
		}

		[DataMember(Order=3)]
		public double ActualCruiseTimeInMinutes
		{
			get
			{
				return this.ActualCruiseTimeInMinutesField;
			}
			set
			{
				if (this.ActualCruiseTimeInMinutesField != value)
				{
					this.ActualCruiseTimeInMinutesField = value;
					this.RaisePropertyChanged("ActualCruiseTimeInMinutes");
				}
			}
		}

		[DataMember(Order=4)]
		public double ActualPressureAltitude
		{
			get
			{
				return this.ActualPressureAltitudeField;
			}
			set
			{
				if (this.ActualPressureAltitudeField != value)
				{
					this.ActualPressureAltitudeField = value;
					this.RaisePropertyChanged("ActualPressureAltitude");
				}
			}
		}

		[DataMember(Order=5)]
		public double ActualTASAtCruiseLevel
		{
			get
			{
				return this.ActualTASAtCruiseLevelField;
			}
			set
			{
				if (this.ActualTASAtCruiseLevelField != value)
				{
					this.ActualTASAtCruiseLevelField = value;
					this.RaisePropertyChanged("ActualTASAtCruiseLevel");
				}
			}
		}

		[DataMember(Order=6)]
		public double ActualTotalFuelConsumptionInGal
		{
			get
			{
				return this.ActualTotalFuelConsumptionInGalField;
			}
			set
			{
				if (this.ActualTotalFuelConsumptionInGalField != value)
				{
					this.ActualTotalFuelConsumptionInGalField = value;
					this.RaisePropertyChanged("ActualTotalFuelConsumptionInGal");
				}
			}
		}

		[DataMember(Order=7)]
		public double ActualTotalFuelConsumptionInLbs
		{
			get
			{
				return this.ActualTotalFuelConsumptionInLbsField;
			}
			set
			{
				if (this.ActualTotalFuelConsumptionInLbsField != value)
				{
					this.ActualTotalFuelConsumptionInLbsField = value;
					this.RaisePropertyChanged("ActualTotalFuelConsumptionInLbs");
				}
			}
		}

		[DataMember(Order=8)]
		public int AddedFuelQty
		{
			get
			{
				return this.AddedFuelQtyField;
			}
			set
			{
				if (this.AddedFuelQtyField != value)
				{
					this.AddedFuelQtyField = value;
					this.RaisePropertyChanged("AddedFuelQty");
				}
			}
		}

		[DataMember(Order=9)]
		public DateTime? AirborneTime
		{
			get
			{
				return this.AirborneTimeField;
			}
			set
			{
				if (this.AirborneTimeField != value)
				{
					this.AirborneTimeField = value;
					this.RaisePropertyChanged("AirborneTime");
				}
			}
		}

		[DataMember(Order=10)]
		public Aircraft Aircraft
		{
			get
			{
				return this.AircraftField;
			}
			set
			{
				if (this.AircraftField != value)
				{
					this.AircraftField = value;
					this.RaisePropertyChanged("Aircraft");
				}
			}
		}

		[DataMember(Order=11)]
		public AircraftAddon AircraftAddon
		{
			get
			{
				return this.AircraftAddonField;
			}
			set
			{
				if (this.AircraftAddonField != value)
				{
					this.AircraftAddonField = value;
					this.RaisePropertyChanged("AircraftAddon");
				}
			}
		}

		[DataMember(Order=12)]
		public Guid? AircraftAddonId
		{
			get
			{
				return this.AircraftAddonIdField;
			}
			set
			{
				if (this.AircraftAddonIdField != value)
				{
					this.AircraftAddonIdField = value;
					this.RaisePropertyChanged("AircraftAddonId");
				}
			}
		}

		[DataMember(Order=13)]
		public double AircraftCurrentAltitude
		{
			get
			{
				return this.AircraftCurrentAltitudeField;
			}
			set
			{
				if (this.AircraftCurrentAltitudeField != value)
				{
					this.AircraftCurrentAltitudeField = value;
					this.RaisePropertyChanged("AircraftCurrentAltitude");
				}
			}
		}

		[DataMember(Order=14)]
		public double AircraftCurrentFOB
		{
			get
			{
				return this.AircraftCurrentFOBField;
			}
			set
			{
				if (this.AircraftCurrentFOBField != value)
				{
					this.AircraftCurrentFOBField = value;
					this.RaisePropertyChanged("AircraftCurrentFOB");
				}
			}
		}

		[DataMember(Order=15)]
		public Guid? AircraftId
		{
			get
			{
				return this.AircraftIdField;
			}
			set
			{
				if (this.AircraftIdField != value)
				{
					this.AircraftIdField = value;
					this.RaisePropertyChanged("AircraftId");
				}
			}
		}

		[DataMember(Order=16)]
		public Airport ArrivalActualAirport
		{
			get
			{
				return this.ArrivalActualAirportField;
			}
			set
			{
				if (this.ArrivalActualAirportField != value)
				{
					this.ArrivalActualAirportField = value;
					this.RaisePropertyChanged("ArrivalActualAirport");
				}
			}
		}

		[DataMember(Order=17)]
		public Guid? ArrivalActualAirportId
		{
			get
			{
				return this.ArrivalActualAirportIdField;
			}
			set
			{
				if (this.ArrivalActualAirportIdField != value)
				{
					this.ArrivalActualAirportIdField = value;
					this.RaisePropertyChanged("ArrivalActualAirportId");
				}
			}
		}

		[DataMember(Order=18)]
		public Airport ArrivalAlternateAirport
		{
			get
			{
				return this.ArrivalAlternateAirportField;
			}
			set
			{
				if (this.ArrivalAlternateAirportField != value)
				{
					this.ArrivalAlternateAirportField = value;
					this.RaisePropertyChanged("ArrivalAlternateAirport");
				}
			}
		}

		[DataMember(Order=19)]
		public Guid ArrivalAlternateAirportId
		{
			get
			{
				return this.ArrivalAlternateAirportIdField;
			}
			set
			{
				if (this.ArrivalAlternateAirportIdField != value)
				{
					this.ArrivalAlternateAirportIdField = value;
					this.RaisePropertyChanged("ArrivalAlternateAirportId");
				}
			}
		}

		[DataMember(Order=20)]
		public Airport ArrivalIntendedAirport
		{
			get
			{
				return this.ArrivalIntendedAirportField;
			}
			set
			{
				if (this.ArrivalIntendedAirportField != value)
				{
					this.ArrivalIntendedAirportField = value;
					this.RaisePropertyChanged("ArrivalIntendedAirport");
				}
			}
		}

		[DataMember(Order=21)]
		public Guid ArrivalIntendedAirportId
		{
			get
			{
				return this.ArrivalIntendedAirportIdField;
			}
			set
			{
				if (this.ArrivalIntendedAirportIdField != value)
				{
					this.ArrivalIntendedAirportIdField = value;
					this.RaisePropertyChanged("ArrivalIntendedAirportId");
				}
			}
		}

		[DataMember(Order=22)]
		public bool CanResumeOrAbort
		{
			get
			{
				return this.CanResumeOrAbortField;
			}
			set
			{
				if (this.CanResumeOrAbortField != value)
				{
					this.CanResumeOrAbortField = value;
					this.RaisePropertyChanged("CanResumeOrAbort");
				}
			}
		}

		[DataMember(Order=23)]
		public FlightCancelReason? CancelReason
		{
			get
			{
				return this.CancelReasonField;
			}
			set
			{
				if (this.CancelReasonField != value)
				{
					this.CancelReasonField = value;
					this.RaisePropertyChanged("CancelReason");
				}
			}
		}

		[DataMember(Order=24)]
		public int Cargo
		{
			get
			{
				return this.CargoField;
			}
			set
			{
				if (this.CargoField != value)
				{
					this.CargoField = value;
					this.RaisePropertyChanged("Cargo");
				}
			}
		}

		[DataMember(Order=25)]
		public double CargosTotalWeight
		{
			get
			{
				return this.CargosTotalWeightField;
			}
			set
			{
				if (this.CargosTotalWeightField != value)
				{
					this.CargosTotalWeightField = value;
					this.RaisePropertyChanged("CargosTotalWeight");
				}
			}
		}

		[DataMember(Order=26)]
		public FlightCategory Category
		{
			get
			{
				return this.CategoryField;
			}
			set
			{
				if (this.CategoryField != value)
				{
					this.CategoryField = value;
					this.RaisePropertyChanged("Category");
				}
			}
		}

		[DataMember(Order=27)]
		public Company Company
		{
			get
			{
				return this.CompanyField;
			}
			set
			{
				if (this.CompanyField != value)
				{
					this.CompanyField = value;
					this.RaisePropertyChanged("Company");
				}
			}
		}

		[DataMember(Order=28)]
		public Guid? CompanyId
		{
			get
			{
				return this.CompanyIdField;
			}
			set
			{
				if (this.CompanyIdField != value)
				{
					this.CompanyIdField = value;
					this.RaisePropertyChanged("CompanyId");
				}
			}
		}

		[DataMember(Order=29)]
		public Airport DepartureAirport
		{
			get
			{
				return this.DepartureAirportField;
			}
			set
			{
				if (this.DepartureAirportField != value)
				{
					this.DepartureAirportField = value;
					this.RaisePropertyChanged("DepartureAirport");
				}
			}
		}

		[DataMember(Order=30)]
		public Guid? DepartureAirportId
		{
			get
			{
				return this.DepartureAirportIdField;
			}
			set
			{
				if (this.DepartureAirportIdField != value)
				{
					this.DepartureAirportIdField = value;
					this.RaisePropertyChanged("DepartureAirportId");
				}
			}
		}

		[DataMember(Order=31)]
		public DateTime? EndTime
		{
			get
			{
				return this.EndTimeField;
			}
			set
			{
				if (this.EndTimeField != value)
				{
					this.EndTimeField = value;
					this.RaisePropertyChanged("EndTime");
				}
			}
		}

		[DataMember(Order=32)]
		public EngineStatusEnum Engine1Status
		{
			get
			{
				return this.Engine1StatusField;
			}
			set
			{
				if (this.Engine1StatusField != value)
				{
					this.Engine1StatusField = value;
					this.RaisePropertyChanged("Engine1Status");
				}
			}
		}

		[DataMember(Order=33)]
		public EngineStatusEnum Engine2Status
		{
			get
			{
				return this.Engine2StatusField;
			}
			set
			{
				if (this.Engine2StatusField != value)
				{
					this.Engine2StatusField = value;
					this.RaisePropertyChanged("Engine2Status");
				}
			}
		}

		[DataMember(Order=34)]
		public EngineStatusEnum Engine3Status
		{
			get
			{
				return this.Engine3StatusField;
			}
			set
			{
				if (this.Engine3StatusField != value)
				{
					this.Engine3StatusField = value;
					this.RaisePropertyChanged("Engine3Status");
				}
			}
		}

		[DataMember(Order=35)]
		public EngineStatusEnum Engine4Status
		{
			get
			{
				return this.Engine4StatusField;
			}
			set
			{
				if (this.Engine4StatusField != value)
				{
					this.Engine4StatusField = value;
					this.RaisePropertyChanged("Engine4Status");
				}
			}
		}

		[DataMember(Order=36)]
		public EngineStatusEnum Engine5Status
		{
			get
			{
				return this.Engine5StatusField;
			}
			set
			{
				if (this.Engine5StatusField != value)
				{
					this.Engine5StatusField = value;
					this.RaisePropertyChanged("Engine5Status");
				}
			}
		}

		[DataMember(Order=37)]
		public EngineStatusEnum Engine6Status
		{
			get
			{
				return this.Engine6StatusField;
			}
			set
			{
				if (this.Engine6StatusField != value)
				{
					this.Engine6StatusField = value;
					this.RaisePropertyChanged("Engine6Status");
				}
			}
		}

		[DataMember(Order=38)]
		public DateTime? EngineOffTime
		{
			get
			{
				return this.EngineOffTimeField;
			}
			set
			{
				if (this.EngineOffTimeField != value)
				{
					this.EngineOffTimeField = value;
					this.RaisePropertyChanged("EngineOffTime");
				}
			}
		}

		[DataMember(Order=39)]
		public DateTime? EngineOnTime
		{
			get
			{
				return this.EngineOnTimeField;
			}
			set
			{
				if (this.EngineOnTimeField != value)
				{
					this.EngineOnTimeField = value;
					this.RaisePropertyChanged("EngineOnTime");
				}
			}
		}

		[DataMember(Order=40)]
		public List<FlightCrew> FlightCrews
		{
			get
			{
				return this.FlightCrewsField;
			}
			set
			{
				if (this.FlightCrewsField != value)
				{
					this.FlightCrewsField = value;
					this.RaisePropertyChanged("FlightCrews");
				}
			}
		}

		[DataMember(Order=41)]
		public bool HasOverspeeded
		{
			get
			{
				return this.HasOverspeededField;
			}
			set
			{
				if (this.HasOverspeededField != value)
				{
					this.HasOverspeededField = value;
					this.RaisePropertyChanged("HasOverspeeded");
				}
			}
		}

		[DataMember(Order=42)]
		public bool HasStalled
		{
			get
			{
				return this.HasStalledField;
			}
			set
			{
				if (this.HasStalledField != value)
				{
					this.HasStalledField = value;
					this.RaisePropertyChanged("HasStalled");
				}
			}
		}

		[DataMember(Order=43)]
		public Guid Id
		{
			get
			{
				return this.IdField;
			}
			set
			{
				if (this.IdField != value)
				{
					this.IdField = value;
					this.RaisePropertyChanged("Id");
				}
			}
		}

		[DataMember(Order=44)]
		public int IntendedFlightLevel
		{
			get
			{
				return this.IntendedFlightLevelField;
			}
			set
			{
				if (this.IntendedFlightLevelField != value)
				{
					this.IntendedFlightLevelField = value;
					this.RaisePropertyChanged("IntendedFlightLevel");
				}
			}
		}

		[DataMember(Order=45)]
		public bool IsAI
		{
			get
			{
				return this.IsAIField;
			}
			set
			{
				if (this.IsAIField != value)
				{
					this.IsAIField = value;
					this.RaisePropertyChanged("IsAI");
				}
			}
		}

		[DataMember(Order=46)]
		public bool? IsRealWeather
		{
			get
			{
				return this.IsRealWeatherField;
			}
			set
			{
				if (this.IsRealWeatherField != value)
				{
					this.IsRealWeatherField = value;
					this.RaisePropertyChanged("IsRealWeather");
				}
			}
		}

		[DataMember(Order=47)]
		public bool? IsVFR
		{
			get
			{
				return this.IsVFRField;
			}
			set
			{
				if (this.IsVFRField != value)
				{
					this.IsVFRField = value;
					this.RaisePropertyChanged("IsVFR");
				}
			}
		}

		[DataMember(Order=48)]
		public DateTime? LandedTime
		{
			get
			{
				return this.LandedTimeField;
			}
			set
			{
				if (this.LandedTimeField != value)
				{
					this.LandedTimeField = value;
					this.RaisePropertyChanged("LandedTime");
				}
			}
		}

		[DataMember(Order=49)]
		public string METARArrival
		{
			get
			{
				return this.METARArrivalField;
			}
			set
			{
				if (this.METARArrivalField != value)
				{
					this.METARArrivalField = value;
					this.RaisePropertyChanged("METARArrival");
				}
			}
		}

		[DataMember(Order=50)]
		public string METARDeparture
		{
			get
			{
				return this.METARDepartureField;
			}
			set
			{
				if (this.METARDepartureField != value)
				{
					this.METARDepartureField = value;
					this.RaisePropertyChanged("METARDeparture");
				}
			}
		}

		[DataMember(Order=51)]
		public double MaxBank
		{
			get
			{
				return this.MaxBankField;
			}
			set
			{
				if (this.MaxBankField != value)
				{
					this.MaxBankField = value;
					this.RaisePropertyChanged("MaxBank");
				}
			}
		}

		[DataMember(Order=52)]
		public double MaxGForce
		{
			get
			{
				return this.MaxGForceField;
			}
			set
			{
				if (this.MaxGForceField != value)
				{
					this.MaxGForceField = value;
					this.RaisePropertyChanged("MaxGForce");
				}
			}
		}

		[DataMember(Order=53)]
		public double MaxPitch
		{
			get
			{
				return this.MaxPitchField;
			}
			set
			{
				if (this.MaxPitchField != value)
				{
					this.MaxPitchField = value;
					this.RaisePropertyChanged("MaxPitch");
				}
			}
		}

		[DataMember(Order=54)]
		public double MinGForce
		{
			get
			{
				return this.MinGForceField;
			}
			set
			{
				if (this.MinGForceField != value)
				{
					this.MinGForceField = value;
					this.RaisePropertyChanged("MinGForce");
				}
			}
		}

		[DataMember(Order=55)]
		public int PAXCount
		{
			get
			{
				return this.PAXCountField;
			}
			set
			{
				if (this.PAXCountField != value)
				{
					this.PAXCountField = value;
					this.RaisePropertyChanged("PAXCount");
				}
			}
		}

		[DataMember(Order=56)]
		public int Passengers
		{
			get
			{
				return this.PassengersField;
			}
			set
			{
				if (this.PassengersField != value)
				{
					this.PassengersField = value;
					this.RaisePropertyChanged("Passengers");
				}
			}
		}

		[DataMember(Order=57)]
		public FlightRegisterState RegisterState
		{
			get
			{
				return this.RegisterStateField;
			}
			set
			{
				if (this.RegisterStateField != value)
				{
					this.RegisterStateField = value;
					this.RaisePropertyChanged("RegisterState");
				}
			}
		}

		[DataMember(Order=58)]
		public bool Registered
		{
			get
			{
				return this.RegisteredField;
			}
			set
			{
				if (this.RegisteredField != value)
				{
					this.RegisteredField = value;
					this.RaisePropertyChanged("Registered");
				}
			}
		}

		[DataMember(Order=59)]
		public bool RestCrewAfterWarp
		{
			get
			{
				return this.RestCrewAfterWarpField;
			}
			set
			{
				if (this.RestCrewAfterWarpField != value)
				{
					this.RestCrewAfterWarpField = value;
					this.RaisePropertyChanged("RestCrewAfterWarp");
				}
			}
		}

		[DataMember(Order=60)]
		public string ResultComments
		{
			get
			{
				return this.ResultCommentsField;
			}
			set
			{
				if (this.ResultCommentsField != value)
				{
					this.ResultCommentsField = value;
					this.RaisePropertyChanged("ResultComments");
				}
			}
		}

		[DataMember(Order=61)]
		public double? Score
		{
			get
			{
				return this.ScoreField;
			}
			set
			{
				if (this.ScoreField != value)
				{
					this.ScoreField = value;
					this.RaisePropertyChanged("Score");
				}
			}
		}

		[DataMember(Order=62)]
		public FlightSimulator Simulator
		{
			get
			{
				return this.SimulatorField;
			}
			set
			{
				if (this.SimulatorField != value)
				{
					this.SimulatorField = value;
					this.RaisePropertyChanged("Simulator");
				}
			}
		}

		[DataMember(Order=63)]
		public double? StartHeading
		{
			get
			{
				return this.StartHeadingField;
			}
			set
			{
				if (this.StartHeadingField != value)
				{
					this.StartHeadingField = value;
					this.RaisePropertyChanged("StartHeading");
				}
			}
		}

		[DataMember(Order=64)]
		public double? StartLatitude
		{
			get
			{
				return this.StartLatitudeField;
			}
			set
			{
				if (this.StartLatitudeField != value)
				{
					this.StartLatitudeField = value;
					this.RaisePropertyChanged("StartLatitude");
				}
			}
		}

		[DataMember(Order=65)]
		public double? StartLongitude
		{
			get
			{
				return this.StartLongitudeField;
			}
			set
			{
				if (this.StartLongitudeField != value)
				{
					this.StartLongitudeField = value;
					this.RaisePropertyChanged("StartLongitude");
				}
			}
		}

		[DataMember(Order=66)]
		public DateTime StartTime
		{
			get
			{
				return this.StartTimeField;
			}
			set
			{
				if (this.StartTimeField != value)
				{
					this.StartTimeField = value;
					this.RaisePropertyChanged("StartTime");
				}
			}
		}

		[DataMember(Order=67)]
		public double TimeOffset
		{
			get
			{
				return this.TimeOffsetField;
			}
			set
			{
				if (this.TimeOffsetField != value)
				{
					this.TimeOffsetField = value;
					this.RaisePropertyChanged("TimeOffset");
				}
			}
		}

		[DataMember(Order=68)]
		public bool UseFreelanceRouteSchedule
		{
			get
			{
				return this.UseFreelanceRouteScheduleField;
			}
			set
			{
				if (this.UseFreelanceRouteScheduleField != value)
				{
					this.UseFreelanceRouteScheduleField = value;
					this.RaisePropertyChanged("UseFreelanceRouteSchedule");
				}
			}
		}

		[DataMember(Order=69)]
		public VA VA
		{
			get
			{
				return this.VAField;
			}
			set
			{
				if (this.VAField != value)
				{
					this.VAField = value;
					this.RaisePropertyChanged("VA");
				}
			}
		}

		[DataMember(Order=70)]
		public Guid? VAId
		{
			get
			{
				return this.VAIdField;
			}
			set
			{
				if (this.VAIdField != value)
				{
					this.VAIdField = value;
					this.RaisePropertyChanged("VAId");
				}
			}
		}

		[DataMember(Order=71)]
		public double VerticalSpeedAtTouchdownMpS
		{
			get
			{
				return this.VerticalSpeedAtTouchdownMpSField;
			}
			set
			{
				if (this.VerticalSpeedAtTouchdownMpSField != value)
				{
					this.VerticalSpeedAtTouchdownMpSField = value;
					this.RaisePropertyChanged("VerticalSpeedAtTouchdownMpS");
				}
			}
		}

		[DataMember(Order=72)]
		public bool WrongFuelDetected
		{
			get
			{
				return this.WrongFuelDetectedField;
			}
			set
			{
				if (this.WrongFuelDetectedField != value)
				{
					this.WrongFuelDetectedField = value;
					this.RaisePropertyChanged("WrongFuelDetected");
				}
			}
		}

		[DataMember(Order=73)]
		public bool WrongWeightDetected
		{
			get
			{
				return this.WrongWeightDetectedField;
			}
			set
			{
				if (this.WrongWeightDetectedField != value)
				{
					this.WrongWeightDetectedField = value;
					this.RaisePropertyChanged("WrongWeightDetected");
				}
			}
		}

		[DataMember(Order=74)]
		public int XPFlight
		{
			get
			{
				return this.XPFlightField;
			}
			set
			{
				if (this.XPFlightField != value)
				{
					this.XPFlightField = value;
					this.RaisePropertyChanged("XPFlight");
				}
			}
		}

		[DataMember(Order=75)]
		public double XPFlightBonus
		{
			get
			{
				return this.XPFlightBonusField;
			}
			set
			{
				if (this.XPFlightBonusField != value)
				{
					this.XPFlightBonusField = value;
					this.RaisePropertyChanged("XPFlightBonus");
				}
			}
		}

		[DataMember(Order=76)]
		public int XPMissions
		{
			get
			{
				return this.XPMissionsField;
			}
			set
			{
				if (this.XPMissionsField != value)
				{
					this.XPMissionsField = value;
					this.RaisePropertyChanged("XPMissions");
				}
			}
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Flight()
		{
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
