namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGLoans.xaml
    /// </summary>
    public partial class PGLoans : PGBase
    {
        /// <summary>
        /// The view model comes from the caller and is bound as the data context unchanged.
        /// </summary>
        public PGLoans(VMLoans vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
