/*
 * Drives the Halloween world event progress display through one shared view model, reached through
 * Instance. Reload takes the navigation's current world event and turns each of its progress bars
 * into a bar view model that carries a colour, a stage-specific icon and a tooltip. Reload must
 * set WorldEvent and the stage flags before it builds the bars, because the bar constructor reads
 * both through Instance. The static helpers map event tags to display names, colours and icon
 * paths, and the name and icon are chosen by event stage.
 */
using BrariTec.Api;
using Telerik.Windows.Controls;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System;

namespace BrariTec.Client
{
    public class VMWorldEventHalloweenProgress : BaseViewModel
    {
        /// <summary>
        /// Created lazily on first access and never replaced; the progress control and the bar
        /// constructor both go through it.
        /// </summary>
        private static VMWorldEventHalloweenProgress _instance;
        public static VMWorldEventHalloweenProgress Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new VMWorldEventHalloweenProgress();
                }
                return _instance;
            }
        }

        private BrariTec.Api.WorldEvent _worldEvent;
        public BrariTec.Api.WorldEvent WorldEvent
        {
            get { return _worldEvent; }
            set { _worldEvent = value; OnPropertyChanged(nameof(WorldEvent)); }
        }

        private double _progressRatio;
        public double ProgressRatio
        {
            get { return _progressRatio; }
            set { _progressRatio = value; OnPropertyChanged(nameof(ProgressRatio)); }
        }

        private Thickness _progressBarVerticalMargin;
        public Thickness ProgressBarVerticalMargin
        {
            get { return _progressBarVerticalMargin; }
            set { _progressBarVerticalMargin = value; OnPropertyChanged(nameof(ProgressBarVerticalMargin)); }
        }

        private bool _showHalloweenProgress;
        public bool ShowHalloweenProgress
        {
            get { return _showHalloweenProgress; }
            set { _showHalloweenProgress = value; OnPropertyChanged(nameof(ShowHalloweenProgress)); }
        }

        private bool _isStage1;
        public bool IsStage1
        {
            get { return _isStage1; }
            set { _isStage1 = value; OnPropertyChanged(nameof(IsStage1)); }
        }

        private bool _isStage3;
        public bool IsStage3
        {
            get { return _isStage3; }
            set { _isStage3 = value; OnPropertyChanged(nameof(IsStage3)); }
        }

        public ObservableRangeCollection<VMHalloweenProgressBar> ProgressBars { get; set; }

        public BaseCommand NavigateToCurrentWorldEventCommand { get; set; }

        public VMWorldEventHalloweenProgress()
        {
            this.ProgressBars = new ObservableRangeCollection<VMHalloweenProgressBar>();
            this.NavigateToCurrentWorldEventCommand = new BaseCommand(() => Navigation.NavigateToWorldEvent());
        }

        public void Reload()
        {
            // Copies the current event from navigation on each reload, so the data shown is only
            // as fresh as that value.
            this.WorldEvent = VMNavigation.Instance.CurrentWorldEvent;

            if (this.WorldEvent == null)
            {
                this.ShowHalloweenProgress = false;
                return;
            }

            // With no company loaded, the visibility flag keeps whatever value an earlier reload
            // gave it; VA companies never see this progress.
            if (GlobalData.Instance.CurrentCompany != null)
            {
                this.ShowHalloweenProgress = !GlobalData.Instance.CurrentCompany.IsVA;
            }

            // Both flags must be set before the bars are built, because GetIconPath reads IsStage1
            // through Instance; every stage other than 1 gets the Stage2 images.
            IsStage1 = this.WorldEvent.Stage == 1;
            IsStage3 = this.WorldEvent.Stage == 3;
            if (this.WorldEvent != null && this.WorldEvent.ProgressBars != null)
            {
                // Bars are built on the calling thread and sorted by name; only the collection
                // swap and the ratio update are marshalled to the UI thread.
                var bars = this.WorldEvent.ProgressBars.OrderBy(p => p.Name).Select(p => new VMHalloweenProgressBar(p)).ToList();
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.ProgressBars.Clear();
                    this.ProgressBars.AddRange(bars);

                    // The overall ratio is that of the least complete bar: bars at 30/100 and
                    // 80/100 give 0.3.
                    this.ProgressRatio = this.WorldEvent.ProgressBars.Min(p => ((double)p.CurrentValue / (double)p.MaxValue));
                    // The bottom margin grows from 7 at ratio 0 to 45 at ratio 1; for 0.3, 38 *
                    // 0.3 = 11.4 rounds to 11, giving 18.
                    int size = 7 + Convert.ToInt32(38 * this.ProgressRatio);
                    this.ProgressBarVerticalMargin = new Thickness(2, 0, 0, size);
                });
            }
        }

        #region IconPaths
        /// <summary>
        /// Uses the shared instance's stage flag. For example, tag HALLOWEEN_CAT in stage 1 gives
        /// /Views/WorldEvent/Halloween/Images/Stage1/HALLOWEEN_CAT.png, and any other stage uses
        /// the Stage2 folder.
        /// </summary>
        public static string GetIconPath(string tag)
        {
            if (Instance.IsStage1)
            {
                return @"/Views/WorldEvent/Halloween/Images/Stage1/" + tag + ".png";
            }
            else
            {
                return @"/Views/WorldEvent/Halloween/Images/Stage2/" + tag + ".png";
            }
        }
        #endregion

        /// <summary>
        /// Reads the stage from navigation's current event directly, not from Instance. It returns
        /// "?" when there is no event and null for an unknown tag; stage 1 uses the first table and
        /// every other stage the second.
        /// </summary>
        public static string GetIngredientName(string tag)
        {
            string name = null;

            var vm = VMNavigation.Instance.CurrentWorldEvent;

            if (vm == null)
            {
                return "?";
            }

            if (vm.Stage == 1)
            {
                switch (tag)
                {
                    case "HALLOWEEN_SPIDER": name = "Spider Legs"; break;
                    case "HALLOWEEN_VAMPIRE": name = "Vampire Fangs"; break;
                    case "HALLOWEEN_CROW": name = "Crow's Feet"; break;
                    case "HALLOWEEN_DRAGONFLY": name = "Dragonfly Wings"; break;
                    case "HALLOWEEN_DRAGON": name = "Dragon Breath"; break;
                    case "HALLOWEEN_WITCH": name = "Witches Toenails"; break;
                    case "HALLOWEEN_CAT": name = "Cat Whiskers"; break;
                    case "HALLOWEEN_METEORITE": name = "Meteorite Fragment"; break;
                    case "HALLOWEEN_YETI": name = "Yeti Fur"; break;
                }
            }
            else
            {
                switch (tag)
                {
                    case "HALLOWEEN_SPIDER": name = "Glowing Spider"; break;
                    case "HALLOWEEN_VAMPIRE": name = "Spooky Smile"; break;
                    case "HALLOWEEN_CROW": name = "Dark moon"; break;
                    case "HALLOWEEN_DRAGONFLY": name = "Spook-tacular"; break;
                    case "HALLOWEEN_DRAGON": name = "Deadly Mist"; break;
                    case "HALLOWEEN_WITCH": name = "Cursed Broomstick"; break;
                    case "HALLOWEEN_CAT": name = "Blood Clot"; break;
                    case "HALLOWEEN_METEORITE": name = "Hocus Pocus"; break;
                    case "HALLOWEEN_YETI": name = "Icy Nightmare"; break;
                }
            }
            return name;
        }

        public static string GetIngredientColor(string tag)
        {
            // Unknown tags fall back to black, and the colour does not depend on the stage.
            string color = "#000000";
            switch (tag)
            {
                case "HALLOWEEN_SPIDER": color = "#f57c00"; break;
                case "HALLOWEEN_VAMPIRE": color = "#bdbdbd"; break;
                case "HALLOWEEN_CROW": color = "#0097a7"; break;
                case "HALLOWEEN_DRAGONFLY": color = "#afb42b"; break;
                case "HALLOWEEN_DRAGON": color = "#fbc02d"; break;
                case "HALLOWEEN_WITCH": color = "#0f9d58"; break;
                case "HALLOWEEN_CAT": color = "#ff5252"; break;
                case "HALLOWEEN_METEORITE": color = "#c2185b"; break;
                case "HALLOWEEN_YETI": color = "#673ab7"; break;
            }
            return color;
        }
    }

    /// <summary>
    /// View model for one progress bar, with values fixed at construction; Reload rebuilds every
    /// bar rather than updating it.
    /// </summary>
    public class VMHalloweenProgressBar : BaseViewModel
    {
        public BrariTec.Api.WorldEventProgressBar ProgressBar { get; set; }
        public string BarColor { get; set; }
        public string Icon { get; set; }
        public string Tooltip { get; set; }

        public VMHalloweenProgressBar(BrariTec.Api.WorldEventProgressBar bar)
        {
            this.ProgressBar = bar;
            BarColor = VMWorldEventHalloweenProgress.GetIngredientColor(bar.Tag);
            Icon = VMWorldEventHalloweenProgress.GetIconPath(bar.Tag);

            // Reads the stage from the shared instance's WorldEvent, so this depends on Reload
            // having set that first.
            if (VMWorldEventHalloweenProgress.Instance.WorldEvent.Stage == 1)
            {
                // The stage 1 tooltip shows the name and completion: 51 of 200 gives 0.255,
                // formatted as a percentage with one decimal, 25.5.
                var ratio = (double)bar.CurrentValue / (double)bar.MaxValue;
                Tooltip = string.Format("{0} ({1:P1})", bar.Name, ratio);
            } else
            {
                // Later stages phrase the same ratio as remaining candy packages.
                Tooltip = string.Format("Remaining {0} Candy Packages to deliver: {1:P1}", bar.Name, (double)bar.CurrentValue / (double)bar.MaxValue);
            }
        }
    }

}
