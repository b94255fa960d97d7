/*
 * Confirms an aircraft purchase. One constructor takes only the aircraft ID; the other also passes
 * latitude, longitude and heading to the view model that becomes the data context.
 */
using System;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGConfirmBuyAircraft.xaml
    /// </summary>
    public partial class PGConfirmBuyAircraft : PGBase
    {
        /// <summary>
        /// Assigned only by the ID-only constructor.
        /// </summary>
        private VMConfirmBuyAircraft _vm;

        public PGConfirmBuyAircraft(Guid aircraftID)
        {
            InitializeComponent();
            _vm = new VMConfirmBuyAircraft(aircraftID);
            DataContext = _vm;
        }

        public PGConfirmBuyAircraft(Guid aircraftID, double latitude, double longitude, double heading)
        {
            InitializeComponent();
            DataContext = new VMConfirmBuyAircraft(aircraftID, latitude, longitude, heading);
        }
    }
}
