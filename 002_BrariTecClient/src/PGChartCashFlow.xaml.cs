using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logica di interazione per PGChartCashFlow.xaml
    /// </summary>
    public partial class PGChartCashFlow : Page
    {
        /// <summary>
        /// The page only binds to the view model it is given.
        /// </summary>
        public PGChartCashFlow(VMChartCashFlow vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
