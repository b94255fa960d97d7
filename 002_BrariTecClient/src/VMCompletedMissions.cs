/*
 * Lists the current company's completed missions, newest first, each with the flights recorded for
 * it. GetCompletedMissions fetches missions and flight tracks and builds the full list in
 * _missions. For virtual airlines it also builds a company filter, led by an "All members" entry.
 * Setting SelectedCompany reruns DisplayFilteredMissions through OnPropertyChanged, so the shown
 * Missions follow the chosen filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BrariTec.Api;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMCompletedMissions : BaseViewModel
    {
        public ObservableRangeCollection<CompletedMissionVM> Missions { get; set; }

        public ObservableRangeCollection<Company> Companies { get; set; }

        private bool _showCompanyFilter;
        public bool ShowCompanyFilter
        {
            get { return _showCompanyFilter; }
            set
            {
                _showCompanyFilter = value;
                OnPropertyChanged("ShowCompanyFilter");
            }
        }

        private Company _selectedCompany;
        public Company SelectedCompany
        {
            get { return _selectedCompany; }
            set
            {
                _selectedCompany = value;
                OnPropertyChanged("SelectedCompany");
            }
        }

        public VMCompletedMissions()
        {
            Missions = new ObservableRangeCollection<CompletedMissionVM>();
            Companies = new ObservableRangeCollection<Company>();
        }

        public override void Init()
        {
            base.Init();
            GetCompletedMissions();
        }

        /// <summary>
        /// Full unfiltered list; DisplayFilteredMissions copies from it into Missions.
        /// </summary>
        List<CompletedMissionVM> _missions;
        public void GetCompletedMissions()
        {
            List<Mission> rawmissions = GlobalData.Instance.SoapClient.GetCompletedMissionsByCompanyID(GlobalData.Instance.CurrentCompany.Id);
            List<MissionFlightTrack> miftracks = GlobalData.Instance.SoapClient.GetMissionFlightTracks(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Content;
            _missions = new List<CompletedMissionVM>();

            List<Company> companies = new List<Company>();
            // Only virtual airlines get the filter; for other companies SelectedCompany stays null
            // and every mission is shown.
            if (GlobalData.Instance.CurrentCompany.IsVA)
            {
                ShowCompanyFilter = true;

                // Placeholder entry whose Guid.Empty id means no filter.
                companies.Add(new Company() { Id = Guid.Empty, AirlineCode="All members", Name="All members" });

                // get companies in the group
                var filteredCompanies = miftracks.Select(t => t.Flight.Company).Distinct(new CompanyEqualityComparer()).OrderBy(c => c.AirlineCode).ToList();
                // Member companies are taken from the tracked flights' companies, deduplicated by
                // Id and sorted by airline code.
                companies.AddRange(filteredCompanies);

                // Selecting the placeholder triggers a display while _missions is still empty; the
                // call after the loop then shows the full list.
                SelectedCompany = companies.First();
            }

            foreach (Mission mission in rawmissions.OrderByDescending(m => m.CompletionDate))
            {
                // A mission's flights are the tracks whose MissionId matches that mission.
                List<FlightVM> flights = miftracks.Where(t => t.MissionId == mission.Id).Select(t => new FlightVM(t.Flight, null)).ToList();
                CompletedMissionVM m = new CompletedMissionVM(mission, flights);
                _missions.Add(m);
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                Companies.Clear();
                Companies.AddRange(companies);

                DisplayFilteredMissions();
            });
        }

        void DisplayFilteredMissions()
        {
            // A null or Guid.Empty selection shows every mission. Otherwise a mission is kept when
            // at least one of its flights belongs to the selected company.
            if (SelectedCompany == null || SelectedCompany.Id == Guid.Empty)
            {
                // no filter
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    Missions.Clear();
                    Missions.AddRange(_missions);
                });
            }
            else
            {
                // filter flights and missions
                var missions = _missions.Where(m => m.Flights.Any(f => f.Flight.CompanyId == SelectedCompany.Id)).ToList();

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    Missions.Clear();
                    Missions.AddRange(missions);
                });
            }

        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if ( propertyName== "SelectedCompany")
            {
                DisplayFilteredMissions();
            }
        }

        /// <summary>
        /// Compares companies by Id only, with a matching hash, so Distinct keeps one entry per
        /// company id.
        /// </summary>
        public class CompanyEqualityComparer : IEqualityComparer<Company>
        {
            public bool Equals(Company x, Company y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(Company obj)
            {
                return obj.Id.GetHashCode();
            }
        }
    }
}
