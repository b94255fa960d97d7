/*
 * A list control that displays a bindable sequence of flight event view models and can optionally
 * show a header. Whenever the items panel changes size, the surrounding scroll view jumps to the
 * end, so the latest events stay in sight.
 */
using BrariTec.SharedBusiness;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows;
using BrariTec.Api;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightEventsList.xaml
    /// </summary>
    public partial class UCFlightEventsList
    {
        public static readonly DependencyProperty ShowHeaderProperty = DependencyProperty.Register(nameof(ShowHeader), typeof(bool), typeof(UCFlightEventsList));
        public bool ShowHeader
        {
            get { return (bool)GetValue(ShowHeaderProperty); }
            set { SetValue(ShowHeaderProperty, value); }
        }

        /// <summary>
        /// Bound to the items source in markup; VMFlightEvent.Compute produces the expected items.
        /// </summary>
        public static readonly DependencyProperty EventsListProperty = DependencyProperty.Register(nameof(EventsList), typeof(IEnumerable<VMFlightEvent>), typeof(UCFlightEventsList));
        public IEnumerable<VMFlightEvent> EventsList
        {
            get { return (IEnumerable<VMFlightEvent>)GetValue(EventsListProperty); }
            set { SetValue(EventsListProperty, value); }
        }

        public UCFlightEventsList()
        {

            InitializeComponent();
        }

        /// <summary>
        /// The size grows as events are added, so scrolling on each size change keeps the newest
        /// entry visible.
        /// </summary>
        private void ItemsControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ScrollView.ScrollToEnd();
        }
    }
}
