/*
 * One map marker that groups merchandise lying at one airport or carried by one aircraft, placed
 * at that airport's or aircraft's coordinates. VMMerchandisesInventory asks each existing group
 * whether a merchandise belongs to it before creating a new one, then adds the merchandise.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMMerchandisesGroup : BaseViewModel
    {
        public Location Location { get; set; }
        public AirportMapVM Airport { get; set; }
        public BrariTec.Api.Aircraft Aircraft { get; set; }
        public List<Merc> Merchandises { get; set; }
        public List<Guid> MerchandiseIds { get; set; }

        public VMMerchandisesGroup(AirportMapVM airport)
        {
            Merchandises = new List<Merc>();
            MerchandiseIds = new List<Guid>();
            this.Airport = airport;
            Location = new Location(airport.Airport.Latitude, airport.Airport.Longitude);
        }
        public VMMerchandisesGroup(BrariTec.Api.Aircraft aircraft)
        {
            Merchandises = new List<Merc>();
            MerchandiseIds = new List<Guid>();
            this.Aircraft = aircraft;
            Location = new Location(Aircraft.Latitude, Aircraft.Longitude);
        }

        /// <summary>
        /// Merchandise on an aircraft matches only the group for that aircraft Id; any other
        /// merchandise matches only an airport group with the same airport Id. So an airport group
        /// never takes aircraft-borne cargo, even when the aircraft is parked at that airport.
        /// </summary>
        public bool ShoudIncludeMerchandiseInGroup(VMMerchandise merchandise)
        {
            if (merchandise.Merchandise.CurrentAircraftId != null)
            {
                return Aircraft != null && Aircraft.Id == merchandise.Merchandise.CurrentAircraftId;
            }
            else
            {
                return merchandise.Airport != null && this.Airport != null && this.Airport.Airport.Id == merchandise.Airport.Id;
            }
        }

        public void AddMerchandise(BrariTec.Api.Merchandise merchandise)
        {
            // Quantities are summed per merchandise type: adding 5 then 3 of one type gives a
            // single entry of 8, while both Ids are recorded.
            Merc merc = Merchandises.FirstOrDefault(m => m.MerchandiseType.Id == merchandise.MerchandiseTypeId);
            if (merc != null)
            {
                merc.Quantity += merchandise.Quantity;
            }
            else
            {
                Merchandises.Add(new Merc()
                {
                    MerchandiseType = merchandise.MerchandiseType,
                    Quantity = merchandise.Quantity
                });
                // Only a newly added type triggers the re-sort, by transport mode and then name,
                // and the sort replaces the list instance.
                Merchandises = Merchandises.OrderBy(m => m.MerchandiseType.TransportationMode).ThenBy(m => m.MerchandiseType.Name).ToList();
            }
            MerchandiseIds.Add(merchandise.Id);
        }

        public class Merc
        {
            public MerchandiseType MerchandiseType { get; set; }
            public int Quantity { get; set; }
        }
    }
}
