/*
 * Code-behind for the mission-type filter strip: each filter border dims on hover (0.85) and on
 * press (0.7), and goes back to full opacity on leave or release. Releasing the button also makes
 * that border's filter the selected one on the parent missions view model and shows that filter's
 * missions.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCMission2MissionTypeFilters.xaml
    /// </summary>
    public partial class UCMission2MissionTypeFilters : UserControl
    {
        public UCMission2MissionTypeFilters()
        {
            InitializeComponent();
        }

        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as UIElement).Opacity = 0.85;
        }

        private void Border_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).Opacity = 0.7;
        }

        private void Border_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as UIElement).Opacity = 1;
        }

        private void Border_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            (sender as UIElement).Opacity = 1;

            VMMissionTypeFilter filter = ((sender as FrameworkElement).DataContext as VMMissionTypeFilter);
            VMMissions2 vm = this.DataContext as VMMissions2;
            vm.VMMission2MissionTypeFilters.SelectedMissionTypeFilter = filter;
            // Setting the filter above can start a search when its Missions list is still null;
            // this line shows whatever list the filter holds at this moment.
            vm.DisplayMissions(filter.Missions);
        }
    }
}
