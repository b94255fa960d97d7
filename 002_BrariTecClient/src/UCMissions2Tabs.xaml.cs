/*
 * Code-behind for mission tabs that only loads its XAML content.
 */
using System.Windows.Controls;

namespace BrariTec.Client
{
    public partial class UCMissions2Tabs : UserControl
    {
        public UCMissions2Tabs()
        {
            InitializeComponent();
        }
    }
}
