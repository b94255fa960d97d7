/*
 * Lists used aircraft of one type for sale around a search airport and shows whether a new one can
 * be bought there. CMDSearch, run by Init and by SearchCommand, validates the airport and fetches
 * offers from the server in the background. It then fills Aircrafts, NewAircraft and the
 * new-aircraft message on the UI thread. Selecting an aircraft builds its detail view model on a
 * separate thread. The simulator-availability filter is saved to LocalConf and checked against the
 * configured sim connector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrariTec.Api;
using System.Windows;
using BrariTec.SharedBusiness;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
	public class VMAircraftMarket2 : BaseViewModel
	{
		private Airport _selectedAirport;
		public Airport SelectedAirport
		{
			get { return _selectedAirport; }
			set
			{
				_selectedAirport = value;
				OnPropertyChanged(nameof(SelectedAirport));
			}
		}

		/// <summary>
		/// The airport being edited. SelectedAirport takes its value only when a search passes the
		/// closed-airport check.
		/// </summary>
		private Airport _searchAirport;
		public Airport SearchAirport
		{
			get { return _searchAirport; }
			set
			{
				_searchAirport = value;
				OnPropertyChanged(nameof(SearchAirport));
			}
		}

		/// <summary>
		/// Radius sent to the server with the search. The constructor sets it to 100.
		/// </summary>
		private int _searchRange;
		public int SearchRange
		{
			get { return _searchRange; }
			set
			{
				_searchRange = value;
				OnPropertyChanged(nameof(SearchRange));
			}
		}

		private bool _showAircraftsList;
		public bool ShowAircraftsList
		{
			get { return _showAircraftsList; }
			set
			{
				_showAircraftsList = value;
				OnPropertyChanged(nameof(ShowAircraftsList));
			}
		}

		private VMGlobalAircraft _newAircraft;
		public VMGlobalAircraft NewAircraft
		{
			get { return _newAircraft; }
			set
			{
				_newAircraft = value;
				OnPropertyChanged(nameof(NewAircraft));
			}
		}
		private bool _canBuyNewAircraft;
		public bool CanBuyNewAircraft
		{
			get { return _canBuyNewAircraft; }
			set
			{
				_canBuyNewAircraft = value;
				OnPropertyChanged(nameof(CanBuyNewAircraft));
			}
		}
		private string _cannotBuyNewAircraftDisplay;
		public string CannotBuyNewAircraftDisplay
		{
			get { return _cannotBuyNewAircraftDisplay; }
			set
			{
				_cannotBuyNewAircraftDisplay = value;
				OnPropertyChanged(nameof(CannotBuyNewAircraftDisplay));
			}
		}

		private VMGlobalAircraft _selectedAircraft;
		public VMGlobalAircraft SelectedAircraft
		{
			get { return _selectedAircraft; }
			set
			{
				_selectedAircraft = value;
				OnPropertyChanged(nameof(SelectedAircraft));
			}
		}

		private VMAircraft _selectedAircraftVM;
		public VMAircraft SelectedAircraftVM
		{
			get { return _selectedAircraftVM; }
			set
			{
				_selectedAircraftVM = value;
				OnPropertyChanged(nameof(SelectedAircraftVM));
			}
		}

		private bool _onlyAirportsAvailableInMySim;
		public bool OnlyAirportsAvailableInMySim
		{
			get { return _onlyAirportsAvailableInMySim; }
			set
			{
				_onlyAirportsAvailableInMySim = value;
				OnPropertyChanged(nameof(OnlyAirportsAvailableInMySim));
			}
		}

		public string BannerTitle { get; set; }
		public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }
		public BaseCommand SearchCommand { get; set; }

		public AircraftType AircraftType { get; set; }

		public VMAircraftMarket2(AircraftType aircraftType, Guid? airportId)
		{
			this.AircraftType = aircraftType;
			this.Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
			this.SearchRange = 100;
			this.BannerTitle = "Aircraft Market - " + aircraftType.DisplayName;
			this.SearchCommand = new BaseCommand(this.CMDSearch);
			this.OnlyAirportsAvailableInMySim = LocalConf.Current.AircraftMarketOnlyAirportsAvailableInMySim;
			// The search starts at the airport passed in, or at the user's home airport when none
			// is given.
			if (airportId != null)
			{
				this.SelectedAirport = LocalAirportsCache.Instance.GetAirport(airportId);
				this.SearchAirport = this.SelectedAirport;
			}
			else
			{
				this.SelectedAirport = LocalAirportsCache.Instance.GetAirport(GlobalData.Instance.People.HomeAirportId);
				this.SearchAirport = this.SelectedAirport;
			}
		}

		public override void Init()
		{
			base.Init();

			this.CMDSearch();
		}

		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);

			if (propertyName == nameof(this.SelectedAircraft))
			{
				if (this.SelectedAircraft == null)
				{
					this.SelectedAircraftVM = null;
				}
				else
				{
					// Cleared first so the previous aircraft's details are not shown while the new
					// one loads.
					this.SelectedAircraftVM = null;
					var selected = this.SelectedAircraft;
					var selectedVM = new VMAircraft(selected.Aircraft);
					var thread = new ThreadCatch(() =>
					{
						try
						{
							selectedVM.Init();
							// A result is dropped if the selection changed while Init was running,
							// so a slow load cannot overwrite a newer selection.
							if (ReferenceEquals(this.SelectedAircraft, selected))
							{
								this.SelectedAircraftVM = selectedVM;
							}
						}
						catch (Exception e)
						{
							App.HandleException(e);
						}
					});
					thread.Start();
				}
			}
			else if (propertyName == nameof(OnlyAirportsAvailableInMySim))
			{
				// The filter choice is saved immediately and applies to the next search.
				LocalConf.Current.AircraftMarketOnlyAirportsAvailableInMySim = this.OnlyAirportsAvailableInMySim;
				LocalConf.Current.Save();
			}
		}

		public void CMDSearch()
		{
			// Without a search airport or an aircraft type there is nothing to search.
			if (this.SearchAirport == null || this.AircraftType == null) { return; }

			if (this.SearchAirport.IsClosed)
			{
				ViewModelBase.InvokeOnUIThread(() =>
				{
					MessageBox.Show(App.Current.MainWindow, $"{this.SearchAirport.ICAO} is closed, no aircraft available.", "Airport closed");
				});
				return;
			}

			// This is copied before the simulator check, so SelectedAirport is updated even when
			// that check then stops the search.
			this.SelectedAirport = this.SearchAirport;

			if (this.OnlyAirportsAvailableInMySim && AirportIsAvailableInMySim(this.SelectedAirport) == false)
			{
				ViewModelBase.InvokeOnUIThread(() =>
				{
					MessageBox.Show(App.Current.MainWindow, $"{this.SelectedAirport.ICAO} is not available in your simulator.");
				});
				return;
			}

			Async.Run(() =>
			{
				var aircrafts = SoapClient.GetAircraftsToSell(CurrentCompany.Id, this.AircraftType.Id, this.SelectedAirport.Id, this.SearchRange, GlobalData.Instance.People.UserID.Value);
				// Aircraft owned by the current company are excluded, and each remaining one is
				// wrapped for display.
				List<VMGlobalAircraft> usedAircrafts = aircrafts.UsedAircrafts.Where(a => a.CompanyId != CurrentCompany.Id).Select(a => new VMGlobalAircraft(new WOExtendedAircraft() { Aircraft = a })).ToList();
				if (this.OnlyAirportsAvailableInMySim)
				{
					// With the filter on, aircraft with no current airport, or parked at an
					// airport not in the simulator, are dropped.
					usedAircrafts = usedAircrafts.Where(a => a.CurrentAirport != null && this.AirportIsAvailableInMySim(a.CurrentAirport)).ToList();
				}

				ViewModelBase.InvokeOnUIThread(() =>
				{
					this.Aircrafts.Clear();
					foreach (VMGlobalAircraft aircraft in usedAircrafts)
					{
						// Aircraft without a current airport are not listed. Range is the computed
						// distance from the aircraft's airport to the selected airport, based on
						// their coordinates.
						if (aircraft.CurrentAirport != null)
						{
							aircraft.Range = Convert.ToInt32(Formulae.ComputeDistance(aircraft.CurrentAirport.Latitude, aircraft.CurrentAirport.Longitude, this.SelectedAirport.Latitude, this.SelectedAirport.Longitude));
							this.Aircrafts.Add(aircraft);
						}
					}
					// Setting the selection starts the background detail load in
					// OnPropertyChanged.
					this.SelectedAircraft = usedAircrafts.FirstOrDefault();
					this.ShowAircraftsList = true;
					// When the server returns no new aircraft, a message explains that the runways
					// at the selected airport are too short.
					if (aircrafts.NewAircraft != null)
					{
						this.NewAircraft = new VMGlobalAircraft(new WOExtendedAircraft() { Aircraft = aircrafts.NewAircraft });
						this.CanBuyNewAircraft = true;
						this.CannotBuyNewAircraftDisplay = null;
					}
					else
					{
						this.NewAircraft = null;
						this.CanBuyNewAircraft = false;
						this.CannotBuyNewAircraftDisplay = "Cannot buy a new " + this.AircraftType.DisplayName + " at " + this.SelectedAirport.ICAO + " because the runways are too short";
					}
				});
			}, "Searching in Global Aircraft Database.\nPlease wait...");
		}

		/// <summary>
		/// Maps the configured connector to the airport's matching flag. Both P3D connectors use
		/// the same flag, and any other connector counts as available.
		/// </summary>
		private bool AirportIsAvailableInMySim(Airport airport)
		{
			switch ((SimConnectorEnum)LocalConf.Current.SimConnector)
			{
				case SimConnectorEnum.P3Dx64:
					return airport.IsNotInVanillaP3D == false;
				case SimConnectorEnum.XPlane:
					return airport.IsNotInVanillaXPLANE == false;
				case SimConnectorEnum.FS2020:
					return airport.IsNotInVanillaFS2020 == false;
				case SimConnectorEnum.P3Dx32:
					return airport.IsNotInVanillaP3D == false;
				case SimConnectorEnum.FSX:
					return airport.IsNotInVanillaFSX == false;
				default:
					return true;
			}
		}
	}
}
