/*
 * Carries mission-search criteria as plain settable properties with no logic of its own: airport
 * size, aircraft type, cargo and passenger ranges, the selected simulator and several include or
 * exclude flags.
 */
using System;
using BrariTec.Api;

namespace BrariTec.Client
{
    public class MissionFilterParameters
    {
        public int AirportMinSize { set; get; }
        public AircraftType AircraftType { set; get; }
        public int CargoMinWeightLbs { set; get; }
        public int CargoMaxWeightLbs { set; get; }
        public int PAXMin { set; get; }
        public int PAXMax { set; get; }
        public Api.SimConnectorEnum SelectedSim { set; get; }
        public bool OnlyUseVanillaAirports { set; get; }
        /// <summary>
        /// Nullable, so it can be left unset when no single airport is chosen.
        /// </summary>
        public Guid? SpecificAirportId { get; set; }
        public bool ExcludeMilitary { get; set; }
        public bool ExcludeNoLights { get; set; }
        public bool ExcludeTimeConstrainedJobs { get; set; }
        public bool ExcludeHumanOnlyJobs { get; set; }
        public bool OnlyUseFavoriteAirports { get; set; }
        /// <summary>
        /// Nothing here stops this and ExcludeHeliports from both being true.
        /// </summary>
        public bool OnlyIncludeHeliports { get; set; }
        public bool ExcludeHeliports { get; set; }
    }
}
