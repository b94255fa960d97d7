/*
 * Backs a screen where the current company offers some of its own work to other players. Init
 * loads the company's outsourceable aircraft and its missions from the SOAP client, then fills
 * Aircrafts and MissionVMs on the UI thread. The user checks mission legs, may pick one aircraft,
 * and sets dates, wages and FriendsOnly. CreateCommand then gathers the ids of the checked legs'
 * cargos and charters and sends them with those values to CreateAssignedWorkForOutsource.
 * SelectCargo and SelectCharter only store ids that Init later uses to pre-check legs, so they
 * take effect only if called before Init.
 */
using BrariTec.Api;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client 
{
    public class VMOutsource : BaseViewModel
    {
        private DateTime _exprationDate;
        private DateTime _startDate;
        private DateTime _endDate;
        private decimal _totalWages;
        private OutsourceAircraft _selectedAircraft;
        /// <summary>
        /// Null until SelectCargo or SelectCharter runs; a null id equals no Guid, so it pre-checks
        /// no leg.
        /// </summary>
        private Guid? _defaultCargoId;
        private Guid? _defaultCharterId;
        private bool _friendsOnly;

        public DateTime ExpirationDate
        {
            get
            {
                return _exprationDate;
            }
            set
            {
                _exprationDate = value;
                OnPropertyChanged(nameof(ExpirationDate));
            }
        }
        public DateTime StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                _startDate = value;
                OnPropertyChanged(nameof(StartDate));
            }
        }
        public DateTime EndDate
        {
            get
            {
                return _endDate;
            }
            set
            {
                _endDate = value;
                OnPropertyChanged(nameof(EndDate));
            }
        }
        public decimal TotalWages
        {
            get
            {
                return _totalWages;
            }
            set
            {
                _totalWages = value;
                OnPropertyChanged(nameof(TotalWages));
            }
        }
        public OutsourceAircraft SelectedAircraft
        {
            get
            {
                return _selectedAircraft;
            }
            set
            {
                _selectedAircraft = value;
                OnPropertyChanged(nameof(SelectedAircraft));
            }
        }
        public bool FriendsOnly 
        {
            get
            {
                return _friendsOnly;
            }
            set
            {
                _friendsOnly = value;
                OnPropertyChanged(nameof(FriendsOnly));
            }
        }
        public BaseCommand InviteFriendCommand { get; set; }
        public BaseCommand CreateCommand { get; set; }

        public ObservableRangeCollection<OutsourceAircraft> Aircrafts { get; set; }
        public ObservableRangeCollection<MissionVM2> MissionVMs { get; set; }

        public VMOutsource()
        {
            Aircrafts = new ObservableRangeCollection<OutsourceAircraft>();
            MissionVMs = new ObservableRangeCollection<MissionVM2>();

            // The work inside is handed to Async.Run with a wait message, and anything touching
            // the UI is sent back through InvokeOnUIThread.
            CreateCommand = new BaseCommand(() =>
            {
                Async.Run(() =>
                {
                    // Holds zero or one id: empty when no aircraft is selected, otherwise just
                    // SelectedAircraft.
                    var acList = new List<Guid>();
                    if (SelectedAircraft != null)
                    {
                        acList.Add(SelectedAircraft.Id);
                    }

                    // Checked legs are collected across every mission, not per mission. Example: a
                    // checked leg with cargos A and B plus a checked leg with charter C gives
                    // Cargos [A, B] and Charters [C]. An id found on two checked legs is sent
                    // twice, since nothing removes duplicates.
                    var selectedLegs = MissionVMs.SelectMany(m => m.Legs).Where(c => c.IsChecked).ToList();
                    var cargoList = new List<Guid>();
                    cargoList.AddRange(selectedLegs.SelectMany(l => l.Cargos.Select(c => c.Id)));
                    var charterlist = new List<Guid>();
                    charterlist.AddRange(selectedLegs.SelectMany(l => l.Charters.Select(c => c.Id)));
                    var acindexes = new List<Guid>();
                    acindexes.AddRange(acList);

                    // Synchronous call for the current company; the dates and FriendsOnly are sent
                    // as set in the view, with TotalWages sent as Price.
                    WSBrariTecResult result = GlobalData.Instance.SoapClient.CreateAssignedWorkForOutsource(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id,
                        new WSCreateAssignedWorkParameters()
                        {
                            Aircrafts = acindexes,
                            Cargos = cargoList,
                            Charters = charterlist,
                            EndDate = EndDate,
                            ExpirationDate = ExpirationDate,
                            Price = TotalWages,
                            StartDate = StartDate,
                            FriendsOnly = FriendsOnly
                        });

                    // The message boxes and the navigation need the UI thread, so the result is
                    // handled there.
                    Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (result.IsOk)
                        {
                            System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, "Your job is now available in the Outsourcing Tab for others player", "Outsourcing", System.Windows.MessageBoxButton.OK);
                            // Only on success does the view leave this screen; on failure the
                            // server's message is shown and the user's selections stay as they
                            // were.
                            Navigation.NavigateToMyMissions(null);
                        }
                        else
                        {
                            System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, result.Message, "Outsourcing", System.Windows.MessageBoxButton.OK);
                        }
                    });
                },
                    "Gathering data, please wait...");
            });
            InviteFriendCommand = new BaseCommand(Navigation.NavigateToFriendsAdd);
        }

        public void SelectCargo(Guid cargoId)
        {
            _defaultCargoId = cargoId;
        }

        public void SelectCharter(Guid charterId)
        {
            _defaultCharterId = charterId;
        }

        public override void Init()
        {
            base.Init();
            // Sets a default window relative to now in UTC: called at 10:00, it gives expiration
            // 11:00, start 10:00 and end 10:00 two days later.
            ExpirationDate = DateTime.UtcNow.AddHours(1);
            StartDate = DateTime.UtcNow;
            EndDate = DateTime.UtcNow.AddHours(48);

            // Both server calls run on the calling thread before anything is posted to the UI
            // thread, so the collections change only once both results are in.
            List<OutsourceAircraft> aircraftList = GlobalData.Instance.SoapClient.GetAircraftsForOutsource(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).Aircrafts;
            List<Mission> missions = GlobalData.Instance.SoapClient.GetMissionsByCompanyID(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id).ToList();

            Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
            {
                // Aircrafts
                Aircrafts.Clear();
                // Clearing first lets Init run again without duplicating entries.
                Aircrafts.AddRange(aircraftList);

                // Missions
                MissionVMs.Clear();
                // MissionVMs holds Pax missions by TakenDate, then Cargo by TakenDate, then Ferry
                // by TotalDistance; missions of any other category are left out.
                foreach (var missionVM in missions.Where(m => m.Category == MissionCategory.Pax).OrderBy(m => m.TakenDate))
                {
                    var m = new MissionVM2(missionVM);
                    MissionVMs.Add(m);
                }

                foreach (var missionVM in missions.Where(m => m.Category == MissionCategory.Cargo).OrderBy(m => m.TakenDate))
                {
                    var m = new MissionVM2(missionVM);
                    MissionVMs.Add(m);
                }

                foreach (var missionVM in missions.Where(m => m.Category == MissionCategory.Ferry).OrderBy(m => m.TotalDistance))
                {
                    var m = new MissionVM2(missionVM);
                    MissionVMs.Add(m);
                }

                // The leg holding the cargo or charter given by SelectCargo/SelectCharter starts checked.
                foreach (var leg in MissionVMs.SelectMany(m => m.Legs).Where(l => l.Cargos.Any(c => c.Id == _defaultCargoId) || l.Charters.Any(c => c.Id == _defaultCharterId)))
                {
                    leg.IsChecked = true;
                }
            });
        }
    }
}
