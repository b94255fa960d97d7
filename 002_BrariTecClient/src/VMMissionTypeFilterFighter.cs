/*
 * Configures the fighter tab. It sends a fixed wide filter and a 50 to 250 NM search in both
 * directions around the parent's base airport, then keeps only FIGHTER_TOUR missions. None of
 * these values depend on user settings, and CanQuery is always set to true.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMMissionTypeFilterFighter : VMMissionTypeFilter
    {
        public VMMissionTypeFilterFighter(VMMissions2 parent) : base(parent)
        {
            Name = "Fighter";
            Icon1 = "/Views/Images/MissionTypes/FIGHTER_TOUR.png";
            Icon2 = null; 
        }

        public override List<Mission> FilterMissions(List<Mission> missions)
        {
            // Fighter tours are kept here and removed by the PAX and cargo filter, so each mission
            // appears on one of these tabs.
            return missions.Where(mission => mission.MissionType.ShortName == "FIGHTER_TOUR").ToList();
        }

        public override MissionFilterParameters GetMissionRequestFilters()
        {
            // The limits are wide enough that the server filter effectively passes everything;
            // only the simulator selection comes from LocalConf.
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
            // The distance band is fixed and the world id comes from the current company.
            // BaseAirport is dereferenced even though ComputeCanQuery never blocks the query.
            MissionRequestParameters rp = new MissionRequestParameters
            {
                AirportId = _parent.BaseAirport.Id,
                Direction = MissionDirection.Both,
                DistanceMinNM = 50,
                DistanceMaxNM = 250,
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
