/*
 * Shows the live loading of one aircraft: fuel, cargo and passengers each move from a start amount
 * to an end amount over a time window the server reports. Init fetches the aircraft and its
 * loading status once, sets the fuel gauge scale, then starts a one-second timer. Each tick
 * recomputes the three current amounts and their remaining minutes from elapsed time, with no
 * further server calls, so a server-side change made after Init is not seen. A per-phase flag
 * freezes each finished phase, and the timer stops once all three flags are set.
 */
using BrariTec.Api;
using System;
using System.Timers;

namespace BrariTec.Client
{
    public class VMAircraftLiveStatus : BaseViewModel
    {
        /// <summary>
        /// System.Timers.Timer raises Elapsed on a thread-pool thread, so the property setters in
        /// the tick handler raise change notices off the UI thread.
        /// </summary>
        private Timer _timer;
        private const int TIMER_INTERVAL_MS = 1000;

        private double _fuelIndicatorStep;
        public double FuelIndicatorStep
        {
            get { return _fuelIndicatorStep; }
            set
            {
                _fuelIndicatorStep = value;
                OnPropertyChanged("FuelIndicatorStep");
            }
        }

        private double _maxIndicator;
        public double MaxIndicator
        {
            get { return _maxIndicator; }
            set
            {
                _maxIndicator = value;
                OnPropertyChanged("MaxIndicator");
            }
        }

