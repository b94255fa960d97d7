/*
 * Feeds the owned-airports map page. It fetches the current company's owned airports, wraps each
 * one for the map, and publishes two lists: one filtered by the show-only-mine switch, and one of
 * airports with ownership data, ranked. Picking an airport, from the map or from the airport's own
 * command, recenters the map. Init and Refresh both reload from the server, and collection changes
 * are pushed onto the UI thread.
 */
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMOwnedAirports : BaseViewModel
    {
        private bool _showOnlyMine;

        private AirportMapVM _selectedAirport;

        private List<AirportMapVM> _allAirports;

        #region Public Properties

        public bool ShowOnlyMine
        {
            get
            {
                return _showOnlyMine;
            }
            set
            {
                _showOnlyMine = value;
                OnPropertyChanged("ShowOnlyMine");
            }
        }

        public AirportMapVM SelectedAirport
        {
            get
            {
                return _selectedAirport;
            }
            set
            {
                _selectedAirport = value;
                OnPropertyChanged("SelectedAirport");
            }
        }
        public VMMapData VMMapData { get; set; }
        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        public ObservableRangeCollection<AirportMapVM> Airports2 { get; set; }

        #endregion

        #region Constructor

        public VMOwnedAirports(bool showOnlyMine)
        {
            Airports = new ObservableRangeCollection<AirportMapVM>();
            Airports2 = new ObservableRangeCollection<AirportMapVM>();
            VMMapData = new VMMapData(false, false, false, false);
            VMMapData.ShowAircrafts = false;
            // Setting this triggers the override below, but no airports are loaded yet, so the
            // filter returns at once.
            ShowOnlyMine = showOnlyMine;
        }

        #endregion

        #region Methods

        public override void Init()
        {
            base.Init();
            Load();
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        /// <summary>
        /// Property changes drive behavior here. Toggling the filter rebuilds the shown list, and a
        /// non-null selection recenters the map; clearing the selection leaves the map in place.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "ShowOnlyMine")
            {
                ComputeDisplayedAirports();
            }
            else if (propertyName == "SelectedAirport")
            {
                if (SelectedAirport != null)
                {
                    this.VMMapData.MapCenter = SelectedAirport.Location;
                }
            }
        }

        private void Load()
        {
            LocalAirportsCache.Instance.LoadOwnerships();

            var airports = SoapClient.GetOwnedAirports(AccessParams, CurrentCompany.Id).Content;
            _allAirports = airports.Select(a => new AirportMapVM(a)).ToList();
            foreach (var a in _allAirports)
            {
                // Each command captures its own airport, so invoking it selects that airport and
                // recenters the map.
                a.SelectInParentCommand = new BaseCommand(() =>
                {
                    SelectedAirport = a;
                });
            }
            ComputeDisplayedAirports();
            this.VMMapData.Init();
            // Keeps only airports with ownership data, puts those with an image first, then sorts
            // by descending non-AI flight count. For example, two airports with images and 12 and
            // 30 flights list the one with 30 first.
            var airports2 = _allAirports.Where(a => a.Ownership != null).OrderByDescending(a => a.Ownership.HasImage).ThenByDescending(a => a.NonAIFlightsCount).ToList();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Airports2.Clear();
                Airports2.AddRange(airports2);
            });
        }

        private void ComputeDisplayedAirports()
        {
            // Before the first Load there is nothing to filter, so earlier filter changes are
            // ignored.
            if (_allAirports == null)
                return;

            List<AirportMapVM> airports2 = _allAirports;
            if (ShowOnlyMine)
            {
                // Keeps only airports owned by the current company; airports with no owner are
                // dropped.
                airports2 = airports2.Where(a => a.Owner != null && a.Owner.Id == this.CurrentCompany.Id).ToList();
            }
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Airports.Clear();
                Airports.AddRange(airports2);
            });

        }

        public void ComputeMapDefaultZoom()
        {
            // Runs on the UI thread because it reads Airports and moves the map.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                var locs = Airports.Select(f => f.Location).ToList();
                // Two or more airports are fitted into one view. With exactly one, the home
                // airport is added so the view spans both; with none, the map centers on home.
                // With no home airport and fewer than two airports, the view is left unchanged.
                if (locs.Count > 1)
                {
                    Helper.SetBestView(this.VMMapData.Map, locs);
                }
                else if (GlobalData.Instance.People.HomeAirportId.HasValue)
                {
                    var h = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);
                    var l = new Location(h.Latitude, h.Longitude);
                    if (locs.Count == 1)
                    {
                        locs.Add(l);
                        Helper.SetBestView(this.VMMapData.Map, locs);
                    }
                    else
                        this.VMMapData.MapCenter = l;
                }
            }
            );
        }

        #endregion
    }
}
