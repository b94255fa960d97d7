/*
 * Code-behind for a user control that only runs InitializeComponent to build its XAML-defined
 * content, with no logic of its own.
 */
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCOwnedAirportsRadGridView.xaml
    /// </summary>
    public partial class UCOwnedAirportsRadGridView : UserControl
    {
        public UCOwnedAirportsRadGridView()
        {
            InitializeComponent();
        }
    }
}
