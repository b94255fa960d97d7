/*
 * Holds a Telerik map location and a heading for a compass display; each setter raises its change
 * notice so the bound map and dial views update.
 */
using BrariTec.Api;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMAircraftCompass : BaseViewModel
    {
        private Location _telerikLocation;
        public Location TelerikLocation
        {
            get { return _telerikLocation; }
            set
            {
                _telerikLocation = value;
                OnPropertyChanged("TelerikLocation");
            }
        }

        private double _heading;
        public double Heading
        {
            get { return _heading; }
            set
            {
                _heading = value;
                OnPropertyChanged("Heading");
            }
        }       
    }
}
