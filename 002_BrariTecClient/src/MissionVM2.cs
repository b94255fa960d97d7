using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Telerik.Windows.Controls.Map;
using Telerik.Windows.Data;

namespace BrariTec.Client
{
    /// <summary>
    /// This view model covers one job in the jobs list. It builds the display text, pay and
    /// constraint summaries, the grouped legs and the map paths, and it handles take, abandon,
    /// regenerate, favourite and VA assignment actions.
    /// </summary>
    public class MissionVM2 : BaseViewModel
    {
        public VMMissions2 _mainViewModel;

        /// <summary>
        /// The job is open when CompanyId is null. Even then, an open job outsourced by the current
        /// company reads as a cancel action.
        /// </summary>
        public string MissionButtonDisplay
        {
            get
            {
                if (_mission.CompanyId == null)
                {
                    if (_mission.AssignedWork != null)
                    {
                        if (_mission.AssignedWork.AssignedFromCompanyId == GlobalData.Instance.CurrentCompany.Id)
                        {
                            return "Cancel";
                        }
                    }

                    if (_mission.Category == MissionCategory.Freelance)
                    {
                        return "Take this freelance job";
                    }

                    return "Add this job to my pending jobs";
                }

                if (_mission.CompanyId == GlobalData.Instance.CurrentCompany.Id)
                {
                    return "Abandon the job";
                }

                if (GlobalData.Instance.CurrentVA != null)
                {
                    if (_mission.CompanyId == GlobalData.Instance.CurrentVA.Id)
                    {
                        return "VA job";
                    }
                }

                return "Taken";
            }
        }

        /// <summary>
        /// Outside the open, not outsourced case, every branch uses the abandon image.
        /// </summary>
        public string MissionButtonDisplayImage
        {
            get
            {
                if (_mission.CompanyId == null)
                {
                    if (_mission.AssignedWork != null)
                    {
                        if (_mission.AssignedWork.AssignedFromCompanyId == GlobalData.Instance.CurrentCompany.Id)
                        {
                            return "/Views/Missions/Images/abandon.png";
                        }
                    }

                    if (_mission.Category == MissionCategory.Freelance)
                    {
                        return "/Views/Images/fly.png";
                    }

                    return "/Views/Missions/Images/take.png";
                }

                if (_mission.CompanyId == GlobalData.Instance.CurrentCompany.Id)
                {
                    return "/Views/Missions/Images/abandon.png";
                }

                if (GlobalData.Instance.CurrentVA != null)
                {
                    if (_mission.CompanyId == GlobalData.Instance.CurrentVA.Id)
                    {
                        return "/Views/Missions/Images/abandon.png";
                    }
                }
                return "/Views/Missions/Images/abandon.png";
            }
        }

        /// <summary>
        /// Only an open job that has not been outsourced by this company gets white text.
        /// </summary>
        public string MissionButtonColor
        {
            get
            {
                if (_mission.CompanyId == null)
                {
                    if (_mission.AssignedWork != null)
                    {
                        if (_mission.AssignedWork.AssignedFromCompanyId == GlobalData.Instance.CurrentCompany.Id)
                        {
                            return "Red";
                        }
                    }
                    return "White";
                }

                if (_mission.CompanyId == GlobalData.Instance.CurrentCompany.Id)
                {
                    return "Red";
                }

                if (GlobalData.Instance.CurrentVA != null)
                {
                    if (_mission.CompanyId == GlobalData.Instance.CurrentVA.Id)
                    {
                        return "Red";
                    }
                }
                return "Red";
            }
        }

        /// <summary>
        /// Only an open job that has not been outsourced by this company gets a green background.
        /// </summary>
        public Brush MissionButtonBackgroundColor
        {
            get
            {
                if (_mission.CompanyId == null)
                {
                    if (_mission.AssignedWork != null)
                    {
                        if (_mission.AssignedWork.AssignedFromCompanyId == GlobalData.Instance.CurrentCompany.Id)
                        {
                            return new SolidColorBrush(ConstPalette.AccentBackgroundColor);
                        }
                    }

                    return Brushes.Green;
                }

                if (_mission.CompanyId == GlobalData.Instance.CurrentCompany.Id)
                {
                    return new SolidColorBrush(ConstPalette.AccentBackgroundColor);
                }

                if (GlobalData.Instance.CurrentVA != null)
                {
                    if (_mission.CompanyId == GlobalData.Instance.CurrentVA.Id)
                    {
                        return new SolidColorBrush(ConstPalette.AccentBackgroundColor);
                    }
                }
                return new SolidColorBrush(ConstPalette.AccentBackgroundColor);
            }
        }

        private bool _canAssignToVAMember;
        public bool CanAssignToVAMember
        {
            get
            {
                return _canAssignToVAMember;
            }
            set
            {
                _canAssignToVAMember = value;
                OnPropertyChanged("CanAssignToVAMember");
            }
        }

        public string PenaltyTooltip
        {
            get;
            set;
        }

        private int _legsCount;
        public int LegsCount
        {
            get
            {
                return _legsCount;
            }
            set
            {
                _legsCount = value;
                OnPropertyChanged("LegsCount");
            }
        }

        public string FBOQueryColor
        {
            get;
            set;
        }

        public string FBOQueryDisplay
        {
            get;
            set;
        }

        public string RemaintingTimeColor
        {
            get
            {
                if (_mission.Category == MissionCategory.MainQuest)
                {
                    // Level missions are coloured as if three years remained, so they never show
                    // as urgent.
                    return Helper.RemaintingTimeColor(DateTime.UtcNow.AddYears(3), false);
                }

                return Helper.RemaintingTimeColor(_mission.ExpirationDate, false);
            }
        }

        public string RemainingTimeDisplay
        {
            get
            {
                if (_mission.ExpirationDate != null)
                {
                    var time = _mission.ExpirationDate.Value - DateTime.UtcNow;
                    var timeDisplay = Helper.ToReadableString(time);

                    // The expiration date is shown in UTC, followed by the readable time left.
                    return $"UTC {_mission.ExpirationDate.Value.ToLongDateString() + " " + _mission.ExpirationDate.Value.ToShortTimeString()} ({timeDisplay})";
                }
                else
                {
                    return "Never expires";
                }
            }
        }

        public string RemainingTimeDisplayShort
        {
            get;
            set;
        }

        public string ValuePerLbsPerDistanceDisplay
        {
            get
            {
                return _valuePerLbsPerDistanceDisplay;
            }
            set
            {
                _valuePerLbsPerDistanceDisplay = value;
                OnPropertyChanged("ValuePerLbsPerDistanceDisplay");
            }
        }


        private Mission _mission;
        private string _valuePerLbsPerDistanceDisplay;
        public Mission Mission
        {
            get
            {
                return _mission;
            }
            set
            {
                _mission = value;
                OnPropertyChanged("Mission");
            }
        }

        public bool IsHumanOnly
        {
            get
            {
                return _isHumanOnly;
            }
            set
            {
                _isHumanOnly = value;
                OnPropertyChanged("IsHumanOnly");
            }
        }

        public bool HasFragileCargo
        {
            get;
            set;
        }

        private double _weightCargos;
        public double WeightCargos
        {
            get
            {
                return _weightCargos;
            }
            set
            {
                _weightCargos = value;
                OnPropertyChanged("WeightCargos");
            }
        }

        private double _weightCharters;
        public double WeightCharters
        {
            get
            {
                return _weightCharters;
            }
            set
            {
                _weightCharters = value;
                OnPropertyChanged("WeightCharters");
            }
        }

        private int _passengersCharter;
        public int PassengersCharter
        {
            get
            {
                return _passengersCharter;
            }
            set
            {
                _passengersCharter = value;
                OnPropertyChanged("PassengersCharter");
            }
        }

