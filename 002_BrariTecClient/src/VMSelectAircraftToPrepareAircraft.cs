/*
 * Wraps one aircraft row in the aircraft selection window. It decides whether the prepare button
 * is enabled and what its tooltip says. The command opens aircraft preparation with the stored
 * cargos, charters and destination, then closes the owning window.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    public class VMSelectAircraftToPrepareAircraft : BaseViewModel
    {
        private List<Cargo> _cargos;
        private List<Charter> _charters;
        private Window _window;
        private Guid? _destinationAirportId;

        public VMGlobalAircraft Aircraft { get; set; }
        public bool IsEnabled { get; set; }
        public string FlyButtonTooltip { get; set; }

        public BaseCommand GoToAircraftPrepareCommand { get; set; }

        public VMSelectAircraftToPrepareAircraft(VMGlobalAircraft aircraft, List<Cargo> cargos, List<Charter> charters, Window window, Guid? destinationAirportId)
        {
            this.Aircraft = aircraft;
            _cargos = cargos;
            _charters = charters;
            _window = window;
            _destinationAirportId = destinationAirportId;

            GoToAircraftPrepareCommand = new BaseCommand(CMDGoToAircraftPrepare);

            // The aircraft's own fuel-and-payload state is checked first; only when it allows
            // preparation does the freelance rule below apply.
            if (!aircraft.FuelAndPayloadButtonEnabled)
            {
                IsEnabled = false;
                FlyButtonTooltip = aircraft.FuelAndPayloadButtonTooltip;
            }
            else if (!aircraft.Aircraft.IsFreelanceAircraft)
            {
                IsEnabled = true;
                FlyButtonTooltip = "Prepare Aircraft";
            }
                
            else
            {
                // A freelance aircraft is enabled only if every cargo and charter names it as
                // their freelance aircraft. All returns true on empty lists, so with no payloads
                // it is enabled.
                IsEnabled = cargos.All(c => c.FreelanceAircraftId == aircraft.Aircraft.Id) && charters.All(c => c.FreelanceAircraftId == aircraft.Aircraft.Id);

                if (IsEnabled)
                    FlyButtonTooltip = "Prepare Aircraft";
                else
                    FlyButtonTooltip = "This aircraft is restricted to the payloads of its related Freelance Jobs";
            }
        }

        private void CMDGoToAircraftPrepare()
        {
            // The window is closed only after navigation is requested.
            Navigation.NavigateToAircraftPrepare(Aircraft.Aircraft.Id, false,_cargos, _charters, null, _destinationAirportId, false);
            _window.Close();
        }
    }
}
