/*
 * Drives a dialog that overrides the aircraft, crew and fly-in-sim setting for one flight of a
 * regular route. It sends only the values that differ from the route's own defaults. Init calls
 * Load, which fills the pilot, copilot, attendant and aircraft lists and preselects entries from
 * the flight's overrides, or else from the route. The overridden OnPropertyChanged then chains
 * updates: choosing an aircraft sets copilot visibility, recomputes weights and rechecks each
 * person's certification, while the pilot and copilot choices are kept distinct. The nested
 * VMSelectablePeople reports back through UpdateAttendants whenever its selection changes.
 * CMDAssign posts the override on a ThreadCatch worker, and on success stores the returned flight
 * and closes the window.
 */
using BrariTec.Api;
using BrariTec.Environment;
using BrariTec.SharedBusiness;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace BrariTec.Client
{
    /// <summary>
    /// Each setter below raises OnPropertyChanged even when the value is unchanged, so assigning a
    /// watched property always reruns the cascade in the override further down.
    /// </summary>
    public class VMOverrideRegularRouteFlightSettings : BaseViewModel
    {
        private VMGlobalAircraft _selectedAircraft;
        private VMSelectablePeople _selectedPilot;
        private VMSelectablePeople _selectedCopilot;
        private bool _showCopilots;
        private bool _showLoader;
        private int _neededAttendants;
        private bool _showAttendants;
        private string _attendantsCountText;
        private string _attendantsCountColor;
        private bool _flyInSim;
        private bool _showFlyInSim;
        /// <summary>
        /// Owner for message boxes, and the window closed by both commands; on success its
        /// DialogResult is set to true before closing.
        /// </summary>
        private Window _window;
        /// <summary>
        /// Assigning this sets ShowCopilots, recomputes weights and rechecks crew availability,
        /// which may clear the chosen pilot or copilot.
        /// </summary>
        public VMGlobalAircraft SelectedAircraft
        {
            get => _selectedAircraft;
            set
            {
                _selectedAircraft = value;
                OnPropertyChanged("SelectedAircraft");
            }
        }
        public VMSelectablePeople SelectedPilot
        {
            get => _selectedPilot;
            set
            {
                _selectedPilot = value;
                OnPropertyChanged("SelectedPilot");
            }
        }
        public VMSelectablePeople SelectedCopilot
        {
            get => _selectedCopilot;
            set
            {
                _selectedCopilot = value;
                OnPropertyChanged("SelectedCopilot");
            }
        }
        /// <summary>
        /// False when no aircraft is chosen or its type does not need a copilot;
        /// ComputeCrewAvailability then clears SelectedCopilot, and CMDAssign ignores the copilot.
        /// </summary>
        public bool ShowCopilots
        {
            get => _showCopilots;
            set
            {
                _showCopilots = value;
                OnPropertyChanged("ShowCopilots");
            }
        }
        public bool ShowLoader
        {
            get => _showLoader;
            set
            {
                _showLoader = value;
                OnPropertyChanged("ShowLoader");
            }
        }
        /// <summary>
        /// Set by UpdateAttendants from the route's total seat count; ShowAttendants follows it and
        /// is true only when it is above zero.
        /// </summary>
        public int NeededAttendants
        {
            get => _neededAttendants;
            set
            {
                _neededAttendants = value;
                OnPropertyChanged("NeededAttendants");
            }
        }
        public bool ShowAttendants
        {
            get => _showAttendants;
            set
            {
                _showAttendants = value;
                OnPropertyChanged("ShowAttendants");
            }
        }
        /// <summary>
        /// Shown as "(selected/needed)", or null when no entry in any list is selected.
        /// </summary>
        public string AttendantsCountText
        {
            get => _attendantsCountText;
            set
            {
                _attendantsCountText = value;
                OnPropertyChanged("AttendantsCountText");
            }
        }
        public string AttendantsCountColor
        {
            get => _attendantsCountColor;
            set
            {
                _attendantsCountColor = value;
                OnPropertyChanged("AttendantsCountColor");
            }
        }
        /// <summary>
        /// Forced to true whenever ShowFlyInSim becomes false.
        /// </summary>
        public bool FlyInSim
        {
            get => _flyInSim;
            set
            {
                _flyInSim = value;
                OnPropertyChanged("FlyInSim");
            }
        }
        /// <summary>
        /// True only when a pilot is selected and that pilot's People.UserID has no value.
        /// </summary>
        public bool ShowFlyInSim
        {
            get => _showFlyInSim;
            set
            {
                _showFlyInSim = value;
                OnPropertyChanged("ShowFlyInSim");
            }
        }
        public VMAircraftWeights VMAircraftWeights { get; set; }
        public World World { get; set; }
        /// <summary>
        /// Row view model for the flight being edited; its Flight is replaced by the server's
        /// answer after a successful assignment.
        /// </summary>
        public VMRegularRouteFlight VMRouteFlight { get; set; }
        public RegularRoute Route { get; set; }
        public RegularRouteFlight RouteFlight { get; set; }
        public ObservableRangeCollection<VMGlobalAircraft> Aircrafts { get; set; }
        public ObservableRangeCollection<VMSelectablePeople> Pilots { get; set; }
        public ObservableRangeCollection<VMSelectablePeople> Copilots { get; set; }
        public ObservableRangeCollection<VMSelectablePeople> Attendants { get; set; }
        public BaseCommand CancelCommand { get; set; }
        public BaseCommand AssignCommand { get; set; }
        /// <summary>
        /// Only stores references and creates empty collections and commands; the lists are filled
        /// and preselected later, when Init runs Load.
        /// </summary>
        public VMOverrideRegularRouteFlightSettings(Window window, VMRegularRouteFlight vmRouteFlight)
        {
            VMRouteFlight = vmRouteFlight;
            Route = VMRouteFlight.Route;
            RouteFlight = VMRouteFlight.Flight;
            this.VMAircraftWeights = new VMAircraftWeights();
            World = GlobalData.Instance.CurrentWorld;
            _window = window;
            Aircrafts = new ObservableRangeCollection<VMGlobalAircraft>();
            Pilots = new ObservableRangeCollection<VMSelectablePeople>();
            Copilots = new ObservableRangeCollection<VMSelectablePeople>();
            Attendants = new ObservableRangeCollection<VMSelectablePeople>();
            CancelCommand = new BaseCommand(CMDCancel);
            AssignCommand = new BaseCommand(CMDAssign);
        }
        /// <summary>
        /// Builds an override holding only the changes from the route's defaults, sends it on a
        /// worker thread, and shows the server message on failure.
        /// </summary>
        private void CMDAssign()
        {
            ShowLoader = true;
            ThreadCatch thread = new ThreadCatch(() =>
            {
                List<BrariTec.Api.RegularRouteCrew> newCrews = new List<BrariTec.Api.RegularRouteCrew>();
                // These defaults come from Route.CrewMembers, not from the flight's existing
                // overrides, so picking the route's own pilot adds no pilot entry.
                BrariTec.Api.RegularRouteCrew currentPilot = Route.CrewMembers.FirstOrDefault(c => c.Role == FlightCrewRole.Pilot);
                BrariTec.Api.RegularRouteCrew currentCopilot = Route.CrewMembers.FirstOrDefault(c => c.Role == FlightCrewRole.Copilot);
                List<BrariTec.Api.RegularRouteCrew> defaultAttendants = Route.CrewMembers.Where(c => c.Role == FlightCrewRole.FlightAttendant).ToList();
                // With no default pilot, currentPilot?.PeopleId is null and any selected pilot
                // counts as a change.
                if (SelectedPilot != null && SelectedPilot.People.Id != currentPilot?.PeopleId)
                {
                    newCrews.Add(new BrariTec.Api.RegularRouteCrew()
                    {
                        People = SelectedPilot.People,
                        PeopleId = SelectedPilot.People.Id,
                        Role = FlightCrewRole.Pilot
                    });
                }
                // A copilot is sent only while copilots are shown, so a copilot left over from an
                // aircraft that needed one is not sent.
                if (SelectedCopilot != null && ShowCopilots && SelectedCopilot.People.Id != currentCopilot?.PeopleId)
                {
                    newCrews.Add(new BrariTec.Api.RegularRouteCrew()
                    {
                        People = SelectedCopilot.People,
                        PeopleId = SelectedCopilot.People.Id,
                        Role = FlightCrewRole.Copilot
                    });
                }
                if (ShowAttendants)
                {
                    List<VMSelectablePeople> selectedAttendants = Attendants.Where(a => a.IsSelected).ToList();
                    // Order does not matter: defaults {A,B} with {B,A} selected match and nothing
                    // is sent, while selecting only {A} fails the count check and sends A alone.
                    bool sameAttendantList = selectedAttendants.Count == defaultAttendants.Count && selectedAttendants.All(sA => defaultAttendants.Any(dA => dA.PeopleId == sA.People.Id));
                    if (!sameAttendantList)
                    {
                        newCrews.AddRange(selectedAttendants.Select(a => new BrariTec.Api.RegularRouteCrew()
                        {
                            People = a.People,
                            PeopleId = a.People.Id,
                            Role = FlightCrewRole.FlightAttendant
                        }));
                    }
                }
                // Null means the flight keeps the route's setting; a value is sent only when the
                // checkbox differs from Route.FlyInSim.
                bool? currentFlyInSim = null;
                if (FlyInSim != Route.FlyInSim)
                {
                    currentFlyInSim = FlyInSim;
                }
                // Likewise null unless a different aircraft from the route's own is selected.
                Guid? currentAircraftId = null;
                if (SelectedAircraft != null && SelectedAircraft.Aircraft.Id != Route.AircraftId)
                {
                    currentAircraftId = SelectedAircraft.Aircraft.Id;
                }
                // Only the flight Id and the three override values are filled in for the service
                // call.
                BrariTec.Api.RegularRouteFlight modifyFlight = new BrariTec.Api.RegularRouteFlight()
                {
                    Id = RouteFlight.Id,
                    OverrideCrewMembers = newCrews,
                    OverrideFlyInSim = currentFlyInSim,
                    OverrideAircraftId = currentAircraftId
                };
                var soapResult = SoapClient.OverrideRegularRouteFlight(AccessParams, CurrentCompany.Id, modifyFlight);
                ShowLoader = false;
                // The result touches the window and shows a MessageBox, so it is handled back on
                // the UI thread.
                InvokeOnUIThread(() =>
                {
                    if (soapResult.IsOk)
                    {
                        BrariTec.Api.RegularRouteFlight routeFlight = soapResult.Content;

                        // Replacing Flight on the row view model lets the caller see the saved
                        // overrides once the dialog closes.
                        VMRouteFlight.Flight = routeFlight;
                        _window.DialogResult = true;
                        _window.Close();
                    }
                    else
                    {
                        MessageBox.Show(_window, soapResult.Message);
                    }
                });
            });
            thread.Start();
        }
        private void CMDCancel()
        {
            _window.Close();
        }
        public override void Init()
        {
            base.Init();
            Load();
        }
        /// <summary>
        /// Base first so bindings see the new value, then dependent state is updated from it.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName);
            switch (propertyName)
            {
                case "SelectedAircraft":
                    if (SelectedAircraft == null)
                    {
                        ShowCopilots = false;
                    } else
                    {
                        ShowCopilots = SelectedAircraft.AircraftType.needsCopilot;
                    }
                    ComputeAircraftWeights();
                    ComputeCrewAvailability();
                    break;
                case "SelectedPilot":
                    // Without a pilot, or with a pilot who has a UserID, the option is hidden and
                    // FlyInSim is set to true.
                    ShowFlyInSim = SelectedPilot != null && SelectedPilot.People.UserID.HasValue == false;
                    if (!ShowFlyInSim) FlyInSim = true;
                    // One person cannot fill both seats: choosing a pilot who is the current
                    // copilot clears the copilot, and the copilot case clears the pilot. The
                    // cleared property re-enters this method with a null value, so the check fails
                    // there and the chain stops.
                    if(SelectedPilot != null && SelectedCopilot != null && SelectedCopilot.People.Id == SelectedPilot.People.Id)
                    {
                        SelectedCopilot = null;
                    }
                    ComputeAircraftWeights();
                    break;
                case "SelectedCopilot":
                    if (SelectedPilot != null && SelectedCopilot != null && SelectedCopilot.People.Id == SelectedPilot.People.Id)
                    {
                        SelectedPilot = null;
                    }
                    ComputeAircraftWeights();
                    break;
            }
        }
        /// <summary>
        /// Fills all four lists and preselects the aircraft, fly-in-sim value, pilot, copilot and
        /// attendants, taking the flight's overrides first and the route's defaults second.
        /// </summary>
        private void Load()
        {
            ShowLoader = true;
            // Pilot candidates start as pilot-category employees without a UserID; the copilot
            // list below takes every pilot-category employee, with or without one.
            List<PeopleVM> pilots = GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.Pilot && e.People.UserID.HasValue == false).ToList();
            if (CurrentCompany.IsVA)
            {
                // For a VA company, the members returned by the service are added as pilot
                // candidates.
                List<People> vaPilots = SoapClient.VAGetMembersPeoples(AccessParams, CurrentCompany.Id).Content;
                pilots.AddRange(vaPilots.Select(m => new PeopleVM(m, FlightCrewRole.Pilot)));
            }
            else
            {
                // Otherwise the first employee with a UserID is added; First throws if no employee
                // has one.
                pilots.Add(GlobalData.Instance.Employees.First(e => e.People.UserID.HasValue == true));
            }
            // Runs before any aircraft is chosen here, so it returns early unless SelectedAircraft
            // is already set.
            ComputeAircraftWeights();
            InvokeOnUIThread(() =>
            {
                Pilots.Clear();
                Pilots.AddRange(pilots.OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));
                Copilots.Clear();
                Copilots.AddRange(GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.Pilot).OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));
                Attendants.Clear();
                Attendants.AddRange(GlobalData.Instance.Employees.Where(e => e.People.Category == PeopleCategory.CabinCrew).OrderBy(p => p.People.Pseudo).Select(p => new VMSelectablePeople(this, p)));
                Aircrafts.Clear();
                IOrderedEnumerable<VMGlobalAircraft> aircrafts = GlobalData.Instance.Aircrafts.Where(a => !a.Aircraft.IsFreelanceAircraft).OrderBy(a => a.Aircraft.Identifier);
                Aircrafts.AddRange(aircrafts);
                // The aircraft is chosen before the crew, so its cascade sets ShowCopilots before
                // the copilot is preselected; if the id is not in the list, FirstOrDefault leaves
                // no aircraft selected.
                if (RouteFlight.OverrideAircraftId != null)
                {
                    SelectedAircraft = Aircrafts.FirstOrDefault(a => a.Aircraft.Id == RouteFlight.OverrideAircraftId);
                }
                else
                {
                    SelectedAircraft = Aircrafts.FirstOrDefault(a => a.Aircraft.Id == Route.AircraftId);
                }
                if(RouteFlight.OverrideFlyInSim != null)
                {
                    FlyInSim = RouteFlight.OverrideFlyInSim.Value;
                }
                else
                {
                    FlyInSim = Route.FlyInSim;
                }
                BrariTec.Api.RegularRouteCrew currentPilot = RouteFlight.OverrideCrewMembers.FirstOrDefault(c => c.Role == FlightCrewRole.Pilot);
                BrariTec.Api.RegularRouteCrew currentCopilot = RouteFlight.OverrideCrewMembers.FirstOrDefault(c => c.Role == FlightCrewRole.Copilot);
                List<BrariTec.Api.RegularRouteCrew> currentAttendants = RouteFlight.OverrideCrewMembers.Where(c => c.Role == FlightCrewRole.FlightAttendant).ToList();
                // A person missing from the list yields null, which leaves the seat empty rather
                // than failing.
                if (currentPilot != null)
                {
                    SelectedPilot = Pilots.FirstOrDefault(p => p.People.Id == currentPilot.PeopleId);
                }
                else
                {
                    BrariTec.Api.RegularRouteCrew defaultPilot = Route.CrewMembers.FirstOrDefault(c => c.Role == FlightCrewRole.Pilot);
                    if (defaultPilot != null)
                    {
                        SelectedPilot = Pilots.FirstOrDefault(p => p.People.Id == defaultPilot.PeopleId);
                    }
                }
                if (currentCopilot != null)
                {
                    SelectedCopilot = Copilots.FirstOrDefault(p => p.People.Id == currentCopilot.PeopleId);
                }
                else
                {
                    BrariTec.Api.RegularRouteCrew defaultCopilot = Route.CrewMembers.FirstOrDefault(c => c.Role == FlightCrewRole.Copilot);
                    if (defaultCopilot != null)
                    {
                        SelectedCopilot = Copilots.FirstOrDefault(p => p.People.Id == defaultCopilot.PeopleId);
                    }
                }
                // Each IsSelected = true below raises the entry's change handler, so
                // UpdateAttendants runs once per matched attendant.
                if (currentAttendants.Count > 0)
                {
                    foreach (BrariTec.Api.RegularRouteCrew crew in currentAttendants)
                    {
                        VMSelectablePeople att = Attendants.FirstOrDefault(a => a.People.Id == crew.PeopleId);
                        if (att != null) att.IsSelected = true;
                    }
                }
                else
                {
                    foreach (BrariTec.Api.RegularRouteCrew crew in Route.CrewMembers.Where(c => c.Role == FlightCrewRole.FlightAttendant).ToList())
                    {
                        VMSelectablePeople att = Attendants.FirstOrDefault(a => a.People.Id == crew.PeopleId);
                        if (att != null) att.IsSelected = true;
                    }
                }
                ShowLoader = false;

                // Final pass: preselected people not certified for the chosen aircraft lose their
                // selection, and the copilot is cleared if copilots are hidden.
                ComputeCrewAvailability();
            });
        }
        /// <summary>
        /// Called by every VMSelectablePeople whenever its IsSelected changes, in any of the three
        /// lists.
        /// </summary>
        public void UpdateAttendants()
        {
            // For example, 100 economy, 20 business and 0 first-class seats give 120 passengers
            // for GetNeededCrew.
            int passengerCount = Route.EcoSeats + Route.BusSeats + Route.FCSeats;
            NeededAttendants = SharedFlightBusiness.GetNeededCrew(passengerCount);
            ShowAttendants = NeededAttendants > 0;
            ComputeAircraftWeights();
            int count = Attendants.Count(p => p.IsSelected);
            // With nothing selected the text is cleared but the colour keeps its last value.
            if (count == 0)
            {
                AttendantsCountText = null;
                return;
            }
            AttendantsCountText = string.Format("({0}/{1})", count, NeededAttendants);
            // Three needed and two selected shows "(2/3)" in red; three selected uses the
            // palette's main foreground colour.
            if (count == NeededAttendants)
            {
                AttendantsCountColor = ConstPalette.MainForegroundColor.ToString();
            }
            else
            {
                AttendantsCountColor = "Red";
            }
        }
        /// <summary>
        /// Passes a null aircraft when none is chosen, which marks everyone available.
        /// </summary>
        private void ComputeCrewAvailability()
        {
            foreach (VMSelectablePeople people in Pilots)
            {
                people.ComputeAvailability(SelectedAircraft?.Aircraft);
            }
            foreach (VMSelectablePeople people in Copilots)
            {
                people.ComputeAvailability(SelectedAircraft?.Aircraft);
            }
            foreach (VMSelectablePeople people in Attendants)
            {
                people.ComputeAvailability(SelectedAircraft?.Aircraft);
            }
            if (SelectedPilot != null && SelectedPilot.IsAvailable == false)
            {
                SelectedPilot = null;
            }
            // The copilot is also cleared whenever copilots are hidden, even if that person is
            // certified.
            if (ShowCopilots == false || (SelectedCopilot != null && SelectedCopilot.IsAvailable == false))
            {
                SelectedCopilot = null;
            }

        }
        /// <summary>
        /// Without an aircraft or both route endpoints no weights are computed and
        /// VMAircraftWeights keeps its previous values.
        /// </summary>
        private void ComputeAircraftWeights()
        {
            if (SelectedAircraft == null || Route.DepartureAirport == null || Route.ArrivalAirport == null)
                return;
            BrariTec.Api.Aircraft aircraft = SelectedAircraft.Aircraft;
            BrariTec.Api.Airport departureAirport = Route.DepartureAirport;
            BrariTec.Api.Airport arrivalAirport = Route.ArrivalAirport;
            BrariTec.Api.Airport alternateAirport = Route.AlternateAirport;
            // With no alternate on the route, one is looked up from the local cache for the
            // arrival airport and this aircraft.
            if (alternateAirport == null)
            {
                alternateAirport = LocalAirportsCache.Instance.GetAlternateAirport(arrivalAirport, aircraft);
            }
            // Fuel is computed from the departure-to-arrival leg plus the distance from the
            // alternate to the arrival airport, using the type's design speed, cruise fuel flow
            // and fuel type.
            double distance = Formulae.ComputeDistance(departureAirport.Latitude, departureAirport.Longitude, arrivalAirport.Latitude, arrivalAirport.Longitude);
            double arrivalAlternateDistance = Formulae.ComputeDistance(alternateAirport.Latitude, alternateAirport.Longitude, arrivalAirport.Latitude, arrivalAirport.Longitude);
            AircraftType type = aircraft.AircraftType;
            double neededFuelGallons = SharedRegularRoutesBusiness.GetNeededFuelGallons(distance, arrivalAlternateDistance, type.designSpeedVC, type.estimatedCruiseFF, type.fuelType);
            int neededPilots = Attendants.Count(a => a.IsSelected == true);
            int neededAttendants = 0;
            // A senior pilot is counted whenever a pilot is selected; a junior pilot only when a
            // copilot is selected and the type needs one.
            bool needsSeniorPilot = SelectedPilot != null;
            bool needsJuniorPilot = SelectedCopilot != null && type.needsCopilot == true;
            // The route's cargo is passed as a single load, and each cabin class becomes one
            // charter with that class's seat count.
            List<Cargo> cargos = new List<Cargo>()
            {
                new Cargo()
                {
                    Weight = Route.CargoLbs
                }
            };
            List<Charter> charters = new List<Charter>()
            {
                new Charter()
                {
                    PassengersNumber = Route.EcoSeats,
                    MinPAXSeatConf = PAXSeatConf.Eco,
                },
                new Charter()
                {
                    PassengersNumber = Route.BusSeats,
                    MinPAXSeatConf = PAXSeatConf.Business,
                },
                new Charter()
                {
                    PassengersNumber = Route.FCSeats,
                    MinPAXSeatConf = PAXSeatConf.First
                },
            };
            VMAircraftWeights.ComputeWeights(SelectedAircraft.Aircraft, cargos, charters, neededFuelGallons, neededPilots, neededAttendants, needsSeniorPilot, needsJuniorPilot);
        }
        /// <summary>
        /// Wraps one person for the pilot, copilot or attendant list, and holds the parent so
        /// selection changes can update the attendant count.
        /// </summary>
        public class VMSelectablePeople : BaseViewModel
        {
            private bool _isSelected;
            private bool _isAvailable;
            private string _isAvailableTooltip;
            private VMOverrideRegularRouteFlightSettings _parent;
            public bool IsSelected
            {
                get => _isSelected;
                set
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
            public bool IsAvailable
            {
                get => _isAvailable;
                set
                {
                    _isAvailable = value;
                    OnPropertyChanged("IsAvailable");
                }
            }
            public string IsAvailableTooltip
            {
                get => _isAvailableTooltip;
                set
                {
                    _isAvailableTooltip = value;
                    OnPropertyChanged("IsAvailableTooltip");
                }
            }
            public BrariTec.Api.People People { get; set; }
            public string DisplayName { get; set; }
            /// <summary>
            /// Display name is the Pseudo, or empty, plus the person's current aircraft identifier
            /// or, failing that, the ICAO of their current airport; for example "Jo - F-ABCD".
            /// </summary>
            public VMSelectablePeople(VMOverrideRegularRouteFlightSettings parent, PeopleVM p)
            {
                _parent = parent;
                People = p.People;
                // This assignment already raises IsSelected, so _parent.UpdateAttendants runs for
                // each new entry; _parent must be set before it.
                IsSelected = false;
                DisplayName = People.Pseudo ?? "";
                if (People.CurrentAircraft != null)
                {
                    DisplayName += " - " + People.CurrentAircraft.Identifier;
                }
                else if (People.CurrentAirportId != null)
                {
                    DisplayName += " - " + LocalAirportsCache.Instance.GetAirportQuick(People.CurrentAirportId.Value).ICAO;
                }
            }
            /// <summary>
            /// Available when no aircraft is given or when any class certification matches the
            /// aircraft type's class; otherwise the person is deselected and a tooltip names the
            /// class and type.
            /// </summary>
            public void ComputeAvailability(Aircraft aircraft)
            {
                if (aircraft == null)
                {
                    IsAvailable = true;
                    IsAvailableTooltip = null;
                    return;
                }
                bool isCertified = People.ClassCertifications.Any(c => c.AircraftClassId == aircraft.AircraftType.AircraftClassId);
                if (isCertified)
                {
                    IsAvailable = true;
                    IsAvailableTooltip = null;
                    return;
                }
                IsAvailable = false;
                // Deselecting raises IsSelected, which calls the parent's UpdateAttendants and
                // refreshes the count shown.
                IsSelected = false;
                IsAvailableTooltip = "Not certified for the selected aircraft type. (" + aircraft.AircraftType.AircraftClass.ShortName + " " + aircraft.AircraftType.DisplayName + ")";
            }
            /// <summary>
            /// Only IsSelected is forwarded; availability and tooltip changes do not notify the
            /// parent.
            /// </summary>
            protected override void OnPropertyChanged(string propertyName)
            {
                base.OnPropertyChanged(propertyName);
                switch (propertyName)
                {
                    case "IsSelected":
                        _parent.UpdateAttendants();
                        break;
                }
            }
        }
    }
}
