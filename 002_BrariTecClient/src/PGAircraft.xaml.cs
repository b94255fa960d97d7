/*
 * Shows one aircraft by binding the passed view model as the data context and keeping a reference
 * to it in _vm.
 */
namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGAircraft.xaml
    /// </summary>
    public partial class PGAircraft : PGBase
    {
        VMAircraft _vm;

        public PGAircraft(VMAircraft vm)
        {
            InitializeComponent();
            _vm = vm;
            DataContext = _vm;
        }
    }
}
