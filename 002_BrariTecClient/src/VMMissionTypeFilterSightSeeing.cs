/*
 * Describes the sightseeing mission type for the missions screen. It keeps only missions whose
 * type short name is "SIGHT_SEEING" and builds a request for missions starting 10 to 100 NM from
 * the parent's base airport. The request uses wide passenger and cargo bounds and excludes
 * nothing, so the type check does the narrowing. It turns off search-around and always lets the
 * parent run the query.
 */
using BrariTec.Api;
using System.Linq;

namespace BrariTec.Client
{
    public class VMMissionTypeFilterSightSeeing : VMMissionTypeFilter
    {
        public VMMissionTypeFilterSightSeeing(VMMissions2 parent) : base(parent)
        {
            Name = "Sightseeing";
            this.Icon1 = "/Views/Images/MissionTypes/SIGHT_SEEING.png";
            this.Icon2 = null;
        }
        public override System.Collections.Generic.List<Mission> FilterMissions(System.Collections.Generic.List<Mission> missions)
        {
            // Returns a new list and leaves the input unchanged; an empty input gives an empty
            // list.
            return missions.Where(mission => mission.MissionType.ShortName == "SIGHT_SEEING").ToList();
        }

        public override MissionFilterParameters GetMissionRequestFilters()
        {
            return new MissionFilterParameters()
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
        }

        public override MissionRequestParameters GetMissionRequestParameters()
        {
            // The parent's BaseAirport must be set before this runs, because its Id is read with
            // no null check.
            return new MissionRequestParameters
            {
                AirportId = _parent.BaseAirport.Id,
                Direction = MissionDirection.From,
                DistanceMinNM = 10,
                DistanceMaxNM = 100,
                RequestingCompanyId = CurrentCompany.Id,
                WorldEventId = null,
                WorldId = CurrentCompany.WorldId,
            };
        }

        public override bool GetSearchAround()
        {
            return false;
        }

        public override void ComputeCanQuery()
        {
            // The flag is set without checking any other state, so with this filter selected the
            // query is always enabled.
            _parent.CanQuery = true;
        }
    }
}