        private int _airportMinSize;
        public int AirportMinSize
        {
            get
            {
                return _airportMinSize;
            }
            set
            {
                _airportMinSize = value;
                OnPropertyChanged("AirportMinSize");
            }
        }

        private string _containsATimeConstrainedImageSource;
        public string ContainsATimeConstrainedImageSource
        {
            get
            {
                return _containsATimeConstrainedImageSource;
            }
            set
            {
                _containsATimeConstrainedImageSource = value;
                OnPropertyChanged("ContainsATimeConstrainedImageSource");
            }
        }

        private bool _containsATimeConstrainedElement;
        public bool ContainsATimeConstrainedElement
        {
            get
            {
                return _containsATimeConstrainedElement;
            }
            set
            {
                _containsATimeConstrainedElement = value;
                OnPropertyChanged("ContainsATimeConstrainedElement");
            }
        }


        private bool _isFavorited;
        private bool _showFavoriteLoader;
        private bool _isRaceMission;
        private string _takeAndFlyMissionDisplay;
        private string _baseICAO;
        private string _mainICAO;
        private string _baseDescription;
        private string _mainDescription;
        private bool _isHumanOnly;

        public string BaseICAO
        {
            get
            {
                return _baseICAO;
            }
            set
            {
                _baseICAO = value;
                OnPropertyChanged("BaseICAO");
            }
        }

        public string MainICAO
        {
            get
            {
                return _mainICAO;
            }
            set
            {
                _mainICAO = value;
                OnPropertyChanged("MainICAO");
            }
        }

        public string BaseDescription
        {
            get
            {
                return _baseDescription;
            }
            set
            {
                _baseDescription = value;
                OnPropertyChanged("BaseDescription");
            }
        }

        public string MainDescription
        {
            get
            {
                return _mainDescription;
            }
            set
            {
                _mainDescription = value;
                OnPropertyChanged("MainDescription");
            }
        }

        public string ConstraintsDisplay
        {
            get;
            set;
        }

        public Guid Id
        {
            get;
            set;
        }

        public bool IsFavorited
        {
            get
            {
                return _isFavorited;
            }
            set
            {
                _isFavorited = value;
                OnPropertyChanged("IsFavorited");
            }
        }

        public bool ShowFavoriteLoader
        {
            get
            {
                return _showFavoriteLoader;
            }
            set
            {
                _showFavoriteLoader = value;
                OnPropertyChanged("ShowFavoriteLoader");
            }
        }

        public bool IsGrindMission
        {
            get;
            set;
        }

        public bool IsMyMission
        {
            get;
            set;
        }

        public bool IsMission
        {
            get;
            set;
        }

        public bool IsRaceMission
        {
            get
            {
                return _isRaceMission;
            }
            set
            {
                _isRaceMission = value;
                OnPropertyChanged("IsRaceMission");
            }
        }

        public string TakeAndFlyMissionDisplay
        {
            get
            {
                return _takeAndFlyMissionDisplay;
            }
            set
            {
                _takeAndFlyMissionDisplay = value;
                OnPropertyChanged("TakeAndFlyMissionDisplay");
            }
        }

        public string VABackgroundColor
        {
            get;
            set;
        }

        public int TotalWeight
        {
            get;
            set;
        }

        public bool CanFavorite
        {
            get;
            set;
        }

        public string MissionTypeImage
        {
            get;
            set;
        }

        public string SeatsDisplay
        {
            get;
            set;
        }

        public string ReputationDisplay
        {
            get;
            set;
        }

        public decimal ProfitPerNM
        {
            get;
            set;
        }

        public string ProfitPerNMTooltip
        {
            get;
            set;
        }

        public string PayTooltip
        {
            get;
            set;
        }

        public string WorkOrderDisplay
        {
            get;
            set;
        }

        public string MissionName
        {
            get;
            set;
        }

        public string IconText
        {
            get;
            set;
        }

        private VMMissionLeg _selectedLeg;
        public VMMissionLeg SelectedLeg
        {
            get
            {
                return _selectedLeg;
            }
            set
            {
                _selectedLeg = value;
                OnPropertyChanged("SelectedLeg");
            }
        }

        public string PayloadDescription
        {
            get;
            set;
        }

        public string PayloadDescriptionTooltip
        {
            get;
            set;
        }

        public string AssignedToVAMembersStr
        {
            get;
            set;
        }

        public bool CanAcceptOrDecline
        {
            get;
            set;
        }

        public string AcceptOrDeclineTooltip
        {
            get;
            set;
        }

        public Aircraft AircraftFreelance
        {
            get;
            set;
        }

        public AirportBoost ActiveLogisticCenterBoost
        {
            get;
            set;
        }

        public AirportBoost ActiveFBOBoost
        {
            get;
            set;
        }

        public AirportBoost ActiveFreelanceBoost
        {
            get;
            set;
        }

        private AircraftType _freelanceAircraftType;

        /// <summary>
        /// No main view model is set here, so map ellipses are skipped and the removal and
        /// selection forwarding do nothing.
        /// </summary>
        public MissionVM2(Mission mission)
        {
            CanFavorite = false;
            InitIntern(mission);
        }

        /// <summary>
        /// The freelance aircraft type must be stored before InitIntern runs, because InitIntern
        /// reads it.
        /// </summary>
        public MissionVM2(VMMissions2 mainVM, Mission mission, bool canFavorite, bool shouldNavigateBackOnTake = false,
            AircraftType freelanceAircraftType = null)
        {
            _freelanceAircraftType = freelanceAircraftType;
            _shouldNavigateBackOnTake = shouldNavigateBackOnTake;
            _mainViewModel = mainVM;
            CanFavorite = canFavorite;
            InitIntern(mission);
        }

