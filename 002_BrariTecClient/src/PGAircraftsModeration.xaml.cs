/*
 * Code-behind for a PGBase page that builds its XAML controls, then sets the supplied
 * VMAircraftsModeration as DataContext for every binding.
 */
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for PGAircraftsModeration.xaml
    /// </summary>
    public partial class PGAircraftsModeration : PGBase
    {
        public PGAircraftsModeration(VMAircraftsModeration vm)
        {
            InitializeComponent();
            DataContext = vm;
        }
    }
}
