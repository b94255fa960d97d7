/*
 * Builds altitude chart data from flight event points. Points are sorted by simulator time, points
 * at 10 knots or less are dropped, and duplicate times are collapsed. An optional live aircraft
 * status is then appended. The owning view model replaces its point collection on the UI thread
 * and rounds the altitude axis limits out to whole thousands. Each point's power value comes from
 * throttle or torque, depending on the aircraft class.
 */
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMFlightEventsAltitudeChart : BaseViewModel
    {
        /// <summary>
        /// Cleared and refilled on each Compute; it is only changed on the UI thread.
        /// </summary>
        public ObservableRangeCollection<VMFlightEventAltitudePoint> DataPoints { get; set; }

        private int _maxAircraftAltitude;
        public int MaxAircraftAltitude
        {
            get { return _maxAircraftAltitude; }
            set 
            { 
                _maxAircraftAltitude = value;
                OnPropertyChanged(nameof(MaxAircraftAltitude));
            }
        }

        private int _minAircraftAltitude;
        public int MinAircraftAltitude
        {
            get { return _minAircraftAltitude; }
            set
            {
                _minAircraftAltitude = value;
                OnPropertyChanged(nameof(MinAircraftAltitude));
            }
        }

        public VMFlightEventsAltitudeChart()
        {
            DataPoints = new ObservableRangeCollection<VMFlightEventAltitudePoint>();
        }

        /// <summary>
        /// All the work, including building the points, runs inside the UI-thread call, so the
        /// collection and the axis properties change together.
        /// </summary>
        public void Compute(IEnumerable<FlightEventPoint> events, AircraftClass aircraftClass, SimAircraftStatus e = null)
        {
            ViewModelBase.InvokeOnUIThread(() =>
            {
                var points = VMFlightEventAltitudePoint.Compute(events, aircraftClass, e);

                DataPoints.Clear();
                DataPoints.AddRange(points);

                // With no points the previous axis limits stay as they were.
                if (DataPoints.Count > 0)
                {
                    // Integer division rounds out to the next thousand: a maximum of 12345 gives
                    // 13000 and a minimum of 12345 gives 11000; a minimum of 500 gives -1000,
                    // which is raised to 0.
                    MaxAircraftAltitude = (DataPoints.Max(p => p.Altitude) / 1000 + 1) * 1000;
                    MinAircraftAltitude = Math.Max((DataPoints.Min(p => p.Altitude) / 1000 - 1) * 1000, 0);
                }
            });           
        }

        /// <summary>
        /// Clears only the points; the axis limits keep their last values.
        /// </summary>
        public void Clear()
        {
            ViewModelBase.InvokeOnUIThread(() => { DataPoints.Clear(); });
        }
    }

    public class VMFlightEventAltitudePoint : BaseViewModel
    {
        public DateTime Date { get; set; }
        public int Altitude { get; set; }
        public int Speed { get; set; }
        public int Power { get; set; }
        public int RPM { get; set; }
        public int TerrainAltitude { get; set; }       

        public VMFlightEventAltitudePoint(FlightEventPoint e, AircraftClass aircraftClass, DateTime firstDate)
        {
            Date = e.SimDate;
            Altitude = (int)e.Aircraft.Altitude;
            Speed = (int)e.Aircraft.AirpeedKnots;
            RPM = Convert.ToInt32(e.Aircraft.EnginesRPMAverage);
            // Terrain height under the aircraft is its altitude minus its radio altitude, each
            // truncated to an integer first.
            TerrainAltitude = (int)e.Aircraft.Altitude - (int)e.Aircraft.RadioAltitude;

            // Classes whose ShortName starts with SEP, MEP or ULM use throttle, the others use
            // torque; the value is scaled to percent, truncated and capped at 99, so 0.756 becomes
            // 75 and 1.2 becomes 99.
            if (aircraftClass != null && (aircraftClass.ShortName.StartsWith("SEP") || aircraftClass.ShortName.StartsWith("MEP") || aircraftClass.ShortName.StartsWith("ULM")))
                Power = Math.Min(99, (int)(e.Aircraft.EnginesThrottleAverage * 100));
            else
                Power = Math.Min(99, (int)(e.Aircraft.EnginesTorqueAverage * 100));
        }

        /// <summary>
        /// Builds a point from a live status, stamped with its FSZuluTime, using the same rules as
        /// the event-based constructor.
        /// </summary>
        public VMFlightEventAltitudePoint(SimAircraftStatus e, AircraftClass aircraftClass, DateTime firstDate)
        {
            Date = e.FSZuluTime;
            Altitude = (int)e.Altitude;
            Speed = (int)e.AirpeedKnots;
            RPM = (int)e.EnginesRPMAverage;
            TerrainAltitude = (int)e.Altitude - (int)e.RadioAltitude;

            if (aircraftClass != null && (aircraftClass.ShortName.StartsWith("SEP") || aircraftClass.ShortName.StartsWith("MEP") || aircraftClass.ShortName.StartsWith("ULM")))
                Power = Math.Min(99, (int)(e.EnginesThrottleAverage * 100));
            else
                Power = Math.Min(99, (int)(e.EnginesTorqueAverage * 100));
        }

        public static List<VMFlightEventAltitudePoint> Compute(IEnumerable<FlightEventPoint> events, AircraftClass aircraftClass, SimAircraftStatus e = null)
        {
            var pointsList = new List<VMFlightEventAltitudePoint>();

            // An empty input returns an empty list before First could throw.
            if(events.Count() == 0)
                return pointsList;

            var firstDate = events.OrderBy(p => p.SimDate).First().SimDate;

            // Distinct keeps the first point for each Date in the sorted order and drops the rest.
            pointsList = events.OrderBy(p => p.SimDate).Where(p => p.Aircraft.AirpeedKnots > 10).Select(p => new VMFlightEventAltitudePoint(p, aircraftClass, firstDate)).Distinct(new VMFlightEventAltitudePointEqualityComparer()).ToList();

            // The live point is appended last, without sorting or checking for duplicates, so it
            // can share a Date with an earlier point.
            if (e != null)
                pointsList.Add(new VMFlightEventAltitudePoint(e, aircraftClass, firstDate));

            return pointsList;
        }

        
    }

    /// <summary>
    /// Two points count as equal when their Date values are equal, whatever their other readings;
    /// the hash uses the same Date so that Distinct can group them.
    /// </summary>
    public class VMFlightEventAltitudePointEqualityComparer : IEqualityComparer<VMFlightEventAltitudePoint>
    {
        public bool Equals(VMFlightEventAltitudePoint x, VMFlightEventAltitudePoint y)
        {
            return DateTime.Compare(x.Date, y.Date) == 0;
        }

        public int GetHashCode(VMFlightEventAltitudePoint obj)
        {
            return obj.Date.GetHashCode();
        }
    }
}
