/*
 * Backs the factory creation window. Machine types and factory categories are loaded from the
 * server on a background thread, and the user then picks a name, an airport and a category. Each
 * setter feeds the OnPropertyChanged override, which refilters the displayed machine types,
 * recomputes whether creation is allowed and, when the airport changes, recomputes each type's
 * availability. The airport and category handling reads the list that Init loads, so the fetch has
 * to finish before those properties change. Creation calls the server in the background and, on
 * success, closes the owning Window and opens the new factory.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
	public class VMCreateFactory : BaseViewModel
	{
		/// <summary>
		/// Every machine type of the company, wrapped once at load time; MachineTypes holds the
		/// subset for the selected category.
		/// </summary>
		private List<VMMachineType> _allMachineTypes;
		/// <summary>
		/// Airport requested by the caller; it is resolved into Airport only after the data load,
		/// so airport handling runs on a filled list.
		/// </summary>
		private Guid? _airportId;

		public bool ShowLoader
		{
			get {return _showLoader;}
			set
			{
				_showLoader = value;
				OnPropertyChanged("ShowLoader");
			}
		}
		private bool _showLoader;

		public string Name
		{
			get { return _name; }
			set
			{
				_name = value;
				OnPropertyChanged("Name");
			}
		}
		private string _name;

		public Airport Airport
		{
			get { return _airport; }
			set
			{
				_airport = value;
				OnPropertyChanged("Airport");
			}
		}
		private Airport _airport;

		public FactoryCategory SelectedFactoryCategory
		{
			get {return _selectedFactoryCategory;}
			set
			{
				_selectedFactoryCategory = value;
				OnPropertyChanged("SelectedFactoryCategory");
			}
		}
		private FactoryCategory _selectedFactoryCategory;

		public bool CanCreateFactory
		{
			get {return _canCreateFactory;}
			set
			{
				_canCreateFactory = value;
				OnPropertyChanged("CanCreateFactory");
			}
		}
		private bool _canCreateFactory;

		public ObservableRangeCollection<VMMachineType> MachineTypes { get; set; }
		public ObservableRangeCollection<FactoryCategory> FactoryCategories { get; set; }

		public BaseCommand CreateFactoryCommand { get; set; }
		public BaseCommand NavigateToEncyclopediaCommand { get; set; }

		public Window Window {  get; set; }

		public VMCreateFactory(Guid? airportId)
		{
			_airportId = airportId;
			MachineTypes = new ObservableRangeCollection<VMMachineType>();
			FactoryCategories = new ObservableRangeCollection<FactoryCategory>();
			CreateFactoryCommand = new BaseCommand(CreateFactory);
			NavigateToEncyclopediaCommand = new BaseCommand(NavigateToEncyclopedia);
			// Setting Name goes through OnPropertyChanged, so CanCreateFactory is evaluated at
			// once and is false, because no airport or category is set yet.
			Name = CurrentCompany.AirlineCode + " Factory";
		}

		private void NavigateToEncyclopedia()
		{
			Navigation.NavigateToIndustriesEncyclopedia(true);
		}

		public override void Init()
		{
			base.Init();
			ThreadCatch thread = new ThreadCatch(() =>
			{
				ShowLoader = true;
				_allMachineTypes = SoapClient.GetMachineTypes(AccessParams, CurrentCompany.Id).Content.Select(mt => new VMMachineType(mt)).ToList();
				List<FactoryCategory> categories = SoapClient.GetFactoryCategories(AccessParams, CurrentCompany.Id).Content;
				// While Airport is still null, this marks every machine type as available.
				UpdateMachineTypesAirport();
				ViewModelBase.InvokeOnUIThread(() =>
				{
					FactoryCategories.Clear();
					FactoryCategories.AddRange(categories);
					// Selecting the first category triggers the MachineTypes filter and the
					// CanCreateFactory check; an empty category list gives null and leaves
					// MachineTypes empty.
					SelectedFactoryCategory = FactoryCategories.FirstOrDefault();
					if (_airportId != null)
					{
						// Setting the airport after the category triggers the availability update
						// and a refilter through OnPropertyChanged.
						Airport = LocalAirportsCache.Instance.GetAirport(_airportId);
					}
					ShowLoader = false;
				});
			});
			thread.Start();
		}

		protected override void OnPropertyChanged(string propertyName)
		{
			base.OnPropertyChanged(propertyName);
			if (propertyName == "SelectedFactoryCategory")
			{
				ComputeDisplayedMachineTypes();
			}
			if (propertyName == "Airport" || propertyName == "Name" || propertyName == "SelectedFactoryCategory")
			{
				// All three inputs are required: with an airport and a category set but Name "  ",
				// the result is false, because names that are only whitespace are rejected.
				CanCreateFactory = Airport != null && !string.IsNullOrWhiteSpace(Name) && SelectedFactoryCategory != null;
			}
			if (propertyName == "Airport")
			{
				// IsAvailable and the tooltip raise no change notification, so clearing and
				// refilling the collection afterwards is what makes the view read the new values.
				UpdateMachineTypesAirport();
				ComputeDisplayedMachineTypes();
			}
		}

		private void ComputeDisplayedMachineTypes()
		{
			MachineTypes.Clear();
			if (SelectedFactoryCategory == null)
			{
				return;
			}
			// Keeps the types mapped to the selected category id; ordering by DisplayName sorts by
			// name and then by the "(WxH)" suffix as text.
			List<VMMachineType> machineTypes = _allMachineTypes
				.Where(t => t.MachineType.FactoryCategoriesMappings.Any(m => m.FactoryCategoryId == SelectedFactoryCategory.Id))
				.OrderBy(t => t.DisplayName)
				.ToList();
			MachineTypes.AddRange(machineTypes);
		}

		private void UpdateMachineTypesAirport()
		{
			foreach (VMMachineType vm in _allMachineTypes)
			{
				vm.UpdateAirport(Airport);
			}
		}

		private void CreateFactory()
		{
			if (!CanCreateFactory)
			{
				return;
			}
			ThreadCatch thread = new ThreadCatch(() =>
			{
				ShowLoader = true;
				// Sends only the name, the airport id and the category id; the reply carries the
				// created factory's id for navigation.
				WSBrariTecResult<Factory> soapResult = SoapClient.CreateFactory(AccessParams, CurrentCompany.Id, new Factory
				{
					Name = Name,
					AirportId = Airport.Id,
					FactoryCategoryId = SelectedFactoryCategory.Id
				});
				ViewModelBase.InvokeOnUIThread(() =>
				{
					// On failure, the server message is shown with the window as owner, and the
					// window stays open.
					if (soapResult.IsOk)
					{
						Window.Close();
						Navigation.NavigateToFactoryManage(soapResult.Content.Id);
					}
					else
					{
						MessageBox.Show(Window, soapResult.Message);
					}
					ShowLoader = false;
				});
			});
			thread.Start();
		}

		/// <summary>
		/// Pairs a machine type with a size-labelled display name and its availability at the
		/// chosen airport.
		/// </summary>
		public class VMMachineType : BaseViewModel
		{
			public MachineType MachineType { get; set; }
			public bool IsAvailable { get; set; }
			public string DisplayName { get; set; }
			public string IsAvailableTooltip {  get; set; }

			public VMMachineType(MachineType machineType)
			{
				MachineType = machineType;
				// For a type named Press, 2 wide and 3 high, DisplayName is "Press (2x3)".
				DisplayName = $"{machineType.Name} ({machineType.Width}x{machineType.Height})";
			}

			public void UpdateAirport(Airport airport)
			{
				if (airport == null)
				{
					IsAvailable = true;
					return;
				}
				// Flag intersection: an airport with Water and a type authorized for Land and
				// Water leave Water, which is nonzero, so the type is available.
				MapSurfaceType surfaces = airport.MapSurfaceType & MachineType.AuthorizedMapSurfaceType;
				IsAvailable = surfaces != 0;
				if (!IsAvailable)
				{
					// The tooltip lists the authorized surfaces in the order Land, Water, Forest.
					List<string> names = new List<string>();
					if (MachineType.AuthorizedMapSurfaceType.HasFlag(MapSurfaceType.Land))
					{
						names.Add("Land");
					}
					if (MachineType.AuthorizedMapSurfaceType.HasFlag(MapSurfaceType.Water))
					{
						names.Add("Water");
					}
					if (MachineType.AuthorizedMapSurfaceType.HasFlag(MapSurfaceType.Forest))
					{
						names.Add("Forest");
					}
					string s = String.Join(", ", names);
					IsAvailableTooltip = $"This production zone is available on {s} airports.";
				}
			}
		}
	}
}
