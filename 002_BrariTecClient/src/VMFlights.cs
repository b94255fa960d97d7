/*
 * Backs a flight log page whose scope is the first non-null of an aircraft, person, company,
 * aircraft type, airport or user rank. Without any of those it falls back to ongoing flights in
 * all worlds or the last flights of the current world. The constructor fixes the title and which
 * filters and columns show, and Init sets a 30-day date window and calls Load. Load fetches
 * flights for the scope, drops canceled ones unless they are toggled on, sorts them into
 * _allFlightVMs and refreshes the company's aircraft list. ComputeDisplayedFlights then copies the
 * visible subset into FlightVMs and the map on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using Microsoft.Win32;
using System.ComponentModel;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Charting;

namespace BrariTec.Client
{
    public class VMFlights : BaseViewModel
    {
        /// <summary>
        /// Values for SelectedTabIndex; the page always opens on the list tab.
        /// </summary>
        public const int TAB_INDEX_LIST = 0;
        public const int TAB_INDEX_MAP = 1;

        #region Properties
        private string _pageTitle;
        public string PageTitle
        {
            get
            {
                return _pageTitle;
            }
            set
            {
                _pageTitle = value;
                OnPropertyChanged("PageTitle");
            }
        }
        private string _textShowHideCanceledFlights;
        public string TextShowHideCanceledFlights
        {
            get
            {
                return _textShowHideCanceledFlights;
            }
            set
            {
                _textShowHideCanceledFlights = value;
                OnPropertyChanged("TextShowHideCanceledFlights");
            }
        }


        /// <summary>
        /// Receives the displayed flights from ComputeDisplayedFlights on every rebuild.
        /// </summary>
        public VMFlightsMap VMFlightsMap { get; set; }
        /// <summary>
        /// Set from outside; ExportFlightsToExcel uses it, so it must be assigned before that
        /// command runs.
        /// </summary>
        public RadGridView FlightsGridView { get; set; }
        public BaseCommand ShowCanceledFlightsCommand { get; set; }
        public BaseCommand ExportFlightsToExcelCommmand { get; set; }
        public BaseCommand ReloadFlightsCommand { get; set; }

        public ObservableRangeCollection<FlightVM> FlightVMs { get; set; }
        public ObservableRangeCollection<Aircraft> Aircrafts { get; set; }
        private Aircraft _selectedAircraft;
        public Aircraft SelectedAircraft
        {
            get
            {
                return _selectedAircraft;
            }
            set
            {
                _selectedAircraft = value;
                OnPropertyChanged("SelectedAircraft");
            }
        }
        private DateTime _minDate;
        public DateTime MinDate
        {
            get
            {
                return _minDate;
            }
            set
            {
                _minDate = value;
                OnPropertyChanged("MinDate");
            }
        }
        private DateTime _maxDate;
        public DateTime MaxDate
        {
            get
            {
                return _maxDate;
            }
            set
            {
                _maxDate = value;
                OnPropertyChanged("MaxDate");
            }
        }
        private bool _showAIFlights;
        public bool ShowAIFlights
        {
            get
            {
                return _showAIFlights;
            }
            set
            {
                _showAIFlights = value;
                OnPropertyChanged("ShowAIFlights");
            }
        }

        /// <summary>
        /// These auto-properties are fixed in the constructor and raise no change notification.
        /// </summary>
        public bool ShowDateFilters { get; set; }
        public bool CanShowCanceledFlights { get; set; }
        public bool ShowAllActiveFlights { get; set;  }
        
        private DateTime _lastRefreshDate;
        public DateTime LastRefreshDate
        {
            get
            {
                return _lastRefreshDate;
            }
            set
            {
                _lastRefreshDate = value;
                OnPropertyChanged("LastRefreshDate");
            }
        }

        public bool ShowPilotsColumn { get; set; }
        public bool CanFilterAIFlights { get; set; }

        private int _selectedTabIndex;
        public int SelectedTabIndex
        {
            get
            {
                return _selectedTabIndex;
            }
            set
            {
                _selectedTabIndex = value;
                OnPropertyChanged("SelectedTabIndex");
            }
        }

        #endregion
        #region Initialization
        Aircraft _aircraft;
        People _people;
        Company _company;
        Airport _airport;
        AircraftType _aircraftType;
        UserRank _rank;


        bool _showCanceledFlights;
        /// <summary>
        /// True only when all six scope arguments are null, whatever the value of
        /// showAllActiveFlights.
        /// </summary>
        public bool IsAllOngoingFlightsMap { get; set; }
        public VMFlights(Aircraft aircraft, People people, Company company, Airport airport, AircraftType aircraftType, UserRank rank, bool showAllActiveFlights)
        {
            this._aircraft = aircraft;
            this._people = people;
            this._company = company;
            this._airport = airport;
            this._aircraftType = aircraftType;
            this._rank = rank;
            IsAllOngoingFlightsMap = _aircraft == null && _people == null && _company == null && _airport == null && _aircraftType == null && _rank == null;
            _showCanceledFlights = false;
            // Assigned before VMFlightsMap is built so that the map receives the passed mode.
            this.ShowAllActiveFlights = showAllActiveFlights;
            SelectedTabIndex = TAB_INDEX_LIST;
            this.VMFlightsMap = new VMFlightsMap(ShowAllActiveFlights);
            FlightVMs = new ObservableRangeCollection<FlightVM>();
            Aircrafts = new ObservableRangeCollection<Aircraft>();
            ShowCanceledFlightsCommand = new BaseCommand(ShowCanceledFlights);
            ExportFlightsToExcelCommmand = new BaseCommand(ExportFlightsToExcel);
            // The pilots column stays on except in ongoing-flights mode, which is also the only
            // mode that enables the AI filter.
            ShowPilotsColumn = true;
            // Title branches follow the same precedence as Load, so the title matches the data
            // fetched; for example, when both an aircraft and a company are given, the aircraft's
            // flights are shown.
            if (_aircraft != null)
            {
                this.PageTitle = $"Flight logs for {_aircraft.AircraftType.DisplayName} {_aircraft.Identifier}";
            }
            else if (_people != null)
            {
                this.PageTitle = $"Flight logs for {_people.Pseudo}";
            }
            else if (_company != null)
            {
                this.PageTitle = $"Flight logs for {_company.Name} - {_company.AirlineCode}";
            }
            else if (_aircraftType != null)
            {
                this.PageTitle = $"All Flight logs for {_aircraftType.DisplayName}";
            }
            else if (_airport != null)
            {
                this.PageTitle = $"Flight logs for Airport {_airport.ICAO} {_airport.Name}";
            }
            else if (_rank != null)
            {
                this.PageTitle = $"{_rank.AircraftClass.ShortName} Flights logs";
            }
            else
            {
                if (ShowAllActiveFlights)
                {
                    this.PageTitle = $"Ongoing Flights";
                    CanFilterAIFlights = true;
                    ShowPilotsColumn = false;
                }
                else
                {
                    this.PageTitle = $"Last Flights in this world";
                }
            }
            // Only the company and rank queries in Load take MinDate and MaxDate, so the date
            // filters show only for those scopes.
            ShowDateFilters = _company != null || _rank != null;
            // Canceled flights can be toggled in every mode except ongoing flights.
            CanShowCanceledFlights = !ShowAllActiveFlights;


            // Calls Load directly on a background task, skipping base.Refresh.
            ReloadFlightsCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    Load();
                }, "Gathering data, please wait...");
            });



        }

        private void ExportFlightsToExcel()
        {
            // The file gets an .xls extension while the grid is written into it as HTML with
            // column headers and footers.
            string ext = "xls";

            var sfd = new SaveFileDialog
            {
                FileName = "Flights",
                DefaultExt = ext,
                Filter = $"Excel files (*.{ext})|*.{ext}|All files (*.*)|*.*",
                FilterIndex = 1
            };

            // ShowDialog returns a nullable bool; only an explicit true, a confirmed file choice,
            // continues.
            if (sfd.ShowDialog() == true)
            {
                // The using block closes the file once Export has written to it.
                using (var stream = sfd.OpenFile())
                {

                    FlightsGridView.Export(stream, new GridViewExportOptions()
                    {
                        Format = Telerik.Windows.Controls.ExportFormat.Html,
                        ShowColumnHeaders = true,
                        ShowColumnFooters = true,
                        ShowGroupFooters = false,
                    });
                }
            }
        }

        private void ShowCanceledFlights()
        {
            // The flag flips inside the background task and Refresh then reloads; Load reads the
            // flag both to filter and to relabel the toggle button.
            Async.Run(() => { 
                _showCanceledFlights = !_showCanceledFlights;
                Refresh();
            }, "Gathering data, please wait...");

        } 
        public override void Init()
        {
            base.Init();
            // The window ends at the start of tomorrow in UTC: at 15:00 on day 10, MaxDate is day
            // 11 at 00:00 and MinDate is 30 days before that.
            MaxDate = DateTime.UtcNow.AddDays(1).Date;
            MinDate = MaxDate.AddDays(-30);

            SelectedAircraft = null;
            // Setting ShowAIFlights triggers ComputeDisplayedFlights through OnPropertyChanged; on
            // the first Init _allFlightVMs is still null, so that call returns at once and Load
            // fills the list.
            ShowAIFlights = true;
            Load();
           

        }
        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

       
       
        public override string GetRefreshMessage()
        {
            if (ShowAllActiveFlights)
            {
                return "Loading OnGoing Flights Flights...";
            }
            return "Loading flights...";
        }
        public override bool ShouldAutoRefresh()
        {
            return false;
        }
        public override bool CanRefresh()
        {
            return true;
        }
        #endregion
        #region Methods
        /// <summary>
        /// Called inside Async.Run by both commands, so collection updates are marshalled back with
        /// InvokeOnUIThread.
        /// </summary>
        private void Load()
        {
            List<Flight> flights = null;
            // Each scope branch stamps LastRefreshDate with the current UTC time before querying,
            // except the ongoing-flights branch, which takes the date returned with the cached
            // result.
            if (_aircraft != null)
            {
                LastRefreshDate = DateTime.UtcNow;
                flights = GlobalData.Instance.SoapClient.GetFlightsByAircraftID(_aircraft.Id, GlobalData.Instance.CurrentCompany.Id);
            }
            else if (_people != null)
            {
                LastRefreshDate = DateTime.UtcNow;
                flights = GlobalData.Instance.SoapClient.GetFlightsByPeopleID(_people.Id, GlobalData.Instance.CurrentCompany.Id);
            }
            else if (_company != null)
            {
                LastRefreshDate = DateTime.UtcNow;
                // Only this query applies SelectedAircraft, passing its Id, or null for all
                // aircraft.
                flights = GlobalData.Instance.SoapClient.GetFlightsByCompanyID(_company.Id, GlobalData.Instance.CurrentCompany.Id, false, MinDate, MaxDate, SelectedAircraft?.Id);
            }
            else if (_aircraftType != null)
            {
                LastRefreshDate = DateTime.UtcNow;
                flights = GlobalData.Instance.SoapClient.GetFlightsNoAIByAircraftTypeID(_aircraftType.Id, GlobalData.Instance.CurrentCompany.Id);
            }
            else if (_airport != null)
            {
                LastRefreshDate = DateTime.UtcNow;
                flights = GlobalData.Instance.SoapClient.GetFlightsByAirportID(_airport.Id, GlobalData.Instance.CurrentCompany.Id);
            }
            else if (_rank != null)
            {
                LastRefreshDate = DateTime.UtcNow;
                flights = GlobalData.Instance.SoapClient.GetFlightsForUserRank(AccessParams, GlobalData.Instance.CurrentCompany.Id, _rank.Id, MinDate, MaxDate).Content;
            }
            else if (ShowAllActiveFlights)
            {
                var soapResult = SoapClient.GetCachedActiveFlightsFromAllWorlds(AccessParams, CurrentCompany.Id);
                // On failure the message is shown on the UI thread and Load returns before any
                // list or label changes.
                if (!soapResult.IsOk)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        MessageBox.Show(soapResult.Message);

                    });
                    return;
                }
                // Marks every property of object types as not required, so members absent from the
                // payload don't make deserialization throw.
                var jsonSerializerOptions = new JsonSerializerOptions()
                {
                    TypeInfoResolver = new DefaultJsonTypeInfoResolver
                    {
                        Modifiers =
                    {
                        (typeInfo) =>
                        {
                            if (typeInfo.Kind != JsonTypeInfoKind.Object)
                                return;
                            foreach (JsonPropertyInfo propertyInfo in typeInfo.Properties)
                                propertyInfo.IsRequired = false;
                        }
                    }
                    }
                };
                LastRefreshDate = soapResult.Content;
                // The flight list arrives compressed in Content2 and is unzipped before
                // deserializing.
                flights = JsonSerializer.Deserialize<List<Flight>>(ZipHelper.Unzip(soapResult.Content2), jsonSerializerOptions);
            }
            else
            {
                LastRefreshDate = DateTime.UtcNow;
                flights = GlobalData.Instance.SoapClient.GetLastFlights(GlobalData.Instance.CurrentWorld.Id, 50);
            }
            if (!_showCanceledFlights)
            {
                // A flight counts as canceled when CancelReason has a value.
                flights = flights.Where(f => !f.CancelReason.HasValue).ToList();

            }
            // Newest first by StartTime; every FlightVM receives this view model.
            _allFlightVMs = flights.OrderByDescending(f => f.StartTime).Select(f => new FlightVM(f, this)).ToList();

            // The label names the action the toggle will perform next, hence Hide while canceled
            // flights are shown.
            if (_showCanceledFlights)
            {

                TextShowHideCanceledFlights = $"Hide Canceled Flights";
            }
            else
            {
             
                TextShowHideCanceledFlights = $"Show Canceled Flights";
            }

            // Fetched on every Load whatever the scope, and ordered by Identifier, to fill
            // Aircrafts.
            var aircrafts = SoapClient.GetAircraftsByCompanyID(AccessParams, CurrentCompany.Id, false).Select(a => a.Aircraft)
                .OrderBy(a => a.Identifier).ToList();

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                Aircrafts.Clear();
                Aircrafts.AddRange(aircrafts);


                // New objects come back from the server, so the selection is matched again by Id;
                // an aircraft no longer listed leaves SelectedAircraft null.
                if (SelectedAircraft != null)
                {
                    SelectedAircraft = Aircrafts.FirstOrDefault(a => a.Id == SelectedAircraft.Id);
                }
            });

            ComputeDisplayedFlights();

        }

        #endregion

        #region Events
        /// <summary>
        /// Toggling ShowAIFlights only filters the loaded flights again, with no further server
        /// call.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "ShowAIFlights")
            {
                ComputeDisplayedFlights();
            }
        }

        /// <summary>
        /// Holds every loaded flight left after the canceled filter; FlightVMs is the displayed
        /// subset.
        /// </summary>
        List<FlightVM> _allFlightVMs;
        private void ComputeDisplayedFlights()
        {
            // Null until the first Load finishes.
            if (_allFlightVMs == null)
            {
                return;
            }

            ViewModelBase.InvokeOnUIThread(() =>
            {
                FlightVMs.Clear();
                // AI flights are hidden only in ongoing-flights mode, the only mode that sets
                // CanFilterAIFlights, and only when ShowAIFlights is off.
                if (CanFilterAIFlights && !ShowAIFlights)
                {
                    FlightVMs.AddRange(_allFlightVMs.Where(f => !f.Flight.IsAI));
                }
                else
                {

                    FlightVMs.AddRange(_allFlightVMs);
                }


                // The map gets a copy of the displayed list, so it shows the same subset as the
                // grid.
                VMFlightsMap.LoadFlights(FlightVMs.ToList());


            });

        }

        #endregion

    }
}
