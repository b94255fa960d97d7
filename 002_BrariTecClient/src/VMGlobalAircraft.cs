/*
 * Wraps one aircraft as a bindable view model for aircraft lists and the world map. The
 * constructor wires commands to navigation calls. SetupStaticProperties then takes the starting
 * state from a live WorldAircraft snapshot or from the stored record, and
 * UpdateComputableProperties derives labels, colors and button states from it.
 * UpdateAircraftAfterBroadcast later applies only the fields an update carries, writing them onto
 * both the shared Aircraft and this object, and then reruns the same derivation. Between updates
 * LocalRefresh advances the map position from speed, heading and elapsed time, and UpdateTrack
 * redraws the curved departure-to-destination path through that position.
 */
namespace BrariTec.Client
{
	using BrariTec.Api;
	using BrariTec.SharedBusiness;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Linq;
	using System.Text;
	using System.Threading;
	using System.Windows;
	using System.Windows.Media.Imaging;
	using Telerik.Windows.Controls;
	using Telerik.Windows.Controls.Map;
	using AircraftStatus = BrariTec.Api.AircraftStatus;
	/// <summary>
	/// SoapClient, AccessParams and CurrentCompany are used here without a local declaration and
	/// come from BaseViewModel. Most properties raise OnPropertyChanged with their own name on
	/// every set, even when the value is unchanged. Plain auto-properties such as HasTag,
	/// IsControlledByAI, InFlightStatus and DepartureAirport raise nothing, so changes to them are
	/// not pushed to bindings.
	/// </summary>
	public class VMGlobalAircraft : BaseViewModel
	{
		private bool _isInFlight;
		private Visibility _isInFlightVisibility;
		private Visibility _currentAirportVisibility;
		private string _aircraftStatusDisplay;
		private string _aircraftStatusImage;
		private string _aircraftImage;
		private string _aircraftFlyingDetailLabel;
		private string _estimatedArrival;
		private string _maxCargoWeightTooltip;
		private double _currentMaxCargoWeight;
		private double _fuelPercent;
		private int _range;
		private int _fuelBarHeight;
		private int _fuelBarMaxHeight;
		private string _fuelBarToolTip;
		private string _fuelConditionColor;
		private string _conditionBarToolTip;
		private string _engineBarToolTip;
		private string _aircraftConditionColor;
		private string _worstEngineConditionColor;
		private string _worstEngineDisplayText;
		private Engine _worstEngine;
		/// <summary>
		/// The same Aircraft instance that ExtAircraft holds. The constructor and broadcasts write
		/// into it directly, so every other holder of that object sees the same changes.
		/// </summary>
		private Aircraft _aircraft;
		private Airport _currentAirport;
		private string _currentAirportTooltip;
		private Visibility _isSelectedAircraftVisibility;
		/// <summary>
		/// Map position. SetupStaticProperties writes this field directly with no notification,
		/// while broadcasts and LocalRefresh go through TelerikLocation and so update bindings.
		/// </summary>
		private Location _telerikLocation;
		private string _pionImage;
		private string _statusColor;
		private double _heading;
		private WorkOrderStatusDisplay _workOrderStatusDisplay;
		private double _requiredAirframeRepair;
		private string _classColor;
		private string _classForegroundColor;
		private bool _isUnderMaintenance;
		private string _rentedDisplay;
		private string _rentedTooltip;
		private string _rentedColor;
		private bool _fuelAndPayloadButtonEnabled;
		private string _fuelAndPayloadButtonTooltip;
		private bool _flyButtonEnabled;
		private string _flyButtonTooltip;
		/// <summary>
		/// Copy of Aircraft.RentCompanyId, kept in step by broadcasts; the button logic reads this
		/// copy rather than the aircraft's value.
		/// </summary>
		private Guid? _rentCompanyId;
		private bool _mustDoMaintenance;
		private string _mustDoMaintenanceDisplay;
		private bool _mustDoMaintenanceSoon;
		private string _mustDoMaintenanceSoonDisplay;
		private bool _showCheckRide;
		private bool _maintenanceButtonEnabled;
		private int _currentSeats;
		private string _vaBackgroundColor;
		private string _seatsDisplay;
		private bool _canManageVAPermissions;
		private VMAircraftButtons _vmAircraftButtons;
		private bool _canGenerateJobTowardBase;
		private string _currentLocation;

		public List<VMWorkOrder> WorkOrders { get; set; }
		public List<VAMember> AuthorizedVAMembers { get; set; }

		public bool IsInFlight
		{
			get
			{
				return _isInFlight;
			}
			set
			{
				_isInFlight = value;
				OnPropertyChanged("IsInFlight");
			}
		}

		public Visibility IsInFlightVisibility
		{
			get
			{
				return _isInFlightVisibility;
			}
			set
			{
				_isInFlightVisibility = value;
				OnPropertyChanged("IsInFlightVisibility");
			}
		}

		public Visibility CurrentAirportVisibility
		{
			get
			{
				return _currentAirportVisibility;
			}
			set
			{
				_currentAirportVisibility = value;
				OnPropertyChanged("CurrentAirportVisibility");
			}
		}

		public string ClassColor
		{
			get
			{
				return _classColor;
			}
			set
			{
				_classColor = value;
				OnPropertyChanged("ClassColor");
			}
		}

		public string ClassForegroundColor
		{
			get
			{
				return _classForegroundColor;
			}
			set
			{
				_classForegroundColor = value;
				OnPropertyChanged("ClassForegroundColor");
			}
		}

		public bool IsUnderMaintenance
		{
			get
			{
				return _isUnderMaintenance;
			}
			set
			{
				_isUnderMaintenance = value;
				OnPropertyChanged("IsUnderMaintenance");
			}
		}

		public string RentedDisplay
		{
			get
			{
				return _rentedDisplay;
			}
			set
			{
				_rentedDisplay = value;
				OnPropertyChanged("RentedDisplay");
			}
		}
		public string RentedTooltip
		{
			get
			{
				return _rentedTooltip;
			}
			set
			{
				_rentedTooltip = value;
				OnPropertyChanged("RentedTooltip");
			}
		}
		public string RentedColor
		{
			get
			{
				return _rentedColor;
			}
			set
			{
				_rentedColor = value;
				OnPropertyChanged("RentedColor");
			}
		}

		public bool FuelAndPayloadButtonEnabled
		{
			get
			{
				return _fuelAndPayloadButtonEnabled;
			}
			set
			{
				_fuelAndPayloadButtonEnabled = value;
				OnPropertyChanged("FuelAndPayloadButtonEnabled");
			}
		}

		public string FuelAndPayloadButtonTooltip
		{
			get
			{
				return _fuelAndPayloadButtonTooltip;
			}
			set
			{
				_fuelAndPayloadButtonTooltip = value;
				OnPropertyChanged("FuelAndPayloadButtonTooltip");
			}
		}

		public bool FlyButtonEnabled
		{
			get
			{
				return _flyButtonEnabled;
			}
			set
			{
				_flyButtonEnabled = value;
				OnPropertyChanged("FlyButtonEnabled");
			}
		}

		public string FlyButtonTooltip
		{
			get
			{
				return _flyButtonTooltip;
			}
			set
			{
				_flyButtonTooltip = value;
				OnPropertyChanged("FlyButtonTooltip");
			}
		}

		public Guid? RentCompanyId
		{
			get
			{
				return _rentCompanyId;
			}
			set
			{
				_rentCompanyId = value;
				OnPropertyChanged("RentCompanyId");
			}
		}

		public bool MustDoMaintenance
		{
			get
			{
				return _mustDoMaintenance;
			}
			set
			{
				_mustDoMaintenance = value;
				OnPropertyChanged("MustDoMaintenance");
			}
		}

		public string MustDoMaintenanceDisplay
		{
			get
			{
				return _mustDoMaintenanceDisplay;
			}
			set
			{
				_mustDoMaintenanceDisplay = value;
				OnPropertyChanged("MustDoMaintenanceDisplay");
			}
		}

		public bool MustDoMaintenanceSoon
		{
			get
			{
				return _mustDoMaintenanceSoon;
			}
			set
			{
				_mustDoMaintenanceSoon = value;
				OnPropertyChanged("MustDoMaintenanceSoon");
			}
		}

		public string MustDoMaintenanceSoonDisplay
		{
			get
			{
				return _mustDoMaintenanceSoonDisplay;
			}
			set
			{
				_mustDoMaintenanceSoonDisplay = value;
				OnPropertyChanged("MustDoMaintenanceSoonDisplay");
			}
		}

		public bool ShowCheckRide
		{
			get
			{
				return _showCheckRide;
			}
			set
			{
				_showCheckRide = value;
				OnPropertyChanged("ShowCheckRide");
			}
		}

		public bool MaintenanceButtonEnabled
		{
			get
			{
				return _maintenanceButtonEnabled;
			}
			set
			{
				_maintenanceButtonEnabled = value;
				OnPropertyChanged("MaintenanceButtonEnabled");
			}
		}

		public int CurrentSeats
		{
			get
			{
				return _currentSeats;
			}
			set
			{
				_currentSeats = value;
				OnPropertyChanged("CurrentSeats");
			}
		}

		public string VABackgroundColor
		{
			get
			{
				return _vaBackgroundColor;
			}
			set
			{
				_vaBackgroundColor = value;
				OnPropertyChanged("VABackgroundColor");
			}
		}

		public string SeatsDisplay
		{
			get
			{
				return _seatsDisplay;
			}
			set
			{
				_seatsDisplay = value;
				OnPropertyChanged("SeatsDisplay");
			}
		}

