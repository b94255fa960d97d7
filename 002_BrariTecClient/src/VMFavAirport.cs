/*
 * Row view model for one favorite airport: it pairs the stored favorite with its airport record
 * and the map marker created alongside it, builds display labels for where the favorite came from,
 * and exposes remove and details commands. Removal deletes the favorite from local configuration
 * and from both of the parent's collections, so the list row and its marker disappear together.
 */
using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMFavAirport : BaseViewModel
    {
        public LocalConf.FavAirport FavAirport { get; set; }
        public Api.Airport Airport { get; set; }

        // Commands
        public BaseCommand RemoveFavCommand { get; set; }
        public BaseCommand OpenAirportDetailsCommand { get; set; }

        public string SourceDisplay { get; set; }
        public string SourceFileDisplay { get; set; }

        public VMFavAirport(VMFavAirports parent, LocalConf.FavAirport favAirport, Api.Airport airport, AirportMapVM mapAirport) : base()
        {
            this.FavAirport = favAirport;
            _parent = parent;
            _mapAirport = mapAirport;
            this.Airport = airport;

            // Commands
            RemoveFavCommand = new BaseCommand(CMDRemoveFav);
            OpenAirportDetailsCommand = new BaseCommand(() => Navigation.NavigateToAirport(Airport.Id));

            // Display Source
            switch (favAirport.Source)
            {
                case LocalConf.FavAirportSourceEnum.Manual: SourceDisplay = "Manual adding"; break;
                case LocalConf.FavAirportSourceEnum.MSFS2020: SourceDisplay = "MSFS 2020"; break;
                case LocalConf.FavAirportSourceEnum.MSFS2024: SourceDisplay = "MSFS 2024"; break;
                // Source values other than these three leave SourceDisplay null.
                default: break;
            }

            // Display Source File path
            if (favAirport.SourceFilePath != null)
                SourceFileDisplay = "Imported from file: " + favAirport.SourceFilePath;
        }

        /// <summary>
        /// Removes the favorite from stored settings, this row from the parent's list, and this
        /// row's own marker instance from the map collection, keeping all three in step.
        /// </summary>
        private void CMDRemoveFav()
        {
            LocalConf.Current.RemoveFavAirport(Airport.Id);
            _parent.Airports.Remove(this);
            _parent.MapAirports.Remove(_mapAirport);
        }

        private VMFavAirports _parent;
        private AirportMapVM _mapAirport;
    }
}
