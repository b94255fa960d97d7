using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGStats.xaml
    /// </summary>
    public partial class PGStats : PGBase
    {
        /// <summary>
        /// The view model is injected, and the XAML bindings read it through the DataContext.
        /// </summary>
        public PGStats(VMStats vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
