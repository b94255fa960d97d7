/*
 * Code-behind for an aircraft type details view; the constructor only loads the control's markup,
 * with no further logic.
 */
using BrariTec.Api;
using Telerik.Windows.Shapes;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCAircraftTypeDetails.xaml
    /// </summary>
    public partial class UCAircraftTypeDetails : UserControl
    {
        public UCAircraftTypeDetails()
        {
            InitializeComponent();
        }
    }
}
