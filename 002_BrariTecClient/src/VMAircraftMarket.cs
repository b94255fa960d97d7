/*
 * Backs the aircraft market page with a fixed simulator list, filter settings and a list of
 * aircraft types, and rebuilds the displayed list whenever a filter property changes. Every filter
 * change goes through the OnPropertyChanged override, which also saves the simulator and
 * affordability choices to LocalConf. In manual-browse mode Init downloads all types and filters
 * them locally. Otherwise no types are loaded, and only a type detected from the running simulator
 * is shown. A detected type also records the airport nearest the aircraft, and
 * ShowAvailabilityCommand passes that airport on when navigating to the availability page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;
using BrariTec.Api;
using System.Windows;
using BrariTec.SharedBusiness;
using Newtonsoft.Json;

namespace BrariTec.Client
{
	public class VMAircraftMarket : BaseViewModel
	{
		private ComboBoxSimVersion _selectedSimulator;
		public ComboBoxSimVersion SelectedSimulator
		{
			get { return _selectedSimulator; }
			set
			{
				_selectedSimulator = value;
				OnPropertyChanged(nameof(SelectedSimulator));
			}
		}

		private VMAircraftType _selectedAircraftType;
		public VMAircraftType SelectedAircraftType
		{
			get { return _selectedAircraftType; }
			set
			{
				_selectedAircraftType = value;
				OnPropertyChanged(nameof(SelectedAircraftType));
			}
		}
		private VMAircraftType _detectedAircraftType;
		public VMAircraftType DetectedAircraftType
		{
			get { return _detectedAircraftType; }
			set
			{
				_detectedAircraftType = value;
				OnPropertyChanged(nameof(DetectedAircraftType));
			}
		}

		private string _keyword;
		public string Keyword
		{
			get { return _keyword; }
			set
			{
				_keyword = value;
				OnPropertyChanged(nameof(Keyword));
			}
		}
		private bool _onlyShowAffordable;
		public bool OnlyShowAffordable
		{
			get { return _onlyShowAffordable; }
			set
			{
				_onlyShowAffordable = value;
				OnPropertyChanged(nameof(OnlyShowAffordable));
			}
		}
		private bool _canShowAll;
		public bool CanShowAll
		{
			get { return _canShowAll; }
			set
			{
				_canShowAll = value;
				OnPropertyChanged(nameof(CanShowAll));
			}
		}

		public ObservableRangeCollection<ComboBoxSimVersion> SimulatorVersions { get; set; }
		public ObservableRangeCollection<VMAircraftType> AircraftTypes { get; set; }
		public BaseCommand ShowAvailabilityCommand { get; set; }
		public BaseCommand DetectFromSimCommand { get; set; }
		public BaseCommand ShowAllCommand { get; set; }
		public BaseCommand BrowseManuallyCommand { get; set; }

		/// <summary>
		/// Set only when a detected type is set and the simulator status can be read. It is cleared
		/// when detection is cleared and is passed to NavigateToAircraftMarket2.
		/// </summary>
		private Guid? _detectedAirportId;
		/// <summary>
		/// Full list sorted by display name, loaded in Init only when browsing manually. While it
		/// is null, ComputeDisplayedTypes returns without doing anything.
		/// </summary>
		private List<VMAircraftType> _aircraftTypes;
		private bool _browseManually;

		public VMAircraftMarket(bool browseManually) : base()
		{
			_browseManually = browseManually;
			AircraftTypes = new ObservableRangeCollection<VMAircraftType>();
			SimulatorVersions = new ObservableRangeCollection<ComboBoxSimVersion>();
			ShowAvailabilityCommand = new BaseCommand(CMDShowAvailability);
			DetectFromSimCommand = new BaseCommand(CMDDetectFromSim);
			ShowAllCommand = new BaseCommand(CMDShowAll);
			BrowseManuallyCommand = new BaseCommand(CMDBrowseManually);

			// The entry with a null SimVersion means no simulator filter is applied in
			// ComputeDisplayedTypes.
			SimulatorVersions.Add(new ComboBoxSimVersion() { SimVersion = null, Name = "All Simulators" });
			SimulatorVersions.Add(new ComboBoxSimVersion() { SimVersion = 2020, Name = "MSFS" });
			SimulatorVersions.Add(new ComboBoxSimVersion() { SimVersion = 111, Name = "XP11" });
			SimulatorVersions.Add(new ComboBoxSimVersion() { SimVersion = 12, Name = "P3Dv4+" });
			SimulatorVersions.Add(new ComboBoxSimVersion() { SimVersion = 8, Name = "FSX" });
			SimulatorVersions.Add(new ComboBoxSimVersion() { SimVersion = 10, Name = "P3Dv3" });

			// Restores the last saved simulator and falls back to the first entry if the saved
			// value matches none. The setter runs OnPropertyChanged, which saves the value back to
			// LocalConf. Its list refresh returns early because no types are loaded yet.
			SelectedSimulator = SimulatorVersions.FirstOrDefault(v => v.SimVersion == LocalConf.Current.AircraftMarketSimVersion);
			if (SelectedSimulator == null)
			{
				SelectedSimulator = SimulatorVersions.First();
			}

			OnlyShowAffordable = LocalConf.Current.AircraftMarketOnlyShowAffordableAircraft;
		}
		public override void Init()
		{
			base.Init();

			if (_browseManually)
			{
				string json = GlobalData.Instance.SoapClient.GetAircraftTypes().Unzip();
				// The server response is unzipped and deserialized, then each type is wrapped in a
				// VMAircraftType and the list is sorted by display name.
				_aircraftTypes = JsonConvert.DeserializeObject<List<AircraftType>>(json).Select(t => new VMAircraftType(t)).OrderBy(t => t.AircraftType.DisplayName).ToList();
				this.ComputeDisplayedTypes();
			}
		}
		/// <summary>
		/// A detected type overrides every filter and becomes the only entry. Otherwise the
		/// keyword, simulator and affordability filters are applied in that order, each narrowing
		/// the previous result. For example, a keyword plus a simulator keeps only types whose name
		/// matches the keyword and that have an addon for that simulator version.
		/// </summary>
		private void ComputeDisplayedTypes()
		{
			if (_aircraftTypes == null) { return; }

			List<VMAircraftType> aircraftTypes = _aircraftTypes;
			if (this.DetectedAircraftType != null)
			{
				this.CanShowAll = true;
				aircraftTypes = new List<VMAircraftType>() { this.DetectedAircraftType };
			}
			else
			{
				this.CanShowAll = false;
				if (!string.IsNullOrEmpty(this.Keyword))
				{
					// Case-insensitive substring match, and only the keyword is trimmed. For
					// example, " jet " matches a display name containing "Jet".
					aircraftTypes = aircraftTypes.Where(t => t.AircraftType.DisplayName.ToLower().Contains(this.Keyword.ToLower().Trim())).ToList();
				}
				if (this.SelectedSimulator.SimVersion != null)
				{
					aircraftTypes = aircraftTypes.Where(t => t.AircraftType.AircraftAddons.Any(a => a.simulatorVersion == this.SelectedSimulator.SimVersion.Value)).ToList();
				}
				if (this.OnlyShowAffordable)
				{
					aircraftTypes = aircraftTypes.Where(t => t.IsAffordableForMyCompany).ToList();
				}
				// A selection that the filters removed is cleared, so CMDShowAvailability cannot
				// navigate with a type that is no longer listed.
				if (this.SelectedAircraftType != null && aircraftTypes.Contains(this.SelectedAircraftType) == false)
				{
					this.SelectedAircraftType = null;
				}
			}
			// The bound collection is replaced on the UI thread because this method can run from a
			// background command.
			ViewModelBase.InvokeOnUIThread(() =>
			{
				AircraftTypes.Clear();
				AircraftTypes.AddRange(aircraftTypes);
			});
		}

		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == nameof(this.Keyword))
			{
				this.ComputeDisplayedTypes();
			}
			else if (propertyName == nameof(this.SelectedSimulator))
			{
				this.ComputeDisplayedTypes();
				LocalConf.Current.AircraftMarketSimVersion = this.SelectedSimulator.SimVersion;
				LocalConf.Current.Save();
			}
			else if (propertyName == nameof(OnlyShowAffordable))
			{
				this.ComputeDisplayedTypes();
				LocalConf.Current.AircraftMarketOnlyShowAffordableAircraft = this.OnlyShowAffordable;
				LocalConf.Current.Save();
			}
			else if (propertyName == nameof(this.SelectedAircraftType))
			{
				if (this.SelectedAircraftType != null)
				{
					// The selected type is initialised each time it becomes the selection,
					// including when detection assigns it.
					this.SelectedAircraftType.Init();
				}
			}
			else if (propertyName == nameof(this.DetectedAircraftType))
			{
				this.ComputeDisplayedTypes();
				ViewModelBase.InvokeOnUIThread(() =>
				{
					// The detected type also becomes the selection, so ShowAvailabilityCommand
					// acts on it. Setting null clears the selection.
					this.SelectedAircraftType = this.DetectedAircraftType;
				});
				if (this.DetectedAircraftType != null)
				{
					try
					{
						// Looks up the nearest cached airport to the simulator's last position.
						// Any exception is ignored, and a null status leaves the previous airport
						// id in place.
						SimAircraftStatus status = GlobalData.Instance.SimLinkManager.SimConnector.GetLastAircraftStatus();
						if (status != null)
						{
							var airport = LocalAirportsCache.Instance.NearestAirport(status.Latitude, status.Longitude, true);
							_detectedAirportId = airport.Id;
						}
					}
					catch (Exception)
					{
					}
				}
				else
				{
					_detectedAirportId = null;
				}
			}
		}

		/// <summary>
		/// Clearing DetectedAircraftType triggers a recompute that restores the filtered list and
		/// clears the selection.
		/// </summary>
		private void CMDShowAll()
		{
			this.CanShowAll = false;
			this.DetectedAircraftType = null;
		}
		private void CMDShowAvailability()
		{
			if (this.SelectedAircraftType == null) { return; }
			Navigation.NavigateToAircraftMarket2(this.SelectedAircraftType.AircraftType, _detectedAirportId);
		}

		private void CMDBrowseManually()
		{
			Navigation.NavigateToAircraftMarketManual();
		}
		/// <summary>
		/// Asks the simulator link for the loaded aircraft's addon and stops silently if none is
		/// found. It then checks the aircraft position before setting DetectedAircraftType.
		/// </summary>
		private void CMDDetectFromSim()
		{
			AircraftAddon addon = GlobalData.Instance.SimLinkManager.DetectAircraftAddonFromSim();
			if (addon == null) { return; }

			SimAircraftStatus status = GlobalData.Instance.SimLinkManager.SimConnector.GetLastAircraftStatus();
			// A position within 0.1 degree of both latitude 0 and longitude 0 is treated as
			// undefined. For example, 0.05 / -0.02 shows the message and detects nothing. A null
			// status passes this check.
			if (status != null && Math.Abs(status.Latitude) < 0.1 && Math.Abs(status.Longitude) < 0.1)
			{
				ViewModelBase.InvokeOnUIThread(() =>
				{
					MessageBox.Show(App.Current.MainWindow, $"The current position of your aircraft is undefined. Make sure to load the aircraft at any valid airport.", "Undefined position");
				});
				return;
			}

			if (!_browseManually)
			{
				// Without manual browsing no list is loaded, so the addon's own aircraft type is
				// wrapped directly.
				this.DetectedAircraftType = new VMAircraftType(addon.AircraftType);
			}
			else
			{
				// When browsing manually, the matching entry from the loaded list is used, so it
				// is the same instance that appears in AircraftTypes.
				var detectedAircraftType = _aircraftTypes.FirstOrDefault(a => a.AircraftType.Id == addon.AircraftTypeId);
				if (OnlyShowAffordable && detectedAircraftType.IsAffordableForMyCompany == false)
				{
					// Dispatcher.Invoke blocks until the user answers. Answering No leaves the
					// detection unchanged.
					App.Current.Dispatcher.Invoke(() =>
					{
						if (MessageBox.Show(App.Current.MainWindow, $"Your company cannot afford this aircraft ({detectedAircraftType.AircraftType.DisplayName}).\r\nYou can take a loan from the 'My Company > Loans' menu.\r\nDo you want to display its detail anyway?", "BrariTec Company", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
						{
							this.DetectedAircraftType = detectedAircraftType;
						}
					});
				}
				else
				{
					this.DetectedAircraftType = detectedAircraftType;
				}
			}
		}
	}

	public class ComboBoxSimVersion
	{
		public int? SimVersion { get; set; }
		public string Name { get; set; }
	}
}
