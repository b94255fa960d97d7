/*
 * Page bound to the given map view model, which it also keeps in _vm after InitializeComponent has
 * built the controls.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logica di interazione per PGAircraftClassesMap.xaml
    /// </summary>
    public partial class PGAircraftClassesMap : Page
    {
        private VMAircraftClassesMap _vm;
        public PGAircraftClassesMap(VMAircraftClassesMap vm)
        {
            InitializeComponent();
            _vm = vm;
            this.DataContext = _vm;
        }

    }
}
