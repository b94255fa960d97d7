/*
 * Turns each simulator aircraft-status sample into payload damage for the cargos and charters on a
 * flight. The outer view model wraps each payload in a PayloadTracker and passes every
 * SimAircraftStatus to each tracker's Compute. It merges the returned damage records into one
 * DamagedPayload flight event per damage type and exposes an instruction string and an altitude
 * indicator for the UI. Each tracker keeps its own excursion state for bank, pitch, g-force, radio
 * altitude and distance from the direct route. It lowers the Condition of its Cargo or Charter
 * object in place and reports messages through its parent, a websocket channel and the simulator.
 * Resume rebuilds conditions from already recorded damage events before tracking continues.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using static BrariTec.Client.EventTrackerDamagedPayloads;

namespace BrariTec.Client
{
    /// <summary>
    /// Holds the payload trackers and the values bound by the UI; every tracker keeps a reference
    /// back to this object and writes its messages into Instruction.
    /// </summary>
    public class EventTrackerDamagedPayloads : BaseViewModel
    {
        /// <summary>
        /// Seconds spent above a payload's radio-altitude limit before damage begins; once damage
        /// has begun, it is also the interval between altitude damage reports.
        /// </summary>
        public const int ALTITUDE_DELAY_SECS = 20;
        /// <summary>
        /// Seconds spent off the direct route before damage begins; once damage has begun, it is
        /// also the interval between corridor damage reports.
        /// </summary>
        public const int CORRIDOR_DELAY_SECS = 60;
        /// <summary>
        /// Channel key sent with every instruction pushed to VMFlightTracking2.Instance.
        /// </summary>
        private const string WEB_SOCKET_ID = "damaged_payload";
        /// <summary>
        /// Holds the most recent message from any tracker; each SetInstruction call overwrites it,
        /// so earlier messages from the same sample are lost.
        /// </summary>
        public string Instruction
        {
            get { return _instruction; }
            set
            {
                _instruction = value;
                OnPropertyChanged("Instruction");
            }
        }
        /// <summary>
        /// True when at least one payload, enabled or not, has an altitude limit; it is recomputed
        /// only by runs of Compute that are not skipped on the ground.
        /// </summary>
        public bool ShowAGLBig
        {
            get { return _showAGLBig; }
            set
            {
                _showAGLBig = value;
                OnPropertyChanged("ShowAGLBig");
            }
        }
        /// <summary>
        /// Color as a string; it is refreshed only while ShowAGLBig is true, so it keeps its last
        /// value when no payload has an altitude limit.
        /// </summary>
        public string AGLBigColor
        {
            get { return _aglBigColor; }
            set
            {
                _aglBigColor = value;
                OnPropertyChanged("AGLBigColor");
            }
        }

        
        /// <summary>
        /// One-shot flag that lets the next Compute run even when the aircraft is stopped on the
        /// ground; that run clears it.
        /// </summary>
        private bool _computeStartTrackingWithEngineOn;

        public List<PayloadTracker> Payloads { get; set; }
        private string _instruction;
        private bool _showAGLBig;
        private string _aglBigColor;
        /// <summary>
        /// Receives the merged DamagedPayload events that Compute produces.
        /// </summary>
        private FlightTracker _flightTracker;
        /// <summary>
        /// Cargos are added before charters, and each tracker keeps the same Cargo or Charter
        /// object that was passed in, so damage changes the Condition of those objects directly;
        /// both lists must be non-null.
        /// </summary>
        public EventTrackerDamagedPayloads(FlightTracker flightTracker,List<Cargo> cargos, List<Charter> charters)
        {
            _flightTracker = flightTracker;
            Payloads = new List<PayloadTracker>();
            Payloads.AddRange(cargos.Select(c => new PayloadTracker(c,this)));
            Payloads.AddRange(charters.Select(c => new PayloadTracker(c,this)));
        }
        /// <summary>
        /// A non-null cargoId takes precedence, and charterId is then ignored; an id that matches
        /// no payload changes nothing, and the match is made on the first payload with that id.
        /// </summary>
        public void TogglePayload(Guid? cargoId, Guid? charterId, bool enabled)
        {
            if (cargoId != null)
            {
                var foundPayload = Payloads.FirstOrDefault(p => p.Cargo?.Id == cargoId);
                if (foundPayload != null)
                {
                    foundPayload.Enabled = enabled;
                }
            }
            else if (charterId != null)
            {
                var foundPayload = Payloads.FirstOrDefault(p => p.Charter?.Id == charterId);
                if (foundPayload != null)
                {
                    foundPayload.Enabled = enabled;
                }
            }
        }
        /// <summary>
        /// Puts every payload back to the condition it had when its tracker was built, then replays
        /// all recorded DamagedPayload events so that the conditions match the flight so far.
        /// </summary>
        public void Resume(ObservableRangeCollection<FlightEventPoint> flightEvents)
        {
            foreach(var payload in Payloads)
            {
                // Without this reset, a second call would subtract the same recorded deltas again.
                payload.Reset();
            }
            var damagedPayloadEvents = flightEvents.Where(e => e.Event == FlightEventType.DamagedPayload).ToList();
            foreach (var flightEvent in damagedPayloadEvents)
            {
                var damagedPayloadEventData = flightEvent.DamagedPayloadEventData;
                if (damagedPayloadEventData != null)
                {
                    foreach (var payload in damagedPayloadEventData.DamagedPayloads)
                    {
                        PayloadTracker foundPayload = null;
                        // A record names either a cargo or a charter; the cargo id is checked
                        // first, as in TogglePayload.
                        if (payload.CargoId != null)
                        {
                            foundPayload = Payloads.FirstOrDefault(p => p.Cargo?.Id == payload.CargoId);
                            if (foundPayload != null)
                            {
                                // The delta is subtracted as recorded, without the negative-delta
                                // and zero-floor handling of ApplyDeltaCondition; records whose id
                                // matches no payload are skipped.
                                foundPayload.Cargo.Condition = foundPayload.Cargo.Condition - payload.DeltaCondition;
                            }
                        }
                        else if (payload.CharterId != null)
                        {
                            foundPayload = Payloads.FirstOrDefault(p => p.Charter?.Id == payload.CharterId);
                            if (foundPayload != null)
                            {
                                foundPayload.Charter.Condition = foundPayload.Charter.Condition - payload.DeltaCondition;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Called once for each simulator sample: it runs every tracker, publishes the damage they
        /// report and then updates the altitude indicator.
        /// </summary>
        public void Compute(SimAircraftStatus e)
        {
            // A stationary aircraft on the ground is not tracked at all, and ShowAGLBig and
            // AGLBigColor also stay unchanged; the engine-on flag lets exactly one such sample
            // through.
            if (e.PlaneOnGround == true && e.GroundSpeed < 10 && _computeStartTrackingWithEngineOn == false)
            {
                return;
            }
            else if (_computeStartTrackingWithEngineOn == true)
            {
                _computeStartTrackingWithEngineOn = false;
            }
            List<DamagedPayloadEventData> newFlightEvents = new List<DamagedPayloadEventData>();
            foreach (var payload in Payloads)
            {
                // Disabled trackers return an empty list, so they add nothing here.
                newFlightEvents.AddRange(payload.Compute(e));
            }
            if (newFlightEvents.Count > 0)
            {
                // Records are grouped by damage type; for example, if two payloads both report
                // Bank in the same sample, one Bank event carries both DamagedPayload records.
                var groups = newFlightEvents.GroupBy(ev => ev.Type);
                foreach (var group in groups)
                {
                    var damagedPayloadType = group.Key;
                    // TypeMaxValue is taken from the first record of the group only, so the other
                    // payloads' peak values are not carried into the event.
                    var anyItem = group.First();
                    DamagedPayloadEventData flightEventData = new DamagedPayloadEventData()
                    {
                        Type = damagedPayloadType,
                        TypeMaxValue = anyItem.TypeMaxValue,
                        DamagedPayloads = group.SelectMany(g => g.DamagedPayloads).ToList()
                    };
                    // One flight event is added per damage type present in this sample; samples
                    // without damage add none.
                    _flightTracker.AddFlightEvent(FlightEventType.DamagedPayload, 0, 0, null, flightEventData);
                }
            }
            ShowAGLBig = Payloads.Any(p => p.MaxAltitudeInFeet.HasValue);
            if (ShowAGLBig == true)
            {
                // The lowest limit among the payloads controls the indicator; with limits of 1000
                // ft and 500 ft, the color turns red above 500 ft.
                var minAltitude = Payloads.Where(p => p.MaxAltitudeInFeet.HasValue).Min(p => p.MaxAltitudeInFeet.Value);
                if (e.RadioAltitude > minAltitude)
                {
                    AGLBigColor = ConstPalette.OA_Rouge.ToString();
                }
                else
                {
                    AGLBigColor = System.Windows.Media.Colors.White.ToString();
                }
            }
        }
        /// <summary>
        /// Arms the one-time engine-on penalty on every tracker and makes sure the next Compute
        /// reaches them even if the aircraft is parked.
        /// </summary>
        public void ComputeStartTrackingWithEngineOn()
        {
            _computeStartTrackingWithEngineOn = true;
            foreach (var payload in Payloads)
            {
                payload.ComputeStartTrackingWithEngineOn = true;
            }
        }
        /// <summary>
        /// Follows one cargo or charter: it detects when flight values cross that payload's limits,
        /// turns each excursion into a condition loss and builds the matching damage record.
        /// </summary>
        public class PayloadTracker
        {
            public Charter Charter { get; set; }
            public Cargo Cargo { get; set; }
            /// <summary>
            /// A null limit turns off that check; the matching Compute method then returns null at
            /// once.
            /// </summary>
            public double? MaxBank { get; set; }
            public double? MaxPitch { get; set; }
            public double? MaxGForce { get; set; }
            public double? MaxAltitudeInFeet { get; set; }
            public double? MaxCorridorInNM { get; set; }
            /// <summary>
            /// Set to true by both constructors; TogglePayload changes it, and a disabled tracker
            /// neither updates excursion state nor applies damage.
            /// </summary>
            public bool Enabled { get; set; }
            #region privates
            /// <summary>
            /// Replaced by the payload's Condition in both constructors; Reset restores the payload
            /// to this value.
            /// </summary>
            private double? _initialCondition = 1;
            private bool _bankStarted = false;
            private bool _pitchStarted = false;
            private bool _gforceStarted = false;
            private bool _altitudeStarted = false;
            private bool _corridorStarted = false;
            /// <summary>
            /// Becomes true once ALTITUDE_DELAY_SECS have passed above the limit; from then on,
            /// damage is applied whenever a report falls due.
            /// </summary>
            private bool _altitudeStartDeteriorate = false;
            private bool _corridorStartDeteriorate = false;
            /// <summary>
            /// Start times come from the simulator's zulu time, so all durations are in simulator
            /// time.
            /// </summary>
            private DateTime _bankStartDate = DateTime.MinValue;
            private DateTime _pitchStartDate = DateTime.MinValue;
            private DateTime _gforceStartDate = DateTime.MinValue;
            private DateTime _altitudeStartDate = DateTime.MinValue;
            private DateTime _corridorStartDate = DateTime.MinValue;
            private DateTime _altitudeLastDeterioration = DateTime.MinValue;
            private DateTime _corridorLastDeterioration = DateTime.MinValue;
            /// <summary>
            /// Peak absolute values seen during the current excursion; each one is reset when a new
            /// excursion starts and reported as TypeMaxValue.
            /// </summary>
            private double _maxDetectedBank = 0;
            private double _maxDetectedPitch = 0;
            private double _maxDetectedGforce = 0;
            private double _maxDetectedAltitude = 0;
            private double _maxDetectedCorridor = 0;
            private string _payloadName;
            /// <summary>
            /// Cleared only after the penalty is applied, so a disabled tracker keeps the flag
            /// until it is enabled again.
            /// </summary>
            public bool ComputeStartTrackingWithEngineOn { get; set; }
            /// <summary>
            /// Stops the broken sound from playing more than once per tracker; a payload that
            /// starts at zero condition never plays it.
            /// </summary>
            private bool _brokenSoundFired;
            #endregion privates
            private EventTrackerDamagedPayloads _parent;
            /// <summary>
            /// Copies the cargo's limits, name and starting condition; the limits are read only
            /// here, so later changes on the Cargo object are not seen.
            /// </summary>
            public PayloadTracker(Cargo cargo, EventTrackerDamagedPayloads parent)
            {
                _initialCondition = cargo.Condition;
                _parent= parent;
                this.Enabled = true;
                this.Cargo = cargo;
                this.MaxBank = cargo.MaxBank;
                this.MaxPitch = cargo.MaxPitch;
                this.MaxGForce = cargo.MaxGForce;
                this.MaxAltitudeInFeet = cargo.MaxAltitudeInFeet;
                this.MaxCorridorInNM = cargo.MaxCorridorInNM;
                this._payloadName = cargo.Description;
                if (cargo.Condition == 0)
                {
                    this._brokenSoundFired = true;
                }
            }

            /// <summary>
            /// Same setup as the cargo constructor, using the charter's limits, name and condition.
            /// </summary>
            public PayloadTracker(Charter charter, EventTrackerDamagedPayloads parent)
            {
                _initialCondition = charter.Condition;
                _parent = parent;
                this.Enabled = true;
                this.Charter = charter;
                this.MaxBank = charter.MaxBank;
                this.MaxPitch = charter.MaxPitch;
                this.MaxGForce = charter.MaxGForce;
                this.MaxAltitudeInFeet = charter.MaxAltitudeInFeet;
                this.MaxCorridorInNM = charter.MaxCorridorInNM;
                this._payloadName = charter.Description;
                if (charter.Condition == 0)
                {
                    this._brokenSoundFired = true;
                }
            }
            /// <summary>
            /// Restores the starting condition on whichever payload object this tracker holds;
            /// excursion state and flags are not cleared.
            /// </summary>
            public void Reset()
            {
                if (Cargo != null)
                {
                    Cargo.Condition= _initialCondition;
                }
                if (Charter != null)
                {
                    Charter.Condition = _initialCondition;
                }
            }

            /// <summary>
            /// Returns the damage records for one sample; the list is empty when nothing ended or
            /// fell due.
            /// </summary>
            public List<DamagedPayloadEventData> Compute(SimAircraftStatus e)
            {
                List<DamagedPayloadEventData> payloadsEvent = new List<DamagedPayloadEventData>();
                if (Enabled == false)
                {
                    return payloadsEvent;
                }
                // All five checks run before the engine-on penalty, so each of their state
                // machines moves forward on every enabled sample.
                DamagedPayloadEventData resBank = ComputeBank(e);
                DamagedPayloadEventData resPitch = ComputePitch(e);
                DamagedPayloadEventData resGForce = ComputeGForce(e);
                DamagedPayloadEventData resAltitude = ComputeAltitude(e);
                DamagedPayloadEventData resCorridor = ComputeCorridor(e);
                // Applied once, to payloads that have a Condition value; because this condition
                // also runs after the five checks, the penalty lowers the condition after any
                // damage those checks applied.
                if (ComputeStartTrackingWithEngineOn == true && (Cargo?.Condition != null || Charter?.Condition != null))
                {
                    // A flat two-point loss; for example, a condition of 0.95 becomes 0.93.
                    double deltaCondition = 0.02;
                    double newCondition = ApplyDeltaCondition(deltaCondition);
                    payloadsEvent.Add(new DamagedPayloadEventData()
                    {
                        Type=DamagedPayloadType.StartTrackingWithEngineOn,
                        TypeMaxValue = _maxDetectedBank,
                        DamagedPayloads=new List<DamagedPayload>()
                        {
                            new DamagedPayload()
                            {
                                CargoId = Cargo?.Id,
                                CharterId=Charter?.Id,
                                DeltaCondition=deltaCondition,
                                DurationInSeconds=0,
                                NewCondition=newCondition,
                                PayloadName=_payloadName,
                            }
                        }
                    });
                    ComputeStartTrackingWithEngineOn = false;
                }
                if (resBank != null)
                {
                    payloadsEvent.Add(resBank);
                }
                if (resPitch != null)
                {
                    payloadsEvent.Add(resPitch);
                }
                if (resGForce != null)
                {
                    payloadsEvent.Add(resGForce);
                }
                if (resAltitude != null)
                {
                    payloadsEvent.Add(resAltitude);
                }
                if (resCorridor != null)
                {
                    payloadsEvent.Add(resCorridor);
                }
                return payloadsEvent;
            }
            /// <summary>
            /// Tracks one excursion beyond the bank limit and returns a damage record only in the
            /// sample where the bank comes back under the limit.
            /// </summary>
            private DamagedPayloadEventData ComputeBank(SimAircraftStatus e)
            {
                if (MaxBank == null)
                {
                    return null;
                }
                if (_bankStarted == false)
                {
                    // The start needs a bank strictly greater than the limit, and the end needs a
                    // bank strictly less, so an excursion never starts and ends in the same
                    // sample, and a bank exactly at the limit keeps the current state.
                    if (Math.Abs(e.Bank) > MaxBank.Value)
                    {
                        _bankStarted = true;
                        _bankStartDate = e.FSZuluTime;
                        _maxDetectedBank = 0;
                        Helper.PlaySound(GetPayloadStartDamagingSound(), true);
                        SetInstruction($"{_payloadName} is starting to deteriorate", MessageTypeEnum.Warning, DamagedPayloadType.Bank, false);
                    }
                }
                if (_bankStarted == true)
                {
                    if (_maxDetectedBank < Math.Abs(e.Bank))
                    {
                        _maxDetectedBank = Math.Abs(e.Bank);
                    }
                    if (Math.Abs(e.Bank) < MaxBank)
                    {
                        //stops tracking
                        _bankStarted = false;
                        // Whole seconds, truncated, since the excursion began; a minimum of 1
                        // means even a single-sample excursion causes damage.
                        int secs = (int)(e.FSZuluTime - _bankStartDate).TotalSeconds;
                        if (secs < 1)
                        {
                            secs = 1;
                        }
                        // The peak overshoot as a share of the limit, weighted by 3; for example,
                        // with MaxBank 30 and a peak of 45, excess = 0.5 × 3 = 1.5, giving 0.0025
                        // per second and a loss of 0.025 over 10 s.
                        double excess = ((_maxDetectedBank - MaxBank.Value) / MaxBank.Value) * 3;
                        //compute weighted damages by excess
                        var conditionSeconds = 0.001 * (1 + excess);
                        //damage over time
                        var deltaCondition = secs * conditionSeconds;
                        var newCondition = ApplyDeltaCondition(deltaCondition);
                        var data = new DamagedPayloadEventData() { Type = DamagedPayloadType.Bank, TypeMaxValue = _maxDetectedBank };
                        data.DamagedPayloads = new List<DamagedPayload>()
                        {
                            new DamagedPayload()
                            {
                                CargoId = Cargo?.Id,
                                CharterId=Charter?.Id,
                                DeltaCondition=deltaCondition,
                                DurationInSeconds=secs,
                                NewCondition=newCondition,
                                PayloadName=_payloadName,
                            }
                        };
                        SetInstruction($"{_payloadName} has now {newCondition:P2} integrity left", MessageTypeEnum.Info, DamagedPayloadType.Bank);
                        return data;
                    }
                }
                return null;
            }
            /// <summary>
            /// Same excursion logic and damage formula as ComputeBank, applied to the absolute
            /// pitch.
            /// </summary>
            private DamagedPayloadEventData ComputePitch(SimAircraftStatus e)
            {
                if (MaxPitch == null)
                {
                    return null;
                }
                if (_pitchStarted == false)
                {
                    if (Math.Abs(e.Pitch) > MaxPitch.Value)
                    {
                        _pitchStarted = true;
                        _pitchStartDate = e.FSZuluTime;
                        _maxDetectedPitch = 0;
                        Helper.PlaySound(GetPayloadStartDamagingSound(), true);
                        SetInstruction($"{_payloadName} is starting to deteriorate", MessageTypeEnum.Warning, DamagedPayloadType.Pitch,false);
                    }
                }
                if (_pitchStarted == true)
                {
                    if (_maxDetectedPitch < Math.Abs(e.Pitch))
                    {
                        _maxDetectedPitch = Math.Abs(e.Pitch);
                    }
                    if (Math.Abs(e.Pitch) < MaxPitch.Value)
                    {
                        //stops tracking
                        _pitchStarted = false;
                        int secs = (int)(e.FSZuluTime - _pitchStartDate).TotalSeconds;
                        if (secs < 1)
                        {
                            secs = 1;
                        }
                        double excess = ((_maxDetectedPitch - MaxPitch.Value) / MaxPitch.Value) * 3;
                        //compute weighted damages by excess
                        var conditionSeconds = 0.001 * (1 + excess);
                        //damage over time
                        var deltaCondition = secs * conditionSeconds;
                        var newCondition = ApplyDeltaCondition(deltaCondition);
                        var data = new DamagedPayloadEventData() { Type = DamagedPayloadType.Pitch, TypeMaxValue = _maxDetectedPitch };
                        data.DamagedPayloads = new List<DamagedPayload>()
                        {
                            new DamagedPayload()
                            {
                                CargoId = Cargo?.Id,
                                CharterId=Charter?.Id,
                                DeltaCondition=deltaCondition,
                                DurationInSeconds=secs,
                                NewCondition=newCondition,
                                PayloadName=_payloadName,
                            }
                        };
                        SetInstruction($"{_payloadName} has now {newCondition:P2} integrity left", MessageTypeEnum.Info, DamagedPayloadType.Pitch);
                        return data;
                    }
                }
                return null;
            }
            /// <summary>
            /// Tracks one g-force excursion; unlike bank and pitch, the damage does not depend on
            /// how long the excursion lasts.
            /// </summary>
            private DamagedPayloadEventData ComputeGForce(SimAircraftStatus e)
            {
                if (MaxGForce == null)
                {
                    return null;
                }
                //retrieves an absolute max gforce because negative means impact
                double maxGForce = e.GForce;
                // Negative g is doubled in size before the comparison; for example, -1.5 g counts
                // as 3.0 g.
                if (maxGForce < 0)
                {
                    maxGForce = Math.Abs(e.GForce) * 2;
                }
                if (_gforceStarted == false)
                {
                    // No sound or message is sent when a g-force excursion starts; the only
                    // message comes when it ends.
                    if (maxGForce > MaxGForce.Value)
                    {
                        _gforceStarted = true;
                        _gforceStartDate = e.FSZuluTime;
                        _maxDetectedGforce = 0;
                    }
                }
                if (_gforceStarted == true)
                {
                    if (_maxDetectedGforce < maxGForce)
                    {
                        _maxDetectedGforce = maxGForce;
                    }
                    if (maxGForce < MaxGForce.Value)
                    {
                        //stops tracking
                        _gforceStarted = false;
                        int secs = (int)(e.FSZuluTime - _gforceStartDate).TotalSeconds;
                        if (secs < 1)
                        {
                            secs = 1;
                        }
                        // With MaxGForce 2 and a peak of 3, excess = 0.5 × 3 = 1.5 and the rate is
                        // 0.0025; the fixed factor of 10 gives a loss of 0.025 whatever the value
                        // of secs.
                        double excess = ((_maxDetectedGforce - MaxGForce.Value) / MaxGForce.Value) * 3;
                        //compute weighted damages by excess
                        var conditionSeconds = 0.001 * (1 + excess);
                        var deltaCondition = 10 * conditionSeconds;
                        var newCondition = ApplyDeltaCondition(deltaCondition);
                        var data = new DamagedPayloadEventData() { Type = DamagedPayloadType.GForce, TypeMaxValue = _maxDetectedGforce };
                        data.DamagedPayloads = new List<DamagedPayload>()
                        {
                            new DamagedPayload()
                            {
                                CargoId = Cargo?.Id,
                                CharterId=Charter?.Id,
                                DeltaCondition=deltaCondition,
                                DurationInSeconds=secs,
                                NewCondition=newCondition,
                                PayloadName=_payloadName,
                            }
                        };
                        // The Error type makes SetInstruction play the start-damaging sound as
                        // well as show the limit text.
                        SetInstruction($"{_payloadName} has now {newCondition:P2} integrity left", MessageTypeEnum.Error, DamagedPayloadType.GForce);
                        return data;
                    }
                }
                return null;
            }
            /// <summary>
            /// Tracks time spent above the radio-altitude limit: a warning first, then damage in
            /// steps once the grace delay has passed, and a final step when the aircraft drops back
            /// below the limit.
            /// </summary>
            private DamagedPayloadEventData ComputeAltitude(SimAircraftStatus e)
            {
                if (MaxAltitudeInFeet == null)
                {
                    return null;
                }
                if (_altitudeStarted == false)
                {
                    if (e.RadioAltitude > MaxAltitudeInFeet.Value)
                    {
                        _altitudeStarted = true;
                        _altitudeStartDate = e.FSZuluTime;
                        // Starts far below any real altitude, so the first sample of the excursion
                        // always becomes the peak.
                        _maxDetectedAltitude = -500000;
                        _altitudeStartDeteriorate = false;
                        SetInstruction($"You are flying above the {MaxAltitudeInFeet}ft limit, {_payloadName} integrity will start deterioring in {ALTITUDE_DELAY_SECS} seconds", MessageTypeEnum.Warning, DamagedPayloadType.Altitude, false);
                        Helper.PlaySound("Resources\\Sounds\\poi_area_exited.mp3", true);
                    }
                }
                if (_altitudeStarted == true)
                {
                    int secs = (int)(e.FSZuluTime - _altitudeStartDate).TotalSeconds;
                    if (secs >= ALTITUDE_DELAY_SECS && _altitudeStartDeteriorate == false)
                    {
                        _altitudeStartDeteriorate = true;
                        // The step timer starts here, so the first damage report is due a further
                        // ALTITUDE_DELAY_SECS later, unless the aircraft drops below the limit
                        // first.
                        _altitudeLastDeterioration = e.FSZuluTime;
                        SetInstruction($"You are still flying above the {MaxAltitudeInFeet}ft limit, {_payloadName} integrity is deterioring", MessageTypeEnum.Error, DamagedPayloadType.Altitude, false);
                        Helper.PlaySound("Resources\\Sounds\\poi_area_exited.mp3", true);
                    }
                    if (_maxDetectedAltitude < e.RadioAltitude)
                    {
                        _maxDetectedAltitude = e.RadioAltitude;
                    }
                    if (_altitudeStartDeteriorate == true)
                    {
                        var secsToDeteriorate = (int)(e.FSZuluTime - _altitudeLastDeterioration).TotalSeconds;
                        // A report is due every ALTITUDE_DELAY_SECS, or at once when the aircraft
                        // goes back below the limit, which settles the time since the last report.
                        if (secsToDeteriorate >= ALTITUDE_DELAY_SECS || e.RadioAltitude < MaxAltitudeInFeet)
                        {
                            //damage every 3 seconds: increase of 1%
                            double deltaCondition = ((double)secsToDeteriorate / 3) / 100;
                            double newCondition = ApplyDeltaCondition(deltaCondition);
                            var data = new DamagedPayloadEventData() { Type = DamagedPayloadType.Altitude, TypeMaxValue = _maxDetectedAltitude };
                            data.DamagedPayloads = new List<DamagedPayload>()
                            {
                                new DamagedPayload()
                                {
                                    CargoId = Cargo?.Id,
                                    CharterId=Charter?.Id,
                                    DeltaCondition=deltaCondition,
                                    DurationInSeconds=secs,
                                    NewCondition=newCondition,
                                    PayloadName=_payloadName,
                                }
                            };
                            // Moves the step timer forward so the next delta counts only the
                            // seconds after this report.
                            _altitudeLastDeterioration = e.FSZuluTime;
                            if (e.RadioAltitude < MaxAltitudeInFeet.Value)
                            {
                                _altitudeStarted = false;
                                SetInstruction($"You are again below the {MaxAltitudeInFeet}ft limit, {_payloadName} has now {newCondition:P2} integrity left", MessageTypeEnum.Info, DamagedPayloadType.Altitude, false);
                                Helper.PlaySound("Resources\\Sounds\\poi_area_entered.mp3", true);
                                return data;
                            }
                            else
                            {
                                Helper.PlaySound("Resources\\Sounds\\poi_area_exited.mp3", true);
                                return data;
                            }
                        }
                    }
                    // Reached only before damage has begun, because once damage has begun, going
                    // below the limit returns above; the excursion therefore ends with no loss.
                    if (e.RadioAltitude < MaxAltitudeInFeet)
                    {
                        _altitudeStarted = false;
                        SetInstruction($"You are again below the {MaxAltitudeInFeet}ft limit, no damage on the payload", MessageTypeEnum.Success, DamagedPayloadType.Altitude, false);
                        Helper.PlaySound("Resources\\Sounds\\poi_area_entered.mp3", true);
                    }
                }
                return null;
            }
            /// <summary>
            /// Measures how far the aircraft has strayed from the direct departure-to-destination
            /// route, and applies the same delay-then-steps pattern as ComputeAltitude.
            /// </summary>
            private DamagedPayloadEventData ComputeCorridor(SimAircraftStatus e)
            {
                if (MaxCorridorInNM == null)
                {
                    return null;
                }
                // Uses the charter's airports when there is no cargo, so every tracker must hold
                // one of the two.
                var departure = this.Cargo != null ? this.Cargo.DepartureAirport : this.Charter.DepartureAirport;
                var destination = this.Cargo != null ? this.Cargo.DestinationAirport : this.Charter.DestinationAirport;
                double directDistanceInNM = Formulae.ComputeDistance(departure.Latitude, departure.Longitude, destination.Latitude, destination.Longitude);
                double a1 = Formulae.ComputeDistance(departure.Latitude, departure.Longitude, e.Latitude, e.Longitude);
                double a2 = Formulae.ComputeDistance(e.Latitude, e.Longitude, destination.Latitude, destination.Longitude);
                // Extra distance caused by passing through the current position; it is zero on the
                // route itself. For example, 60 NM + 50 NM against a direct distance of 100 NM
                // gives 10 NM.
                double diferentialInNM = a1 + a2 - directDistanceInNM;
                if (_corridorStarted == false)
                {
                    if (diferentialInNM > MaxCorridorInNM.Value)
                    {
                        _corridorStarted = true;
                        _corridorStartDate = e.FSZuluTime;
                        _maxDetectedCorridor = 0;
                        _corridorStartDeteriorate = false;
                        // Uses the default playSound, so the Warning type plays the
                        // will-start-damaging sound.
                        SetInstruction($"{_payloadName} will start deteriorating in {CORRIDOR_DELAY_SECS} seconds", MessageTypeEnum.Warning, DamagedPayloadType.Corridor);
                    }
                }
                if (_corridorStarted == true)
                {
                    int secs = (int)(e.FSZuluTime - _corridorStartDate).TotalSeconds;
                    if (secs >= CORRIDOR_DELAY_SECS && _corridorStartDeteriorate == false)
                    {
                        _corridorStartDeteriorate = true;
                        // As with altitude, the first damage step is due a further
                        // CORRIDOR_DELAY_SECS after damage begins.
                        _corridorLastDeterioration = e.FSZuluTime;
                        SetInstruction($"{_payloadName} is starting to deteriorate", MessageTypeEnum.Error, DamagedPayloadType.Corridor);
                    }
                    if (_maxDetectedCorridor < diferentialInNM)
                    {
                        _maxDetectedCorridor = diferentialInNM;
                    }
                    if (_corridorStartDeteriorate == true)
                    {
                        var secsToDeteriorate = (int)(e.FSZuluTime - _corridorLastDeterioration).TotalSeconds;
                        if (secsToDeteriorate >= CORRIDOR_DELAY_SECS || diferentialInNM < MaxCorridorInNM.Value)
                        {
                            //damage every 15 seconds: increase of 1%
                            double deltaCondition = ((double)secsToDeteriorate / 15) / 100;
                            double newCondition = ApplyDeltaCondition(deltaCondition);
                            var data = new DamagedPayloadEventData() { Type = DamagedPayloadType.Corridor, TypeMaxValue = _maxDetectedCorridor };
                            data.DamagedPayloads = new List<DamagedPayload>()
                            {
                                new DamagedPayload()
                                {
                                    CargoId = Cargo?.Id,
                                    CharterId=Charter?.Id,
                                    DeltaCondition=deltaCondition,
                                    DurationInSeconds=secs,
                                    NewCondition=newCondition,
                                    PayloadName=_payloadName,
                                }
                            };
                            _corridorLastDeterioration = e.FSZuluTime;
                            if (diferentialInNM < MaxCorridorInNM.Value)
                            {
                                _corridorStarted = false;
                                SetInstruction($"You are again in the corridor, {_payloadName} has now {newCondition:P2} integrity left", MessageTypeEnum.Info, DamagedPayloadType.Corridor);
                                return data;
                            }
                            else
                            {
                                Helper.PlaySound(GetPayloadStartDamagingSound(), true);
                                return data;
                            }
                        }
                    }
                    // Reached only before damage has begun, so coming back into the corridor at
                    // this stage causes no loss.
                    if (diferentialInNM < MaxCorridorInNM.Value)
                    {
                        _corridorStarted = false;
                        SetInstruction($"You are again in the corridor, no damage on the payload", MessageTypeEnum.Success, DamagedPayloadType.Corridor);
                    }
                }
                return null;
            }
            /// <summary>
            /// Subtracts a loss from the payload's Condition, keeps it at zero or above, and
            /// returns the new value that the damage records and messages report.
            /// </summary>
            private double ApplyDeltaCondition(double deltaCondition)
            {
                double condition = 0;
                // A negative delta is replaced by a full loss of 1; for example, -0.1 takes any
                // payload to 0.
                if (deltaCondition < 0)
                {
                    deltaCondition = 1;
                }
                if (this.Cargo != null)
                {
                    Cargo.Condition = Cargo.Condition - deltaCondition;
                    condition = Cargo.Condition.Value;
                }
                if (this.Charter != null)
                {
                   Charter.Condition = Charter.Condition - deltaCondition;
                    condition = Charter.Condition.Value;
                }
                // Keeps the stored Condition and the returned value at zero or above; for example,
                // 0.01 - 0.025 ends at 0.
                if (condition < 0)
                {
                    condition = 0;
                    if (this.Cargo != null)
                    {
                        Cargo.Condition = 0;
                    }
                    if (this.Charter != null)
                    {
                        Charter.Condition = 0;
                    }
                }
                // Plays on the first damage applied by this tracker, whatever condition is left.
                if (_brokenSoundFired == false)
                {
                    Helper.PlaySound("Resources\\Sounds\\payload_broken.mp3", true);
                    _brokenSoundFired = true;
                }
                return condition;
            }
            /// <summary>
            /// Plays a sound chosen by message type, adds a short label naming the limit involved,
            /// and sends the text to the parent, the websocket channel and the simulator.
            /// </summary>
            private void SetInstruction(string message, MessageTypeEnum type, DamagedPayloadType damageType, bool playSound = true)
            {
                var compacted  = "";
                if (playSound == true)
                {
                    switch (type)
                    {
                        case MessageTypeEnum.Info:
                            Helper.PlaySound("Resources\\Sounds\\ok2.mp3", true);
                            break;
                        case MessageTypeEnum.Success:
                            Helper.PlaySound("Resources\\Sounds\\ok2.mp3", true);
                            break;
                        case MessageTypeEnum.Warning:
                            Helper.PlaySound("Resources\\Sounds\\payload_will_start_damaging.mp3", true);
                            break;
                        case MessageTypeEnum.Error:
                            Helper.PlaySound(GetPayloadStartDamagingSound(), true);
                            break;
                    }
                }
                // Warnings and errors name the exceeded limit; info and success messages name only
                // the category.
                if (type==MessageTypeEnum.Error || type==MessageTypeEnum.Warning)
                {
                    switch (damageType)
                    {
                        case DamagedPayloadType.Bank:
                            compacted = $"Bank > {MaxBank:N0}°";
                            break;
                        case DamagedPayloadType.Pitch:
                            compacted = $"Pitch > {MaxPitch:N0}°";
                            break;
                        case DamagedPayloadType.GForce:
                            compacted = $"GForce > {MaxGForce:N2}";
                            break;
                        case DamagedPayloadType.Altitude:
                            compacted = $"Altitude > {MaxAltitudeInFeet:N0} ft";
                            break;
                        case DamagedPayloadType.Corridor:
                            compacted = $"Too far from the direct route";
                            break;
                    }
                }
                else
                {
                    // DamagedPayloadType.StartTrackingWithEngineOn has no case in either switch,
                    // so it would leave the label empty.
                    switch (damageType)
                    {
                        case DamagedPayloadType.Bank:
                            compacted = $"Bank";
                            break;
                        case DamagedPayloadType.Pitch:
                            compacted = $"Pitch";
                            break;
                        case DamagedPayloadType.GForce:
                            compacted = $"GForce";
                            break;
                        case DamagedPayloadType.Altitude:
                            compacted = $"Altitude";
                            break;
                        case DamagedPayloadType.Corridor:
                            compacted = $"Direct route";
                            break;
                    }
                }
                // For example, "Crate is starting to deteriorate (Bank > 30°)".
                var simpleInstruction = message + " (" + compacted + ")";
                _parent.Instruction = simpleInstruction;
                //warns websockets
                VMFlightTracking2.Instance.SetInstruction(WEB_SOCKET_ID, simpleInstruction,true);
                //shows a message in the sim client
                GlobalData.Instance.SimLinkManager.SimConnector.WriteMessage(simpleInstruction, type);
            }
            /// <summary>
            /// Chooses a damage sound: a fixed sound for a cargo with no incident or no passengers,
            /// and otherwise one of the passenger sounds.
            /// </summary>
            private string GetPayloadStartDamagingSound()
            {
                if (this.Cargo != null)
                {
                    if (this.Cargo.Incident == null || this.Cargo.Incident.PAXCount == 0)
                    {
                        return "Resources\\Sounds\\payload_start_damaging.mp3";
                    }
                }
                // The upper bound of Next is exclusive, so this picks one of the files numbered 1
                // to 7.
                int rndNumber = new Random().Next(1, 8);
                return $"Resources\\Sounds\\pax_fragile{rndNumber}.mp3";
            }
        }
    }
}
