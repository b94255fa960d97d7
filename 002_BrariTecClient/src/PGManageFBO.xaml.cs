namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGManageFBO.xaml
    /// </summary>
    public partial class PGManageFBO : PGBase
    {
        public PGManageFBO(VMManageFBO vm)
        {
            InitializeComponent();
            // The view model is bound unchanged; this page adds no logic of its own.
            DataContext = vm;
        }
    }
}
