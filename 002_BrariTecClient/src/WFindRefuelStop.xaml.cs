/*
 * Dialog that proposes refuelling airports between a departure and a destination for a given range
 * and aircraft type, and records the one the user picks. The window creates VMFindRefuelStop. The
 * view model scans the local airport cache on a background thread, filters candidates by distance
 * band and bearing, and publishes the sorted list on the UI thread. Selecting a row copies its
 * airport into the window's SelectedAirport, enables validation and starts a single fuel-services
 * query for that row. Validating sets DialogResult and closes the window.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BrariTec.Client
{
    /// <summary>
    /// Logique d'interaction pour WFindRefuelStop.xaml
    /// </summary>
    public partial class WFindRefuelStop:Window
    {
        #region Properties
        
        /// <summary>
        /// Written only by the view model whenever its selection changes. It holds the selected
        /// row's Airport, or null.
        /// </summary>
        public Airport SelectedAirport { get; set; }
        #endregion

        public WFindRefuelStop(Airport departureAirport, Airport destinationAirport, double rangeInNM, AircraftType aircraftType)
        {
            InitializeComponent();

            // Context
            VMFindRefuelStop vm = new VMFindRefuelStop(this, departureAirport, destinationAirport, rangeInNM, aircraftType);
            this.DataContext = vm;
        }

        private void RadGridView_SelectionChanged(object sender, Telerik.Windows.Controls.SelectionChangeEventArgs e)
        {
        }
    }

    public class VMFindRefuelStop : BaseViewModel
    {
        #region Sub Classes

        /// <summary>
        /// One result row. It pairs an airport with its distance and bearing from the departure, a
        /// METAR view model taken once at construction, a navigation command, and FBO services text
        /// that is loaded on demand.
        /// </summary>
        public class VMAirport : BaseViewModel
        {
            #region Properties
            
            // FBO Services
            private string _fboServicesDisplay;
            public string FBOServicesDisplay
            {
                get
                {
                    return _fboServicesDisplay;
                }
                set
                {
                    _fboServicesDisplay = value;
                    OnPropertyChanged(nameof(FBOServicesDisplay));
                }
            }

            private bool _showLoader;
            public bool ShowLoader
            {
                get
                {
                    return _showLoader;
                }
                set
                {
                    _showLoader = value;
                    OnPropertyChanged(nameof(ShowLoader));
                }
            }
            #endregion

            #region Attributes

            private bool _loadingFBOData;

            public Airport Airport { get; set; }
            public double Distance { get; set; }
            public double Heading { get; set; }
            public VMMetar Metar { get; set; }

            public BaseCommand OpenAirportDetailsCommand { get; set; }
            #endregion

            public VMAirport(Airport airport, double distanceInNM, double heading)
            {
                Distance = distanceInNM;
                Heading = heading;
                Airport = airport;
                Metar = VMMetars.Instance.GetByAirportICAO(airport.ICAO);

                OpenAirportDetailsCommand = new BaseCommand(() =>
                {
                    Navigation.NavigateToAirport(Airport.Id);
                });
            }

            /// <summary>
            /// The guard flag is set here and never cleared, so the server query runs at most once
            /// per row; selecting the same airport again keeps the text already shown. The query
            /// runs on a ThreadCatch background thread, prefixes the result with the ICAO code and
            /// a line break, then hides this row's loader.
            /// </summary>
            public void CheckFBOServicesIfNeeded()
            {
                if (_loadingFBOData) return;
                _loadingFBOData = true;
                ShowLoader = true;

                ThreadCatch tc = new ThreadCatch(() =>
                {
                    string servicesText =
                        GlobalData.Instance.SoapClient.GetFuelAvailabilityDisplay(
                            GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Airport.Id).Content;
                    FBOServicesDisplay = "FBO services at " + Airport.ICAO + ":" + "\r\n" + servicesText;
                    ShowLoader = false;
                });
                tc.Start();
            }
        }
        #endregion

        #region Properties

        // Airports
        private bool _showLoader;
        public bool ShowLoader
        {
            get
            {
                return _showLoader;
            }
            set
            {
                _showLoader = value;
                OnPropertyChanged(nameof(ShowLoader));
            }
        }
        private VMAirport _selectedAirport;
        public VMAirport SelectedAirport
        {
            get
            {
                return _selectedAirport;
            }
            set
            {
                _selectedAirport = value;
                OnPropertyChanged(nameof(SelectedAirport));
            }
        }

        private bool _canValidate;
        public bool CanValidate
        {
            get
            {
                return _canValidate;
            }
            set
            {
                _canValidate = value;
                OnPropertyChanged(nameof(CanValidate));
            }
        }
        private bool _noAirportsAvailable;
        public bool NoAirportsAvailable
        {
            get
            {
                return _noAirportsAvailable;
            }
            set
            {
                _noAirportsAvailable = value;
                OnPropertyChanged(nameof(NoAirportsAvailable));
            }
        }

        // Search display
        private string _searchDisplay;
        public string SearchDisplay
        {
            get
            {
                return _searchDisplay;
            }
            set
            {
                _searchDisplay = value;
                OnPropertyChanged(nameof(SearchDisplay));
            }
        }

        public BaseCommand ValidateCommand { get; set; }
        #endregion

        #region Attributes

        public ObservableRangeCollection<VMAirport> Airports { get; set; }
        /// <summary>
        /// Kept so the view model can write the window's SelectedAirport and DialogResult.
        /// </summary>
        private WFindRefuelStop _window;
        #endregion

        public VMFindRefuelStop(WFindRefuelStop window, Airport departureAirport, Airport destinationAirport, double rangeInNM, AircraftType aircraftType)
        {
            _window = window;
            Airports = new ObservableRangeCollection<VMAirport>();
            ValidateCommand = new BaseCommand(() => Validate());
            // Loading starts inside the constructor, before the window assigns DataContext; its
            // results are applied later on the UI thread.
            Load(departureAirport, destinationAirport, rangeInNM, aircraftType);
        }

        /// <summary>
        /// Runs after bindings are notified. A change to SelectedAirport copies the airport into
        /// the window, sets CanValidate to true only when a row is selected, and starts that row's
        /// FBO lookup. Setting the selection to null clears the window's value and disables
        /// validation.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(SelectedAirport))
            {
                _window.SelectedAirport = SelectedAirport?.Airport;
                CanValidate = SelectedAirport != null;
                SelectedAirport?.CheckFBOServicesIfNeeded();
            }
        }

        private void Validate()
        {
            if (SelectedAirport == null)
            {
                return;
            }
            // DialogResult is true only when the window holds an airport; setting it on a modal
            // WPF window ends ShowDialog with that result.
            _window.DialogResult = _window.SelectedAirport != null;
            _window.Close();
        }

        private void Load(Airport departureAirport, Airport destinationAirport, double rangeInNM, AircraftType aircraftType)
        {
            ShowLoader = true;
            ThreadCatch tc = new ThreadCatch(() =>
            {
                // Get distance to compare possible aiports to the heading here
                double totalDepDestDist = SharedFormulae.ComputeDistance(departureAirport.Latitude, departureAirport.Longitude,
                        destinationAirport.Latitude, destinationAirport.Longitude);
                double initialHeading = SharedFormulae.ComputeHeading(departureAirport.Latitude, departureAirport.Longitude,
                        destinationAirport.Latitude, destinationAirport.Longitude);

                // Compute search between min and max distances
                double refuelMinDist = Math.Max(30, rangeInNM * 0.1);
                double refuelStartDist = rangeInNM * 0.75 - refuelMinDist;
                double refuelEndDist = rangeInNM * 1.0 - refuelMinDist;

                SearchDisplay =
                    $"Searching airports between {refuelStartDist:N0} and {refuelEndDist:N0} NM from {departureAirport.ICAO}, heading {initialHeading:N0}";

                // Search for airports that are arround a certain distance from departure
                List<VMAirport> airports = new List<VMAirport>();
                // An airport is skipped when it is closed, when its Size is below 2, or when
                // LocalAirportsCache.CanUse rejects it for the aircraft type.
                foreach (Airport ap in LocalAirportsCache.Instance.AllAirports)
                {
                    if (ap.IsClosed)
                    {
                        continue;
                    }
                    if (ap.Size < 2)
                    {
                        continue;
                    }
                    if (!LocalAirportsCache.CanUse(ap, aircraftType))
                    {
                        continue;
                    }

                    double distance = SharedFormulae.ComputeDistance(departureAirport.Latitude, departureAirport.Longitude,
                        ap.Latitude, ap.Longitude);

                    // Both band limits are inclusive, and distance is measured from the departure
                    // only, not to the destination.
                    if (refuelStartDist <= distance && distance <= refuelEndDist)
                    {
                        double distInterAp = SharedFormulae.ComputeHeading(departureAirport.Latitude, departureAirport.Longitude,
                            ap.Latitude, ap.Longitude);

                        // Folds the bearing difference into 0 to 180 degrees so bearings on either
                        // side of north compare correctly. For example, an initial heading of 350
                        // and a candidate at 5 give |5 - 350| = 345, which folds to 15 and passes
                        // the 15-degree limit.
                        double headingChange = Math.Abs(distInterAp - initialHeading) % 360;
                        if (headingChange > 180)
                        {
                            headingChange = 360 - headingChange;
                        }

                        // Keep airports that make the move a direct move, with hearding not changing by more than 15
                        if(headingChange <= 15)
                        {
                            airports.Add(new VMAirport(ap, distance, distInterAp));
                        }
                    }

                }
                // Larger airports come first; within the same Size, the farther airport from the
                // departure comes first. The first entry becomes the default selection.
                airports = airports.OrderByDescending(a => a.Airport.Size).ThenByDescending(a => a.Distance).ToList();

                // Collection changes and the default selection run on the UI thread. Selecting the
                // first item goes through the OnPropertyChanged hook and starts its FBO lookup. An
                // empty result leaves SelectedAirport null and sets NoAirportsAvailable.
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    ShowLoader = false;
                    Airports.Clear();
                    Airports.AddRange(airports);
                    NoAirportsAvailable = airports.Count == 0;
                    SelectedAirport = Airports.FirstOrDefault();
                });
            });
            tc.Start();
        }
    }
}
