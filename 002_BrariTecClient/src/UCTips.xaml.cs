/*
 * Tips panel: the control creates its own VMTips as DataContext and, once loaded, fills it on a
 * background ThreadCatch. VMTips.Compute fetches the tips, sets ShowTips, points each tip back to
 * the view model and swaps the bound collection on the UI thread.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCTips : UserControl
    {
        public UCTips()
        {
            InitializeComponent();
            _vm = new VMTips();
            this.DataContext = _vm;
        }

        private void UserControl_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // This runs on each Loaded, so a reloaded control fetches again.
            ThreadCatch t = new ThreadCatch(() => {
                _vm.Compute();
            });
            t.Start();
        }

        private VMTips _vm;
    }

    public class VMTips : BaseViewModel
    {
        public ObservableRangeCollection<Tip> Tips { get; set; }

        public bool ShowTips
        {
            get { return _showTips; }
            set
            {
                _showTips = value;
                OnPropertyChanged(nameof(ShowTips));
            }
        }

        public VMTips()
        {
            Tips = new ObservableRangeCollection<Tip>();
        }

        public void Compute()
        {
            var tips = TipsBusiness.GetTipsToDisplay();

            ShowTips = tips.Count > 0;

            foreach (var tip in tips)
            {
                tip.Parent = this;
            }

            ViewModelBase.InvokeOnUIThread(() => {
                // Clearing first keeps a repeated Compute from adding the same tips twice.
                Tips.Clear();
                Tips.AddRange(tips);
            });
        }

        bool _showTips;
    }
}
