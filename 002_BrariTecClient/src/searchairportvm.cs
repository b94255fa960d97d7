/*
 * View model for an airport search: SearchAirportsCommand filters the shared LocalAirportsCache
 * list by SearchName and refills AirportVMs with the matches. ICAO, SearchName and SelectedAirport
 * each raise a property change when set, so two-way bindings stay in sync. WSearchAirport reads
 * SelectedAirport to learn which airport the user picked.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class SearchAirportVM : BaseViewModel
    {
        public ObservableRangeCollection<Airport> AirportVMs { get; set; }

        public BaseCommand SearchAirportsCommand { get; set; }

        private string _icao;
        public string ICAO
        {
            get => this._icao; set
            {
                this._icao = value;
                this.OnPropertyChanged("ICAO");
            }
        }
        private Airport _selectedAirport;

        public Airport SelectedAirport
        {
            get { return _selectedAirport; }
            set
            {
                _selectedAirport = value;
                this.OnPropertyChanged("SelectedAirport");
            }
        }

        private string _searchName;
        public string SearchName
        {
            get => this._searchName; 
            set
            {
                this._searchName = value;
                this.OnPropertyChanged("SearchName");
            }
        }


        public SearchAirportVM()
        {
            this.AirportVMs = new ObservableRangeCollection<Airport>();

            this.SearchAirportsCommand = new BaseCommand(() => { this.SearchAirports(); });
        }

        #region Private Methods
        private void SearchAirports()
        {
            // Keeps airports that are not closed and whose Name contains SearchName, a
            // case-sensitive match under string.Contains. A null SearchName is replaced by
            // string.Empty so Contains never receives null. ICAO plays no part in this filter.
            var filtered = LocalAirportsCache.Instance.AllAirports.Where(a => a.IsClosed == false && a.Name.Contains(this.SearchName ?? string.Empty)).ToList();
            this.AirportVMs.Clear();
            this.AirportVMs.AddRange(filtered);

        }
        #endregion
    }
}
