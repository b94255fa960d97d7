/*
 * Lets the current company move to another world, leave challenge mode, or both. The constructor
 * reads the current company and world to decide which options are offered: migration from the
 * Thunder or Stratus worlds or for admins, and the switch to classic mode only for challenge-mode
 * companies. Init fetches the world list and fills the allowed destinations for the current world.
 * The OnPropertyChanged override enables validation as soon as either option is ticked. Validate
 * confirms with a message worded for a virtual airline or a single company, then runs the mode
 * switch before the migration in the background, stops at the first failure, and on success stores
 * the new world and reloads the company.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCMigration : UserControl
    {
        public UCMigration()
        {
            InitializeComponent();
        }
    }

    public class VMMigration : BaseViewModel
    {
        /// <summary>
        /// Both options start unticked, so CanValidateMigration starts false.
        /// </summary>
        bool _migrateToAnotherWorld = false;
        bool _switchToClassicMode = false;
        BrariTec.Api.World _selectedWorld;
        bool _canValidateMigration = false;

        public bool MigrateToAnotherWorld
        {
            get => _migrateToAnotherWorld;
            set
            {
                _migrateToAnotherWorld = value;
                OnPropertyChanged("MigrateToAnotherWorld");
            }
        }

        public bool SwitchToClassicMode
        {
            get => _switchToClassicMode;
            set
            {
                _switchToClassicMode = value;
                OnPropertyChanged("SwitchToClassicMode");
            }
        }

        public BrariTec.Api.World SelectedWorld
        {
            get => _selectedWorld;
            set
            {
                _selectedWorld = value;
                OnPropertyChanged("SelectedWorld");
            }
        }

        public bool CanValidateMigration
        {
            get => _canValidateMigration;
            set
            {
                _canValidateMigration = value;
                OnPropertyChanged("CanValidateMigration");
            }
        }

        public bool IsInThunder { get; set; }
        public bool IsInStratus { get; set; }
        public BrariTec.Api.Company Company { get; set; }
        public BrariTec.Api.World CurrentWorld { get; set; }
        public string EconomicModeDisplay { get; set; }
        public bool CanMigrateToAnotherWorld { get; set; }
        public bool CanSwitchToClassicMode { get; set; }

        public ObservableRangeCollection<BrariTec.Api.World> Worlds { get; set; }

        public BaseCommand ValidateCommand { get; set; }
        public BaseCommand OpenManualCommand { get; set; }

        public VMMigration()
        {
            Company = CurrentCompany;
            CurrentWorld = GlobalData.Instance.CurrentWorld;
            // Computed once at construction; these do not follow later world changes.
            IsInThunder = CurrentWorld.Id == BrariTec.Environment.Env.WORLD_THUNDER_ID;
            IsInStratus = CurrentWorld.Id == BrariTec.Environment.Env.WORLD_STRATUS_ID;

            Worlds = new ObservableRangeCollection<BrariTec.Api.World>();
            ValidateCommand = new BaseCommand(Validate);
            OpenManualCommand = new BaseCommand(() => Navigation.NavigateToExternalUrl("https://manual.example/faq/#world-transfer", false));

            EconomicModeDisplay = Company.InChallengeMode ? "Challenging" : "Classic";

            // Companies in any other world can migrate only as admins; otherwise
            // CanMigrateToAnotherWorld keeps its default false and Init fetches nothing.
            if (CurrentWorld.Id == BrariTec.Environment.Env.WORLD_THUNDER_ID)
            {
                CanMigrateToAnotherWorld = true;
            }
            else if (CurrentWorld.Id == BrariTec.Environment.Env.WORLD_STRATUS_ID)
            {
                CanMigrateToAnotherWorld = true;
            }
            if (GlobalData.IsAdmin)
            {
                CanMigrateToAnotherWorld = true;
            }

            if (Company.InChallengeMode)
            {
                CanSwitchToClassicMode = true;
            }
        }

        /// <summary>
        /// The world list is fetched on the calling thread and the collection is filled on the UI
        /// thread. Admins get Cumulus, Stratus and Thunder in that order; Thunder companies get
        /// Stratus then Cumulus; Stratus companies get only Cumulus. First throws if an expected
        /// world is missing from the server's list.
        /// </summary>
        public override void Init()
        {
            base.Init();
            if (CanMigrateToAnotherWorld)
            {
                var worlds = SoapClient.GetWorlds(AccessParams);
                InvokeOnUIThread(() =>
                {
                    Worlds.Clear();
                    if (GlobalData.IsAdmin)
                    {
                        Worlds.Add(worlds.First(w => w.Id == BrariTec.Environment.Env.WORLD_CUMULUS_ID));
                        Worlds.Add(worlds.First(w => w.Id == BrariTec.Environment.Env.WORLD_STRATUS_ID));
                        Worlds.Add(worlds.First(w => w.Id == BrariTec.Environment.Env.WORLD_THUNDER_ID));
                    }
                    else if (CurrentWorld.Id == BrariTec.Environment.Env.WORLD_THUNDER_ID)
                    {
                        Worlds.Add(worlds.First(w => w.Id == BrariTec.Environment.Env.WORLD_STRATUS_ID));
                        Worlds.Add(worlds.First(w => w.Id == BrariTec.Environment.Env.WORLD_CUMULUS_ID));
                    }
                    else if (CurrentWorld.Id == BrariTec.Environment.Env.WORLD_STRATUS_ID)
                    {
                        Worlds.Add(worlds.First(w => w.Id == BrariTec.Environment.Env.WORLD_CUMULUS_ID));
                    }

                    // Preselects the first destination so Validate has a SelectedWorld when
                    // migration is ticked.
                    SelectedWorld = Worlds.FirstOrDefault();
                });
            }
        }

        /// <summary>
        /// Every property change passes through here, but only the two option flags recompute
        /// CanValidateMigration. Setting CanValidateMigration re-enters this method under its own
        /// name, which matches neither flag, so the recursion ends.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "MigrateToAnotherWorld" ||
                propertyName == "SwitchToClassicMode")
            {
                CanValidateMigration = MigrateToAnotherWorld || SwitchToClassicMode;
            }
        }

        void Validate()
        {
            var message = new StringBuilder();
            // Virtual airlines get wording that covers all their members; each ticked option adds
            // its own paragraph, so ticking both shows both.
            if (CurrentCompany.IsVA)
            {
                if (MigrateToAnotherWorld)
                {
                    message.AppendLine($"{CurrentCompany.AirlineCode} and all its members will be transfered to {SelectedWorld.Name}. They will not be allowed to go back to {CurrentWorld.Name}. \r\nYour airport ownerships are released.");
                }
                if (SwitchToClassicMode)
                {
                    message.AppendLine($"{CurrentCompany.AirlineCode} and all its members will switch to the Classic Mode. They will not be allowed to go back to Challenging Mode.");
                }
            }
            else
            {
                if (MigrateToAnotherWorld)
                {
                    message.AppendLine($"{CurrentCompany.AirlineCode} will be transfered to {SelectedWorld.Name}. You will not be allowed to go back to {CurrentWorld.Name}. \r\nYour airport ownerships are released.");
                }
                if (SwitchToClassicMode)
                {
                    message.AppendLine($"{CurrentCompany.AirlineCode} will switch to the Classic Mode. You will not be allowed to go back to Challenging Mode.");
                }
            }
            message.AppendLine();
            message.AppendLine("Are you sure you want to proceed?");

            // Only OK proceeds; Cancel or closing the box leaves everything unchanged.
            var result = MessageBox.Show(Application.Current.MainWindow, message.ToString(), "BrariTec Company", MessageBoxButton.OKCancel);
            if (result == MessageBoxResult.OK)
            {
                Async.Run(() =>
                {
                    // The switch runs first. If it fails, the migration is not attempted; if the
                    // migration then fails, the switch has already been applied and the method
                    // returns without reloading the company.
                    if (SwitchToClassicMode)
                    {
                        if (CurrentCompany.IsVA)
                        {
                            var soapResult = SoapClient.SwitchVAToClassicMode(AccessParams, CurrentCompany.Id);
                            if (!soapResult.IsOk)
                            {
                                DisplayError(soapResult.Message);
                                return;
                            }
                        }
                        else
                        {
                            var soapResult = SoapClient.SwitchToClassicMode(AccessParams, CurrentCompany.Id);
                            if (!soapResult.IsOk)
                            {
                                DisplayError(soapResult.Message);
                                return;
                            }
                        }
                    }
                    if (MigrateToAnotherWorld)
                    {
                        if (CurrentCompany.IsVA)
                        {
                            var soapResult = SoapClient.MigrateVA(AccessParams, CurrentCompany.Id, SelectedWorld.Id);
                            if (!soapResult.IsOk)
                            {
                                DisplayError(soapResult.Message);
                                return;
                            }
                        }
                        else
                        {
                            var soapResult = SoapClient.MigrateCompany(AccessParams, CurrentCompany.Id, SelectedWorld.Id);
                            if (!soapResult.IsOk)
                            {
                                DisplayError(soapResult.Message);
                                return;
                            }
                        }
                    }
                    InvokeOnUIThread(() =>
                    {
                        if (MigrateToAnotherWorld)
                        {
                            // Stored in the local configuration so that later sessions open in the
                            // new world.
                            LocalConf.Current.CurrentWorldId = SelectedWorld.Id;
                            LocalConf.Current.Save(false);
                        }
                        // Runs after either action succeeds, so the client reloads the company in
                        // its new mode or world.
                        VMNavigation.Instance.ChangeCompany();
                    });
                }, "Gathering data, please wait..."); ;
            }
        }

        /// <summary>
        /// Called from background work, so the message box is marshalled onto the UI thread.
        /// </summary>
        void DisplayError(string message)
        {
            InvokeOnUIThread(() =>
            {
                MessageBox.Show(Application.Current.MainWindow, message);
            });
        }
    }
}
