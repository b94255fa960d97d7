/*
 * View model for editing one Discord webhook of a given type, together with the template variables
 * that can be copied from it. The constructor fills the fields from a saved DiscordWebhookSetting
 * or, when none is passed, from defaults built from the current company and GlobalData. Every
 * setter goes through the OnPropertyChanged override, which keeps CanTest in step with Url and
 * ContentTemplate. The test command sends a copy of the fields to the server on a background task
 * and reports the outcome in a message box on the UI thread.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ViewModelBase = Telerik.Windows.Controls.ViewModelBase;

namespace BrariTec.Client
{
    public class VMDiscordWebhook : BaseViewModel
    {
        public bool IsActive { get => _isActive; set { _isActive = value; OnPropertyChanged(nameof(IsActive)); } }
        public string ContentTemplate { get => _contentTemplate; set { _contentTemplate = value; OnPropertyChanged(nameof(ContentTemplate)); } }
        public string AvatarUrl { get => _avatarUrl; set { _avatarUrl = value; OnPropertyChanged(nameof(AvatarUrl)); } }

        public ObservableRangeCollection<VMDiscordVar> Vars { get; set; }

        public string Url { get => _url; set { _url = value; OnPropertyChanged(nameof(Url)); } }
        public string Username { get => _username; set { _username = value; OnPropertyChanged(nameof(Username)); } }

        /// <summary>
        /// Each label's position is cast straight to DiscordWebhookFlightFilter when testing, so
        /// this order must follow that enum's values.
        /// </summary>
        public List<string> FlightFilters { get; }
        public int FlightFilterIndex { get => _flightFilterIndex; set { _flightFilterIndex = value; OnPropertyChanged(nameof(FlightFilterIndex)); } }

        /// <summary>
        /// True only when the constructor received no saved setting, meaning every field holds a
        /// generated default.
        /// </summary>
        public bool IsDefault { get; set; }
        public DiscordWebhookType Type { get; set; }

        public bool CanTest { get => _canTest; set { _canTest = value; OnPropertyChanged(nameof(CanTest)); } }

        public BaseCommand TestCommand { get; set; }
        public BaseCommand ResetContentTemplateToDefaultCommand { get; set; }

        private bool _isActive;
        private string _contentTemplate;
        private string _avatarUrl;
        private string _url;
        private string _username;
        private int _flightFilterIndex;

        private bool _canTest;

        public VMDiscordWebhook(DiscordWebhookType type, DiscordWebhookSetting setting)
        {
            FlightFilters = new List<string>()
            {
                "All flights", "Human flights only", "AI flights only"
            };

            Type = type;
            TestCommand = new BaseCommand(CMDTest);
            ResetContentTemplateToDefaultCommand = new BaseCommand(CMDResetContentTemplateToDefault);

            if (setting != null)
            {
                IsDefault = false;
                IsActive = setting.IsActive;
                Url = setting.Url;
                ContentTemplate = setting.ContentTemplate;
                AvatarUrl = setting.AvatarUrl;
                Username = setting.Username;
                // A missing filter maps to index 0, which is the "All flights" entry.
                FlightFilterIndex = (int)(setting.FlightFilter != null ? setting.FlightFilter : 0);
            }
            else
            {
                IsDefault = true;
                IsActive = false;
                ContentTemplate = type.DefaultContentTemplate;
                // When CurrentCompany.IsVA is set, the default sender uses CurrentVA's image;
                // otherwise it uses People's avatar. A null URL becomes an empty string in both
                // cases.
                if (CurrentCompany.IsVA)
                {
                    Username = CurrentCompany.AirlineCode + " - " + CurrentCompany.Name;
                    AvatarUrl = GlobalData.Instance.CurrentVA.ImageUrl == null ? "" : GlobalData.Instance.CurrentVA.ImageUrl;
                }
                else
                {
                    // If People is null, the null-conditional yields null and concatenation treats
                    // it as empty, leaving a trailing separator, e.g. "ABC - Name - ".
                    Username = CurrentCompany.AirlineCode + " - " + CurrentCompany.Name + " - " + GlobalData.Instance.People?.Pseudo;
                    AvatarUrl = GlobalData.Instance.People?.AvatarUrl == null ? "" : GlobalData.Instance.People.AvatarUrl;
                }
                Url = string.Empty;
            }

            Vars = new ObservableRangeCollection<VMDiscordVar>();
            // AvailableVariables holds one semicolon-separated string; each name becomes a
            // copyable entry, sorted with the default string comparer.
            var list = type.AvailableVariables.Split(';').OrderBy(s => s).Select(s => new VMDiscordVar(s)).ToList();
            Vars.AddRange(list);
        }

        /// <summary>
        /// Every property setter funnels through here, so CanTest follows Url and ContentTemplate
        /// from their first assignment in the constructor onward. Setting CanTest calls this again,
        /// but its name does not match the check, so there is no recursion.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(Url) || propertyName == nameof(ContentTemplate))
            {
                ComputeCanTest();
            }
        }

        private void ComputeCanTest()
        {
            // Both fields must contain non-whitespace text; for example, a Url of "   " makes
            // CanTest false.
            CanTest = !string.IsNullOrWhiteSpace(Url) && !string.IsNullOrWhiteSpace(ContentTemplate);
        }

        private void CMDResetContentTemplateToDefault()
        {
            // Only Cancel aborts; OK overwrites the current template with the type's default.
            if(MessageBox.Show(Application.Current.MainWindow, "Reset content template to default?", "BrariTec Company", MessageBoxButton.OKCancel) == MessageBoxResult.Cancel){
                return;
            }
            ContentTemplate = Type.DefaultContentTemplate;
        }

        private void CMDTest()
        {
            // Recomputed rather than read from the stored flag, so the guard reflects the field
            // values at the moment the command runs.
            ComputeCanTest();
            if (!CanTest)
            {
                return;
            }

            Async.Run(() =>
            {
                // The setting is built inside the background lambda, so it reads the fields when
                // the task runs. IsActive is always true here, whatever the IsActive property
                // holds, and the filter index is cast directly to the enum.
                var webhooksetting = new DiscordWebhookSetting()
                {
                    AvatarUrl = AvatarUrl,
                    ContentTemplate = ContentTemplate,
                    IsActive = true,
                    Url = Url,
                    Username = Username,
                    Type = Type,
                    FlightFilter = (DiscordWebhookFlightFilter)FlightFilterIndex
                };
                var soapresult = SoapClient.TestDiscordWebhook(AccessParams, CurrentCompany.Id, webhooksetting);
                // The message boxes are shown through InvokeOnUIThread; on failure the server's
                // message is appended to the text.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (soapresult.IsOk)
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Webhook test succeeded!");
                    }
                    else
                    {
                        MessageBox.Show(Application.Current.MainWindow, "Webhook test failed: " + soapresult.Message);
                    }
                });
            }, "Testing webhook...");

        }
    }

    /// <summary>
    /// One template variable name from the list, with a command that copies the name unchanged to
    /// the clipboard.
    /// </summary>
    public class VMDiscordVar : BaseViewModel
    {
        public string Var { get; set; }

        public BaseCommand CopyToClipboardCommand { get; set; }

        public VMDiscordVar(string var)
        {
            Var = var;
            CopyToClipboardCommand = new BaseCommand(CMDCopyToClipboard);
        }

        private void CMDCopyToClipboard()
        {
            Clipboard.SetText(Var);
        }
    }
}
