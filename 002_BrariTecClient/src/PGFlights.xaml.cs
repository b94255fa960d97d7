/*
 * Binds the flights view model and hands it the grid from the grid user control and the map from
 * the map control; the map then also gets shared setup.
 */
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGFlights.xaml
    /// </summary>
    public partial class PGFlights : PGBase
    {
        public PGFlights(VMFlights vm)
        {
            InitializeComponent();
            DataContext = vm;

            vm.FlightsGridView = UCFlightsRadGridView.flightsGridView;
            vm.VMFlightsMap.SetupMap(UCFlightsRadMap.map);
            Helper.SetupMap(UCFlightsRadMap.map);            
        }
    }
}
