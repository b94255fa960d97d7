/*
 * Code-behind for the races tab user control; it only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCActivitiesTabRaces : UserControl
    {
        public UCActivitiesTabRaces()
        {
            InitializeComponent();
        }
    }
}
