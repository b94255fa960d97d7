/*
 * Drives the action buttons of one aircraft view. Load takes an Aircraft, stores it, and decides
 * which actions are shown, enabled and how they are labelled. It bases this on the aircraft's
 * owner, renter, lease, status and location, compared with the current company and any VA
 * membership. The commands built in the constructor read the stored aircraft only when they fire,
 * so Load has to run before any of them is used. Most actions follow one pattern: fetch a
 * quotation from the SOAP client in Async.Run, show it in a message box on the UI thread, and on
 * confirmation call the server again, then update the global aircraft list and navigate.
 */
using BrariTec.Api;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Telerik.Windows.Controls;

namespace BrariTec.Client
{
    public class VMAircraftButtons : BaseViewModel
    {
        /// <summary>
        /// The fields below are written only inside their properties' setters, so every change
        /// raises a notification; Load is what sets them all.
        /// </summary>
        private bool _showCheckRide;
        private string _unrentButtonText;
        private bool _canUnRent;
        private bool _canUseWorkOrders;
        private bool _canMaintenance;
        private bool _canBeSwapped;
        private bool _canFindFBOs;
        /// <summary>
        /// Holds the aircraft passed to Load; commands dereference it when executed, so it must be
        /// set before any button is used.
        /// </summary>
        private Aircraft _aircraft;
        private bool _canCancelMaintenance;
        private bool _enableBuyRentedAircraftButton;
        private bool _showBuyRentedAircraftButton;
        private string _buyRentedAircraftTooltip;
        private bool _canTransport;
        private bool _canRenewLease;

        /// <summary>
        /// Like every property below, the setter raises OnPropertyChanged with its own name without
        /// comparing old and new values, so assigning an unchanged value still notifies bindings.
        /// </summary>
        public bool ShowCheckRide
        {
            get
            {
                return _showCheckRide;
            }
            set
            {
                _showCheckRide = value;
                OnPropertyChanged("ShowCheckRide");
            }
        }

        /// <summary>
        /// Text for the unrent button, switched by Load between lease and rent wording.
        /// </summary>
        public string UnrentButtonText
        {
            get
            {
                return _unrentButtonText;
            }
            set
            {
                _unrentButtonText = value;
                OnPropertyChanged("UnrentButtonText");
            }
        }

        public bool CanUnRent
        {
            get
            {
                return _canUnRent;
            }
            set
            {
                _canUnRent = value;
                OnPropertyChanged("CanUnRent");
            }
        }

        public bool CanUseWorkOrders
        {
            get
            {
                return _canUseWorkOrders;
            }
            set
            {
                _canUseWorkOrders = value;
                OnPropertyChanged("CanUseWorkOrders");
            }
        }

        public bool CanMaintenance
        {
            get
            {
                return _canMaintenance;
            }
            set
            {
                _canMaintenance = value;
                OnPropertyChanged("CanMaintenance");
            }
        }

        public bool CanBeSwapped
        {
            get
            {
                return _canBeSwapped;
            }
            set
            {
                _canBeSwapped = value;
                OnPropertyChanged("CanBeSwapped");
            }
        }

        public bool CanFindFBOs
        {
            get
            {
                return _canFindFBOs;
            }
            set
            {
                _canFindFBOs = value;
                OnPropertyChanged("CanFindFBOs");
            }
        }

        /// <summary>
        /// FlightLogsCommand reads the backing field directly while the other commands go through
        /// this property; both see the same reference.
        /// </summary>
        public Aircraft Aircraft
        {
            get
            {
                return _aircraft;
            }
            set
            {
                _aircraft = value;
                OnPropertyChanged("Aircraft");
            }
        }
        public bool CanCancelMaintenance
        {
            get
            {
                return _canCancelMaintenance;
            }
            set
            {
                _canCancelMaintenance = value;
                OnPropertyChanged("CanCancelMaintenance");
            }
        }

