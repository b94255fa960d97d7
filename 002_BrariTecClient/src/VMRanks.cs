/*
 * Presents a company owner's ranks and badges. VMRanks fetches the company, the owner's ranks for
 * each aircraft class and the owner's badges from the web services. VMRank turns each rank record
 * into display text, icons and a progress fraction. Init calls Load, which makes the service calls
 * on the calling thread and then refills both observable collections on the UI thread. The reset
 * command asks for confirmation, calls the reset service in the background, and reloads on success
 * before reporting the outcome.
 */
using BrariTec.Api;
using BrariTec.Api.Auth;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMRanks : BaseViewModel
    {
        private Company _company;
        private string _title;
        /// <summary>
        /// Set in the constructor; Load uses it to fetch the company, while the rank and reset
        /// calls pass CurrentCompany.Id instead.
        /// </summary>
        private Guid _companyId;

        public Company Company
        {
            get => this._company;
            set
            {
                this._company = value;
                OnPropertyChanged("Company");
            }
        }

        public string Title
        {
            get => this._title;
            set
            {
                this._title = value;
                OnPropertyChanged("Title");
            }
        }

        public BaseCommand ResetRanksCommand { get; set; }
        public ObservableRangeCollection<VMRank> Ranks { get; set; }
        public ObservableRangeCollection<Badge> Badges { get; set; }

        /// <summary>
        /// Only stores the id and creates empty collections; nothing is fetched until Init runs.
        /// </summary>
        public VMRanks(Guid companyId)
        {
            this._companyId = companyId;
            this.Ranks = new ObservableRangeCollection<VMRank>();
            this.Badges = new ObservableRangeCollection<Badge>();
            this.ResetRanksCommand = new BaseCommand(CMDResetRanks);
        }

        private void CMDResetRanks()
        {
            MessageBoxResult result = MessageBox.Show(Application.Current.MainWindow, "Are you sure you want to reset your profile ranks?", "Reset ranks", MessageBoxButton.OKCancel);
            // Only Cancel aborts; OK goes on to the reset.
            if (result == MessageBoxResult.Cancel)
                return;

            Async.Run(() =>
            {
                WSBrariTecResult<bool> soapResult = SoapClient.ResetUserRanks(this.AccessParams, this.CurrentCompany.Id);

                // Load runs here on the worker thread and marshals its own collection updates, so
                // only the message box below needs an explicit UI-thread hop.
                if (soapResult.IsOk && soapResult.Content)
                    this.Load();

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    // A failed call and a call that succeeds but returns false both show the
                    // service's message.
                    if (soapResult.IsOk && soapResult.Content)
                        MessageBox.Show(Application.Current.MainWindow, "Ranks reset successfully!");
                    else
                        MessageBox.Show(Application.Current.MainWindow, soapResult.Message);
                });
            }, "Resetting ranks...");
        }

        public override void Init()
        {
            base.Init();

            Load();
        }

        /// <summary>
        /// Company must be assigned first, because Title and both later service calls read its
        /// name, code and OwnerId.
        /// </summary>
        private void Load()
        {
            this.Company = SoapClient.GetCompanyById(this._companyId);
            this.Title = Company.AirlineCode + " - " + Company.Name;

            List<VMRank> ranks = SoapClient.GetRanks(this.AccessParams, this.CurrentCompany.Id, this.Company.OwnerId).Content.Select(r => new VMRank(r)).ToList();
            Badge[] badges = WSConf.AuthWSClient().GetUserBadges(AuthenticationBusiness.GetAccessToken(), this.Company.OwnerId).Content;

            // The lists are built off the UI thread and swapped in on it, because WPF-bound
            // ObservableCollections must be changed on their dispatcher thread.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.Ranks.Clear();
                this.Ranks.AddRange(ranks);

                this.Badges.Clear();
                this.Badges.AddRange(badges);
            });
        }
    }

    /// <summary>
    /// Wraps one UserRank with display-ready values computed once in the constructor; the
    /// properties do not raise change notifications.
    /// </summary>
    public class VMRank : BaseViewModel
    {
        public BrariTec.Api.UserRank Rank { get; set; }
        public string Color { get; set; }
        public string AircraftClassIcon { get; set; }
        public string RankIcon { get; set; }
        public string RankName { get; set; }
        public string FlightHoursDisplay { get; set; }
        public string LandingsDisplay { get; set; }
        public double RankProgression { get; set; }
        public string RankProgressionDisplay { get; set; }
        public BaseCommand ShowFlightsCommand { get; set; }

        public VMRank(BrariTec.Api.UserRank r)
        {
            this.Rank = r;
            this.Color = AircraftsBusiness.GetClassColor(r.AircraftClass);
            this.AircraftClassIcon = AircraftsBusiness.GetAircraftImage(r.AircraftClass);
            // The icon file is picked by the numeric rank, e.g. rank 3 gives rank-3.png.
            this.RankIcon = $"/Views/Images/Ranks/rank-{r.Rank}.png";
            this.ShowFlightsCommand = new BaseCommand(ShowFlights);

            // Rank values outside 0–4 leave RankName null.
            if (r.Rank == 0)
                this.RankName = "Trainee";
            else if (r.Rank == 1)
                this.RankName = "Junior Officer";
            else if (r.Rank == 2)
                this.RankName = "Flight Officer";
            else if (r.Rank == 3)
                this.RankName = "First Officer";
            else if (r.Rank == 4)
                this.RankName = "Captain";

            // Hours are rounded up, but the plural test uses the raw value: 0.5 hours shows "1
            // Flight Hour", while 1.2 hours shows "2 Flight Hours".
            this.FlightHoursDisplay = $"{Math.Ceiling(r.FlightHours):N0} Flight Hour";
            if (r.FlightHours > 1)
                this.FlightHoursDisplay += "s";

            this.LandingsDisplay = $"{r.FlightsCount:N0} Landing";
            if (r.FlightsCount > 1)
                this.LandingsDisplay += "s";

            this.ComputeProgression();
        }

        /// <summary>
        /// The hours array holds the threshold for each rank in the aircraft class. With a
        /// hypothetical array [0, 100, 300], rank 1 and 180 hours give minHours 100, a band of 200
        /// and 80 hours into it. Progression is 0.4 and the text is "120h to next rank".
        /// </summary>
        private void ComputeProgression()
        {
            int rank = this.Rank.Rank;
            int[] hoursArray = SharedBusiness.SharedUserRanksBusiness.GetFlightHoursArray(this.Rank.AircraftClass.ShortName);
            // At the last rank or above there is no next threshold, so progress is full and
            // RankProgressionDisplay stays unset.
            if (rank >= hoursArray.Length - 1)
            {
                this.RankProgression = 1.0;
                return;
            }
                

            int minHours = hoursArray[rank];
            // maxHours is the width of the current rank band, not an absolute threshold.
            int maxHours = hoursArray[rank + 1] - minHours;
            double pilotHours = this.Rank.FlightHours - minHours;

            this.RankProgression = pilotHours / maxHours;

            double hoursRemaining = maxHours - pilotHours;
            this.RankProgressionDisplay = $"{hoursRemaining:N0}h to next rank";
        }

        private void ShowFlights()
        {
            Navigation.NavigateToFlights(null, null, null, null, null, this.Rank, false);
        }
    }
}
