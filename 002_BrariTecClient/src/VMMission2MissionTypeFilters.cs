/*
 * Holds the mission-type filters of the missions screen and caches each filter's search result.
 * VMMission2MissionTypeFilters builds six filters in a fixed order and selects the PAX/cargo one
 * during construction. On each selection change it marks exactly the selected filter, lets that
 * filter recompute whether it can query, and asks the parent to search when the filter has no
 * cached missions yet. ClearCaches empties every cache, so later selections query again.
 * VMMissionTypeFilter is the abstract base: it derives its colors from IsSelected and leaves the
 * request parameters, filtering and query readiness to subclasses.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System.Collections.Generic;

namespace BrariTec.Client
{
    public class VMMission2MissionTypeFilters : BaseViewModel
    {
        private VMMissionTypeFilter _selectedMissionTypeFilter;

        public VMMissionTypeFilter SelectedMissionTypeFilter
        {
            get { return _selectedMissionTypeFilter; }
            set { _selectedMissionTypeFilter = value; OnPropertyChanged("SelectedMissionTypeFilter"); }
        }

        public ObservableRangeCollection<VMMissionTypeFilter> Filters { get; set; }

        public VMMissionTypeFilterCargoPAX PAXCargoFilter { get; set; }

        public VMMissionTypeFilterGlider GliderFilter { get; set; }

        public VMMissionTypeFilterTelrebex TelrebexFilter { get; set; }

        /// <summary>
        /// The missions view model that runs the searches; the same instance is passed to every
        /// filter.
        /// </summary>
        private VMMissions2 _parent;

        public VMMission2MissionTypeFilters(VMMissions2 parent)
        {
            _parent = parent;

            Filters = new ObservableRangeCollection<VMMissionTypeFilter>();

            PAXCargoFilter = new VMMissionTypeFilterCargoPAX(parent);
            GliderFilter = new VMMissionTypeFilterGlider(parent);
            TelrebexFilter = new VMMissionTypeFilterTelrebex(parent);

            // The glider and Telrebex filters are also stored in properties of their own, so their
            // specific settings can be bound.
            Filters.Add(PAXCargoFilter);
            Filters.Add(new VMMissionTypeFilterSightSeeing(parent));
            Filters.Add(new VMMissionTypeFilterRescue(parent));
            Filters.Add(new VMMissionTypeFilterFighter(parent));
            Filters.Add(GliderFilter);
            Filters.Add(TelrebexFilter);

            // This assignment already runs the OnPropertyChanged handling below inside the
            // constructor, so the initial selection can start a search if the parent allows
            // querying.
            SelectedMissionTypeFilter = PAXCargoFilter;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(SelectedMissionTypeFilter))
            {
                SetSelectedFilter();

                // Called before the test below reads _parent.CanQuery.
                SelectedMissionTypeFilter?.ComputeCanQuery();

                //We don't have missions for this type yet.
                if (SelectedMissionTypeFilter != null && _parent.CanQuery && SelectedMissionTypeFilter.Missions == null)
                {
                    // A null Missions list means no result is cached; an empty list counts as
                    // cached and starts no new search.
                    _parent.CommandSearchMissionsAsync();
                }
            }
        }

        /// <summary>
        /// To clear the cache when we update the mission list.
        /// </summary>
        public void ClearCaches()
        {
            // Setting Missions to null on every filter makes the next selection of any filter
            // start a fresh search.
            foreach (VMMissionTypeFilter f in Filters)
            {
                f.Missions = null;
            }
        }

        public void SetSelectedFilter()
        {
            foreach (VMMissionTypeFilter f in Filters)
            {
                // Only the filter equal to SelectedMissionTypeFilter ends up selected; with a null
                // selection every filter is deselected.
                f.IsSelected = f == SelectedMissionTypeFilter;
            }
        }
    }

    /// <summary>
    /// Base of every mission-type filter; subclasses supply the request parameters, the filters,
    /// the search-around choice and the query readiness.
    /// </summary>
    public abstract class VMMissionTypeFilter : BaseViewModel
    {
        private bool _isSelected;

        public bool IsSelected
        {
            get { return _isSelected; }
            set { _isSelected = value; OnPropertyChanged(nameof(IsSelected)); }
        }

        private string _backgroundColor;

        public string BackgroundColor
        {
            get { return _backgroundColor; }
            set { _backgroundColor = value; OnPropertyChanged(nameof(BackgroundColor)); }
        }

        private string _foregroundColor;

        public string ForegroundColor
        {
            get { return _foregroundColor; }
            set { _foregroundColor = value; OnPropertyChanged(nameof(ForegroundColor)); }
        }

        public bool HideDefaultUI { get; set; }

        public bool CanGenerateSpecificMissions { get; set; }

        public string Name { get; set; }

        public string Icon1 { get; set; }

        public string Icon2 { get; set; }

        protected VMMissions2 _parent;

        /// <summary>
        /// Cached search result for this filter; null until a search fills it, and again after
        /// ClearCaches.
        /// </summary>
        public List<MissionVM2> Missions { get; set; }

        public VMMissionTypeFilter(VMMissions2 parent)
        {
            _parent = parent;
            // IsSelected is still false here, so each filter starts with the main background and
            // foreground colors.
            ComputeColors();
        }

        private void ComputeColors()
        {
            // Colors are kept as the string form of the ConstPalette values.
            if (IsSelected)
            {
                BackgroundColor = ConstPalette.AccentBackgroundColor.ToString();
                ForegroundColor = ConstPalette.SecondaryForegroundColor.ToString();
            }
            else
            {
                BackgroundColor = ConstPalette.MainBackgroundColor.ToString();
                ForegroundColor = ConstPalette.MainForegroundColor.ToString();
            }
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(IsSelected))
            {
                // Keeps the colors in step with the selection, which SetSelectedFilter changes.
                ComputeColors();
            }
        }

        public abstract MissionRequestParameters GetMissionRequestParameters();

        public abstract MissionFilterParameters GetMissionRequestFilters();

        public abstract bool GetSearchAround();

        /// <summary>
        /// Filters the provided missions.
        /// </summary>
        public abstract List<Mission> FilterMissions(List<Mission> missions);

        public abstract void ComputeCanQuery();

        /// <summary>
        /// The default returns null for filters that generate no missions of their own.
        /// </summary>
        public virtual List<Mission> GenerateSpecificMissions()
        {
            return null;
        }
    }
}