		public bool CanManageVAPermissions
		{
			get
			{
				return _canManageVAPermissions;
			}
			set
			{
				_canManageVAPermissions = value;
				OnPropertyChanged("CanManageVAPermissions");
			}
		}

		public VMAircraftButtons VMAircraftButtons
		{
			get
			{
				return _vmAircraftButtons;
			}
			set
			{
				_vmAircraftButtons = value;
				OnPropertyChanged("VMAircraftButtons");
			}
		}

		public string AircraftStatusDisplay
		{
			get
			{
				return _aircraftStatusDisplay;
			}
			set
			{
				_aircraftStatusDisplay = value;
				OnPropertyChanged("AircraftStatusDisplay");
			}
		}

		public string AircraftStatusImage
		{
			get
			{
				return _aircraftStatusImage;
			}
			set
			{
				_aircraftStatusImage = value;
				OnPropertyChanged("AircraftStatusImage");
			}
		}

		public string AircraftImage
		{
			get
			{
				return _aircraftImage;
			}
			set
			{
				_aircraftImage = value;
				OnPropertyChanged("AircraftImage");
			}
		}

		public string AircraftFlyingDetailLabel
		{
			get
			{
				return _aircraftFlyingDetailLabel;
			}
			set
			{
				_aircraftFlyingDetailLabel = value;
				OnPropertyChanged("AircraftFlyingDetailLabel");
			}
		}

		public string EstimatedArrival
		{
			get
			{
				return _estimatedArrival;
			}
			set
			{
				_estimatedArrival = value;
				OnPropertyChanged("EstimatedArrival");
			}
		}

		public string MaxCargoWeightTooltip
		{
			get
			{
				return _maxCargoWeightTooltip;
			}
			set
			{
				_maxCargoWeightTooltip = value;
				OnPropertyChanged("MaxCargoWeightTooltip");
			}
		}

		public double CurrentMaxCargoWeight
		{
			get
			{
				return _currentMaxCargoWeight;
			}
			set
			{
				_currentMaxCargoWeight = value;
				OnPropertyChanged("CurrentMaxCargoWeight");
			}
		}

		/// <summary>
		/// Set once in SetupStaticProperties and raises no notification; it is 0 when AllowRent is
		/// off, whatever RentHourPrice holds.
		/// </summary>
		public decimal RentPriceDisplayDecimal { get; set; }

		public decimal SellPriceDisplayDecimal { get; set; }

		/// <summary>
		/// A fraction of tank capacity, not a percentage: 30 of 120 gallons gives 0.25, which the
		/// tooltip's P0 format shows as 25%.
		/// </summary>
		public double FuelPercent
		{
			get
			{
				return _fuelPercent;
			}
			set
			{
				_fuelPercent = value;
				OnPropertyChanged("FuelPercent");
			}
		}

		public int Range
		{
			get
			{
				return _range;
			}
			set
			{
				_range = value;
				OnPropertyChanged("Range");
			}
		}

		/// <summary>
		/// Pixel height of the fuel gauge fill, scaled from FuelPercent against FuelBarMaxHeight
		/// minus 4 in UpdateComputableProperties.
		/// </summary>
		public int FuelBarHeight
		{
			get
			{
				return _fuelBarHeight;
			}
			set
			{
				_fuelBarHeight = value;
				OnPropertyChanged("FuelBarHeight");
			}
		}

		public int FuelBarMaxHeight
		{
			get
			{
				return _fuelBarMaxHeight;
			}
			set
			{
				_fuelBarMaxHeight = value;
				OnPropertyChanged("FuelBarMaxHeight");
			}
		}

		public string FuelBarToolTip
		{
			get
			{
				return _fuelBarToolTip;
			}
			set
			{
				_fuelBarToolTip = value;
				OnPropertyChanged("FuelBarToolTip");
			}
		}

		public string FuelConditionColor
		{
			get
			{
				return _fuelConditionColor;
			}
			set
			{
				_fuelConditionColor = value;
				OnPropertyChanged("FuelConditionColor");
			}
		}

		public string ConditionBarToolTip
		{
			get
			{
				return _conditionBarToolTip;
			}
			set
			{
				_conditionBarToolTip = value;
				OnPropertyChanged("ConditionBarToolTip");
			}
		}

		public string EngineBarToolTip
		{
			get
			{
				return _engineBarToolTip;
			}
			set
			{
				_engineBarToolTip = value;
				OnPropertyChanged("EngineBarToolTip");
			}
		}

		public string AircraftConditionColor
		{
			get
			{
				return _aircraftConditionColor;
			}
			set
			{
				_aircraftConditionColor = value;
				OnPropertyChanged("AircraftConditionColor");
			}
		}

		public string WorstEngineConditionColor
		{
			get
			{
				return _worstEngineConditionColor;
			}
			set
			{
				_worstEngineConditionColor = value;
				OnPropertyChanged("WorstEngineConditionColor");
			}
		}

		public string WorstEngineDisplayText
		{
			get
			{
				return _worstEngineDisplayText;
			}
			set
			{
				_worstEngineDisplayText = value;
				OnPropertyChanged("WorstEngineDisplayText");
			}
		}

		public Engine WorstEngine
		{
			get
			{
				return _worstEngine;
			}
			set
			{
				_worstEngine = value;
				OnPropertyChanged("WorstEngine");
			}
		}

		public Aircraft Aircraft
		{
			get
			{
				return _aircraft;
			}
			set
			{
				_aircraft = value;
				OnPropertyChanged("Aircraft");
			}
		}

		public Airport CurrentAirport
		{
			get
			{
				return _currentAirport;
			}
			set
			{
				_currentAirport = value;
				OnPropertyChanged("CurrentAirport");
			}
		}

		public AircraftType AircraftType { get; set; }

		public WOExtendedAircraft ExtAircraft { get; set; }

		public string CurrentAirportTooltip
		{
			get
			{
				return _currentAirportTooltip;
			}
			set
			{
				_currentAirportTooltip = value;
				OnPropertyChanged("CurrentAirportTooltip");
			}
		}

		public Visibility IsSelectedAircraftVisibility
		{
			get
			{
				return _isSelectedAircraftVisibility;
			}
			set
			{
				_isSelectedAircraftVisibility = value;
				OnPropertyChanged("IsSelectedAircraftVisibility");
			}
		}

		/// <summary>
		/// Created once in the constructor; UpdateTrack only replaces its Data, so a view bound to
		/// this object keeps the same instance.
		/// </summary>
		public PathData AircraftTrack { get; set; }

		public Location TelerikLocation
		{
			get
			{
				return _telerikLocation;
			}
			set
			{
				_telerikLocation = value;
				OnPropertyChanged("TelerikLocation");
			}
		}

		public BaseCommand PrepareFlightCommand { get; set; }

		public BaseCommand FindJobsCommand { get; set; }

		public BaseCommand OpenCurrentAirportDetailsCommand { get; set; }

		public BaseCommand OpenAircraftCommand { get; set; }

		public BaseCommand FlyCommand { get; set; }

		public BaseCommand FuelAndPayloadCommand { get; set; }

		public BaseCommand LiveStatusCommand { get; set; }

		public BaseCommand DisplayLogsCommand { get; set; }

		public BaseCommand ContactOwnerCommand { get; set; }

		public BaseCommand ConfigureAircraftCommand { get; set; }

		public BaseCommand UploadDocumentCommand { get; set; }

		public BaseCommand CompanyDetailCommand { get; set; }

		public BaseCommand ManageVAPermissionsCommand { get; set; }

		public BaseCommand ShowPayloadWindowCommand { get; set; }

		public BaseCommand DisplayMaintenanceFBOInfoCommand { get; set; }

		public BaseCommand GenerateStandardJobTowardBaseCommand { get; set; }

		public string PionImage
		{
			get
			{
				return _pionImage;
			}
			set
			{
				_pionImage = value;
				OnPropertyChanged("PionImage");
			}
		}

		public string StatusColor
		{
			get
			{
				return _statusColor;
			}
			set
			{
				_statusColor = value;
				OnPropertyChanged("StatusColor");
			}
		}

		public double Heading
		{
			get
			{
				return _heading;
			}
			set
			{
				_heading = value;
				OnPropertyChanged("Heading");
			}
		}

		public AircraftStatus AircraftStatus
		{
			get
			{
				return _aircraftStatus;
			}
			set
			{
				_aircraftStatus = value;
				OnPropertyChanged("AircraftStatus");
			}
		}

		/// <summary>
		/// Becomes negative once the annual checkup is overdue.
		/// </summary>
		public double DaysLeftForAnnualCheckup
		{
			get
			{
				return _daysLeftForAnnualCheckup;
			}
			set
			{
				_daysLeftForAnnualCheckup = value;
				OnPropertyChanged("DaysLeftForAnnualCheckup");
			}
		}

		public string AnnualCheckupDisplay
		{
			get
			{
				return _annualCheckupDisplay;
			}
			set
			{
				_annualCheckupDisplay = value;
				OnPropertyChanged("AnnualCheckupDisplay");
			}
		}

		public double AirframeHours
		{
			get
			{
				return _airframeHours;
			}
			set
			{
				_airframeHours = value;
				OnPropertyChanged("AirframeHours");
			}
		}

		public WorkOrderStatusDisplay WorkOrderStatusDisplay
		{
			get
			{
				return _workOrderStatusDisplay;
			}
			set
			{
				_workOrderStatusDisplay = value;
				OnPropertyChanged("WorkOrderStatusDisplay");
			}
		}

		/// <summary>
		/// HasTag and TagImagePath are set only in the constructor and never refreshed by
		/// broadcasts.
		/// </summary>
		public bool HasTag { get; set; }

