/*
 * Code-behind for a user control; the constructor only loads its markup and nothing else.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour UCWorkOrderLegPanelWeights.xaml
    /// </summary>
    public partial class UCWorkOrderLegPanelWeights : UserControl
    {
        public UCWorkOrderLegPanelWeights()
        {
            InitializeComponent();
        }
    }
}
