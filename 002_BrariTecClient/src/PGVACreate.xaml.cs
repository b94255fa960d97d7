using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGVACreate.xaml
    /// </summary>
    public partial class PGVACreate : PGBase
    {
        /// <summary>
        /// The creation page's bindings resolve against the view model given here.
        /// </summary>
        public PGVACreate(VMVACreate vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