        public bool EnableBuyRentedAircraftButton
        {
            get
            {
                return _enableBuyRentedAircraftButton;
            }
            set
            {
                _enableBuyRentedAircraftButton = value;
                OnPropertyChanged("EnableBuyRentedAircraftButton");
            }
        }

        public bool ShowBuyRentedAircraftButton
        {
            get
            {
                return _showBuyRentedAircraftButton;
            }
            set
            {
                _showBuyRentedAircraftButton = value;
                OnPropertyChanged("ShowBuyRentedAircraftButton");
            }
        }

        public string BuyRentedAircraftTooltip
        {
            get
            {
                return _buyRentedAircraftTooltip;
            }
            set
            {
                _buyRentedAircraftTooltip = value;
                OnPropertyChanged("BuyRentedAircraftTooltip");
            }
        }

        public bool CanTransport
        {
            get
            {
                return _canTransport;
            }
            set
            {
                _canTransport = value;
                OnPropertyChanged("CanTransport");
            }
        }

        public bool CanRenewLease
        {
            get
            {
                return _canRenewLease;
            }
            set
            {
                _canRenewLease = value;
                OnPropertyChanged("CanRenewLease");
            }
        }

        /// <summary>
        /// Assigned once in the constructor; none of them captures an aircraft at creation time, so
        /// each acts on whatever Aircraft holds when it is executed.
        /// </summary>
        public BaseCommand DisplayLogsCommand { get; set; }
        public BaseCommand TakeCheckRideCommand { get; set; }
        public BaseCommand UnRentCommand { get; set; }
        public BaseCommand WorkOrdersCommand { get; set; }
        public BaseCommand FlightLogsCommand { get; set; }
        public BaseCommand MaintenanceCommand { get; set; }
        public BaseCommand SwapAircraftCommand { get; set; }
        public BaseCommand EconomicBalanceCommand { get; set; }
        public BaseCommand FindFBOsCommand { get; set; }
        public BaseCommand CancelMaintenanceCommand { get; set; }
        public BaseCommand BuyRentedAircraftCommand { get; set; }
        public BaseCommand TransportAircraftCommand { get; set; }
        public BaseCommand RenewLeaseCommand { get; set; }

        public VMAircraftButtons()
        {
            DisplayLogsCommand = new BaseCommand(DisplayLogs);
            // TakeCheckRide and SwapAircraft are static, so the lambdas hand them the current
            // aircraft or its id explicitly at invocation time.
            TakeCheckRideCommand = new BaseCommand(() => { TakeCheckRide(Aircraft); });
            UnRentCommand = new BaseCommand(UnRent);
            WorkOrdersCommand = new BaseCommand(() => { Navigation.NavigateToWorkOrders(Aircraft.Id); });
            MaintenanceCommand = new BaseCommand(() => { Navigation.NavigateToAircraftConfiguration(Aircraft); });
            SwapAircraftCommand = new BaseCommand(() => { SwapAircraft(Aircraft.Id); });
            EconomicBalanceCommand = new BaseCommand(() => { Navigation.NavigateToAircraftTypeEconomicDetailsWindow(Aircraft.AircraftTypeId); });
            FindFBOsCommand = new BaseCommand(FindFbos);
            CancelMaintenanceCommand = new BaseCommand(CancelMaintenance);
            BuyRentedAircraftCommand = new BaseCommand(BuyRentedAircraft);
            TransportAircraftCommand = new BaseCommand(() => { Navigation.NavigateToTransportAircraft(Aircraft.Id); });
            RenewLeaseCommand = new BaseCommand(RenewLease);
            FlightLogsCommand = new BaseCommand(() => { Navigation.NavigateToFlights(_aircraft); });
        }

