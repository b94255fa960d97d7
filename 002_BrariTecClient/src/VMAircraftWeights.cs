/*
 * Turns an aircraft's planned load into bindable weight figures, limit colours and a
 * seat-configuration verdict. ComputeWeights reads the fixed limits of the aircraft type, then
 * works out fuel, cargo, charter and crew weights. It splits the payload between the aircraft's
 * extra capacity and its regular payload, derives the gross, zero-fuel and available-payload
 * weights, and checks passenger counts against the configured seats. Every result goes through a
 * property setter that raises a change notification. ConfigureAircraftCommand uses the aircraft
 * stored by the last successful ComputeWeights call, so it does nothing before the first call.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMAircraftWeights : BaseViewModel
    {
        #region Privates members

        private double _weightFuel;
        private double _weightCrew;
        private string _weightCrewToolTip;
        private double _weightCargos;
        private double _weightCharters;
        private double _weightFuelAndPayload;
        private double _weightGrossWeight;
        private double _weightPayload;
        private string _weightGrossWeightColor;
        private string _weightPayloadColor;
        private string _weightAvailablePayloadColor;
        private double _weightMaxPayload;
        private double _weightExtraPayload;
        private double _weightMaxExtraPayload;
        private double _weightMaxGrossWeight;
        private double _weightAvailablePayload;
        private double _zeroFuelWeight;
        private double _emptyWeight;
        private string _seatsDisplay;
        private bool _seatsConfigurationIsValid;
        private int _numberPAXs;
        /// <summary>
        /// Set by ComputeWeights and read only by ConfigureAircraft; stays null until an aircraft
        /// has been computed.
        /// </summary>
        private Aircraft _aircraft;

        #endregion

        #region Properties

        /// <summary>
        /// Setters raise the notification on every assignment, even when the value has not changed.
        /// </summary>
        public double WeightFuel
        {
            get { return _weightFuel; }
            set { _weightFuel = value; OnPropertyChanged("WeightFuel"); }
        }

        public double WeightCrew
        {
            get { return _weightCrew; }
            set { _weightCrew = value; OnPropertyChanged("WeightCrew"); }
        }

        public string WeightCrewToolTip
        {
            get { return _weightCrewToolTip; }
            set { _weightCrewToolTip = value; OnPropertyChanged("WeightCrewToolTip"); }
        }

        public double WeightCargos
        {
            get { return _weightCargos; }
            set { _weightCargos = value; OnPropertyChanged("WeightCargos"); }
        }

        public double WeightCharters
        {
            get { return _weightCharters; }
            set { _weightCharters = value; OnPropertyChanged("WeightCharters"); }
        }

        public double WeightFuelAndPayload
        {
            get { return _weightFuelAndPayload; }
            set { _weightFuelAndPayload = value; OnPropertyChanged("WeightFuelAndPayload"); }
        }

        public double WeightGrossWeight
        {
            get { return _weightGrossWeight; }
            set { _weightGrossWeight = value; OnPropertyChanged("WeightGrossWeight"); }
        }

        public double WeightPayload
        {
            get { return _weightPayload; }
            set { _weightPayload = value; OnPropertyChanged("WeightPayload"); }
        }

        public string WeightGrossWeightColor
        {
            get { return _weightGrossWeightColor; }
            set { _weightGrossWeightColor = value; OnPropertyChanged("WeightGrossWeightColor"); }
        }

        public string WeightPayloadColor
        {
            get { return _weightPayloadColor; }
            set { _weightPayloadColor = value; OnPropertyChanged("WeightPayloadColor"); }
        }

        public string WeightAvailablePayloadColor
        {
            get { return _weightAvailablePayloadColor; }
            set { _weightAvailablePayloadColor = value; OnPropertyChanged("WeightAvailablePayloadColor"); }
        }

        public double WeightMaxPayload
        {
            get { return _weightMaxPayload; }
            set { _weightMaxPayload = value; OnPropertyChanged("WeightMaxPayload"); }
        }

        public double WeightExtraPayload
        {
            get { return _weightExtraPayload; }
            set { _weightExtraPayload = value; OnPropertyChanged("WeightExtraPayload"); }
        }

        public double WeightMaxExtraPayload
        {
            get { return _weightMaxExtraPayload; }
            set { _weightMaxExtraPayload = value; OnPropertyChanged("WeightMaxExtraPayload"); }
        }

        public double WeightMaxGrossWeight
        {
            get { return _weightMaxGrossWeight; }
            set { _weightMaxGrossWeight = value; OnPropertyChanged("WeightMaxGrossWeight"); }
        }

        public double WeightAvailablePayload
        {
            get { return _weightAvailablePayload; }
            set { _weightAvailablePayload = value; OnPropertyChanged("WeightAvailablePayload"); }
        }

        public double ZeroFuelWeight
        {
            get { return _zeroFuelWeight; }
            set { _zeroFuelWeight = value; OnPropertyChanged("ZeroFuelWeight"); }
        }

        public double EmptyWeight
        {
            get { return _emptyWeight; }
            set { _emptyWeight = value; OnPropertyChanged("EmptyWeight"); }
        }

        public string SeatsDisplay
        {
            get { return _seatsDisplay; }
            set { _seatsDisplay = value; OnPropertyChanged("SeatsDisplay"); }
        }

        public bool SeatsConfigurationIsValid
        {
            get { return _seatsConfigurationIsValid; }
            set { _seatsConfigurationIsValid = value; OnPropertyChanged("SeatsConfigurationIsValid"); }
        }

        public int NumberPAXs
        {
            get { return _numberPAXs; }
            set { _numberPAXs = value; OnPropertyChanged("NumberPAXs"); }
        }

        public BaseCommand ConfigureAircraftCommand { get; set; }

        #endregion


        #region Constructor

        public VMAircraftWeights()
        {
            // Colours are strings, either colour names or the palette colour's ToString text. They
            // start as Transparent, so no highlight shows before the first computation.
            WeightAvailablePayloadColor = "Transparent";
            WeightGrossWeightColor = "Transparent";
            WeightPayloadColor = "Transparent";
            ConfigureAircraftCommand = new BaseCommand(ConfigureAircraft);
        }

        #endregion

        #region Compute

        /// <summary>
        /// Precondition: cargos and charters must be non-null lists. Only a null aircraft is
        /// guarded against, and in that case every previously computed value is left as it was.
        /// </summary>
        public void ComputeWeights(
            Aircraft aircraft, List<Cargo> cargos, List<Charter> charters,
            double fuelGallons, int attendants, int passengers,
            bool pilot, bool copilot)
        {
            if (aircraft == null) return;

            _aircraft = aircraft;

            // Get fixed weights from aircraft type
            WeightMaxGrossWeight = aircraft.AircraftType.maximumGrossWeight;
            WeightMaxPayload = aircraft.AircraftType.maximumCargoWeight;
            EmptyWeight = aircraft.AircraftType.emptyWeight;
            WeightMaxExtraPayload = aircraft.ExtraWeightCapacity;

            // Fuel
            WeightFuel = fuelGallons * Formulae.FuelWeightInPoundsPerGallon(aircraft.AircraftType.fuelType);

            // Cargos
            if (cargos.Count == 0)
            {
                WeightCargos = 0;
            }
            else
            {
                WeightCargos = cargos.Sum(c => c.Weight);
            }

            // Every charter passenger is counted at a flat 190 per person. For example, 3 charters
            // with 4, 2 and 6 passengers give 12 passengers and 2280.
            NumberPAXs = charters.Sum(c => c.PassengersNumber);
            WeightCharters = NumberPAXs * 190;

            // Personnels
            int numberPersons = 0;
            if (pilot) numberPersons++;
            if (copilot) numberPersons++;
            numberPersons += attendants;
            numberPersons += passengers;
            // Freelance aircraft also count a copilot when the type needs one, plus the cabin crew
            // that GetNeededCrew derives from the charter passenger count. These people are added
            // on top of the caller's pilot, copilot, attendants and passengers.
            if (aircraft.IsFreelanceAircraft)
            {
                if (aircraft.AircraftType.needsCopilot)
                {
                    numberPersons++;
                }
                numberPersons += SharedFlightBusiness.GetNeededCrew(NumberPAXs);
            }
            // Each person counts 190. With pilot, copilot, 2 attendants and 1 passenger, that is 5
            // people and 950.
            WeightCrew = numberPersons * 190;
            // The tooltip is built from the type's needsCopilot flag rather than the pilot and
            // copilot arguments.
            WeightCrewToolTip = GetPilotAndCrewDisplay(aircraft.AircraftType.needsCopilot, attendants, passengers);

            // Total payload
            double totalPayload = WeightCargos + WeightCharters + WeightCrew;
            // Extra capacity absorbs the payload first and only the excess counts as regular
            // payload. With a maximum extra of 300, a total of 200 gives extra 200 and payload 0,
            // while a total of 1000 gives extra 300 and payload 700.
            if (totalPayload <= WeightMaxExtraPayload)
            {
                WeightExtraPayload = totalPayload;
                WeightPayload = 0;
            }
            else
            {
                WeightExtraPayload = WeightMaxExtraPayload;
                // Only this regular payload, not the extra portion, goes on to fuel-plus-payload
                // and to gross weight, which adds the type's empty weight.
                WeightPayload = totalPayload - WeightMaxExtraPayload;
            }

            // fuel + payload
            WeightFuelAndPayload = WeightPayload + WeightFuel;

            // Gross weight
            WeightGrossWeight = WeightFuelAndPayload + EmptyWeight;

            // Check gross weight
            if (WeightGrossWeight > WeightMaxGrossWeight)
            {
                WeightGrossWeightColor = "Red";
            }
            else
            {
                // Within the limit, the highlighted palette colour is used in its string form,
                // matching the type of the colour properties.
                WeightGrossWeightColor = ConstPalette.HighlightedForegroundColor.ToString();
            }

            // Check payload
            if (WeightPayload > WeightMaxPayload)
            {
                WeightPayloadColor = "Red";
            }
            else
            {
                WeightPayloadColor = ConstPalette.HighlightedForegroundColor.ToString();
            }

            // Compute zero fuel weight
            ZeroFuelWeight = (int)(EmptyWeight + totalPayload - WeightMaxExtraPayload);
            // The cast truncates toward zero. With empty 2000, total payload 200 and maximum extra
            // 300, the result is 1900, which is then raised to 2000, so the zero-fuel weight never
            // drops below the empty weight.
            if (ZeroFuelWeight < EmptyWeight)
            {
                ZeroFuelWeight = EmptyWeight;
            }

            // Compute available payload
            double availablePayloadMaxGW = WeightMaxGrossWeight - WeightGrossWeight;
            double availablePayloadMaxPayL = WeightMaxPayload - WeightPayload;
            // The remaining margin is the tighter of the gross-weight and payload margins. With
            // maximum gross 5000 and gross 4500 the margin is 500; with maximum payload 1000 and
            // payload 700 it is 300, so 300 is used.
            WeightAvailablePayload = Math.Min(availablePayloadMaxGW, availablePayloadMaxPayL);
            // Unused extra capacity adds to the margin. With extra 200 of a possible 300, the 300
            // above becomes 400.
            if (WeightExtraPayload < WeightMaxExtraPayload)
            {
                double diffExtraPayL = WeightMaxExtraPayload - WeightExtraPayload;
                WeightAvailablePayload += diffExtraPayL;
            }
            if (WeightAvailablePayload < 0)
            {
                WeightAvailablePayloadColor = "Red";
            }
            else
            {
                WeightAvailablePayloadColor = ConstPalette.HighlightedForegroundColor.ToString();
            }
            // Caller-supplied passengers are counted as economy, alongside the economy-class
            // charters.
            int nbPAXEconomy = charters.Where(p => p.MinPAXSeatConf == PAXSeatConf.Eco).Sum(p => p.PassengersNumber) + passengers;
            int nbPAXBusiness = charters.Where(p => p.MinPAXSeatConf == PAXSeatConf.Business).Sum(p => p.PassengersNumber);
            int nbPAXFirst = charters.Where(p => p.MinPAXSeatConf == PAXSeatConf.First).Sum(p => p.PassengersNumber);

            // Passengers attached to cargo incidents also take economy seats; cargos without an
            // incident add nothing.
            nbPAXEconomy += cargos.Where(c => c.Incident != null).Sum(c => c.Incident.PAXCount);

            // Seat limits come from the individual aircraft's configuration, not from its type.
            int availableSeatsEconomy = aircraft.ConfigEcoSeats;
            int availableSeatsBusiness = aircraft.ConfigBusSeats;
            int availableSeatsFirst = aircraft.ConfigFirstSeats;

            var seatConfigurationResult = SeatConfigurationBusiness.CheckSeatsConfiguration(
                GlobalData.Instance.CurrentCompany.DisableSeatsConfigCheck,
                nbPAXEconomy, nbPAXBusiness, nbPAXFirst,
                availableSeatsEconomy, availableSeatsBusiness, availableSeatsFirst);

            // The check can be switched off by the current company's DisableSeatsConfigCheck flag,
            // and its text and validity are shown as they are returned.
            SeatsDisplay = seatConfigurationResult.Display;
            SeatsConfigurationIsValid = seatConfigurationResult.IsValid;
        }

        /// <summary>
        /// Pilot is always listed and Copilot only when the type needs one. Counts of one take the
        /// singular wording. For needCopilot true, 1 crew member and 2 seats, the result is "Pilot,
        /// Copilot, 1 Cabin crew member, 2 reserved seats for employees."
        /// </summary>
        private string GetPilotAndCrewDisplay(bool needCopilot, int cabinCrewNumber, int reservedSeatsForEmployees)
        {
            string display = "Pilot";
            if (needCopilot) display += ", Copilot";
            if (cabinCrewNumber > 0)
            {
                if (cabinCrewNumber == 1)
                {
                    display += ", 1 Cabin crew member";
                }
                else
                {
                    display += ", " + cabinCrewNumber + " Cabin crew members";
                }
            }

            if (reservedSeatsForEmployees > 0)
            {
                if (reservedSeatsForEmployees == 1)
                {
                    display += ", 1 reserved seat for employees";
                }
                else
                {
                    display += ", " + reservedSeatsForEmployees + " reserved seats for employees";
                }
            }

            display += ".";

            return display;
        }

        #endregion

        #region Commands

        private void ConfigureAircraft()
        {
            // Does nothing until ComputeWeights has stored an aircraft.
            if (_aircraft == null) return;
            Navigation.NavigateToAircraftConfiguration(_aircraft);
        }

        #endregion
    }
}
