/*
 * Holds the passenger and cargo search settings for the missions screen and turns them into a
 * server request, a filter set and a local post-filter. The constructor restores the settings from
 * LocalConf. Each setter raises OnPropertyChanged, whose override keeps related settings
 * consistent and then recomputes whether the parent may query. Both request builders test the same
 * Direction == 2 condition, so the distance band and the specific airport id agree. FilterMissions
 * then drops jobs shown on other tabs and, when a preset aircraft is chosen, jobs that do not fit
 * its seat layout.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMMissionTypeFilterCargoPAX : VMMissionTypeFilter
    {
        /// <summary>
        /// Every backing field below is written only through its property, so each change goes
        /// through the OnPropertyChanged override and ends with a ComputeCanQuery call.
        /// </summary>
        private int _minRange;
        public int MinRange
        {
            get { return _minRange; }
            set { _minRange = value; OnPropertyChanged("MinRange"); }
        }

        private int _maxRange;
        public int MaxRange
        {
            get { return _maxRange; }
            set { _maxRange = value; OnPropertyChanged("MaxRange"); }
        }

        private int _maxPax;
        public int MaxPax
        {
            get { return _maxPax; }
            set { _maxPax = value; OnPropertyChanged("MaxPax"); }
        }

        private int _airportMinSize;
        public int AirportMinSize
        {
            get { return _airportMinSize; }
            set { _airportMinSize = value; OnPropertyChanged("AirportMinSize"); }
        }

        private int _minPax;
        public int MinPax
        {
            get { return _minPax; }
            set 
            { _minPax = value; OnPropertyChanged("MinPax"); }
        }

        private int _maxWeight;
        public int MaxWeight
        {
            get { return _maxWeight; }
            set { _maxWeight = value; OnPropertyChanged("MaxWeight"); }
        }

        private int _minWeight;
        public int MinWeight
        {
            get { return _minWeight; }
            set { _minWeight = value; OnPropertyChanged("MinWeight"); }
        }

        private bool _excludeMilitary;

        public bool ExcludeMilitary
        {
            get { return _excludeMilitary; }
            set { _excludeMilitary = value; OnPropertyChanged("ExcludeMilitary"); }
        }

        private bool _excludeNoLights;

        public bool ExcludeNoLights
        {
            get { return _excludeNoLights; }
            set
            { _excludeNoLights = value; OnPropertyChanged("ExcludeNoLights"); }
        }

        private bool _excludeTimeConstrainedJobs;

        public bool ExcludeTimeConstrainedJobs
        {
            get { return _excludeTimeConstrainedJobs; }
            set { _excludeTimeConstrainedJobs = value; OnPropertyChanged("ExcludeTimeConstrainedJobs"); }
        }

        private bool _excludeHumanOnlyJobs;

        public bool ExcludeHumanOnlyJobs
        {
            get { return _excludeHumanOnlyJobs; }
            set { _excludeHumanOnlyJobs = value; OnPropertyChanged("ExcludeHumanOnlyJobs"); }
        }

        private bool _searchAround;
        public bool SearchAround
        {
            get { return _searchAround; }
            set { _searchAround = value; OnPropertyChanged("SearchAround"); }
        }

        /// <summary>
        /// Value 2 selects specific-airport mode, which shows SpecificAirport and derives the
        /// distance band from it. Any other value is cast directly to MissionDirection when the
        /// request is built.
        /// </summary>
        private int _direction;
        public int Direction
        {
            get { return _direction; }
            set 
            { 
                _direction = value;
                OnPropertyChanged("Direction");
            }
        }

        /// <summary>
        /// Lower bound for AirportMinSize: 0 when the company uses small airports, otherwise 2.
        /// Raising it pulls AirportMinSize up in OnPropertyChanged.
        /// </summary>
        private int _minAirportMinSize;

        public int MinAirportMinSize
        {
            get { return _minAirportMinSize; }
            set { _minAirportMinSize = value; OnPropertyChanged("MinAirportMinSize"); }
        }

        /// <summary>
        /// Used only while Direction is 2. The request builders also require the parent's
        /// BaseAirport before they use it.
        /// </summary>
        private Airport _specificAirport;

        public Airport SpecificAirport
        {
            get { return _specificAirport; }
            set { _specificAirport = value; OnPropertyChanged("SpecificAirport"); }
        }

        private bool _showSpecificAirport;
        public bool ShowSpecificAirport
        {
            get { return _showSpecificAirport; }
            set 
            { 
                _showSpecificAirport = value; 
                OnPropertyChanged("ShowSpecificAirport");
            }
        }

        /// <summary>
        /// Choosing an aircraft overwrites the PAX and weight limits, moves the parent's base
        /// airport to the aircraft's airport, persists its id, and enables the seat-layout check in
        /// FilterMissions.
        /// </summary>
        private VMGlobalAircraft _selectedFilterPresetAircraft;

        public VMGlobalAircraft SelectedFilterPresetAircraft
        {
            get { return _selectedFilterPresetAircraft; }
            set { _selectedFilterPresetAircraft = value; OnPropertyChanged("SelectedFilterPresetAircraft"); }
        }

        /// <summary>
        /// Applied locally in FilterMissions rather than sent to the server.
        /// </summary>
        private bool _excludeUnavailableJobs;

        public bool ExcludeUnavailableJobs
        {
            get { return _excludeUnavailableJobs; }
            set { _excludeUnavailableJobs = value; OnPropertyChanged("ExcludeUnavailableJobs"); }
        }

        private bool _onlyUseFavoriteAirports;

        public bool OnlyUseFavoriteAirports
        {
            get { return _onlyUseFavoriteAirports; }
            set { _onlyUseFavoriteAirports = value; OnPropertyChanged("OnlyUseFavoriteAirports"); }
        }

        public BaseCommand NavigateToManageFavAirportsCommand { get; set; }

        private bool _excludeHeliports;

        public bool ExcludeHeliports
        {
            get { return _excludeHeliports; }
            set
            { _excludeHeliports = value; OnPropertyChanged("ExcludeHeliports"); }
        }

        private bool _onlyIncludeHeliports;

        public bool OnlyIncludeHeliports
        {
            get { return _onlyIncludeHeliports; }
            set
            { _onlyIncludeHeliports = value; OnPropertyChanged("OnlyIncludeHeliports"); }
        }

        /// <summary>
        /// Each assignment below fires OnPropertyChanged, so the parent's CanQuery is recomputed
        /// many times during construction.
        /// </summary>
        public VMMissionTypeFilterCargoPAX(VMMissions2 parent) : base(parent)
        {
            Name = "PAX - Cargo";
            Icon1 = "/Views/Images/MissionTypes/BUSTRIP.png";
            Icon2 = "/Views/Images/MissionTypes/GOODS.png";

            NavigateToManageFavAirportsCommand = new BaseCommand(Navigation.NavigateToFavAirports);

            if (AirportMinSize == -1)
            {
                MinRange = 250;
                MaxRange = 500;
                MaxPax = 400;
                MinPax = 1;
                MaxWeight = 300000;
                MinWeight = 10;
                AirportMinSize = GlobalData.Instance.CurrentCompany.UseSmallAirports ? 0 : 2;
            }

            // Saved values from LocalConf replace the current limits and exclusion flags. These
            // properties are not written back to LocalConf here.
            MaxRange = LocalConf.Current.LogisticCenterRangeMax;
            MinRange = LocalConf.Current.LogisticCenterRangeMin;
            MaxPax = LocalConf.Current.LastMissionsMaxPax;
            MinPax = LocalConf.Current.LastMissionsMinPax;
            MaxWeight = LocalConf.Current.LastMissionMaxCargoWeight;
            MinWeight = LocalConf.Current.LastMissionMinCargoWeight;
            AirportMinSize = LocalConf.Current.LastMissionAirportMinSize;
            ExcludeMilitary = LocalConf.Current.ExcludeMilitary;
            ExcludeNoLights = LocalConf.Current.ExcludeNoLights;
            ExcludeUnavailableJobs = LocalConf.Current.ExcludeUnavailableJobs;
            ExcludeTimeConstrainedJobs = LocalConf.Current.ExcludeTimeConstrainedJobs;
            ExcludeHumanOnlyJobs = LocalConf.Current.ExcludeHumanOnlyJobs;
            // This is set after AirportMinSize, so the clamp in OnPropertyChanged raises a saved
            // size below the floor. For example, a saved 0 becomes 2 when small airports are not
            // used.
            MinAirportMinSize = GlobalData.Instance.CurrentCompany.UseSmallAirports ? 0 : 2;
            OnlyUseFavoriteAirports = LocalConf.Current.LogisticCenterOnlyUseFavAirports;
            ExcludeHeliports = LocalConf.Current.MissionsExcludeHeliports;
            OnlyIncludeHeliports = LocalConf.Current.MissionsOnlyIncludeHeliports;
        }

        /// <summary>
        /// The base notification is raised first, then dependent properties are adjusted. Their
        /// setters re-enter this method, and every path ends in ComputeCanQuery.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            if (propertyName == "Direction")
            {
                ShowSpecificAirport = Direction == 2;
            }

            // This clamp runs only when the floor changes. Setting AirportMinSize directly below
            // the floor is not corrected here.
            if (propertyName == "MinAirportMinSize" && AirportMinSize < MinAirportMinSize)
            {
                AirportMinSize = MinAirportMinSize;
            }

            // The two heliport flags are kept mutually exclusive. Setting one to true clears the
            // other. The cleared flag re-enters this method with a false value, so the chain stops
            // there.
            if (propertyName == "ExcludeHeliports" && ExcludeHeliports)
            {
                OnlyIncludeHeliports = false;
            }
            else if (propertyName == "OnlyIncludeHeliports" && OnlyIncludeHeliports)
            {
                ExcludeHeliports = false;
            }

            if (propertyName == "SelectedFilterPresetAircraft")
            {
                // With an aircraft chosen, its capacity replaces the user's limits. Clearing the
                // selection leaves the limits unchanged and only removes the stored id.
                if (SelectedFilterPresetAircraft != null)
                {
                    MinPax = 0;
                    MaxPax = SelectedFilterPresetAircraft.CurrentSeats;

                    // The weight limit is the aircraft's cargo capacity minus 190, minus another
                    // 190 when the type needs a copilot. For example, 5000 becomes 4620 with a
                    // copilot; the int cast truncates any fraction.
                    double sPax = SelectedFilterPresetAircraft.CurrentMaxCargoWeight - 190;
                    if (SelectedFilterPresetAircraft.AircraftType.needsCopilot) { sPax -= 190; }
                    MinWeight = 0;
                    MaxWeight = (int)sPax;

                    if (SelectedFilterPresetAircraft.CurrentAirport != null)
                    {
                        // The base airport is looked up in LocalAirportsCache by the aircraft's
                        // airport id instead of using the aircraft's own airport object.
                        _parent.BaseAirport = LocalAirportsCache.Instance.GetAirport(SelectedFilterPresetAircraft.CurrentAirport.Id);
                    }

                    LocalConf.Current.FilterPresetAircraftId = SelectedFilterPresetAircraft.Aircraft.Id;
                }
                else
                {
                    LocalConf.Current.FilterPresetAircraftId = null;
                }
                // The preset id is persisted on every selection change, including clearing it.
                LocalConf.Current.Save(false);
            }

            ComputeCanQuery();
        }

        public override MissionRequestParameters GetMissionRequestParameters()
        {
            MissionDirection mDir = MissionDirection.Both;
            int min = MinRange;
            int max = MaxRange;

            // In specific-airport mode, the request keeps both directions and searches the RANGES
            // band containing the distance to the target. If RANGES held 50, 100, 250 and the
            // distance were 120 NM, max would be 250 and min 100. A distance under the first entry
            // gives min 1. First throws if no entry exceeds the distance.
            if (Direction == 2 && SpecificAirport != null && _parent.BaseAirport != null)
            {
                mDir = MissionDirection.Both;
                double distance = Formulae.ComputeDistance(_parent.BaseAirport.Latitude, _parent.BaseAirport.Longitude, SpecificAirport.Latitude, SpecificAirport.Longitude);
                max = MissionsBusiness.RANGES.First(r => r > distance);
                int index = Array.IndexOf(MissionsBusiness.RANGES, max) - 1;
                if (index == -1)
                {
                    min = 1;
                }
                else
                {
                    min = MissionsBusiness.RANGES[index];
                }
            }
            else
            {
                // Without a specific airport, or without a base airport, Direction maps straight
                // to MissionDirection, including value 2.
                mDir = (MissionDirection)Direction;
            }

            // BaseAirport is dereferenced here. ComputeCanQuery allows a query only when it is
            // set.
            return new MissionRequestParameters
            {
                AirportId = _parent.BaseAirport.Id,
                Direction = mDir,
                RequestingCompanyId = GlobalData.Instance.CurrentCompany.Id,
                DistanceMinNM = min,
                DistanceMaxNM = max,
                WorldId = GlobalData.Instance.CurrentWorld.Id
            };
        }

        public override MissionFilterParameters GetMissionRequestFilters()
        {
            Guid? specificAirportId = null;
            // The condition matches GetMissionRequestParameters, so a target id is sent only when
            // the distance band was derived from it.
            if (Direction == 2 && SpecificAirport != null && _parent.BaseAirport != null)
            {
                specificAirportId = SpecificAirport?.Id;
            }

            // AircraftType stays null without a preset aircraft. Vanilla-only airports are
            // requested only when the company asks for them and does not run without a simulator.
            return new MissionFilterParameters
            {
                AirportMinSize = AirportMinSize,
                AircraftType = SelectedFilterPresetAircraft?.AircraftType,
                CargoMaxWeightLbs = MaxWeight,
                CargoMinWeightLbs = MinWeight,
                PAXMax = MaxPax,
                PAXMin = MinPax,
                SelectedSim = (SimConnectorEnum)LocalConf.Current.SimConnector,
                OnlyUseVanillaAirports = GlobalData.Instance.CurrentCompany.UseOnlyVanillaAirports && !GlobalData.Instance.CurrentCompany.NoSimulator,
                SpecificAirportId = specificAirportId,
                ExcludeMilitary = ExcludeMilitary,
                ExcludeNoLights = ExcludeNoLights,
                ExcludeTimeConstrainedJobs = ExcludeTimeConstrainedJobs,
                ExcludeHumanOnlyJobs = ExcludeHumanOnlyJobs,
                OnlyUseFavoriteAirports = OnlyUseFavoriteAirports,
                ExcludeHeliports = ExcludeHeliports,
                OnlyIncludeHeliports = OnlyIncludeHeliports
            };
        }

        public override bool GetSearchAround()
        {
            // Search-around is off in specific-airport mode, whatever the checkbox says.
            return this.SearchAround && Direction != 2;
        }

        public override List<Mission> FilterMissions(List<Mission> missions)
        {
            // Only missions whose CanAccess is exactly true survive.
            if (ExcludeUnavailableJobs)
            {
                missions = missions.Where(m => m.CanAccess == true).ToList();
            }

            // Sightseeing, rescue and fighter missions are removed here because they are listed on
            // their own mission-type filters.
            missions = missions.Where(mission => mission.MissionType.ShortName != "SIGHT_SEEING"
                        && mission.MissionType.ShortName != "RESCUE"
                        && mission.MissionType.ShortName != "FIGHTER_TOUR").ToList();

            /*
             * If a preset aircraft was chosen as a base for filter
             * check if the missions are valid in terms of seat configs
             */
            if (SelectedFilterPresetAircraft != null && !CurrentCompany.DisableSeatsConfigCheck)
            {
                // The limits are cumulative: each class limit includes every higher class, so a
                // passenger may sit in their class or better. The check can be switched off per
                // company.
                int maxFc  = SelectedFilterPresetAircraft.Aircraft.ConfigFirstSeats;
                int maxBus = maxFc + SelectedFilterPresetAircraft.Aircraft.ConfigBusSeats;
                int maxEco = maxBus + SelectedFilterPresetAircraft.Aircraft.ConfigEcoSeats;

                missions = missions.Where(
                    (mission) =>
                    {
                        // Only charters with an Eco, Business or First seat requirement are
                        // counted. Other values contribute no passengers to the check.
                        int eco  = mission.Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.Eco).Sum(c => c.PassengersNumber);
                        int bus  = mission.Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.Business).Sum(c => c.PassengersNumber);
                        int fc   = mission.Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.First).Sum(c => c.PassengersNumber);

                        // Each class demand plus all higher-class demand is checked against its
                        // cumulative limit, e.g. 2 first, 4 business, 10 economy seats allow up to
                        // 6 business and first passengers and 16 in total.
                        return fc + bus + eco <= maxEco && fc + bus <= maxBus && fc <= maxFc;
                    }).ToList();
            }

            return missions;
        }

        public override void ComputeCanQuery()
        {
            // A query is allowed only when a base airport exists and, in specific-airport mode, a
            // target airport is chosen. Every other case sets CanQuery to false.
            if (_parent.BaseAirport != null)
            {
                if ((Direction == 2 && SpecificAirport != null) || Direction != 2)
                {
                    _parent.CanQuery = true;
                    return;
                }
            }
            _parent.CanQuery = false;
        }
    }
}