        /// <summary>
        /// Recomputes every button flag from the given aircraft. It reads CurrentVAMember once,
        /// which may be null when the user belongs to no VA.
        /// </summary>
        public void Load(Aircraft aircraft)
        {
            Aircraft = aircraft;
            VAMember vaMember = GlobalData.Instance.CurrentVAMember;

            // Only the renting company can stop a rent, and only while the aircraft is idle and
            // not freelance; the owner alone gets false.
            CanUnRent = Aircraft.RentCompanyId == GlobalData.Instance.CurrentCompany.Id && Aircraft.AircraftStatus == AircraftStatus.Idle && !Aircraft.IsFreelanceAircraft;
            // The lease wording is used only when unrenting is allowed and a lease id exists; a
            // leased aircraft that can't be unrented still gets the rent wording.
            if (CanUnRent && Aircraft.AircraftLeaseId != null)
            {
                UnrentButtonText = "Stop the lease";
            }
            else
            {
                UnrentButtonText = "Stop the rent";
            }

            //manage the work order/checkride button

            if (CurrentCompany.IsVA == true)
            {
                // In a VA company only the freelance flag matters. ShowCheckRide isn't assigned on
                // this branch, so it keeps its value from an earlier Load, or false on a new
                // instance.
                CanUseWorkOrders = Aircraft.IsFreelanceAircraft == false; //can always use work orders in a VA
            }
            else if (vaMember == null)
            {
                // Because && binds tighter than ||, this reads: not freelance and (owned by the
                // current company with no renter, or rented by it). Example: CompanyId is the
                // current company and RentCompanyId is another company gives false; CompanyId is
                // another company and RentCompanyId is the current one gives true.
                CanUseWorkOrders = !Aircraft.IsFreelanceAircraft && (Aircraft.CompanyId == CurrentCompany.Id && Aircraft.RentCompanyId == null || Aircraft.RentCompanyId == CurrentCompany.Id);
                ShowCheckRide = !Aircraft.IsFreelanceAircraft && (Aircraft.CompanyId == CurrentCompany.Id && Aircraft.RentCompanyId == null || Aircraft.RentCompanyId == CurrentCompany.Id);
            }
            else
            {
                // Same test as the no-VA case, with two more alternatives that apply it to the
                // member's VA id. An aircraft owned by the VA with no renter, or rented to the VA,
                // therefore also qualifies.
                CanUseWorkOrders = !Aircraft.IsFreelanceAircraft && (Aircraft.CompanyId == CurrentCompany.Id && Aircraft.RentCompanyId == null || Aircraft.RentCompanyId == CurrentCompany.Id || Aircraft.CompanyId == vaMember.VAId && Aircraft.RentCompanyId == null || Aircraft.RentCompanyId == vaMember.VAId);
                ShowCheckRide = !Aircraft.IsFreelanceAircraft && (Aircraft.CompanyId == CurrentCompany.Id && Aircraft.RentCompanyId == null || Aircraft.RentCompanyId == CurrentCompany.Id || Aircraft.CompanyId == vaMember.VAId && Aircraft.RentCompanyId == null || Aircraft.RentCompanyId == vaMember.VAId);
            }

            //manage the maintenance button

            CanMaintenance = Aircraft.AircraftStatus == AircraftStatus.Idle
                        && !Aircraft.IsFreelanceAircraft
                        && (Aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id && Aircraft.RentCompanyId == null
                        || Aircraft.RentCompanyId == GlobalData.Instance.CurrentCompany.Id && Aircraft.AircraftLease == null && Aircraft.CompanyId == null
                        || Aircraft.RentCompanyId == GlobalData.Instance.CurrentCompany.Id && Aircraft.AircraftLease != null);

            //manage the find fbo button

            CanFindFBOs = Aircraft.CurrentAirportId != null;

            //manage the swap button

            bool isOwner = Aircraft.CompanyId == CurrentCompany.Id && Aircraft.RentCompanyId == null;
            // With isOwner just above, isLeaser covers an aircraft that has no owning company and
            // is rented to the current company. An owned aircraft rented out to the current
            // company is neither.
            bool isLeaser = Aircraft.CompanyId == null && Aircraft.RentCompanyId == CurrentCompany.Id;
            // The null test short-circuits before VARole is touched. The permission comparison
            // uses the enum's underlying values, so any role not greater than Pilot passes when
            // the aircraft is owned by, or unowned and rented to, the member's VA.
            bool isVaPilot = vaMember != null && vaMember.VARole.Permission <= VAMemberPermission.Pilot && (Aircraft.CompanyId == vaMember.VAId && Aircraft.RentCompanyId == null || Aircraft.CompanyId == null && Aircraft.RentCompanyId == vaMember.VAId);

            // Example: a user with no VA membership whose company rents an aircraft that another
            // company owns gets false from all three tests, so the swap button stays disabled.
            CanBeSwapped = isOwner || isLeaser || isVaPilot;

            // Depends only on the aircraft being in maintenance; no ownership test is applied
            // here.
            CanCancelMaintenance = Aircraft.AircraftStatus == AircraftStatus.Maintenance;

            // The buy button appears whenever the current company is the renter, whether the
            // aircraft is rented or leased.
            ShowBuyRentedAircraftButton = Aircraft.RentCompanyId == CurrentCompany.Id;
            // Enabled only if the owner allows a sale or there is a lease, and the sell price is
            // positive. Example: AllowSell false and no lease id gives false, so the button shows
            // but stays disabled.
            EnableBuyRentedAircraftButton = ShowBuyRentedAircraftButton && (Aircraft.AllowSell || Aircraft.AircraftLeaseId != null) && Aircraft.SellPrice > 0;
            // The tooltip is set only for a shown-but-disabled button. It is cleared otherwise, so
            // text from a previously loaded aircraft doesn't linger.
            if (ShowBuyRentedAircraftButton && !EnableBuyRentedAircraftButton)
                BuyRentedAircraftTooltip = "The owner of this aircraft does not allow the aircraft to be sold.";
            else
                BuyRentedAircraftTooltip = null;

            // Transport needs an idle aircraft that is owned with no renter or rented by the
            // current company; unlike most flags here, the freelance flag isn't checked.
            CanTransport = Aircraft.AircraftStatus == AircraftStatus.Idle && (Aircraft.CompanyId == GlobalData.Instance.CurrentCompany.Id && Aircraft.RentCompanyId == null || Aircraft.RentCompanyId == GlobalData.Instance.CurrentCompany.Id);
            // The null test on AircraftLease short-circuits before its status is read. Renewal is
            // offered only for an active lease held by the current company on an idle aircraft.
            CanRenewLease = Aircraft.RentCompanyId == CurrentCompany.Id && Aircraft.AircraftLease != null && Aircraft.AircraftLease.AircraftLeaseStatus == AircraftLeaseStatus.Active && Aircraft.AircraftStatus == AircraftStatus.Idle;
        }

