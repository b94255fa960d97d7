/*
 * Tracks a simulated flight by holding its local state and running checks that compare simulator
 * readings with the values the flight is due to have. TrackConditionBase defines the phases:
 * CheckStartFlight computes due values and sets IsValid and Message for display, EnsureStartFlight
 * throws if the sim does not match when the flight begins, and EnsureDuringFlight is called while
 * flying to catch changes. AutoSet can write the due values into the sim. TrackConditionDate
 * compares the sim zulu clock with a due date and rewinds time jumps up to three times.
 * TrackConditionFuel compares loaded fuel with due gallons within a margin of 5% of tank capacity.
 * Both store the ShouldAutoSet choice in LocalConf when it changes while CanAutoSet is true.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace BrariTec.Client
{
    /// <summary>
    /// Plain container for one tracked flight; its properties are only read and written by callers
    /// and have no logic of their own.
    /// </summary>
    public class LocalFlightData
    {
        public Flight Flight { get; set; }

        public SimAircraftStatus SimAircraft { get; set; }

        public InFlightStatus AircraftStatus { get; set; }

        public List<FlightEventPoint> StatPoints { get; set; }

        public DateTime SimDate { get; set; }

        public double FlightOffset { get; set; }

        public LocalFlightData()
        {
            // StatPoints starts as an empty list, not null, so callers can add points straight
            // away.
            StatPoints = new List<FlightEventPoint>();
        }

    }

    /// <summary>
    /// View-model that shows one failure event by its display name.
    /// </summary>
    public class VMFailure : BaseViewModel
    {
        public string Name { get; set; }

        public VMFailure(FlightEventPoint e)
        {
            // EventValue is cast to SimFailure, so this only gives a meaningful name for events
            // whose value holds a failure code.
            Name = FlightEventPoint.GetFailureName((Api.SimFailure)e.EventValue);
        }

    }

    /// <summary>
    /// Base for one start and in-flight condition shown in the tracking view; the bindable
    /// properties carry its state and outcome for the UI.
    /// </summary>
    public abstract class TrackConditionBase : BaseViewModel
    {
        private bool _enabled;
        private bool _isValid;
        private string _name;
        private string _message;
        private string _messageTooltip;
        private bool _shouldAutoSet;
        private bool _canAutoSet;
        private string _autoSetDisabledTooltip;

        /// <summary>
        /// CheckStartFlight computes the due value and sets IsValid and Message without throwing.
        /// The two Ensure methods throw an Exception to reject the flight when the sim does not
        /// match.
        /// </summary>
        public abstract void CheckStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft);
        public abstract void EnsureStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft);
        public abstract void EnsureDuringFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft);
        /// <summary>
        /// Default does nothing; conditions that can push their due value into the sim override it.
        /// </summary>
        public virtual void AutoSet(ISimConnector simConnector, Aircraft aircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft) { }

        public bool Enabled
        {
            get { return _enabled; }
            // Each setter raises OnPropertyChanged even when the value is unchanged, and derived
            // classes override OnPropertyChanged to react to specific names.
            set { _enabled = value; OnPropertyChanged("Enabled"); }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; OnPropertyChanged("IsValid"); }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged("Name"); }
        }

        public string Message
        {
            get { return _message; }
            set { _message = value; OnPropertyChanged("Message"); }
        }

        public string MessageTooltip
        {
            get { return _messageTooltip; }
            set { _messageTooltip = value; OnPropertyChanged("MessageTooltip"); }
        }

        public bool ShouldAutoSet
        {
            get { return _shouldAutoSet; }
            // Derived conditions persist this value to LocalConf from their OnPropertyChanged
            // override, but only while CanAutoSet is true.
            set { _shouldAutoSet = value; OnPropertyChanged("ShouldAutoSet"); }
        }

        public bool CanAutoSet
        {
            get { return _canAutoSet; }
            set { _canAutoSet = value; OnPropertyChanged("CanAutoSet"); }
        }

        public string AutoSetDisabledTooltip
        {
            get { return _autoSetDisabledTooltip; }
            set { _autoSetDisabledTooltip = value; OnPropertyChanged("AutoSetDisabledTooltip"); }
        }

        public TrackConditionBase()
        {
            // Conditions start enabled; Reset puts Enabled back to true as well.
            Enabled = true;
        }

        /// <summary>
        /// Clears the outcome of a previous check. Name, ShouldAutoSet, CanAutoSet and
        /// AutoSetDisabledTooltip keep their values.
        /// </summary>
        public virtual void Reset()
        {
            IsValid = false;
            Message = null;
            MessageTooltip = null;
            Enabled = true;
        }
    }

    /// <summary>
    /// Date condition: checks the sim zulu time against a due date at start, then watches for jumps
    /// in sim time during the flight.
    /// </summary>
    public class TrackConditionDate : TrackConditionBase
    {
        /// <summary>
        /// After this many DateReset events, the next jump is logged as IncorrectDate instead of
        /// being rewound.
        /// </summary>
        private const int MAX_DATE_RESET_COUNT = 3;

        /// <summary>
        /// Starts at DateTime.MinValue, so the first CheckStartFlight always fetches the server
        /// time.
        /// </summary>
        private DateTime _serverDateLastUpdate;
        private DateTime _serverDate;
        private DateTime _dueDate;
        /// <summary>
        /// Last accepted sim time. A jump is measured from it and rewound back to it.
        /// </summary>
        private DateTime _lastSimDate;
        private bool _forceTimeInSim;
        private Flight _flight;
        /// <summary>
        /// Once true, EnsureDuringFlight stops checking for the rest of the flight.
        /// </summary>
        private bool _incorrectDateEventFired;
        private bool _isGlider;
        private List<Mission> _missions;
        private int _dateResetCount;
        /// <summary>
        /// True while the background rewind runs and during its 5 second pause; jump checks are
        /// skipped in that time.
        /// </summary>
        private bool _isResettingDate;
        private FlightTracker _tracker;

        public bool ForceSetOffset { get; set; }

        public TrackConditionDate(FlightTracker tracker, Flight flight, Aircraft aircraft, List<Mission> missions)
        {
            _tracker = tracker;
            _missions = missions;
            // Gliders are recognised by the aircraft class short name "GLD" and get no date check
            // on a new flight.
            _isGlider = aircraft.AircraftType.AircraftClass.ShortName == "GLD";
            _dateResetCount = 0;
            // When ShouldAutoSet is set here, CanAutoSet is still false, so the OnPropertyChanged
            // override does not write the value back to LocalConf.
            ShouldAutoSet = LocalConf.Current.FlightTrackingAutoSetDate;
            this.Name = "Date";
            _forceTimeInSim = GlobalData.Instance.CurrentCompany.ForceTimeInSimulator;
            _flight = flight;
        }

        /// <summary>
        /// Rebuilds the counters from the events already recorded, so a resumed flight keeps its
        /// reset budget and does not report IncorrectDate a second time.
        /// </summary>
        public void Resume(IEnumerable<FlightEventPoint> flightEvents)
        {
            if (flightEvents.Any(e => e.Event == FlightEventType.IncorrectDate))
            {
                _incorrectDateEventFired = true;
            }
            // For example, two recorded DateReset events give a count of 2, which leaves one more
            // rewind before the limit of 3.
            _dateResetCount = flightEvents.Count(e => e.Event == FlightEventType.DateReset);
        }

        /// <summary>
        /// On a resume, the saved zulu time is written. Otherwise _dueDate, computed by
        /// CheckStartFlight, is written only when the company forces sim time; in other cases
        /// nothing is written.
        /// </summary>
        public override void AutoSet(ISimConnector simConnector, Aircraft aircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            if (resumeDueAircraft != null)
            {
                simConnector.WriteDateAndTime(resumeDueAircraft.FSZuluTime);
                return;
            }

            if (_forceTimeInSim)
            {
                simConnector.WriteDateAndTime(_dueDate);
            }
        }

        /// <summary>
        /// Compares each new sim time with the last accepted one and treats a large jump as
        /// tampering.
        /// </summary>
        public override void EnsureDuringFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            if (_incorrectDateEventFired || _isResettingDate)
                return;

            DateTime simDate = simAircraft.FSZuluTime;
            bool error = false;
            bool reset = false; 
            string msg = null;
        
            // For example, last accepted 10:00 and sim 10:45 gives 45, which is over 30, so time
            // went forward. Sim 09:58 gives -2, which is under -1, so time went backwards. Values
            // from -1 to 30 are accepted.
            double elapsedMinutes = (simDate - _lastSimDate).TotalMinutes;

            if (elapsedMinutes > 30)
            {
                error = true;  
                reset = true;
                msg = string.Format("Time in the simulator went forward : from {0} to {1}", _lastSimDate.ToString(), simDate.ToString());
            }
            else if (elapsedMinutes < -1)
            {
                error = true;
                reset = true; 
                msg = string.Format("Time in the simulator went backwards : from {0} to {1}", _lastSimDate.ToString(), simDate.ToString());
            }

            if (error)
            {
                // Every detected jump is logged, whether it ends in a rewind or in an
                // IncorrectDate event.
                App.LogException(new Exception(msg));

                // We try to reset by setting back the former time
                if (_dateResetCount < MAX_DATE_RESET_COUNT && reset)
                {
                    // After reset, we remains blocked for the next reset for 5 seconds, this gives the condition chance to update the _lastSimdate
                    _isResettingDate = true;
                    // Runs on a background thread. It writes the last accepted time back into the
                    // sim, records a DateReset event with the jump size, counts the reset, then
                    // waits 5 seconds before checks resume so the sim can report the rewound time.
                    ThreadCatch th = new ThreadCatch(() =>
                    {
                        VMFlightTracking2.Instance.Tracker.SimConnector.WriteDateAndTime(_lastSimDate);
                        VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.DateReset, elapsedMinutes, 0, null, null, null, null, null, null, null, null, null, null, null);
                        // The count is raised inside the thread, so a check made before the thread
                        // reaches this line still sees the old count; the _isResettingDate flag
                        // blocks such checks.
                        _dateResetCount++;
                        System.Threading.Thread.Sleep(5000);
                        _isResettingDate = false;
                    });
                    th.Start();
                }
                else if (!_incorrectDateEventFired)
                {
                    // Once the rewinds are used up, a single IncorrectDate event is recorded and
                    // the flag stops all further date checks.
                    VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.IncorrectDate, elapsedMinutes, 0, null, null, null, null, null, null, null, null, null, null, null);
                    _incorrectDateEventFired = true;
                }
            }
            else
            {
                // Only accepted samples move the baseline, so after a jump the rewind target stays
                // at the last good time.
                _lastSimDate = simDate;
            }
        }

        /// <summary>
        /// Works out _dueDate and whether the sim time matches it. Gliders, and companies that do
        /// not force sim time, are exempt on new flights; resumed flights are always checked.
        /// </summary>
        public override void CheckStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {

            if (_isGlider && resumeDueAircraft == null)
            {
                CanAutoSet = false;
                ShouldAutoSet = false;
                Message = "Freely set date and time in the sim";
                MessageTooltip = null;
                IsValid = true;
                return;
            }

            if (!_forceTimeInSim && resumeDueAircraft == null)
            {
                CanAutoSet = false;
                ShouldAutoSet = false;
                Message = "Date check disabled";
                MessageTooltip = null;
                IsValid = true;
                return;
            }

            // With the XPlaneSimSelected and XPlaneRemoteComputer flags set, autoset is turned
            // off. CanAutoSet is cleared first, so the forced ShouldAutoSet=false is not saved as
            // the user's choice.
            if (VMFlightTracking2.Instance.XPlaneSimSelected && LocalConf.Current.XPlaneRemoteComputer)
            {
                this.CanAutoSet = false;
                this.ShouldAutoSet = false;
                this.AutoSetDisabledTooltip = "Autoset option disabled when using XPlane remote connection.";
            }
            else
            {
                this.CanAutoSet = true;
            }

            // we get the date in the sim
            var simDate = simAircraft.FSZuluTime;
            // Sets the baseline for in-flight jump detection to the sim time seen at the check.
            _lastSimDate = simDate;

            if (resumeDueAircraft != null)
            {
                // A resumed flight must continue at the sim time that was saved when it stopped.
                _dueDate = resumeDueAircraft.FSZuluTime;
                ForceSetOffset = false;
            }
            else
            {
                // we init the server date last update if needed 
                TimeSpan timeSpanFromLastUpdate = DateTime.UtcNow - _serverDateLastUpdate;

                // The server time is fetched at most once every 15 seconds; within that window the
                // earlier value is reused as is.
                if (timeSpanFromLastUpdate.TotalSeconds > 15)
                {
                    _serverDate = GlobalData.Instance.SoapClient.GetUTCDateTime(GlobalData.Instance.AccessParams);
                    _serverDateLastUpdate = DateTime.UtcNow;
                }

                // A freelance route takes precedence over a regular route. Both are ignored when
                // DisableTimeSynchronizationForRoutes is set, which falls back to server time.
                var m_freelance = _missions.FirstOrDefault(m => m.FreelanceRouteFlight != null);
                var m_schedule = _missions.FirstOrDefault(m => m.RegularRouteFlight != null);

                if (m_freelance != null
                    && !LocalConf.Current.DisableTimeSynchronizationForRoutes)
                {
                    // Order for freelance routes: the last engine-off time of the route first,
                    // then the route's departure hour on the server's UTC day, then server time
                    // plus the flight's offset.
                    if (m_freelance.FreelanceRouteFlight.LastFlightEngineOffTime != null)
                    {
                        _dueDate = m_freelance.FreelanceRouteFlight.LastFlightEngineOffTime.Value;
                        ForceSetOffset = true;
                    }
                    else if (_flight.UseFreelanceRouteSchedule)
                    {
                        // For example, a server time of 14:37 with DepartureTimeUTCHours 9.5 gives
                        // midnight of that same day plus 9.5 h, which is 09:30.
                        _dueDate = new DateTime(_serverDate.Year, _serverDate.Month, _serverDate.Day).AddHours(m_freelance.FreelanceRouteFlight.DepartureTimeUTCHours);
                        ForceSetOffset = true;
                    }
                    else
                    {
                        // TimeOffset is added as hours to the server UTC time.
                        _dueDate = _serverDate.AddHours(_flight.TimeOffset);
                        ForceSetOffset = false;
                    }
                }
                else if (m_schedule != null
                    && !LocalConf.Current.DisableTimeSynchronizationForRoutes)
                {
                    if (m_schedule.RegularRouteFlight.LastFlightEngineOffTime != null)
                    {
                        _dueDate = m_schedule.RegularRouteFlight.LastFlightEngineOffTime.Value;
                    }
                    else
                    {
                        _dueDate = m_schedule.RegularRouteFlight.DepartureDate;
                    }
                    // Regular routes always set ForceSetOffset, whether the due time comes from
                    // the last engine-off time or from the DepartureDate.
                    ForceSetOffset = true;
                }
                else
                {
                    // Default when no route applies: server UTC time plus the flight's TimeOffset
                    // in hours.
                    _dueDate = _serverDate.AddHours(_flight.TimeOffset);
                    ForceSetOffset = false;
                }
            }

            // we check
            var isResume = resumeDueAircraft != null;
            // With autoset, the condition counts as valid whatever the sim shows, because AutoSet
            // writes the due time.
            IsValid = ShouldAutoSet || CheckFlightDepartureDate(simDate, _dueDate, isResume);
            string simDateStr = simDate.ToString("HH:mm (MM/dd)");
            string dueDateStr = _dueDate.ToString("HH:mm (MM/dd)");

            if (ShouldAutoSet)
            {
                // In autoset mode only the due time is shown, because the current sim time will be
                // overwritten.
                Message = string.Format("Sim: Autoset / Due : {1}", simDateStr, dueDateStr);
            }
            else
            {
                Message = string.Format("Sim: {0} / Due : {1}", simDateStr, dueDateStr);
            }

            string simDateLongStr = simDate.ToLongDateString() + " " + simDate.ToShortTimeString();
            string dueDateLongStr = _dueDate.ToLongDateString() + " " + _dueDate.ToShortTimeString();
            // The tooltip repeats both times with the long date and short time formats of the
            // current culture.
            MessageTooltip = string.Format("Sim: {0} / Due: {1}", simDateLongStr, dueDateLongStr);
        }

        /// <summary>
        /// Depends on _dueDate computed by an earlier CheckStartFlight. For exempt flights it only
        /// sets the baseline for jump detection.
        /// </summary>
        public override void EnsureStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            // Gliders have full freedom when starting flight
            if (_isGlider && resumeDueAircraft == null)
            {
                _lastSimDate = simAircraft.FSZuluTime;
                return;
            }
            
            if (!_forceTimeInSim && resumeDueAircraft == null)
            {
                _lastSimDate = simAircraft.FSZuluTime;
                return;
            }

            var simDate = simAircraft.FSZuluTime;
            var elapsedMinutes = (simDate - _dueDate).TotalMinutes;

            // The baseline is set before the check, so jump detection starts from the sim time at
            // departure.
            _lastSimDate = simDate;

            var isResume = resumeDueAircraft != null;

            // A sim time outside the ±5 minute window stops the start with an exception.
            if (!CheckFlightDepartureDate(simDate, _dueDate, isResume))
            {
                throw new Exception("Wrong date and time in simulator, you need to set date and time manually in your simulator.");
            }
        }

        /// <summary>
        /// Returns false while no sim connector exists. Otherwise it accepts a sim time within 5
        /// minutes either side of the due time, with both ends included.
        /// </summary>
        private bool CheckFlightDepartureDate(DateTime simDate, DateTime dueDate, bool isResume)
        {
            if (GlobalData.Instance.SimLinkManager.SimConnector == null)
                return false;

            // For example, due 10:00 and sim 10:04 gives 4, which is accepted; sim 10:06 gives 6,
            // which is rejected.
            var elapsedMinutes = (simDate - dueDate).TotalMinutes;

            // 5 minutes error margin, we keep from -5 minute to +5 minutes
            if (-5 <= elapsedMinutes && elapsedMinutes <= 5)
                return true;

            return false;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Only a user change made while autoset is allowed is saved. Changes forced while
            // CanAutoSet is false leave the stored preference as it was.
            if (propertyName == "ShouldAutoSet" && this.CanAutoSet)
            {
                LocalConf.Current.FlightTrackingAutoSetDate = ShouldAutoSet;
                LocalConf.Current.Save(false);
            }
        }

    }

    /// <summary>
    /// Fuel condition: checks loaded gallons against the due amount at start, then watches for fuel
    /// added or removed during the flight.
    /// </summary>
    public class TrackConditionFuel : TrackConditionBase
    {
        /// <summary>
        /// Set when the due fuel exceeds the total capacity reported by the sim addon.
        /// </summary>
        private bool _showFuelCappedBecauseOfAddon;
        private string _fuelCappedBecauseOfAddonDisplay;
        private string _messageKg;

        public bool ShowFuelCappedBecauseOfAddon
        {
            get { return _showFuelCappedBecauseOfAddon; }
            set { _showFuelCappedBecauseOfAddon = value; OnPropertyChanged("ShowFuelCappedBecauseOfAddon"); }
        }

        public string FuelCappedBecauseOfAddonDisplay
        {
            get { return _fuelCappedBecauseOfAddonDisplay; }
            set { _fuelCappedBecauseOfAddonDisplay = value; OnPropertyChanged("FuelCappedBecauseOfAddonDisplay"); }
        }

        // message payload in kg
        public string MessageKg
        {
            get { return _messageKg; }
            set { _messageKg = value; OnPropertyChanged("MessageKg"); }
        }

 
        public VMRefuel VMRefuel { get; set; }
        /// <summary>
        /// Due fuel from the last CheckStartFlight, either the resumed amount or the aircraft's
        /// planned amount.
        /// </summary>
        public double DueGallons { get; set; }
        /// <summary>
        /// Fuel total accepted at the last in-flight check; the next sample is compared with it.
        /// </summary>
        private double _lastFuelTotalGallons;
        /// <summary>
        /// Copy of the tank levels taken at the last accepted sample, written back when an
        /// incoherent reading is seen.
        /// </summary>
        private List<SimFuelTank> _lastFuelTanks;
        private FlightTracker _tracker;
        private List<Cargo> _cargos;
        private bool _disableFuelCheck;
        /// <summary>
        /// Rewrites in a row without an accepted sample; reset to 0 whenever a sample passes.
        /// </summary>
        private int _retryCount;

        private const int MAX_RETRY_COUNT = 3;

        public TrackConditionFuel(FlightTracker tracker, Aircraft aircraft, List<Cargo> cargos)
        {
            _lastFuelTanks = new List<SimFuelTank>();
            _cargos = cargos;
            _tracker = tracker;
            Name = "Fuel";
            // CanAutoSet is still false here, so this read from LocalConf is not written straight
            // back by the OnPropertyChanged override.
            ShouldAutoSet = LocalConf.Current.FlightTrackingAutoSetFuel;

            if (VMFlightTracking2.Instance.XPlaneSimSelected && LocalConf.Current.XPlaneRemoteComputer)
            {
                this.CanAutoSet = false;
                this.ShouldAutoSet = false;
                this.AutoSetDisabledTooltip = "Autoset option disabled when using XPlane remote connection.";
            }
            else
            {
                this.CanAutoSet = true;
            }

            this.VMRefuel = new VMRefuel(tracker, aircraft);

            // For the aircraft types listed in ComputeDisableFuelCheck, the check is off for good:
            // the condition is valid from the start and autoset is turned off.
            ComputeDisableFuelCheck(aircraft);
            if (_disableFuelCheck)
            {
                this.CanAutoSet = false;
                this.ShouldAutoSet = false;
                IsValid = true;
            }
        }

        /// <summary>
        /// Matches AircraftTypeId against fixed type ids and, on a match, disables the check with a
        /// message that still shows the due gallons. A null aircraft leaves the check enabled.
        /// </summary>
        private void ComputeDisableFuelCheck(Aircraft aircraft)
        {
            // A380 default buggy -> we disable fuel check
            if (aircraft?.AircraftTypeId == new Guid("0b3bf33f-6d4e-45a4-9848-a9a5b264fad1"))
            {
                _disableFuelCheck = true;
                Message = string.Format("Fuel check disabled for FBW A380 (due: {0:N0} gals)", aircraft.fuelTotalGallons);
                return;
            }

            // A2A comanche can't loadload fuel -> we disable fuel check
            if (aircraft?.AircraftTypeId == new Guid("57e8075f-7f80-4fa1-8391-fb24b980ef09"))
            {
                _disableFuelCheck = true;
                Message = string.Format("Fuel check disabled for A2A Comanche. (due: {0:N0} gals)", aircraft.fuelTotalGallons);
                return;
            }

            // A2A A388RR can't loadload fuel -> we disable fuel check
            if (aircraft?.AircraftTypeId == new Guid("087c4e60-3cd0-41f4-a240-673209c7fc43 "))
            {
                _disableFuelCheck = true;
                Message = string.Format("Fuel check disabled for A388. (due: {0:N0} gals)", aircraft.fuelTotalGallons);
                return;
            }
        }

        /// <summary>
        /// Writes the tank levels from VMAddonFuelAndBalance into the sim. The aircraft and status
        /// arguments are not used.
        /// </summary>
        public override void AutoSet(ISimConnector simConnector, Aircraft aircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            var finalFuelTanks = _tracker.VMAddonFuelAndBalance.GetFuelTanks();

            simConnector.WriteFuel(finalFuelTanks);
        }

        /// <summary>
        /// Skipped for disabled checks and for aircraft types that allow refuelling in flight.
        /// </summary>
        public override void EnsureDuringFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            // If refueling is allowed, we don't check refueling during flight
            if (_disableFuelCheck || startDueAircraft.AircraftType.AllowRefuelingDuringFlight)
                return;

            // The in-flight check uses the same capacity-based window as the start check, centred
            // on the last accepted total. For example, with a capacity of 200 the margin is 10, so
            // from 100 a reading of 108 passes and 115 fails.
            var fuelDiff = simAircraft.FuelTotalGallons - this._lastFuelTotalGallons;
            var isFuelOk = CheckStartFlightFuelValid(simAircraft, _lastFuelTotalGallons);
            var fuelDiffGallons = simAircraft.FuelTotalGallons - _lastFuelTotalGallons;

            // When the refuel feature is enabled, added fuel is handed to VMRefuel rather than
            // treated as an error.
            if (!isFuelOk && this.VMRefuel.IsEnabled && fuelDiffGallons > 0)
            {
                // For Prepar3d only autorefuel can add
                this.VMRefuel.UseFuel(fuelDiffGallons);
            }
            else if(!isFuelOk)
            {
                // incoherent value on fuel auto set, we try to rewrite
                if (ShouldAutoSet && _retryCount < MAX_RETRY_COUNT && _lastFuelTanks != null && _lastFuelTanks.Count > 0)
                {
                    // With autoset on, an out-of-window reading is treated as a failed write: the
                    // saved tanks are rewritten up to three times. The method returns without
                    // moving the baseline, so the next sample is compared with the same total.
                    _retryCount++;
                    VMFlightTracking2.Instance.Tracker.AddFlightEvent(FlightEventType.Message, 0, 0, String.Format("Incoherent fuel detected (delta: {0:N1} gals), automatic fuel rewrite (try {1}/{2})", fuelDiffGallons, _retryCount, MAX_RETRY_COUNT), null, null, null, null, null, null, null, null, null, null);
                    VMFlightTracking2.Instance.Tracker.SimConnector.WriteFuel(_lastFuelTanks);
                    return;
                }
                else
                {
                    // After the retries are used up, or when autoset is off, the flight is
                    // rejected with the signed change in gallons.
                    if (fuelDiff > 0)
                    {
                        throw new Exception(string.Format("{0:N1} gallons of fuel added during the flight.", fuelDiff));
                    }
                    else
                    {
                        throw new Exception(string.Format("{0:N1} gallons of fuel removed during the flight.", Math.Abs(fuelDiff)));
                    }
                }
            }

                // Reached when the sample passed or the added fuel went to VMRefuel, so the new
                // total becomes the baseline.
                _lastFuelTotalGallons = simAircraft.FuelTotalGallons;

            // The tank levels are read again so that a later rewrite restores this accepted state.
            List<SimFuelTank> tanksQuantity = VMFlightTracking2.Instance.Tracker.SimConnector.ReadAircraftAddon().FuelTanks;
            
            _lastFuelTanks.Clear();

            // _lastFuelTanks = tanksQuantity doesn't copy the list, we need to create a new list and copy tank by tank
            foreach (var item in tanksQuantity)
            {
                // Each tank is copied into a new SimFuelTank, so later changes to the objects
                // returned by the connector do not affect the snapshot.
                _lastFuelTanks.Add(new SimFuelTank() { Capacity = item.Capacity, FuelPercent = item.FuelPercent, Name = item.Name, SimOrder = item.SimOrder });
            }

            // A passing sample starts the retry budget again.
            _retryCount = 0;
            
            // In case of autorefueling, we check if we need to add fuel
            VMRefuel.AutoRefuelIfNeeded(simAircraft);
         }

        /// <summary>
        /// Computes the due gallons, the capacity warning and the display messages. Disabled checks
        /// return at once and stay valid from the constructor.
        /// </summary>
        public override void CheckStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            if (_disableFuelCheck)
                return;

            if (VMFlightTracking2.Instance.XPlaneSimSelected && LocalConf.Current.XPlaneRemoteComputer)
            {
                this.CanAutoSet = false;
                this.ShouldAutoSet = false;
                this.AutoSetDisabledTooltip = "Autoset option disabled when using XPlane remote connection.";
            }
            else
            {
                AircraftAddon addon = VMFlightTracking2.Instance.Tracker.TrackConditionModel.CurrentAddon;
                // An addon flagged DisableAutoSetFuel turns autoset off. ShouldAutoSet follows the
                // saved preference only when autoset is allowed.
                this.CanAutoSet = addon == null || addon.DisableAutoSetFuel == false;
                this.ShouldAutoSet = CanAutoSet && LocalConf.Current.FlightTrackingAutoSetFuel;
                if (!CanAutoSet)
                {
                    AutoSetDisabledTooltip = "Addon not compatible with official SimConnect loading. Payload autoset disabled. You need to manually fill the aircraft in your simulator.";
                }
            }

            // A resume expects the fuel saved at the stop; a new flight expects the aircraft's
            // planned fuel.
            var dueGallons = 0.0;
            if (resumeDueAircraft != null)
            {
                dueGallons = resumeDueAircraft.FuelTotalGallons;
            }
            else
            {
                dueGallons = startDueAircraft.fuelTotalGallons;
            }

            // we get the Addon data
            var simAircraftAddon = GlobalData.Instance.SimLinkManager.SimConnector.ReadAircraftAddon();

            // Warns when the addon cannot hold the due fuel; the validity window below is widened
            // for this case.
            if (dueGallons > simAircraftAddon.FuelTotalCapacity)
            {
                ShowFuelCappedBecauseOfAddon = true;
                FuelCappedBecauseOfAddonDisplay = String.Format("Your addon has a maximum fuel capacity of {0:N0} gallons, you cannot load more in this addon.", simAircraftAddon.FuelTotalCapacity);
            }
            else
            {
                ShowFuelCappedBecauseOfAddon = false;
                FuelCappedBecauseOfAddonDisplay = null;
            }

            this.DueGallons = dueGallons;
            // Both amounts are converted with FuelGallonsToLbs for the aircraft's fuel type and
            // then formatted through WeightConverter for MessageKg.
            double dueKg = SharedFormulae.FuelGallonsToLbs(startDueAircraft.AircraftType.fuelType, simAircraft.FuelTotalGallons);
            double realKg = SharedFormulae.FuelGallonsToLbs(startDueAircraft.AircraftType.fuelType, this.DueGallons);

           

            // response
            IsValid = ShouldAutoSet || CheckStartFlightFuelValid(simAircraft, this.DueGallons);
            // With autoset, the condition counts as valid whatever the sim shows, because AutoSet
            // writes the tanks.
            if (ShouldAutoSet)
            {
                Message = string.Format("Sim: Autoset / Due : {1:N2} gals", simAircraft.FuelTotalGallons, dueGallons);
                MessageKg = "Sim: Autoset / Due : " + WeightConverter.Convert(realKg);

            }
            else
            {
                Message = string.Format("Sim: {0:N2} / Due : {1:N2} gals", simAircraft.FuelTotalGallons, dueGallons);
                MessageKg = "Sim: " + WeightConverter.Convert(dueKg) + " / Due : " + WeightConverter.Convert(realKg);
            }
        }

        /// <summary>
        /// The start is rejected when loaded fuel is outside the window; on success the loaded
        /// total becomes the baseline for the in-flight checks.
        /// </summary>
        public override void EnsureStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            if (_disableFuelCheck)
                return;

            var dueGallons = 0.0;
            if (resumeDueAircraft != null)
            {
                dueGallons = resumeDueAircraft.FuelTotalGallons;
            }
            else
            {
                dueGallons = startDueAircraft.fuelTotalGallons;
            }
            
            if (CheckStartFlightFuelValid(simAircraft, dueGallons))
            {
                _lastFuelTotalGallons = simAircraft.FuelTotalGallons;
            }
            else
            {
                throw new Exception(String.Format("Loaded fuel is greater than due fuel ({0:N0} gallons instead of {1:N0})", (double)simAircraft.FuelTotalGallons, dueGallons));
            }
        }

        /// <summary>
        /// Accepts loaded fuel within ±5% of the addon's total capacity around dueGallons. The
        /// addon data is read from the sim on every call.
        /// </summary>
        private bool CheckStartFlightFuelValid(SimAircraftStatus simAircraft, double dueGallons)
        {
            SimAircraftAddon simAircraftAddon = GlobalData.Instance.SimLinkManager.SimConnector.ReadAircraftAddon();

            var margin = simAircraftAddon.FuelTotalCapacity * 0.05;
            var min = dueGallons - margin;
            var max = dueGallons + margin;

            // When capacity is below the lower bound, that bound drops to capacity minus the
            // margin. For example, capacity 100 and due 150 gives margin 5, min 95 and max 155, so
            // a full tank of 100 passes.
            if (simAircraftAddon.FuelTotalCapacity < min)
            {
                min = simAircraftAddon.FuelTotalCapacity - margin;
            }

            var loaded = simAircraft.FuelTotalGallons;
            if (min <= loaded && loaded <= max)
            {
                return true;
            }

            return false; 
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Only a user change made while autoset is allowed is saved; forced changes while
            // CanAutoSet is false do not overwrite the stored fuel preference.
            if (propertyName == "ShouldAutoSet" && this.CanAutoSet)
            {
                LocalConf.Current.FlightTrackingAutoSetFuel = ShouldAutoSet;
                LocalConf.Current.Save(false);
            }
        }
    }
}
