namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGPreferences.xaml
    /// </summary>
    public partial class PGPreferences : PGBase
    {
        /// <summary>
        /// The caller supplies the view model, and the XAML bindings resolve against it.
        /// </summary>
        public PGPreferences(VMPreferences vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
