/*
 * Groups every race carried in the flight's cargo. The constructor builds one VMRace per race
 * cargo and flattens the races, their waypoints and their path data into observable collections
 * for display. Compute and Resume forward the sample or saved events to each race, then refresh
 * the two summary flags.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class EventTrackerRace : BaseViewModel
    {
        public bool RaceInProgress { get; set; }
        public bool RaceCargoLoaded { get; set; }

        public ObservableRangeCollection<VMRace> Races { get; set; }
        public ObservableRangeCollection<VMRaceWaypoint> Waypoints { get; set; }
        public ObservableRangeCollection<PathData> PathData { get; set; }

        private List<VMRace> _races;
        private FlightTracker _tracker;

        public EventTrackerRace(FlightTracker tracker, List<BrariTec.Api.Cargo> cargos)
        {
            _tracker = tracker;
            this.Waypoints = new ObservableRangeCollection<VMRaceWaypoint>();
            this.PathData = new ObservableRangeCollection<PathData>();
            this.Races = new ObservableRangeCollection<VMRace>();

            // Only cargos with a Race become races. The list is built once, and nothing in this
            // class adds to the collections later.
            _races = cargos.Where(c => c.Race != null)
                           .Select(c => new VMRace(c))
                           .ToList();

            Waypoints.AddRange(_races.SelectMany(r => r.Waypoints));
            PathData.AddRange(_races.Select(r => r.PathData));
            Races.AddRange(_races);
        }

        public void Compute(SimAircraftStatus e)
        {
            foreach (var race in _races)
            {
                race.Compute(e, _tracker);
            }

            ComputeRaceInProgress();
        }


        public void Resume(IEnumerable<FlightEventPoint> resumedPoints)
        {
            foreach (var race in _races)
            {
                race.Resume(resumedPoints);
            }

            ComputeRaceInProgress();
        }

        /// <summary>
        /// RaceInProgress is true while any race reports InProgress. RaceCargoLoaded is true
        /// whenever at least one race cargo exists, even if no race has started.
        /// </summary>
        private void ComputeRaceInProgress()
        {
            this.RaceInProgress = _races.Any(r => r.InProgress);
            this.RaceCargoLoaded = _races.Count > 0;
        }
    }
}
