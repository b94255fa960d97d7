/*
 * Tip that offers to generate a job toward the home base for an aircraft at the pilot's current
 * airport when nothing there is waiting to be carried. Compute runs cheap local checks first, then
 * one server call for cargos and charters, and keeps the chosen aircraft for Action1.
 */
using System.Linq;
using BrariTec.Client.Business.Tips;

namespace BrariTec.Client
{
    public class TipReturnJob : Tip
    {
        private VMGlobalAircraft _aircraft;

        public TipReturnJob()
        {
            Title = "Return Job";
            Action1Text = "Generate";
        }

        public override void Action1()
        {
            // Nothing to generate until Compute has picked an aircraft.
            if (_aircraft == null)
            {
                return;
            }
            _aircraft.GenerateStandardJobTowardBaseCommand.Execute(null);
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            var pilot = GlobalData.Instance.People;
            var currentAirport = LocalAirportsCache.Instance.GetAirport(pilot.CurrentAirportId);
            // Companies above level 10 never get this tip.
            if (GlobalData.Instance.CurrentCompany.Level > 10)
            {
                return false;
            }
            // Also hidden when the current airport is unknown, is a basecamp or is the home
            // airport, or when the company is a virtual airline.
            if (currentAirport == null || currentAirport.IsBasecamp || pilot.CurrentAirportId == pilot.HomeAirportId ||
                GlobalData.Instance.CurrentCompany.IsVA)
            {
                return false;
            }

            //Find the big capacity aircraft if there are several in the same location
            var aircrafts = GlobalData.Instance.Aircrafts;
            // Example: two aircraft at the current airport with maximum gross weights of 5000 and
            // 1000 give the 5000 one; aircraft elsewhere are never chosen.
            _aircraft = aircrafts
                .OrderByDescending(a => a.AircraftType.maximumGrossWeight)
                .FirstOrDefault(a => a.CurrentAirport?.Id == pilot.CurrentAirportId);
            if (_aircraft == null)
            {
                return false;
            }

            var res = SoapClient.GetCargosAndChartersCurrentlyAtAirport2(CurrentCompany.Id, pilot.CurrentAirportId.Value);
            var CargoCount = res.Cargos.Count;
            var CharterCount = res.Charters.Count;
            // Any cargo or charter already waiting at the airport hides the tip.
            if (CargoCount + CharterCount > 0)
            {
                return false;
            }

            var home = LocalAirportsCache.Instance.GetAirport(pilot.HomeAirportId);
            Title = $"Returning from {currentAirport.ICAO}";
            // If the home airport is not in the local cache, home?.ICAO is null and the
            // parentheses in the text stay empty.
            Description = $"Generate a job for {_aircraft.AircraftType.DisplayName} {_aircraft.Aircraft.Identifier} toward your base ({home?.ICAO}) to avoid returning empty.";
            return true;
        }
    }
}
