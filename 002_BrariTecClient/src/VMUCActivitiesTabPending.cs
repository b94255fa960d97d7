/*
 * Keeps the list of in-progress activity tabs: one shared races tab plus one tab per in-progress
 * tour, each carrying its own missions view model. Update rebuilds the whole list from server
 * data, while UpdateRacesTab, AddTab and RemoveTab adjust single tabs afterwards. Lists are built
 * on the calling thread, and the shared collection and selection change only inside
 * InvokeOnUIThread. Any change to the collection recomputes the flag that shows the empty-list
 * message.
 */
using BrariTec.Api;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMUCActivitiesTabPending : BaseViewModel
    {
        VMPendingItem _selectedPendingItem;
        public VMPendingItem SelectedPendingItem { get { return _selectedPendingItem; } set { _selectedPendingItem = value; OnPropertyChanged(nameof(SelectedPendingItem)); } }

        bool _showNoPendingItemsMessage;
        public bool ShowNoPendingItemsMessage { get { return _showNoPendingItemsMessage; } set { _showNoPendingItemsMessage = value; OnPropertyChanged(nameof(ShowNoPendingItemsMessage)); } }


        public ObservableRangeCollection<VMPendingItem> PendingItems { get; set; }


        /// <summary>
        /// One tab entry. Id is the tour Guid as a string, or TAB_ID_RACES for the races tab, and
        /// Id is what selection matching and duplicate checks compare.
        /// </summary>
        public class VMPendingItem : BaseViewModel
        {
            public const string TAB_ID_RACES = "RACES";

            /// <summary>
            /// Aircraft of the tour's freelance mission; it stays null when no such mission is
            /// found, and then FlyCommand returns without navigating.
            /// </summary>
            System.Guid? _aircraftId;


            public string Id { get; set; }
            public string Name { get; set; }
            public string ImageSource { get; set; }
            public VMMissions2 ViewModel { get; set; }
            public bool CanFly { get; set; }
            public bool IsInFlight { get; set; }
            public string FlyButtonText { get; set; }
            public string FlyButtonBackground { get; set; }
            public BaseCommand FlyCommand { get; set; }

            /// <summary>
            /// Builds a tour tab whose missions view model is bound to the tour. A draft tour gets
            /// a suffix, e.g. "Coast" becomes "Coast - DRAFT". Fly state is filled only when
            /// allMissions is given and holds a mission of this tour with a freelance aircraft;
            /// otherwise CanFly stays false and the button text and background stay null.
            /// </summary>
            public static VMPendingItem ForTour(Tour t, List<Mission> allMissions=null )
            {
                VMMissions2 vm = new VMMissions2();
                vm.InitForTour(t.Id);

                string title = t.Name;
                if (t.State == TourState.Draft)
                {
                    title += " - DRAFT";
                }

                VMPendingItem item = new VMPendingItem()
                {
                    Id = t.Id.ToString(),
                    Name = title,
                    ImageSource = t.IconUrl,
                    ViewModel = vm
                };

                Mission mission = allMissions != null ?
                  allMissions.FirstOrDefault(m => m.TourId == t.Id && m.FreelanceAircraftId != null) : null;
                if (mission != null)
                {
                    item._aircraftId = mission.FreelanceAircraftId;
                    // If the aircraft is not in the global list, IsInFlight stays false and the
                    // button offers Start Flight.
                    VMGlobalAircraft ac = GlobalData.Instance.Aircrafts.FirstOrDefault(a => a.Aircraft.Id == item._aircraftId.Value);
                    if (ac != null)
                    {
                        item.IsInFlight = ac.IsInFlight;
                    }
                    item.CanFly = true;
                    item.FlyButtonText = item.IsInFlight ? "Resume Flight" : "Start Flight";
                    item.FlyButtonBackground = item.IsInFlight ? "Orange" : ConstPalette.ButtonBackgroundColor.ToString();
                }
                // The command checks IsInFlight when it runs, and that flag is set only while
                // building the item: in flight resumes tracking, otherwise it opens aircraft
                // preparation.
                item.FlyCommand = new BaseCommand(() =>
                {
                    if (item._aircraftId == null) return;
                    if (item.IsInFlight)
                    {
                        Navigation.NavigateToFlightTracking(item._aircraftId.Value, false);
                    }
                    else
                    {
                        Navigation.NavigateToAircraftPrepare(item._aircraftId.Value, false);
                    }
                });
                return item;
            }

            /// <summary>
            /// Builds the races tab; its missions view model is set up for races instead of one
            /// tour, and it gets no fly state or FlyCommand.
            /// </summary>
            public static VMPendingItem ForRaces()
            {
                VMMissions2 vm = new VMMissions2();
                vm.InitForRaces();

                return new VMPendingItem()
                {
                    Id = VMPendingItem.TAB_ID_RACES,
                    Name = "Races",
                    ImageSource = "/Views/Images/Races/icon.png",
                    ViewModel = vm
                };
            }

        }

        public VMUCActivitiesTabPending()
        {
            this.PendingItems = new ObservableRangeCollection<VMPendingItem>();
            // With this subscription, every Clear, Add, Insert or Remove keeps
            // ShowNoPendingItemsMessage current without callers recomputing it.
            this.PendingItems.CollectionChanged += PendingItems_CollectionChanged;
        }

        private void PendingItems_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            ComputeShowNoPendingItemsMessage();
        }

        /// <summary>
        /// Rebuilds all tabs: the races tab comes first when at least one race is in progress, then
        /// one tab per in-progress tour in the order given. Items are built before switching to the
        /// UI thread, and then they replace the collection's contents.
        /// </summary>
        public void Update(List<Tour> tours, List<Race> races, List<Mission> allMissions=null)
        {
            List<VMPendingItem> pendingItems = new List<VMPendingItem>();

            if (races.Where(r=>r.Status == ActivityStatus.InProgress).ToList().Count>0)
            {
                pendingItems.Add(VMPendingItem.ForRaces());
            }
            List<VMPendingItem> fromTours = tours.Where(t => t.Status == ActivityStatus.InProgress)
                .Select(t => VMPendingItem.ForTour(t, allMissions)).ToList();
            pendingItems.AddRange(fromTours);

            ViewModelBase.InvokeOnUIThread(() =>
            {
                // Selection is matched by Id against the new items, so a kept selection points at
                // the rebuilt instance. If the selected tab no longer exists, selected becomes
                // null; the first tab is chosen only when nothing was selected before.
                VMPendingItem selected=null;
                if (this.SelectedPendingItem != null)
                {
                    selected = pendingItems.FirstOrDefault(t => t.Id == this.SelectedPendingItem.Id);
                }
                if (this.SelectedPendingItem == null)
                {
                    selected = pendingItems.FirstOrDefault();
                }
                this.PendingItems.Clear();
                this.PendingItems.AddRange(pendingItems);
                ComputeShowNoPendingItemsMessage();
                this.SelectedPendingItem = selected;
            });
        }
        /// <summary>
        /// Four cases: with no races tab but races in progress, it adds and selects the tab; with
        /// the tab present and races in progress, it refreshes the tab's missions for
        /// selectedRaceId and selects it only if asked; with the tab present and no races in
        /// progress, it removes the tab; with neither, it does nothing.
        /// </summary>
        public void UpdateRacesTab(List<Race> races, bool selectRacesTab, System.Guid? selectedRaceId=null)
        {
            List<Race> racesRegistered = races.Where(r => r.Status == ActivityStatus.InProgress).ToList();
            VMPendingItem tabRaces = this.PendingItems.FirstOrDefault(t => t.Id == VMPendingItem.TAB_ID_RACES);
            if (tabRaces == null && racesRegistered.Count>0)
            {
                // Returning here skips DisplayRacesMissions and the selectRacesTab check; AddTab
                // selects the new tab in any case.
                AddTab(VMPendingItem.ForRaces());
                return;
            }
            if (tabRaces != null && racesRegistered.Count > 0)
            {
                tabRaces.ViewModel.DisplayRacesMissions(selectedRaceId);
                if (selectRacesTab)
                {
                    this.SelectedPendingItem = tabRaces;
                }
            }
            else if (tabRaces != null && racesRegistered.Count == 0)
            {
                RemoveTab(VMPendingItem.TAB_ID_RACES);
            }
        }

        /// <summary>
        /// Ignores a tab whose Id is already present. The races tab is inserted at index 0 so it
        /// stays first, any other tab is appended, and the added tab becomes selected.
        /// </summary>
        public void AddTab(VMPendingItem tab)
        {
            if (this.PendingItems.All(t => t.Id != tab.Id))
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (tab.Id == VMPendingItem.TAB_ID_RACES)
                    {
                        this.PendingItems.Insert(0, tab);
                    }
                    else
                    {
                        this.PendingItems.Add(tab);
                    }
                    this.SelectedPendingItem = tab;
                });
            }
        }
        /// <summary>
        /// Does nothing when no tab has the given Id; otherwise it removes the first match on the
        /// UI thread.
        /// </summary>
        public void RemoveTab(string tabId)
        {
            VMPendingItem tab = this.PendingItems.FirstOrDefault(t => t.Id == tabId);
            if (tab != null)
            {
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    this.PendingItems.Remove(tab);
                });
            }
        }



        void ComputeShowNoPendingItemsMessage()
        {
            this.ShowNoPendingItemsMessage = this.PendingItems.Count == 0;
        }
    }
}
