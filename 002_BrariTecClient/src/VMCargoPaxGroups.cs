/*
 * Summarizes the cargo and charter loads at one map location for a map marker, as totals, per-item
 * lines and visibility flags. When the location belongs to an aircraft, the marker follows that
 * aircraft by listening for its location changes. Callers must therefore call UnregisterEvents
 * when the marker is dropped.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    public class VMCargoPaxGroups : BaseViewModel
    {

        private Telerik.Windows.Controls.Map.Location _telerikLocation;

        private VMGlobalAircraft _vmglobalAircraft;

        #region Public Properties

        public Telerik.Windows.Controls.Map.Location TelerikLocation
        {
            get { return _telerikLocation; }
            set
            {
                _telerikLocation = value;
                OnPropertyChanged("TelerikLocation");
            }
        }
        public string CargosDescription { get; set; }
        public string ChartersDescription { get; set; }
        public string CargosNumberDisplay { get; set; }
        public string ChartersNumberDisplay { get; set; }
        public bool ShowCargos { get; set; }
        public bool ShowCharters { get; set; }

        #endregion

        public VMCargoPaxGroups(MLocation loc, List<BrariTec.Api.Cargo> cargos, List<BrariTec.Api.Charter> charters)
        {
            TelerikLocation = new Telerik.Windows.Controls.Map.Location(loc.Latitude, loc.Longitude);
            // Totals are plain sums. Cargo weights of 100 and 250 give "350", charters of 4 and 6
            // passengers give "10", and an empty list gives "0".
            CargosNumberDisplay = cargos.Sum(c => c.Weight).ToString();
            ChartersNumberDisplay = charters.Sum(c => c.PassengersNumber).ToString();
            ShowCargos = (cargos.Count > 0);
            ShowCharters = (charters.Count > 0);
            // Build Cargos description
            CargosDescription = "";
            // One line per item, such as "100lbs\n250lbs". An empty list yields an empty string,
            // and the matching Show flag is false.
            CargosDescription = string.Join("\n", cargos.Select(c => (c.Weight.ToString()+"lbs")));
            // Build charters description
            ChartersDescription = "";
            ChartersDescription = string.Join("\n", charters.Select(c => (c.PassengersNumber.ToString()+ " pax")));
            // Adapted to live movement of aircrafts
            _vmglobalAircraft = loc.Aircraft;
            if (_vmglobalAircraft != null)
            {
                // While subscribed, the aircraft keeps a reference to this object until
                // UnregisterEvents removes the handler.
                _vmglobalAircraft.PropertyChanged += _vmglobalAircraft_PropertyChanged;
            }
        }

        public void UnregisterEvents()
        {
            if (_vmglobalAircraft != null)
            {
                _vmglobalAircraft.PropertyChanged -= _vmglobalAircraft_PropertyChanged;
            }
        }

        private void _vmglobalAircraft_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TelerikLocation")
            {
                // The coordinates are copied into a new Location so the setter raises
                // TelerikLocation and the marker moves.
                TelerikLocation = new Telerik.Windows.Controls.Map.Location(_vmglobalAircraft.TelerikLocation.Latitude, _vmglobalAircraft.TelerikLocation.Longitude);
            }
        }

    }
}
