/*
 * Presents an Airport for a Telerik map. Icao and Name are notifying properties, and
 * TelerikLocation writes the wrapped airport's latitude and longitude into a held Location on each
 * read.
 */
using BrariTec.Api;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class AirportForMapVM : BaseViewModel
    {
        // Constructor
        public AirportForMapVM(Airport airport)
        {
            _airport = airport;
        }

        // Properties

        private Airport _airport;
        private string _icao;
        private string _name;
        private Location _telerikLocation;

        public string Icao
        {
            get { return _icao; }
            set
            {
                _icao = value;
                OnPropertyChanged(nameof(Icao));
            }
        }
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                OnPropertyChanged(nameof(Name));
            }
        }
        public Location TelerikLocation
        {
            get
            {
                // Coordinates are copied again from _airport on every get, so the returned value
                // follows the airport's current position rather than one captured when the view
                // model was built.
                _telerikLocation.Latitude = _airport.Latitude; ;
                _telerikLocation.Longitude = _airport.Longitude;
                return _telerikLocation;
            }
        }
    }
}