        /// <summary>
        /// Fetches the logs synchronously on the calling thread, copies them into a list and opens
        /// the logs window. The window is titled with the type's display name and the aircraft
        /// identifier.
        /// </summary>
        private void DisplayLogs()
        {
            List<Log> logs = GlobalData.Instance.SoapClient.GetLogsByAircraftID(Aircraft.Id).ToList();
            Navigation.LaunchLogsWindow($"Events for {Aircraft.AircraftType.DisplayName} ({Aircraft.Identifier})", logs);
        }

        /// <summary>
        /// Shared by all instances because TakeCheckRide is static. A second call returns at once
        /// while the flag is set; the branches that end an attempt and the catch block clear it.
        /// </summary>
        static bool _isStartingCheckride;
        /// <summary>
        /// Asks the server whether a checkride can start. It may offer to buy fuel first, then
        /// requires the aircraft to be at an airport, creates a checkride flight there and opens
        /// flight tracking. The server work runs inside Async.Run; dialogs are marshalled to the UI
        /// thread.
        /// </summary>
        public static void TakeCheckRide(Aircraft aircraft)
        {
            if (_isStartingCheckride == true)
                return;
            _isStartingCheckride = true;

            Async.Run(() =>
            {
                try
                {
                    // Validation is done server-side for the current company and this aircraft;
                    // the result decides between three outcomes below.
                    WSCheckRideStartValidationResult startValidation = GlobalData.Instance.SoapClient.CheckRideStartValidation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, aircraft.Id);

                    bool shouldStart = false;
                    if(startValidation.CanStartCheckRide == true)
                    {
                        shouldStart = true;
                    }
                    else if(startValidation.CanBuyFuel == true)
                    {
                        // Fuel case: the server's error message is shown as a Yes/No question. On
                        // Yes the server is asked to buy the fuel, and the boolean it returns
                        // decides whether the checkride may start.
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            if (MessageBox.Show(Application.Current.MainWindow, startValidation.ErrorMessage, "CheckRide", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                WSBrariTecResult<bool> autoBuyResult = GlobalData.Instance.SoapClient.CheckRideAutoBuyFuel(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, aircraft.Id);
                                if (autoBuyResult.IsOk == true)
                                {
                                    shouldStart = autoBuyResult.Content;
                                }
                                else
                                {
                                    ViewModelBase.InvokeOnUIThread(() =>
                                    {
                                        MessageBox.Show(Application.Current.MainWindow, autoBuyResult.Message);
                                    });
                                }
                            }
                            // Cleared whatever the user answered, so a declined fuel purchase
                            // doesn't block later attempts.
                            _isStartingCheckride = false;
                        });
                    }
                    else
                    {
                        // Neither starting nor buying fuel is possible, so the server's reason is
                        // shown and the attempt ends.
                        shouldStart = false;
                        ViewModelBase.InvokeOnUIThread(() =>
                        {
                            MessageBox.Show(Application.Current.MainWindow, startValidation.ErrorMessage);
                            _isStartingCheckride = false;
                        });
                    }

                    if (shouldStart == true)
                    {
                        // Checked after validation because the flight below uses the current
                        // airport as both arrival and alternate; an aircraft away from an airport
                        // can't supply one.
                        if(aircraft.CurrentAirportId == null)
                        {
                            shouldStart = false;
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(Application.Current.MainWindow, "This aircraft must be parked at an airport to take a checkride.", "CheckRide");
                                _isStartingCheckride = false;
                            });
                        }
                    }

