using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCAircraftPrices.xaml
    /// </summary>
    public partial class UCAircraftPrices : UserControl
    {
        /// <summary>
        /// Control that shows the buy, rent and lease prices for an aircraft.
        /// </summary>
        public UCAircraftPrices()
        {
            InitializeComponent();
        }
    }
}