		public string TagImagePath { get; set; }

		public bool IsOwnedByVA { get; set; }

		public double RequiredAirframeRepair
		{
			get
			{
				return _requiredAirframeRepair;
			}
			set
			{
				_requiredAirframeRepair = value;
				OnPropertyChanged("RequiredAirframeRepair");
			}
		}

		public bool CanGenerateJobTowardBase
		{
			get
			{
				return _canGenerateJobTowardBase;
			}
			set
			{
				_canGenerateJobTowardBase = value;
				OnPropertyChanged("CanGenerateJobTowardBase");
			}
		}

		public string CurrentLocation
		{
			get
			{
				return _currentLocation;
			}
			set
			{
				_currentLocation = value;
				OnPropertyChanged("CurrentLocation");
			}
		}

		/// <summary>
		/// The commands are created first and read _aircraft only when they execute, so they work
		/// even though the aircraft is assigned further down. extAircraft and its Aircraft must be
		/// non-null, because both are dereferenced straight away.
		/// </summary>
		public VMGlobalAircraft(WOExtendedAircraft extAircraft)
		{
			this.AircraftTrack = new PathData();
			this.PrepareFlightCommand = new BaseCommand(delegate()
			{
				this.PrepareFlight();
			});

			this.FindJobsCommand = new BaseCommand(delegate()
			{
				this.FindJobs();
			});

			this.OpenCurrentAirportDetailsCommand = new BaseCommand(delegate()
			{
				this.OpenCurrentAirportDetails();
			});

			this.OpenAircraftCommand = new BaseCommand(delegate()
			{
				this.OpenAircraft();
			});

			this.FlyCommand = new BaseCommand(delegate()
			{
				this.Fly();
			});

			this.FuelAndPayloadCommand = new BaseCommand(delegate()
			{
				this.FuelAndPayload();
			});
			this.ConfigureAircraftCommand = new BaseCommand(new Action(delegate ()
			{
				Navigation.NavigateToAircraftConfiguration(this.Aircraft);
			})); ;
			this.ManageVAPermissionsCommand = new BaseCommand(new Action(delegate ()
			{
				Navigation.NavigateToManageAircraftPermssions(this._aircraft.Id);
			}));
			this.ShowPayloadWindowCommand = new BaseCommand(delegate()
			{
				Navigation.NavigateToAircraftPayloadWindow(this._aircraft.Id);
			});

			this.GenerateStandardJobTowardBaseCommand = new BaseCommand(new Action(delegate ()
			{
				this.GenerateStandardJobTowardBase();
			}));
			this.DisplayMaintenanceFBOInfoCommand = new BaseCommand(new Action(delegate ()
			{
				this.DisplayMaintenanceFBOInfo();
			}));
			this.CompanyDetailCommand = new BaseCommand(new Action(delegate ()
			{
				this.CompanyDetail();
			}));
			this.ExtAircraft = extAircraft;
			// Assigned to the field rather than the property, so no Aircraft notification fires
			// during construction.
			this._aircraft = extAircraft.Aircraft;
			this.AircraftType = this._aircraft.AircraftType;
			// Buttons are loaded here and reloaded at the end of every UpdateComputableProperties
			// pass.
			this.VMAircraftButtons = new VMAircraftButtons();
			this.VMAircraftButtons.Load(this._aircraft);
			this.ClassColor = AircraftsBusiness.GetClassColor(this._aircraft.AircraftType.AircraftClass);
			this.ClassForegroundColor = AircraftsBusiness.GetAircraftClassForeColor(this.Aircraft.AircraftType.AircraftClass);
			if (!GlobalData.Instance.CurrentCompany.IsVA)
			{
				// Outside a VA, only members at Founder level may manage permissions, and
				// only for aircraft the VA owns without renting out or that it rents.
				this.CanManageVAPermissions = (GlobalData.Instance.CurrentVAMember != null && GlobalData.Instance.CurrentVAMember.VARole.Permission <= VAMemberPermission.Founder && GlobalData.Instance.CurrentVA != null && this._aircraft != null && ((this._aircraft.CompanyId == GlobalData.Instance.CurrentVA.Id && this._aircraft.RentCompanyId == null) || (this._aircraft.RentCompanyId == GlobalData.Instance.CurrentVA.Id)));
			}
			else
			{
				// A company that is itself a VA may always manage permissions.
				this.CanManageVAPermissions = true;
			}
			// Order matters: SetupStaticProperties fills fuel, condition, status, current airport
			// and maintenance flags, and UpdateComputableProperties reads those to build colors,
			// tooltips and button states.
			this.SetupStaticProperties(extAircraft.WorldAircraft);
			this.UpdateComputableProperties();
			// A missing company or airline code becomes an empty string, so bound text never
			// receives null.
			this.OwnerDisplay = this._aircraft?.Company?.AirlineCode;
			if (this.OwnerDisplay == null) {
				this.OwnerDisplay = string.Empty;
			}
			// A rented aircraft is colored and classified by its renter; an unrented one is
			// colored and classified by its owner.
			this.VABackgroundColor = VABusiness.GetColor(this.Aircraft.RentCompanyId ?? this.Aircraft.CompanyId);
			this.IsOwnedByVA = VABusiness.IsOwnedByVA(this.Aircraft.RentCompanyId ?? this.Aircraft.CompanyId);
			// The renter's company wins over the owner's for the badge. Within that company a
			// badge URL takes precedence over a tag, so Tag "XYZ" with no badge gives
			// "/Views/Images/Tags/XYZ.png". When neither company is present nothing is set,
			// leaving HasTag false and TagImagePath null.
			Company activeCompany = null;
			if (this._aircraft.RentCompany != null) {
				activeCompany = this._aircraft.RentCompany;
			}
			else if (this._aircraft.Company != null)
			{
				activeCompany = this._aircraft.Company;
			}
			if (activeCompany != null) {
				if (activeCompany.CurrentBadgeUrl != null) {
					HasTag = true;
					TagImagePath = activeCompany.CurrentBadgeUrl;
				} else if (activeCompany.Tag != null) {
					HasTag = true;
					TagImagePath = "/Views/Images/Tags/" + activeCompany.Tag + ".png";
				} else {
					HasTag = false;
					TagImagePath = "/Views/Images/empty.png"; 
				}
			}
		}

		/// <summary>
		/// Asks for confirmation, then requests from the server a job that takes this aircraft
		/// toward the pilot's home airport. On success it opens flight preparation preloaded with
		/// the mission's cargos and charters.
		/// </summary>
		private void GenerateStandardJobTowardBase() {
			People pilot = GlobalData.Instance.People;
			// The cache may return null here, in which case the ICAO in the prompt shows blank.
			Airport homeBase = LocalAirportsCache.Instance.GetAirport(pilot.HomeAirportId);
			if (MessageBox.Show(Application.Current.MainWindow, $"Generate standard job toward your base ({homeBase?.ICAO}) for this aircraft? Note that you may need to make several refuel stops to reach the destination.", "BrariTec Company", MessageBoxButton.OKCancel) != MessageBoxResult.OK) {
				return;
			}
			// The SOAP call runs inside Async.Run with a wait message. Its result is handed back
			// through InvokeOnUIThread before navigating or showing an error, because WPF windows
			// and message boxes must be used from the UI thread.
			Async.Run(() => {
				WSBrariTecResult<Mission> soapResult = SoapClient.GenerateStandardJobTowardsBase(AccessParams, CurrentCompany.Id, pilot.Id, Aircraft.Id);
				ViewModelBase.InvokeOnUIThread(() => {
					if (soapResult.IsOk) {
						Mission mission = soapResult.Content;
						Navigation.NavigateToAircraftPrepare(Aircraft.Id, false, mission.Cargos, mission.Charters, null);
					} else {
						MessageBox.Show(soapResult.Message);
					}
				});
			}, "Gathering data, please wait...");
		}

		/// <summary>
		/// Opens the renter's company page when the aircraft is rented, otherwise the owner's; it
		/// does nothing when both ids are null.
		/// </summary>
		private void CompanyDetail()
		{
			if (this.Aircraft.RentCompanyId != null)
			{
				Navigation.NavigateToCompanyDetail(this.Aircraft.RentCompanyId.Value);
			}
			else if (this.Aircraft.CompanyId != null)
			{
				Navigation.NavigateToCompanyDetail(this.Aircraft.CompanyId.Value);
			}
		}

		/// <summary>
		/// Requires CurrentAirportId to have a value, because .Value on an empty nullable throws
		/// InvalidOperationException.
		/// </summary>
		private void OpenAirportDetails()
		{
			Navigation.NavigateToAirport(this._aircraft.CurrentAirportId.Value, 0);
		}

