/*
 * Code-behind for a user control that exposes a bindable VMStat sequence through a Stats
 * dependency property.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{

    public partial class UCFlightistoryStatsList : UserControl
	{
        /// <summary>
        /// Registered without metadata, so Stats stays null until it is set or bound.
        /// </summary>
        public static readonly DependencyProperty StatsProperty =
            DependencyProperty.Register(nameof(Stats), typeof(IEnumerable<VMStat>), typeof(UCFlightistoryStatsList));

        public IEnumerable<VMStat> Stats
        {
            get => (IEnumerable<VMStat>)GetValue(StatsProperty);
            set => SetValue(StatsProperty, value);
        }

        public UCFlightistoryStatsList()
		{
			this.InitializeComponent();

		}

	}

}
