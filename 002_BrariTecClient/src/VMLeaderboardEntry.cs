/*
 * Wraps one world event leaderboard entry for display by resolving a world name, building a
 * tooltip and exposing a command that opens the company's detail view.
 */
using BrariTec.Api;
using BrariTec.Environment;

namespace BrariTec.Client
{
    public class VMLeaderboardEntry : BaseViewModel
    {
        public WorldEventLeaderboardEntry Entry { get; set; }
        public string WorldName { get; set; }
        public string Tooltip { get; set; }
        public BaseCommand NavigateToCompanyDetailCommand { get; set; }

        public VMLeaderboardEntry(WorldEventLeaderboardEntry entry)
        {
            Entry = entry;

            NavigateToCompanyDetailCommand = new BaseCommand(() => NavigateToCompanyDetail());
            // The world name comes from the loaded World object first, then from the three known
            // world ids; any other id leaves WorldName null.
            if (entry.Company.World != null)
            {
                WorldName = entry.Company.World.Name;
            }
            else if (entry.Company.WorldId == Env.WORLD_CUMULUS_ID)
            {
                WorldName = "Cumulus";
            }
            else if (entry.Company.WorldId == Env.WORLD_STRATUS_ID)
            {
                WorldName = "Stratus";
            }
            else if (entry.Company.WorldId == Env.WORLD_THUNDER_ID)
            {
                WorldName = "Thunder";
            }
            // For example, code AB and company Foo on Stratus give "AB - Foo - Stratus"; a null
            // WorldName leaves nothing after the last dash.
            Tooltip = Entry.Company.AirlineCode + " - " + Entry.Company.Name + " - " + WorldName;
        }

        public void NavigateToCompanyDetail()
        {
            Navigation.NavigateToCompanyDetail(Entry.CompanyId);
        }
    }
}