		/// <summary>
		/// Copies the starting state from one of two sources: the live WorldAircraft snapshot when
		/// one is given, or the stored Aircraft record otherwise. Fields written here without
		/// notification (_telerikLocation, _speed, _altitude, _fromTo, _currentRunway) are read
		/// later by GetAircraftTooltip, UpdateTrack and LocalRefresh.
		/// </summary>
		private void SetupStaticProperties(WorldAircraft worldAircraft)
		{
			this.SetupAircraftsImages();
			this.IsSelectedAircraftVisibility = Visibility.Collapsed;
			// _lastTick starts at the current time, so a position with no timestamp is not
			// extrapolated on the first refresh.
			this._lastTick = DateTime.UtcNow;
			this._airframeCondition = this._aircraft.airframeCondition;
			if (worldAircraft != null)
			{
				this._totalFuelGallons = worldAircraft.FOB;
				this.AircraftStatus = this._aircraft.AircraftStatus;
				this.IsControlledByAI = worldAircraft.IsControlledByAI;
				this.Heading = worldAircraft.Heading;
				this.DepartureAirport = LocalAirportsCache.Instance.GetAirport(worldAircraft.DepartureAirportId);
				this.DestinationAirport = LocalAirportsCache.Instance.GetAirport(worldAircraft.DestinationAirportId);
				this._fromTo = worldAircraft.FromTo;
				this._speed = worldAircraft.Speed;
				this._altitude = worldAircraft.Altitude;
				this._currentRunway = worldAircraft.CurrentRunwayName;
				this._estimatedArrivalTime = new DateTime?(worldAircraft.EstimatedArrivalTime);
				this.InFlightStatus = worldAircraft.InFlightState;
				this._telerikLocation = new Location(worldAircraft.Latitude, worldAircraft.Longitude);
				// An older PositionUpdatedOn moves _lastTick back, so the first LocalRefresh
				// covers the whole gap. A position 30 s old at speed 240 is advanced by 30000 ×
				// 240 / 1000 / 3600 = 2 distance units.
				if (worldAircraft.PositionUpdatedOn != null && worldAircraft.PositionUpdatedOn.Value < this._lastTick) {
					this._lastTick = worldAircraft.PositionUpdatedOn.Value;
				}
			}
			else
			{
				// Without a live snapshot there is no route. Speed 0 keeps LocalRefresh from
				// moving the aircraft, and DepartureAirport and DestinationAirport stay unset, so
				// UpdateTrack draws nothing. _altitude stays at its default unless an airport is
				// found below.
				this._totalFuelGallons = this._aircraft.fuelTotalGallons;
				this.AircraftStatus = this._aircraft.AircraftStatus;
				this.IsControlledByAI = this._aircraft.IsControlledByAI;
				this.Heading = this._aircraft.Heading;
				this._fromTo = null;
				this._speed = 0;
				this._currentRunway = null;
				this._estimatedArrivalTime = null;
				this._telerikLocation = new Location(this.Aircraft.Latitude, this.Aircraft.Longitude);
			}
			// Runs after _telerikLocation is set, because the track passes through the current
			// location.
			this.UpdateTrack();
			// A NaN fuel reading becomes 0. Otherwise FuelPercent would be NaN, and
			// Convert.ToInt32 in the fuel bar would throw OverflowException.
			if (double.IsNaN(this._totalFuelGallons))
			{
				this._totalFuelGallons = 0;
			}
			if (this._aircraft.CurrentAirportId.HasValue)
			{
				// At an airport, altitude is replaced by the field elevation, and the tooltip
				// reads like "Name, Size : 3, Elevation : 450ft".
				this.CurrentAirport = LocalAirportsCache.Instance.GetAirport(this._aircraft.CurrentAirportId);
				if (this.CurrentAirport != null)
				{
					this.CurrentAirportTooltip = $"{this.CurrentAirport.Name}, Size : {this.CurrentAirport.Size}, Elevation : {this.CurrentAirport.Elevation}ft";
					this._altitude = this.CurrentAirport.Elevation;
				}
			}
			// ExtAircraft.Aircraft is the same object as _aircraft.
			this.MustDoMaintenance = ExtAircraft.Aircraft.MustDoMaintenance;
			this.MustDoMaintenanceDisplay = ExtAircraft.Aircraft.MustDoMaintenanceDisplay;
			this.MustDoMaintenanceSoon = ExtAircraft.Aircraft.MustDoMaintenanceSoon;
			this.MustDoMaintenanceSoonDisplay = ExtAircraft.Aircraft.MustDoMaintenanceSoonDisplay;
			this.CurrentSeats = this.Aircraft.CurrentSeats;
			this.AircraftImage = AircraftsBusiness.GetAircraftImage(this._aircraft);
			this.RentCompanyId = this._aircraft.RentCompanyId;
			// Each price shows 0 when the matching Allow flag is off.
			this.RentPriceDisplayDecimal = this._aircraft.AllowRent ? this._aircraft.RentHourPrice : 0;
			this.SellPriceDisplayDecimal = this._aircraft.AllowSell ? this._aircraft.SellPrice : 0;
		}

