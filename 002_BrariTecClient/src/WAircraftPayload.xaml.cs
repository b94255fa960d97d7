/*
 * Shows which cargos, charters and people are on one aircraft. The window builds a
 * VMAircraftPayload, binds it and calls Init, which shows the loader and hands the loading to
 * ThreadCatch. That work fetches the cargos and charters, the aircraft and the people on board
 * through the SOAP client, and derives totals and visibility flags. It then fills the bound
 * collections and hides the loader through InvokeOnUIThread.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
	/// <summary>
	/// Logique d'interaction pour WAircraftPayload.xaml
	/// </summary>
	public partial class WAircraftPayload : WindowBase
	{
		public WAircraftPayload(Guid aircraftId)
			: base()
		{
			InitializeComponent();
			VMAircraftPayload m = new VMAircraftPayload(aircraftId);
			DataContext = m;
			m.Init();
		}
	}

	public class VMAircraftPayload : BaseViewModel
	{
		private bool _showLoader;
		private double _cargosWeight;
		private double _chartersWeight;
		private int _chartersNumber;
		private bool _showCargos;
		private bool _showCharters;
		private bool _showEmployees;
		private string _windowTitle;

		public bool ShowLoader { get => _showLoader; set { _showLoader = value; OnPropertyChanged(nameof(ShowLoader)); } }
		public double CargosWeight { get => _cargosWeight; set { _cargosWeight = value; OnPropertyChanged(nameof(CargosWeight)); } }
		public double ChartersWeight { get => _chartersWeight; set { _chartersWeight = value; OnPropertyChanged(nameof(ChartersWeight)); } }
		public int ChartersNumber { get => _chartersNumber; set { _chartersNumber = value; OnPropertyChanged(nameof(ChartersNumber)); } }
		public bool ShowCargos { get => _showCargos; set { _showCargos = value; OnPropertyChanged(nameof(ShowCargos)); } }
		public bool ShowCharters { get => _showCharters; set { _showCharters = value; OnPropertyChanged(nameof(ShowCharters)); } }
		public bool ShowEmployees { get => _showEmployees; set { _showEmployees = value; OnPropertyChanged(nameof(ShowEmployees)); } }
		public string WindowTitle { get => _windowTitle; set { _windowTitle = value; OnPropertyChanged(nameof(WindowTitle)); } }

		/// <summary>
		/// Bound lists that are changed only inside the InvokeOnUIThread callback of Init.
		/// </summary>
		public ObservableRangeCollection<CargoVM> Cargos { get; set; }
		public ObservableRangeCollection<CharterVM> Charters { get; set; }
		public ObservableRangeCollection<PeopleVM> Employees { get; set; }

		private Guid _aircraftId;

		public VMAircraftPayload(Guid aircraftId)
			: base()
		{
			_aircraftId = aircraftId;
			Cargos = new ObservableRangeCollection<CargoVM>();
			Charters = new ObservableRangeCollection<CharterVM>();
			Employees = new ObservableRangeCollection<PeopleVM>();
		}

		public override void Init()
		{
			base.Init();
			ShowLoader = true;
			// Scalar properties are set inside the ThreadCatch lambda, while collection changes
			// are passed to InvokeOnUIThread.
			ThreadCatch tCatch = new ThreadCatch(() =>
			{
				BrariTec.Api.WSGetCargosAndChartersInAircraftResult result = GlobalData.Instance.SoapClient.GetCargosAndChartersInAircraft(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _aircraftId);
				Aircraft aircraft = GlobalData.Instance.SoapClient.GetAircraftByID(_aircraftId);
				WindowTitle = aircraft.Identifier + " - " + aircraft.AircraftType.DisplayName;
				List<CargoVM> cargos = result.Cargos.Select(c => new CargoVM(c, null)).ToList();
				List<CharterVM> charters = result.Charters.Select(ch => new CharterVM(ch)).ToList();
				CargosWeight = cargos.Sum(c => c.Weight);
				// Each passenger counts as 190 lbs, as in DistributePayload; charters of 3 and 1
				// passengers give ChartersNumber 4 and ChartersWeight 760.
				ChartersWeight = charters.Sum(ch => ch.NbPassengers * 190d);
				ChartersNumber = charters.Sum(ch => ch.NbPassengers);
				ShowCargos = cargos.Count > 0;
				ShowCharters = charters.Count > 0;
				BrariTec.Api.WSBrariTecResult<List<People>> e = GlobalData.Instance.SoapClient.GetPeopleOnAircraft(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _aircraftId);
				List<PeopleVM> emp = e.Content.Select(p => new PeopleVM(p, null)).ToList();
				ShowEmployees = emp.Count > 0;
				Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
				{
					// Clearing before adding keeps a repeated Init from duplicating entries.
					Cargos.Clear();
					Charters.Clear();
					Employees.Clear();
					this.Cargos.AddRange(cargos);
					this.Charters.AddRange(charters);
					this.Employees.AddRange(emp);
					ShowLoader = false;
				});
			});
			tCatch.Start();
		}
	}
}
