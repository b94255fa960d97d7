/*
 * Loads and presents the routes leaderboards: freelance route ranks, plus credit and landing
 * rankings for both freelance and regular routes. VMRoutesLeaderboard fetches every list through
 * SoapClient on Init and on each Refresh and wraps the results in view models. It then replaces
 * the bound collections' contents in a single UI-thread callback. The entry wrappers add
 * navigation commands to airports and companies, and VMFreelanceRouteRank turns a rank's XP, hours
 * and landing count into a level, a progress value, an icon path and display strings.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using ViewModelBase = Telerik.Windows.Controls.ViewModelBase;

namespace BrariTec.Client
{
    public class VMRoutesLeaderboard : BaseViewModel
    {
        /// <summary>
        /// True when the last load returned no freelance ranks at all.
        /// </summary>
        public bool ShowNoFreelanceRanks { get => _showNoFreelanceRanks; set { _showNoFreelanceRanks = value; OnPropertyChanged(nameof(ShowNoFreelanceRanks)); } }
        public ObservableRangeCollection<VMFreelanceRouteRank> FreelanceRanks { get; set; }
        public ObservableRangeCollection<VMFreelanceRouteLeaderboardEntry> FreelanceRoutesCredits { get; set; }
        public ObservableRangeCollection<VMFreelanceRouteLeaderboardEntry> FreelanceRoutesLandings { get; set; }
        public ObservableRangeCollection<VMRegularRouteLeaderboardEntry> RegularRoutesCredits { get; set; }
        public ObservableRangeCollection<VMRegularRouteLeaderboardEntry> RegularRoutesLandings { get; set; }

        public BaseCommand NavigateToFreelanceRoutesCommand { get; set; }
        public BaseCommand NavigateToRegularRoutesCommand { get; set; }
        public BaseCommand NavigateToManualCommand { get; set; }

        private bool _showNoFreelanceRanks;

        public VMRoutesLeaderboard()
        {
            FreelanceRanks = new ObservableRangeCollection<VMFreelanceRouteRank>();
            FreelanceRoutesCredits = new ObservableRangeCollection<VMFreelanceRouteLeaderboardEntry>();
            FreelanceRoutesLandings = new ObservableRangeCollection<VMFreelanceRouteLeaderboardEntry>();
            RegularRoutesCredits = new ObservableRangeCollection<VMRegularRouteLeaderboardEntry>();
            RegularRoutesLandings = new ObservableRangeCollection<VMRegularRouteLeaderboardEntry>();

            NavigateToRegularRoutesCommand = new BaseCommand(() => Navigation.NavigateToRegularRoutes(false));
            NavigateToFreelanceRoutesCommand = new BaseCommand(() => Navigation.NavigateToFreelanceRoutes(false));
            NavigateToManualCommand = new BaseCommand(() => Navigation.NavigateToExternalUrl("https://wiki.example/en/regularroutes", true));
        }

        /// <summary>
        /// Init and Refresh both do a full reload, each after its base call.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Load();
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        /// <summary>
        /// Refresh and auto-refresh are always allowed, so Load can run many times; each run
        /// replaces the collections' contents rather than adding to them.
        /// </summary>
        public override bool CanRefresh()
        {
            return true;
        }

        public override bool ShouldAutoRefresh()
        {
            return true;
        }

        /// <summary>
        /// The five server calls run one after another on the calling thread, and every result is
        /// turned into a list before any bound collection is touched. If a call throws, the
        /// collections keep their previous contents.
        /// </summary>
        private void Load()
        {
            List<VMFreelanceRouteLeaderboardEntry> freelanceroutescredits = SoapClient.GetFreelanceRoutesLeaderboardCredits(AccessParams, CurrentCompany.Id).Content.Select(r => new VMFreelanceRouteLeaderboardEntry(r)).ToList();
            List<VMFreelanceRouteLeaderboardEntry> freelanceroutelandings = SoapClient.GetFreelanceRoutesLeaderboardLandings(AccessParams, CurrentCompany.Id).Content.Select(r => new VMFreelanceRouteLeaderboardEntry(r)).ToList();
            List<VMFreelanceRouteRank> vmranks = SoapClient.GetFreelanceRouteRanks(AccessParams, CurrentCompany.Id).Content.Select(r => new VMFreelanceRouteRank(r)).ToList();
            ShowNoFreelanceRanks = vmranks.Count == 0;

            List<VMRegularRouteLeaderboardEntry> regularroutescredits = SoapClient.GetRegularRouteLeaderboardCredits(AccessParams, CurrentCompany.Id).Content.Select(c => new VMRegularRouteLeaderboardEntry(c)).ToList();
            List<VMRegularRouteLeaderboardEntry> regularroutelandings = SoapClient.GetRegularRouteLeaderboardLandings(AccessParams, CurrentCompany.Id).Content.Select(c => new VMRegularRouteLeaderboardEntry(c)).ToList();

            // The bound collections are changed only inside this callback; Clear followed by
            // AddRange replaces each list wholesale.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                FreelanceRanks.Clear();
                FreelanceRanks.AddRange(vmranks);

                FreelanceRoutesCredits.Clear();
                FreelanceRoutesCredits.AddRange(freelanceroutescredits);
                FreelanceRoutesLandings.Clear();
                FreelanceRoutesLandings.AddRange(freelanceroutelandings);

                RegularRoutesCredits.Clear();
                RegularRoutesCredits.AddRange(regularroutescredits);
                RegularRoutesLandings.Clear();
                RegularRoutesLandings.AddRange(regularroutelandings);
            });
        }
    }

    /// <summary>
    /// Wraps a regular route with commands that open its departure airport, its arrival airport or
    /// its company.
    /// </summary>
    public class VMRegularRouteLeaderboardEntry
    {
        public RegularRoute Route { get; set; }

        public BaseCommand NavigateToDepartureAirportCommand { get; set; }
        public BaseCommand NavigateToArrivalAirportCommand { get; set; }
        public BaseCommand NavigateToCompanyCommand { get; set; }

        public VMRegularRouteLeaderboardEntry(RegularRoute route)
        {
            Route = route;

            NavigateToDepartureAirportCommand = new BaseCommand(() => Navigation.NavigateToAirport(route.DepartureAirportId, 0));
            NavigateToArrivalAirportCommand = new BaseCommand(() => Navigation.NavigateToAirport(route.ArrivalAirportId, 0));
            NavigateToCompanyCommand = new BaseCommand(() => Navigation.NavigateToCompanyDetail(route.CompanyId));
        }
    }

    /// <summary>
    /// Wraps a freelance leaderboard entry; entry.Company.Id is read when the command runs, not
    /// when the wrapper is built.
    /// </summary>
    public class VMFreelanceRouteLeaderboardEntry
    {
        public FreelanceRouteLeaderboardEntry Entry { get; set; }
        public BaseCommand NavigateToCompanyCommand { get; set; }

        public VMFreelanceRouteLeaderboardEntry(FreelanceRouteLeaderboardEntry entry)
        {
            Entry = entry;
            NavigateToCompanyCommand = new BaseCommand(() => Navigation.NavigateToCompanyDetail(entry.Company.Id));
        }
    }

    /// <summary>
    /// Converts a FreelanceRouteRank into display values, all computed once in the constructor, so
    /// later changes to Rank are not reflected.
    /// </summary>
    public class VMFreelanceRouteRank
    {
        public double Progress { get; set; }

        public string RankIcon { get; set; }
        public string RankName { get; set; }
        public string FlightHoursDisplay { get; set; }
        public string LandingsDisplay { get; set; }
        public string PayBonusDisplay { get; set; }
        public string RankXPDisplay { get; set; }
        public int RankLevel { get; set; }
        public string AirlineName { get; set; }

        public FreelanceRouteRank Rank { get; set; }

        public VMFreelanceRouteRank(FreelanceRouteRank rank)
        {
            Rank = rank;

            RankLevel = 0;
            // XP bands: below 200 is level 0, 200–499 level 1, 500–999 level 2, 1000–1999 level 3,
            // and 2000 or more level 4. Progress is the fraction through the current band, and the
            // display counts XP within it; e.g. 650 XP gives level 2, Progress (650 - 500) / 500 =
            // 0.3 and "150 / 500". Negative XP also lands in this first branch.
            if (rank.RankXP < 200)
            {
                RankLevel = 0;
                Progress = (double)rank.RankXP / 200;
                RankXPDisplay = string.Format("{0} / 200", rank.RankXP);
            }
            else if (rank.RankXP < 500)
            {
                RankLevel = 1;
                Progress = (double)(rank.RankXP - 200) / 300;
                RankXPDisplay = string.Format("{0} / 300", rank.RankXP - 200);
            }
            else if (rank.RankXP < 1000)
            {
                RankLevel = 2;
                Progress = (double)(rank.RankXP - 500) / 500;
                RankXPDisplay = string.Format("{0} / 500", rank.RankXP - 500);
            }
            else if (rank.RankXP < 2000)
            {
                RankLevel = 3;
                Progress = (double)(rank.RankXP - 1000) / 1000;
                RankXPDisplay = string.Format("{0} / 1000", rank.RankXP - 1000);
            }
            else
            {
                // At 2000 XP or more the bar is full and the display is fixed at "2000 / 2000",
                // whatever the actual XP.
                RankLevel = 4;
                Progress = 1;
                RankXPDisplay = string.Format("2000 / 2000");
            }
            // The P0 format multiplies by 100, so level 3 shows "+300 %" and level 0 "+0 %", with
            // the percent layout depending on the current culture.
            PayBonusDisplay = "Pay Bonus: +" + RankLevel.ToString("P0");

            // The icon path follows the level, from rank-0.png to rank-4.png, so any new level
            // needs a matching image.
            RankIcon = string.Format("/Views/Images/Ranks/rank-{0}.png", RankLevel);
            // Each level the XP bands can produce has a name here; a level outside 0–4 would leave
            // RankName null.
            if (RankLevel == 0)
            {
                RankName = "Trainee";
            }
            else if (RankLevel == 1)
            {
                RankName = "Junior Officer";
            }
            else if (RankLevel == 2)
            {
                RankName = "Flight Officer";
            }
            else if (RankLevel == 3)
            {
                RankName = "First Officer";
            }
            else if (RankLevel == 4)
            {
                RankName = "Captain";
            }

            // Hours are rounded up for display, but the plural test uses the raw value: 0.4 h
            // shows "1 Flight Hour" and 1.2 h shows "2 Flight Hours".
            FlightHoursDisplay = string.Format("{0:N0} Flight Hour", Math.Ceiling(rank.FlightHours));
            if (rank.FlightHours > 1)
            {
                FlightHoursDisplay += "s";
            }

            // Only counts above 1 take the plural, so 0 shows "0 Landing".
            LandingsDisplay = string.Format("{0:N0} Landing", rank.FlightCount);
            if (rank.FlightCount > 1)
            {
                LandingsDisplay += 's';
            }

            // Airline
            if (Rank.FR24Airline == null)
            {
                // When FR24Airline is null, the fixed label Favorite Airports is shown instead of
                // an airline name.
                AirlineName = "Favorite Airports";

            }
            else
            {
                AirlineName = Rank.FR24Airline.name;
            }
        }
    }
}
