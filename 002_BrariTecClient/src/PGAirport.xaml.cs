/*
 * Binds the passed airport view model as the page's data context and also keeps it in _vm.
 */
namespace BrariTec.Client
{
    public partial class PGAirport : PGBase
    {
        VMAirport _vm;

        public PGAirport(VMAirport vm)
        {
            InitializeComponent();
            _vm = vm;
            this.DataContext = _vm;
        }
    }
}
