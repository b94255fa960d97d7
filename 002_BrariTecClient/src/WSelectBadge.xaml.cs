/*
 * Opens the badge selection window, binds it to a VMSelectBadge and starts loading the badges.
 */
using BrariTec.Client;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WSelectBadge.xaml
    /// </summary>
    public partial class WSelectBadge : WindowBase
    {
        public WSelectBadge()
        {
            InitializeComponent();

            VMSelectBadge vm = new VMSelectBadge(this);

            this.DataContext = vm;

            // Init starts the background load only after DataContext is set.
            vm.Init();
        }

        /// <summary>
        /// Clicking a badge's grid selects that badge; its view model then makes the parent
        /// deselect every other badge.
        /// </summary>
        private void Grid_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ((((sender as FrameworkElement).DataContext) as VMBadge).IsSelected) = true;
        }
    }
}
