/*
 * Holds the shared inputs that mission generation reads: the airport index, type and POI catalogs,
 * aircraft classes, mission types, company, incident locations and the IsFavoriteAirport,
 * FreelanceBoostLevel and ComputeHash delegates. It only stores references.
 */
using System;
using System.Collections.Generic;

using BrariTec.Api;

namespace BrariTec.Client
{
    public class FreelanceGenerationContext
    {
        public FreelanceAirportIndex Airports { get; set; }
        public FreelanceTypeCatalog Types { get; set; }
        public FreelancePoiCatalog Pois { get; set; }
        public FreelanceAircraftClasses AircraftClasses { get; set; }
        public List<MissionType> MissionTypes { get; set; }
        public Company Company { get; set; }
        public List<IncidentLocation> IncidentLocations { get; set; }
        public Func<Guid, bool> IsFavoriteAirport { get; set; }
        public Func<List<Guid?>, int?> FreelanceBoostLevel { get; set; }
        public Func<Mission, string> ComputeHash { get; set; }
    }
}
