/*
 * Represents one airport as a map point whose location comes from the airport's latitude and
 * longitude. Callers add cargos and charters, then call InitTooltip to summarize them into a
 * bindable text; adding items later does not refresh the tooltip.
 */
using BrariTec.Api;
using Telerik.Windows.Controls.GridView;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telerik.Windows.Controls.Map;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class MapDestinationVM2 : BaseViewModel
    {
        private string _tooltip;
        /// <summary>
        /// Filled only through AddCargo and AddCharter and read only by InitTooltip.
        /// </summary>
        private List<Cargo> _cargos;
        private List<Charter> _charters;

        public Airport Airport { get; set; }

        public Location Location { get; set; }

        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                OnPropertyChanged("Tooltip");
            }
        }

        public MapDestinationVM2(Airport airport)
        {
            _cargos = new List<Cargo>();
            _charters = new List<Charter>();
            Location = new Location(airport.Latitude, airport.Longitude);
            Airport = airport;
        }

        public void AddCargo(Cargo c)
        {
            _cargos.Add(c);
        }

        public void AddCharter(Charter c)
        {
            _charters.Add(c);
        }

        public void InitTooltip()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Airport.ICAO + " " + Airport.Name);
            // The weight line appears only if a cargo was added; weights 1200.4 and 800 sum to
            // 2000.4 and format as "2,000 lbs" in an English culture.
            if(_cargos.Count > 0) 
            {
                double totalWeight = _cargos.Sum(c => c.Weight);
                sb.AppendLine(string.Format("{0:N0} lbs", totalWeight));
            }
            if(_charters.Count > 0)
            {
                int totalPAX = _charters.Sum(c => c.PassengersNumber);
                sb.AppendLine(string.Format("{0} PAXs", totalPAX));
            }


            // Trimming drops the newline left by the final AppendLine.
            Tooltip = sb.ToString().TrimEnd('\r', '\n');
        }


    }
}
