/*
 * Tracks fuel carried as cargo in containers and moves it into the sim's tanks while the valve is
 * open. Resume selects the containers that match the aircraft's fuel type, subtracts fuel already
 * used by recorded RefuelWithContainer events, and computes the remaining Gallons.
 * AutoRefuelIfNeeded runs at most every 30 sim seconds and tops the tanks up by up to 10% of total
 * capacity, then writes them to the sim. UseFuel takes the matching weight from the containers,
 * logs one flight event per container it draws from, and trims the sim payload against the due
 * payload. Container weights are changed in place, and Gallons and DisplayMessage are recomputed
 * after each change.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMRefuel : BaseViewModel
    {
        /// <summary>
        /// Minimum number of sim seconds between automatic refuels.
        /// </summary>
        private const int REFUEL_DELAY_SEC = 30;
        /// <summary>
        /// Fraction of total tank capacity added per automatic refuel.
        /// </summary>
        private const double REFUEL_QUANTITY = 0.1;
        private bool _isEnabled;
        private bool _isOpen;
        private double _gallons;
        private string _displayMessage;
        private FlightTracker _tracker;
        private List<Cargo> _cargos;
        /// <summary>
        /// Fuel type code from the aircraft type; 0 selects 100LL containers and any other value
        /// selects jet fuel containers.
        /// </summary>
        private int _fuelType;
        /// <summary>
        /// Sim zulu time of the last refuel; the default value lets the first check pass the delay.
        /// </summary>
        private DateTime _lastAutoRefuel;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                _isEnabled = value;
                OnPropertyChanged("IsEnabled");
            }
        }
        public bool IsOpen
        {
            get { return _isOpen; }
            set
            {
                _isOpen = value;
                OnPropertyChanged("IsOpen");
            }
        }

        public double Gallons
        {
            get { return _gallons; }
            set
            {
                _gallons = value;
                OnPropertyChanged("Gallons");
            }
        }

        public string DisplayMessage
        {
            get { return _displayMessage; }
            set
            {
                _displayMessage = value;
                OnPropertyChanged("DisplayMessage");
            }
        }

        public BaseCommand ToggleValveCommand { get; set; }

        public VMRefuel(FlightTracker tracker, Aircraft aircraft)
        {
            _tracker = tracker;
            IsOpen = false;
            ToggleValveCommand = new BaseCommand(ToggleValve);
            _fuelType = aircraft.AircraftType.fuelType;
        }
        
        public void AutoRefuelIfNeeded(SimAircraftStatus simAircraft)
        {
            if (!IsOpen ||
               Gallons <= 0 ||
               simAircraft.FSZuluTime - _lastAutoRefuel < TimeSpan.FromSeconds(REFUEL_DELAY_SEC))
            {
                return;
            }

            SimAircraftAddon aircraftAddon = _tracker.SimConnector.ReadAircraftAddon();
            // A refuel starts only when more than half a step is missing; e.g. a capacity of 100
            // gal gives 10 gal steps and triggers once more than 5 gal are missing.
            double minToAutoRefuel = aircraftAddon.FuelTotalCapacity * REFUEL_QUANTITY / 2;
            double currentMissingRefuel = aircraftAddon.FuelTotalCapacity - simAircraft.FuelTotalGallons;
            if (currentMissingRefuel > minToAutoRefuel)
            {
                // The timer is stamped before the write, so the next refuel waits the full delay.
                _lastAutoRefuel = simAircraft.FSZuluTime;
                // Autorefuel 10% of total capacity
                double autoRefuelGallons = aircraftAddon.FuelTotalCapacity * REFUEL_QUANTITY;
                // Don't autorefuel more than what's in cargo
                if(autoRefuelGallons > Gallons)
                {
                    autoRefuelGallons = Gallons;
                }
                // Don't autorefuel more than tank capacity ...
                if (autoRefuelGallons > currentMissingRefuel)
                {
                    autoRefuelGallons = currentMissingRefuel;
                }
                List<SimFuelTank> tanks = aircraftAddon.FuelTanks;
                // Tanks are filled in list order. A tank with enough room takes the whole
                // remainder; otherwise it is filled to 100% and the rest carries on. E.g. 8 gal
                // into a 20 gal tank at 90% (2 gal of room) fills that tank and carries 6 gal to
                // the next.
                foreach(SimFuelTank tank in tanks)
                {
                    // FuelPercent is a 0 to 1 fraction here, so the room is the capacity times the
                    // empty fraction.
                    double maxIncrementForTank = tank.Capacity - tank.Capacity * tank.FuelPercent;
                    if(maxIncrementForTank >= autoRefuelGallons)
                    {
                        tank.FuelPercent += autoRefuelGallons / tank.Capacity;
                        autoRefuelGallons = 0;
                        break;
                    } else
                    {
                        autoRefuelGallons -= maxIncrementForTank;
                        tank.FuelPercent = 1;
                    }
                }
                _tracker.SimConnector.WriteFuel(tanks);
            }
        }

        public void Resume(IEnumerable<FlightEventPoint> events, List<Cargo> cargos)
        {
            // Extract fuel cargos and compute gallons
            if(_fuelType == 0)
            {
                _cargos = cargos.Where(c => c.CargoTypeId == Constants.CARGO_TYPE_FUEL_CONTAINER_100LL_ID).ToList();
            } else
            {
                _cargos = cargos.Where(c => c.CargoTypeId == Constants.CARGO_TYPE_FUEL_CONTAINER_JET_ID).ToList();
            }
            
            // Sorted lightest first, so UseFuel drains smaller containers before larger ones.
            _cargos = _cargos.OrderBy(c => c.Weight).ToList();
            IsEnabled = _cargos.Count > 0;
            if (IsEnabled)
            {
                // Load refuel events and update container weight
                List<FlightEventPoint> refuelEvents = events.Where(e => e.Event == FlightEventType.RefuelWithContainer).ToList();
                foreach (FlightEventPoint refuelEvent in refuelEvents)
                {
                    // First throws if an event names a container that is not in the filtered list.
                    Cargo cargo = _cargos.First(c => c.Id == refuelEvent.RefuelWithContainerEventData.CargoId);
                    cargo.Weight -= refuelEvent.RefuelWithContainerEventData.LbsUsed;
                }
                if(refuelEvents.Count > 0)
                {
                    // The refuel timer is restored from the last listed event, so the delay still
                    // holds after a resume.
                    _lastAutoRefuel = refuelEvents.Last().Aircraft.FSZuluTime;
                }
                ComputeGallons();
            }
        }

        public void UseFuel(double fuelDeltaGallons)
        {
            // A request above the remaining Gallons throws before any container is changed.
            if (fuelDeltaGallons > Gallons)
            {
                throw new Exception("Not enough fuel in containers.");
            }
            double fuelDeltaLbs = SharedFormulae.FuelGallonsToLbs(_fuelType, fuelDeltaGallons);

            // Containers are drained in their sorted order; e.g. 50 lbs taken from containers of
            // 30 and 40 lbs empties the first and takes 20 from the second.
            foreach (Cargo cargo in _cargos)
            {
                if (cargo.Weight >= fuelDeltaLbs)
                {
                    RefuelWithContainerEventData data = new RefuelWithContainerEventData()
                    {
                        CargoId = cargo.Id,
                        LbsUsed = fuelDeltaLbs,
                        GallonsUsed = SharedFormulae.FuelLbsToGallons(_fuelType, fuelDeltaLbs)
                    };
                    _tracker.AddFlightEvent(FlightEventType.RefuelWithContainer, refuelWithContainerEventData: data);
                    cargo.Weight -= fuelDeltaLbs;
                    fuelDeltaLbs = 0;
                } else
                {
                    RefuelWithContainerEventData data = new RefuelWithContainerEventData()
                    {
                        CargoId = cargo.Id,
                        LbsUsed = cargo.Weight,
                        GallonsUsed = SharedFormulae.FuelLbsToGallons(_fuelType, cargo.Weight)
                    };
                    _tracker.AddFlightEvent(FlightEventType.RefuelWithContainer, refuelWithContainerEventData: data);
                    fuelDeltaLbs -= cargo.Weight;
                    cargo.Weight = 0;
                }
                if(fuelDeltaLbs == 0)
                {
                    break;
                }
            }
            // read simconnect payload
            List<SimPayload> payloads = _tracker.SimConnector.ReadAircraftAddon().Payloads;
            List<SimPayload> payloadsSorted = payloads.OrderByDescending(p => p.WeightLbs).ToList();
            // The excess is the sim total minus the recomputed due payload, removed from the
            // heaviest station first; if it is negative, the heaviest station is raised by that
            // amount instead.
            double toRemoveLbs = _tracker.TrackConditionWeight.ComputeSimPayloadsWeight() - _tracker.TrackConditionWeight.ComputeDuePayload();
            foreach(SimPayload payload in payloadsSorted)
            {
                if(payload.WeightLbs > toRemoveLbs)
                {
                    payload.WeightLbs -= toRemoveLbs;
                    break;
                } else
                {
                    toRemoveLbs -= payload.WeightLbs;
                    payload.WeightLbs = 0;
                }
            }
            // The whole list is written back, including the stations adjusted in place.
            _tracker.SimConnector.WritePayloads(payloads);
            ComputeGallons();
        }

        private void ToggleValve()
        {
            IsOpen = !IsOpen;
            // The display text is rebuilt so the valve state shown matches IsOpen.
            ComputeDisplay();
        }

        private void ComputeGallons()
        {
            // Gallons always come from the summed container weights, converted using the
            // aircraft's fuel type.
            double totalLbs = _cargos.Sum(c => c.Weight);
            Gallons = SharedFormulae.FuelLbsToGallons(_fuelType, totalLbs);
            ComputeDisplay();
        }

        private void ComputeDisplay()
        {
            string valveOpen = IsOpen ? "open" : "closed";
            // Both payload figures are read fresh from the sim and the weight condition each time
            // the display is rebuilt.
            double currentPayloadLbs = _tracker.TrackConditionWeight.ComputeSimPayloadsWeight();
            double duePayload = _tracker.TrackConditionWeight.ComputeDuePayload();
            DisplayMessage = string.Format("{0:N2} gallons available, valve is {1} (Payload: {2}/{3} lbs)",
                Gallons,
                valveOpen,
                currentPayloadLbs,
                duePayload);
        }
    }
}
