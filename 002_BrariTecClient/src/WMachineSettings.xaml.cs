/*
 * Machine settings dialog with a map on which scenery objects can be dragged. The constructor
 * registers the window with the view model, hides the location map and sets up the map. The first
 * size change with a non-zero width hands the map to the scenery view model. A left-button press
 * on a scenery object starts a drag, mouse moves over the map update its location, and release
 * ends the drag.
 */
using System.Windows;
using System.Windows.Input;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for WMachineSettings.xaml
    /// </summary>
    public partial class WMachineSettings : Window
    {
        /// <summary>
        /// Ensures the map is handed to the scenery view model only once.
        /// </summary>
        private bool _inited = false;
        private VMAirportTabScenery.VMSceneryObject _sceneryObject;

        public WMachineSettings(VMDRMachine vm)
        {
            InitializeComponent();
            vm.SettingsWindow = this;
            vm.ShowSetLocationMap = false;
            DataContext = vm;

            Helper.SetupMap(Map);
        }

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The hand-off waits until the map has a non-zero width and is then skipped on later
            // resizes.
            if (_inited || Map.Width == 0)
                return;

            var vm = this.DataContext as VMDRMachine;
            vm.VMAirportTabScenery?.SetMap(Map);

            _inited = true;
        }

        private void SceneryObjectLayer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            var vm = (sender as FrameworkElement).DataContext as VMAirportTabScenery.VMSceneryObject;
            // The object is kept until mouse-up; while it is set, Map_MouseMove moves it.
            _sceneryObject = vm;
            _sceneryObject.OnMouseDown();
            e.Handled = true;
        }

        private void SceneryObjectLayer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A mouse-up can arrive without a mouse-down on the same layer, so the object may be unset.
            _sceneryObject?.OnMouseUp();
            _sceneryObject = null;
            e.Handled = true;
        }

        private void Map_MouseMove(object sender, MouseEventArgs e)
        {
            if (_sceneryObject != null)
            {
                // The pointer position relative to the map is converted to geographic coordinates
                // and becomes the object's new location.
                var location = Location.GetCoordinates(Map, e.GetPosition(Map));
                _sceneryObject.Location = location;
                e.Handled = true;
            }
        }
    }
}
