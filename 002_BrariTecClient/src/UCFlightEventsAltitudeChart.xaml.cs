/*
 * Code-behind for the altitude chart control of flight events; the constructor only loads the
 * markup.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightEventsAltitudeChart.xaml
    /// </summary>
    public partial class UCFlightEventsAltitudeChart
    {
        public UCFlightEventsAltitudeChart()
        {
            InitializeComponent();
        }
    }
}
