/*
 * Code-behind for a flight ticket user control; it only loads the layout defined in its XAML.
 */
using BrariTec.Api;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCFlightTicket : UserControl
    {
        public UCFlightTicket()
        {
            InitializeComponent();
        }
    }
}
