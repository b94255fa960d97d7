/*
 * Wraps one freelance route flight for display and actions on a route schedule. The constructor
 * stores the owning schedule and the flight, creates the commands, then calls Load once. Load
 * works out the map locations, UTC and local times, duration, distance, average speed and a state
 * color and label. For an in-progress flight with a resolvable aircraft, it also sets which of
 * skip, start and resume apply and the status messages. Apart from IsSelected, properties raise no
 * change notification, so their values are fixed once Load has run. Skip and resume call the
 * server off the UI thread and marshal results back.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMFreelanceRouteFlight : BaseViewModel
    {
        private bool _isSelected;
        /// <summary>
        /// Owning schedule view model; Skip reloads it after a successful server call and CMDSelect
        /// forwards selection to it.
        /// </summary>
        private VMFreelanceRouteSchedule _parent;

        /// <summary>
        /// The only property here that notifies bindings, because selection changes after
        /// construction.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged("IsSelected");
            }
        }

        public Location DepartureLocation { get; set; }
        public Location ArrivalLocation { get; set; }
        public FreelanceRouteFlight Flight { get; }
        public TimeSpan DepartureTime { get; set; }
        public TimeSpan ArrivalTime { get; set; }
        public TimeSpan DepartureLocalTime { get; set; }
        public TimeSpan ArrivalLocalTime { get; set; }
        public TimeSpan FlightDuration { get; set; }
        public double DistanceNM { get; set; }
        public double AverageAirSpeed { get; set; }
        public string BorderColor { get; set; }
        public string StatusDisplay { get; set; }
        public string WarningMessage { get; set; }
        public string StatusMessage { get; set; }
        public bool CanSkip { get; set; }
        public bool CanResume { get; set; }
        public bool CanStart { get; set; }
        public BaseCommand SkipCommand { get; set; }
        public BaseCommand StartCommand { get; set; }
        public BaseCommand ResumeCommand { get; set; }
        public BaseCommand SelectCommand { get; set; }
        public BaseCommand ShowFlightLogCommand { get; set; }

        public VMFreelanceRouteFlight(VMFreelanceRouteSchedule parent, FreelanceRouteFlight flight)
        {
            _parent = parent;
            Flight = flight;

            SkipCommand = new BaseCommand(CMDSkip);
            StartCommand = new BaseCommand(CMDStart);
            ResumeCommand = new BaseCommand(CMDResume);
            SelectCommand = new BaseCommand(CMDSelect);
            ShowFlightLogCommand = new BaseCommand(CMDShowFlightLog);

            Load();
        }

        private void Load()
        {
            Airport dep = Flight.DepartureAirport;
            Airport arr = Flight.ArrivalAirport;

            DepartureLocation = new Location(dep.Latitude, dep.Longitude);
            ArrivalLocation = new Location(arr.Latitude, arr.Longitude);

            DepartureTime = TimeSpan.FromHours(Flight.DepartureTimeUTCHours);
            ArrivalTime = TimeSpan.FromHours(Flight.ArrivalTimeUTCHours);
            DepartureLocalTime = Helper.ComputeLocalTime(DepartureTime, dep);
            ArrivalLocalTime = Helper.ComputeLocalTime(ArrivalTime, arr);
            // Times are hours of day, so an arrival at or before departure is taken as next day:
            // departure 22h and arrival 2h gives 2 + 24 - 22 = 4 h. Equal times give 24 h, so the
            // duration is never zero.
            if (ArrivalTime > DepartureTime)
                FlightDuration = ArrivalTime - DepartureTime;
            else
                FlightDuration = (ArrivalTime + TimeSpan.FromHours(24)) - DepartureTime;

            DistanceNM = Formulae.ComputeDistance(dep.Latitude, dep.Longitude, arr.Latitude, arr.Longitude);
            // Distance per hour of FlightDuration: 400 over a 2 h flight gives 200. FlightDuration
            // cannot be zero, so this never divides by zero.
            AverageAirSpeed = DistanceNM / FlightDuration.TotalHours;

            FreelanceRouteFlightState flightState = Flight.State;
            // Any state outside these four cases leaves BorderColor and StatusDisplay null.
            switch (flightState)
            {
                case FreelanceRouteFlightState.Pending:
                    BorderColor = "#85E3FF";
                    StatusDisplay = "Pending";
                    break;

                case FreelanceRouteFlightState.InProgress:
                    BorderColor = "#A79AFF";
                    StatusDisplay = "In progress";
                    break;

                case FreelanceRouteFlightState.Completed:
                    BorderColor = "#BFFCC6";
                    StatusDisplay = "Completed";
                    break;

                case FreelanceRouteFlightState.Skipped:
                    BorderColor = "#FFF5BA";
                    StatusDisplay = "Skipped";
                    break;
            }

            // With no assigned aircraft, all Can flags stay false and no status or warning message
            // is set.
            if (Flight.AircraftId == null)
                return;

            // Falls back to the global aircraft list when the flight does not carry the aircraft
            // object itself.
            Aircraft aircraft = Flight.Aircraft;
            if (aircraft == null)
                aircraft = GlobalData.Instance.FindGlobalAircraft((Guid)Flight.AircraftId)?.Aircraft;

            // Only an in-progress flight whose aircraft was found gets actions; in every other
            // case all Can flags stay false.
            if (Flight.State != FreelanceRouteFlightState.InProgress || aircraft == null)
                return;

            // Skip and start share one rule: the aircraft is neither warping nor in flight. Resume
            // needs it in flight, so start and resume are never both true.
            CanSkip = aircraft.AircraftStatus != AircraftStatus.Warp && aircraft.AircraftStatus != AircraftStatus.InFlight;
            CanStart = aircraft.AircraftStatus != AircraftStatus.Warp && aircraft.AircraftStatus != AircraftStatus.InFlight;
            CanResume = aircraft.AircraftStatus == AircraftStatus.InFlight;

            // The warp end time is the last status change plus the status duration in minutes. The
            // return means the airport message below is never set while warping.
            if (aircraft.AircraftStatus == AircraftStatus.Warp)
            {
                DateTime endDate = aircraft.LastStatusChange.AddMinutes(aircraft.CurrentStatusDurationInMinutes);
                StatusMessage = string.Format("Aircraft in warp until {0}", endDate);
                WarningMessage = string.Format("You used time compression during your last flight, aircraft {0} is in warp mode until {1}.\r\nNext flight can be started when the warp is over.", aircraft.Identifier, endDate);
                return;
            }

            // Only when the aircraft's known airport differs from the departure airport; a null
            // airport id skips the message.
            if (aircraft.CurrentAirportId != null && aircraft.CurrentAirportId != Flight.DepartureAirportId)
            {
                Airport aircraftAirport = LocalAirportsCache.Instance.GetAirportQuick((Guid)aircraft.CurrentAirportId);
                StatusMessage = "Aircraft at " + aircraftAirport.ICAO + ", land at " + Flight.ArrivalAirport.ICAO + " with required payload to complete.";
            }
        }

        /// <summary>
        /// A modal confirmation comes first, and Cancel returns without any server call. The skip
        /// request runs in Async.Run with a busy message, then the result is handled on the UI
        /// thread. On success the optional callback runs before the parent schedule reloads; on
        /// failure the server's message is shown.
        /// </summary>
        public void Skip(Action callback = null)
        {
            if (MessageBox.Show(Application.Current.MainWindow, "Skip this flight? The weekly rank bonus will not be applied.", "Skip", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel)
                return;

            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = SoapClient.SkipFreelanceRouteFlight(AccessParams, CurrentCompany.Id, Flight.Id);
                InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        callback?.Invoke();
                        _parent.Load();
                        return;
                    }

                   MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Only acts for a flight that has a completion flight id, which is the id used to open its
        /// history.
        /// </summary>
        private void CMDShowFlightLog()
        {
            if (Flight.CompletionFlightId == null)
                return;

            Navigation.NavigateToFlightHistory((Guid)Flight.CompletionFlightId);            
        }

        private void CMDSelect()
        {
            _parent?.SelectFlight(this);
        }

        private void CMDSkip()
        {
            Skip();
        }

        private void CMDStart()
        {
            // CanStart only becomes true when Load found an AircraftId, which this cast depends
            // on.
            Navigation.NavigateToAircraftPrepare((Guid)Flight.AircraftId, false);
        }

        /// <summary>
        /// Looks the aircraft up in the global list rather than using Flight.Aircraft. In flight,
        /// it opens tracking. When idle or doing apron work, it fetches the missions linked to a
        /// freelance aircraft in the background, then opens preparation with their cargos and
        /// charters flattened into lists; a non-freelance aircraft passes null lists. Any other
        /// status does nothing.
        /// </summary>
        private void CMDResume()
        {
            if (Flight.AircraftId == null)
                return;

            Aircraft aircraft = (GlobalData.Instance.FindGlobalAircraft((Guid)Flight.AircraftId))?.Aircraft;
            if (aircraft == null)
                return;

            if (aircraft.AircraftStatus == AircraftStatus.InFlight)
            {
                Navigation.NavigateToFlightTracking((Guid)Flight.AircraftId, true);
                return;
            }

            if (aircraft.AircraftStatus == AircraftStatus.Idle || aircraft.AircraftStatus == AircraftStatus.ApronWork)
                Async.Run(() =>
                {
                    List<Mission> missions = null;

                    if (aircraft.IsFreelanceAircraft)
                        missions = SoapClient.GetMissionsLinkedToFreelanceAircraft(AccessParams, CurrentCompany.Id, aircraft.Id).Content;

                    InvokeOnUIThread(() =>
                    {
                        Navigation.NavigateToAircraftPrepare(aircraft.Id, false, missions?.SelectMany(m => m.Cargos).ToList(), missions?.SelectMany(m => m.Charters).ToList());
                    });
                }, "Gathering data, please wait...");
        }
    }
}
