/*
 * View model for one freelance route schedule, chosen by the Guid given at construction. Each Init
 * or Refresh rebuilds the schedule sub-view-model and fetches the schedule. If the schedule is
 * missing it navigates back; otherwise it sets the banner and weekly bonus deadline, resolves the
 * flights' aircraft, and on the UI thread fits the map and replaces Aircrafts. The static
 * SetMapBestView builds the map view from every flight's departure and arrival airports.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMFreelanceRoute : BaseViewModel
    {
        string _bannerTitle;
        string _weeklyBonusTimeLimit;
        VMFreelanceRouteSchedule _VMFreelanceRouteSchedule;
        Guid _scheduleId;

        public string BannerTitle
        {
            get { return _bannerTitle; }
            set { _bannerTitle = value;  OnPropertyChanged("BannerTitle"); }
        }

        public string WeeklyBonusTimeLimit
        {
            get { return _weeklyBonusTimeLimit; }
            set { _weeklyBonusTimeLimit = value; OnPropertyChanged("WeeklyBonusTimeLimit"); }
        }

        public VMFreelanceRouteSchedule VMFreelanceRouteSchedule
        {
            get { return _VMFreelanceRouteSchedule; }
            set { _VMFreelanceRouteSchedule = value; OnPropertyChanged("VMFreelanceRouteSchedule"); }
        }

        public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }

        public BaseCommand StartNewScheduleCommand { get; set; }
        public BaseCommand NavigateToRoutesLeaderboardCommand { get; set; }

        public Telerik.Windows.Controls.RadMap Map { get; set; }

        public VMFreelanceRoute(Guid scheduleId)
        {
            _scheduleId = scheduleId;
            Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            StartNewScheduleCommand = new BaseCommand(() => Navigation.NavigateToFreelanceRoutes(false));
            NavigateToRoutesLeaderboardCommand = new BaseCommand(() => Navigation.NavigateToRegularRoutesLeaderboard(false));
        }

        public override void Init()
        {
            base.Init();
            Load();
        }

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
            return true;
        }

        private void Load()
        {
            // Every load replaces the sub-view-model. The page's airport selection handler reads
            // whichever instance is current.
            this.VMFreelanceRouteSchedule = new VMFreelanceRouteSchedule(_scheduleId);
            this.VMFreelanceRouteSchedule.Init();

            // The schedule is fetched separately here, while the map fit reads the Schedule of the
            // sub-view-model created above.
            var currentSchedule = GlobalData.Instance.SoapClient.GetFreelanceRouteSchedule(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _scheduleId).Content;

            if (currentSchedule == null)
            {
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => Navigation.NavigateBack());
                return;
            }

            if(currentSchedule.FR24Airline == null)
            {
                this.BannerTitle = "Scheduled freelance flights";
            } else
            {
                this.BannerTitle = "Scheduled freelance flights for " + currentSchedule.FR24Airline.name;
            }
            // The deadline is exactly seven days after the schedule start, kept at the same time
            // of day, and shown as weekday, month/day/two-digit year and 24-hour time.
            this.WeeklyBonusTimeLimit = currentSchedule.StartDate.AddDays(7).ToString("ddd MM/dd/yy HH:mm");

            // Flights without an AircraftId are skipped, and ids missing from global data are
            // dropped. There is no de-duplication, so two flights on the same aircraft give two
            // entries.
            var aircrafts = currentSchedule.Flights.Where(f => f.AircraftId != null).Select(f => GlobalData.Instance.FindGlobalAircraft(f.AircraftId.Value)).Where(a => a != null).ToList();

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                SetMapBestView();

                // Clearing and refilling on the UI thread replaces the bound collection's contents
                // on every load.
                Aircrafts.Clear();
                Aircrafts.AddRange(aircrafts);
            });
        }

        public void SetMapBestView()
        {
            SetMapBestView(Map, this.VMFreelanceRouteSchedule?.Schedule);
        }

        public static void SetMapBestView(Telerik.Windows.Controls.RadMap map, BrariTec.Api.FreelanceRouteSchedule schedule)
        {
            // A null schedule leaves the map as it is.
            if (schedule == null) return;
            // Each flight adds two locations, so three flights give six, and airports shared
            // between flights appear more than once.
            var locations = schedule.Flights.SelectMany(f => new List<Location> {
                new Location(f.DepartureAirport.Latitude, f.DepartureAirport.Longitude),
                new Location(f.ArrivalAirport.Latitude, f.ArrivalAirport.Longitude)
            }).ToList();

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() => {
                Helper.SetBestView(map, locations);
            });
        }
    }

}
