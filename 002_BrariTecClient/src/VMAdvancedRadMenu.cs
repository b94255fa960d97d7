/*
 * Builds and maintains the advanced-mode menu as one shared instance. Update creates five headers
 * of groups of numbered items, each item wrapping a navigation action. It then refreshes the VA
 * group, the travel token and unread mail badges, and the shortcut bar. The VA group, mails item
 * and travel token item are kept in fields, so later refreshes change them in place without
 * rebuilding the headers. Shortcuts are matched to items by id, so they are reloaded from the menu
 * each time it is rebuilt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using BrariTec.Client.Views;

namespace BrariTec.Client
{
    /// <summary>
    /// View model of the advanced (and VA) mode menu, UCAdvancedRadMenu: headers holding groups of
    /// items, each item opening a page through Navigation. Item ids are what the saved shortcuts
    /// refer to, so an id must never be given to another page.
    /// </summary>
    public class VMAdvancedRadMenu : BaseViewModel
    {
        #region Singleton
        /// <summary>
        /// Set on the first read of Instance and kept for the life of the process; the constructor
        /// is private, so no other instance can exist.
        /// </summary>
        private static VMAdvancedRadMenu _instance;
        /// <summary>
        /// Lazy creation that is not thread-safe; the first access happens on the UI thread.
        /// </summary>
        public static VMAdvancedRadMenu Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VMAdvancedRadMenu();
                }
                return _instance;
            }
        }
        #endregion

        private List<VMMenuHeader> _headers;
        /// <summary>
        /// Update replaces the list whole rather than editing it, so this setter's change
        /// notification is what makes a bound view show the rebuilt menu.
        /// </summary>
        public List<VMMenuHeader> Headers
        {
            get => _headers;
            set
            {
                _headers = value;
                OnPropertyChanged(nameof(Headers));
            }
        }

        /// <summary>
        /// LoadShortcuts refills this same collection with Clear then AddRange, so bindings stay
        /// attached; Update never replaces it.
        /// </summary>
        public ObservableRangeCollection<VMMenuShortcut> Shortcuts { get; set; }

        private bool _canManageVA;
        /// <summary>
        /// Founders and managers of a VA may open the VA management console.
        /// </summary>
        public bool CanManageVA
        {
            get => _canManageVA;
            set
            {
                _canManageVA = value;
                OnPropertyChanged(nameof(CanManageVA));
            }
        }

        /// <summary>
        /// No change notification here: assigning it alone changes nothing on the mails item until
        /// UpdateUnreadMailsCountLocal copies it to the badge.
        /// </summary>
        public int UnreadMailsCount { get; set; }

        /// <summary>
        /// These fields are kept from the latest Update so the refresh methods reach these objects
        /// directly. Each stays null until Update first runs, which is why every refresh method
        /// that uses one checks it first.
        /// </summary>
        private VMMenuGroup _vaGroup;
        private VMMenuItem _mailsItem;
        private VMMenuItem _travelTokensItem;

        private VMAdvancedRadMenu()
        {
            // Starting with empty collections means bindings, and a LoadShortcuts before the first
            // Update, meet no null.
            Headers = new List<VMMenuHeader>();
            Shortcuts = new ObservableRangeCollection<VMMenuShortcut>();
        }

        /// <summary>
        /// Shorthand used for every menu item: the action becomes the item's command, and the third
        /// constructor argument is always null.
        /// </summary>
        private static VMMenuItem Item(int id, string header, Type pageType, Action action)
        {
            return new VMMenuItem(id, header, null, pageType, new BaseCommand(action));
        }

        /// <summary>
        /// Rebuilds the menu for the company just loaded, then its shortcuts, VA group, travel
        /// tokens and mail count.
        /// </summary>
        public void Update()
        {
            var member = GlobalData.Instance.CurrentVAMember;
            // This is computed first because UpdateVAMenuGroup, called at the end, adds Manage my
            // VA only when it is true. Any permission at or below Manager counts, and a missing
            // member or role gives false.
            CanManageVA = member != null && member.VARole != null && member.VARole.Permission <= VAMemberPermission.Manager;

            // Ids need not follow display order: 69 ends this group, and 68 sits between 38 and
            // 39. The ids used in this class are 1 to 55 and 60 to 69, so a new item needs an id
            // outside both ranges.
            var company = new VMMenuHeader("Company", null);
            var account = new VMMenuGroup("Company", null);
            account.Add(Item(1, "Dashboard", typeof(PGDashboard), () => Navigation.NavigateToHome()));
            account.Add(Item(2, "Skills", typeof(PGSkills), () => Navigation.NavigateToSkillsTree()));
            account.Add(Item(3, "Statistics", typeof(PGStats), () => Navigation.NavigateToStats()));
            // The lambda reads CurrentCompany when the item is clicked, not when the menu is
            // built; the flight logs item below does the same.
            account.Add(Item(4, "Ranks", typeof(PGRanks), () => Navigation.NavigateToRanks(CurrentCompany.Id)));
            account.Add(Item(5, "Leaderboards", typeof(PGLeaderBoard), () => Navigation.NavigateToLeaderBoard()));
            account.Add(Item(6, "Preferences", typeof(PGPreferences), () => Navigation.NavigateToPreferences(0)));
            account.Add(Item(7, "Edit shortcuts", null, () => Navigation.NavigateToEditShortcutsWindow()));
            account.Add(Item(8, "My account", null, () => Navigation.NavigateToEditAccount()));
            account.Add(Item(9, "Credits", typeof(PGCredits), () => Navigation.NavigateToCredits()));
            account.Add(Item(69, "Back to lobby", null, () => VMNavigation.Instance.ChangeCompany()));
            company.AddGroup(account);
            var finance = new VMMenuGroup("Finance", null);
            finance.Add(Item(10, "Cash flow", typeof(PGAccountCashFlow), () => Navigation.NavigateToCashFlow()));
            finance.Add(Item(11, "Cash flow chart", typeof(PGChartCashFlow), () => Navigation.NavigateToChartCashFlow()));
            finance.Add(Item(12, "Income statement", typeof(PGAccountIncomes), () => Navigation.NavigateToAccountIncomes()));
            finance.Add(Item(13, "Balance sheet", typeof(PGAccountBalanceSheet), () => Navigation.NavigateToAccountBalanceSheet()));
            finance.Add(Item(14, "Ratios", typeof(PGCompanyRatios), () => Navigation.NavigateToCompanyRatios()));
            finance.Add(Item(15, "Loans", typeof(PGLoans), () => Navigation.NavigateToLoans()));
            company.AddGroup(finance);
            var community = new VMMenuGroup("Community", null);
            _mailsItem = Item(16, "Mails", typeof(PGMails), () => Navigation.NavigateToMails());
            community.Add(_mailsItem);
            community.Add(Item(17, "Partnerships", typeof(PGFriends), () => Navigation.NavigateToFriends()));
            community.Add(Item(18, "Activities", typeof(PGActivities), () => Navigation.NavigateToActivities()));
            community.Add(Item(19, "World event", null, () => Navigation.NavigateToWorldEvent()));
            company.AddGroup(community);

            var fleet = new VMMenuHeader("Fleet", null);
            var aircraft = new VMMenuGroup("Aircraft", null);
            aircraft.Add(Item(20, "Fleet", typeof(PGFleet), () => Navigation.NavigateToFleet()));
            aircraft.Add(Item(21, "Aircraft list", typeof(PGAircrafts), () => Navigation.NavigateToAircrafts()));
            aircraft.Add(Item(22, "Aircraft market", typeof(PGAircraftMarket), () => Navigation.NavigateToAircraftMarket()));
            aircraft.Add(Item(23, "Aircraft at an airport", typeof(PGSearchAircraftsAtAirport), () => Navigation.NavigateToSearchAircraftsAtAirport()));
            aircraft.Add(Item(24, "Aircraft classes map", typeof(PGAircraftClassesMap), () => Navigation.NavigateToAircraftClassesMap()));
            aircraft.Add(Item(25, "Work orders", typeof(PGWorkOrders), () => Navigation.NavigateToWorkOrders(null, null)));
            _travelTokensItem = Item(26, "Use a travel token", null, () => Navigation.NavigateToUseTravelToken(null));
            aircraft.Add(_travelTokensItem);
            aircraft.Add(Item(27, "Test an aircraft", typeof(PGTestAircraft), () => Navigation.NavigateToTestAircraft()));
            aircraft.Add(Item(28, "Add-on moderation", typeof(PGAircraftsModeration), () => Navigation.NavigateToAircraftsModeration()));
            fleet.AddGroup(aircraft);
            var staff = new VMMenuGroup("Staff", null);
            // Employees and Job market share one page type and differ only in the flag passed to
            // navigation, as do items 31 and 32, and 37 and 38. Page type alone therefore cannot
            // tell these items apart; the id does.
            staff.Add(Item(29, "Employees", typeof(PGHumanResources), () => Navigation.NavigateToHumanRessources(false)));
            staff.Add(Item(30, "Job market", typeof(PGHumanResources), () => Navigation.NavigateToHumanRessources(true)));
            fleet.AddGroup(staff);

            var operations = new VMMenuHeader("Operations", null);
            var jobs = new VMMenuGroup("Jobs", null);
            jobs.Add(Item(31, "Pending jobs", typeof(PGMissions2), () => Navigation.NavigateToMyMissions()));
            jobs.Add(Item(32, "Favorite jobs", typeof(PGMissions2), () => Navigation.NavigateToMyFavoritedMissions()));
            jobs.Add(Item(33, "Completed jobs", typeof(PGCompletedMissions), () => Navigation.NavigateToMyCompletedMissions()));
            jobs.Add(Item(34, "Outsourcing", typeof(PGOutsource), () => Navigation.NavigateToOutsource()));
            jobs.Add(Item(35, "Outsourced jobs", null, () => Navigation.NavigateToOutsourcedMissions()));
            jobs.Add(Item(36, "Freelance dashboard", typeof(PGFreelanceDashboard), () => Navigation.NavigateToFreelanceDashboard()));
            operations.AddGroup(jobs);
            var flights = new VMMenuGroup("Flights", null);
            flights.Add(Item(37, "Flight logs", typeof(PGFlights), () => Navigation.NavigateToFlights(null, null, CurrentCompany, null, null, null)));
            flights.Add(Item(38, "Live map", typeof(PGFlights), () => Navigation.NavigateToFlights(null, null, null, null, null, null, true)));
            flights.Add(Item(68, "Multiplayer map", typeof(PGMultiplayerMap), () => Navigation.NavigateToMultiplayerMap()));
            flights.Add(Item(39, "Regular routes", typeof(PGRegularRoutes), () => Navigation.NavigateToRegularRoutes()));
            flights.Add(Item(40, "Routes leaderboard", typeof(PGRoutesLeaderboard), () => Navigation.NavigateToRegularRoutesLeaderboard()));
            flights.Add(Item(41, "Freelance routes", null, () => Navigation.NavigateToFreelanceRoutes()));
            operations.AddGroup(flights);
            var airports = new VMMenuGroup("Airports", null);
            airports.Add(Item(42, "Search an airport", typeof(PGAirport), () =>
            {
                // A null result from the dialog opens nothing; only a returned id leads to
                // navigation.
                Guid? airportId = Navigation.LaunchSearchAirportDialog();
                if (airportId.HasValue)
                {
                    Navigation.NavigateToAirport(airportId);
                }
            }));
            airports.Add(Item(43, "Favorite airports", typeof(PGFavAirports), () => Navigation.NavigateToFavAirports()));
            airports.Add(Item(44, "Owned airports", typeof(PGOwnedAirports), () => Navigation.NavigateToOwnedAirports(true)));
            airports.Add(Item(45, "My FBOs", typeof(PGSearchFBOs), () => Navigation.NavigateToSearchFBOs(null, 0, true)));
            airports.Add(Item(46, "Request an airport change", null, () =>
            {
                Guid? airportId = Navigation.LaunchSearchAirportDialog();
                if (airportId.HasValue)
                {
                    // Unlike item 42, this passes the airport object looked up in
                    // LocalAirportsCache rather than the id itself.
                    Navigation.NavigateToAirportChangeRequest(LocalAirportsCache.Instance.GetAirport(airportId));
                }
            }));
            airports.Add(Item(47, "Local navigation data", typeof(PGLocalNavigationData), () => Navigation.NavigateToLocalNavigationData()));
            operations.AddGroup(airports);

            var industry = new VMMenuHeader("Industry", null);
            var production = new VMMenuGroup("Industry", null);
            production.Add(Item(48, "Industry dashboard", typeof(PGIndustryDashboard), () => Navigation.NavigateToIndustryDashboard()));
            production.Add(Item(49, "Factories", typeof(PGFactories), () => Navigation.NavigateToFactories()));
            production.Add(Item(50, "Ore deposits", null, () => Navigation.NavigateToOreDeposit()));
            production.Add(Item(51, "Encyclopedia", typeof(PGIndustriesEncyclopedia), () => Navigation.NavigateToIndustriesEncyclopedia()));
            industry.AddGroup(production);
            var trade = new VMMenuGroup("Trade", null);
            trade.Add(Item(52, "Trading hall", typeof(PGTradingHall), () => Navigation.NavigateToTradingHall()));
            trade.Add(Item(53, "Inventory", typeof(PGMerchandisesInventory), () => Navigation.NavigateToMerchandisesInventory()));
            trade.Add(Item(54, "My demands", typeof(PGMyDemands), () => Navigation.NavigateToMyDemands()));
            trade.Add(Item(55, "Contracts", typeof(PGContracts), () => Navigation.NavigateToContracts()));
            industry.AddGroup(trade);

            var va = new VMMenuHeader("Virtual airline", null);
            // Created empty here; UpdateVAMenuGroup fills it, and can refill it later without the
            // other headers being rebuilt.
            _vaGroup = new VMMenuGroup("Virtual airline", null);
            va.AddGroup(_vaGroup);

            // Assigned in one step after every group is built, so the Headers setter notifies
            // once, with the complete menu.
            Headers = new List<VMMenuHeader>() { company, fleet, operations, industry, va };

            // The order matters. LoadShortcuts searches only the items already in the headers, so
            // VA items can match saved shortcuts only after UpdateVAMenuGroup has filled _vaGroup.
            UpdateVAMenuGroup();
            UpdateTravelTokenMenuDisplay();
            UpdateUnreadMailsCountLocal();
            LoadShortcuts();
        }

        /// <summary>
        /// A VA company gets its management pages and the way back to the owner's company; a
        /// standard company gets the VA list, creation and invitations. May be called from a
        /// worker thread, and before Update has built the menu.
        /// </summary>
        public void UpdateVAMenuGroup()
        {
            // The work is marshalled to the UI thread because it edits a group the view shows. The
            // checks inside cover a call made before the first Update or with no company loaded.
            InvokeOnUIThread(() =>
            {
                if (_vaGroup == null || CurrentCompany == null)
                {
                    return;
                }

                // Clearing first makes a repeated call replace the items instead of appending
                // them. A VA company gets ids 60 to 63; any other company gets 64 to 66, plus 67
                // when CanManageVA is true.
                _vaGroup.Clear();
                if (CurrentCompany.IsVA)
                {
                    _vaGroup.Add(Item(60, "Members", typeof(PGVAMembers), () => Navigation.NavigateToVAMembers()));
                    _vaGroup.Add(Item(61, "Roles", typeof(PGVAManageRoles), () => Navigation.NavigateToVAManageRoles()));
                    _vaGroup.Add(Item(62, "Properties", typeof(PGVAProperties), () => Navigation.NavigateToVAProperties()));
                    _vaGroup.Add(Item(63, "Back to my company", null, () => Navigation.NavigateToVAGoBackToCompany()));
                }
                else
                {
                    _vaGroup.Add(Item(64, "Virtual airlines", typeof(PGVAs), () => Navigation.NavigateToVAs()));
                    _vaGroup.Add(Item(65, "Create a VA", typeof(PGVACreate), () => Navigation.NavigateToVACreate()));
                    _vaGroup.Add(Item(66, "Invitations", typeof(PGVAInvitations), () => Navigation.NavigateToVAInvitations()));
                    if (CanManageVA)
                    {
                        _vaGroup.Add(Item(67, "Manage my VA", null, () => Navigation.NavigateToVAManage()));
                    }
                }
            });
        }

        public void UpdateTravelTokenMenuDisplay()
        {
            if (_travelTokensItem != null && CurrentCompany != null)
            {
                // The token count becomes the badge text: 3 tokens give "3", while 0 or fewer give
                // null rather than "0". Unlike the VA refresh, this runs on the calling thread.
                _travelTokensItem.PastilText = CurrentCompany.TravelTokens > 0 ? CurrentCompany.TravelTokens.ToString() : null;
            }
        }

        /// <summary>
        /// Asks the server for the count on a worker thread, then shows it on the mails item.
        /// </summary>
        public void UpdateUnreadMailsCount()
        {
            // ThreadCatch keeps the server request off the UI thread; CurrentCompany.Id is read on
            // that worker thread when it runs.
            var thread = new ThreadCatch(() =>
            {
                var result = SoapClient.GetUnreadMailsCount(AccessParams, CurrentCompany.Id);
                // A failed reply leaves the previous count and badge as they were. On success the
                // count is stored before the badge is refreshed, both on the UI thread, so the
                // badge reads the new value.
                if (result.IsOk)
                {
                    InvokeOnUIThread(() =>
                    {
                        UnreadMailsCount = result.Content;
                        UpdateUnreadMailsCountLocal();
                    });
                }
            });
            thread.Start();
        }

        /// <summary>
        /// Shows UnreadMailsCount as it is, without asking the server.
        /// </summary>
        public void UpdateUnreadMailsCountLocal()
        {
            if (_mailsItem != null)
            {
                // Same rule as the travel tokens: a positive count becomes the text, and anything
                // else gives null.
                _mailsItem.PastilText = UnreadMailsCount > 0 ? UnreadMailsCount.ToString() : null;
            }
        }

        /// <summary>
        /// Shortcuts saved for the current company, in their saved order; ids no longer in the
        /// menu are skipped.
        /// </summary>
        public void LoadShortcuts()
        {
            // Every header's groups are flattened into one item list, so an id is found anywhere
            // in the menu, including whatever the VA group holds at this moment.
            var items = Headers.SelectMany(h => h.Groups).SelectMany(g => g.Items).ToList();
            // Saved entries are sorted by Order, each is mapped to the first item with its MenuId,
            // and unmatched entries are dropped. Example: entries (Order 2, MenuId 16) and (Order
            // 1, MenuId 99) give one shortcut, Mails, because 99 matches no item. A current
            // company is required, since its Id is read.
            var shortcuts = LocalConf.Current.GetShortcuts(CurrentCompany.Id)
                .OrderBy(s => s.Order)
                .Select(s => items.FirstOrDefault(i => i.Id == s.MenuId))
                .Where(i => i != null)
                .Select(i => new VMMenuShortcut(i))
                .ToList();

            // Cleared and refilled in place, so views bound to Shortcuts keep the same collection.
            Shortcuts.Clear();
            Shortcuts.AddRange(shortcuts);
            // Each new shortcut then computes its enabled state; ComputeShortcutsEnabled is
            // public, so this pass can be rerun without reloading.
            ComputeShortcutsEnabled();
        }

        public void ComputeShortcutsEnabled()
        {
            foreach (var shortcut in Shortcuts)
            {
                shortcut.ComputeIsEnabled();
            }
        }
    }
}
