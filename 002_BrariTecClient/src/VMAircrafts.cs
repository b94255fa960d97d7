/*
 * Lists the current company's aircraft for the fleet view. Load fetches all work orders and, when
 * a VA applies, its members. LoadAircrafts then attaches each aircraft's work orders and
 * authorized members to the entries of GlobalData.Instance.Aircrafts and republishes the list,
 * sorted by identifier, on the UI thread. Setting HideVAAircraft reruns LoadAircrafts with the
 * data from the last Load, and an aircraft ID given to the constructor is selected once after the
 * first list build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace BrariTec.Client
{
    public class VMAircrafts : BaseViewModel
    {
        private bool _showNoAircraftMessage;

        public BaseCommand Navigate2GlobalMarketCommand { get; set; }

        public BaseCommand NavigateToFreelanceRoutesCommand { get; set; }

        public BaseCommand NavigateToFreelanceChartersCommand { get; set; }

        public bool ShowNoAircraftMessage
        {
            get { return _showNoAircraftMessage; }
            set
            {
                _showNoAircraftMessage = value;
                OnPropertyChanged("ShowNoAircraftMessage");
            }
        }

        private bool _showVAButtons;

        public bool ShowVAButtons
        {
            get { return _showVAButtons; }
            set
            {
                _showVAButtons = value;
                OnPropertyChanged("ShowVAButtons");
            }
        }

        private bool _hideVAAircraft;

        public bool HideVAAircraft
        {
            get { return _hideVAAircraft; }
            set
            {
                _hideVAAircraft = value;
                OnPropertyChanged("HideVAAircraft");
            }
        }

        private bool _canHideVAAircraft;

        public bool CanHideVAAircraft
        {
            get { return _canHideVAAircraft; }
            set
            {
                _canHideVAAircraft = value;
                OnPropertyChanged("CanHideVAAircraft");
            }
        }

        private VMGlobalAircraft _selectedAircraft;

        public VMGlobalAircraft SelectedAircraft
        {
            get { return _selectedAircraft; }
            set
            {
                _selectedAircraft = value;
                OnPropertyChanged("SelectedAircraft");
            }
        }

        public ObservableRangeCollection<VMGlobalAircraft> AircraftVMs { get; set; }

        private VMWorkOrders _VMWorkOrders;

        private List<BrariTec.Api.VAMember> _vaMembers;
        private Guid? _selectedAircraftId;

        public VMAircrafts(Guid? selectedAircraftId)
        {
            _selectedAircraftId = selectedAircraftId;
            AircraftVMs = new ObservableRangeCollection<VMGlobalAircraft>();
            // VA buttons appear for a VA company, or for a member whose permission value is at
            // most Manager, so roles ordered before Manager qualify too.
            ShowVAButtons = (GlobalData.Instance.CurrentCompany.IsVA || (GlobalData.Instance.CurrentVAMember != null && GlobalData.Instance.CurrentVAMember.VARole.Permission <= BrariTec.Api.VAMemberPermission.Manager));
            ShowNoAircraftMessage = false;
            CanHideVAAircraft = GlobalData.Instance.CurrentVA != null;
            // The market command starts on a thread-pool task, and Navigate2GlobalMarket marshals
            // the actual navigation back to the UI thread.
            Navigate2GlobalMarketCommand = new BaseCommand(() => Task.Run(() => { Navigate2GlobalMarket(); }));
            NavigateToFreelanceRoutesCommand = new BaseCommand(() => Navigation.NavigateToFreelanceRoutes( false));
            NavigateToFreelanceChartersCommand = new BaseCommand(() => Navigation.NavigateToFreelanceMissions());
        }

        public override void Init()
        {
            base.Init();
            Load();
        }

        public override void Refresh()
        {
            base.Refresh();
            Load();
        }

        public override bool CanRefresh()
        {
            return true;
        }

        /// <summary>
        /// Any set of HideVAAircraft, even to the same value, rebuilds the list; it reuses the work
        /// orders and members of the last Load instead of fetching again.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "HideVAAircraft")
            {
                LoadAircrafts();
            }
        }

        private void Load()
        {
            _VMWorkOrders = new VMWorkOrders(null, null, true);
            _VMWorkOrders.Load();
            // Members come from the current VA if there is one, else from the company itself when
            // it is a VA; in neither case _vaMembers keeps its earlier value.
            if (GlobalData.Instance.CurrentVA != null)
            {
                _vaMembers = SoapClient.VAGetMembers(GlobalData.Instance.CurrentVA.Id).Content;
            }
            else if (CurrentCompany.IsVA)
            {
                _vaMembers = SoapClient.VAGetMembers(CurrentCompany.Id).Content;
            }
            LoadAircrafts();
        }

        private void LoadAircrafts()
        {
            var aircrafts = GlobalData.Instance.Aircrafts;
            // Filtering builds a new list; without it, the loop below works on the global list
            // itself.
            if (HideVAAircraft)
            {
                aircrafts = aircrafts.Where(a => a.IsOwnedByVA == false).ToList();
            }
            foreach (var aircraft in aircrafts)
            {
                // Writes into the shared GlobalData view models, so other holders of them see the
                // same WorkOrders and AuthorizedVAMembers. Work orders are sorted by StartDate,
                // members by ascending permission.
                aircraft.WorkOrders = _VMWorkOrders.AllWorkOrdersVMs.Where(o => o.Model.AircraftId == aircraft.Aircraft.Id).OrderBy(o => o.StartDate).ToList();
                if (_vaMembers != null)
                {
                    aircraft.AuthorizedVAMembers = _vaMembers.Where(m => m.Aircrafts.Any(a => a.AircraftId == aircraft.Aircraft.Id)).OrderBy(m => m.VARole.Permission).ToList();
                }
            }
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread( () =>
            {
                AircraftVMs.Clear();
                AircraftVMs.AddRange(aircrafts.OrderBy(a => a.Aircraft.Identifier));
                ShowNoAircraftMessage = AircraftVMs.Count == 0;
                // The constructor's selection is applied once and then cleared, so later reloads
                // do not reapply it; if no aircraft matches, SelectedAircraft becomes null.
                if (_selectedAircraftId != null)
                {
                    SelectedAircraft = AircraftVMs.FirstOrDefault(a => a.Aircraft.Id == (Guid)_selectedAircraftId);
                    _selectedAircraftId = null;
                }
            });
        }

        public override bool CanDetach()
        {
            return true;
        }

        private void Navigate2GlobalMarket()
        {
            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread( () => { Navigation.NavigateToAircraftMarket(); });
        }
    }
}
