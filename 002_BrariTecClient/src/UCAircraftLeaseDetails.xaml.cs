/*
 * Code-behind for a user control whose constructor only loads its markup and adds no behaviour.
 */
using BrariTec.Api;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCAircraftLeaseDetails.xaml
    /// </summary>
    public partial class UCAircraftLeaseDetails : UserControl
    {
        public UCAircraftLeaseDetails()
        {
            InitializeComponent();
        }
    }
}
