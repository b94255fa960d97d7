/*
 * Code-behind for a control whose grid, when it loads, hands itself to its VMFlightScorePhase data
 * context.
 */
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightScorePhase.xaml
    /// </summary>
    public partial class UCFlightScorePhase : UserControl
    {
        public UCFlightScorePhase()
        {
            InitializeComponent();
        }

        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            var fw = sender as FrameworkElement;
            var vmp = fw.DataContext as VMFlightScorePhase;
            // Any other data context, or none at all, leaves nothing to do.
            if (vmp == null)
            {
                return;
            }
            vmp.FrameworkElement = fw;
        }
    }
}
