/*
 * Code-behind for a XAML user control whose constructor only loads its markup; it has no other
 * logic.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightFollowingChoseCrew.xaml
    /// </summary>
    public partial class UCFlightFollowingChoseCrew : UserControl
    {
        public UCFlightFollowingChoseCrew()
        {
            InitializeComponent();
        }
    }
}
