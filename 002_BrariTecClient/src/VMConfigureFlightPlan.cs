/*
 * Builds an editable waypoint list for a flight from its cargos and charters, and lets the user
 * reorder only the POI stops. The constructor lays out departure airport, unvalidated POIs, race
 * waypoints, incidents, then arrival airport, and records which 1-based positions are movable.
 * Each VMWaypoint forwards its up/down commands to GoUp or GoDown on the parent, which move it in
 * Waypoints and call ComputeButtons to renumber names and reset button flags. GetOrderedWaypoints
 * returns the final order without the airports.
 */
using BrariTec.Api;
using BrariTec.Environment;
using BrariTec.SharedBusiness;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMConfigureFlightPlan : BaseViewModel
    {
        public class VMWaypoint : BaseViewModel
        {
            private string _name;
            private VMConfigureFlightPlan _parent;
            private int _order;
            private bool _canGoUp;
            private bool _canGoDown;

            public string Name
            {
                get
                {
                    return this._name;
                }
                set
                {
                    this._name = value;
                    OnPropertyChanged("Name");
                }
            }
            public int Order
            {
                get
                {
                    return this._order;
                }
                set
                {
                    this._order = value;
                    OnPropertyChanged("Order");
                }
            }
            public bool CanGoUp
            {
                get
                {
                    return this._canGoUp;
                }
                set
                {
                    this._canGoUp = value;
                    OnPropertyChanged("CanGoUp");
                }
            }
            public bool CanGoDown
            {
                get
                {
                    return this._canGoDown;
                }
                set
                {
                    this._canGoDown = value;
                    OnPropertyChanged("CanGoDown");
                }
            }

            public string SimName { get; set; }
            public double Latitude { get; set; }
            public double Longitude { get; set; }
            public POI POI { get; set; }
            public RaceWaypoint RaceWaypoint { get; set; }
            public Incident Incident { get; set; }
            public Airport Airport { get; set; }
            public BaseCommand GoUpCommand { get; set; }
            public BaseCommand GoDownCommand { get; set; }

            /// <summary>
            /// Base label without the order prefix; SetOrder rebuilds Name from it so repeated
            /// renumbering never stacks prefixes.
            /// </summary>
            private string _n;
            public VMWaypoint(VMConfigureFlightPlan parent)
            {
                this._parent = parent;

                GoUpCommand = new BaseCommand(() =>
                {
                    this._parent.GoUp(this);
                });
                GoDownCommand = new BaseCommand(() =>
                {
                    this._parent.GoDown(this);
                });
            }
            public VMWaypoint(VMConfigureFlightPlan parent, POI poi)
                : this(parent)
            {
                POI = poi;
                this._n = poi.Name;
                SimName = this._n;
                Latitude = poi.Latitude;
                Longitude = poi.Longitude;
            }
            /// <summary>
            /// Incident waypoints always get the fixed label "Rescue Location" rather than a name
            /// taken from the incident.
            /// </summary>
            public VMWaypoint(VMConfigureFlightPlan parent, Incident incident)
                : this(parent)
            {
                Incident = incident;
                this._n = "Rescue Location";
                SimName = this._n;
                Latitude = incident.Latitude;
                Longitude = incident.Longitude;
            }
            public VMWaypoint(VMConfigureFlightPlan parent, Airport airport)
                : this(parent)
            {
                Airport = airport;
                this._n = Airport.ICAO;
                SimName = this._n;
            }
            public VMWaypoint(VMConfigureFlightPlan parent, RaceWaypoint p)
                : this(parent)
            {
                RaceWaypoint = p;
                this._n = p.Name;
                SimName = this._n;
                Latitude = p.Latitude;
                Longitude = p.Longitude;
            }

            /// <summary>
            /// Example: order 3 with base label "Rescue Location" sets Name to "#3 Rescue
            /// Location".
            /// </summary>
            public void SetOrder(int order)
            {
                Name = string.Format("#{0} {1}", order, this._n);
            }
        }

        public ObservableRangeCollection<VMWaypoint> Waypoints { get; set; }
        public BaseCommand ValidateCommand { get; set; }
        public Window Window { get; set; }

        /// <summary>
        /// Displayed numbers start at 1 for the departure airport; _minOrder and _maxOrder bound
        /// the numbers of the movable POI block and stay -1 until the constructor sets them.
        /// </summary>
        private int _startOrder = 1;
        private int _minOrder = -1;
        private int _maxOrder = -1;

        public VMConfigureFlightPlan(Flight flight, List<Cargo> cargos, List<Charter> charters)
        {
            ValidateCommand = new BaseCommand(Validate);
            Waypoints = new ObservableRangeCollection<VMWaypoint>();

            // WayPoints POI racewaypoints cargos
            List<Race> rs = cargos.Where(c => c.Race != null).Select(c => c.Race).ToList();
            List<VMWaypoint> racewaypoints = new List<VMWaypoint>();
            foreach (Race r in rs)
            {
                racewaypoints.AddRange(r.Waypoints.OrderBy(p => p.Order).Select(p => new VMWaypoint(this, p)));
            }

            // Mappings from charters and cargos are pooled, skipping entities whose mapping list
            // is null.
            List<CharterPOIMapping> ms = new List<CharterPOIMapping>();
            ms.AddRange(charters.Where(c => c.CharterPOIMappings != null).SelectMany(c => c.CharterPOIMappings));
            ms.AddRange(cargos.Where(c => c.CharterPOIMappings != null).SelectMany(c => c.CharterPOIMappings));
            List<VMWaypoint> poiwaypoints = null;
            // All is true for an empty list, so with no mappings this branch runs and yields no
            // POI waypoints; when no mapping has an explicit order, POIs are sorted by
            // SharedFormulae.ComputeHeading between each POI and the departure airport.
            if (ms.All(m => m.Order == 0))
            {
                poiwaypoints = ms.Where(m => !m.POIValidated).Select(m => m.POI).Distinct(new POIEqualityComparer()).OrderBy(p => SharedFormulae.ComputeHeading(p.Latitude, p.Longitude, flight.DepartureAirport.Latitude, flight.DepartureAirport.Longitude)).Select(p => new VMWaypoint(this, p)).ToList();
            }
            else
            {
                // Otherwise mappings are sorted by Order before POIs repeating by Id are dropped;
                // validated mappings are excluded in both branches.
                poiwaypoints = ms.Where(m => !m.POIValidated).OrderBy(m => m.Order).Select(m => m.POI).Distinct(new POIEqualityComparer()).Select(p => new VMWaypoint(this, p)).ToList();
            }

            List<VMWaypoint> incidentwaypoints = new List<VMWaypoint>();
            incidentwaypoints.AddRange(cargos.Where(c => c.Incident != null).Select(c => new VMWaypoint(this, c.Incident)));
            incidentwaypoints.AddRange(charters.Where(c => c.Incident != null).Select(c => new VMWaypoint(this, c.Incident)));

            Waypoints.Add(new VMWaypoint(this, flight.DepartureAirport));
            Waypoints.AddRange(poiwaypoints);
            Waypoints.AddRange(racewaypoints);
            Waypoints.AddRange(incidentwaypoints);
            Waypoints.Add(new VMWaypoint(this, flight.ArrivalIntendedAirport));

            // Example: departure is #1 and three POI waypoints give _minOrder 2 and _maxOrder 4,
            // so only #2 to #4 can move; with zero POIs _maxOrder is 1, below _minOrder, and
            // nothing is movable.
            this._startOrder = 1;
            this._minOrder = this._startOrder + 1;
            this._maxOrder = this._minOrder + poiwaypoints.Count - 1;

            ComputeButtons();
        }

        /// <summary>
        /// Window must be assigned by the caller before ValidateCommand runs.
        /// </summary>
        private void Validate()
        {
            Window.Close();
        }

        /// <summary>
        /// Renames each waypoint with its 1-based position in current order and enables moves only
        /// inside the POI block, so the first POI cannot go up and the last cannot go down.
        /// </summary>
        private void ComputeButtons()
        {
            int current = this._startOrder;
            foreach (VMWaypoint wpo in Waypoints)
            {
                wpo.SetOrder(current);

                if (current < this._minOrder || current > this._maxOrder)
                {
                    wpo.CanGoDown = false;
                    wpo.CanGoUp = false;
                }
                else
                {
                    wpo.CanGoDown = current < this._maxOrder;
                    wpo.CanGoUp = current > this._minOrder;
                }

                current++;
            }
        }

        /// <summary>
        /// IndexOf is 0-based while the bounds are 1-based, so idx &gt;= _minOrder means the number
        /// is above _minOrder; example: #3 sits at index 2, passes, and is reinserted at index 1 as
        /// #2.
        /// </summary>
        public void GoUp(VMWaypoint wp)
        {
            int idx = Waypoints.IndexOf(wp);
            if (idx >= this._minOrder)
            {
                Waypoints.RemoveAt(idx);
                idx--;
                Waypoints.Insert(idx, wp);
                ComputeButtons();
            }
        }
        /// <summary>
        /// Moves the waypoint one index later and renumbers; the CanGoDown flags from
        /// ComputeButtons decide which rows offer this command.
        /// </summary>
        public void GoDown(VMWaypoint wp)
        {
            int idx = Waypoints.IndexOf(wp);
            if (idx <= this._maxOrder)
            { 
                Waypoints.RemoveAt(idx);
                idx++;
                Waypoints.Insert(idx, wp);
                ComputeButtons();
            }
        }

        /// <summary>
        /// Keeps the user's current order but drops the departure and arrival entries, the only
        /// ones here with no POI, race waypoint or incident.
        /// </summary>
        public List<VMWaypoint> GetOrderedWaypoints()
        {
            return Waypoints.Where(w => w.POI != null || w.RaceWaypoint != null || w.Incident != null).ToList();
        }

    }
}
