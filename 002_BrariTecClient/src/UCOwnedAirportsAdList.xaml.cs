/*
 * Code-behind for a user control that only loads its XAML markup and holds no logic or state.
 */
using System.Drawing.Printing;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCOwnedAirportsAdList.xaml
    /// </summary>
    public partial class UCOwnedAirportsAdList : UserControl
    {
        public UCOwnedAirportsAdList()
        {
            InitializeComponent();
        }
    }
}
