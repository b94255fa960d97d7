/*
 * Wraps one aircraft class for a selection list, pairing it with a display color and an optional
 * cost, and raises change notification from each property setter so bound controls update. A null
 * class gives an entry that clears the filter instead.
 */
using BrariTec.Api;
using System;

namespace BrariTec.Client
{
    public class AircraftClassComboVM : BaseViewModel
    {
        private AircraftClass _aircraftClass;
        private string _classColor;
        private decimal? _cost;

        public AircraftClass AircraftClass
        {
            get { return _aircraftClass; }
            set { _aircraftClass = value; OnPropertyChanged("AircraftClass"); }
        }

        public string ClassColor
        {
            get { return _classColor; }
            set { _classColor = value; OnPropertyChanged("ClassColor"); }
        }

        public decimal? Cost
        {
            get { return _cost; }
            set { _cost = value; OnPropertyChanged(nameof(Cost)); }
        }

        public AircraftClassComboVM(AircraftClass aircraftClass, decimal? cost = null)
        {
            if (aircraftClass != null)
            {
                AircraftClass = aircraftClass;
                ClassColor = AircraftsBusiness.GetClassColor(aircraftClass);
                Cost = cost;
            }
            else
            {
                // With no class given, a placeholder named No Filter is built and the cost stays
                // null, so the list can offer an option that applies no class filter.
                AircraftClass = new AircraftClass() { Id = Guid.Empty, Name = "No Filter", ShortName = "All Classes" };
                ClassColor = "White";
            }

        }
    }
}
