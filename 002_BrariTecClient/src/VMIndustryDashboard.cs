/*
 * Industries dashboard view model: it shows the company's industry points, two leaderboards,
 * industry notifications and factory alerts, and provides commands that navigate to other industry
 * screens. Init and Refresh both run Load, which refreshes the company, fetches leaderboards and
 * notifications through the SOAP client, swaps the bound collections on the UI thread and then
 * loads the alerts. Auto refresh is enabled, so Load repeats with the same clear-then-add steps.
 * Marking all as read sends the unread ids on a background task and then flags every listed
 * notification.
 */
using BrariTec.Api;
using System;
using Telerik.Windows.Controls;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Media;
using Color = System.Windows.Media.Color;

namespace BrariTec.Client
{
    /// <summary>
    /// Classe VM de visualisation du Dashboard
    /// </summary>
    public class VMIndustryDashboard : BaseViewModel
    {
        private int _industryPoints;
        public int IndustryPoints
        {
            get { return _industryPoints; }
            set
            {
                _industryPoints = value;
                OnPropertyChanged(nameof(IndustryPoints));
            }
        }
        /// <summary>
        /// Filled from the first list of the leaderboard result; LeaderboardContractCredits takes
        /// the second list.
        /// </summary>
        public ObservableRangeCollection<VMCompany> LeaderboardIndustryPoints { get; set; }
        public ObservableRangeCollection<VMCompany> LeaderboardContractCredits { get; set; }
        public ObservableRangeCollection<VMNotification> Notifications { get; set; }
        public BaseCommand NavigateToFactoriesCommand { get; set; }
        public BaseCommand NavigateToTradingHallCommand { get; set; }
        public BaseCommand NavigateToMerchandisesInventoryCommand { get; set; }
        public BaseCommand NavigateToContractsCommand { get; set; }
        public BaseCommand NavigateToManualCommand { get; set; }
        public BaseCommand NavigateToEncyclopediaCommand { get; set; }
        public BaseCommand NavigateToMyDemandsCommand { get; set; }
        public BaseCommand MarkAllAsReadCommand { get; set; }
        private string _dateDisplay;
        public string DateDisplay
        {
            get { return _dateDisplay; }
            set
            {
                _dateDisplay = value;
                OnPropertyChanged(nameof(DateDisplay));
            }
        }
        public VMFactoriesAlerts VMFactoriesAlerts { get; set; }
        public VMIndustryDashboard()
        {
            NavigateToFactoriesCommand = new BaseCommand(Navigation.NavigateToFactories);
            NavigateToTradingHallCommand = new BaseCommand(Navigation.NavigateToTradingHall);
            NavigateToMerchandisesInventoryCommand = new BaseCommand(() => Navigation.NavigateToMerchandisesInventory());
            NavigateToContractsCommand = new BaseCommand(Navigation.NavigateToContracts);
            // Opens an external manual page for industries, passing true to NavigateToExternalUrl.
            NavigateToManualCommand = new BaseCommand(() => Navigation.NavigateToExternalUrl("https://manual.example/en/industries/overview", true));
            NavigateToEncyclopediaCommand = new BaseCommand(() => Navigation.NavigateToIndustriesEncyclopedia(false));
            NavigateToMyDemandsCommand = new BaseCommand(Navigation.NavigateToMyDemands);
            MarkAllAsReadCommand = new BaseCommand(MarkAllAsRead);

            LeaderboardIndustryPoints = new ObservableRangeCollection<VMCompany>();
            LeaderboardContractCredits = new ObservableRangeCollection<VMCompany>();
            Notifications = new ObservableRangeCollection<VMNotification>();
            // Set once at construction to the current UTC time; Load does not update it.
            DateDisplay = DateTime.UtcNow.ToString();
            VMFactoriesAlerts = new VMFactoriesAlerts();
        }
        private void Load()
        {
            GlobalData.Instance.RefreshCompany();
            IndustryPoints = GlobalData.Instance.CurrentCompany.IndustryPoints;
            WSBrariTecResult<List<Company>, List<Company>> leaderboards = SoapClient.GetIndustryLeaderboards(AccessParams, CurrentCompany.Id);
            // Each notification wraps its description, event time, read flag and model, and the
            // model is kept so its Id can be sent back by MarkAllAsRead.
            List<VMNotification> logs = GlobalData.Instance.SoapClient.GetNotificationsForCompany(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, LogCategory.Industry)
                .Select(l => new VMNotification(l.Description, l.ZuluEventTime, l.IsRead, l)).ToList();
            // The server calls stay outside this delegate, and only the changes to the bound
            // collections run on the UI thread.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                // Clear followed by AddRange replaces each list on every load, so auto refresh
                // cycles do not duplicate entries.
                Notifications.Clear();
                Notifications.AddRange(logs);
                LeaderboardIndustryPoints.Clear();
                LeaderboardIndustryPoints.AddRange(leaderboards.Content.Select(c => new VMCompany(c)));
                LeaderboardContractCredits.Clear();
                LeaderboardContractCredits.AddRange(leaderboards.Content2.Select(c => new VMCompany(c)));
            });
            VMFactoriesAlerts.Load();
        }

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
        /// Enables both manual and automatic refresh, and each goes through Refresh and then Load.
        /// </summary>
        public override bool CanRefresh() => true;

        public override bool ShouldAutoRefresh() => true;

        private void MarkAllAsRead()
        {
            Task.Run(() =>
            {
                // Collects the Ids of notifications that are still unread, then copies them into
                // logIds for the server call.
                List<Guid> updatedLogs = Notifications.Where(n => !n.IsRead).Select(n => n.Model).Select(m => m.Id).ToList();
                List<Guid> logIds = new List<Guid>();
                logIds.AddRange(updatedLogs);
                GlobalData.Instance.SoapClient.SetNotificationsRead(GlobalData.Instance.AccessParams, logIds);
                // Every notification is flagged as read after the call, including ones that were
                // already read. If the server call throws, the task stops before this loop and the
                // flags stay unchanged.
                foreach (VMNotification n in Notifications)
                {
                    n.IsRead = true;
                }
            });
        }


        /// <summary>
        /// A leaderboard row that wraps a company with a command opening that company's detail page
        /// by its Id.
        /// </summary>
        public class VMCompany
        {
            public Company Company { get; set; }

            public BaseCommand NavigateToDetailCommand { get; set; }

            public VMCompany(Company company)
            {
                Company = company;
                NavigateToDetailCommand = new BaseCommand(() => Navigation.NavigateToCompanyDetail(company.Id));
            }
        }

    }
}
