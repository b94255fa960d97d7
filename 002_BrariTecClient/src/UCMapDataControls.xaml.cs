/*
 * Code-behind for a user control that only builds its markup-declared layout through
 * InitializeComponent, with no logic of its own.
 */
using System.Windows.Controls;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCMapDataControls.xaml
    /// </summary>
    public partial class UCMapDataControls : System.Windows.Controls.UserControl
    {
        public UCMapDataControls()
        {
            this.InitializeComponent();
        }
    }
}
