/*
 * Shows an airport on a map control and lets the user drag scenery objects across it. The
 * constructor sets up the map through Helper.SetupMap, and the first size change with a non-zero
 * Map.Width passes the map to the VMAirport data context. Pressing the left button on a scenery
 * item stores its view model in _sceneryObject. Mouse moves then turn the pointer position into
 * map coordinates and write them to that object's Location while CanEditLocation holds. Releasing
 * the button notifies the object and clears the field.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;
using BrariTec.Api;

namespace BrariTec.Client
{
    public partial class UCAirportMap : UserControl
    {
        private bool _inited = false;
        private VMAirportTabScenery.VMSceneryObject _sceneryObject = null;

        public UCAirportMap()
        {
            InitializeComponent();
            Helper.SetupMap(Map);
        }

        private void Map_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // _inited is set only after SetMap has run, so later resizes never hand the map over
            // again.
            if (_inited)
            {
                return;
            }

            if (Map.Width == 0)
            {
                return;
            }

            VMAirport vm = this.DataContext as VMAirport;
            vm.SetMap(Map);

            _inited = true;
        }

        private void SceneryObjectLayer_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            VMAirportTabScenery.VMSceneryObject vm = (sender as FrameworkElement).DataContext as VMAirportTabScenery.VMSceneryObject;
            _sceneryObject = vm;
            _sceneryObject.OnMouseDown();
            e.Handled = true;
        }

        private void SceneryObjectLayer_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (_sceneryObject != null)
            {
                _sceneryObject.OnMouseUp();
            }
            _sceneryObject = null;
            e.Handled = true;
        }

        private void Map_MouseMove(object sender, MouseEventArgs e)
        {
            if (_sceneryObject != null && _sceneryObject.CanEditLocation)
            {
                Location location = Location.GetCoordinates(Map, e.GetPosition(Map));
                _sceneryObject.Location = location;
                e.Handled = true;
            }
        }
    }
}
