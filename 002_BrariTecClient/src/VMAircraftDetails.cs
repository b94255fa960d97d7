/*
 * Builds the display state for one aircraft's detail view. The constructor reads the given
 * Aircraft, formats condition, hours, annual-checkup and location text, and asks the SOAP service
 * for maintenance status, current value and cost figures. Each backing field feeds a property that
 * raises OnPropertyChanged, so bound controls refresh. Ownership and rental checks decide
 * IsOwnedByMe and CanChangeIdentifier. Three commands are exposed: one saves an edited identifier
 * through the service, and two navigate to the owning or renting company's details.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMAircraftDetails : BaseViewModel
    {
        #region Private Members

        /// <summary>
        /// Backing fields for the bindable properties below; each setter stores its field and
        /// raises OnPropertyChanged, so the view refreshes on every assignment.
        /// </summary>
        private decimal _average100hoursCost;
        private string _engineOverhaulHours;
        private string _nextAnnualCheckupDisplay;
        private decimal _enginePrice;
        private decimal _annualCheckupBaseCost;
        private decimal _monthlyOwnerShipPrice;
        private double _fob;
        private string _locationDisplay;
        private decimal _sellPrice;
        private string _condition;
        private string _engineHoursTooltip;
        private bool _mustDoMaintenance;
        private string _mustDoMaintenanceDisplay;
        private string _airframeTimeTooltip;
        private string _engineHours;
        private string _engineCondition;
        private string _registrationNumber;
        private string _airframeTime;
        private string _aircraftConditionColor;
        private Aircraft _aircraft;
        private decimal _estimatedValuePrice;
        private string _aircraftIdentifier;
        private string _seatsDisplay;
        private MaintenanceCostsData _maintenanceCostsData;
        private VMAircraftButtons _vmAircraftButtons;

        #endregion

        #region Public Properties        

        public decimal Average100hoursCost { get { return _average100hoursCost; } set { _average100hoursCost = value; OnPropertyChanged(nameof(Average100hoursCost)); } }
        public string EngineOverhaulHours { get { return _engineOverhaulHours; }set { _engineOverhaulHours = value; OnPropertyChanged(nameof(EngineOverhaulHours)); } }
        public string NextAnnualCheckupDisplay { get { return _nextAnnualCheckupDisplay; } set { _nextAnnualCheckupDisplay = value; OnPropertyChanged(nameof(NextAnnualCheckupDisplay)); } }
        public decimal EnginePrice { get { return _enginePrice; } set { _enginePrice = value; OnPropertyChanged(nameof(EnginePrice)); } }
        public decimal AnnualCheckupBaseCost { get { return _annualCheckupBaseCost; } set { _annualCheckupBaseCost = value; OnPropertyChanged(nameof(AnnualCheckupBaseCost)); } }
        /// <summary>
        /// Stored in _monthlyOwnerShipPrice; the constructor fills it from
        /// GetWeeklyOwnershipForAircraft and leaves it at 0 if that call fails.
        /// </summary>
        public decimal WeeklyOwnerShipPrice { get { return _monthlyOwnerShipPrice; } set { _monthlyOwnerShipPrice = value; OnPropertyChanged(nameof(WeeklyOwnerShipPrice)); } }
        public double FOB { get { return _fob; } set { _fob = value; OnPropertyChanged(nameof(FOB)); } }
        public string LocationDisplay { get { return _locationDisplay; } set { _locationDisplay = value; OnPropertyChanged(nameof(LocationDisplay)); } }
        public decimal SellPrice { get { return _sellPrice; } set { _sellPrice = value; OnPropertyChanged(nameof(SellPrice)); } }
        public string Condition { get { return _condition; } set { _condition = value; OnPropertyChanged(nameof(Condition)); } }
        public string EngineHoursTooltip { get { return _engineHoursTooltip; } set { _engineHoursTooltip = value; OnPropertyChanged(nameof(EngineHoursTooltip)); } }
        public bool MustDoMaintenance { get { return _mustDoMaintenance; } set { _mustDoMaintenance = value; OnPropertyChanged(nameof(MustDoMaintenance)); } }
        public string MustDoMaintenanceDisplay { get { return _mustDoMaintenanceDisplay; } set { _mustDoMaintenanceDisplay = value; OnPropertyChanged(nameof(MustDoMaintenanceDisplay)); } }
        public string AirframeTimeTooltip { get { return _airframeTimeTooltip; } set { _airframeTimeTooltip = value; OnPropertyChanged(nameof(AirframeTimeTooltip)); } }
        public string EngineHours { get { return _engineHours; } set { _engineHours = value; OnPropertyChanged(nameof(EngineHours)); } }
        public string EngineCondition { get { return _engineCondition; } set { _engineCondition = value; OnPropertyChanged(nameof(EngineCondition)); } }
        public string RegistrationNumber { get { return _registrationNumber; } set { _registrationNumber = value; OnPropertyChanged(nameof(RegistrationNumber)); } }
        public string AirframeTime { get { return _airframeTime; } set { _airframeTime = value; OnPropertyChanged(nameof(AirframeTime)); } }
        public string AircraftConditionColor { get { return _aircraftConditionColor; } set { _aircraftConditionColor = value; OnPropertyChanged(nameof(AircraftConditionColor)); } }
        public Aircraft Aircraft { get { return _aircraft; } set { _aircraft = value; OnPropertyChanged(nameof(Aircraft)); } }
        public decimal EstimatedValuePrice { get { return _estimatedValuePrice; } set { _estimatedValuePrice = value; OnPropertyChanged(nameof(EstimatedValuePrice)); } }
        public string AircraftIdentifier { get { return _aircraftIdentifier; } set { _aircraftIdentifier = value; OnPropertyChanged(nameof(AircraftIdentifier)); } }
        public string SeatsDisplay { get { return _seatsDisplay; } set { _seatsDisplay = value; OnPropertyChanged(nameof(SeatsDisplay)); } }
        public MaintenanceCostsData MaintenanceCostsData { get { return _maintenanceCostsData; } set { _maintenanceCostsData = value; OnPropertyChanged(nameof(MaintenanceCostsData)); } }
        public VMAircraftButtons VMAircraftButtons { get { return _vmAircraftButtons; } set { _vmAircraftButtons = value; OnPropertyChanged(nameof(VMAircraftButtons)); } }
        public BaseCommand SaveAircraftIdentifierCommand { get; set; }
        /// <summary>
        /// These three flags are plain auto-properties without OnPropertyChanged; only the
        /// constructor sets them, so a later change would not reach a bound view.
        /// </summary>
        public bool IsOwnedByMe { get; set; }
        public bool CanChangeIdentifier { get; set; }
        public BaseCommand CompanyDetailCommand { get; set; }
        public BaseCommand RentCompanyDetailCommand { get; set; }

        #endregion

        #region Constructors

        public VMAircraftDetails(Aircraft aircraft)
        {
            // Assigns the field, not the property, so no change notification fires; it must come
            // before VMAircraftButtons.Load, which reads it back through the Aircraft getter.
            _aircraft = aircraft;

            VMAircraftButtons = new VMAircraftButtons();
            VMAircraftButtons.Load(Aircraft);

            // Joins the three seat-configuration counts in Eco/Bus/First order, for example 150,
            // 20 and 8 give "150/20/8".
            SeatsDisplay = $"{aircraft.ConfigEcoSeats}/{aircraft.ConfigBusSeats}/{aircraft.ConfigFirstSeats}";
            // AircraftIdentifier is the editable value that SaveAircraftIdentifier sends;
            // RegistrationNumber below takes the same value, but a save does not update it.
            AircraftIdentifier = _aircraft.Identifier;

            SaveAircraftIdentifierCommand = new BaseCommand(SaveAircraftIdentifier);

            // Compares the aircraft's CompanyId with the current company from GlobalData; a
            // different or null CompanyId leaves IsOwnedByMe false.
            if (_aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id)
            {
                IsOwnedByMe = true;
            }

            // && binds tighter than ||, so for a non-owner the renting company may edit when the
            // aircraft has no owning company or has an AircraftLeaseId. Example: rented to us,
            // CompanyId set and AircraftLeaseId null gives false.
            if (IsOwnedByMe || aircraft.RentCompanyId == CurrentCompany.Id && (aircraft.CompanyId == null || _aircraft.AircraftLeaseId != null && _aircraft.RentCompanyId == CurrentCompany.Id))
            {
                CanChangeIdentifier = true;
            }

            // Conditions are scaled by 100 and shown without decimals: airframeCondition 0.85 with
            // AirframeMaxCondition 1 gives "85/100%".
            Condition = $"{_aircraft.airframeCondition * 100:N0}/{_aircraft.AirframeMaxCondition * 100:N0}%";
            EngineHours = AircraftsBusiness.BuildEnginesHoursDisplay(_aircraft);
            EngineHoursTooltip = $"For this type of engine, the Time Between Overhaul(TBO) is {Aircraft.AircraftType.TimeBetweenOverhaul} hours. If time since major overhaul exceeds the TBO, the engine condition will decrease faster.";

            // Blocking service call made during construction; unlike the cost calls further down,
            // it sits outside the try block, so its exception leaves the constructor.
            var mustDoMaintenanceInfo = GlobalData.Instance.SoapClient.GetMaintenanceInfosForAircraft(_aircraft.Id);
            MustDoMaintenance = mustDoMaintenanceInfo.MustDoMaintenance;
            MustDoMaintenanceDisplay = mustDoMaintenanceInfo.MustDoMaintenanceDisplay;

            EngineCondition = AircraftsBusiness.BuildEnginesConditionDisplay(_aircraft);
            RegistrationNumber = _aircraft.Identifier;
            // Airframe hours against the type's hightime limit, thousands-grouped: 1234 and 5000
            // give "1,234/5,000 hours" in an English culture.
            AirframeTime = $"{_aircraft.airframeHours:N0}/{_aircraft.AircraftType.HightimeAirframe:N0} hours";
            AirframeTimeTooltip = $"For this aircraft, the airframe is considered hightime after {Aircraft.AircraftType.HightimeAirframe} hours. If airframe time exceeds the airframe hightime, the airframe condition will decrease faster.";
            AircraftConditionColor = AircraftsBusiness.GetConditionColor(_aircraft.airframeCondition);
            
            // The next annual checkup falls one year after the last; TotalDays is fractional, so
            // the "Expires today" branch runs only when the difference is exactly zero.
            var nextAnnualCheckupD = _aircraft.LastAnnualCheckup.AddYears(1);
            var nextAnnual = (nextAnnualCheckupD - DateTime.UtcNow).TotalDays;
            var nextAnnualText = "";

            // Negative means overdue and prints as a positive count; n0 rounds, so -2.4 gives
            // "(passed until 2 days)" and 10.6 gives "(11 days left)".
            if (nextAnnual < 0)
            {
                nextAnnualText = $"(passed until {-nextAnnual:n0} days)";
            }
            else if (nextAnnual > 0)
            {
                nextAnnualText = $"({nextAnnual:n0} days left)";
            }
            else
            {
                nextAnnualText = "Expires today";
            }

            // "d" is the current culture's short date pattern.
            var nextAnnualCheckupS = nextAnnualCheckupD.ToString("d");
            NextAnnualCheckupDisplay = $"{nextAnnualCheckupS} {nextAnnualText}";

            SellPrice = _aircraft.SellPrice;

            // When the id equals Constants.TEMP_NEW_AIRCRAFT_ID, no value is requested and
            // EstimatedValuePrice keeps its default 0.
            if (Aircraft.Id != Constants.TEMP_NEW_AIRCRAFT_ID)
            {
                EstimatedValuePrice = GlobalData.Instance.SoapClient.GetAircraftCurrentValue(Aircraft.Id);
            }

            FOB = Aircraft.fuelTotalGallons;

            // An AI-controlled aircraft shows "In Flight" even if CurrentAirport is set; checking
            // for a null airport also guards the ICAO read.
            if (_aircraft.IsControlledByAI || _aircraft.CurrentAirport == null)
            {
                LocationDisplay = "In Flight";
            }
            else
            {
                LocationDisplay = _aircraft.CurrentAirport.ICAO;
            }

            CompanyDetailCommand = new BaseCommand(CompanyDetail);
            RentCompanyDetailCommand = new BaseCommand(RentCompanyDetail);

            // Failures in these lookups are swallowed: properties not yet assigned keep 0, and
            // MaintenanceCostsData stays null if its call throws.
            try
            {
                MaintenanceCostsData = GlobalData.Instance.SoapClient.GetMaintenanceDataForAircraft(GlobalData.Instance.CurrentCompany.Id, _aircraft.Id, aircraft.AircraftTypeId);

                var weeklyOwnershipCost = GlobalData.Instance.SoapClient.GetWeeklyOwnershipForAircraft(CurrentCompany.Id, aircraft.AircraftTypeId);

                AnnualCheckupBaseCost = MaintenanceCostsData.AnnualCheckupBaseCost;
                // Convert.ToDecimal turns the service's ownership figure into the decimal the
                // property holds.
                WeeklyOwnerShipPrice = Convert.ToDecimal(weeklyOwnershipCost);
                Average100hoursCost = MaintenanceCostsData.Average100hoursCost;
                EnginePrice = MaintenanceCostsData.EnginePrice;
            }
            catch (Exception)
            {
                // ignore
            }

            // Runs after the try block, so the TBO text is set even when the cost lookups failed.
            EngineOverhaulHours = Aircraft.AircraftType.TimeBetweenOverhaul.ToString("n0") + " hours";
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Wraps the save in Async.Run with a wait message; both message boxes go through
        /// InvokeOnUIThread, so they show on the UI thread whichever thread the lambda runs on.
        /// </summary>
        private void SaveAircraftIdentifier()
        {
            Async.Run(() => 
            {
                var result = GlobalData.Instance.SoapClient.SaveAircraftIdentifier(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Id, AircraftIdentifier);

                // On failure, the service message is shown and the aircraft copy held in
                // GlobalData is left unchanged.
                if (result.IsOk == false)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });

                    return;
                }
                else
                {
                    // On success, the copy held in GlobalData is updated too, so views reading it
                    // see the new identifier; if the aircraft isn't found there, this step is
                    // skipped.
                    var aircraft = GlobalData.Instance.FindGlobalAircraft(Aircraft.Id);

                    if (aircraft != null)
                    {
                        aircraft.Aircraft.Identifier = AircraftIdentifier;
                    }

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show("Identifier saved");
                    });
                }
            }, "Gathering data, please wait...");
        }

        private void CompanyDetail()
        {
            Navigation.NavigateToCompanyDetail(Aircraft.Company.AirlineCode);
        }

        private void RentCompanyDetail()
        {
            // The null-conditional passes a null AirlineCode when the aircraft has no RentCompany.
            Navigation.NavigateToCompanyDetail(Aircraft.RentCompany?.AirlineCode);
        }

        #endregion
    }
}
