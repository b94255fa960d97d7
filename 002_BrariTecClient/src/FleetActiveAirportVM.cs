/*
 * Turns one API airport into display strings for an airport list, or, given null, into an "All
 * Airports" entry whose other texts are empty.
 */
using System;

namespace BrariTec.Client
{
    public class FleetActiveAirportVM : BaseViewModel
    {
        #region Public Properties

        public BrariTec.Api.Airport Airport { get; set; }
        public string Tooltip { get; set; }
        public string ICAO { get; set; }
        public string Name { get; set; }
        public string PionAirport { get; set; }
        public string SizeDisplay {get; set;}

        #endregion

        #region Constructor

        public FleetActiveAirportVM(BrariTec.Api.Airport airport)
        {
            Airport = airport;
            // A null airport is the catch-all entry. The pion is still requested with null, and
            // returning here skips every read of airport fields below.
            if(airport == null)
            {
                ICAO = "All Airports";
                Name = "";
                Tooltip = "";
                PionAirport = AirportBusiness.GetPion(null);
                SizeDisplay = "";
                return;
            }
            ICAO = airport.ICAO;
            Name = Helper.ToTitleCase(airport.Name);
            // Latitude and longitude use N2, so 48.7233 prints as 48.72 under an English culture.
            // Elevation and size use their default formatting.
            Tooltip = String.Format("Elevation : {0} ft, latitude : {1:N2}, longitude : {2:N2}, size : {3}", airport.Elevation, airport.Latitude, airport.Longitude, airport.Size);
            PionAirport = AirportBusiness.GetPion(airport);
            SizeDisplay = AirportBusiness.GetSizeDisplay(airport);
        }

        #endregion
    }
}
