/*
 * Drives a multiplayer map. Load unzips and deserializes people and aircraft from GlobalData's
 * SoapClient, clusters nearby aircraft, groups people by location and swaps the results into bound
 * collections on the UI thread. A one-second timer counts down to the next load, which each Load
 * sets 30 minutes ahead. Map bounds, center and airport toggles call LoadAirportsAndMetars, which
 * merges bursts of calls on a background thread and picks airport sizes by zoom. The flags
 * _isLoading and _isLoadingAirports keep loads of each kind from overlapping.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Reflection;
using Telerik.Windows.Controls;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
	public class VMMultiplayerMap : BaseViewModel
	{
		private bool _showAirstrips;
		private bool _showAirports;
		private bool _showAircraftTracks;
		private bool _showEmployees;
		private int _zoomLevel;
		private bool _showMetars;
		private bool _showAirportsSize5;
		private bool _showAirportsSize4;
		private bool _showAirportsSize321;
		private bool _showAirportsSize0;
		private AirportMapVM _selectedAirport;
		private Rect _mapBounds;
		private Location _mapCenter;

		/// <summary>
		/// Through the OnPropertyChanged override, setting this saves it to LocalConf and reloads
		/// airports.
		/// </summary>
		public bool ShowAirstrips 
		{
			get { return _showAirstrips; }
			set
			{
				_showAirstrips = value;
				OnPropertyChanged("ShowAirstrips");
			}
		}
		public bool ShowAirports
		{
			get { return _showAirports; }
			set
			{
				_showAirports = value;
				OnPropertyChanged("ShowAirports");
			}
		}
		public bool ShowAircraftTracks
		{
			get { return _showAircraftTracks; }
			set
			{
				_showAircraftTracks = value;
				OnPropertyChanged("ShowAircraftTracks");
			}
		}
		public bool ShowEmployees
		{
			get { return _showEmployees; }
			set
			{
				_showEmployees = value;
				OnPropertyChanged("ShowEmployees");
			}
		}
		/// <summary>
		/// Saved to LocalConf on change; LoadAirportsAndMetars reads it to choose which airport
		/// sizes to fetch.
		/// </summary>
		public int ZoomLevel
		{
			get { return _zoomLevel; }
			set
			{
				_zoomLevel = value;
				OnPropertyChanged("ZoomLevel");
			}
		}
		public bool ShowMetars
		{
			get { return _showMetars; }
			set
			{
				_showMetars = value;
				OnPropertyChanged("ShowMetars");
			}
		}
		/// <summary>
		/// The four size flags are outputs that LoadAirportsAndMetars writes from ZoomLevel, not
		/// user settings.
		/// </summary>
		public bool ShowAirportsSize5
		{
			get { return _showAirportsSize5; }
			set
			{
				_showAirportsSize5 = value;
				OnPropertyChanged("ShowAirportsSize5");
			}
		}
		public bool ShowAirportsSize4
		{
			get { return _showAirportsSize4; }
			set
			{
				_showAirportsSize4 = value;
				OnPropertyChanged("ShowAirportsSize4");
			}
		}
		public bool ShowAirportsSize321
		{
			get { return _showAirportsSize321; }
			set
			{
				_showAirportsSize321 = value;
				OnPropertyChanged("ShowAirportsSize321");
			}
		}
		public bool ShowAirportsSize0
		{
			get { return _showAirportsSize0; }
			set
			{
				_showAirportsSize0 = value;
				OnPropertyChanged("ShowAirportsSize0");
			}
		}
		public AirportMapVM SelectedAirport
		{
			get { return _selectedAirport; }
			set
			{
				_selectedAirport = value;
				OnPropertyChanged("SelectedAirport");
			}
		}
		/// <summary>
		/// A change to this or to MapCenter reloads airports on a Task.
		/// </summary>
		public Rect MapBounds
		{
			get { return _mapBounds; }
			set
			{
				_mapBounds = value;
				OnPropertyChanged("MapBounds");
			}
		}
		public Location MapCenter
		{
			get { return _mapCenter; }
			set
			{
				_mapCenter = value;
				OnPropertyChanged("MapCenter");
			}
		}

		public string TimeBeforeRefresh
		{
			get { return _timeBeforeRefresh; }
			set
			{
				_timeBeforeRefresh = value;
				OnPropertyChanged("TimeBeforeRefresh");
			}
		}
		/// <summary>
		/// Passed to the server as the filter; a change executes RefreshCommand.
		/// </summary>
		public bool OnlyShowPartners
		{
			get { return _onlyShowPartners; }
			set
			{
				_onlyShowPartners = value;
				OnPropertyChanged("OnlyShowPartners");
			}
		}

		/// <summary>
		/// Load sets this false and back to true, so the filter cannot be toggled while a load is
		/// in progress.
		/// </summary>
		public bool EnableOnlyShowPartners
		{
			get { return _enableOnlyShowPartners; }
			set
			{
				_enableOnlyShowPartners = value;
				OnPropertyChanged("EnableOnlyShowPartners");
			}
		}

		public string LastUpdateDisplay
		{
			get { return _lastUpdateDisplay; }
			set
			{
				_lastUpdateDisplay = value;
				OnPropertyChanged("LastUpdateDisplay");
			}
		}
		/// <summary>
		/// LoadAirportsAndMetars reads the visible area from Map.LocationRect.
		/// </summary>
		public RadMap Map { get; set; }
		public string BannerTitle { get; set; }
		public string OnlyShowPartnersDisplay { get; set; }
		public bool ShowRefreshButton { get; set; }
		public VMMetars Metars { get; set; }
		public ObservableRangeCollection<AirportMapVM> Airports { get; set; }
		public ObservableRangeCollection<VMEmployeesGroups> PeopleGroups { get; set; }
		public ObservableRangeCollection<VMAircraftsGroup> AircraftsGroups { get; set; }
		public ObservableRangeCollection<PathData> AircraftTracks { get; set; }
		public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }

		/// <summary>
		/// Starts at DateTime.MinValue, so the first timer tick with no load running triggers one.
		/// </summary>
		private DateTime _nextRefreshDate;

		public BaseCommand RefreshCommand { get; set; }

		public VMMultiplayerMap()
		{
			this.BannerTitle = "Multiplayer Map";
			this.EnableOnlyShowPartners = true;
			this.OnlyShowPartnersDisplay = "Only show Partners and VA members";
			this.ShowRefreshButton = false;
			this.Airports = new ObservableRangeCollection<AirportMapVM>();
			this.PeopleGroups = new ObservableRangeCollection<VMEmployeesGroups>();
			this.AircraftsGroups = new ObservableRangeCollection<VMAircraftsGroup>();
			this.Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
			this.AircraftTracks = new ObservableRangeCollection<PathData>();
			this.Metars = VMMetars.Instance;
			this.Metars.Reload();
			// Runs Load(false) through Async.Run with a wait message, without re-centering the
			// map.
			this.RefreshCommand = new BaseCommand(() =>
			{
				Async.Run(typeof(PGMultiplayerMap), () =>
				{
					Load(false);
				}, "Gathering data, please wait...");

			});
			// These assignments go through OnPropertyChanged, so they also write LocalConf back,
			// and ShowAirstrips starts an airport load.
			this.ShowAirstrips = LocalConf.Current.LastMapShowAirstrips;
			this.ShowAircraftTracks = LocalConf.Current.ShowAircraftTracks;

			// Elapsed fires on a pool thread every second, so the handler must not touch bound
			// collections directly.
			_timer = new System.Timers.Timer(1000);
			_timer.Elapsed += _timer_Elapsed;
			_timer.Start();
		}

		/// <summary>
		/// Load(true) uses these only when all three are set; otherwise it centers on the player's
		/// aircraft or airport.
		/// </summary>
		private double? defaultLat;
		private double? defaultLng;
		private int? defaultZoom;

		public void SetDefaultCenter(double lat, double lng, int zoom)
		{
			this.defaultLat = lat;
			this.defaultLng = lng;
			this.defaultZoom = zoom;
		}

		private WSMultiplayerMapData _data;
		private bool _isLoading;
		private System.Timers.Timer _timer;

		/// <summary>
		/// When no load is running, a tick either starts Load on a new thread once the due time has
		/// passed or refreshes the countdown text.
		/// </summary>
		private void _timer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (!_isLoading)
			{
				if (DateTime.UtcNow > this._nextRefreshDate)
				{
					var thread = new ThreadCatch(() =>
					{
						this.Load(false);
					});
					thread.Start();
				}
				else
				{
					this.ComputeTimeBeforeRefresh();
				}
			}
		}

		public override void Init()
		{
			base.Init();
			Load(true);
		}

		/// <summary>
		/// Restarts the timer that OnDisappear stopped.
		/// </summary>
		public override void Refresh()
		{
			base.Refresh();
			Load(false);
			_timer.Start();
		}

		public override void OnDisappear()
		{
			base.OnDisappear();
			_timer.Stop();
		}

		private void Load(bool centerMap)
		{
			// The due time is pushed back before the busy check, so even a rejected call postpones
			// the next timed refresh.
			this._nextRefreshDate = DateTime.UtcNow.AddMinutes(30);
			if (_isLoading) return;
			_isLoading = true;
			this.EnableOnlyShowPartners = false;

			// _isLoading is already true here, so the countdown shows "Loading...".
			this.ComputeTimeBeforeRefresh();
			var res = GlobalData.Instance.SoapClient.GetMultiplayerMapData(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, OnlyShowPartners);
			if (res == null)
			{
				// When the service returns null, the loading flag and the filter are reset so
				// later loads and timer refreshes can run.
				this._isLoading = false;
				this.EnableOnlyShowPartners = true;
				return;
			}

			// The response content is zipped JSON; the contract resolver keeps missing members
			// from failing deserialization.
			var jsonData = ZipHelper.Unzip(res.Content);
			_data = JsonConvert.DeserializeObject<WSMultiplayerMapData>(jsonData, new JsonSerializerSettings { ContractResolver = new RequireObjectPropertiesContractResolver() });
			if (_data.LastUpdateDate.HasValue)
			{
				this.LastUpdateDisplay = $"Multiplayer Map at {_data.LastUpdateDate.Value:d} {_data.LastUpdateDate.Value:HH:mm} UTC (updated every 5 min)";
			}
			else
			{
				this.LastUpdateDisplay = "";
			}
			if (centerMap)
			{
				// The centering order is the stored default, then the player's current aircraft,
				// then the player's current airport; if none applies, only the zoom changes.
				if (this.defaultLat != null && this.defaultLng != null && this.defaultZoom != null)
				{
					ZoomLevel = this.defaultZoom.Value;
					MapCenter = new Location(this.defaultLat.Value, this.defaultLng.Value);
				}
				else
				{
					ZoomLevel = 7;
					var player = GlobalData.Instance.People;
					if (player.CurrentAircraftId != null && _data.Aircrafts.Any(a => a.Aircraft.Id == player.CurrentAircraftId))
					{
						var aircraft = _data.Aircrafts.First(a => a.Aircraft.Id == player.CurrentAircraftId);
						if (aircraft.Aircraft != null)
						{
							MapCenter = new Location(aircraft.Aircraft.Latitude, aircraft.Aircraft.Longitude);
						}
					}
					else if (player.CurrentAirportId != null)
					{
						var airport = LocalAirportsCache.Instance.GetAirport(player.CurrentAirportId);
						if (airport != null)
						{
							MapCenter = new Location(airport.Latitude, airport.Longitude);
						}
					}
				}
			}

			// Resolves each person's airport from the local cache before grouping.
			foreach (var p in _data.Peoples)
			{
				if (p.CurrentAirportId.HasValue)
				{
					p.CurrentAirport = LocalAirportsCache.Instance.GetAirport(p.CurrentAirportId);
				}
			}
			// Only people at an airport are grouped, keyed by VMFleet.GetPeopleCurrentLocationId
			// and compared with LocationEqualityComparer.
			var peopleGroups = _data.Peoples.Where((p) => p.CurrentAirportId.HasValue).Select((p) => new PeopleVM(p, null)).GroupBy((e) => VMFleet.GetPeopleCurrentLocationId(e), new LocationEqualityComparer()).ToList();

			// Each aircraft is compared only with the key (first member) of existing groups. If B
			// is 3 from A, and C is 4 from B but 7 from A, C starts its own group instead of
			// joining A and B.
			IEnumerable<IGrouping<VMGlobalAircraft, VMGlobalAircraft>> aircraftListOrdered = _data.Aircrafts.Select((a) => new VMGlobalAircraft(a))
				.GroupBy((a) => a, new AircraftLocationComparer());


			var vmaircrafts = new List<VMGlobalAircraft>();
			var vmaircraftsGroups = new List<VMAircraftsGroup>();
			foreach (var acGroup in aircraftListOrdered)
			{
				// A single aircraft is drawn on its own; larger groups sit at their first member's
				// location and use the ICAO of the first member with a current airport, or null.
				if (acGroup.Count() == 1)
				{
					vmaircrafts.AddRange(acGroup.ToList());
				}
				else
				{
					var vmAircrafts = acGroup.ToList();
					var icao = vmAircrafts.FirstOrDefault(a => a.CurrentAirport != null)?.CurrentAirport?.ICAO;
					vmaircraftsGroups.Add(new VMAircraftsGroup(vmAircrafts, vmAircrafts.First().TelerikLocation, icao));
				}
			}

			// Bound collections change on the UI thread, and _isLoading clears only after the new
			// data is in place.
			ViewModelBase.InvokeOnUIThread(() =>
			{
				this.AircraftsGroups.Clear();
				this.AircraftsGroups.AddRange(vmaircraftsGroups);
				this.Aircrafts.Clear();
				this.Aircrafts.AddRange(vmaircrafts);
				this.AircraftTracks.Clear();
				// Tracks come only from ungrouped aircraft, because Aircrafts holds single
				// aircraft only.
				this.AircraftTracks.AddRange(Aircrafts.Select((a) => a.AircraftTrack));

				this.PeopleGroups.Clear();
				foreach (var peopleGroup in peopleGroups)
				{
					List<PeopleVM> crewList = peopleGroup.ToList();
					this.PeopleGroups.Add(new VMEmployeesGroups(peopleGroup.Key, crewList, false));
				}

				this._isLoading = false;
				this.EnableOnlyShowPartners = true;
			});
		}

		/// <summary>
		/// Resets every property's Required to Required.Default, overriding model attributes, so
		/// absent JSON members keep their defaults instead of raising errors.
		/// </summary>
		public class RequireObjectPropertiesContractResolver : DefaultContractResolver
		{
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var property = base.CreateProperty(member, memberSerialization);
				property.Required = Required.Default;
				return property;
			}
		}

		/// <summary>
		/// Adds side effects to notifications: saves settings to LocalConf, reloads airports, or
		/// reloads map data when the partner filter changes.
		/// </summary>
		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			if (propertyName == "ShowAirstrips")
			{
				LocalConf.Current.LastMapShowAirstrips = this.ShowAirstrips;
				LocalConf.Current.Save();
				LoadAirportsAndMetars();
			}
			else if (propertyName == "ShowAirports")
			{
				LoadAirportsAndMetars();
			}
			else if (propertyName == "ShowAircraftTracks")
			{
				LocalConf.Current.ShowAircraftTracks = this.ShowAircraftTracks;
				LocalConf.Current.Save();
			}
			else if (propertyName == "ZoomLevel")
			{
				LocalConf.Current.LastMapZoomLevel = this.ZoomLevel;
				LocalConf.Current.Save();
			}
			else if (propertyName == "MapBounds" || propertyName == "MapCenter")
			{
				// Runs on a Task so the bound setter returns at once during panning.
				Task.Run(() =>
				{
					LoadAirportsAndMetars();
				});
			}
			else if (propertyName == "OnlyShowPartners")
			{
				this.RefreshCommand.Execute(null);
			}
		}

		private bool _isLoadingAirports;
		private DateTime _lastAirportsLoading;
		private bool _waitForLoadingAirports;

		/// <summary>
		/// Load airports takes few seconds ... If the user interacts two time in a 2 seconds window, this method is called two times so two data are fetch from Database.
		/// So I've just implemented a dirty flag that will rerun the method only once figuring something better in the future
		/// </summary>
		public void LoadAirportsAndMetars()
		{
			// A call during a load only marks the work as wanted again; the running thread picks
			// that up while it is still waiting.
			if (_isLoadingAirports)
			{
				_waitForLoadingAirports = true;
				return;
			}
			_isLoadingAirports = true;
			_waitForLoadingAirports = true;

			// exec this method async and not using Task because Task is using pooled threads.
			var thread = new ThreadCatch(() =>
			{
				try
				{
					// This debounce ends only after 150 ms pass with no new request. With calls at
					// 0, 100 and 200 ms, the loop exits at about 450 ms and fetches once.
					while (_waitForLoadingAirports)
					{
						_waitForLoadingAirports = false;
						// this sleep will allow the thread to allow it to treat other command comming.
						Thread.Sleep(150);
					}
					LocationRect rect = this.Map.LocationRect;
					// The rectangle is empty or NaN before the map has a size; the guard is
					// released so a later call can try again.
					if (rect.IsEmpty || double.IsNaN(rect.Height))
					{
						_isLoadingAirports = false;
						return;
					}
					var airportVMs = new List<AirportMapVM>();
					if (ShowAirports)
					{
						int minSize;
						// size0 is 1 when airstrips are hidden, so size-0 airports are left out at
						// the closest zoom.
						var size0 = 0;
						if (!ShowAirstrips) size0 = 1;

						// Zoom 5 or less shows no airports, zoom 6 shows size 5 and up, zooms 7
						// and 8 show size 4 and up, and zoom 9 or more shows every size from
						// size0. For example, zoom 8 gives minSize 4 with the Size5 and Size4
						// flags on.
						if (this.ZoomLevel > 5)
						{
							this.ShowAirportsSize5 = true;
							if (this.ZoomLevel < 7)
							{
								minSize = 5;
								this.ShowAirportsSize4 = false;
								this.ShowAirportsSize321 = false;
								this.ShowAirportsSize0 = false;
							}
							else if (this.ZoomLevel < 9)
							{
								minSize = 4;
								this.ShowAirportsSize4 = true;
								this.ShowAirportsSize321 = false;
								this.ShowAirportsSize0 = false;
							}
							else
							{
								minSize = size0;
								this.ShowAirportsSize4 = true;
								this.ShowAirportsSize321 = true;
								this.ShowAirportsSize0 = ShowAirstrips;
							}
							var airports = LocalAirportsCache.Instance.GetSystemAirportsInBounds(rect, minSize, true).Select((a) => new AirportMapVM(a)).ToList();
							airportVMs.AddRange(airports);
							if (this.ShowMetars)
							{
								// METARs follow the same minimum size and bounds, but only when
								// airports are shown at zoom above 5.
								VMMetars.Instance.SetMinSizeAndBounds(minSize, rect, false);
							}
						}
						else
						{
							this.ShowAirportsSize5 = false;
							this.ShowAirportsSize4 = false;
							this.ShowAirportsSize321 = false;
							this.ShowAirportsSize0 = false;
						}
					}
					// Departure and destination airports of aircraft on a world route are added
					// even when they are out of view or airports are hidden; the All checks stop
					// duplicates.
					if (this._data != null)
					{
						foreach (var aircraft in this._data.Aircrafts)
						{
							if (aircraft.WorldAircraft != null)
							{
								if (airportVMs.All((a) => a.Airport.Id != aircraft.WorldAircraft.DepartureAirportId))
								{
									var departure = LocalAirportsCache.Instance.GetAirport(aircraft.WorldAircraft.DepartureAirportId);
									if (departure != null)
										airportVMs.Add(new AirportMapVM(departure));
								}
								if (airportVMs.All((a) => a.Airport.Id != aircraft.WorldAircraft.DestinationAirportId))
								{
									var destination = LocalAirportsCache.Instance.GetAirport(aircraft.WorldAircraft.DestinationAirportId);
									if (destination != null)
										airportVMs.Add(new AirportMapVM(destination));
								}
							}
						}
					}

					if (this.SelectedAirport != null)
					{
						// The selection is looked up again by ICAO in the new list and becomes
						// null if that airport is no longer loaded.
						this.SelectedAirport = airportVMs.FirstOrDefault((a) => a.ICAO == this.SelectedAirport.ICAO);
					}

					ViewModelBase.InvokeOnUIThread(() =>
					{
						this.Airports.Clear();
						this.Airports.AddRange(airportVMs);
						// The guard is cleared only after the UI thread has swapped in the
						// airports.
						_isLoadingAirports = false;
						_lastAirportsLoading = DateTime.UtcNow;
					});
				}
				catch
				{
					// Releases the guard so later calls are not blocked, then rethrows to
					// ThreadCatch.
					_isLoadingAirports = false;
					throw;
				}
			});

			// Below-normal priority keeps the airport query from competing with the UI.
			thread.Thread.Priority = ThreadPriority.BelowNormal;
			thread.Start();
		}

		public override bool CanDetach()
		{
			return true;
		}

		public override bool ShouldAutoRefresh()
		{
			return false;
		}

		private string _timeBeforeRefresh;
		private bool _onlyShowPartners;
		private bool _enableOnlyShowPartners;
		private string _lastUpdateDisplay;

		/// <summary>
		/// Called on each timer tick and at the start of a load; it shows "Loading..." or the time
		/// left until _nextRefreshDate.
		/// </summary>
		private void ComputeTimeBeforeRefresh()
		{
			if (_isLoading)
			{
				this.TimeBeforeRefresh = "Loading...";
			}
			else
			{
				TimeSpan ts = (_nextRefreshDate - DateTime.UtcNow);
				this.TimeBeforeRefresh = Helper.ToReadableString(ts);
			}
		}
	}
}