		/// <summary>
		/// Rebuilds the derived display values from the current aircraft and view-model state. It
		/// is called once by the constructor and again at the end of each
		/// UpdateAircraftAfterBroadcast.
		/// </summary>
		private void UpdateComputableProperties()
		{
			// The annual checkup falls due one calendar year after the last one. A checkup 300
			// days ago gives about 65 days, rounded by N0, and an overdue aircraft shows a
			// negative count.
			DateTime dateTime = this._aircraft.LastAnnualCheckup.AddYears(1);
			TimeSpan timeSpan = dateTime - DateTime.UtcNow;
			this.DaysLeftForAnnualCheckup = timeSpan.TotalDays;
			this.AnnualCheckupDisplay = $"{this.DaysLeftForAnnualCheckup:N0} days";
			this.AirframeHours = this._aircraft.airframeHours;
			// This line reads the aircraft's status, while the lines below read the view model's
			// copy. Both copies are set together in SetupStaticProperties and in broadcasts.
			this.IsUnderMaintenance = (this._aircraft.AircraftStatus == AircraftStatus.Maintenance);
			// Warp counts as flying here, which hides the current-airport panel.
			if (this.AircraftStatus == AircraftStatus.InFlight || this.AircraftStatus == AircraftStatus.Warp)
			{
				this.IsInFlight = true;
				this.IsInFlightVisibility = Visibility.Visible;
				this.CurrentAirportVisibility = Visibility.Collapsed;
			}
			else
			{
				this.IsInFlight = false;
				this.IsInFlightVisibility = Visibility.Collapsed;
				this.CurrentAirportVisibility = Visibility.Visible;
			}

			// The color resets to White on each pass, so an aircraft that is not rented stays
			// White.
			this.RentedColor = "White";
			if (Aircraft.RentCompanyId != null)
			{
				RentedTooltip = null;
				// Lease is checked first, then freelance, then plain rental. The owning company
				// sees the renter's airline code, which requires RentCompany to be loaded; other
				// companies see just "Leased" or "Rented".
				if (Aircraft.AircraftLeaseId != null)
				{
					if (Aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id)
					{
						RentedDisplay = "Leased to " + Aircraft.RentCompany.AirlineCode;
					}
					else
					{
						RentedDisplay = "Leased";
					}

					// An Active lease shows orange, and an Ended one turns orange-red with a
					// buy-back tooltip. Any other lease status leaves the color White.
					if (Aircraft.AircraftLease?.AircraftLeaseStatus == AircraftLeaseStatus.Active) {
						RentedColor = "Orange";
					} else if (Aircraft.AircraftLease?.AircraftLeaseStatus == AircraftLeaseStatus.Ended) {
						RentedColor = "OrangeRed";
						RentedTooltip = $"Lease ended at {Aircraft.AircraftLease.EndDate}. You can buy the aircraft at its estimated price within 15 days after the end of the lease.";
					}
				}
				else if (Aircraft.IsFreelanceAircraft) {
					RentedDisplay = "Freelance";
					RentedTooltip = "You don't manage this aircraft.";
					RentedColor = "Cyan";
				}
				else
				{
					if (Aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id)
					{
						RentedDisplay = "Rented to " + Aircraft.RentCompany.AirlineCode;
					}
					else
					{
						RentedDisplay = "Rented";
					}
                    RentedColor = "LightGreen";
				}
            }
			// The outer height is 81 px and the fill uses 77 px (81 − 4). When capacity is 0 the
			// block is skipped and the fuel values keep whatever they held before.
			this.FuelBarMaxHeight = 81;
			if (this._aircraft.AircraftType.FuelTotalCapacityInGallons > 0f)
			{
				try
				{
					this.FuelPercent = this._totalFuelGallons / (double)this._aircraft.AircraftType.FuelTotalCapacityInGallons;
					// For 30 of 120 gallons, 0.25 × 77 = 19.25, which Convert.ToInt32 rounds to
					// 19. The Max keeps at least a 2 px sliver when the tank is empty.
					this.FuelBarHeight = Math.Max(2, Convert.ToInt32((this.FuelBarMaxHeight - 4) * this.FuelPercent));
					this.FuelBarToolTip = $"Fuel on Board :\n{this._totalFuelGallons:n0}/{this._aircraft.AircraftType.FuelTotalCapacityInGallons:n0} gal ({FuelPercent:P0})";
					this.FuelConditionColor = AircraftsBusiness.GetFuelLevelColor(this.FuelPercent);
				}
				catch (Exception) { }
			}
			// Conditions are fractions, so 0.85 out of 1.0 renders "Condition: 85/100%".
			this.ConditionBarToolTip = $"Condition: {this._airframeCondition * 100.0:N0}/{this._aircraft.AirframeMaxCondition * 100.0:N0}%";
			this.EngineBarToolTip = AircraftsBusiness.BuildEnginesConditionDisplay(this._aircraft);
			this.AircraftConditionColor = AircraftsBusiness.GetConditionColor(this._airframeCondition);
			// The worst engine is the one with the lowest Condition, and the strict < keeps the
			// first of several equal engines. It is reset to null first so that an engine from a
			// previous pass is not reused.
			this.WorstEngine = null;
			if (this._aircraft.Engines != null)
			{
				foreach (Engine engine in this._aircraft.Engines)
				{
					if (this.WorstEngine == null || engine.Condition < this.WorstEngine.Condition)
					{
						this.WorstEngine = engine;
					}
				}
			}
			if (this.WorstEngine != null)
			{
				this.WorstEngineConditionColor = AircraftsBusiness.GetConditionColor(this.WorstEngine.Condition);
				this.WorstEngineDisplayText = $"Worst Engine : #{this.WorstEngine.Number}, Condition: {this.WorstEngine.Condition * 100.0:N0}/{this.WorstEngine.MaxCondition * 100.0:N0}%";
			}
			else
			{
				// With no engines the color goes transparent, and WorstEngineDisplayText keeps its
				// previous value.
				this.WorstEngineConditionColor = "Transparent";
			}
			this.AircraftStatusDisplay = AircraftsBusiness.GetStatusText(this.Aircraft, this.InFlightStatus);
			// GetStatusImage receives the whole view model, so it sees whatever this pass has set
			// up to this point.
			this.AircraftStatusImage = AircraftsBusiness.GetStatusImage(this);
			this.StatusColor = AircraftsBusiness.GetStatusColor(this.Aircraft);
			this.WorkOrderStatusDisplay = WorkOrdersBusiness.GetStatusDisplay(this.Aircraft.CurrentWorkOrder, true);
			// For AI flights with an ETA this call also refreshes EstimatedArrival.
			this.AircraftFlyingDetailLabel = this.GetAircraftTooltip();
			// True when the pilot already holds a certification for this aircraft's class; the
			// check ride is offered only when it is false.
			var showCheckRide = GlobalData.Instance.People.ClassCertifications.Any(c => c.AircraftClassId == this._aircraft.AircraftType.AircraftClassId);
			// The check ride needs simulator use, no mandatory maintenance, Idle status, no class
			// certification and an aircraft that is not freelance.
			this.ShowCheckRide = !GlobalData.Instance.CurrentCompany.NoSimulator && !this.MustDoMaintenance && this.AircraftStatus == AircraftStatus.Idle && !showCheckRide && !Aircraft.IsFreelanceAircraft;
			// The aircraft counts as the user's own rental when it is rented by the current
			// company or by the current VA.
			var isAircraftInVA = RentCompanyId != null && RentCompanyId == GlobalData.Instance.CurrentCompany.Id;
			if (GlobalData.Instance.CurrentVA != null)
			{
				isAircraftInVA = isAircraftInVA || RentCompanyId == GlobalData.Instance.CurrentVA.Id;
			}
			// The first matching branch wins, so the order is the rule. Mandatory maintenance
			// blocks flying even for an aircraft in flight. After it come rental by someone else,
			// then an ended lease, then Idle, then resumable flights, then apron work. Everything
			// else is treated as busy.
			if (this.MustDoMaintenance)
			{
				this.FlyButtonEnabled = false;
				this.FuelAndPayloadButtonEnabled = false;
				this.FlyButtonTooltip = this.MustDoMaintenanceDisplay;
				this.FuelAndPayloadButtonTooltip = this.MustDoMaintenanceDisplay;
				this.MaintenanceButtonEnabled = true;
			}
			else if (this.RentCompanyId != null && !isAircraftInVA)
			{
				this.FlyButtonEnabled = false;
				this.FuelAndPayloadButtonEnabled = false;
				this.FlyButtonTooltip = "The aircraft is rented";
				this.FuelAndPayloadButtonTooltip = "The aircraft is rented";
				this.MaintenanceButtonEnabled = false;
			}
			else if (this.RentCompanyId != null && isAircraftInVA && this.Aircraft.AircraftLease != null && this.Aircraft.AircraftLease.AircraftLeaseStatus == AircraftLeaseStatus.Ended) {
				this.FlyButtonEnabled = false;
				this.FuelAndPayloadButtonEnabled = false;
				this.FlyButtonTooltip = "The aircraft lease has ended";
				this.FuelAndPayloadButtonTooltip = "The aircraft lease has ended";
				this.MaintenanceButtonEnabled = true;
			}
			else if (this.AircraftStatus == AircraftStatus.Idle)
			{
				this.FlyButtonEnabled = true;
				this.FuelAndPayloadButtonEnabled = true;
				this.FlyButtonTooltip = "Start a Flight";
				this.FuelAndPayloadButtonTooltip = "Prepare the next flight";
				this.MaintenanceButtonEnabled = true;
			}
			else if (this.AircraftStatus == AircraftStatus.InFlight && !this.IsControlledByAI && GlobalData.Instance.Employees.Any(p => p.People.CurrentAircraftId == this.Aircraft.Id))
			{
				// A human-flown flight can be resumed only while one of the company's employees
				// has this aircraft as their current aircraft; fuel and payload stay locked.
				this.FlyButtonEnabled = true;
				this.FuelAndPayloadButtonEnabled = false;
				this.FlyButtonTooltip = "Resume the current Flight";
				this.FuelAndPayloadButtonTooltip = "The aircraft is busy";
				this.MaintenanceButtonEnabled = false;
			}
			else if (this.AircraftStatus == AircraftStatus.InFlight && !this.IsControlledByAI && Aircraft.RentCompanyId == CurrentCompany.Id && Aircraft.IsFreelanceAircraft)
			{
				// A freelance aircraft rented by the current company gets the same resume rights,
				// without the employee check.
				this.FlyButtonEnabled = true;
				this.FuelAndPayloadButtonEnabled = false;
				this.FlyButtonTooltip = "Resume the current Flight";
				this.FuelAndPayloadButtonTooltip = "The aircraft is busy";
				this.MaintenanceButtonEnabled = false;
			}
			else if (this.AircraftStatus == AircraftStatus.ApronWork)
			{

				// During apron work, an AI-controlled aircraft already has a planned flight, while
				// a human-controlled one may still be flown.
				if (this.IsControlledByAI)
				{
					this.FlyButtonEnabled = false;
					this.FuelAndPayloadButtonEnabled = false;
					this.FlyButtonTooltip = "A flight for this aircraft is already planned";
					this.FuelAndPayloadButtonTooltip = "The aircraft is busy";
					this.MaintenanceButtonEnabled = false;
				}
				else
				{
					this.FlyButtonEnabled = true;
					this.FuelAndPayloadButtonEnabled = false;
					this.FlyButtonTooltip = "Fly";
					this.FuelAndPayloadButtonTooltip = "The aircraft is busy";
					this.MaintenanceButtonEnabled = false;
				}
			}
			else
			{
				this.FlyButtonEnabled = false;
				this.FuelAndPayloadButtonEnabled = false;
				this.FlyButtonTooltip = "The aircraft is busy";
				this.FuelAndPayloadButtonTooltip = "The aircraft is busy";
				this.MaintenanceButtonEnabled = false;
			}
			// A job toward base is offered only when flying is allowed, the aircraft is not
			// freelance, and it is not already at the pilot's home airport. With no current
			// airport, the comparison is made against null.
			if (this.FlyButtonEnabled && !_aircraft.IsFreelanceAircraft)
			{
				this.CanGenerateJobTowardBase = this.CurrentAirport?.Id != GlobalData.Instance.People.HomeAirportId;
			}
			else
			{
				this.CanGenerateJobTowardBase = false;
			}
			// A base capacity of 1000 plus 200 from a cargo configuration gives 1200, and the
			// tooltip then lists both parts through WeightConverter.
			this.CurrentMaxCargoWeight = this._aircraft.ExtraWeightCapacity + this._aircraft.AircraftType.maximumCargoWeight;
			if (this._aircraft.ExtraWeightCapacity != 0)
			{
				this.MaxCargoWeightTooltip = $"Base {WeightConverter.Convert(this._aircraft.AircraftType.maximumCargoWeight)} + {WeightConverter.Convert(this._aircraft.ExtraWeightCapacity)} extra capacity due to cargo configuration";
			}
			else
			{
				this.MaxCargoWeightTooltip = $"no extra cargo configuration";
			}
			// Seats are shown in economy/business/first order, e.g. "150/20/8".
			this.SeatsDisplay = $"{Aircraft.ConfigEcoSeats}/{Aircraft.ConfigBusSeats}/{Aircraft.ConfigFirstSeats}";
			// Reloaded here so the button states follow aircraft changes applied by broadcasts.
			this.VMAircraftButtons.Load(this._aircraft);
			if (this.CurrentAirport != null)
			{
				this.CurrentLocation = this.CurrentAirport.ICAO;
			}
			else
			{
				// Without a current airport, whatever the status, the location reads "flying".
				this.CurrentLocation = "flying";
			}
			// A maximum of 1.0 with condition 0.85 leaves 0.15 to repair.
			this.RequiredAirframeRepair = this._aircraft.AirframeMaxCondition - this._airframeCondition;
		}

