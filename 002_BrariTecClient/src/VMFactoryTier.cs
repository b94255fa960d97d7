/*
 * Backs the factory tier controls. Init works out whether the tier can move up or down, the weekly
 * kit fee, how many extension kits are held at the airport, and a tooltip describing all four
 * tiers. The upgrade and downgrade commands show a confirmation box with the old and new grid
 * sizes and fees. They then call the server on a background task and either show its error message
 * or ask the parent view model to refresh. Init must run before either command, since both read
 * the kit merchandise type it loads.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMFactoryTier : BaseViewModel
    {
        private Factory _factory;

        #region Properties

        /// <summary>
        /// This list is read only in Init, to count the extension kits.
        /// </summary>
        private List<Merchandise> _ownedMerchandisesAtAirport;

        public string TiersTooltip { get; set; }
        public bool CanUpgradeTier { get; set; }
        public bool CanDowngradeTier { get; set; }
        public int WeeklyFeeKitsCost { get; set; }
        public MerchandiseType MerchandiseTypeFactoryExtensionKit { get; set; }
        public int FactoryExtensionKitCountAtAirport { get; set; }

        public BaseCommand UpgradeTierCommand { get; set; }
        public BaseCommand DowngradeTierCommand { get; set; }

        /// <summary>
        /// This view model is refreshed after a successful tier change.
        /// </summary>
        private VMFactoryManage _parentVM;

        #endregion Properties

        public VMFactoryTier(VMFactoryManage parentVM, Factory factory, List<Merchandise> ownedMerchandisesAtAirport)
        {
            // Init business
            _parentVM = parentVM;

            _factory = factory;

            _ownedMerchandisesAtAirport = ownedMerchandisesAtAirport;

            UpgradeTierCommand = new BaseCommand(UpgradeTier);
            DowngradeTierCommand = new BaseCommand(DowngradeTier);
        }
        
        #region Business

        public override void Init()
        {
            base.Init();

            // Tiers run from 1 to 4, and both moves are blocked while the factory is under
            // construction.
            CanUpgradeTier   = (_factory.Tier < 4 && _factory.State != FactoryState.UnderConstruction);
            CanDowngradeTier = (_factory.Tier > 1 && _factory.State != FactoryState.UnderConstruction);

            WeeklyFeeKitsCost  = SharedIndustryBusiness.GetFactoryWeeklyMaintenanceKitsCost(_factory.Tier);

            // Quantities are summed across all matching merchandise entries; the result is 0 when
            // none are held.
            FactoryExtensionKitCountAtAirport = _ownedMerchandisesAtAirport
                                    .Where(m => m.MerchandiseType.ShortId == MerchandiseTypeShortId.FactoryExtensionKit)
                                    .Sum(m => m.Quantity);

            // This server call runs on the calling thread, and its result supplies the kit name
            // used in the tooltip and both dialogs.
            MerchandiseTypeFactoryExtensionKit = SoapClient.GetMerchandiseType(AccessParams, CurrentCompany.Id, MerchandiseTypeShortId.FactoryExtensionKit).Content;

            TiersTooltip = "Provide " + MerchandiseTypeFactoryExtensionKit.Name + " to extend your factory production grid size.";
            // The tooltip gets one line per tier. Tier 1 is described as the default with no fee,
            // and higher tiers list the upgrade cost plus the weekly kit fee.
            for (int tier = 1; tier <= 4; tier++)
            {
                int width = SharedIndustryBusiness.GetFactoryWidthForTier(tier);
                int height = SharedIndustryBusiness.GetFactoryHeightForTier(tier);
                int upgradeKitsCost = SharedIndustryBusiness.GetFactoryUpgradeKitsCost(tier);
                int weeklyFeeKitsCost = SharedIndustryBusiness.GetFactoryWeeklyMaintenanceKitsCost(tier);
                string kitName = MerchandiseTypeFactoryExtensionKit.Name;

                TiersTooltip += $"\nTier {tier}: {width}x{height}";
                if (tier == 1)
                {
                    TiersTooltip += ", default, no weekly fee.";
                }
                else if(tier > 1)
                {
                    TiersTooltip += $", requires {upgradeKitsCost} + {weeklyFeeKitsCost}/week x {kitName}.";
                }
            }
        }

        private void UpgradeTier()
        {
            // The next tier's size and costs are looked up here. The tier bounds are only
            // reflected in CanUpgradeTier, not checked in this method.
            int newTier = _factory.Tier + 1;
            int oldWidth = SharedIndustryBusiness.GetFactoryWidthForTier(_factory.Tier);
            int oldHeight = SharedIndustryBusiness.GetFactoryHeightForTier(_factory.Tier);
            int newWidth = SharedIndustryBusiness.GetFactoryWidthForTier(newTier);
            int newHeight = SharedIndustryBusiness.GetFactoryHeightForTier(newTier);
            int kitsRequired = SharedIndustryBusiness.GetFactoryUpgradeKitsCost(newTier);
            string kitName = MerchandiseTypeFactoryExtensionKit.Name;

            int oldCost = SharedIndustryBusiness.GetFactoryWeeklyMaintenanceKitsCost(_factory.Tier);
            int newCost = SharedIndustryBusiness.GetFactoryWeeklyMaintenanceKitsCost(newTier);

            // The last two values show kits held against kits needed, for example 3/5. The request
            // is sent whatever the count, and the server's reply decides.
            string msg = string.Format("Upgrade your factory to tier {0}?\r\nProduction grid size will be increased from {1}x{2} to {3}x{4}.\r\nWeekly fee will be increased from {5} to {6} x {7}.\r\nThe upgrade process requires {8} x {9} ({10}/{11}).", 
                newTier,
                oldWidth,
                oldHeight,
                newWidth,
                newHeight,
                oldCost,
                newCost,
                kitName,
                kitsRequired,
                kitName,
                FactoryExtensionKitCountAtAirport,
                kitsRequired);

            MessageBoxResult resultMsg = MessageBox.Show(Application.Current.MainWindow, msg, "Upgrade", MessageBoxButton.OKCancel);
            // Only Cancel aborts; OK goes on to the server call.
            if (resultMsg == MessageBoxResult.Cancel)
                return;

            // The server call runs off the UI thread while the busy message is shown.
            Async.Run(() =>
            {
                var soapResult = SoapClient.UpgradeFactory(AccessParams, CurrentCompany.Id, _factory.Id);
                if (soapResult.IsOk == false)
                {
                    // The error box is marshalled back to the UI thread before it is shown.
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(soapResult.Message);
                    });
                }
                else
                {
                    // On success the parent view model refreshes, which picks up the new tier.
                    _parentVM.Refresh();
                } 
            }, "Gathering data, please wait...");
        }

        private void DowngradeTier()
        {
            // This mirrors UpgradeTier but needs no kit count; the dialog warns that kits spent on
            // upgrades are not returned.
            int newTier    = _factory.Tier - 1;
            int oldWidth   = SharedIndustryBusiness.GetFactoryWidthForTier(_factory.Tier);
            int oldHeight  = SharedIndustryBusiness.GetFactoryHeightForTier(_factory.Tier);
            int newWidth   = SharedIndustryBusiness.GetFactoryWidthForTier(newTier);
            int newHeight  = SharedIndustryBusiness.GetFactoryHeightForTier(newTier);
            string kitName = MerchandiseTypeFactoryExtensionKit.Name;

            int oldCost = SharedIndustryBusiness.GetFactoryWeeklyMaintenanceKitsCost(_factory.Tier) ;
            int newCost = SharedIndustryBusiness.GetFactoryWeeklyMaintenanceKitsCost(newTier);

            string msg = string.Format("Downgrade your factory to tier {0}?\r\nProduction grid size will be reduced from {1}x{2} to {3}x{4}: your production zones and containers must fit in it.\r\nWeekly fee will be reduced from {5} to {6} x {7}.\r\nThe {8} used for the upgrades are not given back.", 
                newTier,
                oldWidth,
                oldHeight,
                newWidth,
                newHeight,
                oldCost,
                newCost,
                kitName,
                kitName);

            // Only Cancel aborts the downgrade.
            MessageBoxResult resultMsg = MessageBox.Show(Application.Current.MainWindow, msg, "Downgrade", MessageBoxButton.OKCancel);
            if (resultMsg == MessageBoxResult.Cancel)
                return;

            Async.Run(() =>
            {
                // A failed downgrade shows the server's message on the UI thread; a successful one
                // refreshes the parent.
                var result = SoapClient.DowngradeFactory(AccessParams, CurrentCompany.Id, _factory.Id);
                if (result.IsOk == false)
                {
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(result.Message);
                    });
                }
                else
                {
                    _parentVM.Refresh();
                }
            }, "Gathering data, please wait...");
        }
        #endregion Busines
    }
}
