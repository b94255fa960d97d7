/*
 * Backs the detail view of one aircraft. Init loads the aircraft from the SOAP client unless its
 * ID is the temporary new-aircraft ID. It then derives permission and visibility flags by
 * comparing the aircraft's owner, rent company, lease and status with GlobalData's current
 * company. It also builds child view models for details, type, prices, operational data and rent,
 * and fills the loaded cargo and charter lists on the UI thread. Each settable property raises
 * PropertyChanged so bound controls update, and Refresh reruns all of Init, recomputing every flag
 * and list from fresh service data.
 */
using System;
using System.Linq;
using BrariTec.Api;
using Telerik.Windows.Controls.Map;

namespace BrariTec.Client
{
    public class VMAircraft : BaseViewModel
    {
        private string _currentPositionDisplay;

        public string CurrentPositionDisplay
        {
            get { return _currentPositionDisplay; }
            set
            {
                _currentPositionDisplay = value;
                OnPropertyChanged("CurrentPositionDisplay");
            }
        }

        private Aircraft _aircraft;

        public Aircraft Aircraft
        {
            get { return _aircraft; }
            set
            {
                _aircraft = value;
                OnPropertyChanged("Aircraft");
            }
        }

        private Location _telerikLocation;
        /// <summary>
        /// Read-only map position: each read copies the aircraft's current latitude and longitude
        /// into the stored location before returning it, so it follows whatever Aircraft holds at
        /// that moment; no change notification is raised for it.
        /// </summary>
        public Location TelerikLocation
        {
            get
            {
                _telerikLocation.Latitude = _aircraft.Latitude;
                _telerikLocation.Longitude = _aircraft.Longitude;
                return _telerikLocation;
            }
        }

        private VMAircraftDetails _vmAircraftDetails;

        public VMAircraftDetails VMAircraftDetails
        {
            get { return _vmAircraftDetails; }
            set
            {
                _vmAircraftDetails = value;
                OnPropertyChanged("VMAircraftDetails");
            }
        }

        private VMAircraftOperationalData _vmAircraftOperationalData;

        public VMAircraftOperationalData VMAircraftOperationalData
        {
            get { return _vmAircraftOperationalData; }
            set
            {
                _vmAircraftOperationalData = value;
                OnPropertyChanged("VMAircraftOperationalData");
            }
        }

        private VMAircraftType _vmAircraftType;

        public VMAircraftType VMAircraftType
        {
            get { return _vmAircraftType; }
            set
            {
                _vmAircraftType = value;
                OnPropertyChanged("VMAircraftType");
            }
        }

        private VMAircraftPrices _vmAircraftPrices;

        public VMAircraftPrices VMAircraftPrices
        {
            get { return _vmAircraftPrices; }
            set
            {
                _vmAircraftPrices = value;
                OnPropertyChanged("VMAircraftPrices");
            }
        }

        private VMAircraftRentDetails _vmAircraftRentDetails;

        public VMAircraftRentDetails VMAircraftRentDetails
        {
            get { return _vmAircraftRentDetails; }
            set
            {
                _vmAircraftRentDetails = value;
                OnPropertyChanged("VMAircraftRentDetails");
            }
        }

        private bool _showLoadedCargos;

        public bool ShowLoadedCargos
        {
            get { return _showLoadedCargos; }
            set
            {
                _showLoadedCargos = value;
                OnPropertyChanged("ShowLoadedCargos");
            }
        }

        private bool _showLoadedCharters;

        public bool ShowLoadedCharters
        {
            get { return _showLoadedCharters; }
            set
            {
                _showLoadedCharters = value;
                OnPropertyChanged("ShowLoadedCharters");
            }
        }

        private double _weightCargos;

        public double WeightCargos
        {
            get { return _weightCargos; }
            set
            {
                _weightCargos = value;
                OnPropertyChanged("WeightCargos");
            }
        }

        private double _weightCharters;

        public double WeightCharters
        {
            get { return _weightCharters; }
            set
            {
                _weightCharters = value;
                OnPropertyChanged("WeightCharters");
            }
        }

        private int _passengersCharter;

        public int PassengersCharter
        {
            get { return _passengersCharter; }
            set
            {
                _passengersCharter = value;
                OnPropertyChanged("PassengersCharter");
            }
        }

        private bool _isMine;

        public bool IsMine
        {
            get { return _isMine; }
            set
            {
                _isMine = value;
                OnPropertyChanged("IsMine");
            }
        }

        private bool _isAdmin;

        public bool IsAdmin
        {
            get { return _isAdmin; }
            set
            {
                _isAdmin = value;
                OnPropertyChanged("IsAdmin");
            }
        }

        private bool _showCargosAndCharterts;

        public bool ShowCargosAndCharters
        {
            get { return _showCargosAndCharterts; }
            set
            {
                _showCargosAndCharterts = value;
                OnPropertyChanged("ShowCargosAndCharters");
            }
        }