		/// <summary>
		/// Applies a partial server update. Each field is applied only when the broadcast carries
		/// it (non-null), and Guid.Empty means the value was cleared. Values are written both to
		/// the shared Aircraft and to view-model fields. UpdateComputableProperties then rebuilds
		/// the derived displays, so it must remain the last step. Some branches make blocking SOAP
		/// calls inside this method.
		/// </summary>
		public void UpdateAircraftAfterBroadcast(BroadcastUpdateAircraft update)
		{
			// Set when the departure or destination airport changes, so the track is redrawn once
			// rather than for every field.
			bool travelRequired = false;
			Guid? departureAirportId = update.DepartureAirportId;
			if (departureAirportId != null)
			{
				// The departure counts as changed when none is known or when the id differs;
				// Guid.Empty clears it.
				if (this.DepartureAirport == null || this.DepartureAirport.Id != departureAirportId.Value)
				{
					travelRequired = true;
					Guid? departureAirportId2 = update.DepartureAirportId;
					if (departureAirportId2 == default(Guid))
					{
						this.DepartureAirport = null;
					}
					else
					{
						this.DepartureAirport = LocalAirportsCache.Instance.GetAirport(update.DepartureAirportId);
					}
				}
			}
			double? remainingMaintenanceWorkHours = update.RemainingMaintenanceWorkHours;
			if (remainingMaintenanceWorkHours != null)
			{
				// A remaining-hours value creates a maintenance record if none exists yet.
				if (this.Aircraft.AircraftMaintenance == null)
				{
					this.Aircraft.AircraftMaintenance = new AircraftMaintenance();
				}
				AircraftMaintenance aircraftMaintenance = this.Aircraft.AircraftMaintenance;
				remainingMaintenanceWorkHours = update.RemainingMaintenanceWorkHours;
				aircraftMaintenance.RemainingMaintenanceWorkHours = remainingMaintenanceWorkHours.Value;
			}
			if (update.MaintenanceFBOId != null) {
				// An empty FBO id removes the whole maintenance record, including any work hours
				// set just above in the same update.
				if (update.MaintenanceFBOId == default(Guid)) {
					this._aircraft.AircraftMaintenance = null;
				} else {
					if (this.Aircraft.AircraftMaintenance == null) {
						this.Aircraft.AircraftMaintenance = new AircraftMaintenance();
					}
					AircraftMaintenance aircraftMaintenance = this._aircraft.AircraftMaintenance;
					aircraftMaintenance.MaintenanceFBOId = update.MaintenanceFBOId.Value;
				}
			}
			if (update.MaintenanceDisplay != null) {
				this.Aircraft.MaintenanceDisplay = update.MaintenanceDisplay;
			}
			if (update.DestinationAirportId != null)
			{
				Guid? id2 = this.DestinationAirport?.Id;
				// The destination counts as changed when none is known or when the ids differ;
				// Guid.Empty clears it.
				if (id2 == null || id2 == null || id2.GetValueOrDefault() != update.DestinationAirportId.GetValueOrDefault())
				{
					travelRequired = true;
					Guid? destinationAirportId = update.DestinationAirportId;
					if (destinationAirportId == default(Guid))
					{
						this.DestinationAirport = null;
					}
					else
					{
						this.DestinationAirport = LocalAirportsCache.Instance.GetAirport(update.DestinationAirportId);
					}
				}
			}
			// Only an airport change triggers a redraw here; LocalRefresh redraws the track as a
			// moving aircraft advances.
			if (travelRequired)
			{
				this.UpdateTrack();
			}
			double? hoursBefore100HInspection = update.HoursBefore100HInspection;
			if (hoursBefore100HInspection != null)
			{
				Aircraft aircraft = this.Aircraft;
				hoursBefore100HInspection = update.HoursBefore100HInspection;
				aircraft.HoursBefore100HInspection = hoursBefore100HInspection.Value;
			}
			DateTime? last100hInspection = update.Last100hInspection;
			if (last100hInspection != null)
			{
				Aircraft aircraft2 = this.Aircraft;
				last100hInspection = update.Last100hInspection;
				aircraft2.Last100hInspection = last100hInspection.Value;
			}
			last100hInspection = update.LastAnnualCheckup;
			if (last100hInspection != null)
			{
				Aircraft aircraft3 = this.Aircraft;
				last100hInspection = update.LastAnnualCheckup;
				aircraft3.LastAnnualCheckup = last100hInspection.Value;
			}
			// Seat counts pass through the double? temporary and are cast to int, so a fractional
			// value would be truncated toward zero.
			hoursBefore100HInspection = update.ConfigBusSeats;
			if (hoursBefore100HInspection != null)
			{
				Aircraft aircraft4 = this.Aircraft;
				hoursBefore100HInspection = update.ConfigBusSeats;
				aircraft4.ConfigBusSeats = (int)hoursBefore100HInspection.Value;
			}
			hoursBefore100HInspection = update.ConfigEcoSeats;
			if (hoursBefore100HInspection != null)
			{
				Aircraft aircraft5 = this.Aircraft;
				hoursBefore100HInspection = update.ConfigEcoSeats;
				aircraft5.ConfigEcoSeats = (int)hoursBefore100HInspection.Value;
			}
			hoursBefore100HInspection = update.ConfigFirstSeats;
			if (hoursBefore100HInspection != null)
			{
				Aircraft aircraft6 = this.Aircraft;
				hoursBefore100HInspection = update.ConfigFirstSeats;
				aircraft6.ConfigFirstSeats = (int)hoursBefore100HInspection.Value;
			}
			hoursBefore100HInspection = update.ExtraWeightCapacity;
			if (hoursBefore100HInspection != null)
			{
				Aircraft aircraft7 = this._aircraft;
				hoursBefore100HInspection = update.ExtraWeightCapacity;
				aircraft7.ExtraWeightCapacity = hoursBefore100HInspection.Value;
			}
			// CurrentSeats updates only the view-model property, not Aircraft.CurrentSeats.
			int? currentSeats = update.CurrentSeats;
			if (currentSeats != null)
			{
				currentSeats = update.CurrentSeats;
				this.CurrentSeats = currentSeats.Value;
			}
			// The condition goes both to the aircraft and to the _airframeCondition copy used by
			// tooltips, colors and RequiredAirframeRepair.
			hoursBefore100HInspection = update.AirframeCondition;
			if (hoursBefore100HInspection != null)
			{
				Aircraft aircraft8 = this.Aircraft;
				hoursBefore100HInspection = update.AirframeCondition;
				aircraft8.airframeCondition = hoursBefore100HInspection.Value;
				VMGlobalAircraft vmglobalAircraft = this;
				hoursBefore100HInspection = update.AirframeCondition;
				vmglobalAircraft._airframeCondition = hoursBefore100HInspection.Value;
			}
			currentSeats = update.CurrentStatusDurationInMinutes;
			if (currentSeats != null)
			{
				Aircraft aircraft9 = this.Aircraft;
				currentSeats = update.CurrentStatusDurationInMinutes;
				aircraft9.CurrentStatusDurationInMinutes = currentSeats.Value;
			}
			last100hInspection = update.LastStatusChange;
			if (last100hInspection != null)
			{
				Aircraft aircraft10 = this.Aircraft;
				last100hInspection = update.LastStatusChange;
				aircraft10.LastStatusChange = last100hInspection.Value;
			}
			hoursBefore100HInspection = update.AirframeHours;
			if (hoursBefore100HInspection != null)
			{
				Aircraft aircraft11 = this.Aircraft;
				hoursBefore100HInspection = update.AirframeHours;
				aircraft11.airframeHours = hoursBefore100HInspection.Value;
			}
			// Each engine in the update must match an existing engine by Number, because First
			// throws InvalidOperationException when none does. Aircraft.Engines must also be
			// non-null.
			if (update.Engines != null)
			{
				using (List<BroadcastUpdateAircraft.BroadcastUpdateAircraftEngine>.Enumerator enumerator = update.Engines.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						BroadcastUpdateAircraft.BroadcastUpdateAircraftEngine engine = enumerator.Current;
						Engine engine2 = this.Aircraft.Engines.First((Engine en) => en.Number == engine.Number);
						engine2.Condition = engine.Condition;
						engine2.EngineHours = engine.Hours;
					}
				}
			}
			if (update.InFlightStatus != null)
			{
				this.InFlightStatus = new InFlightStatus?(update.InFlightStatus.Value);
			}
			// The position is applied only when both latitude and longitude are present. The
			// TelerikLocation setter notifies the map, and the aircraft record is kept in step.
			hoursBefore100HInspection = update.Latitude;
			if (hoursBefore100HInspection != null)
			{
				hoursBefore100HInspection = update.Longitude;
				if (hoursBefore100HInspection != null)
				{
					hoursBefore100HInspection = update.Latitude;
					double latitude = hoursBefore100HInspection.Value;
					hoursBefore100HInspection = update.Longitude;
					this.TelerikLocation = new Location(latitude, hoursBefore100HInspection.Value);
					Aircraft aircraft12 = this.Aircraft;
					hoursBefore100HInspection = update.Latitude;
					aircraft12.Latitude = hoursBefore100HInspection.Value;
					Aircraft aircraft13 = this.Aircraft;
					hoursBefore100HInspection = update.Longitude;
					aircraft13.Longitude = hoursBefore100HInspection.Value;
				}
			}
			// Guid.Empty clears the owner; any other id replaces it.
			if (update.CompanyId != null)
			{
				Guid? companyId = update.CompanyId;
				if (companyId != null && companyId.GetValueOrDefault() == default(Guid))
				{
					this.Aircraft.CompanyId = null;
				}
				else
				{
					this.Aircraft.CompanyId = update.CompanyId;
				}
			}
			// When a new renter id differs from the loaded RentCompany, that company is fetched
			// with a blocking SOAP call, because the rented labels need its airline code.
			if (update.RentCompanyId != null)
			{
				Guid? rentCompanyId = update.RentCompanyId;
				if (rentCompanyId != null && rentCompanyId.GetValueOrDefault() == default(Guid))
				{
					this.Aircraft.RentCompanyId = null;
					this.RentCompanyId = null;
				}
				else
				{
					this.Aircraft.RentCompanyId = update.RentCompanyId;
					this.RentCompanyId = update.RentCompanyId;
					if (this.Aircraft.RentCompany?.Id != update.RentCompanyId)
					{
						this.Aircraft.RentCompany = this.SoapClient.GetCompanyById(update.RentCompanyId.Value);
					}
				}
			}
			// Lease status only changes a lease that is already loaded; no lease object is created
			// here.
			if (update.AircraftLeaseStatus.HasValue && Aircraft.AircraftLease != null) {
				Aircraft.AircraftLease.AircraftLeaseStatus = update.AircraftLeaseStatus.Value;
			}
			if (update.AircraftLeaseId != null)
			{
				Guid? aircraftLeaseId = update.AircraftLeaseId;
				if (aircraftLeaseId != null && aircraftLeaseId.GetValueOrDefault() == default(Guid))
				{
					this.Aircraft.AircraftLeaseId = null;
				}
				else
				{
					this.Aircraft.AircraftLeaseId = update.AircraftLeaseId;
				}
			}
			if (update.CurrentAirportId != null)
			{
				Guid? currentAirportId = update.CurrentAirportId;
				if (currentAirportId == default(Guid))
				{
					this.CurrentAirport = null;
					this.Aircraft.CurrentAirport = null;
					this.Aircraft.CurrentAirportId = null;
				}
				else
				{
					// A miss in the local cache reloads basecamps and airports and retries. The
					// retry is expected to succeed, because the lines after it read
					// CurrentAirport.Id.
					this.CurrentAirport = LocalAirportsCache.Instance.GetAirport(update.CurrentAirportId);
					if (this.CurrentAirport == null)
					{
						LocalAirportsCache.Instance.LoadBasecamps();
						LocalAirportsCache.Instance.LoadAirports();
						this.CurrentAirport = LocalAirportsCache.Instance.GetAirport(update.CurrentAirportId);
					}
					this.Aircraft.CurrentAirport = this.CurrentAirport;
					this.Aircraft.CurrentAirportId = new Guid?(this.CurrentAirport.Id);
				}
			}
			// Fuel goes both to the field used by the gauge and tooltip and to the aircraft
			// record.
			hoursBefore100HInspection = update.FOB;
			if (hoursBefore100HInspection != null)
			{
				this._totalFuelGallons = update.FOB.Value;
				this._aircraft.fuelTotalGallons = this._totalFuelGallons;
			}
			hoursBefore100HInspection = update.AirframeCondition;
			if (hoursBefore100HInspection != null)
			{
				this._airframeCondition = update.AirframeCondition.Value;
			}
			hoursBefore100HInspection = update.Heading;
			if (hoursBefore100HInspection != null)
			{
				hoursBefore100HInspection = update.Heading;
				this.Heading = hoursBefore100HInspection.Value;
			}
			if (update.FromTo != null)
			{
				this._fromTo = update.FromTo;
			}
			hoursBefore100HInspection = update.Speed;
			if (hoursBefore100HInspection != null)
			{
				// A positive speed restarts the dead-reckoning interval at the current time, so
				// LocalRefresh extrapolates from this update. A speed of 0 stops LocalRefresh from
				// moving the aircraft.
				this._speed = update.Speed.Value;
				if (this._speed > 0.0)
				{
					this._lastTick = DateTime.UtcNow;
				}
			}
			hoursBefore100HInspection = update.Altitude;
			if (hoursBefore100HInspection != null)
			{
				this._altitude = update.Altitude.Value;
			}
			if (update.CurrentRunwayName != null)
			{
				this._currentRunway = update.CurrentRunwayName;
			}
			last100hInspection = update.EstimatedArrivalTime;
			if (last100hInspection != null)
			{
				this._estimatedArrivalTime = new DateTime?(update.EstimatedArrivalTime.Value);
			}
			bool? isControlledByAI = update.IsControlledByAI;
			if (isControlledByAI != null)
			{
				this.IsControlledByAI = update.IsControlledByAI.Value;
			}
			bool? mustDoMaintenance = update.MustDoMaintenance;
			if (mustDoMaintenance != null)
			{
				// The flag and its text are copied together, so the text becomes null when the
				// broadcast sends none.
				this.MustDoMaintenance = update.MustDoMaintenance.Value;
				this.MustDoMaintenanceDisplay = update.MustDoMaintenanceDisplay;
			}
			mustDoMaintenance = update.MustDoMaintenanceSoon;
			if (mustDoMaintenance != null)
			{
				this.MustDoMaintenanceSoon = update.MustDoMaintenanceSoon.Value;
				this.MustDoMaintenanceSoonDisplay = update.MustDoMaintenanceSoonDisplay;
			}
			if (update.Engines != null)
			{
				using (List<BroadcastUpdateAircraft.BroadcastUpdateAircraftEngine>.Enumerator enumerator = update.Engines.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						BroadcastUpdateAircraft.BroadcastUpdateAircraftEngine updateEngine = enumerator.Current;
						Engine engine3 = this._aircraft.Engines.First((Engine e) => e.Number == updateEngine.Number);
						engine3.Condition = updateEngine.Condition;
					}
				}
			}
			// An empty id clears the work order; any other id is fetched with a blocking SOAP
			// call.
			Guid? currentWorkOrderId = update.CurrentWorkOrderId;
			if (currentWorkOrderId != null)
			{
				currentWorkOrderId = update.CurrentWorkOrderId;
				if (currentWorkOrderId != null && currentWorkOrderId.GetValueOrDefault() == default(Guid))
				{
					this.Aircraft.CurrentWorkOrder = null;
				}
				else
				{
					Aircraft aircraft14 = this.Aircraft;
					WSBrariTecSoapClient soapClient = this.SoapClient;
					AccessParams accessParams = this.AccessParams;
					Guid id = this.CurrentCompany.Id;
					currentWorkOrderId = update.CurrentWorkOrderId;
					aircraft14.CurrentWorkOrder = soapClient.GetWorkOrder(accessParams, id, currentWorkOrderId.Value).Content;
				}
			}
			// Status is written to both copies because UpdateComputableProperties reads both.
			if (update.AircraftStatus != null)
			{
				this.AircraftStatus = update.AircraftStatus.Value;
				this.Aircraft.AircraftStatus = this.AircraftStatus;
			}
			this.UpdateComputableProperties();
		}

		/// <summary>
		/// Builds the tooltip text from the status. AI-flown flights with an ETA get a multi-line
		/// summary, and AI flights without one show just "Flying". Human-flown flights show "Flying
		/// in Simulator", and warp shows its end time. Any other status gets a single line with
		/// type, identifier, airport and status text.
		/// </summary>
		private string GetAircraftTooltip()
		{
			string str = string.Empty;
			if (this.AircraftStatus == AircraftStatus.InFlight)
			{
				if (this.IsControlledByAI)
				{
					if (this._estimatedArrivalTime == null)
					{
						str = "Flying";
					}
					else
					{
						// The tests use Duration(), but the printed values keep their sign, so an
						// ETA passed 5 minutes ago prints "-5 minutes". An ETA 1 day 2 hours 1
						// minute away renders "1 day, 2 hours, 1 minute"; seconds are dropped.
						TimeSpan delta = this._estimatedArrivalTime.Value - DateTime.UtcNow;
						string text = string.Format("{0}{1}{2}", (delta.Duration().Days > 0) ? string.Format("{0:0} day{1}, ", delta.Days, (delta.Days == 1) ? String.Empty : "s") : string.Empty, (delta.Duration().Hours > 0) ? string.Format("{0:0} hour{1}, ", delta.Hours, (delta.Hours == 1) ? String.Empty : "s") : string.Empty, (delta.Duration().Minutes > 0) ? string.Format("{0:0} minute{1}, ", delta.Minutes, (delta.Minutes == 1) ? String.Empty : "s") : string.Empty);
						if (text.EndsWith(", "))
						{
							text = text.Substring(0, text.Length - 2);
						}
						// Under one minute nothing is printed, so "0 seconds" is shown instead.
						if (string.IsNullOrEmpty(text))
						{
							text = "0 seconds";
						}
						// EstimatedArrival is refreshed only on this path.
						this.EstimatedArrival = text;
						// The final line of the summary is the runway name, which is empty when
						// there is none.
						str = this._aircraft.AircraftType.DisplayName + " (" + this._aircraft.Identifier + ") ";
						str = string.Concat(new string[]
						{
							str,
							"\n",
							this._fromTo,
							"\n",
							AircraftsBusiness.GetStatusText(this.Aircraft, this.InFlightStatus),
							"\nETE: ",
							text,
							"\nSpeed: ",
							this._speed.ToString("n0"),
							" Kts\nHeading: ",
							this.Heading.ToString("n0"),
							"°\nAltitude: ",
							this._altitude.ToString("n0"),
							" ft\nFOB: ",
							this._totalFuelGallons.ToString("n0"),
							" gal\n",
							this._currentRunway
						});
					}
				}
				else
				{
					str = "Flying in Simulator\n" + this._aircraft.AircraftType.DisplayName + " (" + this._aircraft.Identifier + ") ";
				}
			}
			else if (this.AircraftStatus == AircraftStatus.Warp)
			{
				// Warp ends CurrentStatusDurationInMinutes after the last status change. A change
				// at 10:00 with 90 minutes gives 11:30, printed in the default DateTime format.
				DateTime d = this._aircraft.LastStatusChange.Add(TimeSpan.FromMinutes(this._aircraft.CurrentStatusDurationInMinutes));
				str = "In Warp until " + d.ToString();
			}
			else
			{
				// CurrentAirport may be null, in which case the ICAO segment is blank.
				str = string.Concat(new string[]
				{
					this._aircraft.AircraftType.DisplayName,
					" (",
					this._aircraft.Identifier,
					") - ",
					this.CurrentAirport?.ICAO,
					" - ",
					AircraftsBusiness.GetStatusText(this.Aircraft, null)
				});
			}
			return str;
		}

		private void FindJobs()
		{
			Navigation.NavigateToAircraftMissions(this._aircraft.Id);
		}

		private void OpenAircraft()
		{
			Navigation.NavigateToAircraft(this._aircraft);
		}

		/// <summary>
		/// Requires CurrentAirport to be set.
		/// </summary>
		private void OpenCurrentAirportDetails()
		{
			Navigation.NavigateToAirport(this.CurrentAirport.Id, 0);
		}

		private void FuelAndPayload()
		{
			Navigation.NavigateToAircraftPrepare(_aircraft.Id, false, null, null,  null);
		}

		/// <summary>
		/// In flight, the current flight is fetched on a background task and resumed only when the
		/// current company owns it. Every other status opens flight preparation.
		/// </summary>
		private void Fly()
		{
			if (AircraftStatus == AircraftStatus.InFlight)
			{
				Async.Run(() => {
					Flight flight = GlobalData.Instance.SoapClient.GetAircraftCurrentFlight(GlobalData.Instance.AccessParams, _aircraft.Id);
					Thread.Sleep(500);
					// A flight belonging to another company is refused with a message shown on the
					// UI thread.
					if (flight.CompanyId != GlobalData.Instance.CurrentCompany.Id) {
						ViewModelBase.InvokeOnUIThread(() => {
							MessageBox.Show("You cannot resume this flight.");
						});
						return;
					}
					ResumeFlight(flight, _aircraft);
				}, "Gathering data, please wait...");
			}
			else if (AircraftStatus == AircraftStatus.ApronWork)
			{
				ViewModelBase.InvokeOnUIThread(() => {
					Navigation.NavigateToAircraftPrepare(_aircraft.Id, false, null, null, null);
				});
			}
			else
			{
				Navigation.NavigateToAircraftPrepare(_aircraft.Id, false, null, null, null);
			}
		}

		private static bool _isStartingCheckride = false;
		/// <summary>
		/// Static, so it can be called without a view model. When the locally saved flight file
		/// records an EngineOff event, the flight goes to the register screen with the saved sim
		/// aircraft and flight. Otherwise, including when no file or stat points exist, tracking
		/// resumes. The file is loaded on the caller's thread, and navigation is marshalled to the
		/// UI thread.
		/// </summary>
		public static void ResumeFlight(Flight flight, Aircraft aircraft) {
			LocalFlightData localData = FlightTracker.LoadFlightFile(flight.Id);
			ViewModelBase.InvokeOnUIThread(() => {
				if (localData != null && localData.StatPoints != null) {
					if (localData.StatPoints.Any(e => e.Event == FlightEventType.EngineOff)) {
						Navigation.NavigateToRegisterFlight(aircraft, localData.SimAircraft, localData.Flight, false);
						return;
					}
				}
				Navigation.NavigateToFlightTracking(aircraft.Id, true);
			});
		}

		/// <summary>
		/// Time of the last position estimate. LocalRefresh measures elapsed time from it, and both
		/// SetupStaticProperties and positive-speed broadcasts reset it.
		/// </summary>
		private DateTime _lastTick;

		/// <summary>
		/// Idle and all other statuses open preparation; only a human-flown flight in progress
		/// opens tracking instead.
		/// </summary>
		private void PrepareFlight()
		{
			if (AircraftStatus == AircraftStatus.Idle)
			{
				Navigation.NavigateToAircraftPrepare(_aircraft.Id, false, null, null, null);
			}
			else if (AircraftStatus == AircraftStatus.InFlight && !IsControlledByAI)
			{
				Navigation.NavigateToFlightTracking(_aircraft.Id, true);
			}
			else
			{
				Navigation.NavigateToAircraftPrepare(_aircraft.Id, false, null, null, null);
			}
		}

		/// <summary>
		/// Encodes the bitmap as PNG into memory and decodes it back as a WPF image. OnLoad makes
		/// BitmapImage read the whole stream during EndInit, which is required because the stream
		/// is disposed when the using block ends.
		/// </summary>
		private BitmapImage ToBitmapImage(Bitmap bitmap)
		{
			using (var memory = new System.IO.MemoryStream())
			{
				bitmap.Save(memory, System.Drawing.Imaging.ImageFormat.Png);
				memory.Position = 0;

				var bitmapImage = new BitmapImage();
				bitmapImage.BeginInit();
				bitmapImage.StreamSource = memory;
				bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
				bitmapImage.EndInit();

				return bitmapImage;
			}
		}

		/// <summary>
		/// These values are set again later: StatusColor and WorkOrderStatusDisplay on every
		/// UpdateComputableProperties pass, and AircraftImage near the end of
		/// SetupStaticProperties.
		/// </summary>
		private void SetupAircraftsImages()
		{
			this.AircraftImage = AircraftsBusiness.GetAircraftImage(Aircraft);
			this.PionImage = AircraftsBusiness.GetAircraftPionImage(Aircraft);
			this.StatusColor = AircraftsBusiness.GetStatusColor(Aircraft);
			this.WorkOrderStatusDisplay = WorkOrdersBusiness.GetStatusDisplay(Aircraft.CurrentWorkOrder, true);
		}

		/// <summary>
		/// Builds the map path from departure through the current location to destination as two
		/// quadratic Bezier segments, using each TripPartModel2's middle location as the control
		/// point. When either airport is missing the geometry is empty, which clears any earlier
		/// track.
		/// </summary>
		public void UpdateTrack()
		{
			PathGeometryData pathGeometryData = new PathGeometryData();
			if (this.DepartureAirport != null && this.DestinationAirport != null)
			{
				Location point = new Location(this.DepartureAirport.Latitude, this.DepartureAirport.Longitude);
				Location location = new Location(this.DestinationAirport.Latitude, this.DestinationAirport.Longitude);
				TripPartModel2 tripPart = new TripPartModel2(point, this.TelerikLocation, 8);
				QuadraticBezierSegmentData item = new QuadraticBezierSegmentData
				{
					Point1 = tripPart.MiddleLocation,
					Point2 = tripPart.ArrivalLocation
				};
				TripPartModel2 tripPart2 = new TripPartModel2(this.TelerikLocation, location, 8);
				QuadraticBezierSegmentData item2 = new QuadraticBezierSegmentData
				{
					Point1 = tripPart2.MiddleLocation,
					Point2 = tripPart2.ArrivalLocation
				};
				PathFigureData pathFigureData = new PathFigureData
				{
					StartPoint = point
				};
				pathFigureData.Segments.Add(item);
				pathFigureData.Segments.Add(item2);
				pathGeometryData.Figures.Add(pathFigureData);
			}
			// Replacing Data keeps the same AircraftTrack instance bound by the view.
			this.AircraftTrack.Data = pathGeometryData;
		}

		/// <summary>
		/// Dead-reckons the map position between broadcasts for any moving aircraft other than the
		/// one the flight tracker is currently following.
		/// </summary>
		public void LocalRefresh()
		{
			VMGlobalAircraft vmglobalAircraft = null;
			if (VMFlightTracking2.Instance.TrackingStarted) {
				vmglobalAircraft = VMFlightTracking2.Instance.Tracker.GlobalAircraft;
			}
			// With 30 s since the last tick at speed 240, the distance is 30000 × 240 / 1000 /
			// 3600 = 2, i.e. speed multiplied by elapsed hours.
			if (this._speed > 0 && vmglobalAircraft != this)
			{
				TimeSpan timeSpan = DateTime.UtcNow - this._lastTick;
				// The tick is reset before dispatch, so the next interval starts now regardless of
				// when the UI thread applies this move.
				this._lastTick = DateTime.UtcNow;
				double value = this._speed;
				double distance = timeSpan.TotalMilliseconds * value / 1000.0 / 3600.0;
				ViewModelBase.InvokeOnUIThread(delegate()
				{
					// The self-assignment only raises Heading's change notification.
					this.Heading = this.Heading;
					double latitude = 0.0;
					double longitude = 0.0;
					// Moves from the current location along the heading by the computed distance,
					// then redraws the track through the new point.
					SharedFormulae.ComputePointOnGreatCircle(this._telerikLocation.Latitude, this._telerikLocation.Longitude, this.Heading, distance, ref latitude, ref longitude);
					this.TelerikLocation = new Location(latitude, longitude);
					this.UpdateTrack();
				});
			}
		}

		/// <summary>
		/// Fuel on board in gallons; SetupStaticProperties replaces NaN with 0.
		/// </summary>
		private double _totalFuelGallons;
		/// <summary>
		/// Copy of the aircraft's condition, used for tooltips, colors and RequiredAirframeRepair.
		/// </summary>
		private double _airframeCondition;
		private AircraftStatus _aircraftStatus;
		private double _daysLeftForAnnualCheckup;
		private string _annualCheckupDisplay;
		private double _airframeHours;
		/// <summary>
		/// Flight sub-state passed to the status text builders.
		/// </summary>
		public InFlightStatus? InFlightStatus
		{
			get;
			set;
		}
		public bool IsControlledByAI
		{
			get;
			set;
		}

		public Airport DepartureAirport
		{
			get;
			set;
		}

		public Airport DestinationAirport
		{
			get;
			set;
		}

		public string OwnerDisplay
		{
			get;
			set;
		}

		/// <summary>
		/// Route, speed, altitude, runway and ETA appear only in the AI flight tooltip; _speed also
		/// drives LocalRefresh.
		/// </summary>
		private string _fromTo;
		private double _speed;
		private double _altitude;
		private string _currentRunway;
		private DateTime? _estimatedArrivalTime;

        /// <summary>
        /// Opens the maintenance workshop window only when the aircraft has a maintenance record
        /// with an FBO id.
        /// </summary>
        private void DisplayMaintenanceFBOInfo()
		{
			if (this._aircraft.AircraftMaintenance?.MaintenanceFBOId != null)
			{
				Navigation.NavigateToFBOWorkshopWindow(this._aircraft.AircraftMaintenance.MaintenanceFBOId);
			}
		}
	}
}
