/*
 * Lets the user spend a travel token to move a company aircraft to a destination airport, and for
 * non-VA companies the pilot as well. Three constructors feed InitIntern. A race limits the
 * aircraft to the race's allowed classes and fixes the destination to the race's departure
 * airport. A class list only filters the aircraft. A tour fixes the destination from its main trip
 * or first job and applies no class filter. UseTravelToken checks both selections and asks for
 * confirmation. It then calls the race or general token service on a background thread and, on
 * success, updates the token count, closes Window and reports the move.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using System.Windows;
using BrariTec.Client;
using BrariTec.SharedBusiness;
using BrariTec.Client;

#endregion

namespace BrariTec.Client
{
    public class VMUseTravelToken : BaseViewModel
    {
        private bool _showLoader;

        private Airport _travelTokenAirport;
        private VMGlobalAircraft _travelTokenAircraft;
        private bool _noAircraftAvailable;
        private bool _canUseTravelToken;
        private string _noAircraftAvailableText;
        private string _destinationDisplay;
        #region Properties

        public bool ShowLoader
        {
            get => _showLoader;
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }

        public Airport TravelTokenAirport
        {
            get
            {
                return _travelTokenAirport;
            }

            set
            {
                _travelTokenAirport = value;
                OnPropertyChanged("TravelTokenAirport");
            }
        }

        public VMGlobalAircraft TravelTokenAircraft
        {
            get
            {
                return _travelTokenAircraft;
            }

            set
            {
                _travelTokenAircraft = value;
                OnPropertyChanged("TravelTokenAircraft");
            }
        }
        public bool NoAircraftAvailable
        {
            get
            {
                return _noAircraftAvailable;
            }

            set
            {
                _noAircraftAvailable = value;
                OnPropertyChanged("NoAircraftAvailable");
            }
        }

        public bool CanUseTravelToken
        {
            get
            {
                return _canUseTravelToken;
            }

            set
            {
                _canUseTravelToken = value;
                OnPropertyChanged("CanUseTravelToken");
            }
        }

        public string NoAircraftAvailableText
        {
            get
            {
                return _noAircraftAvailableText;
            }

            set
            {
                _noAircraftAvailableText = value;
                OnPropertyChanged("NoAircraftAvailableText");
            }
        }

        public string DestinationDisplay
        {
            get
            {
                return _destinationDisplay;
            }

            set
            {
                _destinationDisplay = value;
                OnPropertyChanged("DestinationDisplay");
            }
        }

        public ObservableRangeCollection<VMGlobalAircraft> TravelTokenAircrafts { get; set; }
        #endregion

        #region Commands
        public BaseCommand UseTravelTokenCommand { get; set; }
        #endregion

        #region Other Properties

        /// <summary>
        /// Must be set before a successful use, because the success path sets its DialogResult and
        /// closes it.
        /// </summary>
        public Window Window { get; set; }

        /// <summary>
        /// A non-null Race switches the whole flow to race mode: the destination comes from the
        /// race, the race token service is called, and the local token count is not decremented.
        /// </summary>
        public Race Race { get; set; }

        public Tour Tour { get; set; }

        #endregion

        #region Constructors and Destructors

        public VMUseTravelToken(Race race)
        {
            Race = race;

            // SharedFlightBusiness narrows the aircraft list to the classes the race allows,
            // derived from race.AllowedAircraft.
            string[] acClasses = SharedFlightBusiness.GetAllowedAircraftClasses(race.AllowedAircraft);

            InitIntern(acClasses);
        }

        /// <summary>
        /// With only a class list there is no Race or Tour, so no destination is preset and
        /// TravelTokenAirport stays null until it is set through the property.
        /// </summary>
        public VMUseTravelToken(string[] authorizedClasses)
        {
            InitIntern(authorizedClasses);
        }

        public VMUseTravelToken(Tour tour)
        {
            Tour = tour;

            // A null class list means no class filter and the generic no-aircraft text.
            InitIntern(null);
        }

        private void InitIntern(string[] authorizedClasses)
        {
            TravelTokenAircrafts = new ObservableRangeCollection<VMGlobalAircraft>();

            // The list starts from every global aircraft that is not a freelance aircraft, sorted
            // by identifier, so both the list and the default pick follow identifier order.
            var ac = GlobalData.Instance.Aircrafts
                .OrderBy(a => a.Aircraft.Identifier).Where(a => !a.Aircraft.IsFreelanceAircraft).ToList();

            if (authorizedClasses != null)
            {
                // Matching is by prefix: an allowed class "A" keeps aircraft whose class short
                // name is "A" or "AB" but not "BA". An empty class list leaves no aircraft at all.
                ac = ac.Where(a => authorizedClasses.Any(c => a.AircraftType.AircraftClass.ShortName.StartsWith(c))).ToList();
            }

            // Evaluated on the filtered list before it is added, so the flag reflects exactly what
            // the user can pick.
            NoAircraftAvailable = ac.Count == 0;

            TravelTokenAircrafts.AddRange(ac);

            if (authorizedClasses == null)
            {
                NoAircraftAvailableText = "No aircraft available";
            }
            else
            {
                // For classes {"A", "B"} the text becomes "No aircraft of class A or B available".
                string strAC = String.Join(" or ", authorizedClasses);
                NoAircraftAvailableText = string.Format("No aircraft of class {0} available", strAC);
            }

            if (Race != null)
            {
                TravelTokenAirport = LocalAirportsCache.Instance.GetAirport(Race.DepartureAirportId);
                // The race's departure airport is expected to be in LocalAirportsCache, since its
                // ICAO is read directly from the lookup result.
                DestinationDisplay = string.Format("Destination: " + TravelTokenAirport.ICAO + " (" + Race.Name + " Departure)");
            }

            if (Tour != null)
            {
                // The main trip takes priority over jobs: its first space-separated token is
                // looked up as the airport, so "AAAA BBBB" resolves AAAA.
                if (!string.IsNullOrWhiteSpace(Tour.MainTrip))
                {
                    string firstAirport = Tour.MainTrip.Split(' ').First();
                    TravelTokenAirport = LocalAirportsCache.Instance.GetAirport(firstAirport);
                }
                else if (Tour.Jobs.Count > 0)
                {
                    // Without a main trip, the job with the lowest Order supplies the departure
                    // airport id.
                    var orderedJobs = Tour.Jobs.OrderBy(j => j.Order);
                    TourJob departureJob = orderedJobs.First();
                    TravelTokenAirport = LocalAirportsCache.Instance.GetAirport(departureJob.DepartureAirportId);
                }
                else
                {
                    MessageBox.Show(Application.Current.MainWindow, "Please configure a Main Trip in your Tour to transport one of your aircraft and your avatar to its departure.");
                    // Window is normally still null while the constructor runs, and
                    // TravelTokenAirport stays null, so no destination is shown.
                    Window?.Close();
                }

                // Guarded because the message branch above leaves TravelTokenAirport null.
                if (TravelTokenAirport != null)
                    DestinationDisplay = string.Format("Destination: " + TravelTokenAirport.ICAO + " (" + Tour.Name + " Departure)");
            }

            // Preselects the first aircraft in identifier order. When the list is empty this is
            // null, which keeps CanUseTravelToken false.
            TravelTokenAircraft = TravelTokenAircrafts.FirstOrDefault();

            UseTravelTokenCommand = new BaseCommand(UseTravelToken);
        }

        #endregion

        #region Methods

        private void UseTravelToken()
        {
            if (TravelTokenAirport == null)
            {
                MessageBox.Show("Please select an Airport to be transported to.");

                return;
            }

            if (TravelTokenAircraft == null)
            {
                MessageBox.Show("Please select an Aircraft to transport.");
                return;
            }

            string confirmMsg = null;

            // VA companies move only the aircraft, so this wording leaves out the pilot; the
            // success message below uses the same split.
            if (GlobalData.Instance.CurrentCompany.IsVA)
            {
                confirmMsg = string.Format("We will transport your aircraft ({0}) to {1}. \r\nCargo and passengers are left behind.",
                          TravelTokenAircraft.Aircraft.Identifier,
                          TravelTokenAirport.ICAO);
            }
            else
            {
                confirmMsg = string.Format("We will transport your pilot and aircraft ({0}) to {1}. \r\nCargo and passengers are left behind.",
                          TravelTokenAircraft.Aircraft.Identifier,
                          TravelTokenAirport.ICAO);
            }

            // Cancel ends here with nothing sent and the loader never shown.
            if (MessageBox.Show(confirmMsg, "Travel Token", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                ShowLoader = true;

                ThreadCatch threadCatch = new ThreadCatch(() =>
                    {
                        string resultMessage;
                        bool isOk;
                        // Race mode sends the race id in place of TravelTokenAirport.Id; the
                        // general call sends the chosen airport's id and passes false as its last
                        // argument.
                        if(Race != null)
                        {
                            var res = GlobalData.Instance.SoapClient.UseRaceTravelToken(GlobalData.Instance.AccessParams, Race.Id, GlobalData.Instance.CurrentCompany.Id, TravelTokenAircraft.Aircraft.Id, GlobalData.Instance.People.Id);
                            isOk = res.IsOk;
                            resultMessage = res.Message;
                        }
                        else
                        {
                            var res = GlobalData.Instance.SoapClient.UseTravelToken(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, TravelTokenAirport.Id, TravelTokenAircraft.Aircraft.Id, GlobalData.Instance.People.Id, false);
                            isOk = res.IsOk;
                            resultMessage = res.Message;
                        }

                        if (!isOk)
                        {
                            InvokeOnUIThread(() =>
                                {
                                    MessageBox.Show(resultMessage);
                                });
                        }
                        else
                        {
                            InvokeOnUIThread(() =>
                            {
                                if(Race == null)
                                {
                                    // Only general tokens reduce the locally held TravelTokens
                                    // count, after which the menu display is refreshed; race
                                    // tokens leave both unchanged.
                                    GlobalData.Instance.CurrentCompany.TravelTokens -= 1;
                                    VMAdvancedRadMenu.Instance.UpdateTravelTokenMenuDisplay();
                                }

                                // DialogResult is set before Close so a ShowDialog caller receives
                                // true. The success message is shown after the window is gone,
                                // owned by the main window.
                                Window.DialogResult = true;
                                Window.Close();

                                string message = null;

                                if (GlobalData.Instance.CurrentCompany.IsVA)
                                {
                                    message = string.Format("Your aircraft have been transported to {0}",
                                       TravelTokenAirport.ICAO);
                                }
                                else
                                {
                                    message = string.Format("You and your aircraft have been transported to {0}",
                                       TravelTokenAirport.ICAO);
                                }

                                MessageBox.Show(Application.Current.MainWindow, message);
                            });
                        }

                        ShowLoader = false;
                    });

                threadCatch.Start();
            }
        }

        #endregion

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Keeps CanUseTravelToken true only while both an airport and an aircraft are
            // selected. Setting it raises a property name this test ignores, so the recompute does
            // not recurse.
            if (propertyName == "TravelTokenAircraft" || propertyName == "TravelTokenAirport")
            {
                CanUseTravelToken = TravelTokenAirport != null && TravelTokenAircraft != null;
            }
        }
    }
}
