/*
 * View model for a flight ticket display, holding its title, airports, aircraft type, colours and
 * times, and keeping each airport's weather report in step with that airport. Setting
 * DepartureAirport or DestinationAirport raises a change notification. The overridden
 * OnPropertyChanged reacts to that name by looking up the matching report in the shared VMMetars
 * store and assigning it, which raises a second notification for the metar property. ShowSuntimes
 * and the four time properties are plain auto-properties, so bindings are not told when they
 * change.
 */
using BrariTec.Api;
using System;
using System.Timers;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMFlightTicket : BaseViewModel
    {
        public string Title
        {
            get => _title;
            set
            {
                _title = value;

                OnPropertyChanged(nameof(Title));
            }
        }

        public string Subtitle
        {
            get => _subtitle;
            set
            {
                _subtitle = value;

                OnPropertyChanged(nameof(Subtitle));
            }
        }

        public Airport DepartureAirport
        {
            get => _departureAirport;
            set
            {
                _departureAirport = value;

                OnPropertyChanged(nameof(DepartureAirport));
            }
        }

        public Airport DestinationAirport
        {
            get => _destinationAirport;
            set
            {
                _destinationAirport = value;

                OnPropertyChanged(nameof(DestinationAirport));
            }
        }

        public AircraftType AircraftType
        {
            get => _aircraftType;
            set
            {
                _aircraftType = value;

                OnPropertyChanged(nameof(AircraftType));
            }
        }

        public VMMetar DepartureMetar
        {
            get => _departureMetar;
            set
            {
                _departureMetar = value;

                OnPropertyChanged(nameof(DepartureMetar));
            }
        }

        public VMMetar DestinationMetar
        {
            get => _destinationMetar;
            set
            {
                _destinationMetar = value;

                OnPropertyChanged(nameof(DestinationMetar));
            }
        }

        public string Color
        {
            get => _color;
            set
            {
                _color = value;

                OnPropertyChanged(nameof(Color));
            }
        }

        public string ColorT
        {
            get => _colorT;
            set
            {
                _colorT = value;

                OnPropertyChanged(nameof(ColorT));
            }
        }

        /// <summary>
        /// From here on the properties are plain auto-properties that raise no change notification,
        /// unlike the ones above.
        /// </summary>
        public bool ShowSuntimes
        {
            get;
            set;
        }

        public TimeSpan DepartureTime
        {
            get;
            set;
        }

        public TimeSpan ArrivalTime
        {
            get;
            set;
        }

        public TimeSpan DepartureLocalTime
        {
            get;
            set;
        }

        public TimeSpan ArrivalLocalTime
        {
            get;
            set;
        }

        private string _title;
        private string _subtitle;
        private Airport _departureAirport;
        private Airport _destinationAirport;
        private AircraftType _aircraftType;
        private VMMetar _departureMetar;
        private VMMetar _destinationMetar;
        private string _color;
        private string _colorT;

        public VMFlightTicket()
        {

        }

        /// <summary>
        /// Runs the base notification first, then derives the metar. Assigning the metar re-enters
        /// this method with the metar's own name, which matches neither branch, so the chain stops
        /// after one step.
        /// </summary>
        protected override void OnPropertyChanged(string? propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == nameof(DepartureAirport))
            {
                DepartureMetar = ComputeMetar(DepartureAirport);
            }
            else if (propertyName == nameof(DestinationAirport))
            {
                DestinationMetar = ComputeMetar(DestinationAirport);
            }
        }

        /// <summary>
        /// A null airport yields a null report, which clears the previously shown metar; otherwise
        /// the report is looked up by the airport's ICAO code.
        /// </summary>
        private VMMetar ComputeMetar(Airport? airport)
        {
            if (airport == null)
            {
                return null;
            }

            return VMMetars.Instance.GetByAirportICAO(airport.ICAO);
        }
    }
}
