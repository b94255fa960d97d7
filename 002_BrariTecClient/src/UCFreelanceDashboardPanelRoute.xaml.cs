/*
 * Shows the company's current freelance route schedule on the dashboard as a ticket for its
 * current flight, plus the company's rank with the schedule's airline. Load fetches the schedule
 * through the SOAP client and builds a VMFreelanceRouteSchedule from its id. It fills the ticket
 * and rank only when that schedule has a current flight. Skipping a flight either reloads the
 * panel or, after the last flight, navigates to the schedule page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFreelanceDashboardPanelRoute.xaml
    /// </summary>
    public partial class UCFreelanceDashboardPanelRoute : UserControl
    {
        public UCFreelanceDashboardPanelRoute()
        {
            InitializeComponent();
        }
    }

    public class VMFreelanceDashboardPanelRoute : BaseViewModel
    {
        private VMFreelanceRouteSchedule _currentSchedule;
        private VMFlightTicket _VMFlightTicket;
        private VMFreelanceRouteRank _VMFreelanceRouteRank;

        public VMFreelanceRouteSchedule CurrentSchedule
        {
            get => _currentSchedule;
            set
            {
                _currentSchedule = value;
                OnPropertyChanged(nameof(CurrentSchedule));
            }
        }

        public VMFlightTicket VMFlightTicket
        {
            get => _VMFlightTicket;
            set
            {
                _VMFlightTicket = value;
                OnPropertyChanged(nameof(VMFlightTicket));
            }
        }

        public VMFreelanceRouteRank VMFreelanceRouteRank
        {
            get => _VMFreelanceRouteRank;
            set
            {
                _VMFreelanceRouteRank = value;
                OnPropertyChanged(nameof(VMFreelanceRouteRank));
            }
        }

        public BaseCommand NavigateToFreelanceRoutesCommand { get; set; }
        public BaseCommand NavigateToLeaderboardCommand { get; set; }
        public BaseCommand SkipCommand { get; set; }

        public VMFreelanceDashboardPanelRoute()
        {
            NavigateToFreelanceRoutesCommand = new BaseCommand(() => Navigation.NavigateToFreelanceRoutes(false));
            SkipCommand = new BaseCommand(CMDSkip);
            NavigateToLeaderboardCommand = new BaseCommand(() => Navigation.NavigateToRegularRoutesLeaderboard(false));
        }

        /// <summary>
        /// With no schedule only CurrentSchedule is cleared, and the ticket and rank keep their
        /// previous values. The same holds when the schedule has no current flight.
        /// </summary>
        public void Load()
        { 
            var schedule = SoapClient.GetCurrentFreelanceRouteSchedule(AccessParams, CurrentCompany.Id).Content;

            if (schedule != null)
            {
				CurrentSchedule = new VMFreelanceRouteSchedule(schedule.Id);

				var curFlight = CurrentSchedule.CurrentFlight;

                if (curFlight != null)
                {
                    var totalFlights = CurrentSchedule.Flights.Count;
                    // Progress counts the flights whose state differs from the enum's default
                    // value. Three such flights out of eight give Leg 3 / 8.
                    var currentFlights = CurrentSchedule.Flights.Count(f => f.Flight.State != default(BrariTec.Api.FreelanceRouteFlightState));

				    // Only the ticket is assigned through the UI thread; the schedule and rank
				    // properties are set on whichever thread calls Load.
				    ViewModelBase.InvokeOnUIThread(() =>
				    {
					    this.VMFlightTicket = new VMFlightTicket
					    {
						    AircraftType = schedule.AircraftType,
						    DepartureAirport = curFlight.Flight.DepartureAirport,
						    DestinationAirport = curFlight.Flight.ArrivalAirport,
						    Title = "Flight #" + curFlight.Flight.FlightNumber,
						    Subtitle = $"Leg {currentFlights} / {totalFlights}",
						    Color = App.GetStringResourceColor("OA_FreelanceRoutes"),
						    ColorT = App.GetStringResourceColor("OA_FreelanceRoutesT"),
						    DepartureTime = curFlight.DepartureTime,
						    DepartureLocalTime = curFlight.DepartureLocalTime,
						    ArrivalTime = curFlight.ArrivalTime,
						    ArrivalLocalTime = curFlight.ArrivalLocalTime,
						    ShowSuntimes = true
					    };
				    });

                    // Ranks are matched on FR24AirlineId. Without a match, a new rank holding only
                    // the schedule's airline and the company id is shown.
                    var rank = SoapClient.GetFreelanceRouteRanks(AccessParams, CurrentCompany.Id).Content
                        .FirstOrDefault(r => r.FR24AirlineId == schedule.FR24AirlineId);

                    if (rank != null)
                    {
                        this.VMFreelanceRouteRank = new VMFreelanceRouteRank(rank);
                    }
                    else
                    {
                        this.VMFreelanceRouteRank = new VMFreelanceRouteRank(new BrariTec.Api.FreelanceRouteRank
                        {
                            FR24Airline = schedule.FR24Airline,
                           CompanyId = CurrentCompany.Id
                        });
                    }
                }
            }
            else
            {
                CurrentSchedule = null;
            }
        }

        void CMDSkip()
        {
            // The callback runs after the skip. If the current flight is then the last flight, the
            // app navigates to the schedule page instead of reloading the panel.
            CurrentSchedule.CurrentFlight.Skip(() =>
            {
                if (CurrentSchedule.CurrentFlight == CurrentSchedule.Flights.Last())
                {
                    Navigation.NavigateToFreelanceRouteSchedule(CurrentSchedule.Schedule.Id, false);
                    return;
                }

                Load();
            });
        }
    }
}
