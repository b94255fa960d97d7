/*
 * Lists the company's in-progress tours on the dashboard, each as a card that can start or resume
 * a flight on its assigned aircraft or abandon the tour. Load asks the SOAP client for activities
 * and keeps those in progress. On the UI thread it rebuilds InProgressTours with one
 * VMInProgressTour per tour, passing the mission list so each card can find its aircraft. Each
 * card gets a callback that, after a successful abandon, removes the card and recomputes
 * HasInProgressTours, so the flag and list stay in step without a reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    /// <summary>
    /// Interaction logic for UCFreelanceDashboardPanelTours.xaml
    /// </summary>
    public partial class UCFreelanceDashboardPanelTours : UserControl
    {
        public UCFreelanceDashboardPanelTours()
        {
            InitializeComponent();
        }
    }

    public class VMFreelanceDashboardPanelTours : BaseViewModel
    {
        private bool _hasInProgressTours;

        public bool HasInProgressTours
        {
            get => _hasInProgressTours;
            set
            {
                _hasInProgressTours = value;
                OnPropertyChanged(nameof(HasInProgressTours));
            }
        }

        public ObservableRangeCollection<VMInProgressTour> InProgressTours { get; set; }
        public BaseCommand NavigateToActivitiesCommand { get; set; }

        public VMFreelanceDashboardPanelTours()
        {
            InProgressTours = new ObservableRangeCollection<VMInProgressTour>();
            NavigateToActivitiesCommand = new BaseCommand(() => Navigation.NavigateToActivities());
        }

        public void Load(List<BrariTec.Api.Mission> allMissions)
        {
            var activitiesResponse = SoapClient.GetActivities(AccessParams, CurrentCompany.Id);

            // A missing response or content returns early, leaving the current list and flag as
            // they were.
            if (activitiesResponse?.Content == null)
                return;

            var inProgressTours = activitiesResponse.Content
                .Where(t => t.Status == BrariTec.Api.ActivityStatus.InProgress)
                .ToList();

            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Clearing before adding makes a repeated load replace the cards rather than
                // append to them.
                InProgressTours.Clear();
                InProgressTours.AddRange(inProgressTours.Select(t => new VMInProgressTour(t, allMissions, onAbandoned: vm =>
                  {
                      InProgressTours.Remove(vm);
                      HasInProgressTours = InProgressTours.Count > 0;
                  })));
                HasInProgressTours = InProgressTours.Count > 0;
            });
        }
        public class VMInProgressTour : BaseViewModel
        {
            // ── Display properties ────────────────────────
            public string Name { get; set; }
            /// <summary>
            /// These are plain auto-properties without change notification, so bindings see the
            /// values set in the constructor.
            /// </summary>
            public string DepartureICAO { get; set; }
            public string ArrivalICAO { get; set; }
            public string ThumbnailSource { get; set; }

            // ── State properties ──────────────────────────
            public bool CanFly { get; set; }
            public bool IsInFlight { get; set; }
            public string FlyButtonText { get; set; }
            public string AircraftDisplay { get; set; }
            public string AircraftLocation { get; set; }

            // ── Commands ──────────────────────────────────
            public BaseCommand FlyCommand { get; set; }
            public BaseCommand AbandonCommand { get; set; }

            // ── Private state ─────────────────────────────
            private Guid? _aircraftId;
            private BrariTec.Api.Tour _tour;
            /// <summary>
            /// Called with this card once the server confirms the abandon; the panel uses it to
            /// drop the card from its list.
            /// </summary>
            private readonly Action<VMInProgressTour> _onAbandoned;

            public VMInProgressTour(BrariTec.Api.Tour t, List<BrariTec.Api.Mission> allMissions, Action<VMInProgressTour> onAbandoned)
            {
                _tour = t;
                _onAbandoned = onAbandoned;
                Name = t.Name;
                // ── Build route from MainTrip or fallback to Jobs ──
                if (!string.IsNullOrWhiteSpace(t.MainTrip))
                {
                    // With a MainTrip, the first and last space-separated codes are the endpoints:
                    // "AAAA BBBB CCCC" gives AAAA to CCCC. With neither a MainTrip nor jobs, both
                    // codes stay null.
                    var codes = t.MainTrip.Split(' ');
                    DepartureICAO = codes.First();
                    ArrivalICAO = codes.Last();
                }
                else if (t.Jobs?.Count > 0)
                {
                    // Jobs are ordered by Order, so the first job's departure and the last job's
                    // arrival give the endpoints. A missing airport leaves that code null.
                    var orderedJobs = t.Jobs.OrderBy(j => j.Order);
                    var firstJob = orderedJobs.First();
                    var lastJob = orderedJobs.Last();
                    DepartureICAO = firstJob.DepartureAirport?.ICAO;
                    ArrivalICAO = lastJob.ArrivalAirport?.ICAO;
                }

                // ── Thumbnail ─────────────────────────────────
                ThumbnailSource = string.IsNullOrWhiteSpace(t.ThumbnailUrl) ? "/Views/Images/Tours/default.jpg" : t.ThumbnailUrl;

                // ── Aircraft assignment from allMissions ──────
                var assignedMission = allMissions?.FirstOrDefault(m =>
                    m.TourId == t.Id &&
                    m.FreelanceAircraftId.HasValue);

                // The aircraft comes from the first mission of this tour that names a freelance
                // aircraft.
                if (assignedMission != null)
                {
                    _aircraftId = assignedMission.FreelanceAircraftId;

                    var aircraft = GlobalData.Instance.Aircrafts
                        .FirstOrDefault(a => a.Aircraft.Id == _aircraftId.Value);

                    if (aircraft != null)
                    {
                        var ac = aircraft.Aircraft;
                        IsInFlight = aircraft.IsInFlight;
                        AircraftDisplay = $"{ac.Identifier} - {ac.AircraftType?.DisplayName}";
                        AircraftLocation = IsInFlight
                            ? "In Flight"
                            : (ac.CurrentAirport?.ICAO ?? "-");
                    }

                    // CanFly is set as soon as a mission names an aircraft, even when that
                    // aircraft is not in GlobalData. In that case IsInFlight stays false and the
                    // button reads Start Flight.
                    CanFly = true;
                    FlyButtonText = IsInFlight ? "Resume Flight" : "Start Flight";
                }

                FlyCommand = new BaseCommand(CMDFly);
                AbandonCommand = new BaseCommand(CMDAbandon);
            }

            void CMDAbandon()
            {
                // Any answer other than OK on the confirmation cancels the abandon.
                if (MessageBox.Show(Application.Current.MainWindow, $"Abandon {_tour.Name}?\nYou will be able to restart it but all jobs you already finished won't award you any Credits or XP.", "", MessageBoxButton.OKCancel) != MessageBoxResult.OK)
                    return;

                // The server call runs through Async.Run with a wait message, and its result is
                // handled back on the UI thread. On success the pending activities tab keyed by
                // the tour id is removed; otherwise the server's message is shown.
                Async.Run(() =>
                {
                    var r = SoapClient.AbandonTour(AccessParams, CurrentCompany.Id, _tour.Id);

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (r.IsOk)
                        {
                            VMActivities.Instance.VMUCActivitiesTabPending.RemoveTab(_tour.Id.ToString());
                            _onAbandoned?.Invoke(this);
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, r.Message);
                        }
                    });
                }, "Gathering data, please wait...");
            }

            void CMDFly()
            {
                // Without an assigned aircraft the command does nothing. An aircraft in flight
                // goes to flight tracking; otherwise the app opens preparation with no cargos or
                // charters.
                if (!_aircraftId.HasValue)
                    return;

                if (IsInFlight)
                {
                    Navigation.NavigateToFlightTracking(_aircraftId.Value, true);
                    return;
                }

                Navigation.NavigateToAircraftPrepare(_aircraftId.Value, false, null, null, null, default(Guid?), true);
            }
        }
    }
}
