/*
 * Builds a glider free-flight job locally from a chosen glider, departure altitude, minimum flight
 * time and passenger count, and lets the user accept it. It does not use server-side mission
 * filtering: the request and filter methods return null, and HideDefaultUI and
 * CanGenerateSpecificMissions are set. Changing the glider, altitude or passenger count moves the
 * parent's base airport to the glider's airport and triggers a parent search. That search can call
 * GenerateSpecificMissions for sightseeing jobs. Changing any of these values or the flight time
 * rebuilds Mission, which StartJob submits.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrariTec.Client
{
    public class VMMissionTypeFilterGlider : VMMissionTypeFilter
    {
        public ObservableRangeCollection<MissionVM2> SightSeeingMissions { get; set; }
        public ObservableRangeCollection<int> Altitudes { get; set; }
        public ObservableRangeCollection<int> Times { get; set; }
        /// <summary>
        /// Filled once in the constructor with the company's aircraft whose class short name is
        /// GLD, ordered by Identifier.
        /// </summary>
        public ObservableRangeCollection<Aircraft> Gliders { get; set; }

        private Aircraft _selectedGlider;
        public Aircraft SelectedGlider
        {
            get { return _selectedGlider; }
            set { _selectedGlider = value; OnPropertyChanged("SelectedGlider"); }
        }

        private int _paxCount;
        public int PAXCount
        {
            get { return _paxCount; }
            set { _paxCount = value; OnPropertyChanged("PAXCount"); }
        }

        private int _altitudeInFt;
        public int AltitudeInFt
        {
            get { return _altitudeInFt; }
            set { _altitudeInFt = value; OnPropertyChanged("AltitudeInFt"); }
        }

        private int _minFlightTimeInMinutes;
        public int MinFlightTimeInMinutes
        {
            get { return _minFlightTimeInMinutes; }
            set { _minFlightTimeInMinutes = value; OnPropertyChanged("MinFlightTimeInMinutes"); }
        }

        private double _credits;
        public double Credits
        {
            get { return _credits; }
            set { _credits = value; OnPropertyChanged("Credits"); }
        }

        private double _xp;
        public double XP
        {
            get { return _xp; }
            set { _xp = value; OnPropertyChanged("XP"); }
        }

        private bool _canStartJob;
        public bool CanStartJob
        {
            get { return _canStartJob; }
            set { _canStartJob = value; OnPropertyChanged("CanStartJob"); }
        }

        private bool _hasGliders;
        public bool HasGliders
        {
            get { return _hasGliders; }
            set { _hasGliders = value; OnPropertyChanged("HasGliders"); }
        }

        private Airport _departureAirport;
        public Airport DepartureAirport
        {
            get { return _departureAirport; }
            set { _departureAirport = value; OnPropertyChanged("DepartureAirport"); }
        }

        /// <summary>
        /// Rebuilt by ComputeMission on each relevant change; StartJob submits it.
        /// </summary>
        private Mission _mission;
        public Mission Mission
        {
            get { return _mission; }
            set { _mission = value; OnPropertyChanged("Mission"); }
        }

        public BaseCommand StartJobCommand { get; set; }

        /// <summary>
        /// Setting AltitudeInFt and MinFlightTimeInMinutes here fires OnPropertyChanged. With no
        /// glider selected, that clears the parent's base airport, starts a parent search and sets
        /// Mission to null. The collections are created first so they exist during these calls.
        /// </summary>
        public VMMissionTypeFilterGlider(VMMissions2 parent) : base(parent)
        {
            SightSeeingMissions = new ObservableRangeCollection<MissionVM2>();
            Gliders = new ObservableRangeCollection<Aircraft>();

            var gliders = GlobalData.Instance.Aircrafts.Where(a => a.Aircraft.AircraftType.AircraftClass.ShortName == "GLD").
                Select(a => a.Aircraft).OrderBy(a => a.Identifier).ToList();
            Gliders.AddRange(gliders);

            Altitudes = new ObservableRangeCollection<int>();
            Altitudes.Add(1000);
            Altitudes.Add(2000);
            Altitudes.Add(3000);
            // Both defaults are the first entries, 1000 ft and 30 minutes.
            AltitudeInFt = Altitudes.First();

            Times = new ObservableRangeCollection<int>();
            Times.Add(30);
            Times.Add(60);
            Times.Add(90);
            Times.Add(180);
            Times.Add(240);
            MinFlightTimeInMinutes = Times.First();

            HasGliders = gliders.Count > 0;

            HideDefaultUI = true;
            CanGenerateSpecificMissions = true;
            Name = "Glider";
            Icon1 = "/Views/Images/MissionTypes/GLIDER_FREE_FLIGHT.png";
            StartJobCommand = new BaseCommand(StartJob);
        }

        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);

            // The minimum flight time is excluded here, so changing it rebuilds Mission without
            // starting a new search.
            if (propertyName == "SelectedGlider" || propertyName == "AltitudeInFt" || propertyName == "PAXCount")
            {
                if (SelectedGlider == null)
                    DepartureAirport = null;
                else
                    DepartureAirport = SelectedGlider.CurrentAirport;
                // A glider without a current airport leaves the parent's base airport null.
                _parent.BaseAirport = DepartureAirport;

                _parent.CommandSearchMissionsAsync();
            }

            if (propertyName == "SelectedGlider" || propertyName == "AltitudeInFt" || propertyName == "MinFlightTimeInMinutes" || propertyName == "PAXCount")
            {
                ComputeMission();
            }
        }

        public override List<Mission> GenerateSpecificMissions()
        {
            // Returns an empty list, not null, when no glider or departure airport is set.
            if (DepartureAirport == null || SelectedGlider == null) { return new List<Mission>(); }

            return MissionsBusiness.GenerateGliderSightSeeingMissions(new MissionsBusiness.GliderMissionParameters() { Aircraft = SelectedGlider, Airport = SelectedGlider.CurrentAirport, DepartureMaxAltitudeInFt = AltitudeInFt, MinFlightTimeInMinutes = MinFlightTimeInMinutes, PAXCount = PAXCount });
        }

        /// <summary>
        /// Does nothing while no Mission exists. Acceptance runs in the background with a wait
        /// message, and its result is handled on the UI thread.
        /// </summary>
        private void StartJob()
        {
            if (Mission == null) { return; }

            Async.Run(() =>
            {
                WSBrariTecResult<Boolean> result = SoapClient.AcceptMission(AccessParams, CurrentCompany.Id, Mission);
                Telerik.Windows.Controls.ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (result.IsOk)
                    {
                        // On success, navigation passes the mission's cargos and charters to
                        // aircraft preparation for the selected glider. Otherwise the server
                        // message is shown.
                        Navigation.NavigateToAircraftPrepare(SelectedGlider.Id, true, Mission.Cargos, Mission.Charters, null, null, false);
                    }
                    else
                    {
                        System.Windows.MessageBox.Show(System.Windows.Application.Current.MainWindow, result.Message);
                    }
                });
            }, "Gathering data, please wait...");
        }

        private void ComputeMission()
        {
            // No job can be built without a glider located at an airport; the previous Mission is
            // cleared in that case.
            if (SelectedGlider == null || SelectedGlider.CurrentAirport == null) { Mission = null; return; }

            Mission = MissionsBusiness.GenerateGliderFreeFlightMission(new MissionsBusiness.GliderMissionParameters() { Aircraft = SelectedGlider, Airport = SelectedGlider.CurrentAirport, DepartureMaxAltitudeInFt = AltitudeInFt, MinFlightTimeInMinutes = MinFlightTimeInMinutes, PAXCount = PAXCount });
        }

        public override void ComputeCanQuery()
        {
            // Querying requires both a glider and its departure airport. This method is not called
            // from this class's OnPropertyChanged.
            _parent.CanQuery = DepartureAirport != null && SelectedGlider != null;
        }

        public override List<Mission> FilterMissions(List<Mission> missions)
        {
            // This filter returns null for the filtering and request methods, because its missions
            // are built locally.
            return null;
        }

        public override MissionFilterParameters GetMissionRequestFilters()
        {
            return null;
        }

        public override MissionRequestParameters GetMissionRequestParameters()
        {
            return null;
        }

        public override bool GetSearchAround()
        {
            return false;
        }
    }
}
