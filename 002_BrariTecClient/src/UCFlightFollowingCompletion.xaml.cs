/*
 * Code-behind for a XAML user control whose constructor only loads its markup; it has no other
 * logic.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFlightFollowingCompletion.xaml
    /// </summary>
    public partial class UCFlightFollowingCompletion : UserControl
    {
        public UCFlightFollowingCompletion()
        {
            InitializeComponent();
        }
    }
}
