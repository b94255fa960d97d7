/*
 * Mission-type filter for the "Offshore" entry: it hides the default filter UI and supplies
 * missions generated by MissionsBusiness.GenerateTelrebexOffshoreMissions.
 */
using BrariTec.Api;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VMMissionTypeFilterTelrebex : VMMissionTypeFilter
    {
        public VMMissionTypeFilterTelrebex(VMMissions2 parent) : base(parent)
        {
            HideDefaultUI = true;
            CanGenerateSpecificMissions = true;
            Name = "Offshore";
            Icon1 = "/Views/Images/MissionTypes/TELREBEX_OFFSHORE.png";
            Icon2 = "/Views/Images/MissionTypes/TELREBEX.png";
        }

        public override List<Mission> GenerateSpecificMissions()
        {
            return MissionsBusiness.GenerateTelrebexOffshoreMissions();
        }

        /// <summary>
        /// Always lets the parent query, whatever its other state.
        /// </summary>
        public override void ComputeCanQuery()
        {
            _parent.CanQuery = true;
        }

        /// <summary>
        /// The query-related overrides return null, and GetSearchAround returns false; these are
        /// the values the parent receives for this type.
        /// </summary>
        public override List<Mission> FilterMissions(List<Mission> missions)
        {
            return null;
        }

        public override MissionFilterParameters GetMissionRequestFilters()
        {
            return null;
        }

        public override MissionRequestParameters GetMissionRequestParameters()
        {
            return null;
        }

        public override bool GetSearchAround()
        {
            return false;
        }
    }
}
