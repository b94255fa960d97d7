/*
 * Shows the races with their leaderboards and lets the user register for or abandon a race. Update
 * replaces all race rows on the UI thread. Each VMRace sets its button flags from the race status.
 * After a successful register or abandon call run through Async.Run, a VMRace updates its own race
 * and asks the shared pending-tabs view model to update the races tab from all races held by the
 * parent.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMUCActivitiesTabRaces : BaseViewModel
    {
        public ObservableRangeCollection<VMRace> Races { get; set; }

        public VMUCActivitiesTabRaces()
        {
            this.Races = new ObservableRangeCollection<VMRace>();
        }

        public void Update(List<Race> races)
        {
            // Rows are built on the calling thread; only the collection swap runs on the UI
            // thread.
            List<VMRace> raceVMs = races.Select(r => new VMRace(this, r)).ToList();
            ViewModelBase.InvokeOnUIThread(() =>
            {
                this.Races.Clear();
                this.Races.AddRange(raceVMs);
            });
        }

        public class VMRace : BaseViewModel

        {
            bool _canRegister;
            public bool CanRegister { get { return _canRegister; } set { _canRegister = value; OnPropertyChanged(nameof(CanRegister)); } }
            bool _canAbandon;
            public bool CanAbandon { get { return _canAbandon; } set { _canAbandon = value; OnPropertyChanged(nameof(CanAbandon)); } }
            bool _canRedo;
            public bool CanRedo { get { return _canRedo; } set { _canRedo = value; OnPropertyChanged(nameof(CanRedo)); } }
            public ObservableRangeCollection<VMRaceLeaderboard> Leaderboards { get; set; }
            public bool EnableLeaderboard { get; set; }

            public Race Race { get; set; }
            public string ThumbnailImageSource { get; set; }
            public string DistanceDisplay { get; set; }
            public string TitleDisplay { get; set; }

            public BaseCommand RegisterCommand { get; set; }
            public BaseCommand AbandonCommand { get; set; }
            public BaseCommand MapCommand { get; set; }
            public BaseCommand RaceTravelTokenCommand { get; set; }



            /// <summary>
            /// The owning list, used to gather every race's current status when the pending races
            /// tab is updated.
            /// </summary>
            VMUCActivitiesTabRaces _parent;


            public VMRace(VMUCActivitiesTabRaces parent, Race r)
            {
                this._parent = parent;
                this.Race = r;
                this.EnableLeaderboard = r.EnableLeaderboard;
                ComputeButtons();
                RegisterCommand = new BaseCommand(Register);
                AbandonCommand = new BaseCommand(Abandon);
                MapCommand = new BaseCommand(() =>
                {
                    Navigation.NavigateToExternalUrl(this.Race.MapUrl, true);
                });
                RaceTravelTokenCommand = new BaseCommand(RaceTravelToken);

                // The thumbnail path is built from the short name, e.g. ShortName "Xyz" gives
                // /Views/Images/Races/Xyz/thumbnail.png.
                ThumbnailImageSource = "/Views/Images/Races/" + Race.ShortName + "/thumbnail.png";
                // The distance is rounded to whole miles with group separators of the current
                // culture, e.g. 1234.6 becomes "1,235 NM" under an English culture.
                DistanceDisplay = $"{Race.DistanceNM:N0} NM";
                TitleDisplay = Race.Name.ToUpper();
                Leaderboards = new ObservableRangeCollection<VMRaceLeaderboard>();
                // When leaderboards are disabled, the collection stays empty, not null.
                if (EnableLeaderboard)
                {
                    this.Leaderboards.AddRange(r.Leaderboards.Select(l => new VMRaceLeaderboard(l)));
                }
            }
            void RaceTravelToken()
            {
                Navigation.NavigateToUseRaceTravelToken(this.Race);
            }

            /// <summary>
            /// Asks for confirmation and adds a note about redoing when the race is already
            /// finished; Cancel stops before any server call. The registration runs in the
            /// background, and its result is handled on the UI thread.
            /// </summary>
            private void Register()
            {
                string message =
                        $"Register for the {Race.Name}?\n" +
                        $"Your ticket will be valid until you finish the race once.";
                if (Race.Status == ActivityStatus.Finished)
                {
                    message += $"\nRedoing the race allow you to have a better rank on the leaderboard but it won't award you any Credits or XP.\n ";
                }
                if (MessageBox.Show(Application.Current.MainWindow, message, "", MessageBoxButton.OKCancel) != MessageBoxResult.OK) return;
                Async.Run(() =>
                {
                    WSBrariTecResult<Guid> result = GlobalData.Instance.SoapClient.RegisterForRace(GlobalData.Instance.AccessParams,
                        GlobalData.Instance.CurrentCompany.Id, Race.Id);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (result.IsOk)
                        {
                            // Sets the flags to match InProgress directly, then marks the race
                            // InProgress so the pending tab counts it. The tab is then updated
                            // from all of the parent's races and selected, focused on this race.
                            this.CanRegister = false;
                            this.CanRedo = false;
                            this.CanAbandon = true;
                            this.Race.Status = ActivityStatus.InProgress;
                            VMActivities.Instance.VMUCActivitiesTabPending.UpdateRacesTab(this._parent.Races.Select(race => race.Race).ToList(), true, this.Race.Id);

                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, result.Message);
                        }
                    });

                }, "Gathering data, please wait...");

            }
            /// <summary>
            /// After confirmation, abandons the race on the server in the background. On success,
            /// the status returned by the server becomes the race status and drives the buttons.
            /// </summary>
            private void Abandon()
            {
                if (MessageBox.Show(Application.Current.MainWindow, $"Abandon the {Race.Name}?\nYou will be able to register again.", "", MessageBoxButton.OKCancel) != MessageBoxResult.OK) return;
                Async.Run(() =>
                {
                    WSBrariTecResult<ActivityStatus> result = GlobalData.Instance.SoapClient.AbandonRace(GlobalData.Instance.AccessParams,
                   GlobalData.Instance.CurrentCompany.Id, Race.Id);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (result.IsOk)
                        {
                            this.Race.Status = result.Content;
                            ComputeButtons();
                            // Passes false so the races tab is not selected; if no race is left in
                            // progress, the tab is removed.
                            VMActivities.Instance.VMUCActivitiesTabPending.UpdateRacesTab(this._parent.Races.Select(race => race.Race).ToList(), false);
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, result.Message);
                        }
                    });
                }, "Gathering data, please wait...");
            }
            /// <summary>
            /// Each of NotStarted, InProgress and Finished enables exactly one of register, abandon
            /// and redo; any other status leaves all three false.
            /// </summary>
            private void ComputeButtons()
            {
                this.CanRegister = this.Race.Status == ActivityStatus.NotStarted;
                this.CanAbandon = this.Race.Status == ActivityStatus.InProgress;
                this.CanRedo = this.Race.Status == ActivityStatus.Finished;

            }
        }
        /// <summary>
        /// One named leaderboard. NoEntries is computed once in the constructor from the entry
        /// count and is not updated if Entries changes later.
        /// </summary>
        public class VMRaceLeaderboard : BaseViewModel
        {
            bool _noEntries;
            public bool NoEntries { get { return _noEntries; } set { _noEntries = value; OnPropertyChanged(nameof(NoEntries)); } }
            public string Name { get; set; }
            public ObservableRangeCollection<VMRaceLeaderboardEntry> Entries { get; set; }
            public VMRaceLeaderboard(RaceLeaderboard lb)
            {
                this.Name = lb.Name;
                this.Entries = new ObservableRangeCollection<VMRaceLeaderboardEntry>();
                this.Entries.AddRange(lb.LeaderboardEntries.Select(e => new VMRaceLeaderboardEntry(e)));
                this.NoEntries = this.Entries.Count == 0;
            }

        }

        public class VMRaceLeaderboardEntry : BaseViewModel
        {
            public string Rank { get; set; }
            public string CompanyAirlineCode { get; set; }
            public string TimeDisplay { get; set; }
            public string AircraftTypeName { get; set; }
            public double AverageSpeedKts { get; set; }
            public BaseCommand NavigateToFlightCommand { get; set; }
            public bool IsMyEntry { get; set; }
            public FontWeight FontWeight { get; set; }
            /// <summary>
            /// Flattens one entry for display: rank 3 shows as "#3", and entries of the current
            /// company are bold.
            /// </summary>
            public VMRaceLeaderboardEntry(RaceLeaderboardEntry e)
            {
                Rank = $"#{e.Rank}";
                CompanyAirlineCode = e.Flight.Company.AirlineCode;
                AircraftTypeName = e.Flight.AircraftAddon.AircraftType.DisplayName;
                AverageSpeedKts = e.AverageSpeedKts;
                // Integer division splits the seconds into minutes and a remainder, e.g. TimeSec
                // 125 gives min 2 and sec 5, shown as 2'05".
                int min = e.TimeSec / 60;
                double sec = e.TimeSec - (min * 60);
                TimeDisplay = $"{min}'{sec:00}\"";
                IsMyEntry = e.Flight.CompanyId == GlobalData.Instance.CurrentCompany.Id;
                if (IsMyEntry) { FontWeight = FontWeights.Bold; } else { FontWeight = FontWeights.Normal; }
                NavigateToFlightCommand = new BaseCommand(() =>
                {
                    // The command opens the history of this entry's flight, by its FlightId.
                    Navigation.NavigateToFlightHistory(e.FlightId);
                });

            }
        }
    }
}