        private bool _showRentDetails;

        public bool ShowRentDetails
        {
            get { return _showRentDetails; }
            set
            {
                _showRentDetails = value;
                OnPropertyChanged("ShowRentDetails");
            }
        }

        private bool _showLeaseDetails;

        public bool ShowLeaseDetails
        {
            get { return _showLeaseDetails; }
            set
            {
                _showLeaseDetails = value;
                OnPropertyChanged("ShowLeaseDetails");
            }
        }

        private bool _showPricesEdition;

        public bool ShowPricesEdition
        {
            get { return _showPricesEdition; }
            set
            {
                _showPricesEdition = value;
                OnPropertyChanged("ShowPricesEdition");
            }
        }

        private bool _showPrices;

        public bool ShowPrices
        {
            get { return _showPrices; }
            set
            {
                _showPrices = value;
                OnPropertyChanged("ShowPrices");
            }
        }

        private bool _canPrepare;

        public bool CanPrepare
        {
            get { return _canPrepare; }
            set
            {
                _canPrepare = value;
                OnPropertyChanged("CanPrepare");
            }
        }

        private bool _mustDoMaintenance;

        public bool MustDoMaintenance
        {
            get { return _mustDoMaintenance; }
            set
            {
                _mustDoMaintenance = value;
                OnPropertyChanged("MustDoMaintenance");
            }
        }

        private string _mustDoMaintenanceDisplay;

        public string MustDoMaintenanceDisplay
        {
            get { return _mustDoMaintenanceDisplay; }
            set
            {
                _mustDoMaintenanceDisplay = value;
                OnPropertyChanged("MustDoMaintenanceDisplay");
            }
        }

        private bool _showNotModeratedWarning;

        public bool ShowNotModeratedWarning
        {
            get { return _showNotModeratedWarning; }
            set
            {
                _showNotModeratedWarning = value;
                OnPropertyChanged("ShowNotModeratedWarning");
            }
        }

        private bool _leaseIsActive;

        public bool LeaseIsActive
        {
            get { return _leaseIsActive; }
            set
            {
                _leaseIsActive = value;
                OnPropertyChanged("LeaseIsActive");
            }
        }

        /// <summary>
        /// Set by InitCurrentCompany to the renting company, or to the owner when the aircraft is
        /// not rented; unlike the properties above it raises no change notification.
        /// </summary>
        public Company CurrentCompany { get; set; }
        public BaseCommand FuelAndPayloadCommand { get; set; }
        public BaseCommand OpenAirportDetailsCommand { get; set; }
        public BaseCommand OpenAircraftCommand { get; set; }
        public BaseCommand ContactOwnerCommand { get; set; }
        public BaseCommand ConfigureAircraftCommand { get; set; }
        public BaseCommand PrepareFlightCommand { get; set; }
        public BaseCommand FindJobsCommand { get; set; }
        public BaseCommand UploadDocumentCommand { get; set; }
        public BaseCommand CompanyDetailCommand { get; set; }
        public BaseCommand RentCompanyDetailCommand { get; set; }

        /// <summary>
        /// ID used for the service lookups and most navigation; it is fixed by a constructor, while
        /// Aircraft may be replaced by Init.
        /// </summary>
        private Guid _aircraftId;

