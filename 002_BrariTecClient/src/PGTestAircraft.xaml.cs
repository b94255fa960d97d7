/*
 * Page code-behind that loads its XAML components, then makes the passed VMTestAircraft the
 * DataContext its bindings read from.
 */
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGTestAircraft.xaml
    /// </summary>
    public partial class PGTestAircraft : PGBase
    {
        public PGTestAircraft(VMTestAircraft vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
