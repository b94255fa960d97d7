/*
 * Code-behind that does nothing beyond calling InitializeComponent to load the control's XAML
 * layout.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCAircraftWeights.xaml
    /// </summary>
    public partial class UCAircraftWeights : UserControl
    {
        public UCAircraftWeights()
        {
            InitializeComponent();
        }
    }
}
