/*
 * Lists one editable webhook row for each webhook type the server returns, paired with the
 * company's existing setting for that type. Init and Refresh both call Load, which fetches on the
 * calling thread and swaps the bound collection on the UI thread. Save sends the rows back as one
 * list of settings in a single call.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMTabDiscordWebhooks : BaseViewModel
    {
        #region Properties

        public ObservableRangeCollection<VMDiscordWebhook> Webhooks { get; set; }
        public string DiscordHelp { get; set; }

        public BaseCommand GoToDiscordHelpCommand { get; set; }

        #endregion

        #region Methods

        public VMTabDiscordWebhooks()
        {
            Webhooks = new ObservableRangeCollection<VMDiscordWebhook>();
            DiscordHelp = "Stay connected with your airline team through Discord!\r\nDiscord Webhooks offer an easy way to automate messages and data updates sent to a text channel in your server.\r\n" +
                "By creating a webhook endpoint in Discord, you generate a unique URL that can receive messages from external services or applications.\r\n" +
                "Once connected, this allows flight-related events and other notifications to be seamlessly displayed in your Discord channels.";

            GoToDiscordHelpCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToExternalUrl("https://support.discord.com/hc/en-us/articles/228383668-Intro-to-Webhooks", true);
            });
        }

        private void Load()
        {
            List<VMDiscordWebhook> vmwebhooks = new List<VMDiscordWebhook>();
            List<DiscordWebhookSetting> webhooks = SoapClient.GetDiscordWebhookSettings(AccessParams, CurrentCompany.Id).Content;
            List<DiscordWebhookType> types = SoapClient.GetDiscordWebhookTypes(AccessParams, CurrentCompany.Id).Content;

            foreach (DiscordWebhookType type in types) {
                // Null when the company has no setting for this type; if several settings share a
                // type, only the first is used.
                DiscordWebhookSetting existingHook = webhooks.FirstOrDefault(h => h.DiscordWebhookTypeId == type.Id);
                vmwebhooks.Add(new VMDiscordWebhook(type, existingHook));
            }

            InvokeOnUIThread(() =>
            {
                // Clearing and refilling on the UI thread replaces all rows at once in the bound
                // collection.
                Webhooks.Clear();
                Webhooks.AddRange(vmwebhooks);
            });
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

        public void Save()
        {
            List<DiscordWebhookSetting> settings = new List<DiscordWebhookSetting>();
            foreach (VMDiscordWebhook hook in Webhooks) {
                // Default rows whose URL is null, empty or whitespace are left out; every other
                // row is sent, even with a blank URL.
                if (hook.IsDefault && string.IsNullOrWhiteSpace(hook.Url))
                    continue;

                // Type is left null; the type is sent only through DiscordWebhookTypeId.
                settings.Add(new DiscordWebhookSetting() {
                    AvatarUrl = hook.AvatarUrl,
                    CompanyId = CurrentCompany.Id,
                    ContentTemplate = hook.ContentTemplate,
                    IsActive = hook.IsActive,
                    Type = null,
                    DiscordWebhookTypeId = hook.Type.Id,
                    Url = hook.Url,
                    Username = hook.Username,
                    FlightFilter = (DiscordWebhookFlightFilter)hook.FlightFilterIndex
                });
            }

            // The whole list is sent in one call for the current company.
            SoapClient.SetDiscordWebhooks(AccessParams, CurrentCompany.Id, settings);
        }

        #endregion
    }
}
