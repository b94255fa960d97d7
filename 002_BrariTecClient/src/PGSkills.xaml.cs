using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGSkills.xaml
    /// </summary>
    public partial class PGSkills : PGBase
    {
        /// <summary>
        /// The page receives its view model through the constructor, and XAML bindings resolve
        /// against it.
        /// </summary>
        public PGSkills(VMSkills vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
