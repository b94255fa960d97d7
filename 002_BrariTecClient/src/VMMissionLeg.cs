/*
 * Builds the view model for one leg of a mission: a group of cargos and charters that share
 * departure, current location, destination, availability, assignment and leg index, shown as one
 * row and one map marker. The constructor stores the airports, aircraft and assignment and wires
 * the commands. Items are added through AddCargo and AddCharter, with IsSimilar testing whether an
 * item matches the leg. InitIntern then derives the texts, counts, weights, delivery state, button
 * flags, distance, flight time and work orders, so it must run after the items are added. The
 * SetStatus methods read flags that InitIntern sets, so they come after it. The parent MissionVM2
 * is shared state: it supplies the freelance aircraft and the main view model, and it receives the
 * selection and the member-assignment changes.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
	public class VMMissionLeg : BaseViewModel
	{
		string _flightLayerColor;
		public string FlightLayerColor
		{
			get
			{
				return _flightLayerColor;
			}
			set
			{
				_flightLayerColor = value;
				OnPropertyChanged("FlightLayerColor");
			}
		}

		Airport _airport;
		public Airport Airport
		{
			get
			{
				return _airport;
			}
			set
			{
				_airport = value;
				OnPropertyChanged("Airport");
			}
		}

		CargoTypeCategory _cargoCategory;
		public CargoTypeCategory CargoCategory
		{
			get
			{
				return _cargoCategory;
			}
			set
			{
				_cargoCategory = value;
				OnPropertyChanged("CargoCategory");
			}
		}

		CharterTypeCategory _charterCategory;
		public CharterTypeCategory CharterCategory
		{
			get
			{
				return _charterCategory;
			}
			set
			{
				_charterCategory = value;
				OnPropertyChanged("CharterCategory");
			}
		}

		string _name;
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
				OnPropertyChanged("Name");
			}
		}

		string _destinationICAO;
		public string DestinationICAO
		{
			get
			{
				return _destinationICAO;
			}
			set
			{
				_destinationICAO = value;
				OnPropertyChanged("DestinationICAO");
			}
		}

		string _description;
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
				OnPropertyChanged("Description");
			}
		}

		string _destinationDescription;
		public string DestinationDescription
		{
			get
			{
				return _destinationDescription;
			}
			set
			{
				_destinationDescription = value;
				OnPropertyChanged("DestinationDescription");
			}
		}

		double _heading;
		public double Heading
		{
			get
			{
				return _heading;
			}
			set
			{
				_heading = value;
				OnPropertyChanged("Heading");
			}
		}

		string _headingDistanceDisplay;
		public string HeadingDistanceDisplay
		{
			get
			{
				return _headingDistanceDisplay;
			}
			set
			{
				_headingDistanceDisplay = value;
				OnPropertyChanged("HeadingDistanceDisplay");
			}
		}

		double _distance;
		public double Distance
		{
			get
			{
				return _distance;
			}
			set
			{
				_distance = value;
				OnPropertyChanged("Distance");
			}
		}

		string _departureICAO;
		public string DepartureICAO
		{
			get
			{
				return _departureICAO;
			}
			set
			{
				_departureICAO = value;
				OnPropertyChanged("DepartureICAO");
			}
		}

		string _departureDescription;
		public string DepartureDescription
		{
			get
			{
				return _departureDescription;
			}
			set
			{
				_departureDescription = value;
				OnPropertyChanged("DepartureDescription");
			}
		}

		string _currentDescription;
		public string CurrentDescription
		{
			get
			{
				return _currentDescription;
			}
			set
			{
				_currentDescription = value;
				OnPropertyChanged("CurrentDescription");
			}
		}

		bool _isDelivered;
		public bool IsDelivered
		{
			get
			{
				return _isDelivered;
			}
			set
			{
				_isDelivered = value;
				OnPropertyChanged("IsDelivered");
			}
		}

		string _currentLocationDisplay;
		public string CurrentLocationDisplay
		{
			get
			{
				return _currentLocationDisplay;
			}
			set
			{
				_currentLocationDisplay = value;
				OnPropertyChanged("CurrentLocationDisplay");
			}
		}

		string _availableTimeDisplay;
		public string AvailableTimeDisplay
		{
			get
			{
				return _availableTimeDisplay;
			}
			set
			{
				_availableTimeDisplay = value;
				OnPropertyChanged("AvailableTimeDisplay");
			}
		}

		bool _showCurrentLocationInWarp;
		public bool ShowCurrentLocationInWarp
		{
			get
			{
				return _showCurrentLocationInWarp;
			}
			set
			{
				_showCurrentLocationInWarp = value;
				OnPropertyChanged("ShowCurrentLocationInWarp");
			}
		}

		string _availableTimeImageSource;
		public string AvailableTimeImageSource
		{
			get
			{
				return _availableTimeImageSource;
			}
			set
			{
				_availableTimeImageSource = value;
				OnPropertyChanged("AvailableTimeImageSource");
			}
		}

		bool _canDisplayPOIs;
		public bool CanDisplayPOIs
		{
			get
			{
				return _canDisplayPOIs;
			}
			set
			{
				_canDisplayPOIs = value;
				OnPropertyChanged("CanDisplayPOIs");
			}
		}

		public BaseCommand DisplayPOIsCommand { get; set; }

		VAMember _assignedVAMember;
		public VAMember AssignedToVAMember
		{
			get
			{
				return _assignedVAMember;
			}
			set
			{
				_assignedVAMember = value;
				OnPropertyChanged("AssignedToVAMember");
			}
		}

		/// <summary>
		/// Set in InitIntern to true when the first cargo carries any G-force, bank or pitch limit;
		/// charters never affect it.
		/// </summary>
		public bool IsFragileCargo { get; set; }

		Telerik.Windows.Controls.Map.Location _telerikLocation;
		/// <summary>
		/// Each read has a side effect: it sets FlightLayerColor to "DarkGreen" when the leg has
		/// cargo, or to "Red" when it has only charters. The position comes from the first item's
		/// current airport, or from its aircraft if it has no airport. When the first item has
		/// neither, or the leg is empty, the last stored value is returned.
		/// </summary>
		public Telerik.Windows.Controls.Map.Location TelerikLocation
		{
			get
			{
				if (Cargos.Count > 0)
				{
					Cargo firstCargo = Cargos.First();
					FlightLayerColor = Color.DarkGreen.ToKnownColor().ToString();
					if (firstCargo.CurrentAirport != null)
					{
						_telerikLocation.Latitude = firstCargo.CurrentAirport.Latitude;
						_telerikLocation.Longitude = firstCargo.CurrentAirport.Longitude;
					}
					else if (firstCargo.CurrentAircraft != null)
					{
						_telerikLocation.Latitude = firstCargo.CurrentAircraft.Latitude;
						_telerikLocation.Longitude = firstCargo.CurrentAircraft.Longitude;
					}
				}
				else if (Charters.Count > 0)
				{
					Charter firstCharter = Charters.First();
					FlightLayerColor = Color.Red.ToKnownColor().ToString();
					if (firstCharter.CurrentAirport != null)
					{
						_telerikLocation.Latitude = firstCharter.CurrentAirport.Latitude;
						_telerikLocation.Longitude = firstCharter.CurrentAirport.Longitude;
					}
					else if (firstCharter.CurrentAircraft != null)
					{
						_telerikLocation.Latitude = firstCharter.CurrentAircraft.Latitude;
						_telerikLocation.Longitude = firstCharter.CurrentAircraft.Longitude;
					}
				}
				return _telerikLocation;
			}
		}

		public Telerik.Windows.Controls.Map.Location DestinationLocation { get; set; }

		bool _isSelected;
		public bool IsSelected
		{
			get
			{
				return _isSelected;
			}
			set
			{
				_isSelected = value;
				OnPropertyChanged("IsSelected");
			}
		}

		double _weight;
		public double Weight
		{
			get
			{
				return _weight;
			}
			set
			{
				_weight = value;
				OnPropertyChanged("Weight");
			}
		}

		int _nbPassengers;
		public int NbPassengers
		{
			get
			{
				return _nbPassengers;
			}
			set
			{
				_nbPassengers = value;
				OnPropertyChanged("NbPassengers");
			}
		}

		/// <summary>
		/// Holds economy/pilot/co-pilot counts with their total, for example "5/1/0 (6)".
		/// InitIntern fills it only when the leg has charters or incident passengers.
		/// </summary>
		public string PAXDisplay { get; set; }

		bool _isHumanOnly;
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

		/// <summary>
		/// Sum of the cargo weights plus 190 lbs for each counted passenger. InitIntern resets it
		/// to zero first because it adds to it with +=.
		/// </summary>
		double _totalWeightinLbs;
		public double TotalWeightinLbs
		{
			get
			{
				return _totalWeightinLbs;
			}
			set
			{
				_totalWeightinLbs = value;
				OnPropertyChanged("TotalWeightinLbs");
			}
		}


		bool _isChecked;
		public bool IsChecked
		{
			get
			{
				return _isChecked;
			}
			set
			{
				_isChecked = value;
				OnPropertyChanged("IsChecked");
			}
		}

		bool _canAssign;
		public bool CanAssign
		{
			get
			{
				return _canAssign;
			}
			set
			{
				_canAssign = value;
				OnPropertyChanged("CanAssign");
			}
		}

		bool _canAssignToVAMember;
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

		string _tooltip;
		public string Tooltip
		{
			get
			{
				return _tooltip;
			}
			set
			{
				_tooltip = value;
				OnPropertyChanged("Tooltip");
			}
		}

		string _workOrderDisplay;
		public string WorkOrderDisplay
		{
			get
			{
				return _workOrderDisplay;
			}
			set
			{
				_workOrderDisplay = value;
				OnPropertyChanged("WorkOrderDisplay");
			}
		}

		bool _showFlyButton;
		public bool ShowFlyButton
		{
			get
			{
				return _showFlyButton;
			}
			set
			{
				_showFlyButton = value;
				OnPropertyChanged("ShowFlyButton");
			}
		}

		bool _showFreelanceFlyButton;
		public bool ShowFreelanceFlyButton
		{
			get
			{
				return _showFreelanceFlyButton;
			}
			set
			{
				_showFreelanceFlyButton = value;
				OnPropertyChanged("ShowFreelanceFlyButton");
			}
		}

		bool _showFreelanceFerryButton;
		public bool ShowFreelanceFerryButton
		{
			get
			{
				return _showFreelanceFerryButton;
			}
			set
			{
				_showFreelanceFerryButton = value;
				OnPropertyChanged("ShowFreelanceFerryButton");
			}
		}

		bool _showResumeFlightButton;
		public bool ShowResumeFlightButton
		{
			get
			{
				return _showResumeFlightButton;
			}
			set
			{
				_showResumeFlightButton = value;
				OnPropertyChanged("ShowResumeFlightButton");
			}
		}

		bool _showSearchSimilarJobsButton;
		public bool ShowSearchSimilarJobsButton
		{
			get
			{
				return _showSearchSimilarJobsButton;
			}
			set
			{
				_showSearchSimilarJobsButton = value;
				OnPropertyChanged("ShowSearchSimilarJobsButton");
			}
		}

		public string AssignedWorkStatus { get; set; }

		/// <summary>
		/// The owning mission view model. Selection, assignment recomputation, the freelance
		/// aircraft, the ownership test and the main view model are all reached through it.
		/// </summary>
		MissionVM2 _parent;
		/// <summary>
		/// Stops CheckFBOServices from starting a second request while one is still waiting to be
		/// shown.
		/// </summary>
		bool _loadingFBOData = false;

		/// <summary>
		/// Over one day, only days and hours are printed; up to one day, minutes are added. The
		/// Duration() checks decide whether a part is printed at all, and each unit is pluralised
		/// unless it equals 1. Example: 1 day 2 h 30 min gives "1 day, 2 hours", and 45 min gives
		/// "45 minutes". The trailing ", " is then cut off, and an empty result (under a minute)
		/// becomes "0 seconds".
		/// </summary>
		private string ToReadableString(TimeSpan span)
		{
			string formatted;
			if (span > new TimeSpan(1, 0, 0, 0))
			{
				formatted = string.Format("{0}{1}",
				span.Duration().Days > 0 ? string.Format("{0:0} day{1}, ", span.Days, span.Days == 1 ? string.Empty : "s") : string.Empty,
				span.Duration().Hours > 0 ? string.Format("{0:0} hour{1}, ", span.Hours, span.Hours == 1 ? string.Empty : "s") : string.Empty);
			}
			else
			{
				formatted = string.Format("{0}{1}{2}",
				span.Duration().Days > 0 ? string.Format("{0:0} day{1}, ", span.Days, span.Days == 1 ? string.Empty : "s") : string.Empty,
				span.Duration().Hours > 0 ? string.Format("{0:0} hour{1}, ", span.Hours, span.Hours == 1 ? string.Empty : "s") : string.Empty,
				span.Duration().Minutes > 0 ? string.Format("{0:0} minute{1}, ", span.Minutes, span.Minutes == 1 ? string.Empty : "s") : string.Empty);
			}
			if (formatted.EndsWith(", ")) formatted = formatted.Substring(0, formatted.Length - 2);
			if (string.IsNullOrEmpty(formatted)) formatted = "0 seconds";
			return formatted;
		}

		public string SeatsDisplay { get; set; }

		public string BorderColor { get; set; }

		public int LegIndex { get; set; }

		/// <summary>
		/// DepartureTime, ArrivalTime and their local variants are times of day, not dates;
		/// ComputeFlightDuration fills them.
		/// </summary>
		public System.TimeSpan DepartureTime { get; set; }

		public System.TimeSpan DepartureLocalTime { get; set; }

		public System.TimeSpan ArrivalTime { get; set; }

		public System.TimeSpan ArrivalLocalTime { get; set; }

		public System.TimeSpan FlightDuration { get; set; }

		public Airport CurrentAirport { get; set; }
		public Airport DepartureAirport { get; set; }
		public Airport DestinationAirport { get; set; }
		public Aircraft CurrentAircraft { get; set; }

		public string StatusDisplay { get; set; }

		public string RescueCoordinates { get; set; }

		public BaseCommand OpenDepartureAirportDetailsCommand { get; set; }
		public BaseCommand OpenDestinationAirportDetailsCommand { get; set; }
		public BaseCommand OpenCurrentAircraftOrAirportDetailsCommand { get; set; }

		public string AssignedToCompanyName { get; set; }

		public BaseCommand AssignToAFriendCommand { get; set; }
		public BaseCommand AssignToVAMemberCommand { get; set; }
		public BaseCommand CheckFBOServicesCommand { get; set; }
		public BaseCommand DisplayFlyWindowCommand { get; set; }
		public BaseCommand ResumeFlightCommand { get; set; }
		public BaseCommand FlyCommand { get; set; }
		public BaseCommand SearchSimilarJobsCommand { get; set; }
		public BaseCommand SelectCommand { get; set; }
		public BaseCommand FreelanceFlyCommand { get; set; }
		public BaseCommand FreelanceFerryCommand { get; set; }

		public AssignedWork AssignedWork { get; set; }
		public DateTime? AvailableTime { get; set; }

		/// <summary>
		/// These lists are created in the constructor and grow only through AddCargo and
		/// AddCharter. Every derived value in InitIntern is read from them.
		/// </summary>
		public List<Charter> Charters { get; set; }
		public List<Cargo> Cargos { get; set; }

		public ObservableRangeCollection<PathData> CargoOrCharterPaths { get; set; }

		/// <summary>
		/// Creates the lists first, because the commands and the later calls read them, and wires
		/// every command. It derives only the values that need no items: availability image and
		/// text, CanAssign, CanAssignToVAMember and Airport.
		/// </summary>
		public VMMissionLeg(
			MissionVM2 parent,
			Mission mission,
			Airport departure,
			Airport current,
			Airport destination,
			Aircraft currentAircraft,
			DateTime? availableTime,
			VAMember assignedToVAMember,
			AssignedWork assignedWork,
			bool humanOnly
			)
		{
			Charters = new List<Charter>();
			Cargos = new List<Cargo>();
			CargoOrCharterPaths = new ObservableRangeCollection<PathData>();

			// This must be set before AssignedToVAMember. That setter raises OnPropertyChanged,
			// and the override calls _parent.ComputeAssignedToVAMembers.
			_parent = parent;

			DepartureAirport = departure;
			CurrentAirport = current;
			DestinationAirport = destination;
			CurrentAircraft = currentAircraft;
			AssignedToVAMember = assignedToVAMember;
			AvailableTime = availableTime;

			// Airport is the destination. The tooltip, the marker's DestinationLocation and
			// ComputeTooltip's first line all read this property rather than DestinationAirport.
			Airport = DestinationAirport;

			// Both values are computed once, against the UTC time at construction; nothing here
			// refreshes them as time passes.
			AvailableTimeImageSource = GetAvailableTimeImageSource(availableTime);
			AvailableTimeDisplay = GetAvailableTimeDisplay(availableTime);

			AssignedWork = assignedWork;

			// Assignment is offered only for unassigned work that is not already at its
			// destination. If both airports are null the ids compare equal and CanAssign is false.
			// If the leg sits on an aircraft (current null) with a known destination, CanAssign is
			// true.
			CanAssign = AssignedWork == null && current?.Id != destination?.Id;

			IsHumanOnly = humanOnly;

			OpenDepartureAirportDetailsCommand = new BaseCommand(() => { OpenDepartureAirportDetails(); });
			OpenDestinationAirportDetailsCommand = new BaseCommand(() => { OpenDestinationAirportDetails(); });
			OpenCurrentAircraftOrAirportDetailsCommand = new BaseCommand(() => { OpenCurrentAircraftOrAirportDetails(); });

			CheckFBOServicesCommand = new BaseCommand(CheckFBOServices);

			AssignToAFriendCommand = new BaseCommand(AssignToAFriend);
			// Sends this single leg together with the ids of every cargo and charter it holds, so
			// the whole group is assigned at once.
			AssignToVAMemberCommand = new BaseCommand(() =>
			{
				var selectedCargos = Cargos.Select(c => c.Id).ToList();
				var selectedCharters = Charters.Select(c => c.Id).ToList();
				VABusiness.SelectAssignToVAMember(new List<VMMissionLeg>() { this }, null, selectedCargos, selectedCharters, null);
			});
			// Passes the first charter and the first cargo; either one is null when its list is
			// empty.
			DisplayPOIsCommand = new BaseCommand(() =>
			{
				Navigation.NavigateToPOIsWindow(Charters.FirstOrDefault(), Cargos.FirstOrDefault());
			});
			// Does nothing when the leg is not carried by an aircraft.
			ResumeFlightCommand = new BaseCommand(() =>
			{
				if (CurrentAircraft != null) Navigation.NavigateToFlightTracking(CurrentAircraft.Id, true);
			});
			SelectCommand = new BaseCommand(CMDSelect);

			CanAssignToVAMember = VABusiness.ComputeCanAssignToVAMember(mission);

			DisplayFlyWindowCommand = new BaseCommand(DisplayFlyWindow);
			SearchSimilarJobsCommand = new BaseCommand(SearchSimilarJobs);

			// Reads _parent.AircraftFreelance when the command runs, not at construction, and
			// hands over both item lists for preparation.
			FreelanceFlyCommand = new BaseCommand(() =>
			{
				Navigation.NavigateToAircraftPrepare(_parent.AircraftFreelance.Id, false, Cargos, Charters, null, null, false);
			});
			FreelanceFerryCommand = new BaseCommand(CMDFreelanceFerry);
		}

		/// <summary>
		/// Ferries the freelance aircraft to where the leg is, without any load. The leg's own
		/// airport wins; otherwise the carrying aircraft's airport is used. If the aircraft has no
		/// airport, for example while airborne, nothing happens.
		/// </summary>
		void CMDFreelanceFerry()
		{
			if (CurrentAirport != null)
			{
				Navigation.NavigateToAircraftPrepare(_parent.AircraftFreelance.Id, false, null, null, null, CurrentAirport.Id, false);
			}
			else if (CurrentAircraft != null)
			{
				if (CurrentAircraft.CurrentAirportId != null)
				{
					Navigation.NavigateToAircraftPrepare(_parent.AircraftFreelance.Id, false, null, null, null, CurrentAircraft.CurrentAirportId, false);
				}
			}
		}

		private void CMDSelect()
		{
			_parent.SelectedLeg = this;
		}

		/// <summary>
		/// Derives every display value from the added items, in a fixed order. Delivery state is
		/// computed before the location texts and the distance. Cargo values are set before charter
		/// values, so for a mixed leg the charter's heading, name and destination text win.
		/// Distance is computed before flight time.
		/// </summary>
		public void InitIntern()
		{
			var assignedToCompanyNames = new List<string>();

			TotalWeightinLbs = 0;

			// Only items assigned to a company add a name. Cargo and charter names go into one
			// list before they are deduplicated.
			assignedToCompanyNames.AddRange(Cargos.Where(c => c.AssignedWork?.AssignedToCompany != null)
				.Select(c => c.AssignedWork?.AssignedToCompany?.Name));
			assignedToCompanyNames.AddRange(Charters.Where(c => c.AssignedWork?.AssignedToCompany != null)
				  .Select(c => c.AssignedWork?.AssignedToCompany?.Name));

			// Names are deduplicated, sorted and joined with a bare comma: ["B","A","B"] becomes
			// "A,B". With no assigned items the result is an empty string.
			AssignedToCompanyName = string.Join(
				 ",",
				 assignedToCompanyNames
				 .Distinct()
				 .OrderBy(s => s));

			// Charter descriptions come first, then cargo descriptions, joined with ", ".
			var descriptions = Charters.Select(c => GetCharterDescription(c)).ToList();
			descriptions.AddRange(Cargos.Select(c => GetCargoDescription(c)).ToList());
			Description = string.Join(", ", descriptions);

			ComputeTooltip();

			DepartureICAO = DepartureAirport.ICAO;
			DepartureDescription = string.Format(
				string.Format("{0} (size {1})", Helper.ToTitleCase(DepartureAirport.Name), DepartureAirport.Size));

			IsDelivered = false;

			// Collects the incidents of all charters and cargos. Union removes repeats by the
			// incident type's equality, and nulls are dropped before the PAXCount values are
			// summed.
			int humanOnlyPAXCount = Charters.Select(c => c.Incident).Union(Cargos.Select(c => c.Incident)).Where(i => i != null).Sum(i => i.PAXCount);

			// Only charters whose minimum seat configuration is Eco, PilotSeat or CoPilotSeat are
			// counted, and incident passengers go into the economy count. Example: incident 2, Eco
			// charter 3, PilotSeat charter 1 gives "5/1/0 (6)" and adds 6 × 190 = 1140 lbs.
			if (Charters.Count > 0 || humanOnlyPAXCount > 0)
			{
				int pax = humanOnlyPAXCount;
				pax += Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.Eco).Sum(c => c.PassengersNumber);

				int pilot = Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.PilotSeat).Sum(c => c.PassengersNumber);
				int coPilot = Charters.Where(c => c.MinPAXSeatConf == PAXSeatConf.CoPilotSeat).Sum(c => c.PassengersNumber);
				int total = pax+ pilot + coPilot;
				PAXDisplay = string.Format("{0}/{1}/{2} ({3})", pax, pilot, coPilot, total);
				TotalWeightinLbs += (pax + pilot + coPilot) * 190;
			}

			// All() is true on an empty list, so a leg with no items counts as delivered. All()
			// also stops at the first false, and && skips the charters when any cargo is
			// undelivered. Because the checks write CanDisplayPOIs, that flag ends as the last
			// evaluated item set it.
			bool isDelivered = Cargos.All(c => CargoIsDelivered(c)) && Charters.All(c => CharterIsDelivered(c));

			if (isDelivered)
			{
				IsDelivered = true;
				CurrentLocationDisplay = "Delivered";
				CurrentDescription = "";
				HeadingDistanceDisplay = "N/A";
			}
			else
			{
				// A leg at an airport shows that airport. Otherwise it shows the carrying
				// aircraft, and during warp the arrival time is the last status change plus the
				// status duration in minutes.
				if (CurrentAirport != null)
				{
					CurrentDescription = string.Format("{0} (Size {1})", Helper.ToTitleCase(CurrentAirport.Name), CurrentAirport.Size);
					CurrentLocationDisplay = CurrentAirport.ICAO;
				}
				else if (CurrentAircraft != null)
				{
					CurrentDescription = CurrentAircraft.AircraftType.DisplayName;
					CurrentLocationDisplay = CurrentAircraft.Identifier;

					if (CurrentAircraft.AircraftStatus == AircraftStatus.Warp)
					{
						ShowCurrentLocationInWarp = true;
						var arrivalDate = CurrentAircraft.LastStatusChange.AddMinutes(CurrentAircraft.CurrentStatusDurationInMinutes);
						CurrentDescription += $" - in warp until {arrivalDate}";
					}
				}
			}

			// The origin line is appended whenever the leg is not at its departure airport,
			// including delivered legs, where CurrentDescription starts as "".
			if (CurrentAirport == null || CurrentAirport.Id != this.DepartureAirport.Id)
			{
				CurrentDescription += $"\nOrigin: {DepartureICAO} {DepartureDescription}";
			}

			// The first cargo supplies the heading, name and destination text. The destination's
			// size is read from that cargo's own DestinationAirport, while the name comes from the
			// leg's destination.
			if (Cargos.Count > 0)
			{
				Weight = Cargos.Sum(c => c.Weight);
				TotalWeightinLbs += Weight;
				Cargo cargo = Cargos.First();
				IsFragileCargo = cargo.MaxGForce != null || cargo.MaxBank != null || cargo.MaxPitch != null;
				Heading = cargo.Heading;
				Name = cargo.CargoType.Name;

				if (DestinationAirport != null)
				{
					DestinationICAO = DestinationAirport.ICAO;
					DestinationDescription = string.Format("{0}: Size {1}, {2:N0}NM / {3:N0}°",
						Helper.ToTitleCase(DestinationAirport.Name),
						cargo.DestinationAirport.Size, cargo.Distance, cargo.Heading);
				}

				// Both values are rounded with no decimals: heading 87.6 and distance 120.4 give
				// "88°/120 NM". Delivered legs keep "N/A".
				if (!isDelivered) HeadingDistanceDisplay = string.Format("{0:0}°/{1:0} NM", cargo.Heading, cargo.Distance);
			}

			if (Charters.Count > 0)
			{
				NbPassengers = Charters.Sum(c => c.PassengersNumber);
				Charter charter = Charters.First();
				Heading = charter.Heading;
				Name = charter.CharterType.Name;

				if (DestinationAirport != null)
				{
					DestinationICAO = DestinationAirport.ICAO;
					DestinationDescription = string.Format("{0}: Size {1}, {2:N0}NM / {3:N0}°",
						Helper.ToTitleCase(DestinationAirport.Name),
						charter.DestinationAirport.Size, charter.Distance, charter.Heading);
				}

				if (!isDelivered) HeadingDistanceDisplay = string.Format("{0:0}°/{1:0} NM", charter.Heading, charter.Distance);
			}

			// Only the None and Accepted states produce text. Any other state leaves
			// AssignedWorkStatus as it was.
			if (AssignedWork != null)
			{
				if (AssignedWork.Status == BrariTec.Api.AssignedWorkStatus.None)
				{
					AssignedWorkStatus = "Not accepted yet. Expiration date: " + AssignedWork.ExpirationDate.ToString();
				}
				else if (AssignedWork.Status == BrariTec.Api.AssignedWorkStatus.Accepted)
				{
					AssignedWorkStatus = "Accepted. End date: " + AssignedWork.EndDate.ToString();
				}
			}

			// The marker's target point, built only when a destination is known.
			if (Airport != null) DestinationLocation = new Telerik.Windows.Controls.Map.Location(Airport.Latitude, Airport.Longitude);

			// An airport id is known either from the leg's own airport or from the carrying
			// aircraft's parked airport. An airborne aircraft yields null, which hides the search
			// and fly buttons.
			var currentAirportId = CurrentAirport?.Id ?? CurrentAircraft?.CurrentAirportId;

			// Searching for similar jobs needs a known position other than the destination, an
			// undelivered leg and a mission owned by the user.
			ShowSearchSimilarJobsButton = (currentAirportId != null
					&& !IsDelivered
					&& DestinationAirport != null
					&& currentAirportId != DestinationAirport.Id
					&& _parent.IsMyMission);

			ShowFlyButton = currentAirportId != null
						  && !IsDelivered
						  && _parent.IsMyMission;

			// Resume is offered only while the carrying aircraft is in flight. SetStatusInProgress
			// reads this flag, so it must run after InitIntern.
			ShowResumeFlightButton =
				CurrentAircraft != null
				&& CurrentAircraft.AircraftStatus == AircraftStatus.InFlight
				&& IsDelivered == false
				&& _parent.IsMyMission;

			// ComputeDistance uses IsDelivered set above, and ComputeFlightDuration uses the
			// Distance it produces, so this order is required.
			ComputeDistance();
			ComputeFlightDuration();
			ComputeWorkOrdersLoad();
		}

		/// <summary>
		/// Scans the company's work orders in the InProgress, Idle or WaitingForPreviousToFinish
		/// state. It keeps those where any action's load refers to one of this leg's charters or
		/// cargos, and writes one "Assigned to &lt;name&gt;" line per order. The display stays null
		/// when the main view model, its order list or any match is missing.
		/// </summary>
		private void ComputeWorkOrdersLoad()
		{
			WorkOrderDisplay = null;

			if (_parent._mainViewModel != null && _parent._mainViewModel.CompanyWorkOrders != null)
			{
				var workOrders = _parent._mainViewModel.CompanyWorkOrders
					.Where(o => o.Status == WorkOrderStatus.InProgress ||
								o.Status == WorkOrderStatus.Idle ||
								o.Status == WorkOrderStatus.WaitingForPreviousToFinish)
					.Where(o => o.Actions
						.Any(a => a.Loads.Any(l => Charters.Any(c => c.Id == l.CharterId)))
						|| o.Actions
						.Any(a => a.Loads.Any(l => Cargos.Any(c => c.Id == l.CargoId))))
					.ToList();

				if (workOrders.Count > 0)
				{
					WorkOrderDisplay = string.Join("\n", workOrders.Select(o => "Assigned to " + o.Name));
				}
			}
		}

		/// <summary>
		/// Builds lines for the destination ICAO and name, the total cargo weight and the total
		/// charter passengers, for example "1,500 lbs" then "4 PAXs". The final newline is trimmed
		/// so the tooltip has no blank tail.
		/// </summary>
		void ComputeTooltip()
		{
			StringBuilder tooltip = new StringBuilder();

			tooltip.AppendLine($"{Airport?.ICAO} {Airport?.Name}");

			if (Cargos.Count > 0)
			{
				double sumWeight = Cargos.Sum(c => c.Weight);
				tooltip.AppendLine($"{sumWeight:N0} lbs");
			}

			if (Charters.Count > 0)
			{
				int sumPAX = Charters.Sum(c => c.PassengersNumber);
				tooltip.AppendLine($"{sumPAX} PAXs");
			}

			Tooltip = tooltip.ToString().TrimEnd('\r', '\n');
		}

		/// <summary>
		/// Appends the condition as a whole percentage, so 0.85 is shown as 85 percent in the
		/// current culture's format; items without a condition keep their plain description.
		/// </summary>
		private string GetCargoDescription(Cargo c)
		{
			string descr = c.Description;
			if (c.Condition != null) descr += $" ({c.Condition.Value:P0})";
			return descr;
		}

		/// <summary>
		/// A cargo with POI mappings counts as delivered only when every mapping is validated. It
		/// also needs current and destination airports to be both null or equal; if only one is
		/// null, the check fails. Such a cargo also turns CanDisplayPOIs on. Race or incident
		/// cargos are never delivered here. Any other cargo must be at its destination and have an
		/// unload date.
		/// </summary>
		private bool CargoIsDelivered(Cargo cargo)
		{
			bool delivered = false;
			if (cargo.CharterPOIMappings != null && cargo.CharterPOIMappings.Count > 0)
			{
				delivered = cargo.CharterPOIMappings.All(p =>
				{
					if (p.POIValidated)
					{
						if (cargo.CurrentAirportId == null != (cargo.DestinationAirportId == null)) return false;
						if (cargo.CurrentAirportId == null) return true;
						return cargo.CurrentAirportId == cargo.DestinationAirportId;
					}
					return false;
				});
				CanDisplayPOIs = true;
			}
			else if (cargo.Race != null || cargo.Incident != null)
			{
				delivered = false;
			}
			else
			{
				delivered = cargo.CurrentAirportId == cargo.DestinationAirportId && cargo.LastUnloadDate != null;
			}

			return delivered;
		}

		/// <summary>
		/// Same rules as for cargo, without the race case. Unlike the cargo check, this one also
		/// sets CanDisplayPOIs to false for charters without POIs. A later charter can therefore
		/// clear a flag that an earlier item set.
		/// </summary>
		private bool CharterIsDelivered(Charter charter)
		{
			bool delivered = false;
			if (charter.CharterPOIMappings != null && charter.CharterPOIMappings.Count > 0)
			{
				delivered = charter.CharterPOIMappings.All(p =>
				{
					if (p.POIValidated)
					{
						if (charter.CurrentAirportId == null != (charter.DestinationAirportId == null)) return false;
						if (charter.CurrentAirportId == null) return true;
						return charter.CurrentAirportId == charter.DestinationAirportId;
					}
					return false;
				});
				CanDisplayPOIs = true;
			}
			else if (charter.Incident != null)
			{
				delivered = false;
				CanDisplayPOIs = false;
			}
			else
			{
				delivered = charter.CurrentAirportId == charter.DestinationAirportId && charter.LastUnloadDate != null;
				CanDisplayPOIs = false;
			}

			return delivered;
		}

		/// <summary>
		/// An incident cargo sets RescueCoordinates as "latitude;longitude" with four decimals. A
		/// later incident cargo overwrites it.
		/// </summary>
		public void AddCargo(Cargo cargo)
		{
			Cargos.Add(cargo);

			if (cargo.Incident != null)
			{
				var incident = cargo.Incident;
				RescueCoordinates = $"{incident.Latitude:N4};{incident.Longitude:N4}";
			}
		}

		public void AddCharter(Charter charter)
		{
			Charters.Add(charter);
		}

		/// <summary>
		/// Besides the normal notification, a change of the assigned member makes the parent
		/// recompute its member summary. That is why _parent must exist before any such change.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			if (propertyName == "AssignedToVAMember") _parent.ComputeAssignedToVAMembers();
		}

		/// <summary>
		/// Returns null with no date. A future date shows the remaining time through
		/// Helper.ToReadableString, and a date now or past shows "Available". The value is labelled
		/// UTC and compared with DateTime.UtcNow, so callers should pass UTC.
		/// </summary>
		public static string GetAvailableTimeDisplay(DateTime? availableDate)
		{
			if (availableDate == null) return null;

			var duration = availableDate.Value - DateTime.UtcNow;
			var durationStr = duration.TotalSeconds > 0 ? Helper.ToReadableString(duration) : "Available";

			return $"Available at: UTC {(availableDate.Value.ToLongDateString() + " " + availableDate.Value.ToShortTimeString())} ({durationStr})";
		}

		/// <summary>
		/// No date gives the empty image. A date still in the future gives the red clock, and one
		/// now or past gives the green clock.
		/// </summary>
		public static string GetAvailableTimeImageSource(DateTime? availableTime)
		{
			if (!availableTime.HasValue) return "/Views/Images/empty.png";

			string img = "";
			if ((availableTime.Value - DateTime.UtcNow).TotalHours > 0)
			{
				img = "/Views/Images/Missions/clock_red.png";
			}
			else
			{
				img = "/Views/Images/Missions/clock_green.png";
			}

			return img;
		}

		private string GetCharterDescription(Charter charter)
		{
			string descr = charter.Description;
			if (charter.Condition != null) descr += $" ({charter.Condition.Value:P0})";
			return descr;
		}

		/// <summary>
		/// The SOAP calls run inside ThreadCatch. The message box and the reset of _loadingFBOData
		/// are sent back through the application dispatcher, so the guard stays set until the box
		/// is shown. At an airport, the destination's services are listed first, then the current
		/// airport's; otherwise only the destination's. DestinationAirport must be set.
		/// </summary>
		void CheckFBOServices()
		{
			if (_loadingFBOData) return;

			_loadingFBOData = true;

			ThreadCatch services = new ThreadCatch(() =>
				{
					string FBOServicesDisplay = null;

					if (CurrentAirport != null)
					{
						string currentAirportservices = GlobalData.Instance.SoapClient.GetFuelAvailabilityDisplay(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, CurrentAirport.Id).Content;
						string destinationAirportservices = GlobalData.Instance.SoapClient.GetFuelAvailabilityDisplay(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, DestinationAirport.Id).Content;

						FBOServicesDisplay = $"FBO services at {DestinationAirport.ICAO}:\r\n{destinationAirportservices}\r\n\r\nFBO services at {CurrentAirport.ICAO}\r\n{currentAirportservices}";
					}
					else
					{
						string destinationAirportservices = GlobalData.Instance.SoapClient.GetFuelAvailabilityDisplay(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, DestinationAirport.Id).Content;

						FBOServicesDisplay = $"FBO services at {DestinationAirport.ICAO}:\r\n{destinationAirportservices}";
					}


					Application.Current.Dispatcher.Invoke(() =>
					{
						string title = "FBO services availability";
						MessageBox.Show(Application.Current.MainWindow, FBOServicesDisplay, title);
						_loadingFBOData = false;
					});
				});

			services.Start();
		}

		void AssignToAFriend()
		{
			// A leg holds at least one cargo or charter; the outsource page starts with this leg checked.
			if (Cargos.Count > 0)
				Navigation.NavigateToOutsourceWithCargo(Cargos.First().Id);
			else
				Navigation.NavigateToOutsourceWithCharter(Charters.First().Id);
		}

		/// <summary>
		/// The carrying aircraft takes priority. Without one, CurrentAirport must be set.
		/// </summary>
		void OpenCurrentAircraftOrAirportDetails()
		{
			if (CurrentAircraft != null)
			{
				Navigation.NavigateToAircraft(CurrentAircraft.Id);
				return;
			}

			Navigation.NavigateToAirport(CurrentAirport.Id);
		}

		void OpenDestinationAirportDetails()
		{
			Navigation.NavigateToAirport(DestinationAirport.Id);
		}

		void OpenDepartureAirportDetails()
		{
			Navigation.NavigateToAirport(DepartureAirport.Id);
		}

		/// <summary>
		/// Opens aircraft selection only when the leg's position resolves to an airport. It passes
		/// the leg's own list references, not copies.
		/// </summary>
		void DisplayFlyWindow()
		{
			var currentAirportId = CurrentAirport?.Id ?? CurrentAircraft?.CurrentAirportId;

			if (currentAirportId != null)
			{
				List<Cargo> cargos = Cargos;
				List<Charter> charters = Charters;

				Navigation.NavigateToWSelectAircraftToPrepare(currentAirportId, null, cargos, charters);
			}
		}

		/// <summary>
		/// Returns silently when the parent, the main view model, a known position or the
		/// destination is missing. Otherwise it switches the main view to tab index 1 and sets the
		/// base airport from the local cache. It searches in both directions toward this leg's
		/// destination, then runs the search command.
		/// </summary>
		void SearchSimilarJobs()
		{
			if (_parent == null) return;
			if (_parent._mainViewModel == null) return;
			var currentAirportId = CurrentAirport?.Id ?? CurrentAircraft?.CurrentAirportId;
			if (currentAirportId == null || DestinationAirport == null) return;

			VMMissions2 vmMain = _parent._mainViewModel;
			vmMain.SelectedTabIndex = 1;
			vmMain.BaseAirport = LocalAirportsCache.Instance.GetAirport(currentAirportId);
			vmMain.VMMission2MissionTypeFilters.PAXCargoFilter.Direction = (int)SearchFromToEnum2.Both;
			vmMain.VMMission2MissionTypeFilters.PAXCargoFilter.SpecificAirport = DestinationAirport;
			vmMain.SearchMissionsCommand.Execute(null);

		}

		/// <summary>
		/// The starting point is the leg's airport while the leg is undelivered. Otherwise it is
		/// the carrying aircraft's airport, and failing that the departure airport, so a delivered
		/// leg with no aircraft measures departure to destination. Distance stays unchanged when no
		/// start or destination is known.
		/// </summary>
		private void ComputeDistance()
		{
			Airport depAirport = null;
			if (CurrentAirport != null && !IsDelivered) depAirport = CurrentAirport;
			else if (CurrentAircraft != null && CurrentAircraft.CurrentAirport != null) depAirport = CurrentAircraft.CurrentAirport;
			else if (DepartureAirport != null) depAirport = DepartureAirport;

			if (depAirport != null && DestinationAirport != null)
			{
				Distance = BrariTec.SharedBusiness.SharedFormulae.ComputeDistance(
					depAirport.Latitude, depAirport.Longitude,
					DestinationAirport.Latitude, DestinationAirport.Longitude);
			}
		}

		/// <summary>
		/// Uses 90% of the freelance aircraft's design cruise speed, plus 30 minutes for JET and
		/// HEAVYJET classes and 15 for every other class. Example: Distance 300 at speed 200 gives
		/// 300 / 180 = 1 h 40 min, plus 15 gives 1 h 55 min. Nothing is set without a freelance
		/// aircraft.
		/// </summary>
		private void ComputeFlightDuration()
		{
			Aircraft aircraft = _parent.AircraftFreelance;
			if (aircraft == null) return;

			var speed = aircraft.AircraftType.designSpeedVC * 0.90;

			FlightDuration = TimeSpan.FromHours(Distance / speed);
			switch (aircraft.AircraftType.AircraftClass.ShortName)
			{
				case "JET":
				case "HEAVYJET":
					FlightDuration = FlightDuration.Add(new TimeSpan(0, 30, 0));
					break;
				default:
					FlightDuration = FlightDuration.Add(new TimeSpan(0, 15, 0));
					break;
			}

			// Times are UTC times of day. An arrival past 24 h is wrapped by one day, for example
			// 23:00 + 1 h 55 min gives 00:55. Local times add each airport's offset in seconds, or
			// keep UTC when the offset is unknown.
			DepartureTime = DateTime.UtcNow.TimeOfDay;
			ArrivalTime = DepartureTime.Add(FlightDuration);
			if (ArrivalTime > TimeSpan.FromDays(1)) ArrivalTime -= TimeSpan.FromDays(1);

			if (DepartureAirport?.TimeOffsetInSec != null)
				DepartureLocalTime = DepartureTime.Add(TimeSpan.FromSeconds(DepartureAirport.TimeOffsetInSec.Value));
			else
				DepartureLocalTime = DepartureTime;

			if (DestinationAirport?.TimeOffsetInSec != null)
				ArrivalLocalTime = ArrivalTime.Add(TimeSpan.FromSeconds(DestinationAirport.TimeOffsetInSec.Value));
			else
				ArrivalLocalTime = ArrivalTime;
		}

		/// <summary>
		/// True only when departure, destination, availability time, assigned member, assigned
		/// work, human-only flag and leg index all match. The position must also match, either by
		/// the cargo's non-null current airport or by its non-null current aircraft. Race and
		/// incident cargos never match, so each stays in a leg of its own.
		/// </summary>
		public bool IsSimilar(Cargo cargo)
		{
			if (DepartureAirport?.Id == cargo.DepartureAirportId &&
				((cargo.CurrentAirport != null &&
				  CurrentAirport?.Id == cargo.CurrentAirport?.Id) ||
				  (cargo.CurrentAircraft != null &&
				  CurrentAircraft?.Id == cargo.CurrentAircraft?.Id)) &&
				 DestinationAirport?.Id == cargo.DestinationAirportId &&
				 AvailableTime == cargo.CargoAvailableTime &&
				 AssignedToVAMember?.Id == cargo.AssignedToVAMember?.Id &&
				 AssignedWork?.Id == cargo.AssignedWork?.Id &&
				 IsHumanOnly == cargo.HumanOnly &&
				 cargo.RaceId == null && cargo.IncidentId == null &&
				 cargo.LegIndex == LegIndex
				 )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Same matching as for cargo, except that charters have no race check and only incident
		/// charters are excluded.
		/// </summary>
		public bool IsSimilar(Charter charter)
		{
			if (DepartureAirport?.Id == charter.DepartureAirportId &&
				((charter.CurrentAirport != null &&
				  CurrentAirport?.Id == charter.CurrentAirport?.Id) ||
				  (charter.CurrentAircraft != null &&
				  CurrentAircraft?.Id == charter.CurrentAircraft?.Id)) &&
				 DestinationAirport?.Id == charter.DestinationAirportId &&
				 AvailableTime == charter.CharterAvailableTime &&
				 AssignedToVAMember?.Id == charter.AssignedToVAMember?.Id &&
				 AssignedWork?.Id == charter.AssignedWork?.Id &&
				 IsHumanOnly == charter.HumanOnly &&
				 charter.IncidentId == null &&
				 charter.LegIndex == LegIndex
				 )
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Hides only the freelance fly button; the ferry button keeps whatever value it had.
		/// </summary>
		public void SetStatusCompleted()
		{
			BorderColor = "#BFFCC6";
			ShowFreelanceFlyButton = false;
			StatusDisplay = "Completed";
		}

		/// <summary>
		/// The flags are left untouched when there is no freelance aircraft or Resume is already
		/// shown. Fly is offered when the freelance aircraft is parked at the leg's airport, or is
		/// the leg's carrying aircraft; otherwise Ferry is offered. An airborne freelance aircraft
		/// and a leg with no airport compare null to null, so Fly is shown.
		/// </summary>
		public void SetStatusInProgress()
		{
			BorderColor = "#A79AFF";
			Aircraft aircraft = _parent.AircraftFreelance;
			if (aircraft != null && !ShowResumeFlightButton)
			{
				ShowFreelanceFlyButton = aircraft.CurrentAirportId == CurrentAirport?.Id || CurrentAircraft?.Id == aircraft.Id;
				ShowFreelanceFerryButton = !ShowFreelanceFlyButton;
			}
			StatusDisplay = "In progress";
		}

		/// <summary>
		/// Like Completed, this hides only the freelance fly button and changes the border and
		/// status text.
		/// </summary>
		public void SetStatusPending()
		{
			BorderColor = "#85E3FF";
			ShowFreelanceFlyButton = false;
			StatusDisplay = "Pending";
		}
	}
}
