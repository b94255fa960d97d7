/*
 * Code-behind for a logistic center tab header that only loads its XAML content.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCMissions2TabHeaderLogisticCenter : UserControl
    {
        public UCMissions2TabHeaderLogisticCenter()
        {
            InitializeComponent();
        }
    }
}
