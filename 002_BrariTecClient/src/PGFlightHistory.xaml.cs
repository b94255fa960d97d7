namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGFlightHistory.xaml
    /// </summary>
    public partial class PGFlightHistory : PGBase
    {
        /// <summary>
        /// The page only binds; Navigation hands the map of UCFlightHistoryMap to the view model.
        /// </summary>
        public PGFlightHistory(VMFlightHistory vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
