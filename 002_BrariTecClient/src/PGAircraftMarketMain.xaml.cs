/*
 * Code-behind that uses the supplied VMAircraftMarket as the page's DataContext.
 */
namespace BrariTec.Client
{
    public partial class PGAircraftMarketMain : PGBase
    {
        public PGAircraftMarketMain(VMAircraftMarket vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
