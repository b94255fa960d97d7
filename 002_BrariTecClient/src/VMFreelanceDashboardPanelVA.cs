/*
 * Drives a dashboard panel for the company's virtual airline membership, picking one of two states
 * from the current VA and member in GlobalData. With no VA or no member, Load asks the SOAP
 * service for pending membership proposals and lists the proposing VAs by name. With both, Load
 * groups the cargo and charter items of the VA's missions into VAFlight legs that share mission,
 * current airport and destination. Each VAFlight takes its airports, aircraft, distance and
 * weather from its first item and sums passengers and cargo weight as more items join. Results
 * reach the observable collections on the UI thread, and leaving the VA clears the state and
 * reloads into the proposal branch.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMFreelanceDashboardPanelVA : BaseViewModel
    {
        /// <summary>
        /// Backed by _hasNaPendingProposal; together with HasOnePendingProposal it lets the view
        /// tell zero, one and several proposals apart.
        /// </summary>
        public bool HasNoPendingProposal
        {
            get => _hasNaPendingProposal;
            set
            {
                _hasNaPendingProposal = value;

                OnPropertyChanged("HasNoPendingProposal");
            }
        }

        public bool HasOnePendingProposal
        {
            get => _hasOnePendingProposal;
            set
            {
                _hasOnePendingProposal = value;

                OnPropertyChanged("HasOnePendingProposal");
            }
        }

        public VA VA
        {
            get => _va;
            set
            {
                _va = value;

                OnPropertyChanged("VA");
            }
        }

        public VAMember VAMember
        {
            get => _vamember;
            set
            {
                _vamember = value;

                OnPropertyChanged("VAMember");
            }
        }

        public BaseCommand NavigateToVAApplyCommand
        {
            get;
            set;
        }

        public BaseCommand LeaveVACommand
        {
            get;
            set;
        }

        public ObservableRangeCollection<VA> PendingMembershipProposalVAs
        {
            get;
            set;
        }

        public ObservableRangeCollection<VAFlight> VAFlights
        {
            get;
            set;
        }

        /// <summary>
        /// Computed on each read; the view learns of changes through the CollectionChanged handler
        /// set up in the constructor.
        /// </summary>
        public bool HasNoVAFlights => VAFlights.Count == 0;

        private bool _hasNaPendingProposal;
        private bool _hasOnePendingProposal;
        private VA _va;
        private VAMember _vamember;

        /// <summary>
        /// VA and VAMember are read once from GlobalData here; later changes there are not picked
        /// up, except through CMDLeaveVA resetting them.
        /// </summary>
        public VMFreelanceDashboardPanelVA()
        {
            NavigateToVAApplyCommand = new BaseCommand(Navigation.NavigateToVAs);
            LeaveVACommand = new BaseCommand(CMDLeaveVA);

            VA = GlobalData.Instance.CurrentVA;
            VAMember = GlobalData.Instance.CurrentVAMember;

            PendingMembershipProposalVAs = new ObservableRangeCollection<VA>();

            VAFlights = new ObservableRangeCollection<VAFlight>();
            // The handler runs on each change to the list, including the Clear and AddRange in
            // Load, so HasNoVAFlights is re-announced whenever the flights are refilled.
            VAFlights.CollectionChanged += (s, e) =>
            {
                OnPropertyChanged(nameof(HasNoVAFlights));
            };
        }

        /// <summary>
        /// Calls the service synchronously and marshals only the collection updates to the UI
        /// thread. The missions argument is read only when both VA and VAMember are set.
        /// </summary>
        public void Load(List<Mission> missions)
        {
            if (VA == null || VAMember == null)
            {
                List<VAMember> pendingProposals = SoapClient.VAGetPendingMembershipProposal(AccessParams, CurrentCompany.Id).Content;

                // The two flags come from the count, e.g. 0 proposals gives true/false, 1 gives
                // false/true and 3 gives false/false.
                HasNoPendingProposal = pendingProposals.Count == 0;
                HasOnePendingProposal = pendingProposals.Count == 1;

                ViewModelBase.InvokeOnUIThread(() =>
                {
                    PendingMembershipProposalVAs.Clear();
                    // Each proposal contributes its VA, and the list is ordered by VA name.
                    PendingMembershipProposalVAs.AddRange(pendingProposals.Select(p => p.VA).OrderBy(v => v.Name));
                });
            }
            else
            {
                // Built in a local list and swapped in at the end, so the bound collection is only
                // touched on the UI thread.
                List<VAFlight> vaflights = new List<VAFlight>();

                // Only missions whose CompanyId equals the VA's Id are grouped.
                foreach (Mission mission in missions.Where(m => m.CompanyId == VA.Id).ToList())
                {
                    List<Cargo> cargos = mission.Cargos;
                    List<Charter> charters = mission.Charters;

                    foreach (Cargo c in cargos)
                    {
                        // First-fit grouping: an item joins the first existing flight with the
                        // same mission, current airport and destination, or else starts a new one.
                        // For example, two cargos of one mission waiting at the same airport for
                        // the same destination give a single flight whose CargoWeightLbs is the
                        // sum of their weights.
                        VAFlight? flight = vaflights.FirstOrDefault(f => f.CanIncludeCargo(c));
                        if (flight == null)
                        {
                            flight = new VAFlight(mission, c);
                            vaflights.Add(flight);
                        }
                        else
                        {
                            flight.AddCargo(c);
                        }
                    }

                    foreach (Charter c in charters)
                    {
                        // Charters use the same matching rule, so a charter can join a flight that
                        // a cargo started, and the reverse.
                        VAFlight? flight = vaflights.FirstOrDefault(f => f.CanIncludeCharter(c));
                        if (flight == null)
                        {
                            flight = new VAFlight(mission, c);
                            vaflights.Add(flight);
                        }
                        else
                        {
                            flight.AddCharter(c);
                        }
                    }
                }

                // Replaces the whole list in one UI-thread call.
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    VAFlights.Clear();
                    VAFlights.AddRange(vaflights);
                });
            }
        }

        /// <summary>
        /// Does nothing without a current VA. The callback passed to QuitVA nulls VA and VAMember
        /// before calling Load, so Load takes the pending-proposal branch and never reads the empty
        /// mission list.
        /// </summary>
        private void CMDLeaveVA()
        {
            if (VA == null)
            {
                return;
            }

            VMVAMembers.QuitVA(VA.Id, () =>
            {
                VA = null;
                VAMember = null;

                Load(new List<Mission>());
            });
        }

        /// <summary>
        /// One flyable leg made of items from one mission that share current airport and
        /// destination. Its properties are plain auto-properties, so the payload sums changed by
        /// AddCargo and AddCharter raise no notification; Load finishes grouping before it
        /// publishes the flights.
        /// </summary>
        public class VAFlight : BaseViewModel
        {
            public Airport DepartureAirport
            {
                get;
                set;
            }

            public Airport CurrentAirport
            {
                get;
                set;
            }

            public Airport DestinationAirport
            {
                get;
                set;
            }

            public Aircraft CurrentAircraft
            {
                get;
                set;
            }

            public bool IsAssignedToMe
            {
                get;
                set;
            }

            public bool IsAircraftAvailable
            {
                get;
                set;
            }

            public string CurrentLocation
            {
                get;
                set;
            }

            public string FlyButtonTooltip
            {
                get;
                set;
            }

            public int PAXNumber
            {
                get;
                set;
            }

            public double CargoWeightLbs
            {
                get;
                set;
            }

            public double Distance
            {
                get;
                set;
            }

            public Mission Mission
            {
                get;
                set;
            }

            public VMMetar MetarDeparture
            {
                get;
                set;
            }

            public VMMetar MetarDestination
            {
                get;
                set;
            }

            public BaseCommand FlyCommand
            {
                get;
                set;
            }

            public BaseCommand FerryFlyCommand
            {
                get;
                set;
            }

            private List<Cargo> _cargos;
            private List<Charter> _charters;

            /// <summary>
            /// Airports, aircraft, assignment and distance are copied from this first cargo; items
            /// added later change only the payload totals.
            /// </summary>
            public VAFlight(Mission mission, Cargo c)
            {
                _cargos = new List<Cargo>();
                _charters = new List<Charter>();

                Mission = mission;

                FlyCommand = new BaseCommand(CMDFly);
                FerryFlyCommand = new BaseCommand(CMDFerryFly);

                DepartureAirport = c.DepartureAirport;
                CurrentAirport = c.CurrentAirport;
                DestinationAirport = c.DestinationAirport;
                CurrentAircraft = c.CurrentAircraft;
                IsAssignedToMe = c.AssignedToVAMemberId == GlobalData.Instance.CurrentVAMember?.Id;
                Distance = c.Distance;

                // All three helpers read the airports and aircraft assigned just above, so they
                // must run after those assignments.
                ComputeIsAircraftAvailable();
                ComputeCurrentLocation(c.CurrentAirport, c.CurrentAircraft);
                ComputeMetars();

                AddCargo(c);
            }

            /// <summary>
            /// Same initialisation as the cargo constructor, but seeded from a charter.
            /// </summary>
            public VAFlight(Mission mission, Charter c)
            {
                _cargos = new List<Cargo>();
                _charters = new List<Charter>();

                Mission = mission;

                FlyCommand = new BaseCommand(CMDFly);
                FerryFlyCommand = new BaseCommand(CMDFerryFly);

                DepartureAirport = c.DepartureAirport;
                CurrentAirport = c.CurrentAirport;
                DestinationAirport = c.DestinationAirport;
                CurrentAircraft = c.CurrentAircraft;
                IsAssignedToMe = c.AssignedToVAMemberId == GlobalData.Instance.CurrentVAMember?.Id;
                Distance = c.Distance;

                ComputeIsAircraftAvailable();
                ComputeCurrentLocation(c.CurrentAirport, c.CurrentAircraft);
                ComputeMetars();

                AddCharter(c);
            }

            public void AddCargo(Cargo cargo)
            {
                _cargos.Add(cargo);
                ComputePayload();
            }

            public void AddCharter(Charter charter)
            {
                _charters.Add(charter);
                ComputePayload();
            }

            private void ComputeMetars()
            {
                if (DepartureAirport != null)
                {
                    MetarDeparture = VMMetars.Instance.GetByAirportICAO(DepartureAirport.ICAO);
                }

                if (DestinationAirport != null)
                {
                    MetarDestination = VMMetars.Instance.GetByAirportICAO(DestinationAirport.ICAO);
                }
            }

            /// <summary>
            /// Both totals are recomputed from scratch on each add, e.g. charters of 4 and 6
            /// passengers give PAXNumber 10.
            /// </summary>
            private void ComputePayload()
            {
                PAXNumber = _charters.Sum(c => c.PassengersNumber);
                CargoWeightLbs = _cargos.Sum(c => c.Weight);
            }

            /// <summary>
            /// The start airport is the leg's current airport, or else the airport where its
            /// current aircraft sits; with neither, the command does nothing.
            /// </summary>
            private void CMDFly()
            {
                Guid? airportId = CurrentAirport?.Id ?? CurrentAircraft?.CurrentAirportId;
                if (airportId != null)
                {
                    // A normal flight passes the airport as the first argument, while the ferry
                    // command below passes it as the second; both hand over all the grouped items.
                    Navigation.NavigateToWSelectAircraftToPrepare(airportId, null, _cargos, _charters);
                }
            }

            private void CMDFerryFly()
            {
                Guid? airportId = CurrentAirport?.Id ?? CurrentAircraft?.CurrentAirportId;
                if (airportId != null)
                {
                    Navigation.NavigateToWSelectAircraftToPrepare(null, airportId, _cargos, _charters);
                }
            }

            /// <summary>
            /// Counts idle aircraft at the departure airport that are not freelance and need no
            /// maintenance. For example, 2 matches give IsAircraftAvailable true and the tooltip "2
            /// aircraft available to fly this leg.".
            /// </summary>
            private void ComputeIsAircraftAvailable()
            {
                var availableAircrafts = GlobalData.Instance.Aircrafts.Where(a => a.Aircraft.CurrentAirportId == DepartureAirport.Id && !a.Aircraft.IsFreelanceAircraft && !a.MustDoMaintenance && a.AircraftStatus == Api.AircraftStatus.Idle).ToList();

                IsAircraftAvailable = availableAircrafts.Count > 0;
                if (availableAircrafts.Count == 0)
                {
                    FlyButtonTooltip = "No aircraft available to fly this leg";
                }
                else
                {
                    FlyButtonTooltip = $"{availableAircrafts.Count} aircraft available to fly this leg.";
                }
            }

            /// <summary>
            /// Prefers the airport's ICAO code, then the aircraft's type name and identifier, and
            /// falls back to "?".
            /// </summary>
            private void ComputeCurrentLocation(Airport currentAirport, Aircraft currentAircraft)
            {
                if (currentAirport != null)
                {
                    CurrentLocation = currentAirport.ICAO;
                }
                else if (currentAircraft != null)
                {
                    CurrentLocation = $"{currentAircraft.AircraftType.DisplayName} - {currentAircraft.Identifier}";
                }
                else
                {
                    CurrentLocation = "?";
                }
            }

            public bool CanIncludeCargo(Cargo c)
            {
                // Null current or destination airport compares as null, so items lacking the same
                // airport can still group together.
                return c.CurrentAirportId == CurrentAirport?.Id && c.DestinationAirportId == DestinationAirport?.Id && c.MissionId == Mission.Id;
            }

            public bool CanIncludeCharter(Charter c)
            {
                return c.CurrentAirportId == CurrentAirport?.Id && c.DestinationAirportId == DestinationAirport?.Id && c.MissionId == Mission.Id;
            }
        }
    }
}
