/*
 * Wraps an AirportLocation for map display. Location copies the wrapped object's latitude and
 * longitude into a held Location each time it is read.
 */
using BrariTec.Api;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class AirportLocationForMapVM : BaseViewModel
    {
        private AirportLocation _airportLocation;
        private Location _location;
        public AirportLocation AirportLocation
        {
            get { return _airportLocation; }
            set
            {
                _airportLocation = value;
                OnPropertyChanged(nameof(AirportLocation));
            }
        }
        public Location Location
        {
            get
            {
                _location.Latitude = _airportLocation.Latitude; ;
                _location.Longitude = _airportLocation.Longitude;
                return _location;
            }
        }
        public AirportLocationForMapVM(AirportLocation airportLocation)
        {
            // Assigning through the property rather than the field makes the constructor raise the
            // AirportLocation change notification.
            AirportLocation = airportLocation;
        }
    }
}