        public System.Collections.ObjectModel.ObservableCollection<CargoVM> AircraftCargosVMs { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<CharterVM> AircraftCharterVMs { get; set; }

        /// <summary>
        /// Takes the ID from the given aircraft; Init still reloads the aircraft by that ID unless
        /// it is the temporary new-aircraft ID, in which case the object passed here is the one
        /// used.
        /// </summary>
        public VMAircraft(Aircraft aircraft) : this()
        {
            this.Aircraft = aircraft;
            _aircraftId = Aircraft.Id;
        }

        /// <summary>
        /// Only stores the ID; Aircraft stays null until Init loads it from the service.
        /// </summary>
        public VMAircraft(Guid aircraftID) : this()
        {
            _aircraftId = aircraftID;
        }

        /// <summary>
        /// Both other constructors chain here, so the commands and the two collections exist before
        /// any ID or aircraft is set. The configure command reads Aircraft when it runs, not when
        /// it is created.
        /// </summary>
        public VMAircraft()
        {
            FuelAndPayloadCommand = new BaseCommand(FuelAndPayload);
            OpenAirportDetailsCommand = new BaseCommand(OpenAirportDetails);
            OpenAircraftCommand = new BaseCommand(OpenAircraft);
            ContactOwnerCommand = new BaseCommand(ContactOwner);
            PrepareFlightCommand = new BaseCommand(PrepareFlight);
            FindJobsCommand = new BaseCommand(FindJobs);
            ConfigureAircraftCommand = new BaseCommand(() => Navigation.NavigateToAircraftConfiguration(Aircraft));
            CompanyDetailCommand = new BaseCommand(CompanyDetail);
            RentCompanyDetailCommand = new BaseCommand(RentCompanyDetail);

            // The collections are created once and later cleared and refilled by Init, so bindings
            // to them stay valid across refreshes.
            AircraftCargosVMs = new ObservableRangeCollection<CargoVM>();
            AircraftCharterVMs = new ObservableRangeCollection<CharterVM>();
        }

        private void ContactOwner()
        {
            
        }

        private void FindJobs()
        {
            Navigation.NavigateToAircraftMissions(_aircraftId);
        }

        private void PrepareFlight()
        {
            // Passes false as the second argument, the same call FuelAndPayload makes.
            Navigation.NavigateToAircraftPrepare(_aircraft.Id, false);
        }

        /// <summary>
        /// The rent company takes precedence over the owner, so a rented aircraft shows its renter.
        /// With no aircraft, or with neither company loaded, CurrentCompany keeps its previous
        /// value.
        /// </summary>
        public void InitCurrentCompany()
        {
            if (Aircraft == null)
                return;

            if (Aircraft.RentCompany != null)
            {
                CurrentCompany = Aircraft.RentCompany;
            }
            else if (Aircraft.Company != null)
            {
                CurrentCompany = Aircraft.Company;
            }
        }

        public override void Init()
        {
            // When the ID equals the temporary new-aircraft constant, the aircraft given to the
            // constructor is used as is and the rent lookup below is skipped; otherwise the
            // aircraft is reloaded from the service.
            bool isNew = _aircraftId == BrariTec.SharedBusiness.Constants.TEMP_NEW_AIRCRAFT_ID;
            if (!isNew)
                Aircraft = GlobalData.Instance.SoapClient.GetAircraftByID(_aircraftId);
            // Built before the flags because ShowRentDetails reads its
            // VMAircraftButtons.CanUnRent.
            VMAircraftDetails = new VMAircraftDetails(Aircraft);
            var currentCompanyId = GlobalData.Instance.CurrentCompany.Id;

            // True only when a lease exists and its status value is 0; a leased aircraft with any
            // other status counts as not active.
            LeaseIsActive = (Aircraft.AircraftLease != null && Aircraft.AircraftLease.AircraftLeaseStatus == 0);

            // IsAdmin is true only when the signed-in user's ID equals this one fixed Guid.
            IsAdmin = GlobalData.Instance.People.UserID == new Guid("5c68ac36-6c5c-4b27-80b8-a5208a37b3a8");
            IsMine = Aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id;
            // Rent details need ownership or the right to un-rent, and are hidden for leased or
            // freelance aircraft. Example: an owned aircraft with AircraftLeaseId set shows lease
            // details but not rent details.
            ShowRentDetails = (IsMine || VMAircraftDetails.VMAircraftButtons.CanUnRent) && Aircraft.AircraftLeaseId == null && !Aircraft.IsFreelanceAircraft;
            ShowLeaseDetails = Aircraft.AircraftLease != null;
            // Owners may edit prices only while the aircraft is not rented out; other companies
            // see prices only when it is not rented, so a rented aircraft shows neither.
            ShowPricesEdition = IsMine && Aircraft.RentCompanyId == null;
            if (Aircraft.CompanyId != GlobalData.Instance.CurrentCompany.Id && Aircraft.RentCompanyId == null) ShowPrices = true;
            else ShowPrices = false;

            // Based on the type's flight count: 19 flights shows the warning, 20 hides it.
            ShowNotModeratedWarning = Aircraft.AircraftType.FlightsCount < 20;
            
            // Maintenance status comes from a separate service call keyed by _aircraftId.
            var mntInfo = GlobalData.Instance.SoapClient.GetMaintenanceInfosForAircraft(_aircraftId);
            MustDoMaintenance = mntInfo.MustDoMaintenance; MustDoMaintenanceDisplay = mntInfo.MustDoMaintenanceDisplay;
            // && binds tighter than ||, so this reads: (owned and not rented, or rented by the
            // current company) and status Idle. Example: an owned aircraft rented to another
            // company gives false even when Idle.
            CanPrepare = ((IsMine && Aircraft.RentCompanyId == null || Aircraft.RentCompanyId != null && Aircraft.RentCompanyId == GlobalData.Instance.CurrentCompany.Id) && Aircraft.AircraftStatus == AircraftStatus.Idle);
            // Loaded cargo and charters are shown to the owner and to the current renter; same
            // grouping as CanPrepare, without the status check.
            ShowCargosAndCharters = IsMine || Aircraft.RentCompanyId != null && Aircraft.RentCompanyId == GlobalData.Instance.CurrentCompany.Id;
            Navigation.SetNavigationBar(Aircraft.AircraftType.DisplayName, true);

            // Operational data exists only for owned aircraft and comes from the matching entry in
            // GlobalData's aircraft list; First throws if that list has no entry with this ID.
            if (IsMine)
                VMAircraftOperationalData =
                    new VMAircraftOperationalData(
                        GlobalData.Instance.Aircrafts.First(a => a.Aircraft.Id == _aircraftId));
            VMAircraftType = new VMAircraftType(Aircraft.AircraftType);
            VMAircraftType.Init();
            VMAircraftPrices = new VMAircraftPrices(Aircraft);

            // Rent infos are fetched only for an existing aircraft that is rented, not leased and
            // not freelance; otherwise VMAircraftRentDetails keeps whatever it held before.
            if (!isNew)
            {
                if (Aircraft.RentCompanyId != null && Aircraft.AircraftLeaseId == null && !Aircraft.IsFreelanceAircraft)
                {
                    RentInfos rentInfos = GlobalData.Instance.SoapClient.GetRentInfos(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Id );
                    VMAircraftRentDetails = new VMAircraftRentDetails(Aircraft, rentInfos);
                }
            }

            // At an airport, the position is its ICAO code followed by the title-cased name in
            // parentheses. Otherwise coordinates use the "n1" format with one decimal place, so
            // 48.8566 becomes 48.9.
            if (_aircraft.CurrentAirportId != null)
                CurrentPositionDisplay = _aircraft.CurrentAirport.ICAO + " (" + Helper.ToTitleCase(_aircraft.CurrentAirport.Name) + ")";
            else
            {
                CurrentPositionDisplay = "In Flight : Latitude = " + _aircraft.Latitude.ToString("n1") + ", Longitude =" + _aircraft.Longitude.ToString("n1");
            }

            // The service call runs before the UI-thread block, and the block only uses its
            // result.
            WSGetCargosAndChartersInAircraftResult cargosAndChartersInAircraft = GlobalData.Instance.SoapClient.GetCargosAndChartersInAircraft(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, _aircraft.Id);
            
            InitCurrentCompany();

            // The bound collections and totals are changed on the UI thread. Totals are reset and
            // lists cleared first, so a Refresh does not add to values from the previous load.
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                var currentCargos = cargosAndChartersInAircraft.Cargos;
                var currentCharters = cargosAndChartersInAircraft.Charters;

                WeightCargos = 0; WeightCharters = 0; PassengersCharter = 0;
                AircraftCargosVMs.Clear();
                AircraftCharterVMs.Clear();

                // Only cargos whose CurrentAircraftId matches this aircraft are listed, and
                // WeightCargos is the sum of their Weight values.
                foreach (var cur in currentCargos.Where(c => c.CurrentAircraftId == Aircraft.Id))
                {
                    var vmCargo = new CargoVM(cur, null);
                    AircraftCargosVMs.Add(vmCargo);
                    WeightCargos += cur.Weight;
                }

                foreach (var cur in currentCharters.Where(c => c.CurrentAircraftId == Aircraft.Id))
                {
                    var vmCharter = new CharterVM(cur);
                    AircraftCharterVMs.Add(vmCharter);
                    PassengersCharter += cur.PassengersNumber;
                }

                // Charter weight is a flat 190 per passenger: 3 passengers give 570.
                WeightCharters = PassengersCharter*190;

                ShowLoadedCargos = currentCargos.Count > 0;
                ShowLoadedCharters = currentCharters.Count>0;
            });

           

        }

