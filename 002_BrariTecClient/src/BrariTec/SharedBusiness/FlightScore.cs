using System.Collections.Generic;

namespace BrariTec.SharedBusiness
{
    /// <summary>
    /// The saved form of a flight's score: its phases and, in each, the trackers with the events
    /// that lowered them.
    /// </summary>
    public class FlightScore
    {
        public List<FlightScorePhase> Phases { get; set; } = new List<FlightScorePhase>();
    }

    public class FlightScorePhase
    {
        public string PhaseId { get; set; }
        public string Name { get; set; }
        public string PhaseColor { get; set; }
        public bool IsActive { get; set; }
        public bool IsCompleted { get; set; }
        public List<FlightScoreEntry> Entries { get; set; } = new List<FlightScoreEntry>();
    }

    public class FlightScoreEntry
    {
        public string TrackerId { get; set; }
        public string Name { get; set; }
        public int Score { get; set; }
        public int MaxScore { get; set; }
        public int ScoreUpdateStep { get; set; }
        public List<FlightEventPoint> Events { get; set; }
    }
}
