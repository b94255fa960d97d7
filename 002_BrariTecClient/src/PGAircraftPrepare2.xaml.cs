/*
 * Code-behind that uses the supplied VMAircraftPrepare2 as the page's DataContext.
 */
namespace BrariTec.Client
{
    public partial class PGAircraftPrepare2 : PGBase
    {
        public PGAircraftPrepare2(VMAircraftPrepare2 vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