                    if(shouldStart == true)
                    {
                        // The null airport case was turned away above, so Value is present here.
                        // The flight is a checkride that departs and returns to the same airport,
                        // with empty passenger and attendant lists, IsAI false, and the current
                        // person as pilot. The company's UTC offset is passed along.
                        WSBrariTecResult<CreateFlightResult> result = GlobalData.Instance.SoapClient.CreateFlight(
                                GlobalData.Instance.AccessParams,
                                GlobalData.Instance.CurrentCompany.Id,
                                new WSCreateFlightParameters()
                                {
                                    AircraftID = aircraft.Id,
                                    AlternateAirportId = aircraft.CurrentAirportId.Value,
                                    ArrivalAirportId = aircraft.CurrentAirportId.Value,
                                    Category = FlightCategory.Checkride,
                                    CompanyID = GlobalData.Instance.CurrentCompany.Id,
                                    AttendantsIds = new List<Guid>(),
                                    IsAI = false,
                                    PassengersIds = new List<Guid>(),
                                    PilotID = GlobalData.Instance.People.Id,
                                    UTCOffsetHours = GlobalData.Instance.CurrentCompany.UTCOffsetinHours
                            }, null);
                        // On success the flight tracking view opens for this aircraft with true as
                        // its second argument; otherwise the server's message is shown.
                        if (result.IsOk == true)
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                Navigation.NavigateToFlightTracking(aircraft.Id, true);
                            });
                        }
                        else
                        {
                            ViewModelBase.InvokeOnUIThread(() =>
                            {
                                MessageBox.Show(result.Message);
                            });
                        }
                        _isStartingCheckride = false;
                    }
                }
                catch
                {
                    // Resets the guard before rethrowing, so an exception doesn't leave future
                    // checkride attempts blocked.
                    _isStartingCheckride = false;
                    throw;
                }
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Stops either a rent or a lease, chosen by whether the aircraft has a lease id. Each path
        /// fetches a quotation in the background, asks for confirmation on the UI thread, then
        /// calls the server again in a nested Async.Run.
        /// </summary>
        public void UnRent()
        {
            Async.Run(() =>
            {
                if (Aircraft.AircraftLeaseId == null)
                {
                    // Rent path: the quotation carries four separate charges, each with its own
                    // description.
                    StopRentAircraftQuotation quotation = GlobalData.Instance.SoapClient.GetStopRentAircraftQuotation(GlobalData.Instance.AccessParams, Aircraft.Id);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        // Example: fuel 120, rent date 0, wrong airport 50 and missing hours 0
                        // give 170. The prompt starts "You are going to pay 170.00 Cr." (N2
                        // follows the current culture) and then appends the fuel and wrong-airport
                        // descriptions.
                        decimal totalAmountToPay = quotation.FuelMissingAmount + quotation.RentDateAmount + quotation.WrongAirportAmountToPay + quotation.MissingHoursAmount;

                        string str = string.Format("You are going to pay {0:N2} Cr.", totalAmountToPay);
                        // A zero total replaces the amount text. The maintenance wording wins when
                        // the aircraft must do maintenance; otherwise the plain stop message is
                        // used.
                        if (totalAmountToPay == 0 && Aircraft.MustDoMaintenance == true)
                        {
                            str = "This aircraft needs maintenance, the owner will take it back to proceed. Nothing to pay.";
                        }
                        else if (totalAmountToPay == 0)
                        {
                            str = "This renting will stop. Nothing to pay.";
                        }
                        else
                        {
                            if (quotation.FuelMissingAmount > 0)
                                str = str + "\n" + quotation.FuelMissingDescription;
                            if (quotation.RentDateAmount > 0)
                                str = str + "\n" + quotation.RentDateDescription;
                            if (quotation.WrongAirportAmountToPay > 0)
                                str = str + "\n" + quotation.WrongAirportDescription;
                            if (quotation.MissingHoursAmount > 0)
                                str = str + "\n" + quotation.MissingHoursDescription;
                        }
                        // On OK the rent is stopped in the background. The aircraft is then
                        // removed from the global list and the aircraft list is shown, so this
                        // view is left.
                        if (MessageBox.Show(str, "Aircraft Renting Stop", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            Async.Run(() =>
                            {
                                GlobalData.Instance.SoapClient.StopRentAircraft(GlobalData.Instance.AccessParams, Aircraft.Id);
                                ViewModelBase.InvokeOnUIThread(() =>
                                {
                                    GlobalData.Instance.RemoveGlobalAircraft(Aircraft.Id);
                                    Navigation.NavigateToAircrafts();
                                });
                            }, "Stopping the rent...");
                        }
                    });
                }
                else
                {
                    // Lease path: the quotation comes wrapped in a result; its message becomes the
                    // Yes/No question, and a failed result just shows the server message.
                    WSBrariTecResult<AircraftLeaseStopQuotation> quotationResult = GlobalData.Instance.SoapClient.GetStopLeaseQuotation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Id);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (quotationResult.IsOk == true)
                        {
                            AircraftLeaseStopQuotation quotation = quotationResult.Content;

                            if (MessageBox.Show(Application.Current.MainWindow, quotation.Message, "Stop lease", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                            {
                                Async.Run(() =>
                                {
                                    // Same cleanup as the rent path, but only when StopLease
                                    // reports success; otherwise the server's message is shown and
                                    // the aircraft stays listed.
                                    WSBrariTecResult<bool> stopLeaseResult = GlobalData.Instance.SoapClient.StopLease(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, Aircraft.Id);
                                    ViewModelBase.InvokeOnUIThread(() =>
                                    {
                                        if (stopLeaseResult.IsOk == true)
                                        {
                                            GlobalData.Instance.RemoveGlobalAircraft(Aircraft.Id);
                                            Navigation.NavigateToAircrafts();
                                        }
                                        else
                                        {
                                            MessageBox.Show(Application.Current.MainWindow, stopLeaseResult.Message);
                                        }
                                    });
                                }, "Gathering data, please wait...");
                            }
                        }
                        else
                        {
                            MessageBox.Show(Application.Current.MainWindow, quotationResult.Message);
                        }
                    });
                }
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Reads the aircraft type loaded in the simulator on the calling thread before any server
        /// call. If nothing is detected, the user is told and no request is made.
        /// </summary>
        public static void SwapAircraft(Guid aircraftId)
        {
            var aircraftType = GlobalData.Instance.SimLinkManager.GetAircraftAddonFromSim();
            if (aircraftType == null)
            {
                MessageBox.Show("No aircraft detected in your simulator.");
                return;
            }

            Async.Run(() =>
            {
                // The quotation is computed for the detected simulator type and the given
                // aircraft; its text is shown as the OK/Cancel prompt.
                WSBrariTecResult<SwAircraftQuotation> quotation = GlobalData.Instance.SoapClient.GetSwAircraftQuotation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, aircraftId, aircraftType);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (quotation.IsOk == true)
                    {
                        if (MessageBox.Show(Application.Current.MainWindow, quotation.Content.Text, "Swap Aircraft", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                        {
                            Async.Run(() =>
                            {
                                // The server returns the resulting aircraft. The old id is removed
                                // from the global list and the returned aircraft is added, then
                                // the aircraft list opens with true passed to navigation.
                                WSBrariTecResult<Api.Aircraft> swapResult = GlobalData.Instance.SoapClient.SwapAircraft(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, aircraftId, aircraftType);
                                ViewModelBase.InvokeOnUIThread(() =>
                                {
                                    if (swapResult.IsOk == true)
                                    {
                                        GlobalData.Instance.RemoveGlobalAircraft(aircraftId);
                                        GlobalData.Instance.AddGlobalAircraft(swapResult.Content);
                                        Navigation.NavigateToAircrafts(true);
                                    }
                                    else
                                        MessageBox.Show(Application.Current.MainWindow, swapResult.Message);
                                });
                            }, "Gathering data, please wait...");
                        }
                    }
                    else
                        MessageBox.Show(Application.Current.MainWindow, quotation.Message);
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Does nothing when the aircraft isn't at an airport, matching the CanFindFBOs flag set in
        /// Load.
        /// </summary>
        private void FindFbos()
        {
            if (Aircraft.CurrentAirportId != null)
                Navigation.NavigateToSearchFBOs(Aircraft.CurrentAirportId.Value);
        }


        /// <summary>
        /// The confirmation shows the refund taken from AircraftMaintenance.Amount, so that object
        /// must be loaded when the command runs. On success Init is called from inside the
        /// background task; on failure the server message is shown on the UI thread.
        /// </summary>
        private void CancelMaintenance()
        {
            string str = string.Format("Are you sure you want to cancel the maintenance?\r\n\r\nYou will be refunded of {0:N2} Cr.", Aircraft.AircraftMaintenance.Amount);
            if (MessageBox.Show(Application.Current.MainWindow, str, "Cancel Maintenance", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Async.Run(() =>
                {
                    WSBrariTecResult<bool> result = SoapClient.CancelAircraftMaintenance(AccessParams, CurrentCompany.Id, Aircraft.Id);
                    if (result.IsOk == false)
                    {
                        ViewModelBase.InvokeOnUIThread(() => { MessageBox.Show(Application.Current.MainWindow, result.Message); });
                    }
                    else
                        Init();
                }, "Gathering data, please wait...");
            }
        }

        /// <summary>
        /// Routes the buy button by lease id: no lease means a rented aircraft bought at its sell
        /// price, a lease means the lease buy-out flow.
        /// </summary>
        private void BuyRentedAircraft()
        {
            if (Aircraft.AircraftLeaseId == null)
                BuyRentedAircraft(Aircraft);
            else
                BuyLeasedAircraft(Aircraft);
        }

        /// <summary>
        /// Gets a lease quotation for the aircraft's type, not for the aircraft itself. It returns
        /// early with the server message on failure, otherwise opens the buy/rent window for this
        /// aircraft with false and the quotation.
        /// </summary>
        private void RenewLease()
        {
            Async.Run(() =>
            {
                WSBrariTecResult<AircraftLeaseQuotation> leaseQuotationResult = GlobalData.Instance.SoapClient.GetAircraftLeaseQuotation(AccessParams, CurrentCompany.Id, Aircraft.AircraftTypeId);
                if (leaseQuotationResult.IsOk == false)
                {
                    ViewModelBase.InvokeOnUIThread(() => { MessageBox.Show(Application.Current.MainWindow, leaseQuotationResult.Message); });
                    return;
                }
                AircraftLeaseQuotation leaseQuotation = leaseQuotationResult.Content;
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    Navigation.NavigateToBuyRentAircraftWindow(Aircraft, false, leaseQuotation);
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Mirrors the stop-lease flow. On success it only navigates to the aircraft list, without
        /// changing the global aircraft list as the other purchase path does.
        /// </summary>
        private void BuyLeasedAircraft(Aircraft aircraft)
        {
            Async.Run(() =>
            {
                WSBrariTecResult<AircraftLeaseBuyQuotation> quotationResult = GlobalData.Instance.SoapClient.GetBuyLeasedAircraftQuotation(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, aircraft.Id);
                ViewModelBase.InvokeOnUIThread(() =>
                {
                    if (quotationResult.IsOk == true)
                    {
                        AircraftLeaseBuyQuotation quotation = quotationResult.Content;

                        if (MessageBox.Show(Application.Current.MainWindow, quotation.Message, "Buy aircraft", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                        {
                            Async.Run(() =>
                            {
                                WSBrariTecResult<bool> buyResult = GlobalData.Instance.SoapClient.BuyLeasedAircraft(GlobalData.Instance.AccessParams, GlobalData.Instance.CurrentCompany.Id, aircraft.Id);
                                ViewModelBase.InvokeOnUIThread(() =>
                                {
                                    if (buyResult.IsOk == true)
                                    {
                                        Navigation.NavigateToAircrafts();
                                    }
                                    else
                                        MessageBox.Show(Application.Current.MainWindow, buyResult.Message);
                                });
                            }, "Gathering data, please wait...");
                        }
                    }
                    else
                        MessageBox.Show(Application.Current.MainWindow, quotationResult.Message);
                });
            }, "Gathering data, please wait...");
        }

        /// <summary>
        /// Asks the user to confirm the sell price, noting that the rent bond will be refunded;
        /// both amounts use two decimals.
        /// </summary>
        private void BuyRentedAircraft(Aircraft aircraft)
        {
            string str = string.Format("Buy this aircraft for {0:N2} cr. ?\r\nThe rent bond ({1:n2} cr.) will be refund.", aircraft.SellPrice, aircraft.RentCautionAmount);
            if (MessageBox.Show(Application.Current.MainWindow, str, "Buy a Rented aircraft", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Async.Run(() =>
                {
                    WSBuyAircraftResult result = GlobalData.Instance.SoapClient.BuyRentedAircraft(GlobalData.Instance.AccessParams, aircraft.Id, GlobalData.Instance.CurrentCompany.Id);
                    ViewModelBase.InvokeOnUIThread(() =>
                    {
                        if (result.IsOk == true)
                        {
                            // Removing by the bought aircraft's id and then adding the returned
                            // object replaces any stale copy in the global list. Company data is
                            // then refreshed so balances reflect the purchase.
                            GlobalData.Instance.RemoveGlobalAircraft(result.BuyedAircraft.Id);
                            GlobalData.Instance.AddGlobalAircraft(result.BuyedAircraft);
                            Navigation.NavigateToAircrafts();
                            GlobalData.Instance.RefreshCompanyDataAsync();
                        }
                        else
                            MessageBox.Show(Application.Current.MainWindow, result.Message);
                    });
                }, "Gathering data, please wait...");
            }
        }
    }
}