        /// <summary>
        /// Calls the base refresh, then reruns the full Init, including every service call.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            Init();
        }

        /// <summary>
        /// Opens the renter's page when the aircraft is rented, otherwise the owner's; does nothing
        /// if neither ID is set.
        /// </summary>
        private void CompanyDetail()
        {
            if (Aircraft.RentCompanyId != null)
            {
                Navigation.NavigateToCompanyDetail(Aircraft.RentCompanyId.Value);
                return;
            }

            if (Aircraft.CompanyId != null)
                Navigation.NavigateToCompanyDetail(Aircraft.CompanyId.Value);
        }

        private void RentCompanyDetail()
        {
            // Navigates by airline code rather than by ID; ?. yields null when there is no rent
            // company.
            Navigation.NavigateToCompanyDetail(Aircraft.RentCompany?.AirlineCode);
        }

        private void OpenAircraft()
        {
            Navigation.NavigateToAircraft(_aircraft.Id);
        }

        private void OpenAirportDetails()
        {
            // Requires the aircraft to be at an airport: .Value throws InvalidOperationException
            // when CurrentAirportId is null, as it is in flight.
            Navigation.NavigateToAirport(_aircraft.CurrentAirportId.Value);
        }

        private void FuelAndPayload()
        {
            Navigation.NavigateToAircraftPrepare(_aircraft.Id, false);           
        }
    }


}
