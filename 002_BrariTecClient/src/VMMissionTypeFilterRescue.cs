/*
 * Configures the rescue tab. It sends a fixed wide filter and a 10 to 50 NM search in both
 * directions around the parent's base airport, then keeps only RESCUE missions. None of these
 * values depend on user settings, and CanQuery is always set to true, so a query is not held back
 * by a missing base airport.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMMissionTypeFilterRescue : VMMissionTypeFilter
    {
        public VMMissionTypeFilterRescue(VMMissions2 parent) : base(parent)
        {
            Name = "Rescue";
            Icon1 = "/Views/Images/MissionTypes/RESCUE-TAB.png";
            Icon2 = null;
        }

        public override List<Mission> FilterMissions(List<Mission> missions)
        {
            // Rescue missions are kept here and removed by the PAX and cargo filter.
            missions = missions.Where(mission => mission.MissionType.ShortName == "RESCUE").ToList();
            return missions;
        }

        public override MissionFilterParameters GetMissionRequestFilters()
        {
            // Limits are wide enough to pass nearly everything on the server; only the simulator
            // selection comes from LocalConf.
            MissionFilterParameters filter = new MissionFilterParameters
            {
                AirportMinSize = 0,
                CargoMinWeightLbs = 0,
                CargoMaxWeightLbs = 99999,
                ExcludeHumanOnlyJobs = false,
                ExcludeMilitary = false,
                ExcludeNoLights = false,
                ExcludeTimeConstrainedJobs = false,
                OnlyUseVanillaAirports = false,
                PAXMin = 0,
                PAXMax = 9999,
                SelectedSim = (SimConnectorEnum)LocalConf.Current.SimConnector,
                SpecificAirportId = null
            };

            return filter;
        }

        public override MissionRequestParameters GetMissionRequestParameters()
        {
            // The short 10 to 50 NM band is fixed. BaseAirport is dereferenced even though
            // CanQuery is always true.
            MissionRequestParameters rp = new MissionRequestParameters
            {
                AirportId = _parent.BaseAirport.Id,
                Direction = MissionDirection.Both,
                DistanceMinNM = 10,
                DistanceMaxNM = 50,
                RequestingCompanyId = CurrentCompany.Id,
                WorldEventId = null,
                WorldId = CurrentCompany.WorldId
            };

            return rp;
        }

        public override bool GetSearchAround()
        {
            return false;
        }

        public override void ComputeCanQuery()
        {
            _parent.CanQuery = true;
        }
    }
}
