/*
 * Code-behind that binds a plain WPF Page, not PGBase, to the VMSearchAircraftsAtAirport instance
 * its creator passes in.
 */
namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGSearchAircraftsAtAirport.xaml
    /// </summary>
    public partial class PGSearchAircraftsAtAirport : System.Windows.Controls.Page
    {
        public PGSearchAircraftsAtAirport(VMSearchAircraftsAtAirport vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
