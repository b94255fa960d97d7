/*
 * Binds the mission page to the given MissionVM2 and declares the selection handler for the
 * airports map layer; as a plain Page it gets no PGBase refresh or layout handling.
 */
using System.Windows.Controls;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public partial class PGMission : Page
    {
        public PGMission(MissionVM2 vm)
        {
            InitializeComponent();
            this.DataContext = vm;
        }

        private void AirportsLayer_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (e.AddedItems.Count > 0)
            {
                MissionVM2 vm = this.DataContext as MissionVM2;
            }
        }
    }
}
