namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGSearchFBOs.xaml
    /// </summary>
    public partial class PGSearchFBOs : PGBase
    {
        /// <summary>
        /// The caller supplies the view model, and the XAML bindings resolve against it.
        /// </summary>
        public PGSearchFBOs(VMSearchFBOs vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }
    }
}
