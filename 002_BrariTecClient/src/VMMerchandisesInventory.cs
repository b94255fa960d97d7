/*
 * Builds the inventory screen's data: the company's owned merchandise plus shipments in transit,
 * shown as grid rows, map groups, map airports and a list of filter airports. Load fetches both
 * lists through SoapClient, derives the filter airports, and then calls
 * UpdateDisplayedMerchandises. That method applies the current airport filter, builds the row and
 * group view models, and swaps them into the bound collections on the UI thread. Selections then
 * drive each other through the OnPropertyChanged override: a chosen airport or group selects a
 * row, a chosen row or filter airport recenters the map, and a filter change rebuilds the display.
 */
using Newtonsoft.Json;
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BrariTec.Client
{
    public class VMMerchandisesInventory : BaseViewModel
    {
        private BrariTec.Api.Airport _selectedFilterAirport;
        public BrariTec.Api.Airport SelectedFilterAirport
        {
            get
            {
                return _selectedFilterAirport;
            }
            set
            {
                _selectedFilterAirport = value;
                OnPropertyChanged("SelectedFilterAirport");
            }
        }

        private AirportMapVM _selectedAirport;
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

        private VMMerchandise _selectedMerchandise;
        public VMMerchandise SelectedMerchandise
        {
            get
            {
                return _selectedMerchandise;
            }
            set
            {
                _selectedMerchandise = value;
                OnPropertyChanged("SelectedMerchandise");
            }
        }

        private VMMerchandisesGroup _selectedMerchandisesMapGroup;
        public VMMerchandisesGroup SelectedMerchandisesMapGroup
        {
            get
            {
                return _selectedMerchandisesMapGroup;
            }
            set
            {
                _selectedMerchandisesMapGroup = value;
                OnPropertyChanged("SelectedMerchandisesMapGroup");
            }
        }

        public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
        public ObservableRangeCollection<VMMerchandisesGroup> MerchandisesMapGroups { get; set; }
        public ObservableRangeCollection<VMMerchandise> Merchandises { get; set; }
        public ObservableRangeCollection<BrariTec.Api.Airport> FilterAirports { get; set; }

        public VMMapData VMMapData { get; set; }

        
        public BaseCommand NavigateToTradingHallCommand { get; set; }

        /// <summary>
        /// Raw results of the last Load, kept so that a filter change can rebuild the display
        /// without calling the server again.
        /// </summary>
        private List<BrariTec.Api.Merchandise> _allMerchandises;
        private List<BrariTec.Api.MerchandiseTransport> _allTransports;
        /// <summary>
        /// Airport filter requested at construction; it is applied once, after the first rebuild
        /// has filled FilterAirports.
        /// </summary>
        private Guid? _filterAirportId;
        /// <summary>
        /// False until the first rebuild finishes, so the map centers on the home airport only on
        /// first display, not on refreshes.
        /// </summary>
        private bool _inited;
        public VMMerchandisesInventory(Guid? filterAirportId)
        {
            _filterAirportId = filterAirportId;
            NavigateToTradingHallCommand = new BaseCommand(Navigation.NavigateToTradingHall);
            this.VMMapData = new VMMapData(false, false, false, true);

            Airports = new ObservableRangeCollection<AirportMapVM>();
            Merchandises = new ObservableRangeCollection<VMMerchandise>();
            MerchandisesMapGroups = new ObservableRangeCollection<VMMerchandisesGroup>();
            FilterAirports = new ObservableRangeCollection<BrariTec.Api.Airport>();
            
        }

        /// <summary>
        /// Init and Refresh both run a full Load, so each refresh fetches merchandise and
        /// transports from the server again.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        public override bool CanDetach()
        {
            return true;
        }

        public void Load()
        {
            // Sorted by transport mode and then name, the same order AddMerchandise uses inside
            // each group.
            _allMerchandises = SoapClient.GetOwnedMerchandises(AccessParams, CurrentCompany.Id).Content.OrderBy(m => m.MerchandiseType.TransportationMode).ThenBy(m => m.MerchandiseType.Name).ToList();
            _allTransports = SoapClient.GetMerchandiseTransports(AccessParams, CurrentCompany.Id).Content.ToList();

            // Filter airports are those holding the merchandise directly or holding the aircraft
            // that carries it, deduplicated by Id; transport destinations are not included.
            List<BrariTec.Api.Airport> filterAirports = new List<BrariTec.Api.Airport>();
            foreach (BrariTec.Api.Merchandise merchandise in _allMerchandises)
            {
                if (merchandise.CurrentAirport != null)
                {
                    if (filterAirports.All(a => a.Id != merchandise.CurrentAirport.Id))
                    {
                        filterAirports.Add(merchandise.CurrentAirport);
                    }
                }
                if (merchandise.CurrentAircraft?.CurrentAirport != null)
                {
                    if (filterAirports.All(a => a.Id != merchandise.CurrentAircraft?.CurrentAirport.Id))
                    {
                        filterAirports.Add(merchandise.CurrentAircraft.CurrentAirport);

                    }
                }
            }


            // The current choice is captured first and then matched by Id in the reloaded list, so
            // the selection points at an instance from the new list. If its airport no longer
            // appears, FirstOrDefault clears it to null.
            BrariTec.Api.Airport selectedFilterAirport = SelectedFilterAirport;
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                FilterAirports.Clear();
                FilterAirports.AddRange(filterAirports.OrderBy(a => a.ICAO));
                if (selectedFilterAirport != null)
                {
                    SelectedFilterAirport = FilterAirports.FirstOrDefault(a => a.Id == selectedFilterAirport.Id);
                }
            });
            UpdateDisplayedMerchandises();
            this.VMMapData.Init();
        }

        /// <summary>
        /// Callers may reach this before any Load, for example through a filter change; it does
        /// nothing until data exists.
        /// </summary>
        private void UpdateDisplayedMerchandises()
        {
            if (_allMerchandises == null)
            {
                return;
            }

            List<BrariTec.Api.Merchandise> filteredMerchandises = _allMerchandises;
            List<BrariTec.Api.MerchandiseTransport> filteredTransports = _allTransports;
            // The filter keeps merchandise at the airport or aboard an aircraft parked there, and
            // only the transports heading to that airport.
            if(SelectedFilterAirport != null)
            {
                filteredMerchandises = filteredMerchandises.Where(m => m.CurrentAirportId == SelectedFilterAirport.Id || m.CurrentAircraft?.CurrentAirportId == SelectedFilterAirport.Id).ToList();
                filteredTransports = filteredTransports.Where(m => m.DestinationAirportId == SelectedFilterAirport.Id).ToList();
            }

            List<Api.Airport> airports = new List<Api.Airport>();
            // Owned basecamps seed the airport list, so they appear on the map even when they hold
            // no merchandise.
            airports.AddRange(LocalAirportsCache.Instance.OwnedBasecamps);

            List<VMMerchandisesGroup> mapGroups = new List<VMMerchandisesGroup>();
            List<VMMerchandise> merchandisesVMs = new List<VMMerchandise>();

            foreach (var item in filteredMerchandises)
            {
                VMMerchandise merchandiseVM = new VMMerchandise(item, item.MerchandiseType.BasePricePerUnit, this);
                merchandisesVMs.Add(merchandiseVM);
            }
            foreach(var item in filteredTransports)
            {
                // Each transport becomes a synthetic merchandise placed at its destination airport
                // and marked as not sellable. The original transport is handed to its row view
                // model.
                BrariTec.Api.Merchandise merchandise = new BrariTec.Api.Merchandise()
                {
                    AllowSell = false,
                    CompanyId = item.CompanyId,
                    Company = item.Company,
                    CurrentAirportId = item.DestinationAirportId,
                    CurrentAirport = item.DestinationAirport,
                    MerchandiseType = item.MerchandiseType,
                    MerchandiseTypeId = item.MerchandiseTypeId,
                    Quantity = item.MerchandiseQuantity,
                    WorldId = item.Company.WorldId
                };

                VMMerchandise merchandiseVM = new VMMerchandise(merchandise, merchandise.MerchandiseType.BasePricePerUnit, this, item);
                merchandisesVMs.Add(merchandiseVM);
            }

            foreach (VMMerchandise merchandiseVM in merchandisesVMs)
            {
                Api.Airport a = merchandiseVM.Airport;
                if (a != null)
                {
                    if (airports.All(ap => ap.Id != a.Id))
                    {
                        airports.Add(a);
                    }
                }

                // The first group that accepts this row receives it. When none does, a new group
                // is created for the carrying aircraft, or else for the row's airport.
                VMMerchandisesGroup group = mapGroups.FirstOrDefault(g => g.ShoudIncludeMerchandiseInGroup(merchandiseVM));

                if (group == null)
                {
                    if (merchandiseVM.Merchandise.CurrentAircraft != null)
                    {
                        group = new VMMerchandisesGroup(merchandiseVM.Merchandise.CurrentAircraft);
                    }
                    else
                    {
                        group = new VMMerchandisesGroup(new AirportMapVM(a));
                    }
                    mapGroups.Add(group);
                }

                group.AddMerchandise(merchandiseVM.Merchandise);
            }

            // Map airports are sorted by ICAO before being wrapped in AirportMapVM.
            List<AirportMapVM> airportsVMs = airports.OrderBy(a => a.ICAO).Select(a => new AirportMapVM(a)).ToList();

            // All bound collections are replaced inside one UI-thread call, since they are built
            // off the bound lists and WPF collections need the UI thread.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                MerchandisesMapGroups.Clear();
                MerchandisesMapGroups.AddRange(mapGroups);

                Airports.Clear();
                Airports.AddRange(airportsVMs);

                Merchandises.Clear();
                Merchandises.AddRange(merchandisesVMs);

                if (GlobalData.Instance.People.HomeAirportId.HasValue && !_inited)
                {
                    BrariTec.Api.Airport ap = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);
                    this.VMMapData.MapCenter = new Telerik.Windows.Controls.Map.Location(ap.Latitude, ap.Longitude);
                }

                // The pending filter is cleared before it is applied, because setting
                // SelectedFilterAirport runs this rebuild again and would otherwise repeat the
                // filter forever. If the Id is not among FilterAirports, the filter becomes null.
                if(_filterAirportId != null)
                {
                    BrariTec.Api.Airport filterAirport = FilterAirports.FirstOrDefault(a => a.Id == _filterAirportId);
                    _filterAirportId = null;
                    SelectedFilterAirport = filterAirport;
                }
                _inited = true;
            });
        }

        /// <summary>
        /// The base notification runs first; the branches below then keep selections and the map in
        /// step.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "SelectedMerchandise")
            {
                if (SelectedMerchandise != null && SelectedMerchandise.Airport != null)
                {
                    this.VMMapData.MapCenter = new Telerik.Windows.Controls.Map.Location(SelectedMerchandise.Airport.Latitude, SelectedMerchandise.Airport.Longitude);
                }
            }
            else if (propertyName == "SelectedAirport")
            {
                // An airport click selects the first row at that airport, and that selection in
                // turn recenters the map through the first branch. If no row is there, the current
                // selection stays.
                if (SelectedAirport != null)
                {
                    VMMerchandise vm = Merchandises.FirstOrDefault(m => m.Airport != null && m.Airport.Id == SelectedAirport.Airport.Id);
                    if (vm != null)
                    {
                        SelectedMerchandise = vm;
                    }
                }

            }
            else if (propertyName == "SelectedMerchandisesMapGroup")
            {
                if (SelectedMerchandisesMapGroup != null)
                {
                    // Selects the first grid row whose Id the group holds; transport rows carry no
                    // Id of their own, so they must also belong to the group.
                    SelectedMerchandise = Merchandises.FirstOrDefault(m => SelectedMerchandisesMapGroup.MerchandiseIds.Contains(m.Merchandise.Id) && (m.Merchandise.Id != Guid.Empty || SelectedMerchandisesMapGroup.ShoudIncludeMerchandiseInGroup(m)));
                }
            }
            else if (propertyName == "SelectedFilterAirport")
            {
                // A filter change rebuilds every list from the cached data. Clearing the filter
                // shows everything and leaves the map where it is.
                UpdateDisplayedMerchandises();
                if (SelectedFilterAirport != null)
                {
                    this.VMMapData.MapCenter = new Telerik.Windows.Controls.Map.Location(SelectedFilterAirport.Latitude, SelectedFilterAirport.Longitude);
                }
            }
        }
    }
}
