/*
 * Computes the payload a flight is due to carry and checks it against the payload weights set in
 * the simulator. ComputeDuePayload sums cargo weight plus 190 lbs per passenger and crew member,
 * subtracts the aircraft's extra weight capacity, and stores the result in DueWeight.
 * CheckStartFlight decides whether autoset is allowed and updates IsValid and the messages. The
 * Ensure methods throw when the sim payload falls short. AutoSet writes payloads taken from the
 * tracker's fuel and balance view model, and changes to ShouldAutoSet are saved to local
 * configuration.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class TrackConditionWeight : TrackConditionBase
    {
        private Flight _flight;
        private Aircraft _aircraft;
        private List<Cargo> _cargos;
        private List<Charter> _charters;
        /// <summary>
        /// Cargo, passenger and crew weight in lbs, before the extra capacity is subtracted.
        /// </summary>
        private int _loadedWeight;
        /// <summary>
        /// Due weight after subtracting ExtraWeightCapacity, floored at zero; every comparison uses
        /// this value.
        /// </summary>
        private int _loadedWeightWithExtraCapacity;
        private FlightTracker _tracker;
        private bool _isGlider;

        public double DueWeight { get; set; }

        public TrackConditionWeight(FlightTracker tracker, Flight flight, Aircraft aircraft, List<Cargo> cargos, List<Charter> charters)
        {
            _isGlider = (aircraft.AircraftType.AircraftClass.ShortName == "GLD");
            _tracker = tracker;
            Name = "Payload";
            _flight = flight;
            _aircraft = aircraft;
            _cargos = cargos;
            _charters = charters;

            ComputeDuePayload();
        }

        public double ComputeDuePayload()
        {
            _loadedWeight = 0;
            if (_cargos.Count > 0)
            {
                // Each cargo weight is cast to int before summing, which drops its fraction.
                _loadedWeight += _cargos.Sum(c => (int)c.Weight);
            }
            if (_charters.Count > 0)
            {
                // Each passenger and each crew member counts as 190 lbs.
                _loadedWeight += _charters.Sum(c => c.PassengersNumber) * 190;
            }
            if (_flight.FlightCrews.Count > 0)
            {
                _loadedWeight += _flight.FlightCrews.Count * 190;
            }
            _loadedWeightWithExtraCapacity = _loadedWeight;
            // E.g. 1000 lbs loaded with 300 extra capacity gives 700 due; 300 loaded with 500
            // extra gives 0.
            if (_aircraft.ExtraWeightCapacity > 0)
            {
                _loadedWeightWithExtraCapacity = _loadedWeightWithExtraCapacity - (int)_aircraft.ExtraWeightCapacity;
                if (_loadedWeightWithExtraCapacity < 0)
                {
                    _loadedWeightWithExtraCapacity = 0;
                }
            }
            DueWeight = _loadedWeightWithExtraCapacity;

            return DueWeight;
        }

        public double ComputeSimPayloadsWeight()
        {
            // Sum in lbs of all payload station weights read from the sim addon.
            return GlobalData.Instance.SimLinkManager.SimConnector.ReadAircraftAddon().Payloads.Sum(p => p.WeightLbs);
        }

        public override void AutoSet(ISimConnector simConnector, Aircraft aircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            var payloads = _tracker.VMAddonFuelAndBalance.GetPayloads();
            simConnector.WritePayloads(payloads);
        }

        public override void CheckStartFlight(Aircraft aircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            // Gliders and remote XPlane connections get autoset switched off here. Otherwise the
            // model condition's addon may forbid autoset, and ShouldAutoSet follows the saved
            // preference.
            if (_isGlider)
            {
                CanAutoSet = false;
                ShouldAutoSet = false;
            }
            else if (VMFlightTracking2.Instance.XPlaneSimSelected && LocalConf.Current.XPlaneRemoteComputer)
            {
                CanAutoSet = false;
                ShouldAutoSet = false;
                AutoSetDisabledTooltip = "Autoset option disabled when using XPlane remote connection.";
            } else
            {
                // Relies on the model condition's CurrentAddon; a null addon still allows autoset.
                AircraftAddon addon = VMFlightTracking2.Instance.Tracker.TrackConditionModel.CurrentAddon;
                CanAutoSet = addon == null || !addon.DisableAutoSetPayload;
                ShouldAutoSet = CanAutoSet && LocalConf.Current.FlightTrackingAutoSetPayloads;
                if (!CanAutoSet)
                {
                    AutoSetDisabledTooltip = "Addon not compatible with official SimConnect loading. Payload autoset disabled. You need to manually fill the aircraft in your simulator.";
                }
            }
            // Gliders are always valid, because their payload is left to the sim.
            if (_isGlider)
            {
                this.Message = "Manage payload and balast manually in the sim";
                IsValid = true;
                return;
            }

            ComputeDuePayload();
            GlobalData.Instance.SimLinkManager.SimConnector.ReadAircraftAddon();

            if (_aircraft.ExtraWeightCapacity > 0)
            {
                MessageTooltip = String.Format("Loaded Weight: {0} lbs, Extra configuration capacity: {1} lbs, Due Weight = {0} - {1} = {2} lbs",
                    _loadedWeight,
                    aircraft.ExtraWeightCapacity,
                    _loadedWeightWithExtraCapacity);
            }

            double simWeightLbs = ComputeSimPayloadsWeight();
            // The tolerance is 5% of the sim weight but at least 10 lbs; e.g. 400 lbs in the sim
            // gives 20 lbs of tolerance and passes a due weight of up to 420.
            double tolLbs = Math.Max(simWeightLbs * 0.05, 10);
            // With autoset on, the check passes outright, since AutoSet supplies the payload.
            IsValid = ShouldAutoSet || simWeightLbs + tolLbs >= _loadedWeightWithExtraCapacity;
            if (ShouldAutoSet)
            {
                Message = string.Format("Sim: Autoset / Due: {0}",
                WeightConverter.Convert(_loadedWeightWithExtraCapacity));
            }
            else
            {
                Message = string.Format("Sim: {0:N0} / Due: {1}",
                WeightConverterNoUnit.Convert(simWeightLbs),
                WeightConverter.Convert(_loadedWeightWithExtraCapacity));
            }
            
        }

        public override void EnsureStartFlight(Aircraft startDueAircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            if (_isGlider)
            {
                return;
            }
            ComputeDuePayload();
            double simWeightLbs = ComputeSimPayloadsWeight();
            double tolLbs = Math.Max(simWeightLbs * 0.05, 10);
            // Only an underweight sim payload fails; any amount above the due weight passes.
            if (simWeightLbs + tolLbs < _loadedWeightWithExtraCapacity)
            {
                throw new Exception(String.Format("Loaded payload is lower than due payload ({0:N0} instead of {1})",
                    WeightConverterNoUnit.Convert(simWeightLbs),
                    WeightConverter.Convert(_loadedWeightWithExtraCapacity)));
            }
        }

        public override void EnsureDuringFlight(Aircraft aircraft, SimAircraftStatus resumeDueAircraft, SimAircraftStatus simAircraft)
        {
            // During flight the same shortfall check as at start is repeated on each call.
            EnsureStartFlight(aircraft, resumeDueAircraft, simAircraft);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // The preference is saved only when autoset is possible, so a forced false from a
            // glider or an incompatible addon is not stored.
            if (propertyName == nameof(ShouldAutoSet))
            {
                if (CanAutoSet)
                {
                    LocalConf.Current.FlightTrackingAutoSetPayloads = ShouldAutoSet;
                    LocalConf.Current.Save(false);
                }
            }
        }
    }
}
