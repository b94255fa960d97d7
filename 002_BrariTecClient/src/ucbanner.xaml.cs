/*
 * Code-behind for a banner that shows a title, a status, an optional beta marker with a tooltip, a
 * UTC time string and a free-version label, all as bindable dependency properties. The constructor
 * seeds the UTC and free-version texts from the GlobalData singleton. After that, the banner
 * handles the singleton's DateChanged event to keep the UTC text current.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCBanner.xaml
    /// </summary>
    public partial class UCBanner : UserControl
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(UCBanner));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }
        public static readonly DependencyProperty StatusProperty =
            DependencyProperty.Register("Status", typeof(string), typeof(UCBanner));

        public string Status
        {
            get { return (string)GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
        }

        public static readonly DependencyProperty ShowBetaProperty =
            DependencyProperty.Register("ShowBeta", typeof(bool), typeof(UCBanner));

        public bool ShowBeta
        {
            get { return (bool)GetValue(ShowBetaProperty); }
            set { SetValue(ShowBetaProperty, value); }
        }

        public static readonly DependencyProperty BetaTooltipProperty =
            DependencyProperty.Register("BetaTooltip", typeof(string), typeof(UCBanner));

        public string BetaTooltip
        {
            get { return (string)GetValue(BetaTooltipProperty); }
            set { SetValue(BetaTooltipProperty, value); }
        }

        public static readonly DependencyProperty UTCDisplayProperty =
            DependencyProperty.Register("UTCDisplay", typeof(string), typeof(UCBanner));
        public string UTCDisplay
        {
            get { return (string)GetValue(UTCDisplayProperty); }
            set { SetValue(UTCDisplayProperty, value); }
        }

        public static readonly DependencyProperty FreeVersionDisplayProperty =
            DependencyProperty.Register("FreeVersionDisplay", typeof(string), typeof(UCBanner));

        public string FreeVersionDisplay
        {
            get { return (string)GetValue(FreeVersionDisplayProperty); }
            set { SetValue(FreeVersionDisplayProperty, value); }
        }

        /// <summary>
        /// A plain auto-property, not a dependency property, on a control that raises no change
        /// notification for it; a binding reads whatever value is there when the binding is
        /// evaluated.
        /// </summary>
        public string SimStatus { get; set; } = null;

        public UCBanner()
        {
            InitializeComponent();
            // Read once here so the banner has values before the first DateChanged event arrives;
            // nothing in this class refreshes the free-version text afterwards.
            UTCDisplay = GlobalData.Instance.UTCDisplay;
            FreeVersionDisplay = GlobalData.Instance.FreeVersionDisplay;
            GlobalData.Instance.DateChanged += Instance_DateChanged;

        }

        /// <summary>
        /// Replaces only UTCDisplay, using the text carried by the event; the other banner
        /// properties are left as they are.
        /// </summary>
        private void Instance_DateChanged(object sender, DateChangedEventArgs e)
        {
            UTCDisplay = e.UTCDisplay;
        }
    }
}
