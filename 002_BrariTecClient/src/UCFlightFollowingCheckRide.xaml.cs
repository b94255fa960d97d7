#pragma warning disable CS8618

using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightFollowingCheckRide.xaml
    /// </summary>
    public partial class UCFlightFollowingCheckRide : UserControl
    {
        /// <summary>
        /// Code-behind for the check-ride panel, with only the component initialisation.
        /// </summary>
        public UCFlightFollowingCheckRide()
        {
            InitializeComponent();
        }
    }
}