        private void InitIntern(Mission mission)
        {
            Mission = mission;
            Id = mission.Id;

            CharterPOIs = new ObservableRangeCollection<VMCharterPOI>();
            RaceWaypoints = new ObservableRangeCollection<VMRaceWaypoint>();
            CharterPOIEllipses = new ObservableRangeCollection<object>();
            MapDepartureVMs = new ObservableCollection<VMMissionLeg>();
            Incidents = new ObservableRangeCollection<VMIncident>();
            Locations = new List<Location>();

            // The freelance aircraft is looked up among the player's aircraft. If none is found
            // but a type was passed in, a placeholder Aircraft carrying only that type is used, so
            // its Id is left at its default.
            AircraftFreelance = GlobalData.Instance.Aircrafts.FirstOrDefault(a => a.Aircraft.Id == Mission.FreelanceAircraftId)
                ?.Aircraft;

            if (AircraftFreelance == null && _freelanceAircraftType != null)
            {
                AircraftFreelance = new Aircraft()
                {
                    AircraftType = _freelanceAircraftType
                };
            }

            IsFavorited = mission.IsFavorited;
            // HumanOnly items do not count for a freelance job nobody has taken yet. They apply
            // once it belongs to a company, or for any other category.
            IsHumanOnly = (mission.Cargos.Any(c => c.HumanOnly)
                           || mission.Charters.Any(c => c.HumanOnly)) && (mission.Category != MissionCategory.Freelance || mission.CompanyId != null);

            IsGrindMission = mission.Category == MissionCategory.Grind;
            IsMyMission = _mission.State == MissionState.Accepted;
            IsMission = mission.Category == MissionCategory.MainQuest;
            IsRaceMission = mission.Race != null;

            // The logistic center boost is only looked up for grind jobs that did not come from an
            // FBO query. Query jobs get the FBO boost below instead.
            if (IsGrindMission)
            {
                if (mission.FBOLogisticQueryId == null)
                {
                    ActiveLogisticCenterBoost = MissionsBusiness.GetBestLogisticCenterBoost(mission);
                }
            }

            if (mission.FBOLogisticQueryId != null)
            {
                ActiveFBOBoost =
                    LocalAirportsCache.Instance.GetBoost(mission.BaseAirportId, AirportBoostShortId.FBO);
            }

            // For freelance jobs, the best boost is searched across every departure and
            // destination of all cargos and charters. Duplicate and null ids are passed through as
            // they are.
            if (mission.Category == MissionCategory.Freelance)
            {
                var airports = new List<Guid?>();
                airports.AddRange(mission.Cargos.SelectMany(c => new List<Guid?> { c.DepartureAirportId, c.DestinationAirportId }));
                airports.AddRange(mission.Charters.SelectMany(c => new List<Guid?> { c.DepartureAirportId, c.DestinationAirportId }));
                ActiveFreelanceBoost = LocalAirportsCache.Instance.GetBestBoost(airports, AirportBoostShortId.FreelanceRoute);
            }

            // The name adds the first five characters of the job Id. For example, Id "3f2a9c1e-…"
            // gives "Description (3f2a9)".
            MissionName = mission.Description + " (" + mission.Id.ToString().Substring(0, 5) + ")";
            PayloadDescription = "";
            var descriptions = new List<string>();

            if (mission.Cargos != null && mission.Cargos.Count > 0)
            {
                descriptions.AddRange(mission.Cargos.Select(c => c.Description));
            }

            if (mission.Charters != null && mission.Charters.Count > 0)
            {
                descriptions.AddRange(mission.Charters.Select(c => c.Description));
            }

            if (descriptions.Count > 0)
            {
                PayloadDescription = string.Join(", ", descriptions);
                PayloadDescriptionTooltip = string.Join("\r\n", descriptions);
            }

            TransportToRaceStartCommand = new BaseCommand(TransportToRaceStart);

            if (mission.ReputationImpact > 0)
            {
                // P2 formats the fraction as a percentage. For example, 0.015 shows as "1.50 %".
                // Zero or negative impact leaves the display null.
                ReputationDisplay = string.Format("{0:P2}", mission.ReputationImpact);
            }

            CanAssignToVAMember = VABusiness.ComputeCanAssignToVAMember(mission);

            if (mission.FBOLogisticQuery != null)
            {
                FBOQueryColor = VMFBOLogisticQuery.GetOrderColor(mission.FBOLogisticQuery.Order);
                // Order starts at zero, while the label starts at one: Order 0 shows "Q1".
                FBOQueryDisplay = string.Format("Q{0}", mission.FBOLogisticQuery.Order + 1);
            }
            if (Mission.ExpirationDate != null)
            {
                var t = Mission.ExpirationDate.Value - DateTime.UtcNow;
                // Hours are rounded to whole numbers and go negative once the job has expired. For
                // example, 5.6 hours left shows "6h".
                RemainingTimeDisplayShort = string.Format("{0:N0}h", t.TotalHours);
            }

            TotalWeight = 0;
            if (mission.Cargos != null && mission.Cargos.Count > 0)
            {
                TotalWeight += (int)mission.Cargos.Sum(c => c.Weight);
                HasFragileCargo = mission.Cargos.Any(c => c.MaxGForce != null || c.MaxBank != null || c.MaxPitch != null);
            }

            var economyPaxCount = 0;
            var businessPaxCount = 0;
            var firstPaxCount = 0;
            if (mission.Charters != null && mission.Charters.Count > 0)
            {
                economyPaxCount = mission.Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.Eco).Sum(c => c.PassengersNumber);
                businessPaxCount = mission.Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.Business).Sum(c => c.PassengersNumber);
                firstPaxCount = mission.Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.First).Sum(c => c.PassengersNumber);

