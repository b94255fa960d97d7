/*
 * Builds a map marker view model for one airport, computing every display value once in the
 * constructor from the airport, the local airports cache, local favorites and the current company.
 * Ownership sets the owner, the image and the six boost slots, and the newest transited-goods
 * entry of the current company's world supplies the flight counts. Commands navigate to the
 * airport, its jobs or the owner's company. The properties are plain auto-properties that raise no
 * change notification, so later assignments are not pushed to bindings.
 */
using BrariTec.Api;
using System;
using System.Linq;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class AirportMapVM : BaseViewModel
    {
        public Airport Airport { get; set; }
        public string PeopleTooltip { get; set; }
        public string PionAirport { get; set; }
        public string SizeDisplay { get; set; }
        public string IcaoSelectionColor { get; set; }
        public Company Owner { get; set; }
        public Location Location { get; set; }
        public string Description { get; set; }
        public string ICAO { get; set; }
        public bool IsAddon { get; set; }
        public string AircraftTooltip { get; set; }

        public AirportOwnership Ownership { get; set; }
        public bool IsOneFBOMine { get; set; }
        public int AIFlightsCount { get; set; }
        public int NonAIFlightsCount { get; set; }
        public int TotalFlightCount { get; set; }

        public string ImageUrl { get; set; }
        public bool IsFavorite { get; set; }

        public bool IsHeliport { get; set; }
        public AirportBoost BoostXP { get; set; }
        public AirportBoost BoostLogisticCenter { get; set; }
        public AirportBoost BoostIndustry { get; set; }
        public AirportBoost BoostFBO { get; set; }
        public AirportBoost BoostRegularRoute { get; set; }
        public AirportBoost BoostFreelanceRoute { get; set; }

        public BaseCommand GoToAirportCommand { get; set; }
        public BaseCommand AirportJobsCommand { get; set; }
        public BaseCommand GoToOwnerDetailsCommand { get; set; }
        
        public BaseCommand SelectInParentCommand { get; set; }

        public AirportMapVM(Airport airport)
        {
            Airport = airport;
            Location = new Location(airport.Latitude, airport.Longitude);
            ICAO = airport.ICAO;
            // An airport counts as a heliport only when it has no runways and does have a helipad;
            // a field with both runways and a helipad is not one.
            IsHeliport = airport.HasNoRunways && airport.HasHelipad;
            IsFavorite = LocalConf.Current.IsAirportFavorited(airport.Id);

            PionAirport = AirportBusiness.GetPion(Airport);
            SizeDisplay = AirportBusiness.GetSizeDisplay(Airport);
            Ownership = LocalAirportsCache.Instance.GetOwnershipByAirportId(Airport.Id);
            // Addon status is shown only when the airport is an addon and
            // TelrebexOffshoreIndustriesBusiness does not report it as Telrebex.
            IsAddon = Airport.IsAddon && !TelrebexOffshoreIndustriesBusiness.IsAirportTelrebex(airport);
            IsOneFBOMine = AirportBusiness.IsOneFBOMine(Airport);
            IcaoSelectionColor = System.Drawing.Color.White.ToKnownColor().ToString();
            // Only entries of the current company's world count. When several exist, the one with
            // the latest CreationDate wins, and with none or a null list both counts are zero.
            // Example: 12 AI and 5 other flights give a TotalFlightCount of 17.
            if (airport.AirportTransitedGoodsEntries != null && airport.AirportTransitedGoodsEntries.Count(t => t.WorldId == CurrentCompany.WorldId) > 0)
            {
                var entry = airport.AirportTransitedGoodsEntries.Where(t => t.WorldId == CurrentCompany.WorldId).OrderByDescending(t => t.CreationDate).First();
                AIFlightsCount = entry.AIFlightsCount;
                NonAIFlightsCount = entry.NonAIFlightsCount;
            }
            else
            {
                AIFlightsCount = 0;
                NonAIFlightsCount = 0;
            }
            TotalFlightCount = AIFlightsCount + NonAIFlightsCount;

            GoToAirportCommand = new BaseCommand(CMDGoToAirport);
            AirportJobsCommand = new BaseCommand(CMDAirportJobs);
            GoToOwnerDetailsCommand = new BaseCommand(CMDGoToOwnerDetails);
            // The bundled default image stays unless an ownership exists and reports an image. In
            // that case the URL points at that ownership's picture with a fresh Guid as its query
            // value, so the URL differs on each construction.
            ImageUrl = "/Views/Images/Tours/default.jpg";
            if (Ownership != null)
            {
                Owner = Ownership.Company;
                if (Ownership.HasImage)
                {
                    ImageUrl = $"https://server1.flightdata.example/Data/Airports/ownership_images/{Ownership.Id}.jpg?t={Guid.NewGuid()}";
                }
            }
            // Basecamp descriptions show only the title-cased name and a private-owner note, with
            // the owner's airline code when known. Other airports get ICAO, name, elevation with
            // thousands separators and size, for example 'ABCD Some Field : altitude 1,250 ft,
            // size : 3', plus the owner code when owned.
            if (airport.IsBasecamp)
            {
                if (Owner == null)
                {
                    Description = Helper.ToTitleCase(airport.Name) + ", Private Owner";
                }
                else
                {
                    Description = Helper.ToTitleCase(airport.Name) + $", Private Owner: { Owner.AirlineCode}";
                }
            }
            else
            {
                Description = $"{ airport.ICAO} { Helper.ToTitleCase(airport.Name)} : altitude {airport.Elevation:N0} ft, size : {airport.Size}";
                if (Owner != null)
                {
                    Description += $", Private Owner: {Owner.AirlineCode}";
                }
            }
            ComputeBoosts();
        }

        /// <summary>
        /// Leaves all six boosts null when there is no ownership. Otherwise each slot takes the
        /// first boost whose type has the matching short id, or null when none matches.
        /// </summary>
        private void ComputeBoosts()
        {
            if (Ownership == null)
            {
                return;
            }
            BoostIndustry = Ownership.Boosts.FirstOrDefault(b => b.BoostType.ShortId == AirportBoostShortId.Industry);
            BoostFBO = Ownership.Boosts.FirstOrDefault(b => b.BoostType.ShortId == AirportBoostShortId.FBO);
            BoostFreelanceRoute = Ownership.Boosts.FirstOrDefault(b => b.BoostType.ShortId == AirportBoostShortId.FreelanceRoute);
            BoostLogisticCenter = Ownership.Boosts.FirstOrDefault(b => b.BoostType.ShortId == AirportBoostShortId.LogisticCenter);
            BoostRegularRoute = Ownership.Boosts.FirstOrDefault(b => b.BoostType.ShortId == AirportBoostShortId.RegularRoute);
            BoostXP = Ownership.Boosts.FirstOrDefault(b => b.BoostType.ShortId == AirportBoostShortId.XP);
        }
        private void CMDGoToOwnerDetails()
        {
            // Does nothing for an unowned airport, since there is no company to open.
            if (Owner == null) return;
            Navigation.NavigateToCompanyDetail(Owner.Id);
        }

        private void CMDGoToAirport()
        {
            Navigation.NavigateToAirport(Airport.Id);
        }

        private void CMDAirportJobs()
        {
            Navigation.NavigateToAirportMissions(Airport.Id);
        }
    }
}
