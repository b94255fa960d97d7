/*
 * Drives the Halloween world event page. The constructor reads the current stage from the shared
 * progress singleton, sets the stage flags and description text, and counts the travel candies
 * left. Init and Refresh both run Load, which fetches completed missions, the leaderboard and the
 * player's rank from the SOAP service and pushes the results into bindable properties on the UI
 * thread. The static CandyTravel method checks the chosen destination and aircraft, asks for
 * confirmation, then spends one travel candy on the server and reports the outcome through a
 * callback. VMHalloweenIngredientScore turns a mission list into a count for one ingredient tag.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMWorldEventHalloween : BaseViewModel
    {
        /// <summary>
        /// Each property setter below stores its value and raises a change notification under its
        /// own name on every assignment, even when the value is unchanged. ProducedCandies is the
        /// number of complete candies: the lowest of the nine stage-one ingredient counts.
        /// </summary>
        int _producedCandies;
        public int ProducedCandies
        {
            get => _producedCandies;
            set
            {
                _producedCandies = value;
                OnPropertyChanged("ProducedCandies");
            }
        }
        /// <summary>
        /// The number of complete ingredient sets delivered in stage two, taken as the lowest of
        /// the nine stage-two counts.
        /// </summary>
        int _deliveredCandiesSet;
        public int DeliveredCandiesSet
        {
            get => _deliveredCandiesSet;
            set
            {
                _deliveredCandiesSet = value;
                OnPropertyChanged("DeliveredCandiesSet");
            }
        }
        int _deliveredCandies;
        public int DeliveredCandies
        {
            get => _deliveredCandies;
            set
            {
                _deliveredCandies = value;
                OnPropertyChanged("DeliveredCandies");
            }
        }
        /// <summary>
        /// Worth 20 points per complete set plus one point per delivered candy.
        /// </summary>
        int _deliveredCandiesScore;
        public int DeliveredCandiesScore
        {
            get => _deliveredCandiesScore;
            set
            {
                _deliveredCandiesScore = value;
                OnPropertyChanged("DeliveredCandiesScore");
            }
        }
        int _deliveredCandiesSetScore;
        public int DeliveredCandiesSetScore
        {
            get => _deliveredCandiesSetScore;
            set
            {
                _deliveredCandiesSetScore = value;
                OnPropertyChanged("DeliveredCandiesSetScore");
            }
        }

        /// <summary>
        /// Derived from ProducedCandies by Constants.HalloweenStage1Bonus, and only filled outside
        /// stage one.
        /// </summary>
        double _stage1Bonus;
        public double Stage1Bonus
        {
            get => _stage1Bonus;
            set
            {
                _stage1Bonus = value;
                OnPropertyChanged("Stage1Bonus");
            }
        }
        double _stage2Score;
        public double Stage2Score
        {
            get => _stage2Score;
            set
            {
                _stage2Score = value;
                OnPropertyChanged("Stage2Score");
            }
        }

        /// <summary>
        /// Both collections are created once in the constructor and refilled in place by Load, so
        /// bindings keep the same instances.
        /// </summary>
        public ObservableRangeCollection<VMLeaderboardEntry> LeaderboardEntries { get; set; }
        public ObservableRangeCollection<VMHalloweenIngredientScore> IngredientScores { get; set; }

        /// <summary>
        /// The chosen teleport destination. CandyTravel rejects it while it is null.
        /// </summary>
        Airport _travelCandyAirport;
        public Airport TravelCandyAirport
        {
            get => _travelCandyAirport;
            set
            {
                _travelCandyAirport = value;
                OnPropertyChanged("TravelCandyAirport");
            }
        }
        VMGlobalAircraft _travelCandyAircraft;
        public VMGlobalAircraft TravelCandyAircraft
        {
            get => _travelCandyAircraft;
            set
            {
                _travelCandyAircraft = value;
                OnPropertyChanged("TravelCandyAircraft");
            }
        }
        /// <summary>
        /// Filled by Load with the company's aircraft, excluding the JET and HEAVYJET classes and
        /// sorted by identifier.
        /// </summary>
        public ObservableRangeCollection<VMGlobalAircraft> TravelCandyAircrafts { get; set; }
        /// <summary>
        /// Read once in the constructor from GetTravelCandiesCount. After that it changes only
        /// through CandyTravelCallback.
        /// </summary>
        int _travelCandyCount;
        public int TravelCandyCount
        {
            get => _travelCandyCount;
            set
            {
                _travelCandyCount = value;
                OnPropertyChanged("TravelCandyCount");
            }
        }

        /// <summary>
        /// Held as a string so it can show "N/A" when the server returns no positive rank.
        /// </summary>
        string _myRank;
        public string MyRank
        {
            get => _myRank;
            set
            {
                _myRank = value;
                OnPropertyChanged("MyRank");
            }
        }
        DateTime _leaderboardLastGenerationDate;
        public DateTime LeaderboardLastGenerationDate
        {
            get => _leaderboardLastGenerationDate;
            set
            {
                _leaderboardLastGenerationDate = value;
                OnPropertyChanged("LeaderboardLastGenerationDate");
            }
        }

        /// <summary>
        /// At most one of the three stage flags is true. A stage value outside 1 to 3 leaves all of
        /// them false.
        /// </summary>
        bool _isStage1;
        public bool IsStage1
        {
            get => _isStage1;
            set
            {
                _isStage1 = value;
                OnPropertyChanged("IsStage1");
            }
        }
        bool _isStage2;
        public bool IsStage2
        {
            get => _isStage2;
            set
            {
                _isStage2 = value;
                OnPropertyChanged("IsStage2");
            }
        }
        bool _isStage3;
        public bool IsStage3
        {
            get => _isStage3;
            set
            {
                _isStage3 = value;
                OnPropertyChanged("IsStage3");
            }
        }
        /// <summary>
        /// Set only in the constructor and raises no change notification. It stays null in stage
        /// three or any unknown stage.
        /// </summary>
        public string DescriptionText { get; set; }

        public BaseCommand NavigateToEventMissionsCommand { get; set; }
        public BaseCommand NavigateToEventLocationsCommand { get; set; }
        public BaseCommand NavigateToEventDetailsCommand { get; set; }
        public BaseCommand CandyTravelCommand { get; set; }

        public VMWorldEventHalloween()
        {
            LeaderboardEntries = new ObservableRangeCollection<VMLeaderboardEntry>();
            IngredientScores = new ObservableRangeCollection<VMHalloweenIngredientScore>();

            this.TravelCandyAircrafts = new ObservableRangeCollection<VMGlobalAircraft>();

            this.NavigateToEventMissionsCommand = new BaseCommand(NavigateToEventMissions);
            // The null-conditional hands CandyTravel a null aircraft when nothing is selected, and
            // CandyTravel reports that case to the user.
            this.CandyTravelCommand = new BaseCommand(() =>
            {
                CandyTravel(TravelCandyAirport, TravelCandyAircraft?.Aircraft, this.CandyTravelCallback);
            });

            this.NavigateToEventLocationsCommand = new BaseCommand(this.NavigateToEventLocations);
            this.NavigateToEventDetailsCommand = new BaseCommand(this.NavigateToEventDetails);

            this.TravelCandyCount = GetTravelCandiesCount();

            // Load and VMHalloweenIngredientScore also read the stage from this singleton, so its
            // value decides which branch each of them takes.
            this.IsStage1 = VMWorldEventHalloweenProgress.Instance.WorldEvent.Stage == 1;
            this.IsStage2 = VMWorldEventHalloweenProgress.Instance.WorldEvent.Stage == 2;
            this.IsStage3 = VMWorldEventHalloweenProgress.Instance.WorldEvent.Stage == 3;

            if (this.IsStage1)
            {
                // The {0} placeholder is filled with 27, the same base that GetTravelCandiesCount
                // subtracts from, so the two must change together.
                this.DescriptionText = string.Format(@"Halloween Quest is a Worldwide event where only the bravest pilots must work together to reach the ghoulish goals during this haunted time. 

In the first stage, pilots gather crucial ingredients for candy making from small airports and deliver them to a nearby airport's candy production facility. 

Your individual ingredient counts is displayed in the 'My Score' grid. To produce one candy, you need one ingredient of each type. As explained in the event details, same rules apply to the world progress.
Pilots have {0} travel candies that will allow them to teleport instantaneously with their aircraft to any airport in the world.
Travel candies will be reset when stage 2 begins.

This event uses several very small airstrips. 
They are all present in MSFS2020. If an airstrip is not in your simulator, just take off or land from a nearby field.", 27);
            }
            else if (this.IsStage2)
            {
                this.DescriptionText = @"Operation: Candy Conveyance 
This stage focuses on the distribution of Special Spoopy Candies to people worldwide, as the final ingredients arrive at the processing and production facilities. 

In this second stage, pilots receive assignments from the candy production facilities to deliver the manufactured candies to various locations around the world.";
            }
            else if (this.IsStage3)
            {
                this.DescriptionText = null;
            }
        }

        /// <summary>
        /// Only a successful use lowers the displayed count. For example, 27 becomes 26 after one
        /// accepted teleport, while CandyTravel itself increments EventData1 to match.
        /// </summary>
        private void CandyTravelCallback(bool used)
        {
            if (used)
            {
                TravelCandyCount--;
            }
        }

        /// <summary>
        /// Stage one opens one map page in the default browser, and every other stage opens a
        /// second one. Any exception from launching it is caught and ignored.
        /// </summary>
        void NavigateToEventLocations()
        {
            try
            {
                if (this.IsStage1)
                {
                    System.Diagnostics.Process.Start("https://www.google.com/maps/d/u/0/viewer?mid=1My4rL76KmZcwqwnAd1gpj-7eU7UH31Eg&ll=-3.81666561775622e-14%2C-3.466935274804996&z=1");
                }
                else
                {
                    System.Diagnostics.Process.Start("https://www.google.com/maps/d/edit?mid=1VgGOfN7nCZ91dEnTuuOsK-cDkFoXCP3s&usp=sharing");
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Opens one details page per stage. When no stage flag is set nothing is opened.
        /// </summary>
        void NavigateToEventDetails()
        {
            try
            {
                if (this.IsStage1)
                {
                    System.Diagnostics.Process.Start("https://auth.flightevents.example/halloween/event.html");
                }
                else if (this.IsStage2)
                {
                    System.Diagnostics.Process.Start("https://auth.flightevents.example/halloween/stage2.html");
                }
                else if (this.IsStage3)
                {
                    System.Diagnostics.Process.Start("https://auth.flightevents.example/halloween/rewards.html");
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The method is static, so its callback is the only way it reports back. Every path calls
        /// the callback exactly once when it is non-null: false for a failed check, a cancel or a
        /// server error, and true only after the server accepts.
        /// </summary>
        public static void CandyTravel(Airport airport, Aircraft aircraft, Action<bool> callback)
        {
            if (airport == null)
            {
                MessageBox.Show("Please select an Airport to be transported to.");
                callback?.Invoke(false);
                return;
            }
            if (aircraft == null)
            {
                MessageBox.Show("Please select an Aircraft to transport.");
                callback?.Invoke(false);
                return;
            }
            // The remaining count comes from GetTravelCandiesCount rather than an instance
            // property, because this method has no instance.
            if (GetTravelCandiesCount() <= 0)
            {
                MessageBox.Show("No travel candies left.");
                callback?.Invoke(false);
                return;
            }

            // Only OK goes on to the server. Cancel, or closing the box, reports false.
            if (MessageBox.Show($"As you're about to eat your magical candy you hear a ghostly whisper:\r\n\r\nWe will translocate you and your aircraft ({aircraft.Identifier}) to {airport.ICAO}. As we don't have unlimited power, you'll have to leave your cargo and passengers behind", "Travel Candy", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                // The server call runs through Async.Run with a busy message, and each UI update
                // is marshalled back with InvokeOnUIThread.
                Async.Run(() =>
                {
                    var result = GlobalData.Instance.SoapClient.UseTravelToken(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, airport.Id, aircraft.Id, GlobalData.Instance.People.Id, true);
                    if (result.IsOk == false)
                    {
                        // On rejection the callback fires before the server's message is shown.
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            callback?.Invoke(false);
                            MessageBox.Show(result.Message);
                        });
                        return;
                    }

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        callback?.Invoke(true);
                        // Incrementing EventData1 makes GetTravelCandiesCount reflect the spent
                        // candy without reloading the company.
                        GlobalData.Instance.CurrentCompany.EventData1++;
                        MessageBox.Show(Application.Current.MainWindow, $"You and your aircraft have been transported to {airport.ICAO}");
                    });

                }, "Gathering data, please wait...");
            }
            else
            {
                callback?.Invoke(false);
            }
        }
        /// <summary>
        /// Remaining candies equal 27 minus the used count kept in EventData1. For example, an
        /// EventData1 of 4 gives 23. The result is not clamped, so CandyTravel treats anything at
        /// or below zero as none left.
        /// </summary>
        public static int GetTravelCandiesCount()
        {
            return 27 - GlobalData.Instance.CurrentCompany.EventData1;
        }

        /// <summary>
        /// Passes no tag, unlike an ingredient's SeeJobsCommand, which passes its own tag.
        /// </summary>
        void NavigateToEventMissions()
        {
            Navigation.NavigateToWorldEventMissions(null);
        }

        /// <summary>
        /// Init and Refresh both reload everything through Load after the base class logic.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Load();
        }
        public override bool CanRefresh()
        {
            return true;
        }
        public override void Refresh()
        {
            base.Refresh();
            Load();
        }
        /// <summary>
        /// Load makes three independent server requests: missions, leaderboard and rank. A failed
        /// request shows its message, and the later requests still run. Collection changes happen
        /// inside InvokeOnUIThread, while the results of the requests are read on the calling
        /// thread.
        /// </summary>
        void Load()
        {
            var missionsResult = GlobalData.Instance.SoapClient.GetCurrentWorldEventCompletedMissions(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.CurrentWorld.Id);
            if (missionsResult.IsOk)
            {
                var missions = missionsResult.Content.ToList();
                // Missions are split at the stage-one end date. Missions created before it count
                // for stage one, and missions created at or after it count for stage two.
                var missionsStage1 = missions.Where(m => m.CreationDate < Constants.HALLOWEEN_STAGE1_END_DATE).ToList();
                var missionsStage2 = missions.Where(m => m.CreationDate >= Constants.HALLOWEEN_STAGE1_END_DATE).ToList();

                if (this.IsStage1)
                {
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        TravelCandyAircrafts.Clear();
                        // Travel candies are offered only for aircraft whose class is neither JET
                        // nor HEAVYJET.
                        TravelCandyAircrafts.AddRange(GlobalData.Instance.Aircrafts.Where(a => a.AircraftType.AircraftClass.ShortName != "JET").Where(a => a.AircraftType.AircraftClass.ShortName != "HEAVYJET").OrderBy(a => a.Aircraft.Identifier).ToList());
                        // Defaults to the first aircraft, or null when none qualify.
                        TravelCandyAircraft = TravelCandyAircrafts.FirstOrDefault();

                        IngredientScores.Clear();
                        // The nine tags are added in a fixed order, which is also the display
                        // order.
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_CAT"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_CROW"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_DRAGONFLY"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_DRAGON"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_METEORITE"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_SPIDER"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_VAMPIRE"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_WITCH"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missions, "HALLOWEEN_YETI"));

                        // Min cannot see an empty list, since nine entries were just added. For
                        // example, counts of 5, 3 and 7 among them give 3 candies.
                        ProducedCandies = IngredientScores.Min(m => m.Score);

                        foreach (var vm in IngredientScores)
                        {
                            // Every ingredient tied at the minimum is flagged, so several can show
                            // bold together.
                            vm.IsMinimumScore = vm.Score == ProducedCandies;
                        }
                    });
                }
                else
                {
                    // After stage one, the stage-one counts are rebuilt from pre-end missions in a
                    // separate list that is never displayed. They are used only to compute the
                    // produced candies and the bonus.
                    var ingredientScoresStage1 = new List<VMHalloweenIngredientScore>();
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_CAT"));
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_CROW"));
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_DRAGONFLY"));
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_DRAGON"));
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_METEORITE"));
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_SPIDER"));
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_VAMPIRE"));
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_WITCH"));
                    ingredientScoresStage1.Add(new VMHalloweenIngredientScore(missionsStage1, "HALLOWEEN_YETI"));
                    ProducedCandies = ingredientScoresStage1.Min(m => m.Score);

                    this.Stage1Bonus = Constants.HalloweenStage1Bonus(this.ProducedCandies);

                    // Counts stage-two missions created strictly after the end date.
                    DeliveredCandies = missionsStage2.Count(m => m.CreationDate > Constants.HALLOWEEN_STAGE1_END_DATE);

                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        TravelCandyAircrafts.Clear();
                        TravelCandyAircrafts.AddRange(GlobalData.Instance.Aircrafts.Where(a => a.AircraftType.AircraftClass.ShortName != "JET").Where(a => a.AircraftType.AircraftClass.ShortName != "HEAVYJET").OrderBy(a => a.Aircraft.Identifier).ToList());
                        TravelCandyAircraft = TravelCandyAircrafts.FirstOrDefault();

                        IngredientScores.Clear();
                        // In later stages the grid shows the counts from stage-two missions.
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_CAT"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_CROW"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_DRAGONFLY"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_DRAGON"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_METEORITE"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_SPIDER"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_VAMPIRE"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_WITCH"));
                        IngredientScores.Add(new VMHalloweenIngredientScore(missionsStage2, "HALLOWEEN_YETI"));

                        DeliveredCandiesSet = IngredientScores.Min(m => m.Score);
                        // Each complete set is worth 20 points. For example, 2 sets give 40.
                        DeliveredCandiesSetScore = DeliveredCandiesSet * 20;

                        foreach (var vm in IngredientScores)
                        {
                            vm.IsMinimumScore = vm.Score == DeliveredCandiesSet;
                        }

                        // For example, 2 sets and 15 delivered candies give 2 * 20 + 15 = 55.
                        DeliveredCandiesScore = DeliveredCandiesSet * 20 + DeliveredCandies;

                        // The final stage-two score combines deliveries, complete sets and the
                        // stage-one bonus through Constants.HalloweenStage2Score.
                        this.Stage2Score = Constants.HalloweenStage2Score(this.DeliveredCandies, this.DeliveredCandiesSet, this.Stage1Bonus);
                    });
                }
            }
            else
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(missionsResult.Message);
                });
            }


            var leadbboardResult = GlobalData.Instance.SoapClient.GetCurrentWorldEventLeaderboard(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.CurrentWorld.Id);
            if (leadbboardResult.IsOk)
            {
                // The entry view models are built before switching to the UI thread, which then
                // only swaps the collection contents.
                var entriesVMs = leadbboardResult.Content.Select(e => new VMLeaderboardEntry(e)).ToList();

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    LeaderboardEntries.Clear();
                    LeaderboardEntries.AddRange(entriesVMs);

                    if (LeaderboardEntries.Count > 0)
                    {
                        // The first entry's creation date is shown as the leaderboard's last
                        // generation time.
                        LeaderboardLastGenerationDate = LeaderboardEntries.First().Entry.CreationDate;
                    }
                    else
                    {
                        // An empty leaderboard falls back to the stage-one end date.
                        LeaderboardLastGenerationDate = Constants.HALLOWEEN_STAGE1_END_DATE;
                    }
                });
            }
            else
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(leadbboardResult.Message);
                });
            }


            var myRankResult = GlobalData.Instance.SoapClient.GetCurrentWorldEventRank(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, GlobalData.Instance.CurrentWorld.Id);
            if (myRankResult.IsOk)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    var rank = myRankResult.Content;
                    // Zero or a negative rank means no ranking and is shown as "N/A".
                    if (rank <= 0)
                    {
                        this.MyRank = "N/A";
                        return;
                    }

                    this.MyRank = rank.ToString();
                });
            }
            else
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    MessageBox.Show(myRankResult.Message);
                });
            }
        }
    }

    /// <summary>
    /// One row of the ingredient grid: a display name, an icon, a mission count for one tag and a
    /// command that lists that tag's missions.
    /// </summary>
    public class VMHalloweenIngredientScore : BaseViewModel
    {
        public string Image { get; set; }
        public int Score { get; set; }
        public bool IsMinimumScore { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Worked out on each read from IsMinimumScore: bold for the lowest-count ingredients,
        /// normal otherwise.
        /// </summary>
        public System.Windows.FontWeight FontWeight
        {
            get
            {
                if (IsMinimumScore)
                {
                    return System.Windows.FontWeights.Bold;
                }
                else
                {
                    return System.Windows.FontWeights.Normal;
                }
            }
        }
        public BaseCommand SeeJobsCommand { get; set; }
        public bool CanSeeJobs { get; set; }

        public VMHalloweenIngredientScore(List<Mission> missions, string tag)
        {
            // The jobs link is enabled only in stage one or stage two.
            this.CanSeeJobs = VMWorldEventHalloweenProgress.Instance.WorldEvent.Stage == 1 || VMWorldEventHalloweenProgress.Instance.WorldEvent.Stage == 2;

            Name = VMWorldEventHalloweenProgress.GetIngredientName(tag);
            Image = VMWorldEventHalloweenProgress.GetIconPath(tag);
            // Score is the number of missions whose type short name equals the tag. For example,
            // three HALLOWEEN_CAT missions give the cat row a score of 3.
            Score = missions.Count(m => m.MissionType.ShortName == tag);

            // Captures the tag so the missions view opens filtered to this ingredient.
            this.SeeJobsCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToWorldEventMissions(tag);
            });
        }
    }
}
