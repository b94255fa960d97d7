/*
 * Code-behind for the races view; it only loads its XAML content.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCActivitiesRaces : UserControl
    {
        public UCActivitiesRaces()
        {
            InitializeComponent();
        }

        
    }
}