                if (!HasFragileCargo)
                {
                    HasFragileCargo = mission.Charters.Any(c => c.MaxGForce != null || c.MaxBank != null || c.MaxPitch != null);
                }
            }

            if (mission.Charters != null)
            {
                // Passengers attached to incidents are counted as economy seats, whatever their
                // seat class.
                economyPaxCount += mission.Charters.Where(c => c.Incident != null).Select(c => c.Incident).Sum(i => i.PAXCount);
            }

            if (mission.Cargos != null)
            {
                economyPaxCount += mission.Cargos.Where(c => c.Incident != null).Select(c => c.Incident).Sum(i => i.PAXCount);
            }

            if (economyPaxCount + businessPaxCount + firstPaxCount > 0)
            {
                SeatsDisplay = string.Format("{0}/{1}/{2}", economyPaxCount, businessPaxCount, firstPaxCount);
            }

            // Each passenger adds a fixed 190 to the weight. Passengers from incidents are
            // included because they were already added to the economy count. For example, 3
            // economy, 1 business and 0 first passengers add 4 × 190 = 760 to the cargo weight.
            TotalWeight += (int)((economyPaxCount + businessPaxCount + firstPaxCount) * BrariTec.SharedBusiness.Constants.STANDARD_PASSENGER_WEIGHT);

            if (mission.Category == MissionCategory.Freelance)
            {
                // For freelance jobs the stored value is divided by 1000 here, and the tooltips
                // multiply it back by 1000. The tooltip therefore shows the raw value. For
                // example, 1.5 stores 0.0015 and displays "1.50 X average AI pilot wage".
                ProfitPerNM = System.Convert.ToDecimal(mission.ValuePerLbsPerDistance / 1000);
                PayTooltip = $"{ProfitPerNM * 1000:N2} X average AI pilot wage";
                ProfitPerNMTooltip = $"{ProfitPerNM * 1000:N2} X average AI pilot wage";

                if (mission.PayAirportBoostBonus != null)
                {
                    PayTooltip += $", {Mission.PayAirportBoostBonusDescription}: {Mission.PayAirportBoostBonus:N2} Cr.";
                }
            }
            else
            {
                PayTooltip = $"Base Pay: {Mission.Pay:N2}";

                if (Mission.PayLastMinuteBonus != null)
                {
                    PayTooltip += $", Last Minute Bonus: {Mission.PayLastMinuteBonus:N2}";
                }

                if (mission.PayCompanyBonus != null)
                {
                    PayTooltip += $", Company Bonus: {Mission.PayCompanyBonus:N2}";
                }

                if (mission.PayAirportBoostBonus != null)
                {
                    PayTooltip += $", {Mission.PayAirportBoostBonusDescription}: {Mission.PayAirportBoostBonus:N2}";
                }

                if (mission.ValuePerLbsPerDistance > 0)
                {
                    // For other jobs the value is kept as is, and the tooltip scales it to 1000
                    // lbs. For example, 0.0025 displays "2.50 CR per 1000 lbs per NM".
                    ProfitPerNM = System.Convert.ToDecimal(mission.ValuePerLbsPerDistance);
                    ProfitPerNMTooltip = $"{ProfitPerNM * 1000:N2} CR per 1000 lbs per NM";
                }
                else
                {
                    PayTooltip += $", Value Per 1000Lbs Per NM: {ProfitPerNM * 1000:N2}";
                }
            }

            if (mission.Category == MissionCategory.MainQuest && mission.Description.Contains("Level"))
            {
                // The icon text is the second space-separated word. For example, "Level 3 mission"
                // gives "3". A description that contains "Level" must therefore have at least two
                // words.
                IconText = mission.Description.Split(new char[] { ' ' })[1];
            }

            VABackgroundColor = VABusiness.GetColor(mission.CompanyId);

            AssignedToVAMembers = new ObservableRangeCollection<VAMember>();
            CargoOrCharterPaths = new ObservableRangeCollection<PathData>();
            Legs = new ObservableCollection<VMMissionLeg>();
            MapDestinationVMs = new ObservableCollection<MapDestinationVM2>();

            AcceptOrDeclineMissionCommand = new BaseCommand(() => { AcceptOrDeclineMission(); });

            TakeAndFlyMissionCommand = new BaseCommand(TakeAndFlyMission);

            ToggleFavoriteCommand = new BaseCommand(ToggleFavorite);

            NavigateToAircraftFreelanceCommand = new BaseCommand(NavigateToAircraftFreelance);

            // LoadLegs must run first: trip paths, VA member assignment and the time constraint
            // used further down all read what it fills in.
            LoadLegs();
            InitializeTripParts();

            ComputeAssignedToVAMembers();

            // Legs outsourced to this job are reassigned by work Id. Otherwise they are reassigned
            // by job Id.
            AssignToVAMemberCommand = new BaseCommand(() =>
            {
                if (mission.AssignedWork != null)
                {
                    VABusiness.SelectAssignToVAMember(Legs, null, null, null, mission.AssignedWork.Id);
                    return;
                }
                VABusiness.SelectAssignToVAMember(Legs, mission.Id, null, null, null);
            });

            var base_airport = LocalAirportsCache.Instance.GetAirport(_mission.BaseAirportId);
            var main_airport = LocalAirportsCache.Instance.GetAirport(_mission.MainAirportId);

            OpenMainAirportDetailsCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToAirport(_mission.MainAirportId);
            });

            OpenBaseAirportDetailsCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToAirport(_mission.BaseAirportId);
            });

            if (base_airport != null)
            {
                BaseICAO = base_airport.ICAO;
                BaseDescription = string.Format("{0} (Size {1})", Helper.ToTitleCase(base_airport.Name), base_airport.Size);
            }

            if (main_airport != null)
            {
                MainICAO = main_airport.ICAO;
                MainDescription = string.Format("{0} (Size {1})", Helper.ToTitleCase(main_airport.Name), main_airport.Size);
            }

            // The order of these branches matters. Regular route and race jobs are locked first.
            // Next come jobs this company outsourced, then its own jobs, then open jobs, then VA
            // jobs.
            if (_mission.RegularRouteFlightId != null)
            {
                CanAcceptOrDecline = false;
                AcceptOrDeclineTooltip = "You cannot abandon a Regular Route job";
            }
            else if (IsRaceMission)
            {
                CanAcceptOrDecline = false;
                AcceptOrDeclineTooltip = null;
            }
            else if (_mission.AssignedWork != null && _mission.AssignedWork.AssignedFromCompanyId == GlobalData.Instance.CurrentCompany.Id)
            {
                // An outsourced job can still be cancelled only while nobody has picked it up.
                if (_mission.AssignedWork.AssignedToCompanyId == null)
                {
                    CanAcceptOrDecline = true;
                }
                else
                {
                    CanAcceptOrDecline = false;
                    AcceptOrDeclineTooltip = "This is your outsourced job.";
                }
            }
            else if (_mission.CompanyId != null && (_mission.CompanyId == GlobalData.Instance.CurrentCompany.Id))
            {
                // A job that has already been paid can no longer be abandoned.
                if (_mission.PaidDate != null)
                {
                    CanAcceptOrDecline = false;
                }
                else
                {
                    if (_mission.AssignedWork != null)
                    {
                        CanAcceptOrDecline = true;
                    }
                    else if (_mission.Category == MissionCategory.MainQuest)
                    {
                        CanAcceptOrDecline = true;
                    }
                    else
                    {
                        CanAcceptOrDecline = true;
                    }
                }
            }
            else if (_mission.CompanyId == null)
            {
                if (!_mission.CanAccess)
                {
                    CanAcceptOrDecline = false;
                    AcceptOrDeclineTooltip = _mission.CanAccessDisplay;
                }
                else
                {
                    CanAcceptOrDecline = true;
                }
            }
            else if (GlobalData.Instance.CurrentVA != null && _mission.CompanyId == GlobalData.Instance.CurrentVA.Id)
            {
                CanAcceptOrDecline = false;
                AcceptOrDeclineTooltip = "This job is provided by your VA";
            }
            else
            {
                CanAcceptOrDecline = false;
                AcceptOrDeclineTooltip = "Error 2342 : This is not your mission";
            }

            if (mission.Penality > 0)
            {
                // The maximum penalty shown is five times the stored penalty. For example, a
                // Penality of 120 shows "Max Penalty: 600.00Cr".
                PenaltyTooltip = string.Format("If job is delivered too late. Max Penalty: {0:N2}Cr", mission.Penality * 5.0M);
            }

            if (mission.Category == MissionCategory.MainQuest)
            {
                MissionTypeImage = $"/Views/Images/MissionTypes/LEVEL_MISSION.png";
            }
            else if (mission.Tour != null)
            {
                if (mission.MissionType.ShortName == "SIGHT_SEEING")
                {
                    // A tour without a short name uses its own icon URL instead of a bundled
                    // image.
                    if (mission.Tour.ShortName == null)
                        MissionTypeImage = mission.Tour.IconUrl;
                    else
                        MissionTypeImage = $"/Views/Images/MissionTypes/Tours/{mission.Tour.ShortName}_SIGHT_SEEING.png";
                }
                else
                {
                    if (mission.Tour.ShortName == null)
                    {
                        MissionTypeImage = mission.Tour.IconUrl;
                    }
                    else
                        MissionTypeImage = $"/Views/Images/MissionTypes/Tours/{mission.Tour.ShortName}.png";
                }
            }
            else
            {
                // A fighter tour with an altitude limit takes this icon even when the job also
                // comes from an FBO query.
                if (mission.MissionType.ShortName == "FIGHTER_TOUR" && mission.Charters.Any(c => c.MaxAltitudeInFeet != null))
                {
                    MissionTypeImage = $"/Views/Images/MissionTypes/FIGHTER_TOUR_LOW_FLY.png";
                }
                else if (mission.FBOLogisticQueryId != null)
                {
                    MissionTypeImage = $"/Views/Images/MissionTypes/FBO_QUERY.png";
                }
                else if (mission.MissionType.ShortName == "RESCUE")
                {
                    // A rescue job is expected to carry an incident on a cargo or, failing that,
                    // on a charter.
                    var incident = mission.Cargos.FirstOrDefault(c => c.Incident != null)?.Incident ??
                                   mission.Charters.FirstOrDefault(c => c.Incident != null)?.Incident;

                    if (incident.IsExactLocationKnown)
                    {
                        MissionTypeImage =
                            $"/Views/Images/MissionTypes/RESCUE_{incident.IncidentType.ToString().ToUpper()}.png";

                    }
                    else
                    {
                        MissionTypeImage =
                            $"/Views/Images/MissionTypes/RESCUE_{incident.IncidentType.ToString().ToUpper()}_WITH_SEARCH.png";
                    }
                }
                else if (mission.MissionType.ShortName == "UNDERCOVER")
                {
                    var incident = mission.Cargos.FirstOrDefault(c => c.Incident != null)?.Incident;
                    if (incident != null)
                    {
                        if (incident.IsExactLocationKnown)
                        {
                            MissionTypeImage = $"/Views/Images/MissionTypes/UNDERCOVER_PICK_PAX.png";
                        }
                        else
                        {
                            MissionTypeImage = $"/Views/Images/MissionTypes/UNDERCOVER_PICK_PAX_WITH_SEARCH.png";
                        }
                    }
                    else
                    {
                        // An undercover job with no cargo incident is expected to have one on a
                        // charter. That case uses the drop-passenger icons.
                        incident = mission.Charters.FirstOrDefault(c => c.Incident != null)?.Incident;

                        if (incident.IsExactLocationKnown)
                        {
                            MissionTypeImage = $"/Views/Images/MissionTypes/UNDERCOVER_DROP_PAX.png";
                        }
                        else
                        {
                            MissionTypeImage = $"/Views/Images/MissionTypes/UNDERCOVER_DROP_PAX_WITH_SEARCH.png";
                        }
                    }
                }
                else if (mission.MissionType.ShortName != null && mission.MissionType.ShortName.StartsWith("HALLOWEEN"))
                {
                    MissionTypeImage = VMWorldEventHalloweenProgress.GetIconPath(mission.MissionType.ShortName);
                }
                else
                {
                    MissionTypeImage = $"/Views/Images/MissionTypes/{mission.MissionType.ShortName}.png";
                }

            }

            DetailCommand = new BaseCommand(() =>
            {
                Navigation.NavigateToMission(Mission.Id);
            });

            RegenerateMissionCommand = new BaseCommand(RegenerateMission);

            var constraints = new List<string>();

            if (HasFragileCargo)
            {
                constraints.Add("Fragile");
            }

            if (IsHumanOnly)
            {
                constraints.Add("No AI Pilot");
            }

            // This flag is set by LoadLegs, which runs earlier in this method.
            if (ContainsATimeConstrainedElement)
            {
                constraints.Add("Time Constrained");
            }

            if (constraints.Count == 0)
            {
                ConstraintsDisplay = "None";
            }
            else
            {
                // Constraints are listed alphabetically, so the order does not depend on which
                // checks matched.
                ConstraintsDisplay = string.Join(", ", constraints.OrderBy(c => c));
            }

            if (_mission.CompanyId == null)
            {
                // Take and Fly is only offered for glider sightseeing jobs that nobody has taken
                // yet.
                if (_mission.MissionType?.ShortName == "GLIDER_SIGHTSEEING")
                {
                    TakeAndFlyMissionDisplay = "Take and Fly";
                }
            }

            Init();
        }

        private void NavigateToAircraftFreelance()
        {
            Navigation.NavigateToAircrafts(false, AircraftFreelance?.Id);
        }

        public BaseCommand DetailCommand
        {
            get;
            set;
        }

        private void TransportToRaceStart()
        {
            Navigation.NavigateToUseRaceTravelToken(Mission.Race);
        }

        public BaseCommand ToggleFavoriteCommand
        {
            get;
            set;
        }

        public BaseCommand RegenerateMissionCommand
        {
            get;
            set;
        }

        public ObservableCollection<VMMissionLeg> Legs
        {
            get;
            set;
        }

        public ObservableRangeCollection<VAMember> AssignedToVAMembers
        {
            get;
            set;
        }
         
        public BaseCommand AssignToVAMemberCommand
        {
            get;
            set;
        }

        public BaseCommand TransportToRaceStartCommand
        {
            get;
            set;
        }

        public BaseCommand AcceptOrDeclineMissionCommand
        {
            get;
            set;
        }

        public ObservableRangeCollection<PathData> CargoOrCharterPaths
        {
            get;
            set;
        }

        public ObservableRangeCollection<VMCharterPOI> CharterPOIs
        {
            get;
            set;
        }

        public ObservableRangeCollection<object> CharterPOIEllipses
        {
            get;
            set;
        }

        public ObservableRangeCollection<VMRaceWaypoint> RaceWaypoints
        {
            get;
            set;
        }

        public ObservableRangeCollection<VMIncident> Incidents
        {
            get;
            set;
        }

        public ObservableCollection<VMMissionLeg> MapDepartureVMs
        {
            get;
            set;
        }

        public ObservableCollection<MapDestinationVM2> MapDestinationVMs
        {
            get;
            set;
        }

        public List<Location> Locations
        {
            get;
            set;
        }

        public BaseCommand OpenMainAirportDetailsCommand
        {
            get;
            set;
        }

        public BaseCommand OpenBaseAirportDetailsCommand
        {
            get;
            set;
        }

        public BaseCommand TakeAndFlyMissionCommand
        {
            get;
            set;
        }

        public BaseCommand NavigateToAircraftFreelanceCommand
        {
            get;
            set;
        }

        public void ComputeAssignedToVAMembers()
        {
            var members = new List<VAMember>();

            // Members are kept unique by Id, even when several legs share the same member.
            foreach (var cargo in Legs)
            {
                if (cargo.AssignedToVAMember != null)
                {
                    if (!members.Any(m => m.Id == cargo.AssignedToVAMember.Id))
                    {
                        members.Add(cargo.AssignedToVAMember);
                    }
                }
            }

            // The airline codes are sorted and joined with commas and no spaces.
            AssignedToVAMembersStr = string.Join(",", members.Select(m => m.Company.AirlineCode).OrderBy(m => m));

            // The observable collection is refilled on the UI thread, while the string above is
            // set on the calling thread.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                AssignedToVAMembers.Clear();
                AssignedToVAMembers.AddRange(members.OrderBy(m => m.Company.AirlineCode));
            });
        }

        private void ComputeLegsStatus()
        {
            // The first undelivered leg, in LegIndex order, is the current one. It shows as in
            // progress only once the job has been taken. Before that it shows as pending like the
            // rest.
            var currentLeg = Legs.FirstOrDefault(l => !l.IsDelivered);
            var indexNext = 0;
            if (currentLeg != null)
            {
                indexNext = Legs.IndexOf(currentLeg);
            }

            foreach (var leg in Legs)
            {
                if (leg == currentLeg)
                {
                    if (Mission.TakenDate != null)
                    {
                        currentLeg.SetStatusInProgress();
                        continue;
                    }
                }

                if (leg.IsDelivered)
                {
                    leg.SetStatusCompleted();
                }
                else
                {
                    leg.SetStatusPending();
                }
            }
        }

        private void RegenerateMission()
        {
            bool val = false;

            // This flag is static and shared by every job. It is only set after a successful
            // regeneration, so the confirmation keeps appearing until one succeeds.
            if (VMMissions2.REGENERATE_LEVEL_MISSION_WARNING_SHOWN)
            {
                val = true;
            }
            else
            {
                val = MessageBox.Show(Application.Current.MainWindow,
                   "Are you sure you want to regenerate this level mission ?" +
                   "\r\nAll progression within this mission will be lost." +
                   "\r\nThe mission will be scaled for the target aircraft set in the Global Settings page." +
                   "\r\nFor some legs, you may need several refuel stop to reach the destination.", "BrariTec", MessageBoxButton.OKCancel) == MessageBoxResult.OK;
            }

            if (val)
            {
                Async.Run(() =>
                {
                    var result = GlobalData.Instance.SoapClient.RegenerateLevelMission(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Mission.Id);

                    if (result.IsOk)
                    {
                        // After a regeneration the whole list is reloaded rather than only this
                        // item.
                        _mainViewModel.Init();
                        VMMissions2.REGENERATE_LEVEL_MISSION_WARNING_SHOWN = true;
                    }
                    else
                    {
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, result.Message, "BrariTec");
                        });
                    }
                }, "Gathering data, please wait...");
            }
        }

        private void ToggleFavorite()
        {
            if (CanFavorite)
            {
                // The flag is flipped before the server call so the star changes immediately. The
                // loader is shown while the call runs.
                IsFavorited = !IsFavorited;
                var thread = new ThreadCatch(() =>
                {
                    ShowFavoriteLoader = true;
                    if (IsFavorited)
                    {
                        GlobalData.Instance.SoapClient.FavoritesAdd(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _mission);
                    }
                    else
                    {
                        GlobalData.Instance.SoapClient.FavoritesRemove(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _mission.Id);
                    }
                    ShowFavoriteLoader = false;
                });
                thread.Start();
            }
        }

        /// <summary>
        /// This rebuilds the legs and the map markers from the job's cargos and charters.
        /// CharterPOIs, Incidents, RaceWaypoints and Locations are not cleared here, so calling it
        /// again adds to them.
        /// </summary>
        public void LoadLegs()
        {
            Legs.Clear();
            MapDestinationVMs.Clear();
            MapDepartureVMs.Clear();
            WeightCargos = 0;
            WeightCharters = 0;
            PassengersCharter = 0;

            // AirportMinSize starts at 5 and can only go down. Destinations larger than 5, or
            // unknown destinations, never change it.
            AirportMinSize = 5;
            ContainsATimeConstrainedElement = false;
            // MaxValue is the starting point for finding the earliest available time. It is only
            // read when at least one item has a time, so it never reaches the image lookup.
            var timeConstrainedMinDate = DateTime.MaxValue;
            var nbItems = 0;

            List<VMMissionLeg> legs = new List<VMMissionLeg>();

            if (_mission.Cargos != null)
            {
                nbItems += _mission.Cargos.Count;

                foreach (var cargo in _mission.Cargos)
                {
                    // Cargos for which IsSimilar holds share one leg. The first cargo creates the
                    // leg and supplies its airports, aircraft, time, assignment and LegIndex.
                    var leg = legs.FirstOrDefault(l => l.IsSimilar(cargo));

                    if (leg == null)
                    {
                        leg = new VMMissionLeg(this, _mission, cargo.DepartureAirport, cargo.CurrentAirport, cargo.DestinationAirport, cargo.CurrentAircraft, cargo.CargoAvailableTime, cargo.AssignedToVAMember, cargo.AssignedWork, cargo.HumanOnly);
                        leg.LegIndex = cargo.LegIndex;
                        legs.Add(leg);
                    }

                    leg.AddCargo(cargo);
                    if (cargo.CargoAvailableTime != null)
                    {
                        ContainsATimeConstrainedElement = true;
                        if (cargo.CargoAvailableTime.Value < timeConstrainedMinDate)
                        {
                            timeConstrainedMinDate = cargo.CargoAvailableTime.Value;
                        }
                    }

                    // Only items not yet at their destination appear on the map. Race cargo
                    // appears even when it is already there.
                    if (cargo.CurrentAirportId != cargo.DestinationAirportId || cargo.RaceId != null)
                    {
                        if (leg.Airport != null)
                        {
                            var destination = MapDestinationVMs.FirstOrDefault(d => d.Airport.Id == leg.Airport.Id);
                            if (destination == null)
                            {
                                destination = new MapDestinationVM2(leg.Airport);
                                MapDestinationVMs.Add(destination);
                            }
                            destination.AddCargo(cargo);
                        }

                        if (!MapDepartureVMs.Contains(leg))
                        {
                            MapDepartureVMs.Add(leg);
                        }
                    }

                    if (cargo.CharterPOIMappings != null && cargo.CharterPOIMappings.Count > 0)
                    {
                        // Select is lazy, so every enumeration of poivms builds new VMCharterPOI
                        // objects. The items in CharterPOIs, the locations and the objects that
                        // get ellipses on the UI thread are separate instances.
                        var poivms = cargo.CharterPOIMappings.Select(c => new VMCharterPOI(c, cargo));

                        CharterPOIs.AddRange(poivms);
                        Locations.AddRange(poivms.Select(p => p.Location));

                        // The map ellipses are built on the UI thread and only when a main view
                        // model with a map is present. The single-argument constructor never sets
                        // it, so its jobs get no ellipses.
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            if (_mainViewModel != null)
                            {
                                foreach (var p in poivms)
                                {
                                    p.GenerateMapEllipse(_mainViewModel.Map);
                                    CharterPOIEllipses.Add(p.MapEllipse);
                                }
                            }
                        });
                    }

                    if (cargo.Incident != null)
                    {
                        var i = VMIncident.FromCargo(cargo, null);
                        Incidents.Add(i);
                        Locations.Add(i.Location);
                    }

                    if (cargo.Race != null && cargo.Race.Waypoints != null)
                    {
                        var r = new VMRace(cargo);
                        RaceWaypoints.AddRange(r.Waypoints);
                        Locations.AddRange(r.Waypoints.Select(w => w.Location));
                    }

                    WeightCargos += cargo.Weight;
                    if (cargo.DestinationAirport != null && cargo.DestinationAirport.Size < AirportMinSize)
                    {
                        AirportMinSize = cargo.DestinationAirport.Size;
                    }
                }
            }

            if (_mission.Charters != null)
            {
                nbItems += _mission.Charters.Count;

                foreach (var charter in _mission.Charters)
                {
                    // Charters are grouped into existing legs the same way. A charter can join a
                    // leg that a cargo created.
                    var leg = legs.FirstOrDefault(l => l.IsSimilar(charter));

                    if (leg == null)
                    {
                        leg = new VMMissionLeg(this, _mission, charter.DepartureAirport, charter.CurrentAirport, charter.DestinationAirport, charter.CurrentAircraft, charter.CharterAvailableTime, charter.AssignedToVAMember, charter.AssignedWork, charter.HumanOnly);
                        leg.LegIndex = charter.LegIndex;
                        legs.Add(leg);
                    }

                    leg.AddCharter(charter);

                    if (charter.CharterAvailableTime != null)
                    {
                        ContainsATimeConstrainedElement = true;
                        if (charter.CharterAvailableTime.Value < timeConstrainedMinDate)
                        {
                            timeConstrainedMinDate = charter.CharterAvailableTime.Value;
                        }
                    }

                    // Charters have no race exception: a charter already at its destination is
                    // left off the map.
                    if (charter.CurrentAirportId != charter.DestinationAirportId)
                    {
                        if (leg.Airport != null)
                        {
                            var destination = MapDestinationVMs.FirstOrDefault(d => d.Airport.Id == leg.Airport.Id);
                            if (destination == null)
                            {
                                destination = new MapDestinationVM2(leg.Airport);
                                MapDestinationVMs.Add(destination);
                            }
                            destination.AddCharter(charter);
                        }

                        if (!MapDepartureVMs.Contains(leg))
                        {
                            MapDepartureVMs.Add(leg);
                        }
                    }

                    if (charter.CharterPOIMappings != null && charter.CharterPOIMappings.Count > 0)
                    {
                        // The same lazy enumeration applies here, so each pass over poivms builds
                        // fresh VMCharterPOI objects.
                        var poivms = charter.CharterPOIMappings.Select(c => new VMCharterPOI(c, charter));

                        CharterPOIs.AddRange(poivms);
                        Locations.AddRange(poivms.Select(p => p.Location));

                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            if (_mainViewModel != null)
                            {
                                foreach (var p in poivms)
                                {
                                    p.GenerateMapEllipse(_mainViewModel.Map);
                                    CharterPOIEllipses.Add(p.MapEllipse);
                                }
                            }
                        });
                    }

                    if (charter.Incident != null)
                    {
                        var i = VMIncident.FromCharter(charter, null);
                        Incidents.Add(i);
                        Locations.Add(i.Location);
                    }

                    PassengersCharter += charter.PassengersNumber;
                    if (charter.DestinationAirport != null && charter.DestinationAirport.Size < AirportMinSize)
                    {
                        AirportMinSize = charter.DestinationAirport.Size;
                    }
                }
            }

            if (ContainsATimeConstrainedElement)
            {
                ContainsATimeConstrainedImageSource = VMMissionLeg.GetAvailableTimeImageSource(timeConstrainedMinDate);
            }
            else
            {
                ContainsATimeConstrainedImageSource = "/Views/Images/empty.png";
            }

            // Legs are built in the local list and only published to Legs in LegIndex order, after
            // InitIntern. Each leg also adds both its endpoints to Locations.
            foreach (var leg in legs.OrderBy(l => l.LegIndex))
            {
                leg.InitIntern();
                Legs.Add(leg);
                Locations.Add(leg.TelerikLocation);
                Locations.Add(leg.DestinationLocation);
            }

            ComputeLegsStatus();
            // Work orders are joined with "\r", empty ones are skipped, and duplicates across legs
            // appear once.
            WorkOrderDisplay = string.Join("\r", legs.Where(l => string.IsNullOrEmpty(l.WorkOrderDisplay) == false).Select(l => l.WorkOrderDisplay).Distinct());

            foreach (var d in MapDestinationVMs)
            {
                d.InitTooltip();
            }

            // The value is shown with seven decimals, followed by the total distance rounded to
            // whole NM.
            ValuePerLbsPerDistanceDisplay = $"{_mission.ValuePerLbsPerDistance:N7} {_mission.TotalDistance:N0} NM";
            // Charter weight uses the same 190 per passenger as TotalWeight. For example, 12
            // passengers give 2280.
            WeightCharters = PassengersCharter * BrariTec.SharedBusiness.Constants.STANDARD_PASSENGER_WEIGHT;

            // When the job has points of interest, the count shown is the number of those points
            // rather than the number of grouped legs.
            if (CharterPOIs.Count > 0)
            {
                LegsCount = CharterPOIs.Count;
            }
            else
            {
                LegsCount = Legs.Count;
            }
        }


        private void TakeAndFlyMission()
        {
            AcceptOrDeclineMission(_ =>
            {
                // This requires a main view model with a selected glider. The flight is prepared
                // with all of the job's cargos and charters.
                Navigation.NavigateToAircraftPrepare(_mainViewModel.VMMission2MissionTypeFilters.GliderFilter.SelectedGlider.Id, false,
                    _mission.Cargos, _mission.Charters);
            });
        }

        private bool _shouldNavigateBackOnTake;

        public void AcceptOrDeclineMission(Action<bool> callback = null)
        {
            // An Open job is accepted, except when this company outsourced it. Any other state
            // leads to abandoning it.
            if (_mission.State == MissionState.Open) // Accept the mission
            {
                if (_mission.AssignedWork != null)
                {
                    // An open job that this company outsourced can only be cancelled here. The
                    // method returns without accepting it.
                    if (_mission.AssignedWork.AssignedFromCompanyId == GlobalData.Instance.CurrentCompany.Id)
                    {
                        var outsource =
                            MessageBox.Show(Application.Current.MainWindow, "Cancel this outsourced job ?",
                                "Outsourced job", MessageBoxButton.YesNo);

                        if (outsource == MessageBoxResult.Yes)
                        {
                            Async.Run(() =>
                            {
                                var result = GlobalData.Instance.SoapClient.CancelOutsourceMission(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _mission.AssignedWork.Id);
                                ViewModelBase.InvokeOnUIThread(() =>
                                {
                                    MessageBox.Show(result.Message);
                                    _mainViewModel?.RemoveMissionFromDisplay(this);
                                });
                            }, "Cancelling outsourced job...");
                        }

                        return;
                    }
                }

                Async.Run(() =>
                {
                    if (_mission.AssignedWork != null)
                    {
                        var result = GlobalData.Instance.SoapClient.AcceptOutsourceMission(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _mission.AssignedWork.Id);

                        if (result == false)
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "This job is not available anymore.");
                            });
                        }
                        else
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                _mainViewModel?.RemoveMissionFromDisplay(this);
                            });
                        }
                    }
                    else if (_mission.Category == MissionCategory.Freelance)
                    {
                        // Accepting a freelance job uses the aircraft type given to the
                        // constructor.
                        var result = GlobalData.Instance.SoapClient.AcceptFreelanceJob(AccessParams, Mission, CurrentCompany.Id, _freelanceAircraftType.Id, _mission.BaseAirportId);

                        if (!result.IsOk)
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, result.Message);
                            });
                        }
                        else
                        {
                            var aircraft = result.Content;
                            GlobalData.Instance.AddGlobalAircraft(aircraft);

                            var cargos = _mission.Cargos;
                            var charters = _mission.Charters;

                            // When legs exist, the freelance flight is prepared with the first
                            // leg's cargos and charters instead of all of them.
                            var leg = Legs.FirstOrDefault();
                            if (leg != null)
                            {
                                cargos = leg.Cargos;
                                charters = leg.Charters;
                            }

                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                _mainViewModel?.RemoveMissionFromDisplay(this);

                                // When the job was opened from another page, the view goes back
                                // there instead of opening aircraft preparation.
                                if (_shouldNavigateBackOnTake)
                                {
                                    Navigation.NavigateBack();
                                    return;
                                }
                                Navigation.NavigateToAircraftPrepare(aircraft.Id, false, cargos, charters);
                            });
                        }
                    }
                    else
                    {
                        var result = GlobalData.Instance.SoapClient.AcceptMission(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Mission);

                        if (result.IsOk)
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                _mainViewModel?.RemoveMissionFromDisplay(this);
                                // The callback runs only after a successful accept of a regular
                                // job. Outsourced and freelance accepts never call it.
                                callback?.Invoke(true);

                                if (Mission.WorldEvent?.Tag == "HALLOWEEN" && VMWorldEventHalloween.GetTravelCandiesCount() > 0)
                                {
                                    Navigation.NavigateToUseTravelCandyHalloween(_mission);
                                }
                            });
                        }
                        else
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, result.Message);
                            });
                        }
                    }
                }, "Accepting Job...");
            }
            else
            {
                // The penalty is queried on the calling thread before the confirmation is shown.
                // The outsourced work Id is passed when there is one.
                var penality = GlobalData.Instance.SoapClient.ComputePenalyForMissionDecline(Mission.Id, Mission.AssignedWork?.Id);
                string confir = string.Empty;

                if (Mission.Category == MissionCategory.MainQuest)
                {
                    confir = "Abandon this job, are you sure?";
                }
                else
                {
                    // The penalty is only shown for jobs that are not level missions.
                    if (penality == 0)
                    {
                        confir = "Abandon this job? (No penalty applied)";
                    }
                    else
                    {
                        confir = "Abandon this job? (Estimated penalties: " + penality.ToString("N2") + "Cr. and -0.1% reputation)";
                    }
                }


                if (Mission.Tour != null)
                    confir += string.Format("\n\nThis job is part of '{0}', if you abandon it, you will not be able to take it back.", Mission.Tour.Name);

                if (Mission.Category == MissionCategory.MainQuest)
                {
                    confir += "\n\nThis is a Level Mission, if you abandon it, you will not be able to take it back.";
                    confir += "\n\nYou will get a new one when you reach the next level.";
                }

                if (MessageBox.Show(Application.Current.MainWindow, confir, "Job Decline", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    // The job is removed from the display before the decline call is made, and the
                    // call's result is not checked.
                    _mainViewModel?.RemoveMissionFromDisplay(this);

                    Async.Run(() =>
                    {
                        GlobalData.Instance.SoapClient.DeclineMission(GlobalData.Instance.AccessParams, GlobalData.Instance.People.Id, GlobalData.Instance.CurrentCompany.Id, Mission.Id, Mission.AssignedWork?.Id);
                        // On acceptance the callback runs on the background thread. On refusal it
                        // runs on the calling thread.
                        callback?.Invoke(true);
                    }, "Declining Job...");
                }
                else
                {
                    callback?.Invoke(false);
                }

            }
        }

        private void InitializeTripParts()
        {
            // The paths are rebuilt on the UI thread. Only legs with a destination airport get
            // paths.
            ViewModelBase.InvokeOnUIThread(() =>
            {
                CargoOrCharterPaths.Clear();
                foreach (var leg in Legs.Where(e => e.Airport != null))
                {
                    leg.CargoOrCharterPaths.Clear();
                    CargoOrCharterPaths.AddRange(CreatePathDataForLeg(leg));
                    // The path data is built twice so the job-wide collection and the leg's own
                    // collection do not share PathData objects.
                    leg.CargoOrCharterPaths.AddRange(CreatePathDataForLeg(leg));
                }
            });
        }

        /// <summary>
        /// This builds one or more map paths per item of the leg: point-of-interest routes, race
        /// tracks or incident lines. If none apply, it builds a single default curve.
        /// </summary>
        private List<PathData> CreatePathDataForLeg(VMMissionLeg leg)
        {
            var list = new List<PathData>();

            var hasEllipse = false;

            foreach (var charter in leg.Charters)
            {
                if (charter.CharterPOIMappings != null && charter.CharterPOIMappings.Count > 0)
                {
                    // If any point of interest has an Order above zero, one path runs through all
                    // of them in order and ends at the destination. Otherwise each point gets its
                    // own spoke from the departure.
                    if (charter.CharterPOIMappings.Any(m => m.Order > 0))
                    {
                        var geometryData = new PathGeometryData();
                        var pathFigure = new PathFigureData() { StartPoint = leg.TelerikLocation };

                        geometryData.Figures.Add(pathFigure);

                        foreach (var charterPOIMapping in charter.CharterPOIMappings.OrderBy(p => p.Order))
                        {
                            pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(charterPOIMapping.POI.Latitude, charterPOIMapping.POI.Longitude) });
                        }

                        // The ordered route always ends at the destination, so this branch
                        // requires the destination airport to be set.
                        pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(charter.DestinationAirport.Latitude, charter.DestinationAirport.Longitude) });

                        var pathData = new PathData();
                        pathData.Data = geometryData;

                        list.Add(pathData);
                    }
                    else
                    {
                        foreach (var charterPOIMapping in charter.CharterPOIMappings)
                        {
                            var geometryData = new PathGeometryData();
                            var pathFigure = new PathFigureData() { StartPoint = leg.TelerikLocation };

                            geometryData.Figures.Add(pathFigure);

                            pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(charterPOIMapping.POI.Latitude, charterPOIMapping.POI.Longitude) });

                            // A spoke continues to the destination only when the destination
                            // differs from the departure and is known. This way a round trip stays
                            // a single line out to the point.
                            if (charter.DepartureAirportId != charter.DestinationAirportId && charter.DestinationAirport != null)
                            {
                                pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(charter.DestinationAirport.Latitude, charter.DestinationAirport.Longitude) });
                            }

                            var pathData = new PathData();
                            pathData.Data = geometryData;

                            list.Add(pathData);
                        }
                    }

                    hasEllipse = true;
                }
                else if (charter.Incident != null)
                {
                    var geometryData = new PathGeometryData();
                    var pathFigure = new PathFigureData() { StartPoint = leg.TelerikLocation };

                    geometryData.Figures.Add(pathFigure);
                    pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(charter.Incident.Latitude, charter.Incident.Longitude) });

                    var pathData = new PathData();
                    pathData.Data = geometryData;

                    list.Add(pathData);
                    hasEllipse = true;
                }
            }

            foreach (var cargo in leg.Cargos)
            {
                if (cargo.CharterPOIMappings != null && cargo.CharterPOIMappings.Count > 0)
                {
                    if (cargo.CharterPOIMappings.Any(m => m.Order > 0))
                    {
                        var geometryData = new PathGeometryData();
                        var pathFigure = new PathFigureData() { StartPoint = leg.TelerikLocation };

                        geometryData.Figures.Add(pathFigure);

                        foreach (var charterPOIMapping in cargo.CharterPOIMappings.OrderBy(p => p.Order))
                        {
                            pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(charterPOIMapping.POI.Latitude, charterPOIMapping.POI.Longitude) });
                        }

                        pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(cargo.DestinationAirport.Latitude, cargo.DestinationAirport.Longitude) });

                        var pathData = new PathData();
                        pathData.Data = geometryData;

                        list.Add(pathData);
                    }
                    else
                    {
                        foreach (var charterPOIMapping in cargo.CharterPOIMappings)
                        {
                            var geometryData = new PathGeometryData();
                            var pathFigure = new PathFigureData() { StartPoint = leg.TelerikLocation };

                            geometryData.Figures.Add(pathFigure);

                            pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(charterPOIMapping.POI.Latitude, charterPOIMapping.POI.Longitude) });

                            if (cargo.DepartureAirportId != cargo.DestinationAirportId && cargo.DestinationAirport != null)
                            {
                                pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(cargo.DestinationAirport.Latitude, cargo.DestinationAirport.Longitude) });
                            }

                            var pathData = new PathData();
                            pathData.Data = geometryData;

                            list.Add(pathData);
                        }
                    }
                    hasEllipse = true;
                }
                else if (cargo.Race != null && cargo.Race.Waypoints.Count > 0)
                {
                    var waypoints = cargo.Race.Waypoints.OrderBy(w => w.Order).ToList();

                    var first = waypoints.First();

                    var geometryData = new PathGeometryData();
                    var pathFigure = new PathFigureData() { StartPoint = new Location(first.Latitude, first.Longitude) };
                    geometryData.Figures.Add(pathFigure);

                    foreach (var way in waypoints.Skip(1))
                    {
                        pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(way.Latitude, way.Longitude) });
                    }

                    var pathData = new PathData();
                    pathData.Data = geometryData;
                    list.Add(pathData);
                    hasEllipse = true;
                }
                else if (cargo.Incident != null)
                {
                    var geometryData = new PathGeometryData();
                    var pathFigure = new PathFigureData() { StartPoint = leg.TelerikLocation };

                    geometryData.Figures.Add(pathFigure);
                    pathFigure.Segments.Add(new LineSegmentData() { Point = new Location(cargo.Incident.Latitude, cargo.Incident.Longitude) });

                    var pathData = new PathData();
                    pathData.Data = geometryData;

                    list.Add(pathData);
                    hasEllipse = true;
                }
            }

            // When no item drew a specific path, a single curved route from the departure to the
            // leg's airport is used. That airport is known to be set because only such legs are
            // passed in.
            if (hasEllipse == false)
            {
                var departureMapLocations = new TripPartModel2(leg.TelerikLocation, new Location(leg.Airport.Latitude, leg.Airport.Longitude), 8);

                var bezierSegment1 = new QuadraticBezierSegmentData();
                bezierSegment1.Point1 = departureMapLocations.MiddleLocation;
                bezierSegment1.Point2 = departureMapLocations.ArrivalLocation;

                var pathFigure = new PathFigureData() { StartPoint = departureMapLocations.DepartureLocation };
                pathFigure.Segments.Add(bezierSegment1);

                PathGeometryData pathGeometry = new PathGeometryData();
                pathGeometry.Figures.Add(pathFigure);


                var routePath = new PathData();
                routePath.Data = pathGeometry;

                // Both entries share the same geometry, so the route is added to the list twice.
                var routePath2 = new PathData();
                routePath2.Data = pathGeometry;

                list.Add(routePath);
                list.Add(routePath2);
            }

            return list;
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // Choosing a leg here forwards both this job and that leg to the main view model, so
            // the leg selection shown belongs to the main view model and not to this item.
            if (propertyName == "SelectedLeg" && SelectedLeg != null)
            {
                if (_mainViewModel != null)
                {
                    _mainViewModel.SelectedMission = this;
                    _mainViewModel.SelectedLeg = SelectedLeg;

                    // Clearing the selection raises this handler again, but the null check above
                    // stops it going further. Because the selection is cleared after being handed
                    // to the main view model, clicking the same leg again still raises a change.
                    SelectedLeg = null;
                }
            }
        }
    }
}
