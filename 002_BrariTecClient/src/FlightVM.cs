/*
 * Wraps one flight record for display in the client's flight lists, turning raw times, altitudes,
 * fuel weights and status enums into strings, numbers and colours that bindings read. The
 * constructor does most of the work. It stores the flight and the owning list view model, builds
 * the commands, picks the arrival airport, and computes distance, crew and pilot. It then fills
 * the status, category and aircraft-class fields once. Properties with getters recompute from
 * Flight on every read, while the plain auto-properties keep the constructor's snapshot. Commands
 * lead to navigation, to the map tab of the owning list, or to a server cancel call that then
 * refreshes the list and resets tracking.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// View model for one row of a flight list; it is built once per flight and not rebuilt when
    /// the flight changes.
    /// </summary>
    public class FlightVM : BaseViewModel
    {
        /// <summary>
        /// Owning list view model, used by ShowOnMap to switch tabs and by Abort to refresh the
        /// list; Abort checks it for null, ShowOnMap does not.
        /// </summary>
        private VMFlights _vmflights;
        public string CancelReasonDisplay
        {
            get
            {
                // A flight without a cancel reason shows an empty string; any reason not listed in
                // the switch falls through to "??".
                if (!Flight.CancelReason.HasValue)
                    return "";
                switch (Flight.CancelReason.Value)
                {
                    case FlightCancelReason.Crash:
                        return "Crash";
                    case FlightCancelReason.ByUser:
                        return "User";
                    // The Cheat reason is shown to the user as "Incoherent data".
                    case FlightCancelReason.Cheat:
                        return "Incoherent data";
                    case FlightCancelReason.TooFarFromAnyAirport:
                        return "Too far from any airport";
                }
                return "??";
            }
            // The setter ignores assigned values, so a binding can read this computed text but
            // never change it; the same holds for the other computed properties below.
            set { }
        }

        public string DateDisplay
        {
            get
            {
                // The "d" format gives the short date pattern of the current culture.
                return Flight.StartTime.ToString("d");
            }
            set { }
        }

        public int FL
        {
            get
            {
                // AI flights report their planned level instead of a measured altitude.
                if (Flight.IsAI)
                    return Flight.IntendedFlightLevel;
                if (Flight.ActualPressureAltitude < 1000)
                    return 0;
                // Adds 500 ft and then divides by 1000 with integer division, which rounds to the
                // nearest thousand feet, and multiplies by 10 to get a flight level. Example:
                // 34,600 ft becomes 35,100, then 35, then 350; 34,400 ft becomes 34,900, then 34,
                // then 340.
                return Convert.ToInt32(Flight.ActualPressureAltitude + 500) / 1000 * 10;
            }
            set { }
        }

        public string EngineOnTimeDisplay
        {
            get
            {
                if (Flight.EngineOnTime.HasValue)
                    return Flight.EngineOnTime.Value.ToString("t");
                else
                    return "";
            }
            set { }
        }

        public string TakeOffTimeDisplay
        {
            get
            {
                if (Flight.AirborneTime.HasValue)
                    return Flight.AirborneTime.Value.ToString("t");
                else
                    return "";
            }
            set { }
        }

        public string LandedTimeDisplay
        {
            get
            {
                if (Flight.LandedTime.HasValue)
                    return Flight.LandedTime.Value.ToString("t");
                // With no real landing time, an estimated arrival is shown, but only for flights
                // that have an aircraft and have already taken off.
                if (Flight.Aircraft != null)
                {
                    if (Flight.AirborneTime.HasValue)
                    {
                        double speed = Flight.Aircraft.AircraftType.designSpeedVC;
                        double distance = SharedBusiness.SharedFormulae.ComputeDistance(Flight.DepartureAirport.Latitude, Flight.DepartureAirport.Longitude, Flight.ArrivalIntendedAirport.Latitude, Flight.ArrivalIntendedAirport.Longitude);
                        // The distance/speed ratio is used as hours by AddHours below and is
                        // padded by 10%. Example: distance 300 and speed 150 give 2 × 1.1 = 2.2 h,
                        // so a 10:00 takeoff shows 12:12.
                        double flightTimeDouble = distance / speed * 1.1;
                        return Flight.AirborneTime.Value.AddHours(flightTimeDouble).ToString("t");
                    }
                }
                return "";
            }
            set { }
        }

        public double ActualConsumptionAtCruiseLevelInGalPerHour
        {
            get
            {
                if (Flight.Aircraft != null)
                {
                    // Converts pounds to gallons with the weight per gallon of the aircraft's fuel
                    // type. Example: 600 lbs/h at a factor of 6 gives 100 gal/h.
                    double ffac = Formulae.FuelWeightInPoundsPerGallon(Flight.Aircraft.AircraftType.fuelType);
                    return Flight.ActualConsumptionAtCruiseLevelInLbsPerHour / ffac;
                }
                else if (Flight.AircraftAddon?.AircraftType != null)
                {
                    double ffac = Formulae.FuelWeightInPoundsPerGallon(Flight.AircraftAddon.AircraftType.fuelType);
                    return Flight.ActualConsumptionAtCruiseLevelInLbsPerHour / ffac;
                }
                else
                {
                    // With neither an aircraft nor an addon type, fuel type 1 is assumed for the
                    // conversion.
                    double ffac = Formulae.FuelWeightInPoundsPerGallon(1);
                    return Flight.ActualConsumptionAtCruiseLevelInLbsPerHour / ffac;
                }

            }
            set { }
        }

        public double ActualTotalFuelConsumptionInGal
        {
            get
            {
                // Uses the same three-way fallback as the per-hour figure above: aircraft type
                // first, then the addon type, then fuel type 1.
                if (Flight.Aircraft != null)
                {
                    double ffac = Formulae.FuelWeightInPoundsPerGallon(Flight.Aircraft.AircraftType.fuelType);
                    return Flight.ActualTotalFuelConsumptionInLbs / ffac;
                }
                else if (Flight.AircraftAddon?.AircraftType != null)
                {
                    double ffac = Formulae.FuelWeightInPoundsPerGallon(Flight.AircraftAddon.AircraftType.fuelType);
                    return Flight.ActualTotalFuelConsumptionInLbs / ffac;
                }
                else
                {
                    double ffac = Formulae.FuelWeightInPoundsPerGallon(1);
                    return Flight.ActualTotalFuelConsumptionInLbs / ffac;
                }
            }
            set { }
        }

        public string TotalTimeDisplay
        {
            get
            {
                // The duration runs from engine on to engine off and is empty until both times
                // exist.
                if (Flight.EngineOffTime.HasValue && Flight.EngineOnTime.HasValue)
                    return Helper.ToReadableString(Flight.EngineOffTime.Value - Flight.EngineOnTime.Value);
                return "";
            }
            set { }
        }

        public string EngineOffTimeDisplay
        {
            get
            {
                if (Flight.EngineOffTime.HasValue)
                    return Flight.EngineOffTime.Value.ToString("t");
                else
                    return "";
            }
            set { }
        }

        public string AirborneTimeDisplay
        {
            get
            {
                if (Flight.AirborneTime.HasValue)
                    return Flight.AirborneTime.Value.ToString("t");
                else
                    return "";
            }
            set { }
        }

        public string AircraftIdentifier
        {
            get
            {
                // Prefers the aircraft's identifier, then a Freelance label; any other flight
                // without an aircraft shows "Unknown".
                if (Flight.Aircraft != null)
                    return Flight.Aircraft.Identifier;
                if (Flight.Category == FlightCategory.Freelance)
                    return "Freelance";
                return "Unknown";
            }
            set { }
        }

        public string AircraftDescription { get; set; }
        public string InFlightStatus { get; set; }
        public string InFlightStatusBackgroundColor { get; set; }
        public string InFlightStatusForegroundColor { get; set; }
        public string CategoryDisplay { get; set; }
        /// <summary>
        /// Whole-number distance between departure and the chosen arrival airport, truncated when
        /// the constructor fills it.
        /// </summary>
        public int Distance { get; set; }
        public string ClassColor { get; set; }
        public string ClassForegroundColor { get; set; }
        public string ClassShortName { get; set; }
        public BrariTec.Api.Airport ArrivalAirport { get; set; }
        /// <summary>
        /// A copy of the flight's flag taken at construction; it does not follow later changes to
        /// the flight.
        /// </summary>
        public bool CanResume { get; set; }
        public bool IsMyCompanyFlight { get; set; }
        public string Display { get; set; }
        public BaseCommand ResumeCommand { get; set; }
        public BaseCommand AbortCommand { get; set; }
        public Flight Flight { get; set; }
        public bool CanShowFlightHistory { get; set; }
        public BaseCommand OpenDepartureAirportCommand { get; set; }
        public BaseCommand OpenArrivalAirportCommand { get; set; }

        public BaseCommand OpenAircraftCommand { get; set; }

        public BaseCommand DisplayLogsCommand { get; set; }
        public BaseCommand ShowFlightHistoryCommand { get; set; }
        public BaseCommand CompanyDetailCommand { get; set; }
        public BaseCommand ShowOnMapCommand { get; set; }

        public ObservableRangeCollection<PeopleVM> CrewVMs { get; set; }
        public bool IsFreelance { get; set; }
        public string ShortRef { get; set; }
        /// <summary>
        /// Pseudo of the first crew member with the Pilot role; it stays null when there is no crew
        /// list, no pilot, or the pilot has no People record.
        /// </summary>
        public string Pilot { get; set; }

        /// <summary>
        /// The order matters: Flight must be set before Display is built, because Display reads the
        /// computed getters, and ArrivalAirport must be chosen before Distance uses it.
        /// </summary>
        public FlightVM(Flight flight, VMFlights vmflights)
        {
            _vmflights = vmflights;
            IsFreelance = flight.Category == FlightCategory.Freelance;
            IsMyCompanyFlight = flight.CompanyId == CurrentCompany.Id;
            this.Flight = flight;
            // The short reference is "#" plus the first four characters of the id's string form,
            // upper-cased; for example, an id starting "3f2a" gives "#3F2A".
            ShortRef = "#" + flight.Id.ToString().Substring(0, 4).ToUpper();

            OpenDepartureAirportCommand = new BaseCommand(() => { OpenDepartureAirport(); });
            OpenArrivalAirportCommand = new BaseCommand(() => { OpenArrivalAirport(); });
            OpenAircraftCommand = new BaseCommand(() => { OpenAircraft(); });

            DisplayLogsCommand = new BaseCommand(() => { DisplayLogs(); });
            ShowFlightHistoryCommand = new BaseCommand(() => { Navigation.NavigateToFlightHistory(flight.Id); });
            CompanyDetailCommand = new BaseCommand(CompanyDetail);
            ShowOnMapCommand = new BaseCommand(ShowOnMap);

            ResumeCommand = new BaseCommand(() =>
            {
                VMGlobalAircraft.ResumeFlight(flight, flight.Aircraft);
            });

            AbortCommand = new BaseCommand(() =>
            {
                // The button passes no callback, so after the cancel only the list refresh and the
                // tracking reset run.
                Abort(null);
            });

            // A landed or diverted flight measures to the airport actually reached; otherwise the
            // intended destination is used.
            if (Flight.ArrivalActualAirport != null)
                this.ArrivalAirport = Flight.ArrivalActualAirport;
            else
                this.ArrivalAirport = Flight.ArrivalIntendedAirport;

            Distance = (int)SharedBusiness.SharedFormulae.ComputeDistance(Flight.DepartureAirport.Latitude, Flight.DepartureAirport.Longitude,
                ArrivalAirport.Latitude, ArrivalAirport.Longitude);

            CrewVMs = new ObservableRangeCollection<PeopleVM>();

            if (flight.FlightCrews != null)
            {
                CrewVMs.AddRange(flight.FlightCrews.Select(e => new PeopleVM(e.People, e.Role)));
                var crewPilot = flight.FlightCrews.FirstOrDefault(f => f.Role == FlightCrewRole.Pilot);
                if (crewPilot != null)
                {
                    Pilot = crewPilot.People?.Pseudo;
                }
            }

            CanResume = flight.CanResumeOrAbort;
            // History is offered only for non-AI flights that are registered or whose aircraft is
            // in Warp, and, if cancelled, only when the flight started after a fixed cutoff time.
            CanShowFlightHistory = !flight.IsAI &&
                (
                flight.Registered ||
                (flight.Aircraft != null && flight.Aircraft.AircraftStatus == AircraftStatus.Warp)
                ) &&
                (!flight.CancelReason.HasValue || flight.StartTime > new DateTime(2022, 7, 5, 7, 30, 0));


            Display = string.Format("{0} - Duration {1} - {2:N0} gals", DateDisplay, TotalTimeDisplay, ActualTotalFuelConsumptionInGal);
            ComputeInFlightStatus();
            ComputeCategory();

            // Class colours and description come from the aircraft type, else from the addon's
            // type, else from neutral defaults with no class short name.
            if (Flight.Aircraft?.AircraftType?.AircraftClass != null)
            {
                ClassShortName = Flight.Aircraft.AircraftType.AircraftClass.ShortName;
                AircraftDescription = Flight.Aircraft.AircraftType.DisplayName;
                ClassColor = AircraftsBusiness.GetClassColor(Flight.Aircraft?.AircraftType.AircraftClass);
                ClassForegroundColor = AircraftsBusiness.GetAircraftClassForeColor(Flight.Aircraft?.AircraftType.AircraftClass);
            }
            else if (Flight.AircraftAddon?.AircraftType?.AircraftClass != null)
            {
                ClassShortName = Flight.AircraftAddon.AircraftType.AircraftClass.ShortName;
                AircraftDescription = Flight.AircraftAddon.AircraftType.DisplayName;
                ClassColor = AircraftsBusiness.GetClassColor(Flight.AircraftAddon.AircraftType.AircraftClass);
                ClassForegroundColor = AircraftsBusiness.GetAircraftClassForeColor(Flight.AircraftAddon.AircraftType.AircraftClass);
            }
            else
            {
                AircraftDescription = "Unknown";
                ClassColor = "White";
                ClassForegroundColor = "Black";
            }
        }

        private void ShowOnMap()
        {
            // Tab 1 is the map tab of the owning list.
            _vmflights.SelectedTabIndex = 1;
            // Selects the aircraft's map marker when the map lists it; otherwise the map zooms on
            // the flight itself.
            var mapAircraft = _vmflights.VMFlightsMap.Aircrafts.FirstOrDefault(a => a.Aircraft.Id == Flight.AircraftId);
            if (mapAircraft != null)
            {
                _vmflights.VMFlightsMap.SelectedAircraft = mapAircraft;
            }
            else
            {
                _vmflights.VMFlightsMap.ZoomOnFlight(Flight);
            }
        }

        private void ComputeInFlightStatus()
        {
            // A registered flight shows a fixed grey "Registered" badge; the live-status branches
            // apply only to unregistered flights.
            if (!Flight.Registered)
            {
                if (Flight.Aircraft == null)
                {
                    InFlightStatus = "No Aircraft";
                    InFlightStatusBackgroundColor = "#686868";
                    InFlightStatusForegroundColor = "Black";
                }
                else if (Flight.Aircraft.AircraftStatus == AircraftStatus.Warp)
                {
                    // The warp end time is the last status change plus the status duration; for
                    // example, 14:10 plus 45 minutes shows "Warp until 14:55".
                    InFlightStatus = string.Format("Warp until {0:HH:mm}", Flight.Aircraft.LastStatusChange.AddMinutes(Flight.Aircraft.CurrentStatusDurationInMinutes));
                    InFlightStatusBackgroundColor = "BlueViolet";
                    InFlightStatusForegroundColor = "White";
                }
                else if (!Flight.Aircraft.InFlightStatus.HasValue)
                {
                    InFlightStatus = "In progress";
                    InFlightStatusBackgroundColor = "#FFEAEE";
                    InFlightStatusForegroundColor = "Black";
                }
                else
                {
                    // Only the text and foreground colour are set per phase, with white text from
                    // level flight through landing; the background comes from one helper lookup
                    // after the switch. A phase not listed here leaves the previous text in place.
                    switch (Flight.Aircraft.InFlightStatus.Value)
                    {
                        case BrariTec.Api.InFlightStatus.AircraftPreparation:
                            InFlightStatus = "Aircraft Preparation";
                            InFlightStatusForegroundColor = "Black";
                            break;
                        case BrariTec.Api.InFlightStatus.EngineOn:
                            InFlightStatus = "Engine On";
                            InFlightStatusForegroundColor = "Black";
                            break;
                        case BrariTec.Api.InFlightStatus.DepartureTaxi:
                            InFlightStatus = "Departure Taxi";
                            InFlightStatusForegroundColor = "Black";
                            break;
                        case BrariTec.Api.InFlightStatus.TakeOff:
                            InFlightStatus = "Take Off";
                            InFlightStatusForegroundColor = "Black";
                            break;
                        case BrariTec.Api.InFlightStatus.InitialClimb:
                            InFlightStatus = "Initial Climb";
                            InFlightStatusForegroundColor = "Black";
                            break;
                        case BrariTec.Api.InFlightStatus.Climb:
                            InFlightStatus = "Climb";
                            InFlightStatusForegroundColor = "Black";
                            break;
                        case BrariTec.Api.InFlightStatus.LevelFlight:
                            InFlightStatus = "Level Flight";
                            InFlightStatusForegroundColor = "White";
                            break;
                        case BrariTec.Api.InFlightStatus.Descent:
                            InFlightStatus = "Descent";
                            InFlightStatusForegroundColor = "White";
                            break;
                        case BrariTec.Api.InFlightStatus.Approach:
                            InFlightStatus = "Approach";
                            InFlightStatusForegroundColor = "White";
                            break;
                        case BrariTec.Api.InFlightStatus.Landing:
                            InFlightStatus = "Landing";
                            InFlightStatusForegroundColor = "White";
                            break;
                        case BrariTec.Api.InFlightStatus.ArrivalTaxi:
                            InFlightStatus = "Arrival Taxi";
                            InFlightStatusForegroundColor = "Black";
                            break;
                        case BrariTec.Api.InFlightStatus.EngineOff:
                            InFlightStatus = "Engine Off";
                            InFlightStatusForegroundColor = "Black";
                            break;
                    }
                    InFlightStatusBackgroundColor = Helper.GetInFlightStatusColor(Flight.Aircraft.InFlightStatus.Value);
                }
            }
            else
            {
                InFlightStatus = "Registered";
                InFlightStatusBackgroundColor = "#686868";
                InFlightStatusForegroundColor = "White";
            }
        }

        private void ComputeCategory()
        {
            // Categories not listed leave CategoryDisplay as it was, which is null when this runs
            // from the constructor.
            switch (Flight.Category)
            {
                case FlightCategory.Standard:
                    CategoryDisplay = "Standard";
                    break;
                case FlightCategory.Checkride:
                    CategoryDisplay = "Checkride";
                    break;
                case FlightCategory.TestAircraft:
                    CategoryDisplay = "Aircraft Compatibility Test";
                    break;
                case FlightCategory.Freelance:
                    CategoryDisplay = "Freelance";
                    break;
            }
        }

        public void Abort(Action callback)
        {
            // Nothing is sent unless the user confirms; the cancel call and the follow-up steps
            // run through Async.Run with a progress label.
            if (MessageBox.Show("Are you sure you want to abort this flight ?", "Abort flight", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Async.Run(() =>
                {
                    var soapClient = SoapClient;
                    // Cancels on the server with the ByUser reason and sends the locally recorded
                    // flight file for this id along with it.
                    soapClient.CancelFlight(AccessParams, CurrentCompany.Id, Flight.Id, FlightCancelReason.ByUser, FlightTracker.GetFlightFileBytes(Flight.Id));
                    
                    if (_vmflights != null)
                    {
                        _vmflights.Refresh();
                    }
                    // The list refresh and the tracking reset come after the server call, so they
                    // reflect the cancelled state before the caller's callback runs.
                    VMFlightTracking2.Instance.Reset();
                    callback?.Invoke();
                }, "Aborting flight...");
            }
        }

        private void CompanyDetail()
        {
            // Flights without a company id do nothing.
            if (Flight.CompanyId.HasValue)
            {
                Navigation.NavigateToCompanyDetail(Flight.CompanyId.Value);
            }
        }

        private void DisplayLogs()
        {
            // The logs are fetched synchronously on the calling thread before the window opens.
            var logs = GlobalData.Instance.SoapClient.GetLogsByFlightID(Flight.Id).ToList();
            string name = "";
            // The window title names the intended destination while no actual arrival exists, and
            // the airport actually reached once one does.
            if (Flight.ArrivalActualAirport == null)
            {
                name = $"Events for current flight {Flight.Aircraft?.Identifier} ({Flight.DepartureAirport.Name} to {Flight.ArrivalIntendedAirport.Name})";
            }
            else
            {
                name = $"Events for flight {Flight.Aircraft?.Identifier} ({Flight.DepartureAirport.Name} to {Flight.ArrivalActualAirport.Name})";
            }

            Navigation.LaunchLogsWindow(name, logs);
        }

        private void OpenDepartureAirport()
        {
            // This assumes the flight has a departure airport id; Value is read without a check.
            Navigation.NavigateToAirport(Flight.DepartureAirportId.Value, 0);
        }

        private void OpenArrivalAirport()
        {
            // The nullable id of the chosen arrival airport is passed through as is.
            Navigation.NavigateToAirport(ArrivalAirport?.Id, 0);
        }

        private void OpenAircraft()
        {
            if (Flight.AircraftId.HasValue)
                Navigation.NavigateToAircraft(Flight.AircraftId.Value);
        }
    }
}
