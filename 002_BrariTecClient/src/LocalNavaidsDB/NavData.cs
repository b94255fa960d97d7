/*
 * Holds the in-memory navigation database in four observable collections and moves it to and from
 * a binary stream. Load reads a title string and then four count-prefixed sections in the order
 * airports, navaids, waypoints, airways, and each element reads its own fields; Save writes the
 * same layout, so the two must stay in step. Load appends to whatever the collections already
 * hold. The lookup helpers scan the collections linearly and compare IDs or names
 * case-insensitively by lower-casing both sides.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.IO;

namespace BrariTec.Client.LocalNavaidsDB
{
    [Serializable]
    public class NavData
    {
        private string _title;
        /// <summary>
        /// The four collections are created once and never replaced, and the properties below hand
        /// out these same instances, so callers such as the view model change their contents in
        /// place.
        /// </summary>
        private ObservableRangeCollection<Airport> _airports = new ObservableRangeCollection<Airport>();
        private ObservableRangeCollection<Navaid> _navaids = new ObservableRangeCollection<Navaid>();
        private ObservableRangeCollection<WayPoint> _waypoints = new ObservableRangeCollection<WayPoint>();
        private ObservableRangeCollection<Airway> _airways = new ObservableRangeCollection<Airway>();

        public NavData()
        {
        }

        /// <summary>
        /// Reads in the exact order Save writes. Nothing is cleared first, so loading into a filled
        /// instance adds duplicates.
        /// </summary>
        public void Load(BinaryReader rd)
        {
            // The title comes from the stream. Save writes a fixed string in this slot rather than
            // _title, so any file this class wrote comes back with that constant as its title.
            _title = rd.ReadString();

            // Every section is prefixed by its element count. A count of zero or less means the
            // loop body never runs and nothing is added.
            int airportCount = rd.ReadInt32();
            for (int i = 0; i < airportCount; i++)
            {
                Airport airport = new Airport();
                airport.Load(rd);
                _airports.Add(airport);
            }

            int navaidCount = rd.ReadInt32();
            for (int i = 0; i < navaidCount; i++)
            {
                Navaid navaid = new Navaid();
                navaid.Load(rd);
                _navaids.Add(navaid);
            }

            int waypointCount = rd.ReadInt32();
            for (int i = 0; i < waypointCount; i++)
            {
                WayPoint waypoint = new WayPoint();
                waypoint.Load(rd);
                _waypoints.Add(waypoint);
            }

            int airwayssCount = rd.ReadInt32();
            for (int i = 0; i < airwayssCount; i++)
            {
                Airway airway = new Airway();
                airway.Load(rd);
                _airways.Add(airway);
            }
        }

        public void Save(BinaryWriter wr)
        {
            // This fixed string fills the title slot that Load reads back first.
            wr.Write("BrariTec Flight Planner");

            wr.Write(_airports.Count);
            foreach (Airport airport in _airports)
            {
                airport.Save(wr);
            }

            wr.Write(_navaids.Count);
            foreach (Navaid navaid in _navaids)
            {
                navaid.Save(wr);
            }

            wr.Write(_waypoints.Count);
            foreach (WayPoint waypoint in _waypoints)
            {
                waypoint.Save(wr);
            }

            wr.Write(_airways.Count);
            foreach (Airway airway in _airways)
            {
                airway.Save(wr);
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }
        }

        public ObservableRangeCollection<Airport> Airports
        {
            get { return _airports; }
        }

        public ObservableRangeCollection<Navaid> Navaids
        {
            get { return _navaids; }
        }

        public ObservableRangeCollection<WayPoint> WayPoints
        {
            get { return _waypoints; }
        }

        public ObservableRangeCollection<Airway> Airways
        {
            get { return _airways; }
        }

        /// <summary>
        /// Collects matches from airports, then navaids, then waypoints, in that order; airways are
        /// not searched. Returns an empty collection when nothing matches. A null ID argument, or
        /// an element whose ID is null, throws NullReferenceException at ToLower.
        /// </summary>
        public ObservableCollection<NavObject> NavDataObjectsByID(string ID)
        {
            ObservableCollection<NavObject> navObjects = new ObservableCollection<NavObject>();

            foreach (Airport airport in _airports)
            {
                if (airport.ID.ToLower() == ID.ToLower())
                {
                    navObjects.Add(airport);
                }
            }

            foreach (Navaid navaid in _navaids)
            {
                if (navaid.ID.ToLower() == ID.ToLower())
                {
                    navObjects.Add(navaid);
                }
            }

            foreach (WayPoint wp in _waypoints)
            {
                if (wp.ID.ToLower() == ID.ToLower())
                {
                    navObjects.Add(wp);
                }
            }

            return navObjects;
        }

        /// <summary>
        /// Several airways can share a name, so every match is returned, in collection order.
        /// </summary>
        public ObservableCollection<Airway> AirwaysByName(string name)
        {
            ObservableCollection<Airway> airways = new ObservableCollection<Airway>();

            foreach (Airway airway in _airways)
            {
                if (airway.Name.ToLower() == name.ToLower())
                {
                    airways.Add(airway);
                }
            }

            return airways;
        }

        /// <summary>
        /// The best distance starts at maxDistance and shrinks to each closer match, so only a
        /// candidate strictly closer than the one kept so far replaces it, and ties keep the first
        /// found. Example: limit 50 and candidates at 30 then 20 gives the 20 one. If none is under
        /// the limit, the result is null. Distances are ints as ComputeDistanceHeading returns
        /// them.
        /// </summary>
        public NavObject NearestNavDataObjectByID(string ID, double latitude, double longitude, int maxDistance)
        {
            NavObject navObject = null;
            double maxDist = maxDistance;
            ObservableCollection<NavObject> navData = NavDataObjectsByID(ID);

            foreach (NavObject nav in navData)
            {
                int distance = 0;
                int heading = 0;
                Api.Formulae.ComputeDistanceHeading(latitude, longitude, nav.Latitude, nav.Longitude, ref distance, ref heading);
                if (distance < maxDist)
                {
                    navObject = nav;
                    maxDist = distance;
                }
            }

            return navObject;
        }

        /// <summary>
        /// Returns the first airport in list order whose computed distance is under 6, not
        /// necessarily the closest one, or null. The airport coordinates are passed first here, the
        /// opposite order from NearestNavDataObjectByID.
        /// </summary>
        public Airport NearestAirport(double latitude, double longitude)
        {
            foreach (Airport airport in _airports)
            {
                int distance = 0;
                int heading = 0;
                Api.Formulae.ComputeDistanceHeading(airport.Latitude, airport.Longitude, latitude, longitude, ref distance, ref heading);
                if (distance < 6)
                {
                    return airport;
                }
            }
            return null;
        }

        /// <summary>
        /// First case-insensitive match in list order, or null when no airport has that ID.
        /// </summary>
        public Airport AirportByID(string ID)
        {
            foreach (Airport airport in _airports)
            {
                if (airport.ID.ToLower() == ID.ToLower())
                {
                    return airport;
                }
            }
            return null;
        }
    }
}
