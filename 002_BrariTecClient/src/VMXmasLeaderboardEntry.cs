/*
 * Wraps one entry of an event leaderboard, with a command that navigates to the company detail
 * view for the entry's company.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMXmasLeaderboardEntry : BaseViewModel
    {
        public WorldEventLeaderboardEntry Entry { get; set; }

        public BaseCommand GoToCompanyDetailCommand { get; set; }

        public VMXmasLeaderboardEntry(WorldEventLeaderboardEntry e)
        {
            this.Entry = e;

            GoToCompanyDetailCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToCompanyDetail(e.Company.Id);
            });

        }
    }
}
