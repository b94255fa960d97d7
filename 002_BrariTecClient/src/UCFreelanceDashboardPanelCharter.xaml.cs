/*
 * Shows the company's freelance charter mission on the dashboard as a flight ticket for one leg,
 * plus the user's rank for the aircraft's class. Load with a mission list picks one eligible
 * mission and passes it, wrapped in MissionVM2, to Load with that view model. That second Load
 * chooses the leg, computes the times, fills the ticket and fetches ranks through the SOAP client.
 * The abandon, fly and details commands read the state those loads set and return early until a
 * mission is loaded. Abandoning reloads with an empty list, which clears the panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFreelanceDashboardPanelCharter.xaml
    /// </summary>
    public partial class UCFreelanceDashboardPanelCharter : UserControl
    {
        public UCFreelanceDashboardPanelCharter()
        {
            InitializeComponent();
        }
    }

    public class VMFreelanceDashboardPanelCharter : BaseViewModel
    {
        private BrariTec.Api.Mission _currentMission;
        private MissionVM2 _currentMissionVM;
        private VMMissionLeg _currentLeg;
        private VMFlightTicket _VMFlightTicket;
        private VMRank _aircraftRank;
        private string _abandonButtonText;
        private string _title;

        public BrariTec.Api.Mission CurrentMission
        {
            get => _currentMission;
            set
            {
                _currentMission = value;
                OnPropertyChanged(nameof(CurrentMission));
            }
        }

        public MissionVM2 CurrentMissionVM
        {
            get => _currentMissionVM;
            set
            {
                _currentMissionVM = value;
                OnPropertyChanged(nameof(CurrentMissionVM));
            }
        }

        public VMMissionLeg CurrentLeg
        {
            get => _currentLeg;
            set
            {
                _currentLeg = value;
                OnPropertyChanged(nameof(CurrentLeg));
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

        public VMRank AircraftRank
        {
            get => _aircraftRank;
            set
            {
                _aircraftRank = value;
                OnPropertyChanged(nameof(AircraftRank));
            }
        }

        public string AbandonButtonText
        {
            get => _abandonButtonText;
            set
            {
                _abandonButtonText = value;
                OnPropertyChanged(nameof(AbandonButtonText));
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        public BaseCommand NavigateToFreelanceMissionsCommand { get; set; }
        public BaseCommand FlyNextLegCommand { get; set; }
        public BaseCommand AbandonCommand { get; set; }
        public BaseCommand ShowDetailsCommand { get; set; }
        public BaseCommand NavigateToRanksCommand { get; set; }

        /// <summary>
        /// The ranks command reads CurrentCompany.Id inside a lambda, so the company is taken when
        /// the command runs, not when the view model is built.
        /// </summary>
        public VMFreelanceDashboardPanelCharter()
        {
            Title = "CHARTERS";

            NavigateToFreelanceMissionsCommand = new BaseCommand(Navigation.NavigateToFreelanceMissions);
            FlyNextLegCommand = new BaseCommand(CMDFlyNextLeg);
            AbandonCommand = new BaseCommand(CMDAbandon);
            ShowDetailsCommand = new BaseCommand(CMDShowDetails);
            NavigateToRanksCommand = new BaseCommand(() => Navigation.NavigateToRanks(CurrentCompany.Id));
        }

        /// <summary>
        /// A null mission clears CurrentMissionVM and returns at once, so CurrentMission,
        /// CurrentLeg, the ticket and the rank keep their earlier values.
        /// </summary>
        public void Load(MissionVM2 mission)
        {
            CurrentMissionVM = mission;

            if (mission == null)
                return;

            CurrentMission = mission.Mission;

            var aircraft = CurrentMissionVM.AircraftFreelance;
            var legs = CurrentMissionVM.Legs
                .OrderBy(l => l.LegIndex)
                .ToList();

            // The leg is chosen in three steps. First comes the first undelivered leg whose
            // current airport is where the aircraft sits, then the first undelivered leg, then the
            // first leg by LegIndex, which covers a fully delivered mission.
            CurrentLeg = legs.FirstOrDefault(l => !l.IsDelivered && l.CurrentAirport?.Id == aircraft?.CurrentAirportId);

            if (CurrentLeg == null)
                CurrentLeg = legs.FirstOrDefault(l => !l.IsDelivered);

            if (CurrentLeg == null)
                CurrentLeg = legs.FirstOrDefault();

            // Trip time in hours is the leg distance divided by the type's design speed. For
            // example, a distance of 450 at a speed of 300 gives 1.5, so a 22:00 UTC departure
            // arrives at 23:30.
            var trip = CurrentLeg.Distance / aircraft.AircraftType.designSpeedVC;

            TimeSpan departureTime = DateTime.UtcNow.TimeOfDay;
            TimeSpan arrivalTime = departureTime.Add(TimeSpan.FromHours(trip));

            // Arrival is a time of day, so one day is taken off once it passes 24 h: 23:00 plus
            // 2.5 h is 25:30, shown as 01:30.
            if (arrivalTime > TimeSpan.FromHours(24))
            {
                arrivalTime -= TimeSpan.FromHours(24);
            }

            // Departure local time always uses the leg's departure airport, even when the ticket
            // shows a different current airport.
            var departureLocalTime = Helper.ComputeLocalTime(departureTime, CurrentLeg.DepartureAirport);
            var arrivalLocalTime = Helper.ComputeLocalTime(arrivalTime, CurrentLeg.DestinationAirport);

            // Adding one turns the delivered count into the number of the leg now being flown:
            // with 2 of 5 delivered, the ticket reads Leg 3/5.
            var deliveredLegs = legs
                .Where(l => l.IsDelivered)
                .Count() + 1;

            var totalLegs = legs.Count;

            if (totalLegs == 1)
            {
                AbandonButtonText = "Abandon";
            }
            else
            {
                AbandonButtonText = "Abandon all legs";
            }

            // The ticket's departure airport prefers the leg's current airport, then the airport
            // of the leg's aircraft, then the planned departure airport.
            var currentAirport = CurrentLeg.CurrentAirport;

            if (currentAirport == null && CurrentLeg.CurrentAircraft != null)
            {
                currentAirport = CurrentLeg.CurrentAircraft.CurrentAirport;
            }

            if (currentAirport == null)
            {
                currentAirport = CurrentLeg.DepartureAirport;
            }

            this.VMFlightTicket = new VMFlightTicket
            {
                AircraftType = aircraft.AircraftType,
                DepartureAirport = currentAirport,
                DestinationAirport = CurrentLeg.DestinationAirport,
                Title = CurrentMission.Description,
                Subtitle = $"Leg {deliveredLegs}/{totalLegs}",
                Color = App.GetStringResourceColor("OA_FreelanceCharters"),
                ColorT = App.GetStringResourceColor("OA_FreelanceChartersT"),
                DepartureTime = departureTime,
                ArrivalTime = arrivalTime,
                DepartureLocalTime = departureLocalTime,
                ArrivalLocalTime = arrivalLocalTime,
                ShowSuntimes = true
            };

            // Ranks are matched on the aircraft type's class id. When the user has no rank for
            // that class, a zeroed rank carrying the class is shown instead.
            var userRank = SoapClient.GetRanks(AccessParams, CurrentCompany.Id, CurrentCompany.OwnerId)
                .Content
                .FirstOrDefault(r => r.AircraftClassId == aircraft.AircraftType.AircraftClassId);

            if (userRank == null)
            {
                userRank = new BrariTec.Api.UserRank
                {
                    FlightHours = 0,
                    FlightsCount = 0,
                    Rank = 0,
                    AircraftClass = aircraft.AircraftType.AircraftClass
                };
            }

            AircraftRank = new VMRank(userRank);
        }

        /// <summary>
        /// Only one mission is shown: the earliest taken that is freelance, has no route flight,
        /// belongs to the current company, uses an aircraft in GlobalData and has at least one
        /// cargo or charter. If none qualifies, both mission properties are cleared.
        /// </summary>
        public void Load(List<BrariTec.Api.Mission> missions)
        {
            var freelanceCharter = missions
                .OrderBy(m => m.TakenDate)
                .FirstOrDefault(m => m.Category == BrariTec.Api.MissionCategory.Freelance
                    && m.FreelanceRouteFlightId is null
                    && m.CompanyId == CurrentCompany.Id
                    && GlobalData.Instance.Aircrafts.Any(a => a?.Aircraft?.Id == m.FreelanceAircraftId)
                    && (m.Cargos.Count > 0 || m.Charters.Count > 0)
                );

            if (freelanceCharter == null)
            {
                CurrentMission = null;
                CurrentMissionVM = null;
                return;
            }

            var freelanceCharterVM = new MissionVM2(freelanceCharter);

            Load(freelanceCharterVM);
        }


        void CMDAbandon()
        {
            if (CurrentMissionVM == null || CurrentLeg == null)
                return;

            // The callback reports whether the mission was abandoned. On true, loading an empty
            // list matches no mission and so clears the panel.
            CurrentMissionVM.AcceptOrDeclineMission((bool abandoned) =>
            {
                if (abandoned)
                {
                    Load(new List<BrariTec.Api.Mission>());
                }
            });
        }

        void CMDFlyNextLeg()
        {
            if (CurrentMissionVM == null || CurrentLeg == null)
                return;

            // Only the selected leg's cargos and charters are handed to the preparation page.
            Navigation.NavigateToAircraftPrepare(CurrentMissionVM.AircraftFreelance.Id, false, CurrentLeg.Cargos, CurrentLeg.Charters);
        }

        void CMDShowDetails()
        {
            if (CurrentMission == null)
                return;

            Navigation.NavigateToMission(CurrentMission.Id);
        }
    }
}
