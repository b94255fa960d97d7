/*
 * Offers to deploy a basecamp when the current company owns a construction kit that is loaded on
 * an aircraft not in flight, with no cached airport in range 0 to 3 of the aircraft's position.
 * Compute fetches the owned merchandise over SOAP, takes the first matching kit and queries the
 * local airport cache. On success it fills the description and remembers the kit id. Action1 then
 * navigates to the basecamp install page for that id, so Action1 only acts after a successful
 * Compute.
 */
using BrariTec.Api;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    public class TipBasecampConstructionKit : Tip
    {
        private Guid? _constructionKitId;

        public TipBasecampConstructionKit()
        {
            Title = "Basecamp construction kit";
            Action1Text = "Deploy basecamp";
        }

        public override void Action1()
        {
            if (_constructionKitId.HasValue)
            {
                Navigation.NavigateToBaseCampInstall(_constructionKitId.Value);
            }
        }

        public override void Action2()
        {
        }

        public override bool Compute()
        {
            var constructionKit = SoapClient.GetOwnedMerchandises(AccessParams, CurrentCompany.Id)
                                            .Content
                                            .FirstOrDefault(m => m.MerchandiseType.ShortId == MerchandiseTypeShortId.ConstructionKit
                                                                 && m.CurrentAircraft is not null
                                                                 && m.CurrentAircraft.AircraftStatus != AircraftStatus.InFlight);
            // The tip stays hidden when no kit exists, or when every kit is airborne or not on an
            // aircraft.
            if (constructionKit is null)
            {
                return false;
            }

            Aircraft aircraft = constructionKit.CurrentAircraft;

            var closeAirports = LocalAirportsCache.Instance
                                                  .GetAirportsInRange(aircraft.Latitude, aircraft.Longitude, 0, 3)
                                                  .Count;
            // Any nearby airport hides the tip, and in that case the stored kit id is left
            // unchanged.
            if (closeAirports == 0)
            {
                Description = "A " + constructionKit.MerchandiseType.Name
                    + " can used to deploy a new basecamp from aircraft "
                    + aircraft.Identifier + ".";
                _constructionKitId = constructionKit.Id;

                return true;
            }

            return false;
        }
    }
}
