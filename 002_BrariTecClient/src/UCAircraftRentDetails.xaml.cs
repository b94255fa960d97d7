using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCAircraftRentDetails.xaml
    /// </summary>
    public partial class UCAircraftRentDetails : UserControl
    {
        /// <summary>
        /// Control that shows the rental status and rental limits of an aircraft.
        /// </summary>
        public UCAircraftRentDetails()
        {
            InitializeComponent();
        }
    }
}