        /// <summary>
        /// Set once a phase reaches its end amount; a phase whose start or end time is missing
        /// never sets its flag, so the timer keeps ticking.
        /// </summary>
        private Boolean _fuelFinished;
        private Boolean _paxFinished;
        private Boolean _cargoFinished;
        private AircraftLoadingStatus _status;
        public AircraftLoadingStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                OnPropertyChanged("Status");
            }
        }

        private double _remainingTimeFuelMinutes;
        public double RemainingTimeFuelMinutes
        {
            get { return _remainingTimeFuelMinutes; }
            set
            {
                _remainingTimeFuelMinutes = value;
                OnPropertyChanged("RemainingTimeFuelMinutes");
            }
        }

        private double _remainingTimeCargoMinutes;
        public double RemainingTimeCargoMinutes
        {
            get { return _remainingTimeCargoMinutes; }
            set
            {
                _remainingTimeCargoMinutes = value;
                OnPropertyChanged("RemainingTimeCargoMinutes");
            }
        }

        private double _remainingTimeCharterMinutes;
        public double RemainingTimeCharterMinutes
        {
            get { return _remainingTimeCharterMinutes; }
            set
            {
                _remainingTimeCharterMinutes = value;
                OnPropertyChanged("RemainingTimeCharterMinutes");
            }
        }

        private double _currentFuel;
        public double CurrentFuel
        {
            get { return _currentFuel; }
            set
            {
                _currentFuel = value;
                OnPropertyChanged("CurrentFuel");
            }
        }

        private double _currentCargo;
        public double CurrentCargo
        {
            get { return _currentCargo; }
            set
            {
                _currentCargo = value;
                OnPropertyChanged("CurrentCargo");
            }
        }

        private double _currentPAX;
        public double CurrentPAX
        {
            get { return _currentPAX; }
            set
            {
                _currentPAX = value;
                OnPropertyChanged("CurrentPAX");
            }
        }

        private Aircraft _aircraft;
        public Aircraft Aircraft
        {
            get { return _aircraft; }
            set
            {
                _aircraft = value;
                OnPropertyChanged("Aircraft");
            }
        }

        private Guid _aircraftId;

        /// <summary>
        /// Only stores the id; nothing is fetched until Init runs.
        /// </summary>
        public VMAircraftLiveStatus(Guid aircraftId)
        {
            _aircraftId = aircraftId;
        }

        public override void Init()
        {
            base.Init();

            Aircraft = GlobalData.Instance.SoapClient.GetAircraftByID(_aircraftId);
            Status = GlobalData.Instance.SoapClient.GetAircraftLoadingStatus(_aircraftId);
            CurrentFuel = Status.FuelCurrent;
            CurrentCargo = Status.CargoCurrent;
            CurrentPAX = Status.PAXCurrent;

            // Scales the fuel gauge to ten steps whose top always lies above FuelMax: FuelMax 455
            // gives floor 45, a step of 46 and a maximum of 460, and FuelMax 450 also gives 46 and
            // 460.
            var step = Math.Floor(Status.FuelMax / 10);
            FuelIndicatorStep = step + 1;
            MaxIndicator = FuelIndicatorStep * 10;

            _timer = new Timer(TIMER_INTERVAL_MS);
            _timer.Elapsed += _timer_Elapsed;
            _timer.Start();
        }

        private void _timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Progress is measured against DateTime.UtcNow, so the status times are read as UTC.
            if (Status.FuelStartTime.HasValue)
            {
                if (Status.FuelEndTime.HasValue && !_fuelFinished)
                {
                    // Runs on every tick while fuelling, not only the first, and is switched to
                    // Silence once fuelling ends.
                    AmbiancePlayer.Instance.SetAmbiance(AmbiancePlayer.AmbiancePlaces.Refuel);
                    TimeSpan totalTime = Status.FuelEndTime.Value - Status.FuelStartTime.Value;
                    TimeSpan actualTime = DateTime.UtcNow - Status.FuelStartTime.Value;
                    // Linear fuel progress: start 1000, end 3000, a ten-minute window and 2.5
                    // minutes elapsed give progression 0.25, fuel 1500 and 7.5 minutes left.
                    double progression = actualTime.TotalSeconds / totalTime.TotalSeconds;
                    double increment = (Status.FuelEnd - Status.FuelStart);                    
                    CurrentFuel = Status.FuelStart + (increment * progression);

                    // Fuel counts as done at exactly 1, while the cargo and passenger phases below
                    // wait until progression passes 1.
                    if (progression >= 1)
                    {
                        CurrentFuel = Status.FuelEnd;
                        AmbiancePlayer.Instance.SetAmbiance(AmbiancePlayer.AmbiancePlaces.Silence);
                        RemainingTimeFuelMinutes = 0;
                        _fuelFinished = true;
                    }
                    else
                    {
                        RemainingTimeFuelMinutes = (totalTime - actualTime).TotalMinutes;
                    }
                }
            }

            if (Status.CargoStartTime.HasValue)
            {
                if (Status.CargoEndTime.HasValue && !_cargoFinished)
                {
                    TimeSpan totalTime = Status.CargoEndTime.Value - Status.CargoStartTime.Value;
                    TimeSpan actualTime = DateTime.UtcNow - Status.CargoStartTime.Value;
                    double progression = actualTime.TotalSeconds / totalTime.TotalSeconds;

                    // Cargo passes through a middle amount on its way to the end, so it uses the
                    // two-segment Interpolate instead of a straight line.
                    CurrentCargo = Interpolate(progression, Status.CargoStart, Status.CargoMiddle, Status.CargoEnd);

                    if (progression > 1)
                    {
                        RemainingTimeCargoMinutes = 0;
                        CurrentCargo = Status.CargoEnd;
                        _cargoFinished = true;
                    }
                    else
                    {
                        RemainingTimeCargoMinutes = (totalTime - actualTime).TotalMinutes;
                    }
                }
            }

            if (Status.PAXStartTime.HasValue)
            {
                if (Status.PAXEndTime.HasValue && !_paxFinished)
                {
                    TimeSpan totalTime = Status.PAXEndTime.Value - Status.PAXStartTime.Value;
                    TimeSpan actualTime = DateTime.UtcNow - Status.PAXStartTime.Value;
                    double progression = actualTime.TotalSeconds / totalTime.TotalSeconds;

                    // The passenger count follows the same start, middle, end path; its remaining
                    // time is kept in RemainingTimeCharterMinutes.
                    CurrentPAX = Interpolate(progression, Status.PAXStart, Status.PAXMiddle, Status.PAXEnd);

                    if (progression > 1)
                    {
                        RemainingTimeCharterMinutes = 0;
                        CurrentPAX = Status.PAXEnd;
                        _paxFinished = true;
                    }
                    else
                    {
                        RemainingTimeCharterMinutes = (totalTime - actualTime).TotalMinutes;
                    }
                }
            }

            // Stops the timer only when all three phases are flagged finished.
            if (_fuelFinished && _paxFinished && _cargoFinished)
            {
                _timer.Stop();
            }
        }

        /// <summary>
        /// Maps progression to a value along start, middle, end at a constant rate over the total
        /// distance travelled, so the middle is reached at the share of the distance its first leg
        /// covers. Example: start 0, middle 100, end 40 gives a distance of 160 and a middle point
        /// at 0.625; progression 0.5 gives 80, and 0.8 gives 100 minus 60 times 0.4667, which is
        /// 72.
        /// </summary>
        private double Interpolate(double progression, double start, double middle, double end)
        {
            double val = 0;

            // total distance
            double totalDist = Math.Abs(start - middle) + Math.Abs(middle - end);

            //percentage of intermediate value
            double middlePercent = Math.Abs(start - middle) / totalDist;

            // remaining value for middle to end
            double endPercent = 1 - middlePercent;

            if (progression < middlePercent)
            {
                double percentWithinIntermediate = progression / middlePercent;
                val = start + ((middle - start) * percentWithinIntermediate);
            }
            else
            {
                double percentWithinLast = (progression - middlePercent) / endPercent;
                val = middle + ((end - middle) * percentWithinLast);
            }

            return val;
        }
    }
}
