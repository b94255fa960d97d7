/*
 * Builds the tour list shown on an activities tab: Update turns the received tours and missions
 * into one VMTour per tour, kept in a master list, and rebuilds the author, area and tag choices.
 * DisplayTours then copies that master list, removes whatever the category toggles, selected
 * authors, areas and tags and the title text exclude, and replaces the bound Tours collection on
 * the UI thread. Filtering reruns whenever a toggle or the title property is set or a selection
 * collection changes. Each VMTour derives its button flags from the tour status and runs start and
 * abandon requests off the UI thread, applying results back on it.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
using Telerik.Windows.Controls;
using BrariTec.Api;
using System.Diagnostics;

namespace BrariTec.Client
{
    public class VMUCActivitiesTabTours: BaseViewModel
    {
        #region VMs

        /// <summary>
        /// Per-tour row model; its constructor derives every display and button flag once from the
        /// Tour and the optional mission list, and Start and Abandon later change those flags after
        /// a service call succeeds.
        /// </summary>
        public class VMTour : BaseViewModel
        {
            #region Properties

            private bool _canStart;
            public bool CanStart
            {
                get
                {
                    return _canStart;
                }
                set
                {
                    _canStart = value;
                    OnPropertyChanged("CanStart");
                }
            }

            private bool _canAbandon;
            public bool CanAbandon
            {
                get
                {
                    return _canAbandon;
                }
                set
                {
                    _canAbandon = value;
                    OnPropertyChanged("CanAbandon");
                }
            }

            private bool _canRedo;
            public bool CanRedo
            {
                get
                {
                    return _canRedo;
                }
                set
                {
                    _canRedo = value;
                    OnPropertyChanged("CanRedo");
                }
            }

            private bool _canFly;
            public bool CanFly
            {
                get
                {
                    return _canFly;
                }
                set
                {
                    _canFly = value;
                    OnPropertyChanged("CanFly");
                }
            }

            private bool _showFlyOwnAircraft;
            public bool ShowFlyOwnAircraft
            {
                get
                {
                    return _showFlyOwnAircraft; 
                }
                set
                {
                    _showFlyOwnAircraft = value;
                    OnPropertyChanged("ShowFlyOwnAircraft");
                }
            }

            private bool _displayDoneImage;
            public bool DisplayDoneImage
            {
                get
                {
                    return _displayDoneImage;
                }
                set
                {
                    _displayDoneImage = value;
                    OnPropertyChanged("DisplayDoneImage");
                }
            }

            private bool _showDescriptionButton;
            public bool ShowDescriptionButton
            {
                get
                {
                    return _showDescriptionButton;
                }
                set
                {
                    _showDescriptionButton = value;
                    OnPropertyChanged("ShowDescriptionButton");
                }
            }

            public string DisplayName { get; set; }
            public string DepartureAirportICAO { get; set; }
            public string ArrivalAirportICAO { get; set; }
            public string IconImageSource { get; set; }
            public string ThumbnailImageSource { get; set; }
            public bool IsDraft { get; set; }
            public bool ShowAircraftRestriction { get; set; }
            public string AircraftRestrictionDisplay { get; set; }
            public bool ShowStats { get; set; }
            public Tour Tour { get; set; }
            public bool IsInFlight { get; set; }
            public string FlyButtonText { get; set; }


            /// <summary>
            /// Id of the aircraft tied to this tour's missions; null means there is nothing to fly
            /// yet, which also makes FlyCommand do nothing.
            /// </summary>
            private Guid? _aircraftId = null;

            #endregion

            #region Commands

            public BaseCommand StartCommand { get; set; }
            public BaseCommand AbandonCommand { get; set; }
            public BaseCommand FlyCommand { get; set; }
            public BaseCommand DisplayMapCommand { get; set; }
            public BaseCommand DisplayDescriptionCommand { get; set; }
            public BaseCommand ShowCommentsCommand { get; set; }
            public BaseCommand TransportToStartCommand { get; set; }
            public BaseCommand CommentCommand { get; set; }
            #endregion


            #region Methods
            /// <summary>
            /// Order matters here: ComputeButtons sets the status-based flags first, then a
            /// matching mission may switch on CanFly, which ComputeButtons never touches.
            /// </summary>
            public VMTour(Tour t, List<Mission> allMissions=null)
            {
                this.Tour = t;

                // Stats show only when a user is known, the user created the tour and it is
                // published; with no user ShowStats stays false.
                if (GlobalData.Instance.People != null)
                    ShowStats = t.CreatedByUserId == GlobalData.Instance.People.UserID && t.State == TourState.Published;

                ShowDescriptionButton = !string.IsNullOrWhiteSpace(t.Description) || !string.IsNullOrWhiteSpace(t.Requirements);
                // Either bound being positive turns the notice on; with MinEmptyWeight 0 and
                // MaxEmptyWeight 3000 the text reads "between 0 lbs and 3000 lbs".
                ShowAircraftRestriction = t.MinEmptyWeight > 0 || t.MaxEmptyWeight > 0;
                if (ShowAircraftRestriction)
                {
                    AircraftRestrictionDisplay = string.Format("This Tour is limited to aircraft with Empty Weight between {0} lbs and {1} lbs", t.MinEmptyWeight, t.MaxEmptyWeight);
                }

                ComputeButtons();

                this.StartCommand = new BaseCommand(Start);
                this.AbandonCommand = new BaseCommand(Abandon);
                this.DisplayMapCommand = new BaseCommand(DisplayMap);

                // Only the first mission of this tour that has a freelance aircraft is used; a
                // null mission list leaves the tour without an aircraft.
                Mission m = allMissions?.FirstOrDefault(mission => mission.TourId == t.Id && mission.FreelanceAircraftId.HasValue);
                if (m != null)
                {
                    _aircraftId = m.FreelanceAircraftId;
                    VMGlobalAircraft ac = GlobalData.Instance.Aircrafts.FirstOrDefault(a => a.Aircraft.Id == _aircraftId.Value);
                    if (ac != null)
                    {
                        IsInFlight = ac.IsInFlight;
                    }
                    // CanFly is set even if the aircraft is not in the global list, in which case
                    // IsInFlight stays false and the button reads "Start Flight".
                    CanFly = true;
                    FlyButtonText = IsInFlight ? "Resume Flight" : "Start Flight";
                }
                
                // An aircraft already in flight resumes in flight tracking; otherwise the aircraft
                // preparation view opens.
                this.FlyCommand = new BaseCommand(() =>
                {
                    if (!_aircraftId.HasValue) return;

                    if (IsInFlight)
                    {
                        Navigation.NavigateToFlightTracking(_aircraftId.Value, false);
                    }
                    else
                    {
                        Navigation.NavigateToAircraftPrepare(_aircraftId.Value, false, null, null, null, null, true);
                    }
                });

                this.DisplayDescriptionCommand = new BaseCommand(DisplayDescription);
                this.ShowCommentsCommand = new BaseCommand(ShowComments);
                this.TransportToStartCommand = new BaseCommand(TransportToStart);
                this.CommentCommand = new BaseCommand(Comment);

                // An in-progress tour with no aircraft tied to it gets the option to fly an
                // aircraft of the user's own.
                if (Tour.Status == ActivityStatus.InProgress && !_aircraftId.HasValue) ShowFlyOwnAircraft = true;

                this.DisplayName = t.Name.ToUpper();

                IsDraft = t.State == TourState.Draft;
                
                // MainTrip is split on single spaces and its first and last tokens are taken, so
                // "KJFK KBOS KSFO" gives KJFK to KSFO, and a single token gives the same airport
                // for both.
                if (!string.IsNullOrWhiteSpace(t.MainTrip))
                {
                    var arr = t.MainTrip.Split(' ');
                    if (arr.Length != 0)
                    {
                        DepartureAirportICAO = arr.First();
                        ArrivalAirportICAO = arr.Last();
                    }
                }
                else if (t.Jobs.Count > 0)
                {
                    // Without MainTrip the route runs from the lowest-Order job's departure to the
                    // highest-Order job's arrival; with no jobs both ICAO fields stay null.
                    TourJob firstJob = t.Jobs.OrderBy(j => j.Order).First();
                    TourJob lastJob = t.Jobs.OrderBy(j => j.Order).Last();
                    DepartureAirportICAO = firstJob.DepartureAirport.ICAO;
                    ArrivalAirportICAO = lastJob.ArrivalAirport.ICAO;
                }

                if (string.IsNullOrWhiteSpace(Tour.ThumbnailUrl))
                {
                    ThumbnailImageSource = "/Views/Images/Tours/default.jpg";
                }
                else
                {
                    ThumbnailImageSource = Tour.ThumbnailUrl;
                }
                IconImageSource = Tour.IconUrl;
            }

            private void ShowComments()
            {
                Navigation.NavigateToTourComments(Tour.Id);
            }

            private void DisplayDescription()
            {
                Navigation.NavigateToTourDescriptionWindow(Tour);
            }

            private void DisplayMap()
            {
                // A tour with its own map URL opens it externally; only when MapUrl is null does
                // the built-in map window open.
                if (Tour.MapUrl != null)
                {
                    Navigation.NavigateToExternalUrl(Tour.MapUrl, true);
                }
                else
                {
                    Navigation.NavigateToTourMapWindow(Tour.Id);
                }
            }

            private void Abandon()
            {
                // Nothing is sent unless the user confirms with OK.
                if (MessageBox.Show(Application.Current.MainWindow, "Abandon the " + this.Tour.Name + "?\n" +
                    "You will be able to restart it but all jobs you already finished won't award you any Credits or XP.", "",
                    MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                {
                    // The service call runs off the UI thread; every property change and message
                    // box is marshaled back through InvokeOnUIThread.
                    Async.Run(() =>
                    {
                        WSBrariTecResult<ActivityStatus> r = GlobalData.Instance.SoapClient.
                            AbandonTour(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, this.Tour.Id);
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            if (r.IsOk)
                            {
                                // The status comes from the server's reply rather than being set
                                // locally, and ComputeButtons then derives the start, abandon,
                                // redo and done flags from it.
                                this.Tour.Status = r.Content;
                                CanFly = false;
                                ShowFlyOwnAircraft = false;
                                ComputeButtons();
                                // The pending tab is keyed by the tour id as a string, matching
                                // how a tab is looked up for removal.
                                VMActivities.Instance.VMUCActivitiesTabPending.RemoveTab(this.Tour.Id.ToString());
                            }
                            else
                            {
                                MessageBox.Show(Application.Current.MainWindow, r.Message);
                            }
                        });
                    }, "Gathering data, please wait...");
                }
            }

            private void Start()
            {
                WSelectAircraftTypeForTour wSelectAircraftForTour = new WSelectAircraftTypeForTour(this.Tour);
                wSelectAircraftForTour.Owner = Application.Current.MainWindow;
                // A cancelled or closed dialog (result false or null) ends the start with no
                // request.
                if (wSelectAircraftForTour.ShowDialog() != true)
                {
                    return;
                }
                // The chosen type is read from the dialog's DataContext, so that DataContext must
                // be a VMSelectAircraftTypeForTour or this line throws.
                Guid aircraftTypeId = (wSelectAircraftForTour.DataContext as VMSelectAircraftTypeForTour).SelectedAircraftTypeId;

                Async.Run(() =>
                {
                    WSBrariTecResult<Aircraft> r = GlobalData.Instance.SoapClient.
                        GenerateTourMissions(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, this.Tour.Id, aircraftTypeId);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (r.IsOk)
                        {
                            // On success the tour counts as in progress locally: start and redo
                            // off, abandon and fly on, without re-reading the status.
                            CanStart = false;
                            CanRedo = false;
                            CanAbandon = true;
                            CanFly = true;
                            ShowFlyOwnAircraft = false;
                            VMActivities.Instance.VMUCActivitiesTabPending.AddTab(VMUCActivitiesTabPending.VMPendingItem.ForTour(this.Tour, null));

                            // The reply may carry no aircraft; then the tour is marked started but
                            // _aircraftId and the fly button text stay as they were.
                            if (r.Content!=null)
                            {
                                Aircraft ac = r.Content;
                                _aircraftId = ac.Id;
                                IsInFlight = false;
                                FlyButtonText = "Start Flight";
                                // FlyButtonText is a plain auto-property, so its change has to be
                                // raised by hand for the bound button to update.
                                OnPropertyChanged("FlyButtonText");
                                // The new aircraft is registered globally so the constructor's
                                // aircraft lookup can find it when the list is rebuilt.
                                GlobalData.Instance.AddGlobalAircraft(ac);
                                
                                Navigation.NavigateToAircraftPrepare(ac.Id, false, null, null, null, null, false);
                            }
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, r.Message);
                        }
                    });
                }, "Gathering data, please wait...");
            }

            private void Comment()
            {
                Navigation.NavigateToTourRating(Tour.Id);
            }

            private void TransportToStart()
            {
                Navigation.NavigateToUseDraftTourTravelToken(Tour);
            }

            /// <summary>
            /// Maps status to flags: NotStarted allows start, InProgress allows abandon, and
            /// Finished shows redo when the tour is repeatable or the done image when it is not.
            /// </summary>
            private void ComputeButtons()
            {
                this.CanStart = this.Tour.Status == ActivityStatus.NotStarted;
                this.CanAbandon = this.Tour.Status == ActivityStatus.InProgress;
                this.CanRedo = this.Tour.Status == ActivityStatus.Finished && Tour.IsRepeatable;
                this.DisplayDoneImage = this.Tour.Status == ActivityStatus.Finished && !Tour.IsRepeatable;
            }

            #endregion
        }

        #endregion

        #region Properties

        private bool _showDraftFilter;
        public bool ShowDraftFilter { get { return _showDraftFilter; } set { _showDraftFilter = value; OnPropertyChanged("ShowDraftFilter"); } }

        private bool _showDraftTours;
        public bool ShowDraftTours { get { return _showDraftTours; } set { _showDraftTours = value; OnPropertyChanged("ShowDraftTours"); } }

        private bool _showOfficialTours;
        public bool ShowOfficialTours { get { return _showOfficialTours; } set { _showOfficialTours = value; OnPropertyChanged("ShowOfficialTours"); } }

        private bool _showCommunityTours;
        public bool ShowCommunityTours { get { return _showCommunityTours; } set { _showCommunityTours = value; OnPropertyChanged("ShowCommunityTours"); } }

        private bool _showVATours;
        public bool ShowVATours { get { return _showVATours; } set { _showVATours = value; OnPropertyChanged("ShowVATours"); } }

        private bool _canShowVATours;
        public bool CanShowVATours { get { return _canShowVATours; } set { _canShowVATours = value; OnPropertyChanged("CanShowVATours"); } }

        public ObservableRangeCollection<VMTour> Tours { get; set; }

        private string _filterDraftDisplay;
        public string FilterDraftDisplay { get { return _filterDraftDisplay; } set { _filterDraftDisplay = value; OnPropertyChanged("FilterDraftDisplay"); } }

        private string _filterOfficialDisplay;
        public string FilterOfficialDisplay { get { return _filterOfficialDisplay; } set { _filterOfficialDisplay = value; OnPropertyChanged("FilterOfficialDisplay"); } }

        private string _filterCommunityDisplay;
        public string FilterCommunityDisplay { get { return _filterCommunityDisplay; } set { _filterCommunityDisplay = value; OnPropertyChanged("FilterCommunityDisplay"); } }

        private string _filterVADisplay;
        public string FilterVADisplay { get { return _filterVADisplay; } set { _filterVADisplay = value; OnPropertyChanged("FilterVADisplay"); } }

        public ObservableRangeCollection<string> Authors { get; set; }
        public ObservableRangeCollection<string> SelectedAuthors { get; set; }
        
        public ObservableRangeCollection<string> Areas { get; set; }
        public ObservableRangeCollection<string> SelectedAreas { get; set; }

        private string _filterTourTitle;
        public string FilterTourTitle { get { return _filterTourTitle; } set { _filterTourTitle = value; OnPropertyChanged("FilterTourTitle"); } }

        public ObservableRangeCollection<string> Tags { get; set; }
        public ObservableRangeCollection<string> SelectedTags { get; set; }

        /// <summary>
        /// Master list of every row built by the last Update; DisplayTours filters a copy of it and
        /// never changes it, and while it is null DisplayTours does nothing.
        /// </summary>
        private List<VMTour> _tourVMs;
        #endregion

        #region Commands
        public BaseCommand GoToCreateTourDocCommand { get; set; }

        #endregion

        #region Methods

        public VMUCActivitiesTabTours()
        {
            this.Tours = new ObservableRangeCollection<VMTour>();
            Authors = new ObservableRangeCollection<string>();
            SelectedAuthors = new ObservableRangeCollection<string>();
            Areas = new ObservableRangeCollection<string>();
            SelectedAreas = new ObservableRangeCollection<string>();
            Tags = new ObservableRangeCollection<string>();
            SelectedTags = new ObservableRangeCollection<string>();

            this.GoToCreateTourDocCommand = new BaseCommand(() =>
            {
                Process.Start("https://docs.example/manuals/reference/jobs.html");
            });

            // Each of these setters goes through the OnPropertyChanged override and calls
            // DisplayTours, which returns at once here because no tours have been loaded yet.
            ShowDraftTours = true;
            ShowOfficialTours = true;
            ShowCommunityTours = true;
            ShowVATours = true;

            // Any change to a selection collection, including the Clear calls in Update, reruns
            // the filter.
            this.SelectedAuthors.CollectionChanged += SelectedAuthors_CollectionChanged;
            this.SelectedAreas.CollectionChanged += SelectedAreas_CollectionChanged;
            this.SelectedTags.CollectionChanged += SelectedTags_CollectionChanged;
        }

        private void SelectedAuthors_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            DisplayTours();
        }

        private void SelectedTags_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            DisplayTours();
        }

        private void SelectedAreas_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            DisplayTours();
        }


        public void Update(List<Tour> tours, List<Mission> allMissions=null)
        {
            // Sort keys: in-progress tours first, then official tours, then by name; for example
            // an in-progress community tour comes before a not-started official one. Every row is
            // built anew, so its flags reflect the latest tour and mission data.
            _tourVMs = tours.
                OrderByDescending(t => t.Status == ActivityStatus.InProgress).
                ThenByDescending(t => t.IsBrariTecOfficial).
                ThenBy(t => t.Name).Select(t => new VMTour(t, allMissions)).ToList();

            // Labels count over all received tours, not over the ones currently shown; the VA
            // count includes only published VA-restricted tours, and a zero count disables the VA
            // toggle.
            ShowDraftFilter = tours.Any(t => t.State == TourState.Draft);
            FilterDraftDisplay = string.Format("Draft ({0})", tours.Count(t => t.State == TourState.Draft));
            FilterOfficialDisplay = string.Format("Official ({0})", tours.Count(t => t.IsBrariTecOfficial));
            FilterCommunityDisplay = string.Format("Community ({0})", tours.Count(t => !t.IsBrariTecOfficial));
            int count = tours.Count(t => t.IsRestrictedToMyVA && t.State == TourState.Published);
            FilterVADisplay = string.Format("VA ({0})", count);
            CanShowVATours = count > 0;


            List<string> authors = tours.Where(t => !string.IsNullOrWhiteSpace(t.Author)).Select(t => t.Author).Distinct().Select(a => a).OrderBy(a=>a).ToList();
            List<string> areas = tours.Where(t => !string.IsNullOrWhiteSpace(t.Area)).Select(t => t.Area).Distinct().Select(a => a).OrderBy(a => a).ToList();
            // Tags are comma-separated, lowercased and trimmed before deduplication, so "Europe,
            // GA" and "ga,Alps" yield alps, europe and ga.
            List<string> tags = tours.Where(t => !string.IsNullOrWhiteSpace(t.Tags)).SelectMany(t=>t.Tags.Split(',')).Where(t => !string.IsNullOrWhiteSpace(t)).Select(t => t.ToLower().Trim()).Distinct().Select(t => t).OrderBy(t => t).ToList();


            // Clearing the selections here raises CollectionChanged, so DisplayTours runs after
            // each Clear on a non-empty selection, before the final call below.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Authors.Clear();
                SelectedAuthors.Clear();
                Authors.AddRange(authors);

                Areas.Clear();
                SelectedAreas.Clear();
                Areas.AddRange(areas);

                Tags.Clear();
                SelectedTags.Clear();
                Tags.AddRange(tags);
            } );

            

            DisplayTours();
        }

        /// <summary>
        /// Only the three category-group toggles, the VA toggle and the title text trigger
        /// refiltering; the label and CanShowVATours changes do not.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName=="ShowDraftTours" || propertyName=="ShowOfficialTours" || 
                propertyName=="ShowCommunityTours" || propertyName == "ShowVATours" 
                || propertyName == "FilterTourTitle")
            {
                DisplayTours();
            }
        }

        private void DisplayTours()
        {
            if (_tourVMs == null)
                return;

            // Rows are removed from a copy so that _tourVMs keeps the full set for the next filter
            // pass.
            List<VMTour> tourVMs = new List<VMTour>();
            tourVMs.AddRange(_tourVMs);

            // Each removal query is materialized with ToList first, since removing from tourVMs
            // while a deferred query enumerates it would throw.
            if (!ShowDraftTours)
            {
                foreach (VMTour t in tourVMs.Where(t => t.IsDraft).ToList())
                {
                    tourVMs.Remove(t);
                }
            }

            if (!ShowCommunityTours)
            {
                // Draft and VA-restricted tours are exempt from the community and official
                // toggles, so a VA-restricted tour is hidden only by the VA toggle and a draft
                // only by the draft toggle.
                foreach (VMTour t in tourVMs.Where(t => !t.Tour.IsBrariTecOfficial && !t.Tour.IsRestrictedToMyVA && !t.IsDraft).ToList())
                {
                    tourVMs.Remove(t);
                }
            }

            if (!ShowOfficialTours)
            {
                foreach (VMTour t in tourVMs.Where(t => t.Tour.IsBrariTecOfficial && !t.Tour.IsRestrictedToMyVA && !t.IsDraft).ToList())
                {
                    tourVMs.Remove(t);
                }
            }

            if (!ShowVATours)
            {
                foreach (VMTour t in tourVMs.Where(t => t.Tour.IsRestrictedToMyVA && !t.IsDraft).ToList())
                {
                    tourVMs.Remove(t);
                }
            }

            if (SelectedAuthors.Count > 0)
            {
                // With any author selected, a tour whose author is not among the selections is
                // dropped, including one with no author.
                foreach (VMTour t in tourVMs.Where(t => !SelectedAuthors.Contains(t.Tour.Author)).ToList())
                {
                    tourVMs.Remove(t);
                }
            }

            if (SelectedAreas.Count > 0)
            {
                foreach (VMTour t in tourVMs.Where(t => !SelectedAreas.Contains(t.Tour.Area)).ToList())
                {
                    tourVMs.Remove(t);
                }
            }

            if (SelectedTags.Count > 0)
            {
                // A tour stays when at least one of its normalized tags is selected; a tour with
                // no tags is dropped whenever any tag is selected.
                foreach (VMTour t in tourVMs.Where(t => {
                    if (string.IsNullOrWhiteSpace(t.Tour.Tags))
                        return true;

                    return t.Tour.Tags.Split(',').Select(tag => tag.ToLower().Trim()).ToList().All(tag => !SelectedTags.Contains(tag));
                    
                }).ToList())
                {
                    tourVMs.Remove(t);
                }
            }

            if (FilterTourTitle != null && FilterTourTitle.Length > 0)
            {
                // Matching ignores case and looks for a substring, so "alp" keeps "Alps Crossing";
                // an empty or null title filters nothing.
                foreach (VMTour t in tourVMs.Where(t =>
                {
                    return !t.Tour.Name.ToLower().Contains(FilterTourTitle.ToLower());

                }).ToList())
                {
                    tourVMs.Remove(t);
                }
            }



            // The bound collection is replaced on the UI thread, since DisplayTours can run from a
            // background Update.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                Tours.Clear();
                Tours.AddRange(tourVMs);
            }); 
        }

        #endregion
    }
}
