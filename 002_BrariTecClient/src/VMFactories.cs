/*
 * Backs a factory list and map. Load fetches factories from the SOAP service, either at one
 * airport when an airport id was given or with the current company id otherwise, and wraps each in
 * a VMFactory. ComputeDisplayedFactories then keeps only the company's own factories unless
 * ShowAllFactories is set, and passes the result to the map data and, on the UI thread, to the
 * observable Factories collection. The OnPropertyChanged override reacts to filter and selection
 * changes: the filter recomputes the list, a selected factory recenters the map, and a selected
 * airport selects a displayed factory there.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Controls;

using BrariTec.Api;

namespace BrariTec.Client
{
    public class VMFactories: BaseViewModel
    {
        private AirportMapVM  _selectedAirport;
        public AirportMapVM SelectedAirport
        {
            get { return _selectedAirport; }
            set
            {
                this._selectedAirport = value;
                OnPropertyChanged(nameof(SelectedAirport));
            }
        }

        private VMFactory _selectedFactory;
        public VMFactory SelectedFactory
        {
            get { return _selectedFactory; }
            set
            {
                this._selectedFactory = value;
                OnPropertyChanged(nameof(SelectedFactory));
            }
        }

        private bool _showAllFactories = false;
        public bool ShowAllFactories
        {
            get { return _showAllFactories; }
            set
            {
                this._showAllFactories = value;
                OnPropertyChanged(nameof(ShowAllFactories));
            }
        }


        public ObservableRangeCollection<VMFactory> Factories { get; set; }

        public VMMapData VMMapData { get; set; }
        


        //Commands
        public BaseCommand CreateFactoryCommand { get; set; }


        public VMFactories(Guid? airportId = null)
        {
            this._airportId = airportId;
            this.Factories = new ObservableRangeCollection<VMFactory>();
            this.VMMapData = new VMMapData(false, true, false, true);
            this.VMMapData.ShowOwnedBasecamps = true;
            this.VMMapData.ShowFactories = true;
            //Commands
            this.CreateFactoryCommand = new BaseCommand(CreateFactory);
        }
        public void Load()
        {
            List<Factory> factories = null;
            // A null airport id selects the company-wide call; otherwise only factories at that
            // airport are requested.
            if(this._airportId != null)
            {
                factories = SoapClient.GetFactoriesAtAirport(AccessParams, this.CurrentCompany.Id, this._airportId.Value).Content;
            }
            else
            {
                factories = SoapClient.GetFactories(AccessParams, this.CurrentCompany.Id, true).Content;
            }

            // The full unfiltered list is kept in _factoriesVMs, so toggling ShowAllFactories
            // refilters it without another server call.
            _factoriesVMs = factories.Select(f => new VMFactory(f)).ToList();
            ComputeDisplayedFactories();
            // Runs after ComputeDisplayedFactories has already passed the filtered factories to
            // the map data.
            this.VMMapData.Init();
        }

        private void CreateFactory()
        {
            Navigation.NavigateToCreateFactoryWindow(null);
        }

        private List<VMFactory> _factoriesVMs;
        private Guid? _airportId;

        /// <summary>
        /// The base notification is raised first, then the follow-up work for the three watched
        /// properties runs.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(ShowAllFactories))
            {
                ComputeDisplayedFactories();
            }
            else if (propertyName == nameof(SelectedFactory))
            {
                if (this.SelectedFactory != null)
                {
                    this.VMMapData.MapCenter = new Location(this.SelectedFactory.Factory.Airport.Latitude, this.SelectedFactory.Factory.Airport.Longitude);
                }
            }
            else if (propertyName == nameof(SelectedAirport))
            {
                if (this.SelectedAirport != null)
                {
                    // Only the displayed Factories are searched, so with ShowAllFactories off a
                    // competitor's factory at that airport is not selected; a match sets
                    // SelectedFactory, which re-enters this override and recenters the map.
                    var factory = this.Factories.FirstOrDefault(m => m.Factory.Airport.Id == SelectedAirport.Airport.Id);
                    if(factory != null)
                    {
                        this.SelectedFactory = factory;
                    }
                }
            }
        }

        public override void Init()
        {
            base.Init();
            Load();
        }

        /// <summary>
        /// Refresh reloads from the server the same way Init does, rebuilding every VMFactory.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        public override bool ShouldAutoRefresh()
        {
            return false;
        }

        private void ComputeDisplayedFactories()
        {
            // Returns early before the first Load, when there is nothing to filter.
            if (_factoriesVMs == null)
            {
                return;
            }
            List<VMFactory> vms = this._factoriesVMs;
            // Example: with three loaded factories of which one belongs to the current company,
            // turning ShowAllFactories off leaves a one-item list for both the map and Factories.
            if (!this.ShowAllFactories)
            {
                vms = vms.Where(f => f.Factory.CompanyId == this.CurrentCompany.Id).ToList();
            }
            this.VMMapData.SetFactoriesVMs(vms);

            // The collection is cleared and refilled on the UI thread because its change
            // notifications feed bound controls.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.Factories.Clear();
                this.Factories.AddRange(vms);
            });

        }

        /// <summary>
        /// Picks the initial map view from owned factories, whatever ShowAllFactories says: two or
        /// more are framed together; exactly one is framed together with the home airport; none
        /// centers the map on the home airport. With no home airport and fewer than two owned
        /// factories the view is left as it is, and nothing happens while the map control is unset.
        /// </summary>
        public void ComputeMapDefaultZoom()
        {
            if (this.VMMapData.Map == null) return;
            ViewModelBase.InvokeOnUIThread(() =>
            {
                List<VMFactory> ownedFactories = this._factoriesVMs.Where(m => m.Factory.CompanyId == this.CurrentCompany.Id).ToList();
                List<Location> xLocations = ownedFactories.Select(f => f.Location).ToList();

                if (ownedFactories.Count > 1)
                {

                    Helper.SetBestView(this.VMMapData.Map, xLocations);
                }
                else if(GlobalData.Instance.People.HomeAirportId != null)
                {
                    var homeAirport = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);
                    Location homeLocation = new Location(homeAirport.Latitude, homeAirport.Longitude);
                    if (ownedFactories.Count == 1)
                    {
                        xLocations.Add(homeLocation);
                        Helper.SetBestView(this.VMMapData.Map, xLocations);
                    }
                    else
                    {
                        this.VMMapData.MapCenter = homeLocation;
                    }
                }
            }
            );
        }
    }
}
